using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The main window's property panel: the overview image above the font, line and fill
    /// settings of the current shapes (the property control of the controls part), with the
    /// requests to close the panel or the overview passed on to the domain controller.
    /// </summary>
    public class MainPropertyControl : PropertyControl, IMainProperty
    {
        private int _overviewBoxHeight = 92;
        private bool _overviewVisible = true;
        private IPicBox _picBox;
        private IEditController _edtController;
        private ISpecialCharSymbolSettings _specialCharSymbols;
        private ContextMenuStrip _overviewMenu;

        public event AskToCloseEventHandler AskToClose;

        public event EventHandler AskToCloseOverview;

        public MainPropertyControl()
        {
            // The close button of the property control asks to close the whole panel.
            this.AskForClose += OnBaseAskForClose;
        }

        public void Init(IPicBox picBox, IPicDocument picDoc, IDialogFactory dialogFactory, IEditController edtController,
            IFileService sysService, IDashCollections dashCollections, ISpecialCharSymbolSettings specialCharSymbols,
            IStyleItemCollection lineArrowHeads, ILineStyleCollection lineStyles)
        {
            _picBox = picBox;
            _edtController = edtController;
            _specialCharSymbols = specialCharSymbols;
            base.Init(picBox, picDoc, edtController, sysService);
            SetEditController(edtController);

            // The overview can be closed from its own context menu.
            OverviewControl overview = FindOverview(this);
            if (overview != null)
            {
                _overviewMenu = new ContextMenuStrip();
                _overviewMenu.Items.Add(valsaVia.Domain.Properties.Resources.PropertyControl_Close, null,
                    (s, e) => FireEvent_AskToCloseOverview());
                overview.ContextMenuStrip = _overviewMenu;
            }
        }

        /// <summary>
        /// Height of the overview box while it is visible.
        /// </summary>
        public new int OverviewBoxHeight
        {
            get { return _overviewVisible ? base.OverviewBoxHeight : _overviewBoxHeight; }
            set
            {
                if (value < 0)
                {
                    return;
                }
                _overviewBoxHeight = value;
                if (_overviewVisible)
                {
                    base.OverviewBoxHeight = value;
                }
            }
        }

        public bool OverviewVisible
        {
            get { return _overviewVisible; }
            set
            {
                if (_overviewVisible && !value)
                {
                    // The height is kept so that showing the overview again restores it.
                    _overviewBoxHeight = base.OverviewBoxHeight;
                }
                _overviewVisible = value;
                base.OverviewBoxHeight = value ? _overviewBoxHeight : 0;
            }
        }

        public void FireEvent_AskToClose()
        {
            if (AskToClose != null)
            {
                AskToClose(this, new AskToCloseEventArgs(DialogResult.OK));
            }
        }

        public void FireEvent_AskToCloseOverview()
        {
            if (AskToCloseOverview != null)
            {
                AskToCloseOverview(this, EventArgs.Empty);
            }
        }

        public void RefreshOverviewImage()
        {
            OverviewControl overview = FindOverview(this);
            if (overview != null && _overviewVisible)
            {
                overview.Redraw();
            }
        }

        /// <summary>
        /// Re-reads the current shapes' properties into the settings controls after the options
        /// changed.
        /// </summary>
        public void UpdateControlWithCurrentOptions()
        {
            UpdateControlStatus();
            RefreshOverviewImage();
        }

        public void UpdateControlWithSpecialChars(ISpecialCharSymbolSettings specialCharSymbols)
        {
            _specialCharSymbols = specialCharSymbols;
            UpdateControlStatus();
        }

        public ISpecialCharSymbolSettings SpecialCharSymbols
        {
            get { return _specialCharSymbols; }
        }

        private void OnBaseAskForClose(object sender, AskToCloseEventArgs e)
        {
            try
            {
                FireEvent_AskToClose();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private static OverviewControl FindOverview(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                OverviewControl overview = c as OverviewControl;
                if (overview == null)
                {
                    overview = FindOverview(c);
                }
                if (overview != null)
                {
                    return overview;
                }
            }
            return null;
        }
    }
}
