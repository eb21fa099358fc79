/*
 * Edits the jagged edge of a rectangle as four sides, indexed 0 left, 1 top, 2 right, 3 bottom by
 * GetSide. Each side has a pattern button and an options button at the same index of two parallel
 * arrays. Committed values live in _data and a preview copy in _dataTransient. CollectData writes
 * the buttons' current picks into _data and re-syncs the copy, while CollectTransientData writes
 * their transient picks into the copy only. An options button opens a modal dialog for its side
 * that is given this control; while the dialog is open, _sideInOptions names the side so
 * OnDataChanged can put the dialog's edits into the preview copy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// Jagged edge page of FormShapeProperties: for each side of the rectangle (left, top, right,
    /// bottom) the edge pattern, and through "Options..." the wavy line or irregular line options
    /// of that side. While an options dialog is open, its edits are previewed.
    /// </summary>
    public class UCJaggedRectSettings : SettingsControl, IDataEventListener
    {
        // data settings
        private JaggedRectData _data;
        /// <summary>
        /// Handed out, as a fresh copy, by GetTransientData; rebuilt from _data after CollectData,
        /// Clear, SetData and every options dialog.
        /// </summary>
        private JaggedRectData _dataTransient; // used to save the data for preview

        /// <summary>
        /// One displayer serves all four pattern buttons and their drawers; it maps between list
        /// indexes and JaggedEdgeType values.
        /// </summary>
        private JaggedLinePatternDisplayer _displayer;
        private SelectListItemButton[] _patternButtons;
        private Button[] _optionButtons;
        /// <summary>
        /// Side whose options dialog is open; its preview edits go into the same side of
        /// _dataTransient.
        /// </summary>
        private int _sideInOptions = -1;

        #region life time management
        public UCJaggedRectSettings()
        {
            // InitMembers must follow InitializeComponent: the arrays it builds hold the
            // designer-created buttons, which are null before.
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new JaggedRectData();
            _dataTransient = new JaggedRectData();
            _displayer = new JaggedLinePatternDisplayer();

            // The order in both arrays must match GetSide, so index i means the same side
            // everywhere.
            _patternButtons = new SelectListItemButton[] { _btnPatternLeft, _btnPatternTop, _btnPatternRight, _btnPatternBottom };
            _optionButtons = new Button[] { _btnOptionsLeft, _btnOptionsTop, _btnOptionsRight, _btnOptionsBottom };
            for (int i = 0; i < _patternButtons.Length; i++)
            {
                SelectListItemButton btn = _patternButtons[i];
                // Each button gets its own PatternDrawer bound to it, so it draws its own
                // transient selection.
                btn.Init(_displayer, new PatternDrawer(_displayer, btn));
                btn.DataChanged += OnDataChanged;
                btn.TransientDataChanged += OnTransientDataChanged;
                btn.DataUnchanged += OnDataUnchanged;
                // All four options buttons share one handler, which finds the side from the
                // sender's index in _optionButtons.
                _optionButtons[i].Click += OnOptionsButton_Click;
            }
        }
        #endregion

        #region data operations
        public void SetData(JaggedRectData data)
        {
            _data.CopyFrom(data);
            // The preview copy starts equal to the committed data, so a preview before any edit
            // shows the given settings.
            _dataTransient.CopyFrom(_data);
            UpdateUI();
        }
        #endregion

        #region overrides from SettingsControl

        protected override void UpdateUI()
        {
            bool old = _changedByCode;
            _changedByCode = true;
            try
            {
                for (int i = 0; i < _patternButtons.Length; i++)
                {
                    // The stored pattern type of each side becomes the button's list index.
                    _patternButtons[i].SetData(_displayer.GetIndexByPattern(GetSide(_data, i).PatternType));
                    _patternButtons[i].Invalidate();
                }
                // Option buttons follow the committed patterns in _data, not the preview.
                SetControlStatus();
            }
            finally
            {
                _changedByCode = old;
            }
        }

        public override void CollectData()
        {
            // For a wavy pattern SetPattern also sets the side's WavePattern, so the wavy options
            // match the chosen pattern.
            for (int i = 0; i < _patternButtons.Length; i++)
                SetPattern(GetSide(_data, i), _displayer.GetPatternByIndex(_patternButtons[i].CurrentSelectedItemIndex));
            // The preview copy is reset to the committed values, so it carries no stale transient
            // picks.
            _dataTransient.CopyFrom(_data);
        }

        protected override void CollectTransientData()
        {
            // Only _dataTransient changes here; _data keeps the committed picks until CollectData.
            for (int i = 0; i < _patternButtons.Length; i++)
                SetPattern(GetSide(_dataTransient, i), _displayer.GetPatternByIndex(_patternButtons[i].TransientSelectedItemIndex));
        }

        public override void GetSettingsData(IDataSettings data)
        {
            data.CopyFrom(_data);
        }

        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            data = _data.Clone() as IDataSettings;
        }

        public override void GetTransientData(out ShapeDataSettings data)
        {
            // A new object is filled, so the preview data returned is not _dataTransient itself.
            JaggedRectData settings = new JaggedRectData();
            settings.CopyFrom(_dataTransient);
            data = ShapeDataSettingsHelper.CreateShapeDataSettings(settings);
        }

        public override void Clear()
        {
            // Clearing is a fresh start: the page is not dirty, both copies hold the reset values
            // and the buttons are refreshed.
            _isDirty = false;
            _data.Reset();
            _dataTransient.CopyFrom(_data);
            UpdateUI();
        }

        #endregion

        #region IDataEventListener

        /// <summary>
        /// Live preview from the open options dialog: the edited options replace those of the side
        /// in the preview copy.
        /// </summary>
        public void OnDataChanged(object data)
        {
            try
            {
                // Outside an options dialog no side is known, so the event is ignored.
                if (_sideInOptions < 0)
                    return;

                // Each preview starts from the committed data, so only the open dialog's side
                // differs and earlier previews do not pile up; pattern picks not yet collected are
                // dropped from the preview.
                _dataTransient.CopyFrom(_data);
                JaggedLineData side = GetSide(_dataTransient, _sideInOptions);
                // Any other data type leaves the sides unchanged, but the preview event is still
                // raised.
                if (data is WavyLineSettings)
                    side.WavyLineData.CopyFrom((WavyLineSettings)data);
                else if (data is IrregularLineSettings)
                    side.IrregularLineData.CopyFrom((IrregularLineSettings)data);
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region private utilities

        private static JaggedLineData GetSide(JaggedRectData data, int index)
        {
            // Any index other than 0, 1 or 2 yields the bottom side, -1 included, so callers check
            // the index first.
            switch (index)
            {
                case 0: return data.LeftSide;
                case 1: return data.TopSide;
                case 2: return data.RightSide;
                default: return data.BottomSide;
            }
        }

        private static void SetPattern(JaggedLineData side, JaggedEdgeType type)
        {
            side.PatternType = type;
            // For non-wavy types WavyLineData is left as it was.
            if (JaggedLineHelper.IsWavyLine(type))
                side.WavyLineData.WavePattern = JaggedLineHelper.JaggedEdgeTypeToWavePattern(type);
        }

        /// <summary>
        /// Only wavy and irregular patterns have options.
        /// </summary>
        private void SetControlStatus()
        {
            // Reads _data, so a pattern picked only in the preview does not change which options
            // buttons are enabled.
            for (int i = 0; i < _optionButtons.Length; i++)
            {
                JaggedEdgeType type = GetSide(_data, i).PatternType;
                _optionButtons[i].Enabled = JaggedLineHelper.IsWavyLine(type) || JaggedLineHelper.IsIrregularLine(type);
            }
        }

        private void OnOptionsButton_Click(object sender, EventArgs e)
        {
            try
            {
                int index = Array.IndexOf(_optionButtons, sender);
                if (index < 0)
                    return;

                // Options in _data are overwritten only when ShowDialog returns OK; on cancel
                // GetData is not called.
                JaggedLineData side = GetSide(_data, index);
                bool changed = false;
                // Set before the modal dialog opens, so OnDataChanged calls made while it runs
                // know which side to preview; reset in finally even if the dialog throws.
                _sideInOptions = index;
                try
                {
                    if (JaggedLineHelper.IsWavyLine(side.PatternType))
                    {
                        using (FormJaggedEdgeWave dlg = new FormJaggedEdgeWave(this))
                        {
                            dlg.SetData(side.WavyLineData);
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                dlg.GetData(side.WavyLineData);
                                changed = true;
                            }
                        }
                    }
                    else if (JaggedLineHelper.IsIrregularLine(side.PatternType))
                    {
                        using (FormJaggedEdgeIrregularLine dlg = new FormJaggedEdgeIrregularLine(this))
                        {
                            dlg.SetData(side.IrregularLineData);
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                dlg.GetData(side.IrregularLineData);
                                changed = true;
                            }
                        }
                    }
                }
                finally
                {
                    _sideInOptions = -1;
                }

                // Whether confirmed or cancelled, the preview is rebuilt from _data, dropping the
                // dialog's unconfirmed previews.
                _dataTransient.CopyFrom(_data);
                if (changed)
                {
                    // Only OK makes the page dirty; a cancel, or a pattern with no options where
                    // no dialog opens, raises DataUnchanged instead.
                    _isDirty = true;
                    FireEvent_DataChanged();
                }
                else
                {
                    FireEvent_DataUnchanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCJaggedRectSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // Each pattern button refreshes its contents once the control is loaded.
                foreach (SelectListItemButton btn in _patternButtons)
                    btn.UpdateContent();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Draws the pattern chosen on a pattern button onto the button.
        /// </summary>
        private class PatternDrawer : IContentDrawer
        {
            private readonly JaggedLinePatternDisplayer _displayer;
            private readonly SelectListItemButton _btn;

            public PatternDrawer(JaggedLinePatternDisplayer displayer, SelectListItemButton btn)
            {
                _displayer = displayer;
                _btn = btn;
            }

            public void DrawContents(Graphics g, Rectangle r)
            {
                // Draws the transient selection, so the button shows the pattern being previewed
                // rather than only the committed one.
                _displayer.DrawItem(g, _btn.TransientSelectedItemIndex, r, false);
            }
        }

        #endregion

        #region designer

        private IContainer components;
        private Label _lblLeft;
        private SelectListItemButton _btnPatternLeft;
        private Button _btnOptionsLeft;
        private Label _lblTop;
        private SelectListItemButton _btnPatternTop;
        private Button _btnOptionsTop;
        private Label _lblRight;
        private SelectListItemButton _btnPatternRight;
        private Button _btnOptionsRight;
        private Label _lblBottom;
        private SelectListItemButton _btnPatternBottom;
        private Button _btnOptionsBottom;

        protected override void Dispose(bool disposing)
        {
            // Resources held by components are released only when disposing; base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Four identical rows are laid out by InitSideRow, 32 pixels apart at y = 12, 44, 76 and
        /// 108.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblLeft = new System.Windows.Forms.Label();
            this._btnPatternLeft = new valsaVia.Utility.SelectListItemButton();
            this._btnOptionsLeft = new System.Windows.Forms.Button();
            this._lblTop = new System.Windows.Forms.Label();
            this._btnPatternTop = new valsaVia.Utility.SelectListItemButton();
            this._btnOptionsTop = new System.Windows.Forms.Button();
            this._lblRight = new System.Windows.Forms.Label();
            this._btnPatternRight = new valsaVia.Utility.SelectListItemButton();
            this._btnOptionsRight = new System.Windows.Forms.Button();
            this._lblBottom = new System.Windows.Forms.Label();
            this._btnPatternBottom = new valsaVia.Utility.SelectListItemButton();
            this._btnOptionsBottom = new System.Windows.Forms.Button();
            this.SuspendLayout();
            InitSideRow(this._lblLeft, "_lblLeft", Properties.Resources.UCJaggedRectSettings_LeftSide, this._btnPatternLeft, "_btnPatternLeft",
                this._btnOptionsLeft, "_btnOptionsLeft", 12);
            InitSideRow(this._lblTop, "_lblTop", Properties.Resources.UCJaggedRectSettings_TopSide, this._btnPatternTop, "_btnPatternTop",
                this._btnOptionsTop, "_btnOptionsTop", 44);
            InitSideRow(this._lblRight, "_lblRight", Properties.Resources.UCJaggedRectSettings_RightSide, this._btnPatternRight, "_btnPatternRight",
                this._btnOptionsRight, "_btnOptionsRight", 76);
            InitSideRow(this._lblBottom, "_lblBottom", Properties.Resources.UCJaggedRectSettings_BottomSide, this._btnPatternBottom, "_btnPatternBottom",
                this._btnOptionsBottom, "_btnOptionsBottom", 108);
            // 
            // UCJaggedRectSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCJaggedRectSettings";
            this.Size = new System.Drawing.Size(330, 145);
            this.Load += new System.EventHandler(this.UCJaggedRectSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void InitSideRow(Label lbl, string lblName, string text, SelectListItemButton btnPattern, string patternName,
            Button btnOptions, string optionsName, int y)
        {
            lbl.AutoSize = true;
            // The label sits 4 pixels below the row top, which lowers its text toward the middle
            // of the 24-pixel-high buttons beside it.
            lbl.Location = new System.Drawing.Point(12, y + 4);
            lbl.Name = lblName;
            lbl.Text = text;

            btnPattern.BackColor = System.Drawing.Color.Transparent;
            btnPattern.Location = new System.Drawing.Point(90, y);
            btnPattern.Name = patternName;
            btnPattern.Size = new System.Drawing.Size(130, 24);
            btnPattern.UseVisualStyleBackColor = true;

            // Columns are fixed: label at x 12, pattern button at 90 (130 wide), options button at
            // 230 (85 wide), ending at 315 of the 330-pixel width.
            btnOptions.Location = new System.Drawing.Point(230, y);
            btnOptions.Name = optionsName;
            btnOptions.Size = new System.Drawing.Size(85, 24);
            btnOptions.Text = Properties.Resources.UCJaggedRectSettings_Options;
            btnOptions.UseVisualStyleBackColor = true;

            this.Controls.Add(lbl);
            this.Controls.Add(btnPattern);
            this.Controls.Add(btnOptions);
        }

        #endregion
    }
}
