/*
 * A dialog that edits a private copy of shape-split settings: the split direction and which part
 * is kept, plus a jagged-line pattern with its wavy or irregular options. Every user change goes
 * through OnDataChanged. That handler reads all controls back into _data, writes _data back into
 * the controls, and passes the result to the edit controller as a preview. While code is writing
 * into controls, _changedByCode is set so the events those writes raise are ignored. The caller
 * reads the result with GetData and SaveAsDefault once the dialog closes.
 */
using System;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Document;
using valsaVia.Controls;

namespace valsaVia.Domain
{
    public partial class FormSplitShape : Form
    {
        #region Fields

        /// <summary>
        /// Drives the pattern-list button. CollectDataFromUI copies its CurrentData into
        /// _data.JaggedLine.PatternType, and its DataChanged event is routed to OnDataChanged.
        /// </summary>
        private JaggedPatternItemController _jaggedPatternController;
        /// <summary>
        /// Working copy of the settings. All controls are filled from it and read back into it, and
        /// the caller only sees it through GetData.
        /// </summary>
        private SplitShapeSettings _data;

        /// <summary>
        /// Ties each split toolbar button to an integer SplitDirResult ID, so a selection can be
        /// turned into data and data back into a selection.
        /// </summary>
        private RadioToolStripButtonGroup _radioGroupSplitDirection;

        // Get access to our editor controller and data set.
        private IEditController _editController;
        /// <summary>
        /// True while UpdateUI writes into controls, so the change handlers return early instead of
        /// collecting half-updated values.
        /// </summary>
        private bool _changedByCode;
        /// <summary>
        /// Set only by the checkbox handler. It is the value SaveAsDefault reports.
        /// </summary>
        private bool _saveAsDefault;
        #endregion

        #region Constructor

        /// <summary>
        /// editController may be null, in which case no preview updates are sent.
        /// </summary>
        public FormSplitShape(IEditController editController, SplitShapeSettings data)
        {
            _editController = editController;

            // Must run before InitMembers, which uses _btnChoosePatterns, _toolStrip and the
            // toolbar buttons this creates.
            InitializeComponent();

            InitMembers(data);
        }

