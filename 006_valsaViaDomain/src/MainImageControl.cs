/*
 * A user control that combines a picture box control, a ruler and a small panel that shows the
 * short name of the display unit. A RulerController, built right after InitializeComponent, ties
 * the ruler to the picture box, and most public members forward to it or to the picture box. Work
 * that depends on sizes or repainting is skipped until the window handle exists. The Load handler
 * runs the first position update.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    public partial class MainImageControl : UserControl
    {
        private RulerController _rulerController;

        public MainImageControl()
        {
            this.InitializeComponent();
            this.InitMembers();
        }

        private void InitMembers()
        {
            // This must run after InitializeComponent, because _ruler and _picBoxControl are
            // created there; called earlier, the controller would receive null controls.
            _rulerController = new RulerController(_ruler, _picBoxControl);
        }

        public void Init(VisibilitySettings visibilitySettings)
        {
            _picBoxControl.Init(visibilitySettings);
        }

        public void Clear()
        {
            _picBoxControl.Clear();
            _rulerController.Clear();
        }

        public void RefreshRuler()
        {
            _rulerController.RefreshRuler();
        }

        public void UpdatePictureBoxPosition()
        {
            _rulerController.UpdatePictureBoxPosition();
            // The unit panel's width is read from _picBoxControl.Left, so it is resized after the
            // controller's update rather than before it.
            UpdateRulerUnitPanelSize();
        }

        public void ApplyLayoutSettings(Layout data)
        {
            _picBoxControl.BackGroundColor = SimpleColor.ToDotNetColor(data.ImageViewerBGColor);
        }

        public void SetDisplayUnit(DisplayUnit unit)
        {
            _rulerController.DisplayUnit = unit;
            // Before the handle exists, only the stored unit changes; the panel's Paint handler
            // reads DisplayUnit when it later draws.
            if (IsHandleCreated)
            {
                _pnlRulerUnit.Refresh();
                _rulerController.RefreshRuler();
            }
        }
        #region Properties

        public PicBoxControl PicBoxControl
        {
            get { return _picBoxControl; }
        }

        public Controls.Ruler Ruler
        {
            get { return _ruler; }
        }

        public bool RulerVisible
        {
            get { return _rulerController.RulerVisible; }
            set
            {
                _rulerController.RulerVisible = value;
                UpdateRulerUnitPanelSize();
            }
        }

        public bool HasImageOpened
        {
            get { return _picBoxControl.HasImageOpened; }
        }

        #endregion

        /// <summary>
        /// Sets the unit panel to the width of the space left of the picture box; for example, a
        /// picture box Left of 20 gives a panel 20 pixels wide. When the ruler is hidden, the panel
        /// is hidden too, and it is left alone until the handle exists.
        /// </summary>
        private void UpdateRulerUnitPanelSize()
        {
            if (!IsHandleCreated)
                return;
            if (_rulerController.RulerVisible)
            {
                _pnlRulerUnit.Width = _picBoxControl.Left;
                _pnlRulerUnit.Visible = true;
            }
            else
            {
                _pnlRulerUnit.Visible = false;
            }
        }

        #region Events

        private void MainImageControl_Load(object sender, EventArgs e)
        {
            try
            {
                this.UpdatePictureBoxPosition();
            }
            catch (Exception err)
            {
                LogHelper.ShowError(err);
            }
        }

        private void _pnlRulerUnit_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (IsHandleCreated)
                {
                    // Draws the unit's short name centred over the whole panel in the ruler's fore
                    // colour; any exception is swallowed, so painting never throws.
                    string unit = UnitHelper.GetPageUnitShortName(_rulerController.DisplayUnit);
                    var rc = new Rectangle(0, 0, _pnlRulerUnit.Width, _pnlRulerUnit.Height);
                    var graphics = e.Graphics;
                    UtilDrawing.DrawTextAtCenter(graphics, rc, _pnlRulerUnit.Font, unit, _ruler.RulerForeColor);
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
        #endregion
    }
}
