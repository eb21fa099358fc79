/*
 * Converts points between image, view, canvas and display coordinates, and distances between view
 * and image, using the view size, image size, canvas rectangle, display position, zoom factor and
 * margin that callers set; results come back through out parameters.
 */
using System.Windows.Forms;

namespace valsaVia.Interface
{
    public interface IImageSpaceConverter
    {                
        void ImageToView(float xImg, float yImg, out float xView, out float yView);

        void ImageToCanvas(float xImg, float yImg, out float xCanvas, out float yCanvas);

        void ViewToImage(float xView, float yView, out float xImg, out float yImg);

        void ViewToCanvas(float xView, float yView, out float xCanvas, out float yCanvas);

        /// <summary>
        /// Display coordinates are reached only from canvas, and no method converts back from
        /// display.
        /// </summary>
        void CanvasToDisplay(float xCanvas, float yCanvas, out float xDisp, out float yDisp);

        void CanvasToImage(float xCanvas, float yCanvas, out float xImg, out float yImg);

        void CanvasToView(float xCanvas, float yCanvas, out float xView, out float yView);
        
        /// <summary>
        /// Distances convert only between view and image, each as a single double.
        /// </summary>
        double DistanceViewToImage(double f);
        double DistanceImageToView(double f);     

        /// <summary>
        /// These Update and Set methods change the sizes and offsets the conversions read, with
        /// matching Get methods reading them back.
        /// </summary>
        void UpdateViewSize(int width, int height);
        void GetViewSize(out int width, out int height);

        void UpdateImageSize(int width, int height);
        
        void UpdateCanvas(int left, int top, int width, int height);
        
        void SetDisplayPosition(int left, int top);
        void GetDisplayPosition(out int left, out int top);
        void GetDisplaySize(out int width, out int height);
        
        void GetImageSize(out int width, out int height);
        void GetCanvasSize(out int width, out int height);
        void GetCanvas(out int left, out int top, out int width, out int height);

        /// <summary>
        /// ZoomFactor is a float with a setter.
        /// </summary>
        float ZoomFactor { get; set; }

        int ViewWidth { get; set; }
        int ViewHeight { get; set; }

        int ImageWidth { get; }
        int ImageHeight { get; }

        int CanvasWidth { get; }
        int CanvasHeight { get; }

        int DisplayWidth { get; }
        int DisplayHeight { get; }

        Padding ImageMargin { get; set; }

        /// <summary>
        /// CopyFrom takes another converter, so one converter's state can be taken from another.
        /// </summary>
        void CopyFrom(IImageSpaceConverter data);
    }
}
