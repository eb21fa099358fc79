/*
 * Collects the application-wide defaults: drawing colours, zoom step and limit factors, the
 * decimal places for file-size text, tool button ids, the default font and line width, and a
 * symbolic path token.
 */
using System.Drawing;


namespace valsaVia.App
{
    class AppConstants
    {
         public static Color DefaultForegroundColor = Color.Black;
         public static Color DefaultBackgroundColor = Color.White;
         public const double DefaultZoomOutFactor = 0.5;
         public const double DefaultZoomInFactor = 2.0;
         public const double IncreaseZoomInFactor = 1.2; //按原图缩放倍数增加20%的倍数
         public const double DecreaseZoomInFactor = 0.8;//按原图缩放倍数减少20%的倍数
         public const double MaxZoomInFactor = 100.0;//最大放大比例
         public const double MinZoomInFactor = 0.01;//最大缩小比例

         /// <summary>
         /// StatusBarController passes this to UtilByteConvert.ToString as the number of decimals
         /// in the file-size label.
         /// </summary>
         public const int DefaultDecimalForFileSize = 1;

         public const int ButtonNone = -1;
         public const int ButtonArrow = 0;
         public const int ButtonZoomIn = 1;

         public const string DefaultFontName = "Arial";
         public const int DefaultFontSize = 8;
         public const int DefaultLineWidth = 1;

         public const string PathSymbolic_Current = "$(Current)";
    }
}
