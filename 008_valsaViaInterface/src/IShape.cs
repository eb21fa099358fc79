/*
 * Declares a drawable, cloneable, disposable shape in image space with size, extent, optional body
 * box, style settings, block text, rotation and center. It draws onto Graphics through an
 * IImageSpaceConverter, optionally with an IShapeBodyDrawer or one style layer counted from the
 * bottom. Shadow, glow, wavy line, effect and filter resources each have their own update call,
 * ReleaseResources releases them, and CloneWithoutEffectResources copies a shape without effect
 * resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace valsaVia.Interface
{
    public interface IShape:ICloneable, IDisposable
    {
        SizeF Size { get; set;}
        RectangleF Extent { get; set;} 
        bool HasBodyBox { get;}
        RectangleF BodyBox { get; set;} 
        StyleSettings StyleSettings { get;set;}
        BlockText BlockText { get; set;} 
     
        /// <summary>
        /// The shape's kind; IPicDocument's shape type arguments are its int value.
        /// </summary>
        ShapeType Type { get;}

        double Rotation { get; set;}
        bool InRotation { get;}

        PointF Center { get;}

        Size FillImageSize { get;}

        /// <summary>
        /// PicBox is settable, so a shape can be tied to the IPicBox it appears in.
        /// </summary>
        IPicBox PicBox { get;set;} 

        bool HasRoundCorners { get;}
        

        void Draw(Graphics g,IImageSpaceConverter imageSpaceConverter);
        void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter,IShapeBodyDrawer bodyDrawer);
        void DrawShadowAndGlow(Graphics g, IImageSpaceConverter imageSpaceConverter);
        void DrawWithStyleLayer(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom);

        /// <summary>
        /// TranslateShape takes float deltas while TranslateMainBody takes double ones.
        /// </summary>
        void TranslateShape(float xDelta, float yDelta);
        void TranslateMainBody(double xDelta, double yDelta);
  
        void FlipShape(FlipResult flip);
       
        void UpdateImageData(String name, byte[] buf);
        void UpdateSettings(StyleSettings settings);
        

        void UpdateResource();


        void UpdateShadowResource();
        void UpdateGlowResource();
        void UpdateWavyLineResource();
        /// <summary>
        /// The type argument defaults to ShapeSettingsType.None, so the call may be made with no
        /// argument.
        /// </summary>
        void UpdateShapeEffectResource(ShapeSettingsType type = ShapeSettingsType.None);

        void UpdateFilterResource();
        void UpdateRoundCornerPoints();

        void ReleaseResources();

        Image GetFillImage();

        IShape CloneWithoutEffectResources();

        LengthMeasurement CalcLength();
        double CalcArea();
    }
}
