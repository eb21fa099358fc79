/*
 * Ties a dash-drawing control to a horizontal scroll bar and passes the drawing control's change
 * notifications on to its own subscribers. Init must run first: it stores both controls and hooks
 * their events, and every other member uses those stored references. Moving the scroll bar sets
 * the drawing control's first visible box and raises DashValueChanged. The drawing control's
 * DataChanged raises DashValueChanged and its TransientDataChanged raises
 * DashTransientValueChanged, and both then call Refresh. Refresh keeps the start box, the repaint
 * and the scroll-bar range consistent with the pattern's total length.
 */
using System;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// 虚线处理
    /// </summary>
    class DashPtnCtrl
    {
        /// <summary>
        /// Raised for committed changes: scroll bar moves and the drawing control's DataChanged.
        /// </summary>
        public EventHandler DashValueChanged;
        /// <summary>
        /// Raised while the drawing control reports TransientDataChanged, that is, on each step of
        /// a drag.
        /// </summary>
        public EventHandler DashTransientValueChanged;

        UCLineDash _ucLineDash;
        HScrollBar _sbarDashPattern;

        public DashPtnCtrl()
        {
        }

        /// <summary>
        /// 初始化。这个方法应该在组件的构造函数中调用。
        /// </summary>
        /// <param name="ucLineDash">虚线绘图控件</param>
        /// <param name="sbarDashPattern">虚线滚动条控件</param>
        public void Init(UCLineDash ucLineDash,
            HScrollBar sbarDashPattern)
        {
            _ucLineDash = ucLineDash;
            _sbarDashPattern = sbarDashPattern;

            // If either control is null, no handlers are hooked, so neither control drives this
            // object.
            if (ucLineDash == null || sbarDashPattern == null)
                return;

            _ucLineDash.DataChanged += new System.EventHandler(this.OnDashPattern_DataChanged);
            _ucLineDash.TransientDataChanged += new System.EventHandler(this.OnDashPattern_TransientDataChanged);
            sbarDashPattern.ValueChanged += new EventHandler(sbarDashPattern_ValueChanged);
        }

        private void sbarDashPattern_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The scroll bar's Value is used directly as the first visible box index, and
                // setting StartBoxIndex repaints the drawing control at once.
                _ucLineDash.StartBoxIndex = _sbarDashPattern.Value;
                Refresh();
                FireEvent_DashValueChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDashPattern_DataChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Here subscribers are notified before Refresh, the reverse of the scroll-bar
                // path, so they see the edited pattern before the scroll range is recomputed.
                FireEvent_DashValueChanged();
                Refresh();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDashPattern_TransientDataChanged(object sender, System.EventArgs e)
        {
            try
            {
                FireEvent_DashTransientValueChanged();
                Refresh();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 指定虚线数据
        /// </summary>
        public string DashPatterns
        {
            // Reads and writes go straight to the drawing control; this object keeps no copy of
            // the pattern.
            get { return _ucLineDash.Pattern; }
            set
            {
                _ucLineDash.Pattern = value;
                Refresh();
            }
        }

        /// <summary>
        /// 指定虚线间隔数
        /// </summary>
        public int DashIntervalNumber
        {
            // Changing the interval count can change the total length, so Refresh recomputes the
            // scrolling.
            get { return _ucLineDash.IntervalNum; }
            set
            {
                _ucLineDash.IntervalNum = value;
                Refresh();
            }
        }

        /// <summary>
        /// 根据控件内容来更新滚动条数据
        /// </summary>
        private void UpdateScrollBar()
        {
            // Total pattern length in boxes, compared with the number of boxes the view holds to
            // decide whether scrolling is needed.
            int total = _ucLineDash.DashTotalLength;

            // 是否显示滚动条
            if (_ucLineDash.StartBoxIndex <= 0 && total <= _ucLineDash.BoxNumbersInView)
            {
                // Reached only when nothing is scrolled and the whole pattern fits, for example a
                // total of 25 with 29 boxes in view.
                this._sbarDashPattern.Visible = false;
                return;
            }

            // Minimum 必须调整成 0，否则会出现 Value 非法。
            this._sbarDashPattern.Minimum = 0;
            this._sbarDashPattern.Maximum = total;
            this._sbarDashPattern.SmallChange = 1;
            // With LargeChange equal to the visible box count, user scrolling stops at Maximum -
            // LargeChange + 1. For example, a total of 50 with 40 in view allows start indexes 0
            // to 11.
            this._sbarDashPattern.LargeChange = _ucLineDash.BoxNumbersInView;
            // Assigning a different Value raises ValueChanged, which re-enters
            // sbarDashPattern_ValueChanged, sets the same start box and raises DashValueChanged.
            this._sbarDashPattern.Value = _ucLineDash.StartBoxIndex;
            this._sbarDashPattern.Visible = true;
        }

        /// <summary>
        /// 界面更新
        /// </summary>
        public void Refresh()
        {
            // A pattern that fits entirely is shown from box 0, so a start index left over from a
            // longer pattern cannot hide its beginning.
            if (_ucLineDash.DashTotalLength <= _ucLineDash.BoxNumbersInView)
            {
                _ucLineDash.StartBoxIndex = 0;
            }

            // 重新绘制虚线控件
            _ucLineDash.Invalidate();

            // Runs after the start index is settled, so the scroll bar's Value matches the
            // corrected index.
            UpdateScrollBar();
        }


        /// <summary>
        /// Only recomputes the drawing control's visible box count from its width; the scroll bar
        /// is updated only by Refresh.
        /// </summary>
        public void UpdateBoxNumInView()
        {
            _ucLineDash.UpdateBoxNumInView();
        }

        /// <summary>
        /// 设置显示控件的显示状态
        /// </summary>
        public void SetControlStatus()
        {
            // Both controls are enabled only when the pattern has at least one interval.
            _ucLineDash.IsEnabled = _ucLineDash.IntervalNum > 0;
            this._sbarDashPattern.Enabled = _ucLineDash.IntervalNum > 0;
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void Clear()
        {
            // The drawing control's Pattern setter repaints only when the stored pattern actually
            // changes.
            _ucLineDash.Pattern = "";
            Refresh();
        }

        /// <summary>
        /// Passes this object, not the drawing control, as the sender.
        /// </summary>
        private void FireEvent_DashValueChanged()
        {
            if (this.DashValueChanged != null)
            {
                DashValueChanged(this, new System.EventArgs());
            }
        }

        private void FireEvent_DashTransientValueChanged()
        {
            if (this.DashTransientValueChanged != null)
            {
                DashTransientValueChanged(this, new System.EventArgs());
            }
        }
    }
}
