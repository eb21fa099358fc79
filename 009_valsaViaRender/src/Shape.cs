/*
 * Abstract base for drawable shapes, holding geometry (_rect, _rotation), style settings, block
 * text, cached images and shadow/glow controllers. Each public draw entry point checks InRotation.
 * When the shape is rotated it saves the Graphics state, moves the origin to the shape's center in
 * view coordinates, rotates, calls an "InTransformation" hook and restores the state; otherwise it
 * calls the plain hook. Derived classes override the empty hooks and reuse protected helpers that
 * fill a polygon or path by fill type, clip and draw block text, then stroke the outline. Changing
 * style, image data or extent refreshes resources: UpdateImage reloads the fill, text-fill and
 * bullet images and then calls UpdateShapeEffectResource, which refreshes shadow and glow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Curve;

namespace valsaVia.Render
{
    /// <summary>
    /// Base implementation of IShape: owns the style and text data plus the image and effect
    /// resources built from them, and leaves the actual geometry drawing to derived classes through
    /// virtual hooks.
    /// </summary>
    public abstract class Shape : IShape, ICloneable, IDisposable
    {
        /// <summary>
        /// Guards Dispose(bool) so that a second call, or the finalizer after an explicit Dispose,
        /// does nothing.
        /// </summary>
        protected bool _disposed = false;

        protected StyleSettings _styleSettings;
        protected BlockText _blockText;

        protected RectangleF _rect;
        protected double _rotation;

        /// <summary>
        /// No member of this class assigns _type, so it keeps this initial value unless a derived
        /// class sets it; Type, InRotation and UpdateSettings all read it.
        /// </summary>
        protected ShapeType _type = (ShapeType)(-1);

        /// <summary>
        /// Source image for the CurrentImage fill type; it starts null, and while it is null both
        /// FillCurrentImageContent overloads draw nothing.
        /// </summary>
        protected IPicBox _picBox;

        /// <summary>
        /// Cache of images keyed by ImageResourceType (ShapeFill, TextFill, BulletImage);
        /// UpdateImage fills it, and Dispose and ReleaseResources clear it.
        /// </summary>
        protected ShapeResourcesManager _resManager;

        /// <summary>
        /// Dispose(true) sets both controllers to null, which is why every use of them in this
        /// class checks for null first.
        /// </summary>
        protected ShadowController _shadowController;
        protected GlowController _glowController;
        protected RoundCornersManager _roundConersManager;

        /// <summary>
        /// Creates every collaborator up front so the fields are non-null until Dispose; _picBox is
        /// the only reference left null.
        /// </summary>
        public Shape()
        {
            _styleSettings = new StyleSettings();
            _blockText = new BlockText();
            _rect = new RectangleF();
            _resManager = new ShapeResourcesManager();
            _roundConersManager = new RoundCornersManager();

            _shadowController = new ShadowController();
            _glowController = new GlowController();
        }

        ~Shape()
        {
            // Passing false skips the managed cleanup branch, so the finalizer only marks the
            // object as disposed.
            Dispose(false);
        }

        /// <summary>
        /// Standard dispose pattern: disposing is true from Dispose() and false from the finalizer;
        /// only the true path touches the resource manager and the controllers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            if (disposing)
            {                
                // Clears cached images before the controllers are released; unlike
                // ReleaseResources, the controllers are then dropped, not just cleared.
                _resManager.Clear();         

                if (_shadowController != null)
                {
                    _shadowController.Dispose();
                    _shadowController = null;
                }

                if (_glowController != null)
                {
                    _glowController.Dispose();
                    _glowController = null;
                }
            }

            // Set on both paths so later calls return at the guard above.
            _disposed = true;
        }
        
        #region Interface IShape

        #region properties
        /// <summary>
        /// Assigning a new object reloads images and effect resources through UpdateImage; changing
        /// the returned object in place refreshes nothing, so UpdateSettings or UpdateResource has
        /// to be called afterwards.
        /// </summary>
        public StyleSettings StyleSettings
        {
            get
            {
                return _styleSettings;
            }
            set
            {
                _styleSettings = value;
                UpdateImage();
            }
        }
        
        /// <summary>
        /// Unlike StyleSettings, the setter does not call UpdateImage, so a bullet image from the
        /// new text settings is only loaded on the next UpdateImage or UpdateResource.
        /// </summary>
        public BlockText BlockText
        {
            get 
            { 
                return _blockText; 
            }
            set
            {                
                _blockText = value;
            }
        }

        /// <summary>
        /// Changes only the size of _rect and, unlike the Extent and BodyBox setters, does not
        /// refresh shadow or glow resources.
        /// </summary>
        public virtual SizeF Size
        {
            get
            {                
                return _rect.Size;
            }
            set
            {                
                _rect.Size = value;
            }
        }

        public ShapeType Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// In this base class Extent and BodyBox both read and write the same _rect; Center is
        /// computed from Extent, so it is also the rotation pivot.
        /// </summary>
        public virtual RectangleF Extent
        {
            get
            {
                return _rect;
            }
            set
            {
                // Assigns the rectangle first so the shadow and glow refresh below sees the new
                // geometry.
                _rect = value;
                UpdateShapeEffectResource();
            }
        }

        public virtual bool HasBodyBox
        {
            get
            {
                // Always true here; derived classes can override it to report a shape without a
                // body box.
                return true;
            }
        }

        public virtual RectangleF BodyBox
        {
            get
            {
                return _rect;
            }
            set
            {
                _rect = value;                
                UpdateShapeEffectResource();
            }
        }

        #endregion

        #region Draw Methods
        /// <summary>
        /// Draws the shape through the DrawShape or DrawShapeInTransformation hook, depending on
        /// whether rotation applies.
        /// </summary>
        public virtual void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (InRotation)
            {
                // The state is saved before the transform so the Restore in finally undoes the
                // translate and rotate even if a hook throws; without it, everything drawn later
                // on g would be rotated too.
                GraphicsState gs = g.Save();
                try
                {
                    // After this call the origin sits at the shape's center in view coordinates
                    // and the axes are rotated, so the hook has to draw relative to the center.
                    PerformGraphicsTranformation(g, imageSpaceConverter);
                    DrawShapeInTransformation(g, imageSpaceConverter);
                }
                finally //Ensure the g state  
                {
                    g.Restore(gs);
                }
            }
            else
            {
                DrawShape(g, imageSpaceConverter);
            }
        }

        //draw a shape with or without transformation
        public virtual void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            // Same save, transform and restore pattern as the other Draw, but the body is drawn by
            // bodyDrawer through DrawShapeWithTransformation or the three-argument DrawShape.
            if (InRotation)
            {
                GraphicsState gs = g.Save();
                try
                {
                    PerformGraphicsTranformation(g, imageSpaceConverter);
                    DrawShapeWithTransformation(g, imageSpaceConverter, bodyDrawer);                    
                }
                finally //Ensure the g state  
                {
                    g.Restore(gs);
                }
            }
            else
            {
                DrawShape(g, imageSpaceConverter, bodyDrawer);
            }
        }

        /// <summary>
        /// indexFromBottom is passed unchanged to the hooks; both base hooks are empty, so nothing
        /// is drawn unless a derived class overrides them.
        /// </summary>
        public virtual void DrawWithStyleLayer(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom)
        {
            if (InRotation)
            {
                GraphicsState gs = g.Save();
                try
                {
                    PerformGraphicsTranformation(g, imageSpaceConverter);
                    DrawShapeWithStyleLayerInTransformation(g, imageSpaceConverter, indexFromBottom);
                }
                finally //Ensure the g state  
                {
                    g.Restore(gs);
                }
            }
            else
            {
                DrawShapeWithStyleLayer(g, imageSpaceConverter, indexFromBottom);
            }          
        }

        protected virtual void DrawShapeWithStyleLayer(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom)
        {
        }

        protected virtual void DrawShapeWithStyleLayerInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom)
        {
        }
     
        public virtual void DrawShadowAndGlow(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Returns early when neither shadow nor glow is needed, or when only glow is needed
            // but the glow controller has already been released. Example: shadow off, glow on,
            // after Dispose: nothing is drawn. When a shadow is needed, the controllers are not
            // checked here.
            if (!IsNecessaryToDrawShadow())
            {
                if (!IsNecessaryToDrawGlow())
                {
                    return;
                }
                else
                {
                    if (_glowController == null)
                    {
                        return;
                    }
                }
            }
 
            // Shadow and glow hooks follow the same rotation handling as the body, so effects
            // rotate together with the shape.
            if (InRotation)
            {
                GraphicsState gs = g.Save();
                try
                {
                    PerformGraphicsTranformation(g, imageSpaceConverter);
                    DrawShapeShadowAndGlowInTransformation(g, imageSpaceConverter);                    
                }
                finally //Ensure the g state  
                {
                    g.Restore(gs);
                }
            }
            else
            {
                DrawShapeShadowAndGlow(g, imageSpaceConverter);  
            }
        }

        protected virtual void DrawShapeShadowAndGlow(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
        }

        protected virtual void DrawShapeShadowAndGlowInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
        }

        #endregion

        #region Translate Shape to a new position
        /// <summary>
        /// Translation, main-body translation and flipping do nothing in the base class; each
        /// derived shape decides how its geometry moves.
        /// </summary>
        public virtual void TranslateShape(float xDelta, float yDelta)
        {
        }

        //up to the implementation of the derived class
        public virtual void TranslateMainBody(double xDelta, double yDelta)
        {
        }

        public virtual void FlipShape(FlipResult flip)
        {
        }
        #endregion

        /// <summary>
        /// Replaces the embedded fill image name and bytes, then UpdateImage rebuilds the cached
        /// images and effect resources from them.
        /// </summary>
        public void UpdateImageData(string name, byte[] buf)
        {
            _styleSettings.FillSettings.EmbeddedImage.FileName = name;
            _styleSettings.FillSettings.EmbeddedImage.ImageData = buf;
            UpdateImage();
        }

        public void UpdateSettings(StyleSettings settings)
        {
            // A null argument is ignored and leaves the current settings unchanged.
            if (settings == null) return;

            bool bImage = ShapeTypeInfo.SupportImage((ShapeType)(_type));
            // The comparison runs before CopyFrom overwrites _styleSettings; afterwards it would
            // be comparing the new fill settings against values that were already replaced.
            bool isImageFillChanged = bImage && ShapeHelper.IsFillImageDifferent(_styleSettings.FillSettings, settings.FillSettings);

            _styleSettings.CopyFrom(settings);

            // Images reload only when the shape type supports images and the fill image changed. A
            // change that affects only the text-fill or bullet image, or effects, does not call
            // UpdateImage here, so effect resources are not refreshed either.
            if (isImageFillChanged)
            {
                UpdateImage();
            } 
        }

        #region Rotation
        /// <summary>
        /// The value is passed to RotateTransform as degrees; the setter normalises it with
        /// UtilValueRange.ClampAngle, while CopyCommonDataFrom writes _rotation directly and skips
        /// that step.
        /// </summary>
        public virtual double Rotation
        {
            get
            {
                return _rotation;
            }
            set
            {
                _rotation = value;
                UtilValueRange.ClampAngle(ref _rotation);
            }
        }

        public virtual bool InRotation
        {
            get
            {
                // Example: a rotation of 0 (by UtilValue.IsZero) takes the plain DrawShape path;
                // 45 on a type that ShapeTypeInfo reports as rotatable takes the save, transform
                // and restore path.
                return ShapeTypeInfo.SupportRotation((ShapeType)Type) && !UtilValue.IsZero(_rotation);
            }
        }       
        #endregion

        public virtual PointF Center
        {
            get
            {
                // Uses the virtual Extent, so a derived class that overrides Extent also moves the
                // point that PerformGraphicsTranformation rotates around.
                return UtilGraphic.CalcRectangleFCenter(Extent);
            }
        }
        #endregion
       
        public Size FillImageSize
        {
            get
            {
                // Returns 0 by 0 when no ShapeFill image is cached, for example before UpdateImage
                // has run or after ReleaseResources.
                Size sz = new Size(0, 0);
                Image img = _resManager.GetImage(ImageResourceType.ShapeFill);
                if (img != null)
                {
                    sz = img.Size;
                }
                return sz;
            }
        }

        public virtual IPicBox PicBox
        {
            get
            {
                return _picBox;
            }
            set
            {
                _picBox = value;
            }
        }
        #region convenient methods
        //round corners in body
        public virtual bool HasRoundCorners
        {
            // Wavy lines take precedence: with a wavy line on, or a radius of 0 or less, round
            // corners are off regardless of what the shape type supports.
            get
            {
                if( _styleSettings.EffectSettings.WavyLineSettings.UseWavyLine) return false;

                if (StyleSettings.EffectSettings.RoundCorners.Radius <= 0) return false;
                return ShapeTypeInfo.SupportRoundCorners(this);
            }
        }

        #endregion


        #region Shape Resource and Effect Resource Updating
        //image resource and effect resource
        public virtual void UpdateResource()
        {
            // UpdateImage already ends with UpdateShapeEffectResource, so shadow and glow
            // resources are rebuilt twice on this path.
            UpdateImage();
            UpdateShapeEffectResource();
        }

        public virtual void UpdateShadowResource()
        {
            // The controller is given this shape and builds its resource from it; after Dispose
            // the controller is null and the call is skipped.
            if (_shadowController != null)
            {
                _shadowController.UpdateShadowResource(this);
            }
        }

        public virtual void UpdateWavyLineResource()
        {
        }

        public virtual void UpdateRoundCornerPoints()
        {
        }

        public virtual void UpdateGlowResource()
        {
            if (_glowController != null)
            {
                _glowController.UpdateGlowResource(this);
            }
        }

        /// <summary>
        /// The wavy-line resource is rebuilt only when the caller passes WavyLine; the default None
        /// skips it. Shadow and glow are rebuilt on every call.
        /// </summary>
        public virtual void UpdateShapeEffectResource(ShapeSettingsType type = ShapeSettingsType.None)
        {
            if (type == ShapeSettingsType.WavyLine)
            {
                UpdateWavyLineResource();
            }

            UpdateShadowResource();
            UpdateGlowResource();
        }

        public virtual void UpdateFilterResource()
        {
        }

        /// <summary>
        /// Empties the image cache and the controllers' resources but keeps the controllers
        /// themselves, so a later UpdateResource can rebuild everything; both line arrows are reset
        /// as well.
        /// </summary>
        public virtual void ReleaseResources()
        {
            _resManager.Clear();

            if (_shadowController != null)
            {
                _shadowController.Clear();
            }

            if (_glowController != null)
            {
                _glowController.Clear();
            }

            _styleSettings.LineSettings.StartArrow.Reset();
            _styleSettings.LineSettings.EndArrow.Reset();
        }

        #endregion

        /// <summary>
        /// Base defaults: no length measurement (null) and an area of 0; shapes that can measure
        /// themselves override these.
        /// </summary>
        public virtual LengthMeasurement CalcLength()
        {
            return null;
        }

        public virtual double CalcArea()
        {
            return 0;
        }

        public virtual System.Drawing.Image GetFillImage()
        {
            // Returns whatever the cache holds for ShapeFill, which may be null when no fill image
            // is loaded.
            return _resManager.GetImage(ImageResourceType.ShapeFill);
        }

        #region ICloneable Members
        public abstract IShape CloneWithoutEffectResources();

        public abstract object Clone();

        public void CopyCommonDataFrom(IShape shape)
        {
            // Copies rotation, style and block text only; the rectangle, type and picture box of
            // this shape are kept. A null source is ignored.
            if (shape != null)
            {
                //needn't clone the image
                _rotation = shape.Rotation;
                _styleSettings.CopyFrom(shape.StyleSettings);
                _blockText.CopyFrom(shape.BlockText);
                // Images are rebuilt from the copied settings instead of being shared with the
                // source shape.
                UpdateImage(); //UpdateImage has called UpdateShapeEffectResource
            }
        }

        /// <summary>
        /// Same copy as CopyCommonDataFrom, but effect settings are cleared after copying and
        /// images are reloaded without rebuilding shadow or glow resources.
        /// </summary>
        public void CopyCommonDataWithoutEffectFrom(IShape shape)        
        {
            if (shape != null)
            {
                _rotation = shape.Rotation;
                _styleSettings.CopyFrom(shape.StyleSettings);
                UtilStyleSettings.ClearEffect(_styleSettings);

                _blockText.CopyFrom(shape.BlockText);
                UpdateImageWithoutEffects();
            }
        }

        #endregion
        

        /// <summary>
        /// Reloads the three cached images from the current settings; effect resources are
        /// refreshed last so they are built after the new images.
        /// </summary>
        protected virtual void UpdateImage()
        {
            _resManager.UpdateImage(ImageResourceType.ShapeFill, _styleSettings.FillSettings);
            _resManager.UpdateImage(ImageResourceType.TextFill, _styleSettings.TextEffect.TextFill);
            _resManager.UpdateImage(ImageResourceType.BulletImage, _blockText.TextListSettings.BulletedListSettings);

            UpdateShapeEffectResource();
        }
   
        /// <summary>
        /// Same three reloads as UpdateImage without the effect refresh; used when effects have
        /// just been cleared.
        /// </summary>
        protected virtual void UpdateImageWithoutEffects()
        {
            _resManager.UpdateImage(ImageResourceType.ShapeFill, _styleSettings.FillSettings);
            _resManager.UpdateImage(ImageResourceType.TextFill, _styleSettings.TextEffect.TextFill);
            _resManager.UpdateImage(ImageResourceType.BulletImage, _blockText.TextListSettings.BulletedListSettings);
        }

        /// <summary>
        /// Returns a new path for the content area, a plain rectangle in the base class; the caller
        /// owns the returned path.
        /// </summary>
        public virtual GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            GraphicsPath gp = new GraphicsPath();         
            gp.AddRectangle(r);
            return gp;
        }

        /// <summary>
        /// Empty drawing hooks: derived classes draw their geometry here, either in untransformed
        /// view coordinates or relative to the rotated center.
        /// </summary>
        protected virtual void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
        }

        protected virtual void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
        }

        protected virtual void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
        }

        protected virtual void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
        }

        #region Fill ImageContent
        protected virtual void FillImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            // The clip set here lasts only for the using block, so the image cannot spill outside
            // the polygon.
            using (AutoClipRegionSetter clip = new AutoClipRegionSetter(g, CreateGraphicsPathForContent(pts)))
            {
                ImageFillType imageFillType = _styleSettings.FillSettings.EmbeddedImage.ImageFillType;
                // Only Stretch and Tile are handled; any other ImageFillType leaves the polygon
                // unfilled.
                switch (imageFillType)
                {
                    case ImageFillType.Stretch:
                        {
                            // Stretch draws the image into the rectangle UtilGraphic.CalcExtents2
                            // computes from the points; the clip trims it to the polygon.
                            RectangleF r = UtilGraphic.CalcExtents2(pts);
                            ImageDrawer imgDrawer = null;
                            imgDrawer = _resManager.GetImageDrawer(ImageResourceType.ShapeFill); 
                            // When the manager has no drawer for ShapeFill, nothing is drawn.
                            if (imgDrawer != null)
                            {
                                imgDrawer.Draw(g, r,
                                 _styleSettings.FillSettings.EmbeddedImage.Alpha,
                                 _styleSettings.FillSettings.EmbeddedImage.StretchSettings, imageSpaceConverter.ZoomFactor);
                            }
                        }
                        break;
                    case ImageFillType.Tile:
                        {
                            // Tile builds a texture brush from the cached fill image, scaled by
                            // the current zoom factor, and fills the polygon itself.
                            using (Brush br = DrawHelper.CreateTextureBrush(_resManager.GetImage(ImageResourceType.ShapeFill),
                            _styleSettings.FillSettings.EmbeddedImage.TileSettings, imageSpaceConverter.ZoomFactor))
                            {
                                DrawHelper.FillPolygonWithBrush(g, br, pts);
                            }                            
                        }
                        break;
                }
            }
        }

        protected virtual void FillCurrentImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            // Without a picture box there is no image to draw, so the area stays unfilled.
            if (_picBox != null)
            {              
                using (AutoClipRegionSetter clip = new AutoClipRegionSetter(g, CreateGraphicsPathForContent(pts)))
                {
                    RectangleF r = UtilGraphic.CalcExtents2(pts);
                    // Draws the picture box's image into the points' extents, clipped to the
                    // polygon, following FillWithCurrentImageSettings.
                    FillWithCurImageHelper.DrawImage(g, _picBox.GetImage(), imageSpaceConverter, r, _styleSettings.FillSettings.FillWithCurrentImageSettings);
                }
            }
        }

        /// <summary>
        /// Path-based counterpart of the polygon overload: clips to objGP and stretches into, or
        /// tiles over, the rectangle r instead of the points' extents.
        /// </summary>
        protected virtual void FillImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, GraphicsPath objGP, RectangleF r)
        {
            using (AutoClipRegionSetter clip = new AutoClipRegionSetter(g, objGP,false))
            {
                ImageFillType imageFillType = _styleSettings.FillSettings.EmbeddedImage.ImageFillType;
                switch (imageFillType)
                {
                    case ImageFillType.Stretch:
                        {
                            ImageDrawer imgDrawer = null;
                            imgDrawer = _resManager.GetImageDrawer(ImageResourceType.ShapeFill);

                            if (imgDrawer != null)
                            {
                                imgDrawer.Draw(g, r,
                                 _styleSettings.FillSettings.EmbeddedImage.Alpha,
                                 _styleSettings.FillSettings.EmbeddedImage.StretchSettings, imageSpaceConverter.ZoomFactor);
                            }
                        }
                        break;
                    case ImageFillType.Tile:
                        {
                            using (Brush br = DrawHelper.CreateTextureBrush(_resManager.GetImage(ImageResourceType.ShapeFill),
                            _styleSettings.FillSettings.EmbeddedImage.TileSettings, imageSpaceConverter.ZoomFactor))
                            {
                                // Tiling fills the whole rectangle; only the clip to objGP limits
                                // it to the shape.
                                DrawHelper.FillRectangleWithBrush(g, br, r);
                            }
                        }
                        break;
                }
            }   
        }

        /// <summary>
        /// Path-based CurrentImage fill; does nothing when _picBox is null.
        /// </summary>
        protected virtual void FillCurrentImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, GraphicsPath objGP, RectangleF r)
        {
            if (_picBox != null)
            {
                using (AutoClipRegionSetter clip = new AutoClipRegionSetter(g, objGP, false))
                {
                    FillWithCurImageHelper.DrawImage(g, _picBox.GetImage(), imageSpaceConverter, r, _styleSettings.FillSettings.FillWithCurrentImageSettings);
                }
            }
        }
        #endregion

        public virtual void DrawTextMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // Derives temporary settings for maskType from this shape's style; the text layout
            // still comes from _blockText.
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForTextEffect(_styleSettings, maskType);     
            RectangleF r = _rect;
            // _rect is copied first, so converting it to view coordinates and shrinking it by the
            // margin never changes the shape's own rectangle.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            UpdateRectangleWithMargin(ref r, imageSpaceConverter);

            using (Font fnt = ShapeHelper.ConstructFont(imageSpaceConverter, styleSettings.FontSettings))
            using (GraphicsPath gp = DrawHelper.CreateStringPath(_blockText.Text, fnt, _blockText.RightToLeft, _blockText.HorizontalAlign,
                _blockText.VerticalAlign, r))
            {
                // The outline is drawn before the fill, so the fill covers the inner half of the
                // stroke. Unlike DrawBlockTextWithTextEffect, no text glow or shadow is drawn.
                ShapeHelper.DrawPathWithSimpleColor(g, gp, imageSpaceConverter, styleSettings.TextEffect.TextOutline);                
                FillTextBody(g, imageSpaceConverter, gp, styleSettings.TextEffect);      
            }
        }

        /// <summary>
        /// Same as the other DrawTextMask, but the temporary settings are derived from the given
        /// styleSettings; rectangle, margin and text still come from this shape.
        /// </summary>
        public virtual void DrawTextMask(Graphics g, IImageSpaceConverter imageSpaceConverter, StyleSettings styleSettings, ShapeMaskType maskType)
        {
            StyleSettings tmpStyleSettings = UtilStyleSettings.CreateStyleSettingsForTextEffect(styleSettings, maskType);
            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            UpdateRectangleWithMargin(ref r, imageSpaceConverter);

            using (Font fnt = ShapeHelper.ConstructFont(imageSpaceConverter, tmpStyleSettings.FontSettings))
            using (GraphicsPath gp = DrawHelper.CreateStringPath(_blockText.Text, fnt, _blockText.RightToLeft, _blockText.HorizontalAlign,
                _blockText.VerticalAlign, r))
            {
                ShapeHelper.DrawPathWithSimpleColor(g, gp, imageSpaceConverter, tmpStyleSettings.TextEffect.TextOutline);
                FillTextBody(g, imageSpaceConverter, gp, tmpStyleSettings.TextEffect);
            }
        }

        /// <summary>
        /// No shape mask is drawn by the base class.
        /// </summary>
        public virtual void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
        }

        protected virtual void DrawBlurContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Unlike DrawContentGlow, this does not check IsNecessaryToDrawShadow; it only skips
            // when the controller has been released.
            if (_shadowController != null)
            {
                _shadowController.DrawShapeShadow(g, this, imageSpaceConverter);                
            }
        }

        protected virtual void DrawContentGlow(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (IsNecessaryToDrawGlow())
            {
                if (_glowController != null)
                {
                    _glowController.DrawShapeGlow(g, this, imageSpaceConverter);
                }
            }           
        }

        /// <summary>
        /// Paint order is fill, then block text, then outline, so the outline lies on top of both.
        /// A null list draws nothing.
        /// </summary>
        protected virtual void DrawPolygonContent(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            RectangleF r, List<PointF> pts)
        {
            if (pts == null) return;

            PointF[] ptsArray = pts.ToArray();

            switch (_styleSettings.FillSettings.FillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    {
                        // Color and Gradient share one brush path; when CreateBrush returns null
                        // the fill is skipped but text and outline are still drawn.
                        using (Brush brush = DrawHelper.CreateBrush(_styleSettings.FillSettings, r))
                        {
                            if (brush != null)
                            {
                                g.FillPolygon(brush, ptsArray);
                            }
                        }
                    }
                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, ptsArray);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, ptsArray);
                    break;
            }     

            // Text is clipped to the same polygon and uses this shape's _styleSettings.
            DrawTextBlock(g, imageSpaceConverter, ptsArray);
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, _styleSettings.LineSettings, ptsArray);
        }

        /// <summary>
        /// Same as the other DrawPolygonContent, but fill type, brush and outline come from the
        /// styleSettings argument.
        /// </summary>
        protected virtual void DrawPolygonContent(Graphics g, IImageSpaceConverter imageSpaceConverter, StyleSettings styleSettings,
            RectangleF r, List<PointF> pts)
        {
            if (pts == null) return;

            PointF[] ptsArray = pts.ToArray();

            switch (styleSettings.FillSettings.FillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    {
                        using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                        {
                            if (brush != null)
                            {
                                g.FillPolygon(brush, ptsArray);
                            }
                        }
                    }
                    break;
                // Image, current-image and text drawing below still read _styleSettings and
                // _blockText, not the styleSettings argument.
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, ptsArray);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, ptsArray);
                    break;
            }

            DrawTextBlock(g, imageSpaceConverter, ptsArray);
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, styleSettings.LineSettings, ptsArray);
        }


        /// <summary>
        /// The body drawer paints inside a clip to the polygon and the outline uses the drawer's
        /// LineSettings; no block text is drawn on this path.
        /// </summary>
        protected virtual void DrawPolygonContent(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            List<PointF> pts, IShapeBodyDrawer bodyDrawer)
        {
            if (pts == null) return;

            PointF[] ptsArray = pts.ToArray();
           
            using (new AutoClipRegionSetter(g, DrawHelper.CreatePolygonPath(ptsArray)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }
           
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, bodyDrawer.LineSettings, ptsArray);
        }


        protected virtual void DrawGraphicsPathContent(Graphics g, IImageSpaceConverter imageSpaceConverter, GraphicsPath objGP, RectangleF r, StyleSettings styleSettings)
        {    
            // The fill type, brush and outline use the styleSettings argument; image fills still
            // read _styleSettings.
            switch (styleSettings.FillSettings.FillType)
            {
                // Color and Gradient build one brush over r and fill the path; a null brush skips
                // the fill only.
                case FillType.Color:
                case FillType.Gradient:
                    {
                        using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                        {
                            if (brush != null)
                            {
                                g.FillPath(brush, objGP);
                            }
                        }
                    }
                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, objGP, r);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, objGP, r);
                    break;
            }

            // Block text is drawn into the path clip intersected with the margin-shrunk r, using
            // this shape's own style.
            DrawTextBlock(g, imageSpaceConverter, r, objGP);

            //round corner
            List<PointF> polygonPts = ConstructOutlinePathPoints(r, styleSettings.LineSettings);
            // polygonPts is null unless a derived class overrides ConstructOutlinePathPoints; both
            // the path and these points are passed to DrawPathWithStyle.
            ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, objGP, polygonPts,true);
        }

        /// <summary>
        /// The body drawer paints inside a clip to objGP; the outline is then stroked with the
        /// drawer's line settings and no outline points.
        /// </summary>
        protected virtual void DrawGraphicsPathContent(Graphics g, IImageSpaceConverter imageSpaceConverter, GraphicsPath objGP,
            IShapeBodyDrawer bodyDrawer)
        {           
            using (new AutoClipRegionSetter(g, objGP, false))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }           
 
            ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, objGP, null,true);
        }


        /// <summary>
        /// Solid (non-blurred) shadow: fills and strokes the polygon with settings from
        /// CreateStyleSettingsForSolidShadow; no text or image fill is drawn.
        /// </summary>
        protected virtual void DrawPolygonContentSolidShadow(Graphics g, IImageSpaceConverter imageSpaceConverter,          
            RectangleF r, List<PointF> pts)
        {
            if (pts == null) return;

            PointF[] ptsArray = pts.ToArray();
                       
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);

            using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
            {
                if (brush != null)
                {
                    g.FillPolygon(brush, ptsArray);
                }
            }

            ShapeHelper.DrawPolygon(g, imageSpaceConverter, styleSettings.LineSettings, ptsArray);
        }

        protected virtual List<PointF> ConstructOutlinePathPoints(RectangleF r, OutlineSettings settings)
        {
            // No outline points in the base class; derived shapes with round corners can supply
            // them.
            return null;
        }
               
        /// <summary>
        /// Translate, then rotate: GDI+ prepends by default, so points are rotated about the origin
        /// and then moved to the center. Example: center (100,50) in view, rotation 90: hook point
        /// (10,0) lands at (100,60).
        /// </summary>
        protected void PerformGraphicsTranformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            PointF ptCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

            g.TranslateTransform(ptCenter.X, ptCenter.Y);
            g.RotateTransform((float)_rotation);
        }

        /// <summary>
        /// Same transform with an explicit pivot (in image space, converted here) and angle, for
        /// drawing around a point other than Center.
        /// </summary>
        protected void PerformGraphicsTranformation(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptCenter, double rotation)
        {
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

            g.TranslateTransform(ptCenter.X, ptCenter.Y);
            g.RotateTransform((float)rotation);
        }

        /// <summary>
        /// r has to be in view coordinates already. The margin is copied before conversion so
        /// _blockText.Margin keeps its image-space values.
        /// </summary>
        protected virtual void UpdateRectangleWithMargin(ref RectangleF r, IImageSpaceConverter imageSpaceConverter)
        {
            Margin m = new Margin();
            m.CopyFrom(_blockText.Margin);
            CoordHelper.ConvertMargin2ViewCoord(imageSpaceConverter, ref m);
            ShapeHelper.ShrinkRectangle(ref r, m);
        }

        /// <summary>
        /// Returns a new polygon path; the caller owns it.
        /// </summary>
        protected GraphicsPath CreateGraphicsPathForContent(PointF[] pts)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(pts);
            return gp;
        }

        /// <summary>
        /// Block text is drawn only when the shape type supports it and the text is not empty or
        /// whitespace-only.
        /// </summary>
        protected bool IsNecessaryToDrawBlockText()
        {
            if (!ShapeTraverseHelper.SupportBlockText(this))
            {
                return false;
            }

            if (_blockText == null || _blockText.Text.Trim().Length <= 0)
            {
                return false;
            }

            return true;
        }

        #region DrawBlockText
        protected virtual void DrawBlockText(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // The quality settings stay on g after this method returns.
            Utility.UtilDrawing.SetHighQualityForGraphics(g);

            if (_styleSettings.TextEffect.UseTextEffect)
            {
                DrawBlockTextWithTextEffect(g, imageSpaceConverter,r);
            }
            else
            {
                DrawBlockTextWithSimpleFont(g, imageSpaceConverter, r);
            } 
        }


        /// <summary>
        /// Same choice between effect text and simple text, driven by the given styleSettings
        /// instead of _styleSettings.
        /// </summary>
        protected virtual void DrawBlockText(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            Utility.UtilDrawing.SetHighQualityForGraphics(g);

            if (styleSettings.TextEffect.UseTextEffect)
            {
                DrawBlockTextWithTextEffect(g, imageSpaceConverter, r, styleSettings);
            }
            else
            {
                DrawBlockTextWithSimpleFont(g, imageSpaceConverter, r, styleSettings);
            }
        }


        protected virtual void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            if (!IsNecessaryToDrawBlockText())
            {
                return;
            }

            // Fewer than two points cannot form a clip area, so text is skipped.
            if (pts == null || pts.Length <= 1) return;

            using (GraphicsPath objGP = new GraphicsPath())
            {
                // The current clip is kept so the finally block can put it back; otherwise every
                // later drawing call on g would stay clipped to this shape's text area.
                Region oldRegion = g.Clip;

                try
                {
                    objGP.AddPolygon(pts);
                    g.SetClip(objGP);
                    RectangleF r = UtilGraphic.CalcExtents(pts);                    

                    UpdateRectangleWithMargin(ref r, imageSpaceConverter);

                    // Example: a square from 0 to 100 in view with a margin of 10 on each side
                    // draws text only in 10 to 90, intersected with the polygon.
                    g.SetClip(r, CombineMode.Intersect);

                    DrawBlockText(g, imageSpaceConverter, r);
                }
                finally //Ensure the g state  
                {
                    g.Clip = oldRegion;
                }
            }
        }


        /// <summary>
        /// Same clipping as the polygon overload, but r is taken as the body rectangle directly
        /// instead of being computed from points.
        /// </summary>
        protected virtual void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter,RectangleF r, GraphicsPath graphicsPath)
        {
            if (!IsNecessaryToDrawBlockText())
            {
                return;
            }

            Region oldRegion = g.Clip;

            try
            {
                g.SetClip(graphicsPath);
                RectangleF bodyRect = r;
                UpdateRectangleWithMargin(ref bodyRect, imageSpaceConverter);

                g.SetClip(bodyRect, CombineMode.Intersect);

                DrawBlockText(g, imageSpaceConverter, bodyRect);
            }
            finally //Ensure the g state  
            {
                g.Clip = oldRegion;
            }
        }

        protected void DrawBlockTextWithSimpleFont(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // Uses this shape's own style settings.
            DrawBlockTextWithSimpleFont(g, imageSpaceConverter, r, this._styleSettings);
        }

        /// <summary>
        /// Draws plain text in the font color, laid out by the block text's alignment, spacing,
        /// indent and list settings. _resManager is passed along and holds the BulletImage resource
        /// loaded by UpdateImage.
        /// </summary>
        protected void DrawBlockTextWithSimpleFont(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            Color clr = UtilGeneralConversion.SimpleColorToColor(styleSettings.FontSettings.Color);

            using (Font fnt = ShapeHelper.ConstructFont(imageSpaceConverter, styleSettings.FontSettings))
            {
                ShapeHelper.DrawString(g, imageSpaceConverter,      
                    _blockText.Text,
                    clr, fnt, r,
                    _blockText.RightToLeft,
                    _blockText.HorizontalAlign,
                    _blockText.VerticalAlign,
                    _blockText.LineSpacing,
                    _blockText.FirstLineIndent,
                    _blockText.TextListSettings,
                    _resManager);
            }
        }

        protected void DrawBlockTextWithTextEffect(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            DrawBlockTextWithTextEffect(g, imageSpaceConverter, r, this._styleSettings);
        }

        /// <summary>
        /// Layering order: glow first, then shadow, then outline and fill on top, so the effects
        /// stay behind the text; the font is disposed after all of them.
        /// </summary>
        protected void DrawBlockTextWithTextEffect(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {           
            using (Font fnt = ShapeHelper.ConstructFont(imageSpaceConverter, styleSettings.FontSettings))
            {       
                DrawTextGlow(g, imageSpaceConverter, r, fnt, styleSettings);
                DrawTextShadow(g, imageSpaceConverter, r, fnt, styleSettings);     

                using (GraphicsPath gp = DrawHelper.CreateStringPath(_blockText.Text, fnt, _blockText.RightToLeft, _blockText.HorizontalAlign,
                    _blockText.VerticalAlign, r))
                {
                    ShapeHelper.DrawPathWithSimpleColor(g, gp, imageSpaceConverter, styleSettings.TextEffect.TextOutline);
                    FillTextBody(g, imageSpaceConverter, gp, styleSettings.TextEffect);
                }
            }
        }

        protected void FillTextBody(Graphics g, IImageSpaceConverter imageSpaceConverter,
            GraphicsPath pathText, TextEffectSettings settings)
        {
            // Color and Gradient fill the text path directly; Image fills its bounds under a clip;
            // any other fill type, CurrentImage included, leaves the text unfilled.
            switch(settings.TextFill.FillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    ShapeHelper.FillPath(g, pathText, settings.TextFill);               
                    break;
                case FillType.Image:
                    {
                        Region oldRegion = g.Clip;
                        // Intersecting with the existing clip keeps the margin and shape clips set
                        // by the caller while limiting the image to the glyphs.
                        g.SetClip(pathText, CombineMode.Intersect);
                        RectangleF r = pathText.GetBounds();
                        FillTextWithImage(g, imageSpaceConverter, settings.TextFill, r);
                        g.Clip = oldRegion;
                    }                   
                    break;
            }                       
        }

        /// <summary>
        /// Same Stretch and Tile handling as the shape fill, but it reads the TextFill resources
        /// and fills the text path's bounds.
        /// </summary>
        protected void FillTextWithImage(Graphics g, IImageSpaceConverter imageSpaceConverter, FillSettings settings, RectangleF r)
        {
            ImageFillType imageFillType = settings.EmbeddedImage.ImageFillType;
            switch (imageFillType)
            {
                case ImageFillType.Stretch:
                    {
                       ImageDrawer imgDrawer = _resManager.GetImageDrawer(ImageResourceType.TextFill);

                       if (imgDrawer != null)
                       {
                           imgDrawer.Draw(g, r,
                               settings.EmbeddedImage.Alpha,
                               settings.EmbeddedImage.StretchSettings, imageSpaceConverter.ZoomFactor);
                       }
                    }                  
                    break;
                case ImageFillType.Tile:
                    using (Brush br = DrawHelper.CreateTextureBrush(_resManager.GetImage(ImageResourceType.TextFill),
                        settings.EmbeddedImage.TileSettings, imageSpaceConverter.ZoomFactor))
                    {
                        DrawHelper.FillRectangleWithBrush(g, br, r);
                    }
                    break;
            }
        }

        protected void DrawTextShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, Font fnt, StyleSettings styleSettings)
        {
            bool bUseShadow= styleSettings.TextEffect.ShadowSettings.UseShadow;
            bool bBlur = styleSettings.TextEffect.ShadowSettings.BlurLevel > 0;

            if (!bUseShadow) return;

            // Blurred shadows go through the controller. A zero blur level, or a released
            // controller, falls back to ShadowDrawer, which draws the shadow from the string path.
            if (bBlur && _shadowController!=null)
            {
                _shadowController.DrawTextShadow(g, this, styleSettings, imageSpaceConverter);               
            }
            else
            {
                ShadowDrawer.DrawTextShadow(g, imageSpaceConverter, fnt, _blockText.Text,
                    styleSettings.TextEffect.TextOutline, styleSettings.TextEffect.ShadowSettings,
                    _blockText.RightToLeft, _blockText.HorizontalAlign, _blockText.VerticalAlign, r);
            }
        }

        protected void DrawTextGlow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, Font fnt, StyleSettings styleSettings)
        {
            bool bUseGlow = styleSettings.TextEffect.GlowSettings.UseGlow;
            bool bBlur = styleSettings.TextEffect.GlowSettings.BlurLevel > 0;

            // Text glow is drawn only when it is on and blurred; unlike the text shadow, there is
            // no fallback when the blur level is 0 or the controller has been released.
            if (!bUseGlow || !bBlur) return;

            if (_glowController != null)
            {
                _glowController.DrawTextGlow(g, this, styleSettings, imageSpaceConverter);
            }           
        }
        #endregion

        #region Shadow

        /// <summary>
        /// A shadow is needed only when it is switched on in the effect settings and ShapeTypeInfo
        /// reports that this shape supports it.
        /// </summary>
        protected virtual bool IsNecessaryToDrawShadow()
        {
            if (!StyleSettings.EffectSettings.ShadowSettings.UseShadow)
            {
                return false;
            }

            if (!ShapeTypeInfo.SupportShadow(this)) return false;

            return true;
        }
       
        protected virtual bool IsBlurShadow
        {
            get
            {
                // Any blur level above 0 counts as a blurred shadow.
                return StyleSettings.EffectSettings.ShadowSettings.BlurLevel > 0;
            }
        }

        protected virtual void DrawShadow()
        {
        }

        /// <summary>
        /// Converts the shadow offset in the effect settings to view coordinates using the current
        /// zoom factor.
        /// </summary>
        protected virtual void CalcShadowOffsetInViewCooord(IImageSpaceConverter imageSpaceConverter,
            out double xOffset, out double yOffset)
        {
            ShadowDrawer.CalcShadowOffset(_styleSettings.EffectSettings.ShadowSettings, 
                imageSpaceConverter.ZoomFactor, out xOffset, out yOffset);
        }
        #endregion

        #region Glow
        /// <summary>
        /// Glow is needed only when it is switched on in the effect settings and ShapeTypeInfo
        /// reports that this shape supports it.
        /// </summary>
        protected virtual bool IsNecessaryToDrawGlow()
        {
            if (!StyleSettings.EffectSettings.GlowSettings.UseGlow)
            {
                return false;
            }

            if (!ShapeTypeInfo.SupportGlow(this)) return false;

            return true;
        }
        #endregion

        public void Dispose()
        {
            Dispose(true);
            // Suppresses the finalizer, because cleanup has already run and the guard would make
            // it a no-op anyway.
            GC.SuppressFinalize(this);
        }
    }
}
