/*
 * Describes how an area is filled: a fill type together with a solid colour, an embedded image, a
 * gradient and fill-with-current-image settings. All of these are stored at once, so changing the
 * type leaves the others intact. The two SetData overloads set up a solid colour fill from outside
 * colour data. CopyFrom transfers another instance's values into the existing nested objects, and
 * Reset returns to the default fill colour.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
    public class FillSettings : IDataSettings, ICloneable
    {
        protected EmbeddedImage _embeddedImage;
        protected FillWithCurrentImageSettings _fillWithCurrentImage;
        protected GradientSettings _gradient;
        protected SimpleColor _color = SimpleColor.FromRGB(Constants.DefaultFillColor);
        protected FillType _fillType = FillType.Color;

        public FillSettings()
        {
            _embeddedImage = new EmbeddedImage();
            _gradient = new GradientSettings();
            _fillWithCurrentImage = new FillWithCurrentImageSettings();
        }

        public SimpleColor Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public FillType FillType
        {
            get { return _fillType; }
            set { _fillType = value; }
        }

        public EmbeddedImage EmbeddedImage
        {
            get { return _embeddedImage; }
            set { _embeddedImage = value; }
        }

        public GradientSettings GradientSettings
        {
            get { return _gradient; }
            set { _gradient = value; }
        }

        public FillWithCurrentImageSettings FillWithCurrentImageSettings 
        {
            get { return _fillWithCurrentImage; }
            set { _fillWithCurrentImage = value; }
        }

        /// <summary>
        /// When the colour data has a colour, it becomes a solid fill with the given alpha cast to
        /// a byte; otherwise the fill type becomes None and the stored colour is left unchanged.
        /// </summary>
        public void SetData(int alpha, ColorData crData)
        {
            if (crData.HasColor)
            {
                _color = SimpleColor.FromDotNetColor(crData.Color);
                _color.Alpha = (byte)alpha;
                _fillType = FillType.Color;
                return;
            }

            _fillType = FillType.None;
        }

        public void SetData(System.Drawing.Color cr)
        {
            _fillType = FillType.Color;
            _color = SimpleColor.FromDotNetColor(cr);
        }

        #region ICloneable Members

        /// <summary>
        /// A derived class must override Clone, since this one always creates a plain FillSettings.
        /// </summary>
        public virtual object Clone()
        {
            FillSettings res = new FillSettings();
            res.CopyFrom(this);
            return res;
        }

        #endregion

        #region IDataSettings Members

        /// <summary>
        /// Non-FillSettings arguments are ignored; the colour is copied into the existing object.
        /// </summary>
        public virtual void CopyFrom(IDataSettings data)
        {
            FillSettings brush = data as FillSettings;
            if (brush == null) return;

            _color.CopyFrom(brush.Color);
            _fillType = brush.FillType;
            _embeddedImage.CopyFrom(brush.EmbeddedImage);
            _gradient.CopyFrom(brush.GradientSettings);
            _fillWithCurrentImage.CopyFrom(brush.FillWithCurrentImageSettings);
        }

        /// <summary>
        /// The colour is replaced by a new object, while the image is cleared and the gradient and
        /// current-image settings are reset in place.
        /// </summary>
        public virtual void Reset()
        {
            _color = SimpleColor.FromRGB(Constants.DefaultFillColor);
            _fillType = FillType.Color;
            _embeddedImage.Clear();
            _gradient.Reset();
            _fillWithCurrentImage.Reset();
        }

        #endregion
    }
}
