/*
 * Holds picture output options: the default image type, PNG; a margin of 8; whether to take the
 * background colour from the canvas; an explicit white background colour; and whether the
 * background is transparent. CopyFrom and Reset update the existing Margin and SimpleColor
 * instances through their own CopyFrom, Set and SetColor methods instead of replacing them. As a
 * result, a reference obtained from Margin or BackColor keeps tracking this object.
 */
namespace valsaVia.Interface
{
    /// <summary>
    /// 将图形图像另存为形状时的参数定义
    /// </summary>
    public class ShapeAsPictureSettings
    {
        public ShapeAsPictureSettings()
        {
            this._defaultImageType = ImageType.IMG_PNG;
            this._margin = new Margin(8f);
            this._useCanvasBGColor = true;
            this._crBackground = new SimpleColor(255, 255, 255);
            this._isBackgroundTransparent = true;
        }




        private Margin _margin;

        public Margin Margin
        {
            get { return _margin; }
            set { _margin = value; }
        }
        /// <summary>
        /// 背景颜色取自画布
        /// </summary>
        private bool _useCanvasBGColor;
        /// <summary>
        /// 使用画布的背景色
        /// </summary>
        public bool UseCanvasBackColor
        {
            get { return _useCanvasBGColor; }
            set { _useCanvasBGColor = value; }
        }

        /// <summary>
        /// 生成图片的底色
        /// </summary>
        private SimpleColor _crBackground;

        public SimpleColor BackColor
        {
            get { return _crBackground; }
            set { _crBackground = value; }
        }

        private ImageType _defaultImageType;

        public ImageType DefaultImageType
        {
            get { return _defaultImageType; }
            set { _defaultImageType = value; }
        }

        /// <summary>
        /// 背景透明
        /// </summary>
        private bool _isBackgroundTransparent;
        public bool IsBackgroundTransparent
        {
            get { return _isBackgroundTransparent; }
            set { _isBackgroundTransparent = value; }
        }



        public void CopyFrom(ShapeAsPictureSettings data)
        {
            if (data != null)
            {
                this._defaultImageType = data.DefaultImageType;
                this._useCanvasBGColor = data.UseCanvasBackColor;
                this._isBackgroundTransparent = data.IsBackgroundTransparent;
                // These two calls need non-null Margin and BackColor on this object; the property
                // setters allow null, which would make them throw NullReferenceException.
                this._crBackground.CopyFrom(data.BackColor);
                this._margin.CopyFrom(data.Margin);
            }
        }

        public void Reset()
        {
            this._defaultImageType = ImageType.IMG_PNG;
            this._margin.Set(8f);
            this._useCanvasBGColor = true;
            this._crBackground.SetColor(255, 255, 255);
            this._isBackgroundTransparent = true;
        }
    }
}