        private void InitMembers(SplitShapeSettings data)
        {
            // Initialize our local copy of the data.
            _data = new SplitShapeSettings();
            // Copying means edits never touch the caller's object. If the dialog is cancelled,
            // that object keeps its original values.
            _data.CopyFrom(data);

            // Initialize data for WavyLine or IrregularLine.
            _jaggedPatternController = new JaggedPatternItemController(_btnChoosePatterns);
            _jaggedPatternController.SetData(data.JaggedLine.PatternType);

            // For direction button
            _toolStrip.Renderer = new CustomToolStripSystemRenderer();
            _radioGroupSplitDirection = new RadioToolStripButtonGroup();
            // Six buttons are registered. The HorizontalKeepMid and VerticalKeepMid IDs that
            // GetSplitDirResult can return have no button here.
            _radioGroupSplitDirection.AddButton(_toolBottonHorizontalSplit, (int)SplitDirResult.HorizontalKeepBoth);
            _radioGroupSplitDirection.AddButton(_toolBottonHorizontalSplitKeepTop, (int)SplitDirResult.HorizontalKeepTop);
            _radioGroupSplitDirection.AddButton(_toolBottonHorizontalSplitKeepBottom, (int)SplitDirResult.HorizontalKeepBottom);
            _radioGroupSplitDirection.AddButton(_toolBottonVerticalSplit, (int)SplitDirResult.VerticalKeepBoth);
            _radioGroupSplitDirection.AddButton(_toolBottonVerticalSplitKeepLeft, (int)SplitDirResult.VerticalKeepLeft);
            _radioGroupSplitDirection.AddButton(_toolBottonVerticalSplitKeepRight, (int)SplitDirResult.VerticalKeepRight);

            // Undone by UnregisterEventListeners in Dispose.
            RegisterEventListeners();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the working settings into the caller's object; a null argument is ignored.
        /// </summary>
        public void GetData(SplitShapeSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        public bool SaveAsDefault
        {
            get { return _saveAsDefault; }
        }

        /// <summary>
        /// Keeps WavePattern in step with PatternType for wavy patterns. Null data and non-wavy
        /// types are left untouched.
        /// </summary>
        private void CheckWavyLineData(JaggedLineData data)
        {
            if (data != null && JaggedLineHelper.IsWavyLine(data.PatternType))
            {
                data.WavyLineData.WavePattern = JaggedLineHelper.JaggedEdgeTypeToWavePattern(data.PatternType);
            }
        }

        private void UpdateUI()
        {
            // This blocks data processing for UI controls.
            bool prevChanging = _changedByCode;
            // The previous flag is restored rather than reset to false, so a nested call cannot
            // clear a guard set by its caller.
            try
            {
                _changedByCode = true;

                SplitDirResult splitOperation = GetSplitDirResult(_data);
                _radioGroupSplitDirection.SelectButtonByID((int)splitOperation);

                _ucWavyLineOptions.SetData(_data.JaggedLine.WavyLineData);
                _ucIrregularLineOptions.SetData(_data.JaggedLine.IrregularLineData);

                _cboxSaveAsDefault.Checked = _saveAsDefault;
            }
            finally
            {
                _changedByCode = prevChanging;
            }
        }

        /// <summary>
        /// Only one option control is read. An irregular pattern reads the irregular options and
        /// turns UseWavyLine off; any other pattern reads the wavy options, turns UseWavyLine on
        /// and syncs WavePattern.
        /// </summary>
        private void CollectDataFromUI()
        {
            SplitDirResult splitOperation = (SplitDirResult)_radioGroupSplitDirection.GetSelectedButtonID();
            UpdateSplitData(splitOperation, _data);

            _data.JaggedLine.PatternType = _jaggedPatternController.CurrentData;

            if (JaggedLineHelper.IsIrregularLine(_data.JaggedLine.PatternType))
            {
                _ucIrregularLineOptions.GetData(_data.JaggedLine.IrregularLineData);
                _data.JaggedLine.WavyLineData.UseWavyLine = false;
            }
            else
            {
                _ucWavyLineOptions.GetData(_data.JaggedLine.WavyLineData);
                _data.JaggedLine.WavyLineData.UseWavyLine = true;

                CheckWavyLineData(_data.JaggedLine);
            }
        }

        /// <summary>
        /// A pattern that is neither wavy nor irregular hides the whole tab control.
        /// </summary>
        private void ShowConfigurationPanel(JaggedEdgeType linePattern)
        {
            if (JaggedLineHelper.IsWavyLine(linePattern))
            {
                _tabControlSettings.SelectedTab = _tabPageWavyLine;
                _tabControlSettings.Visible = true;
            }
            else if (JaggedLineHelper.IsIrregularLine(linePattern))
            {
                _tabControlSettings.SelectedTab = _tabPageIrregularLine;
                _tabControlSettings.Visible = true;
            }
            else
            {
                _tabControlSettings.Visible = false;
            }
        }

        private void SetControlStatus()
        {
            ShowConfigurationPanel(_data.JaggedLine.PatternType);
        }

        private void RegisterEventListeners()
        {
            _jaggedPatternController.DataChanged += OnDataChanged;
        }

        private void UnregisterEventListeners()
        {
            _jaggedPatternController.DataChanged -= OnDataChanged;
        }

        /// <summary>
        /// Maps orientation and kept part to a button ID. For example, Vertical with End gives
        /// VerticalKeepRight, and null data gives HorizontalKeepBoth. Any orientation other than
        /// Horizontal is handled as vertical.
        /// </summary>
        private SplitDirResult GetSplitDirResult(SplitShapeSettings data)
        {
            SplitDirResult splitDir = SplitDirResult.HorizontalKeepBoth;
            if (data != null)
            {
                LineOrientation splitDirection = data.SplitDirection;
                if (splitDirection == LineOrientation.Horizontal)
                {
                    switch (data.SplitResult)
                    {
                        case SplitResult.Start:
                            splitDir = SplitDirResult.HorizontalKeepTop;
                            break;

                        case SplitResult.End:
                            splitDir = SplitDirResult.HorizontalKeepBottom;
                            break;

                        case SplitResult.Mid:
                            splitDir = SplitDirResult.HorizontalKeepMid;
                            break;

                        default:
                            splitDir = SplitDirResult.HorizontalKeepBoth;
                            break;
                    }
                }
                else
                {
                    switch (data.SplitResult)
                    {
                        case SplitResult.Start:
                            splitDir = SplitDirResult.VerticalKeepLeft;
                            break;

                        case SplitResult.End:
                            splitDir = SplitDirResult.VerticalKeepRight;
                            break;

                        case SplitResult.Mid:
                            splitDir = SplitDirResult.VerticalKeepMid;
                            break;

                        default:
                            splitDir = SplitDirResult.VerticalKeepBoth;
                            break;
                    }
                }
            }

            return splitDir;
        }

        /// <summary>
        /// Inverse of GetSplitDirResult. VerticalKeepBoth has no case of its own, so it and any
        /// unlisted value reach the default, which sets Vertical with Both.
        /// </summary>
        private void UpdateSplitData(SplitDirResult splitOperation, SplitShapeSettings data)
        {
            if (data == null)
            {
                return;
            }

            switch (splitOperation)
            {
                case SplitDirResult.HorizontalKeepBoth:
                    {
                        data.SplitDirection = LineOrientation.Horizontal;
                        data.SplitResult = SplitResult.Both;
                    }
                    break;
                case SplitDirResult.HorizontalKeepTop:
                    {
                        data.SplitDirection = LineOrientation.Horizontal;
                        data.SplitResult = SplitResult.Start;
                    }
                    break;
                case SplitDirResult.HorizontalKeepMid:
                    {
                        data.SplitDirection = LineOrientation.Horizontal;
                        data.SplitResult = SplitResult.Mid;
                    }
                    break;
                case SplitDirResult.HorizontalKeepBottom:
                    {
                        data.SplitDirection = LineOrientation.Horizontal;
                        data.SplitResult = SplitResult.End;
                    }
                    break;
                case SplitDirResult.VerticalKeepLeft:
                    {
                        data.SplitDirection = LineOrientation.Vertical;
                        data.SplitResult = SplitResult.Start;
                    }
                    break;
                case SplitDirResult.VerticalKeepMid:
                    {
                        data.SplitDirection = LineOrientation.Vertical;
                        data.SplitResult = SplitResult.Mid;
                    }
                    break;
                case SplitDirResult.VerticalKeepRight:
                    {
                        data.SplitDirection = LineOrientation.Vertical;
                        data.SplitResult = SplitResult.End;
                    }
                    break;
                default:
                    {
                        data.SplitDirection = LineOrientation.Vertical;
                        data.SplitResult = SplitResult.Both;
                    }
                    break;
            }
        }

        #endregion

        #region Event Handling

        private void FormSplitShape_Load(object sender, EventArgs e)
        {
            try
            {
                // Controls are filled first so that SetControlStatus and the preview below work
                // from the loaded values.
                UpdateUI();

                {  // After changing the button text by JaggedPatternController,
                   // we must recalculate the size of patterns list button.
                    _btnChoosePatterns.UpdateContent();
                }

                SetControlStatus();

                if (_editController != null)
                {
                    // Sends the starting settings so the preview matches the dialog before the
                    // user changes anything.
                    _editController.UpdateSplitInfo(_data.SplitDirection, _data.SplitResult, _data.JaggedLine);
                }

                // Recalculate the positions of ok/cancel buttons.
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormSplitShape_Resize(object sender, EventArgs e)
        {
            try
            {
                // Recalculate the position of OK and CANCEL buttons.
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Shared handler for the option controls, the pattern controller and the split buttons'
        /// CheckedChanged events.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            // Respond to the ToolStripButton.CheckedChanged event only when the _checked_ state is true.
            if (sender is ToolStripButton)
            {
                ToolStripButton btn = sender as ToolStripButton;
                // A button losing its check never triggers a collect; only the one becoming
                // checked does, so one switch is processed once.
                if (!btn.Checked)
                {
                    return;
                }
            }

            try
            {
                CollectDataFromUI();

                // Writes the normalized _data back under the guard, so controls show what was
                // actually stored.
                UpdateUI();

                // Panel visibility depends only on the pattern, so it is refreshed only when the
                // pattern controller raised the event.
                if (sender == _jaggedPatternController)
                {  // Only _jaggedPatternController changed, set Wavy line control _status.
                    SetControlStatus();
                }

                if (_editController != null)
                {
                    _editController.UpdateSplitInfo(_data.SplitDirection, _data.SplitResult, _data.JaggedLine);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Ignored during UpdateUI, which writes _saveAsDefault into the checkbox; otherwise it
        /// records the user's choice.
        /// </summary>
        private void _cboxSaveAsDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                _saveAsDefault = _cboxSaveAsDefault.Checked;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnSplitButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Checked-state handling is left to the group; any CheckedChanged this raises then
                // reaches OnDataChanged.
                _radioGroupSplitDirection.PressButton(sender as ToolStripButton);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches this form's handler from the pattern controller created in InitMembers.
                UnregisterEventListeners();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
