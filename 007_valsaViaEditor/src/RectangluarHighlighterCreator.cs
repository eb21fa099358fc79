/*
 * Draws a rectangle that becomes a highlighter on the image. Coordinates are snapped to the grid
 * or guides and rounded to whole pixels, and a single click already yields a 1×1 rectangle.
 * Releasing the left button ends the drag: the rectangle is copied into _shapeReal and rendered
 * into the background image while the preview is hidden. It is then committed, or, if the optional
 * settings dialog is cancelled, discarded with the background restored.
 */
namespace valsaVia.Editor
{
    using System.Drawing;
    using System.Windows.Forms;

    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    internal class RectangluarHighlighterCreator : RectangleCreator, IHighlighterProvider
    {
        #region fields

        /// <summary>
        /// The committed highlighter; the ShapeRectangle in _shape is only the drag preview.
        /// </summary>
        private ShapeRectangularHighlighter _shapeReal;

        private IConfigShapeProperties _configShapeProperties;

        /// <summary>
        /// False once _shapeReal is in the background image, which suppresses the preview outline
        /// on top of it.
        /// </summary>
        private bool _shouldShowShape = true;

        #endregion

        #region ctor

        public RectangluarHighlighterCreator(IConfigShapeProperties configShapeProperties)
            : base()
        {
            _configShapeProperties = configShapeProperties;
        }

        /// <summary>
        /// Disposes the preview and the highlighter, whichever exist.
        /// </summary>
        public override void ReleaseResource()
        {
            if (_shape != null)
            {
                _shape.Dispose();
                _shape = null;
            }

            if (_shapeReal != null)
            {
                _shapeReal.Dispose();
                _shapeReal = null;
            }
        }
        #endregion

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeRectangle();
                EditorHelper.ConfigHighlightStyleForShape(_shape);
            }
        }

        /// <summary>
        /// Handles only a left-button release during editing; base.OnMouseUp is not called, so
        /// other releases do nothing here.
        /// </summary>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (IsEditing)
                {
                    // Runs before the rectangle is read, so the highlighter takes whatever bounds
                    // CheckShapeSize leaves.
                    CheckShapeSize();

                    RectangleF data = (_shape as ShapeRectangle).GetData();

                    // Created on the first release and reused later; default highlight settings
                    // apply only at creation.
                    if (_shapeReal == null)
                    {
                        _shapeReal = new ShapeRectangularHighlighter();
                        EditorHelper.ConfigDefaultHighlightSettings(_shapeReal.HighlightSettings);
                    }

                    _shapeReal.SetData(data);

                    // 最终更新整个背景图!
                    this.UpdateBackgroundImage();

                    // 弹出框框
                    if (this.AskForShapeSettings())
                    {
                        FinishCreatingGraphic(_shapeReal, null);
                    }
                    else
                    {
                        this.Cancel();
                        // Removing the modifier restores the background without the highlighter.
                        _picBox.UpdateImageWithModifier(null);
                    }
                }
            }
        }

        /// <summary>
        /// The base snapping runs first, and its result is then rounded to whole pixels.
        /// </summary>
        protected override void ConstrainMovement(ref float xImage, ref float yImage)
        {
            base.ConstrainMovement(ref xImage, ref yImage);

            // Assure a (1,1) point witout gap.
            xImage = (int)(xImage + 0.5f);
            yImage = (int)(yImage + 0.5f);
        }

        /// <summary>
        /// Applies grid or guide snapping directly and rounds by hand: a click at image (10.4,
        /// 20.6) gives left 10, top 21, right 11, bottom 22.
        /// </summary>
        protected override void InitRectangle(float xView, float yView)
        {
            // 单击鼠标后，既是最小矩形
            float xImage, yImage;
            this.FromViewToImage(xView, yView, out xImage, out yImage);
            this.ConstrainMovementOnGridGuide(ref xImage, ref yImage);

            _left = (int)(xImage + 0.5f);
            _top = (int)(yImage + 0.5f);

            _right = _left + 1;
            _bottom = _top + 1;
        }

        public override void DrawObject(Graphics g)
        {
            if (_shouldShowShape)
            {
                base.DrawObject(g);
            }
        }

        private bool AskForShapeSettings()
        {
            bool okPressed = false;

            // Without PopupHighlightSettings the highlighter is accepted with its current
            // settings; with it, the dialog edits a copy and receives this as the
            // IHighlighterProvider.
            if (SystemEnv.GetInstance().EditSettings.HighlightSettings.PopupHighlightSettings)
            {
                HighlightSettings settings = new HighlightSettings();
                settings.CopyFrom(_shapeReal.HighlightSettings);

                if (_configShapeProperties.ConfigHighlighter(settings, this))
                {
                    _shapeReal.HighlightSettings.CopyFrom(settings);
                    okPressed = true;
                }
            }
            else
            {
                okPressed = true;
            }

            return okPressed;
        }

        #region IHighlighterProvider Members

        /// <summary>
        /// Valid only once _shapeReal exists, that is, after a left-button release. A null
        /// highlightColor skips the color, but invertColors is still reported.
        /// </summary>
        public void GetHighlightSettings(SimpleColor highlightColor, out bool invertColors)
        {
            highlightColor?.CopyFrom(_shapeReal.HighlightSettings.HighlightColor);
            invertColors = _shapeReal.HighlightSettings.InvertColors;
        }

        /// <summary>
        /// Applies the values and re-renders the background at once, so changes show while the
        /// settings are being edited.
        /// </summary>
        public void UpdateHighlightSettings(SimpleColor highlightColor, bool invertColors)
        {
            _shapeReal.HighlightSettings.HighlightColor.CopyFrom(highlightColor);
            _shapeReal.HighlightSettings.InvertColors = invertColors;

            _picBox.UpdateImageWithModifier(_shapeReal);
        }
        #endregion

        /// <summary>
        /// Hides the preview and paints _shapeReal into the background image.
        /// </summary>
        private void UpdateBackgroundImage()
        {
            _shouldShowShape = false;
            _picBox.UpdateImageWithModifier(_shapeReal);
        }
    }
}
