 /*
  * Declares the image view control, extending IImageViewer: it holds an image and a canvas,
  * converts points between image, view and screen space, zooms and scrolls, draws onto outside
  * Graphics objects, hosts add-on controls, and declares mouse, key, zoom, extent and change
  * events. Image data comes in through SetImage, SetImageSettings and SetCanvas, and the
  * UpdateImage variants take region modifiers for re-rendering.
  */
 using System;
 using System.Collections.Generic;
 using System.Windows.Forms;
 using System.Drawing;
 using System.Drawing.Imaging;
using System.IO;

namespace valsaVia.Interface
{
    public interface IPicBox:IImageViewer
    {
        bool HasImageOpened { get;}
        /// <summary>
        /// EditToolbar is write-only, so the box receives an IToolBoxManager but never hands it
        /// back through this interface.
        /// </summary>
        IToolBoxManager EditToolbar { set;}

        Size OriginalImageSize { get;}
        Size ImageSize { get;}
        Size CanvasSize { get;}

        Rectangle CanvasBox { get;}
        Color CanvasColor { get;}
        
        IImageSpaceConverter ImageSpaceConverter { get;}
        Cursor CurrentCursor { get;set;}
        RectangleF CurrentExtent { get;set;}

        Color BackGroundColor { get; set;}
        bool ImageVisible { get;}
        double ImageHorizontalResolution { get;}
        double ImageVerticalResolution { get;}

        double CurrentDPI { get;}

        /// <summary>
        /// FinalImageModifier is a single IImageModifier, held apart from the IImageRegionModifier
        /// lists passed to UpdateImageWithModifiers.
        /// </summary>
        IImageModifier FinalImageModifier { get;set;}

        void Clear();
        void SetImage(Image img,Stream stream, IImageDisplaySettings imgSettings);
        void SetImage(byte[] buf);
        void SetImageSettings(IImageDisplaySettings imgSettings);
        void SetCanvas(CanvasSettings canvas);

        Bitmap GetImage();
        Bitmap GetOriginalImage();
        List<PropertyItem> GetOriginalImagePropertyItems();

        void UpdateImage();
        void UpdateImageWithModifiers(List<IImageRegionModifier> modifiers);
        void UpdateImageWithModifier(IImageRegionModifier modifier);


        Color[] GetPixels(Rectangle rBlock);
        void RefreshImageFromBuffer();

        bool DisplayAt(int left, int top);

        void DrawOnGraphics(Graphics g);
        void DrawOnGraphics(Graphics g, Rectangle r);
        /// <summary>
        /// Each overload adds one argument to the one before: first a target rectangle, then a
        /// transparentCanvas flag, which DrawRegionOnGraphics also takes.
        /// </summary>
        void DrawOnGraphics(Graphics g, Rectangle r, bool transparentCanvas);

        void DrawRegionOnGraphics(Graphics g, Rectangle region, bool transparentCanvas);

        /// <summary>
        /// Both zoom calls return a bool, so callers get a success result rather than an exception
        /// contract.
        /// </summary>
        bool ZoomToExtents(RectangleF r);
        bool ZoomToFactor(float zoomFactor, int leftView, int topView);
        void ScrollImage(FourWayDirection direction);
        void MicroScrollImage(FourWayDirection direction);

        void ScrollToLeftTop();
        void ScrollToRightBottom();

        /// <summary>
        /// No direct image-to-screen call is declared, so callers go through view coordinates;
        /// image and view stay float, while screen results come back as int.
        /// </summary>
        void FromImageToView(float xImg, float yImg, out float xView, out float yView);
        void FromViewToImage(float xView, float yView, out float xImg,out float yImg);
        void FromViewToScreen(float xView, float yView, out int xScreen, out int yScreen);

        Graphics CreateGraphicsFromControl();

        void AddControl(IAddOnControl ctrl);
        void RemoveControl(IAddOnControl ctrl);

        void UpdateCursor();
        bool ClientContainsCursor();

        event MouseDownEvent ControlMouseDown;
        event MouseMoveEvent ControlMouseMove;
        event MouseUpEvent ControlMouseUp;
        event MouseDoubleClickEvent ControlMouseDoubleClick;
        event MouseWheelEvent ControlMouseWheel;
        /// <summary>
        /// ControlKeyUp reuses the KeyDownEvent delegate type, so key-down and key-up handlers
        /// share one signature.
        /// </summary>
        event KeyDownEvent ControlKeyDown;
        event KeyDownEvent ControlKeyUp;

        event ZoomUpdateEventHandler ZoomUpdate;
        event ImageCursorMoveEventHandler ImageCursorMove;
        event ExtentChangedEventHandler ExtentChanged;
        event AfterDrawImageEventHandler AfterDrawImage;
        event EventHandler ImageChanged;
        event EventHandler CanvasChanged;
    }
    
}
