/*
 * Holds the layout state of the property panel: whether it is shown, its width, and the visibility
 * and height of the overview box inside it. Width and height are stored as given with no range
 * check. The constants supply both the field defaults and the values Reset restores. Each toggle
 * method flips one flag, and CheckPanelVisibility ties the two flags together. Equals compares all
 * four values, so a copy made by CopyFrom compares equal to its source.
 */
namespace valsaVia.Interface
{
    public class PropertyPanelSettings
    {
        public const int DefaultWidth = 245;
        public const int DefaultOverViewHeight = 120;

        public PropertyPanelSettings()
        {

        }


        /// <summary>
        /// 显示属性面板
        /// </summary>
        private bool _visible = true;
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// 属性面板宽度
        /// </summary>
        private int _width = DefaultWidth;
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }




        /// <summary>
        /// 缩略图-控制面板高度 
        /// </summary>
        private int _heightOverviewBox = DefaultOverViewHeight;

        public int OverviewBoxHeight
        {
            get { return _heightOverviewBox; }
            set { _heightOverviewBox = value; }
        }




        private bool _overviewVisible = true;

        public bool OverviewVisible
        {
            get { return _overviewVisible; }
            set { _overviewVisible = value; }
        }



        /// <summary>
        ///  复制参数
        /// </summary>
        /// <param name="data">被拷贝对象</param>
        public void CopyFrom(PropertyPanelSettings data)
        {
            if (data != null)
            {
                // Fields are written directly, so no setter logic runs; a null source leaves
                // everything unchanged.
                this._visible = data.Visible;
                this._overviewVisible = data.OverviewVisible;
                this._width = data.Width;
                this._heightOverviewBox = data.OverviewBoxHeight;
            }
        }

        /// <summary>
        ///  系统重置.为默认状态
        /// </summary>
        public void Reset()
        {
            this.Visible = true;
            this.OverviewVisible = true;
            this.Width = DefaultWidth;
            this.OverviewBoxHeight = DefaultOverViewHeight;
        }

        /// <summary>
        /// 检查面板是否可见
        /// </summary>
        public void CheckPanelVisibility()
        {
            // This only ever turns the panel on. A shown overview forces Visible to true, while a
            // hidden overview leaves Visible as it was, so after this call a visible overview
            // never sits in a hidden panel.
            if (_overviewVisible)
            {
                _visible = true;
            }
        }

        /// <summary>
        /// 切换面板显示
        /// </summary>
        public void ToggleVisibility()
        {
            this._visible = !this._visible;
        }

        /// <summary>
        /// 切换全图预览显示
        /// </summary>
        public void ToggleOverviewVisibility()
        {
            this._overviewVisible = !this._overviewVisible;
        }


        public override bool Equals(object obj)
        {
            // Null or any other type fails the cast and gives false; a derived type passes and is
            // compared on the same four values.
            PropertyPanelSettings setting = obj as PropertyPanelSettings;
            if (setting == null)
            {
                return false;
            }
            return (setting.Visible == this.Visible)
                && (setting.OverviewVisible == this.OverviewVisible)
                && (setting.Width == this.Width)
                && (setting.OverviewBoxHeight == this.OverviewBoxHeight);

        }
    }
}
