/*
 * Builds a tool strip of command buttons and a zoom combo box, and after Init keeps them in step
 * with the command manager and the picture box. Each button carries its command id in Tag; a click
 * hands that id to AppCommandManager. The domain controller's update requests re-read each
 * command's enabled, tooltip and checked state. The zoom box offers fixed percentages and accepts
 * typed ones, both applied through ZoomTo. The picture box's zoom events rewrite the box's text
 * under the _changedByCode flag, so changes made by code are not taken for a user's choice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using valsaVia.Domain.Properties;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The main window's tool bar: buttons for the common file, edit and view commands and a zoom
    /// box. Every button runs its command through the command manager, and the buttons follow the
    /// commands' enabled state whenever the domain controller asks the UI to update.
    /// </summary>
    public class MainToolbarControl : UserControl, IZoomControl
    {
        private ToolStrip _toolStrip;
        private ToolStripComboBox _cboxZoom;
        private IDomainController _domainController;
        private IPicBox _picBox;
        private AppCommandManager _cmdManager;
        /// <summary>
        /// Keyed by command id; UpdateButtons walks it to copy each command's state onto its
        /// button.
        /// </summary>
        private readonly Dictionary<UICommandID, ToolStripItem> _vButtons = new Dictionary<UICommandID, ToolStripItem>();
        /// <summary>
        /// True while code writes the zoom text; OnZoomSelected ignores selections made meanwhile.
        /// </summary>
        private bool _changedByCode;

        /// <summary>
        /// The combo items are added in this order, so a selected index is also an index into this
        /// array.
        /// </summary>
        private static readonly ZoomInFactor[] s_zoomFactors = new ZoomInFactor[] {
            new ZoomInFactor(0.1, "10%"), new ZoomInFactor(0.25, "25%"), new ZoomInFactor(0.5, "50%"),
            new ZoomInFactor(0.75, "75%"), new ZoomInFactor(1.0, "100%"), new ZoomInFactor(1.5, "150%"),
            new ZoomInFactor(2.0, "200%"), new ZoomInFactor(4.0, "400%"), new ZoomInFactor(8.0, "800%") };

        public MainToolbarControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this._toolStrip = new ToolStrip();
            this._cboxZoom = new ToolStripComboBox();
            this.SuspendLayout();
            this._toolStrip.Dock = DockStyle.Fill;
            this._toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this._toolStrip.Name = "_toolStrip";
            AddButton(UICommandID.FileNew, Resources.document_new, Resources.AppCommandManager_TooltipNew);
            AddButton(UICommandID.FileOpen, Resources.folder, Resources.AppCommandManager_TooltipOpen);
            AddButton(UICommandID.FileSave, Resources.floppy_disk, Resources.AppCommandManager_TooltipSave);
            this._toolStrip.Items.Add(new ToolStripSeparator());
            AddButton(UICommandID.EditUndo, Resources.undo, Resources.AppCommandManager_TooltipUndo);
            AddButton(UICommandID.EditRedo, null, Resources.AppCommandManager_TooltipRedo);
            AddButton(UICommandID.EditCopy, Resources.copy, Resources.AppCommandManager_TooltipCopy);
            AddButton(UICommandID.EditDelete, Resources.delete, Resources.MainToolbarControl_Delete);
            this._toolStrip.Items.Add(new ToolStripSeparator());
            AddButton(UICommandID.ViewZoomIn, Resources.ZoomIn, Resources.MainToolbarControl_ZoomIn);
            AddButton(UICommandID.ViewZoomOut, Resources.ZoomOut, Resources.MainToolbarControl_ZoomOut);
            AddButton(UICommandID.ViewZoom2Window, Resources.Zoom2Fit, Resources.MainToolbarControl_Fit);
            this._cboxZoom.Name = "_cboxZoom";
            this._cboxZoom.AutoSize = false;
            this._cboxZoom.Width = 70;
            foreach (ZoomInFactor factor in s_zoomFactors)
            {
                this._cboxZoom.Items.Add(factor.strText);
            }
            this._cboxZoom.SelectedIndexChanged += OnZoomSelected;
            this._cboxZoom.KeyDown += OnZoomKeyDown;
            this._cboxZoom.ComboBox.PreviewKeyDown += OnZoomPreviewKeyDown;
            this._toolStrip.Items.Add(this._cboxZoom);
            this.Controls.Add(this._toolStrip);
            this.Name = "MainToolbarControl";
            this.Size = new Size(600, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AddButton(UICommandID id, Image img, string text)
        {
            ToolStripButton btn = new ToolStripButton(text, img);
            btn.Name = id.ToString();
            btn.Tag = id;
            // Redo is added without an image and so shows its tooltip text instead.
            btn.DisplayStyle = img != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            // Every button starts disabled until UpdateButtons finds its command enabled.
            btn.Enabled = false;
            btn.Click += OnButtonClicked;
            _vButtons[id] = btn;
            _toolStrip.Items.Add(btn);
        }

        internal void Init(IDomainController domainController, IPicBox picBox, AppCommandManager cmdManager)
        {
            _domainController = domainController;
            _picBox = picBox;
            _cmdManager = cmdManager;
            _domainController.AskToUpdateControlStatus += OnAskToUpdateControlStatus;
            _picBox.ZoomUpdate += OnPicBoxZoomUpdate;
            // Run once here because the buttons were created disabled and would otherwise stay so
            // until the first update request.
            UpdateButtons();
        }

        /// <summary>
        /// Brings the buttons back to the commands' current state and the zoom box to the
        /// current zoom.
        /// </summary>
        public void Reset()
        {
            UpdateButtons();
            UpdateZoomText();
        }

        private void UpdateButtons()
        {
            if (_cmdManager == null)
            {
                return;
            }
            Dictionary<UICommandID, CommandDef> commands = _cmdManager.GetCommands();
            foreach (KeyValuePair<UICommandID, ToolStripItem> item in _vButtons)
            {
                CommandDef cmd;
                // A command id with no entry, or with a null entry, disables its button.
                if (commands.TryGetValue(item.Key, out cmd) && cmd != null)
                {
                    item.Value.Enabled = cmd.IsEnabled;
                    // An empty command tooltip keeps the text given in AddButton.
                    if (!string.IsNullOrEmpty(cmd.Tooltip))
                    {
                        item.Value.ToolTipText = cmd.Tooltip;
                    }
                    ToolStripButton btn = item.Value as ToolStripButton;
                    if (btn != null && cmd.IsCheckable)
                    {
                        btn.Checked = cmd.IsChecked;
                    }
                }
                else
                {
                    item.Value.Enabled = false;
                }
            }
            // Zooming needs an image, so the box is enabled only while one is open.
            _cboxZoom.Enabled = _picBox != null && _picBox.HasImageOpened;
        }

        private void UpdateZoomText()
        {
            // The previous flag value is restored in finally rather than cleared, so a nested call
            // does not end the outer guard early, and it is restored even when an exception is
            // thrown.
            bool prev = _changedByCode;
            _changedByCode = true;
            try
            {
                if (_picBox != null && _picBox.HasImageOpened)
                {
                    // Setting the text can select a matching list item and raise
                    // SelectedIndexChanged, which the flag turns aside.
                    _cboxZoom.Text = FormatZoom(GetCurrentZoomFactor());
                }
                else
                {
                    _cboxZoom.Text = string.Empty;
                }
            }
            finally
            {
                _changedByCode = prev;
            }
        }

        private static string FormatZoom(double factor)
        {
            // One optional decimal in invariant culture, matching the parser in OnZoomKeyDown: 1.5
            // gives "150%", 0.125 gives "12.5%" and 0.3333 gives "33.3%".
            return string.Format(CultureInfo.InvariantCulture, "{0:0.#}%", factor * 100.0);
        }

        #region IZoomControl

        public double GetCurrentZoomFactor()
        {
            return _picBox.ImageSpaceConverter.ZoomFactor;
        }

        public void ZoomToFullExtent()
        {
            _picBox.ZoomToFullExtent();
        }

        /// <summary>
        /// Zooms about the centre of the current view; factors outside the allowed range are
        /// ignored.
        /// </summary>
        public void ZoomTo(double factor)
        {
            // Both limits are inclusive, so a factor equal to the minimum or the maximum is
            // applied.
            if (factor < AppConstants.MinZoomInFactor || factor > AppConstants.MaxZoomInFactor)
            {
                return;
            }
            int cx, cy;
            _picBox.ImageSpaceConverter.GetDisplayPosition(out cx, out cy);
            // ZoomToFactor takes a float, so the double is narrowed here.
            _picBox.ZoomToFactor((float)factor, cx, cy);
        }

        #endregion

        private void OnButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // The Tag set in AddButton holds the command id.
                UICommandID id = (UICommandID)((ToolStripItem)sender).Tag;
                _cmdManager.DoAcion(id);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnZoomSelected(object sender, EventArgs e)
        {
            if (_changedByCode || _picBox == null || !_picBox.HasImageOpened)
            {
                return;
            }
            try
            {
                int index = _cboxZoom.SelectedIndex;
                if (index >= 0 && index < s_zoomFactors.Length)
                {
                    ZoomTo(s_zoomFactors[index].fMagnify);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// A typed percentage ("150" or "150%") is applied on Enter.
        /// </summary>
        private void OnZoomKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || _picBox == null || !_picBox.HasImageOpened)
            {
                return;
            }
            try
            {
                double percent;
                // "150%" and " 150 " both become "150", which parses to 1.5; text that does not
                // parse leaves the zoom as it is.
                string text = _cboxZoom.Text.Trim().TrimEnd('%');
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out percent))
                {
                    ZoomTo(percent / 100.0);
                }
                // Rewritten in every case, so unparsable or out-of-range input is replaced by the
                // current zoom; Handled stops further handling of the Enter key.
                UpdateZoomText();
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Delete and Ctrl+A/C/V/X/Z edit the typed text; they are not the menus' shortcuts for the
        /// shapes while the box has the focus.
        /// </summary>
        private void OnZoomPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (UtilKeyboard.IsTextEditKey(e.KeyData))
            {
                // IsInputKey makes the combo box process the key itself.
                e.IsInputKey = true;
            }
        }

        private void OnAskToUpdateControlStatus(object sender, EventArgs e)
        {
            try
            {
                // Errors here are only logged, without a dialog.
                UpdateButtons();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void OnPicBoxZoomUpdate(object sender, ZoomUpdateEventArgs e)
        {
            try
            {
                UpdateZoomText();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }
    }
}
