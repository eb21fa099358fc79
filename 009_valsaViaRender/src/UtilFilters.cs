/*
 * Runs an image filter over a pixel array: it splits the pixels into three byte matrices, filters
 * each one in turn, then writes them back.
 */
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    class UtilFilters
    {
        public static void ProcessPixels(IImageFilter filter, int width, int height, Color[] vPixels)
        {
            byte[,] aMatrix, rMatrix, bMatrix;
            UtilDrawing.GetRGBFromColorArray(vPixels, width, height, out aMatrix, out rMatrix, out bMatrix);

            filter.ProcessData(aMatrix);
            filter.ProcessData(rMatrix);
            filter.ProcessData(bMatrix);

            // Results go back into vPixels in place, and nothing new is returned.
            UtilDrawing.UpdateColorArrayWithRGB(vPixels, aMatrix, rMatrix, bMatrix);
        }
    }
}
