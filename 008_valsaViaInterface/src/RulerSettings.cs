/*
 * Holds the ruler options: whether the ruler is shown, true by default, and the unit it displays.
 * _unit has no initializer, so a new instance holds the default value of DisplayUnit until a
 * setter, CopyFrom or Reset assigns it; Reset sets Pixel. CopyFrom writes both fields directly and
 * ignores a null source, and Equals compares the same two values.
 */
namespace valsaVia.Interface
{
    /// <summary>
    /// 标尺选项数据定义
    /// </summary>
    public class RulerSettings
    {
        public RulerSettings()
        {

        }

        /// <summary>
        /// 是否显示标尺
        /// </summary>
        private bool _visible = true;

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }



        /// <summary>
        /// 单位
        /// </summary>
        private DisplayUnit _unit;

        public DisplayUnit DisplayUnit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        /// <summary>
        /// 从其他RulerSettings 对象中复制属性设置
        /// </summary>
        /// <param name="data"></param>
        public void CopyFrom(RulerSettings data)
        {
            if (data != null)
            {
                this._visible = data.Visible;
                this._unit = data.DisplayUnit;
            }
        }

        /// <summary>
        ///  重置.变为默认状态
        /// </summary>
        public void Reset()
        {
            this._visible = true;
            this._unit = DisplayUnit.Pixel;
        }



        public override bool Equals(object obj)
        {
            // A null or non-RulerSettings argument fails the cast and yields false.
            RulerSettings setting = obj as RulerSettings;
            if (setting == null)
            {
                return false;
            }
            return (setting.Visible == this.Visible)
                && (setting.DisplayUnit == this.DisplayUnit);

        }

    }
}
