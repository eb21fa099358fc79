/*
 * Edits a gradient fill (type, angle, center offsets, side extensions, boundary resize, colors and
 * stops) in a Windows Forms user control and reports edits to its host through three events. Two
 * GradientSettings objects are kept: _data holds committed values and _dataTransient holds a
 * preview that handlers refill while the user is still hovering or picking. Host code calls Init
 * with a gradient collection and SetData to load values, then reads results through GetData or
 * GetTransientData when DataChanged or TransientDataChanged fires. A shared _bChangeByCode flag
 * makes control handlers return early while the code itself writes into controls, so loading
 * values is not treated as a user edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class UCGradientColor : UserControl, IInputValidator
    {
        #region FIELDS

        /// <summary>
        /// Wraps _cboxGradientType so each list entry carries a GradientType value cast to int;
        /// CollectData, CollectTransientData and UpdateUI convert through CurrentItemInt.
        /// </summary>
        private CustomComboDropList _dropListType;

        /// <summary>
        /// Committed settings; filled by CollectData and SetData and copied out by GetData.
        /// </summary>
        private GradientSettings _data;
        /// <summary>
        /// Preview settings; after each commit it is overwritten from _data, and between commits
        /// CollectTransientData refreshes only the type, angle and blend colors and stops.
        /// </summary>
        private GradientSettings _dataTransient;
        /// <summary>
        /// Gallery of stored gradients; it stays null until Init, and _btnAdd_Click dereferences
        /// it, so Init must run before the add button is used.
        /// </summary>
        private IGradientCollections _gradients;

        /// <summary>
        /// Created on first use by CheckInputForm and reused for every later name prompt.
        /// </summary>
        private FormInputSimpleText _frmInput;
        private bool _bAllowChooseGradients;
        private GradientItemsDisplayer _itemDisplayer;

        #endregion FIELDS

        public UCGradientColor()
        {
            // Designer setup must run first, because InitMembers reads the designer-created
            // controls and overrides some of the ranges set there.
            InitializeComponent();

            InitMembers();
        }

        private void InitMembers()
        {
            _dropListType = new CustomComboDropList();
            _dropListType.Init(_cboxGradientType);
            _dropListType.AddItem((int)GradientType.Linear, Properties.Resources.UCGradientColor_TypeLinear);
            _dropListType.AddItem((int)GradientType.Radial, Properties.Resources.UCGradientColor_TypeRadial);
            _dropListType.AddItem((int)GradientType.Rectangular, Properties.Resources.UCGradientColor_TypeRectangular);

            _itemDisplayer = new GradientItemsDisplayer();
            _btnGradients.Init(_itemDisplayer);

            // Only one of the side-extension and center-offset groups is visible at a time (see
            // SetControlStatus), so they share one position.
            _gbSideExtension.Location = _gbCenterOffset.Location;

            // Boundary resize sits 12 pixels to the right of the center-offset group, which is
            // shown together with it for radial and rectangular types.
            _gbBoundaryResize.Location = new Point(_gbCenterOffset.Location.X + _gbCenterOffset.Width + 12, _gbCenterOffset.Location.Y);

            // These bounds replace the designer's -1000..1000 range; a stored StartExtension of
            // -60 would fall below -50, and NumericUpDown throws ArgumentOutOfRangeException when
            // UpdateUI assigns a value outside Minimum..Maximum.
            _spinStartExtension.Minimum = -50;
            _spinStartExtension.Maximum = 1000;

            _spinEndExtension.Minimum = -50;
            _spinEndExtension.Maximum = 1000;

            // Boundary resize accepts 0 to 10000, replacing the designer's -1000..1000; the same
            // out-of-range rule applies when UpdateUI writes it.
            _spinBoundaryResize.Minimum = (decimal)0.0;
            _spinBoundaryResize.Maximum = 10000;

            _data = new GradientSettings();
            _dataTransient = new GradientSettings();

            _bAllowChooseGradients = true;
        }

        #region PUBLIC METHODS

        /// <summary>
        /// Points the gallery button's displayer at the collection's data; gradients must not be
        /// null, since its Data is read at once.
        /// </summary>
        public void Init(IGradientCollections gradients)
        {
            _gradients = gradients;
            _itemDisplayer.SetData(_gradients.Data);
        }

        /// <summary>
        /// Forwards only to the blend settings control; the other editors are refreshed by SetData
        /// through UpdateUI.
        /// </summary>
        public void InitUI()
        {
            ucBlendSettings.InitUI();
        }

        /// <summary>
        /// Reads every editor into _data, then the blend colors and stops, and finally copies the
        /// result over _dataTransient so the preview matches the commit.
        /// </summary>
        public void CollectData()
        {
            _data.GradientType = (GradientType)_dropListType.CurrentItemInt;
            _data.Angle = (double)_spinAngle.Value;
            _data.HorizontalOffset = (double)_spinHorizontalOffset.Value;
            _data.VerticalOffset = (double)_spinVerticalOffset.Value;
            _data.StartExtension = (double)_spinStartExtension.Value;
            _data.EndExtension = (double)_spinEndExtension.Value;
            _data.BoundaryResizePercentage = (double)_spinBoundaryResize.Value;

            CollectBlendData();

            SynchronizeTransientData();
        }

        /// <summary>
        /// Refreshes only the type, angle and blend values of the preview; offsets, extensions and
        /// boundary resize keep whatever the last commit copied in.
        /// </summary>
        public void CollectTransientData()
        {
            _dataTransient.GradientType = (GradientType)_dropListType.CurrentItemInt;
            _dataTransient.Angle = (double)_spinAngle.Value;

            CollectBlendTransientData();
        }

        /// <summary>
        /// Copies committed settings into a caller-owned object; a null argument is ignored.
        /// </summary>
        public void GetData(GradientSettings data)
        {
            if(data != null)
            {
                data.CopyFrom(_data);
            }
        }

        public void GetTransientData(GradientSettings data)
        {
            if(data != null)
            {
                data.CopyFrom(_dataTransient);
            }
        }

        /// <summary>
        /// Loads settings without firing any event: UpdateUI raises _bChangeByCode while writing
        /// controls, so their change handlers return early. Callers that need notification fire it
        /// themselves, as _btnGradients_DataChanged does.
        /// </summary>
        public void SetData(GradientSettings data)
        {
            _data.CopyFrom(data); 

            SynchronizeTransientData();

            UpdateUI();
            SetControlStatus();
        }

        /// <summary>
        /// Allow or not allow choose from a pre-defined gradients
        /// </summary>
        public bool AllowChooseGradients
        {
            get
            {
                return _bAllowChooseGradients;
            }
            // Shows or hides the gallery drop-down and the add button together.
            set
            {
                _bAllowChooseGradients = value;

                _btnGradients.Visible = _bAllowChooseGradients;
                _btnAdd.Visible = _bAllowChooseGradients;
            }
        }

        #endregion PUBLIC METHODS

        #region FIRE EVENTS

        /// <summary>
        /// TransientDataChanged signals a new preview in _dataTransient, DataChanged a commit to
        /// _data, and DataUnchanged is relayed when the color or alpha button raises its own
        /// DataUnchanged.
        /// </summary>
        public event EventHandler TransientDataChanged;
        public event EventHandler DataChanged;
        public event EventHandler DataUnchanged;

        #endregion FIRE EVENTS

        #region PROTECTED/PRIVATE FIELDS

        /// <summary>
        /// Starts true so that control events raised during designer setup and before Load finishes
        /// are ignored; the Load handler clears it, and UpdateUI and SynchronizeAngleControls raise
        /// it only temporarily.
        /// </summary>
        protected bool _bChangeByCode = true;

        #endregion PROTECTED/PRIVATE FIELDS

        #region COLOR_EVENT_HANDLERS

        /// <summary>
        /// Clears _bChangeByCode in finally, so user edits are handled after Load even if status
        /// setup throws.
        /// </summary>
        private void UCGradientColor_Load(object sender, EventArgs e)
        {
            try
            {
                _bChangeByCode = true;

                SetControlStatus();

                _btnGradients.UpdateContent();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            finally
            {
                _bChangeByCode = false;
            }
        }

        /// <summary>
        /// Pushes the color built from the color and alpha buttons into the blend control's
        /// selected control point before collecting, so CollectBlendData reads the new color.
        /// </summary>
        private void OnGradientColor_DataChanged(object sender, EventArgs e)
        {
            try
            {
                if(_bChangeByCode)
                {
                    return;
                }

                SimpleColor col = new SimpleColor();
                UIControlHelper.CollectColorData(col, _btnColorCurrent, _btnAlphaCurrent);
                ucBlendSettings.CurrentControlPointColor = col;

                CollectData();

                FireEvent_DataChanged();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Unlike the other color handlers it does not check _bChangeByCode; it rebuilds the color
        /// from the buttons, recollects _data and fires DataUnchanged.
        /// </summary>
        private void OnGradientColor_DataUnchanged(object sender, EventArgs e)
        {
            try
            {
                SimpleColor col = new SimpleColor();
                UIControlHelper.CollectColorData(col, _btnColorCurrent, _btnAlphaCurrent);
                ucBlendSettings.CurrentControlPointColor = col;

                CollectData();

                FireEvent_DataUnchanged();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Uses the transient color from the buttons, applies it to the selected control point, and
        /// refreshes only the preview settings.
        /// </summary>
        private void OnGradientColor_TransientDataChanged(object sender, EventArgs e)
        {
            try
            {
                if(_bChangeByCode)
                {
                    return;
                }

                SimpleColor col = new SimpleColor();
                UIControlHelper.CollectTransientColorData(col, _btnColorCurrent, _btnAlphaCurrent);
                ucBlendSettings.CurrentControlPointColor = col;

                CollectTransientData();

                FireEvent_TransientDataChanged();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// When another control point is selected in the blend editor, shows that point's color and
        /// alpha on the two buttons.
        /// </summary>
        private void ucBlendSettings_CurrentControlPointChanged(object sender, EventArgs e)
        {
            try
            {
                ShowCurrentBlendColor();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion COLOR_EVENT_HANDLERS

        #region EVENT_HANDLERS

        /// <summary>
        /// Shared handler for the spinners, angle dial, type selection and blend edits. Order
        /// matters: angles are synced first so CollectData reads the new angle from _spinAngle, and
        /// SetControlStatus runs after CollectData because it switches panels on
        /// _data.GradientType.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if(_bChangeByCode)
            {
                return;
            }

            try
            {
                SynchronizeAngleControls(sender);

                CollectData();

                SetControlStatus();

                FireEvent_DataChanged();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            if(_bChangeByCode)
            {
                return;
            }

            try
            {
                CollectTransientData();

                FireEvent_TransientDataChanged();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Fires while an item is highlighted in the type list and refreshes only the preview.
        /// </summary>
        private void _cboxGradientType_HighLightedItemChanged(object sender, EventArgs e)
        {
            if(_bChangeByCode)
            {
                return;
            }

            try
            {
                CollectTransientData();

                FireEvent_TransientDataChanged();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Saves a copy of the committed settings under a user-chosen name; cancelling the prompt
        /// adds nothing. SetControlStatus then enables the gallery button, since the collection now
        /// holds at least one item.
        /// </summary>
        private void _btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                string name = "";
                if(!InputItemName(out name))
                    return;

                GradientGalleryItem item = new GradientGalleryItem();

                item.Name = name;
                item.Data.CopyFrom(_data);
                _gradients.AddItem(item);
                _btnGradients.UpdateContent();
                SetControlStatus();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnGradients_DataChanged(object sender, EventArgs e)
        {
            try
            {
                // An index outside 0..Count-1, for example -1, is ignored.
                int index = _btnGradients.GetData();

                if(index >= 0 && index < _gradients.Count)
                {
                    // SetData fires no event itself, so DataChanged is raised here.
                    SetData(_gradients[index].Data);

                    FireEvent_DataChanged();
                }
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnGradients_TransientDataChanged(object sender, EventArgs e)
        {
            
        }

        private void _btnGradients_DataUnchanged(object sender, EventArgs e)
        {
            
        }

        private void _btnStops_Click(object sender, EventArgs e)
        {
            try
            {
                using(FormGradientStops formStops = new FormGradientStops())
                {
                    // The dialog receives the current start and end colors and the stop list;
                    // changes are written back only when it closes with OK and reports IsDirty.
                    formStops.SetData(_data.StartingColor, _data.EndingColor, _data.GradientStops);

                    if(DialogResult.OK == formStops.ShowDialog(this) && formStops.IsDirty)
                    {
                        formStops.GetData(_data.GradientStops);
                        // Stops are sorted after being read back and before the blend editor and
                        // other controls are refreshed from _data.
                        _data.SortGradientStops();

                        ucBlendSettings.InitUI();
                        UpdateUI();
                        SetControlStatus();

                        FireEvent_DataChanged();
                    }
                }
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnReverse_Click(object sender, EventArgs e)
        {
            try
            {
                // Swaps the colors in _data and copies the result into the preview before
                // refreshing controls and firing DataChanged.
                _data.ReverseColors();
                SynchronizeTransientData();

                ucBlendSettings.InitUI();
                UpdateUI();
                SetControlStatus();

                FireEvent_DataChanged();
            }
            catch(Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion EVENT_HANDLERS

        #region FURTHER UTIL


        private void SynchronizeTransientData()
        {
            _dataTransient.CopyFrom(_data);
        }

        private void UpdateUI()
        {
            // Restores the saved value rather than clearing the flag, so a call made while it is
            // already true, such as before Load, leaves it true.
            bool bOldValue = _bChangeByCode;
            try
            {
                _bChangeByCode = true;

                _dropListType.CurrentItemInt = (int)_data.GradientType;
                // The angle goes to both the spinner and the dial so the two show the same value.
                _spinAngle.Value = (decimal)_data.Angle;
                _angleControl.Angle = _data.Angle;
                _spinHorizontalOffset.Value = (decimal)_data.HorizontalOffset;
                _spinVerticalOffset.Value = (decimal)_data.VerticalOffset;
                _spinStartExtension.Value = (decimal)_data.StartExtension;
                _spinEndExtension.Value = (decimal)_data.EndExtension;
                _spinBoundaryResize.Value = (decimal)_data.BoundaryResizePercentage;

                ucBlendSettings.SetData(_data.StartingColor, _data.EndingColor, _data.GradientStops);
                ShowCurrentBlendColor();
            }
            finally
            {
                _bChangeByCode = bOldValue;
            }
        }

        private void ShowCurrentBlendColor()
        {
            UIControlHelper.UpdateColorAndAlphaButtons(ucBlendSettings.CurrentControlPointColor, _btnColorCurrent, _btnAlphaCurrent);
        }

        private void CollectBlendData()
        {
            ucBlendSettings.GetData(_data.StartingColor, _data.EndingColor, _data.GradientStops);
        }

        private void CollectBlendTransientData()
        {
            ucBlendSettings.GetData(_dataTransient.StartingColor, _dataTransient.EndingColor, _dataTransient.GradientStops);
        }

        /// <summary>
        /// Each Fire method checks for subscribers before invoking and passes this control as
        /// sender.
        /// </summary>
        private void FireEvent_TransientDataChanged()
        {
            if(TransientDataChanged != null)
                TransientDataChanged(this, new EventArgs());
        }

        private void FireEvent_DataChanged()
        {
            if(DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        private void FireEvent_DataUnchanged()
        {
            if(DataUnchanged != null)
                DataUnchanged(this, new EventArgs());
        }

        /// <summary>
        /// Radial and rectangular types show center offset and boundary resize; any other type,
        /// Linear here, shows the rotation panel and side extensions.
        /// </summary>
        private void SetControlStatus()
        {
            if(_data.GradientType == GradientType.Radial ||
               _data.GradientType == GradientType.Rectangular)
            {
                _gbCenterOffset.Visible = true;
                _pnlRotation.Visible = false;
                _gbSideExtension.Visible = false;
                _gbBoundaryResize.Visible = true;
            }
            else
            {
                _gbCenterOffset.Visible = false;
                _pnlRotation.Visible = true;
                _gbSideExtension.Visible = true;
                _gbBoundaryResize.Visible = false;
            }

            // The gallery button is enabled only when Init has supplied a collection holding at
            // least one item.
            _btnGradients.Enabled = (_gradients != null && _gradients.Count > 0);
        }

        /// <summary>
        /// Returns false with an empty name when the prompt is cancelled; the text box is reset to
        /// the default new-gradient name on every call.
        /// </summary>
        private bool InputItemName(out string name)
        {
            bool bOk = false;
            name = "";

            CheckInputForm();

            _frmInput.TextInput = Properties.Resources.UCGradientColor_NewGradient;
            if(DialogResult.OK == _frmInput.ShowDialog(this))
            {
                name = _frmInput.TextInput;
                bOk = true;
            }

            return bOk;
        }

        private void CheckInputForm()
        {
            if(_frmInput == null)
            {
                _frmInput = new FormInputSimpleText(LogHelper.GetLogger(), this);
                _frmInput.Text = Properties.Resources.UCGradientColor_GradientName;
                _frmInput.TextTitle = Properties.Resources.UCGradientColor_InputName;
            }
        }

        /// <summary>
        /// Copies the angle from whichever of the dial or spinner raised the event into the other;
        /// any other sender leaves both untouched. The flag is raised so the second control's
        /// change does not re-enter OnDataChanged: dragging the dial to 45 sets _spinAngle to 45,
        /// its ValueChanged returns early, and CollectData then reads 45 from the spinner.
        /// </summary>
        private void SynchronizeAngleControls(object sender)
        {
            bool bOldStatus = _bChangeByCode;
            _bChangeByCode = true;

            try
            {
                if(sender == _angleControl)
                {
                    _spinAngle.Value = (decimal)_angleControl.Angle;
                }
                else if(sender == _spinAngle)
                {
                    _angleControl.Angle = (double)_spinAngle.Value;
                }
            }
            finally 
            {
                _bChangeByCode = bOldStatus;
            }
        }

        #endregion FURTHER UTIL

        #region IInputValidator Members

        /// <summary>
        /// Accepts every input and returns an empty error message.
        /// </summary>
        public bool IsDataValid(string strInput, out string strErr)
        {
            strErr = "";
            return true;
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private valsaVia.Utility.CustomComboBox _cboxGradientType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown _spinAngle;
        private System.Windows.Forms.Label label9;
        private UCBlendSettings ucBlendSettings;
        private valsaVia.Utility.SelectAlphaButton _btnAlphaCurrent;
        private valsaVia.Utility.SelectColorButton _btnColorCurrent;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox _gbCenterOffset;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown _spinVerticalOffset;
        private System.Windows.Forms.NumericUpDown _spinHorizontalOffset;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button _btnAdd;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label label3;
        private valsaVia.Utility.SelectGalleryItemButton _btnGradients;
        private System.Windows.Forms.Button _btnStops;
        private System.Windows.Forms.Button _btnReverse;
        private valsaVia.Utility.AngleControl _angleControl;
        private System.Windows.Forms.GroupBox _gbSideExtension;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown _spinEndExtension;
        private System.Windows.Forms.NumericUpDown _spinStartExtension;
        private System.Windows.Forms.Label _lbEndExtension;
        private System.Windows.Forms.Label _lbStartExtension;
        private System.Windows.Forms.Panel _pnlRotation;
        private System.Windows.Forms.GroupBox _gbBoundaryResize;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown _spinBoundaryResize;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel _pnlNote;

        /// <summary>
        /// Disposes the designer-created components held in the container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides creating and laying out controls, wires their events: the spinners, angle dial,
        /// type list selection and blend DataChanged go to OnDataChanged, blend
        /// TransientDataChanged to OnTransientDataChanged, and the color and alpha buttons to the
        /// three OnGradientColor handlers. InitMembers later overrides several spinner ranges set
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGradientColor));
            valsaVia.Interface.SimpleColor simpleColor1 = new valsaVia.Interface.SimpleColor();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._spinAngle = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._gbCenterOffset = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this._spinVerticalOffset = new System.Windows.Forms.NumericUpDown();
            this._spinHorizontalOffset = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this._btnAdd = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._btnGradients = new valsaVia.Utility.SelectGalleryItemButton();
            this._btnStops = new System.Windows.Forms.Button();
            this._btnReverse = new System.Windows.Forms.Button();
            this._gbSideExtension = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this._spinEndExtension = new System.Windows.Forms.NumericUpDown();
            this._spinStartExtension = new System.Windows.Forms.NumericUpDown();
            this._lbEndExtension = new System.Windows.Forms.Label();
            this._lbStartExtension = new System.Windows.Forms.Label();
            this._angleControl = new valsaVia.Utility.AngleControl();
            this._btnColorCurrent = new valsaVia.Utility.SelectColorButton();
            this._btnAlphaCurrent = new valsaVia.Utility.SelectAlphaButton();
            this._cboxGradientType = new valsaVia.Utility.CustomComboBox();
            this._pnlRotation = new System.Windows.Forms.Panel();
            this._gbBoundaryResize = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this._spinBoundaryResize = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this._pnlNote = new System.Windows.Forms.Panel();
            this.ucBlendSettings = new UCBlendSettings();
            ((System.ComponentModel.ISupportInitialize)(this._spinAngle)).BeginInit();
            this._gbCenterOffset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinVerticalOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinHorizontalOffset)).BeginInit();
            this._gbSideExtension.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinEndExtension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinStartExtension)).BeginInit();
            this._pnlRotation.SuspendLayout();
            this._gbBoundaryResize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinBoundaryResize)).BeginInit();
            this._pnlNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _spinAngle
            // 
            resources.ApplyResources(this._spinAngle, "_spinAngle");
            this._spinAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._spinAngle.Name = "_spinAngle";
            this._spinAngle.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _gbCenterOffset
            // 
            this._gbCenterOffset.Controls.Add(this.label7);
            this._gbCenterOffset.Controls.Add(this.label6);
            this._gbCenterOffset.Controls.Add(this._spinVerticalOffset);
            this._gbCenterOffset.Controls.Add(this._spinHorizontalOffset);
            this._gbCenterOffset.Controls.Add(this.label5);
            this._gbCenterOffset.Controls.Add(this.label2);
            resources.ApplyResources(this._gbCenterOffset, "_gbCenterOffset");
            this._gbCenterOffset.Name = "_gbCenterOffset";
            this._gbCenterOffset.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // _spinVerticalOffset
            // 
            resources.ApplyResources(this._spinVerticalOffset, "_spinVerticalOffset");
            this._spinVerticalOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinVerticalOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this._spinVerticalOffset.Name = "_spinVerticalOffset";
            this._spinVerticalOffset.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinHorizontalOffset
            // 
            resources.ApplyResources(this._spinHorizontalOffset, "_spinHorizontalOffset");
            this._spinHorizontalOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinHorizontalOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this._spinHorizontalOffset.Name = "_spinHorizontalOffset";
            this._spinHorizontalOffset.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Name = "label8";
            // 
            // _btnAdd
            // 
            this._btnAdd.Image = global::valsaVia.Controls.Properties.Resources.add;
            resources.ApplyResources(this._btnAdd, "_btnAdd");
            this._btnAdd.Name = "_btnAdd";
            this.toolTip.SetToolTip(this._btnAdd, resources.GetString("_btnAdd.ToolTip"));
            this._btnAdd.UseVisualStyleBackColor = true;
            this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _btnGradients
            // 
            this._btnGradients.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnGradients.BackColor = System.Drawing.Color.Transparent;
            this._btnGradients.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnGradients.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnGradients.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnGradients.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnGradients.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnGradients.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnGradients.ContentBottomPadding = 5;
            this._btnGradients.FadingSpeed = 35;
            this._btnGradients.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnGradients, "_btnGradients");
            this._btnGradients.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnGradients.Image = global::valsaVia.Controls.Properties.Resources.Rainbow;
            this._btnGradients.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnGradients.ImageOffsetX = 5;
            this._btnGradients.ImageOffsetY = 1;
            this._btnGradients.IsPressed = false;
            this._btnGradients.KeepPress = false;
            this._btnGradients.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnGradients.MenuPos = new System.Drawing.Point(0, 0);
            this._btnGradients.Name = "_btnGradients";
            this._btnGradients.Radius = 6;
            this._btnGradients.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnGradients.ShowItemToolTip = true;
            this._btnGradients.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Yes;
            this._btnGradients.SplitDistance = 13;
            this._btnGradients.Title = "";
            this.toolTip.SetToolTip(this._btnGradients, resources.GetString("_btnGradients.ToolTip"));
            this._btnGradients.UseVisualStyleBackColor = true;
            this._btnGradients.TransientDataChanged += new System.EventHandler(this._btnGradients_TransientDataChanged);
            this._btnGradients.DataChanged += new System.EventHandler(this._btnGradients_DataChanged);
            this._btnGradients.DataUnchanged += new System.EventHandler(this._btnGradients_DataUnchanged);
            // 
            // _btnStops
            // 
            resources.ApplyResources(this._btnStops, "_btnStops");
            this._btnStops.Name = "_btnStops";
            this._btnStops.UseVisualStyleBackColor = true;
            this._btnStops.Click += new System.EventHandler(this._btnStops_Click);
            // 
            // _btnReverse
            // 
            resources.ApplyResources(this._btnReverse, "_btnReverse");
            this._btnReverse.Name = "_btnReverse";
            this._btnReverse.UseVisualStyleBackColor = true;
            this._btnReverse.Click += new System.EventHandler(this._btnReverse_Click);
            // 
            // _gbSideExtension
            // 
            this._gbSideExtension.Controls.Add(this.label10);
            this._gbSideExtension.Controls.Add(this.label11);
            this._gbSideExtension.Controls.Add(this._spinEndExtension);
            this._gbSideExtension.Controls.Add(this._spinStartExtension);
            this._gbSideExtension.Controls.Add(this._lbEndExtension);
            this._gbSideExtension.Controls.Add(this._lbStartExtension);
            resources.ApplyResources(this._gbSideExtension, "_gbSideExtension");
            this._gbSideExtension.Name = "_gbSideExtension";
            this._gbSideExtension.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // _spinEndExtension
            // 
            this._spinEndExtension.DecimalPlaces = 2;
            resources.ApplyResources(this._spinEndExtension, "_spinEndExtension");
            this._spinEndExtension.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinEndExtension.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this._spinEndExtension.Name = "_spinEndExtension";
            this._spinEndExtension.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinStartExtension
            // 
            this._spinStartExtension.DecimalPlaces = 2;
            resources.ApplyResources(this._spinStartExtension, "_spinStartExtension");
            this._spinStartExtension.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinStartExtension.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this._spinStartExtension.Name = "_spinStartExtension";
            this._spinStartExtension.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lbEndExtension
            // 
            resources.ApplyResources(this._lbEndExtension, "_lbEndExtension");
            this._lbEndExtension.Name = "_lbEndExtension";
            // 
            // _lbStartExtension
            // 
            resources.ApplyResources(this._lbStartExtension, "_lbStartExtension");
            this._lbStartExtension.Name = "_lbStartExtension";
            // 
            // _angleControl
            // 
            this._angleControl.Angle = 0D;
            this._angleControl.LineColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this._angleControl, "_angleControl");
            this._angleControl.Name = "_angleControl";
            this._angleControl.PointerColor = System.Drawing.Color.Red;
            this._angleControl.UseIntegerAngleOnly = true;
            this._angleControl.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _btnColorCurrent
            // 
            this._btnColorCurrent.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnColorCurrent.BackColor = System.Drawing.Color.Transparent;
            this._btnColorCurrent.ColorBarHeight = 13;
            this._btnColorCurrent.ColorBarLeft = 4;
            this._btnColorCurrent.ColorBarTop = 4;
            this._btnColorCurrent.ColorBarWidth = 15;
            this._btnColorCurrent.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnColorCurrent.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnColorCurrent.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnColorCurrent.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnColorCurrent.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnColorCurrent.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnColorCurrent.CurrentColor = System.Drawing.Color.Black;
            this._btnColorCurrent.FadingSpeed = 35;
            this._btnColorCurrent.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnColorCurrent, "_btnColorCurrent");
            this._btnColorCurrent.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnColorCurrent.HasColor = true;
            this._btnColorCurrent.HasNoColorOption = false;
            this._btnColorCurrent.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnColorCurrent.ImageOffsetX = 4;
            this._btnColorCurrent.ImageOffsetY = -1;
            this._btnColorCurrent.IsPressed = false;
            this._btnColorCurrent.KeepPress = false;
            this._btnColorCurrent.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnColorCurrent.MenuPos = new System.Drawing.Point(0, 0);
            this._btnColorCurrent.Name = "_btnColorCurrent";
            this._btnColorCurrent.NoColorOptionCaption = "No Color";
            this._btnColorCurrent.Radius = 6;
            this._btnColorCurrent.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnColorCurrent.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Yes;
            this._btnColorCurrent.SplitDistance = 13;
            this._btnColorCurrent.Title = "";
            this._btnColorCurrent.UseVisualStyleBackColor = true;
            this._btnColorCurrent.TransientDataChanged += new System.EventHandler(this.OnGradientColor_TransientDataChanged);
            this._btnColorCurrent.DataChanged += new System.EventHandler(this.OnGradientColor_DataChanged);
            this._btnColorCurrent.DataUnchanged += new System.EventHandler(this.OnGradientColor_DataUnchanged);
            // 
            // _btnAlphaCurrent
            // 
            this._btnAlphaCurrent.AlphaValue = 255;
            this._btnAlphaCurrent.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnAlphaCurrent.BackColor = System.Drawing.Color.Transparent;
            this._btnAlphaCurrent.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnAlphaCurrent.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnAlphaCurrent.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnAlphaCurrent.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnAlphaCurrent.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnAlphaCurrent.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnAlphaCurrent.FadingSpeed = 35;
            this._btnAlphaCurrent.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnAlphaCurrent, "_btnAlphaCurrent");
            this._btnAlphaCurrent.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnAlphaCurrent.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnAlphaCurrent.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnAlphaCurrent.ImageOffsetX = 3;
            this._btnAlphaCurrent.ImageOffsetY = 0;
            this._btnAlphaCurrent.IsPressed = false;
            this._btnAlphaCurrent.KeepPress = false;
            this._btnAlphaCurrent.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnAlphaCurrent.MenuPos = new System.Drawing.Point(0, 0);
            this._btnAlphaCurrent.Name = "_btnAlphaCurrent";
            this._btnAlphaCurrent.Radius = 6;
            this._btnAlphaCurrent.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnAlphaCurrent.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Yes;
            this._btnAlphaCurrent.SplitDistance = 13;
            this._btnAlphaCurrent.Title = "";
            this._btnAlphaCurrent.UseVisualStyleBackColor = true;
            this._btnAlphaCurrent.TransientDataChanged += new System.EventHandler(this.OnGradientColor_TransientDataChanged);
            this._btnAlphaCurrent.DataChanged += new System.EventHandler(this.OnGradientColor_DataChanged);
            this._btnAlphaCurrent.DataUnchanged += new System.EventHandler(this.OnGradientColor_DataUnchanged);
            // 
            // _cboxGradientType
            // 
            this._cboxGradientType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._cboxGradientType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxGradientType.FormattingEnabled = true;
            resources.ApplyResources(this._cboxGradientType, "_cboxGradientType");
            this._cboxGradientType.Name = "_cboxGradientType";
            this._cboxGradientType.HighLightedItemChanged += new System.EventHandler(this._cboxGradientType_HighLightedItemChanged);
            this._cboxGradientType.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _pnlRotation
            // 
            this._pnlRotation.Controls.Add(this.label3);
            this._pnlRotation.Controls.Add(this._spinAngle);
            this._pnlRotation.Controls.Add(this._angleControl);
            this._pnlRotation.Controls.Add(this.label9);
            resources.ApplyResources(this._pnlRotation, "_pnlRotation");
            this._pnlRotation.Name = "_pnlRotation";
            // 
            // _gbBoundaryResize
            // 
            this._gbBoundaryResize.Controls.Add(this.label13);
            this._gbBoundaryResize.Controls.Add(this._spinBoundaryResize);
            this._gbBoundaryResize.Controls.Add(this.label15);
            resources.ApplyResources(this._gbBoundaryResize, "_gbBoundaryResize");
            this._gbBoundaryResize.Name = "_gbBoundaryResize";
            this._gbBoundaryResize.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // _spinBoundaryResize
            // 
            this._spinBoundaryResize.DecimalPlaces = 2;
            resources.ApplyResources(this._spinBoundaryResize, "_spinBoundaryResize");
            this._spinBoundaryResize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinBoundaryResize.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this._spinBoundaryResize.Name = "_spinBoundaryResize";
            this._spinBoundaryResize.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // _pnlNote
            // 
            this._pnlNote.Controls.Add(this.label8);
            resources.ApplyResources(this._pnlNote, "_pnlNote");
            this._pnlNote.Name = "_pnlNote";
            // 
            // ucBlendSettings
            // 
            simpleColor1.Alpha = ((byte)(255));
            simpleColor1.B = ((byte)(0));
            simpleColor1.G = ((byte)(0));
            simpleColor1.R = ((byte)(0));
            this.ucBlendSettings.CurrentControlPointColor = simpleColor1;
            resources.ApplyResources(this.ucBlendSettings, "ucBlendSettings");
            this.ucBlendSettings.Name = "ucBlendSettings";
            this.ucBlendSettings.CurrentControlPointChanged += new System.EventHandler(this.ucBlendSettings_CurrentControlPointChanged);
            this.ucBlendSettings.TransientDataChanged += new System.EventHandler(this.OnTransientDataChanged);
            this.ucBlendSettings.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // UCGradientColor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlNote);
            this.Controls.Add(this._gbBoundaryResize);
            this.Controls.Add(this._gbSideExtension);
            this.Controls.Add(this._pnlRotation);
            this.Controls.Add(this._btnReverse);
            this.Controls.Add(this._btnStops);
            this.Controls.Add(this._btnGradients);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this._gbCenterOffset);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._btnColorCurrent);
            this.Controls.Add(this._btnAlphaCurrent);
            this.Controls.Add(this.ucBlendSettings);
            this.Controls.Add(this._cboxGradientType);
            this.Controls.Add(this.label1);
            this.Name = "UCGradientColor";
            this.Load += new System.EventHandler(this.UCGradientColor_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spinAngle)).EndInit();
            this._gbCenterOffset.ResumeLayout(false);
            this._gbCenterOffset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinVerticalOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinHorizontalOffset)).EndInit();
            this._gbSideExtension.ResumeLayout(false);
            this._gbSideExtension.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinEndExtension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinStartExtension)).EndInit();
            this._pnlRotation.ResumeLayout(false);
            this._pnlRotation.PerformLayout();
            this._gbBoundaryResize.ResumeLayout(false);
            this._gbBoundaryResize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinBoundaryResize)).EndInit();
            this._pnlNote.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
