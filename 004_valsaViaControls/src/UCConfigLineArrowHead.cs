/*
 * Edits a LineArrowHead object in place. InitMembers sets spinner ranges, the line-join list and
 * the head/tail preview buttons, and Init supplies the dialog factory and document. SetCurrentData
 * binds a data object by reference, and UpdateUI copies its fields into the controls while
 * _changedByCode keeps the change handlers from writing them back. A user edit runs
 * CollectDataFromUI, which writes every control back into the bound object, then refreshes the
 * preview. Only committed edits raise DataChanged; transient and unchanged notifications update
 * the object and preview silently.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    public partial class UCConfigLineArrowHead : UserControl
    {
        /// <summary>
        /// Held by reference, so CollectDataFromUI changes the caller's object directly; null means
        /// nothing is bound and the settings panel is disabled.
        /// </summary>
        private LineArrowHead _currentDataRef;
        private ComboDropList _cbListLineJoin;
        private ButtonGroupController _previewTypeController;
        private IDialogFactory _dialogFactory;
        private IPicDocument _picDoc;

        public event EventHandler DataChanged;
        /// <summary>
        /// Starts true so that value-change events raised during InitializeComponent and
        /// InitMembers never reach CollectDataFromUI; only the Load handler clears it.
        /// </summary>
        private bool _changedByCode = true;
        public UCConfigLineArrowHead()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            // These ranges are set before any data is loaded, because UpdateUI later assigns data
            // values straight into these spinners.
            UtilUI.SetValueRange(_spinShapeWidth, 0, 10000000);
            UtilUI.SetValueRange(_spinShapeHeight, 0, 10000000);
            UtilUI.SetValueRange(_spinSizeIncreaseRate, 0, 200);
            UtilUI.SetValueRange(_spinAlignmentX, -100, 100);
            UtilUI.SetValueRange(_spinAlignmentY, -100, 100);
            UtilUI.SetValueRange(_spinLineThickness, 0, 1000000);
            UtilUI.SetValueRange(_spinEndPointOffset, 0, 100);

            // Each join entry is keyed by its LineJoin integer, so UpdateUI and
            // GetShapePropertiesFromUI can convert between the enum and CurrentItemInt by casting.
            _cbListLineJoin = new ComboDropList();
            _cbListLineJoin.Init(_cboxLineJoin);
            _cbListLineJoin.AddItem((int)LineJoin.Round, Resources.UCConfigLineArrowHead_Round);
            _cbListLineJoin.AddItem((int)LineJoin.Bevel, Resources.UCConfigLineArrowHead_Bevel);
            _cbListLineJoin.AddItem((int)LineJoin.Miter, Resources.UCConfigLineArrowHead_Miter);

            // Ids 0 and 1 are what PreviewArrow reads back from CurrentPushedButton to choose head
            // or tail preview.
            _previewTypeController = new ButtonGroupController();
            _previewTypeController.AddButton(0, _btnPreviewArrowAsHead);
            _previewTypeController.AddButton(1, _btnPreviewArrowAsTail);

            // The head button is pushed before the handler is attached, so this default selection
            // does not run PreviewArrow before any data is bound.
            _previewTypeController.ClickOnButton(_btnPreviewArrowAsHead);
            _previewTypeController.SelectedButtonChanged += OnPreviewTypeController_SelectedButtonChanged;

            _toolStrip.Renderer = new CustomToolStripSystemRenderer();
        }

        /// <summary>
        /// Must run before the search button is used: the click handler calls _dialogFactory
        /// without a null check, while a null _picDoc only produces a warning.
        /// </summary>
        public void Init(IDialogFactory dialogFactory, IPicDocument picDoc)
        {
            _dialogFactory = dialogFactory;
            _picDoc = picDoc;
        }

        /// <summary>
        /// Null is accepted: UpdateUI returns early, the previewer receives null, and
        /// SetControlStatus disables the panel.
        /// </summary>
        public void SetCurrentData(LineArrowHead data)
        {
            _currentDataRef = data;
            UpdateUI();
            PreviewArrow();
            SetControlStatus();
        }

        public void SetPreviewLineColor(SimpleColor cr)
        {
            _ucArrowHeadPreviewer.SetPreviewLineColor(cr);
        }

        private void UpdateUI()
        {
            // The previous value is saved and restored rather than reset to false, so a call made
            // before Load leaves the handlers suppressed; finally restores it on the early return
            // and on exceptions.
            bool oldChangedByCode = _changedByCode;
            _changedByCode = true;

            try
            {
                if (_currentDataRef == null)
                {
                    return;
                }

                _cboxRotateWithLine.Checked = _currentDataRef.RotateWithLine;
                _ucAngle.Value = _currentDataRef.ArrowShape.Rotation;

                SizeF size;
                // The displayed size comes from the helper rather than from a single stored field.
                LineArrowHeadHelper.GetShapeSize(_currentDataRef, out size);
                _spinShapeWidth.Value = (decimal)size.Width;
                _spinShapeHeight.Value = (decimal)size.Height;

                _cboxIncreaseWithLineThickness.Checked = _currentDataRef.IncreasedWithLineThickness;
                _spinSizeIncreaseRate.Value = (decimal)_currentDataRef.IncreaseRate;

                StyleSettings settings = _currentDataRef.ArrowShape.StyleSettings;

                UIControlHelper.UpdateColorAndAlphaButtons(settings.FillSettings.Color, _btnFillColor, _btnFillOpacity);
                _cboxFillSameColorAsLine.Checked = _currentDataRef.FilledWithLineColor;

                UIControlHelper.UpdateColorAndAlphaButtons(settings.LineSettings.Color, _btnLineColor, _btnLineOpacity);
                _cbListLineJoin.CurrentItemInt = (int)settings.LineSettings.Join;
                _spinLineThickness.Value = (decimal)settings.LineSettings.Thickness;
                _cboxOutlineSameColorAsLine.Checked = _currentDataRef.OutlineSameColorAsLine;

                _spinAlignmentX.Value = (decimal)_currentDataRef.XCenterOffset;
                _spinAlignmentY.Value = (decimal)_currentDataRef.YCenterOffset;
                _spinEndPointOffset.Value = (decimal)_currentDataRef.EndPointOffset;
            }
            finally
            {
                _changedByCode = oldChangedByCode;
            }
        }

        /// <summary>
        /// The transient flag only changes how the fill and line colors are collected; every other
        /// field is written the same way.
        /// </summary>
        private void CollectDataFromUI(bool transient = false)
        {
            if (_currentDataRef == null)
            {
                return;
            }

            _currentDataRef.RotateWithLine = _cboxRotateWithLine.Checked;
            _currentDataRef.ArrowShape.Rotation = _ucAngle.Value;

            // For example, spinners showing 12.50 and 8.00 give SizeF(12.5f, 8f), which the helper
            // applies to the shape.
            SizeF size = new SizeF((float)_spinShapeWidth.Value, (float)_spinShapeHeight.Value);
            LineArrowHeadHelper.SetShapeSize(_currentDataRef, size);

            _currentDataRef.IncreasedWithLineThickness = _cboxIncreaseWithLineThickness.Checked;
            _currentDataRef.IncreaseRate = (double)_spinSizeIncreaseRate.Value;

            // Both builders start from a copy of the current style, so settings these controls do
            // not show are carried over unchanged.
            ShapeDataSettings settings = transient
                ? GetTransientShapePropertiesFromUI(_currentDataRef.ArrowShape.StyleSettings)
                : GetShapePropertiesFromUI(_currentDataRef.ArrowShape.StyleSettings);
            ShapeSettingsHelper.UpdateShapeSettings(_currentDataRef.ArrowShape, settings);

            _currentDataRef.FilledWithLineColor = _cboxFillSameColorAsLine.Checked;
            _currentDataRef.OutlineSameColorAsLine = _cboxOutlineSameColorAsLine.Checked;

            _currentDataRef.XCenterOffset = (double)_spinAlignmentX.Value;
            _currentDataRef.YCenterOffset = (double)_spinAlignmentY.Value;
            // The cast drops any fraction; this spinner has no decimal places set, so its values
            // are whole numbers.
            _currentDataRef.EndPointOffset = (int)_spinEndPointOffset.Value;
        }


        private ShapeDataSettings GetShapePropertiesFromUI(StyleSettings originalSettings)
        {
            ShapeDataSettings dataSettings = new ShapeDataSettings();

            FillSettings fillSettings = new FillSettings();
            fillSettings.CopyFrom(originalSettings.FillSettings);
            UIControlHelper.CollectColorData(fillSettings.Color, _btnFillColor, _btnFillOpacity);
            // The fill type is forced to a solid fill whatever the original settings held.
            fillSettings.FillType = FillType.SolidFill;

            ShapeDataSettingItem item1 = new ShapeDataSettingItem(ShapeSettingsType.Fill, fillSettings, ShapeElementaryPropertyType.None);

            OutlineSettings outlineSettings = new OutlineSettings();
            outlineSettings.CopyFrom(originalSettings.LineSettings);
            UIControlHelper.CollectColorData(outlineSettings.Color, _btnLineColor, _btnLineOpacity);
            outlineSettings.Join = (LineJoin)_cbListLineJoin.CurrentItemInt;
            outlineSettings.Thickness = (double)_spinLineThickness.Value;

            ShapeDataSettingItem item2 = new ShapeDataSettingItem(ShapeSettingsType.Outline, outlineSettings, ShapeElementaryPropertyType.None);

            dataSettings.AddItem(item1);
            dataSettings.AddItem(item2);
            return dataSettings;
        }

        /// <summary>
        /// Identical to GetShapePropertiesFromUI except that colors come from
        /// CollectTransientColorData.
        /// </summary>
        private ShapeDataSettings GetTransientShapePropertiesFromUI(StyleSettings originalSettings)
        {
            ShapeDataSettings dataSettings = new ShapeDataSettings();

            FillSettings fillSettings = new FillSettings();
            fillSettings.CopyFrom(originalSettings.FillSettings);
            UIControlHelper.CollectTransientColorData(fillSettings.Color, _btnFillColor, _btnFillOpacity);
            fillSettings.FillType = FillType.SolidFill;

            ShapeDataSettingItem item1 = new ShapeDataSettingItem(ShapeSettingsType.Fill, fillSettings, ShapeElementaryPropertyType.None);

            OutlineSettings outlineSettings = new OutlineSettings();
            outlineSettings.CopyFrom(originalSettings.LineSettings);
            UIControlHelper.CollectTransientColorData(outlineSettings.Color, _btnLineColor, _btnLineOpacity);
            outlineSettings.Join = (LineJoin)_cbListLineJoin.CurrentItemInt;
            outlineSettings.Thickness = (double)_spinLineThickness.Value;

            ShapeDataSettingItem item2 = new ShapeDataSettingItem(ShapeSettingsType.Outline, outlineSettings, ShapeElementaryPropertyType.None);

            dataSettings.AddItem(item1);
            dataSettings.AddItem(item2);
            return dataSettings;
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void SetControlStatus()
        {
            bool enable = (_currentDataRef != null);
            _pnlSettings.Enabled = enable;
        }

        private void PreviewArrow()
        {
            // With the head button pushed, the data goes in the second argument and the previewer
            // focuses on the end part; otherwise it goes in the first argument and the focus is
            // the start part.
            if (_previewTypeController.CurrentPushedButton == 0)
            {
                _ucArrowHeadPreviewer.ArrowFocus = PreviewArrowFocus.EndPart;
                _ucArrowHeadPreviewer.SetData(null, _currentDataRef);
            }
            else
            {
                _ucArrowHeadPreviewer.ArrowFocus = PreviewArrowFocus.StartPart;
                _ucArrowHeadPreviewer.SetData(_currentDataRef, null);
            }
        }

        /// <summary>
        /// A null shape is ignored; a non-null shape needs _currentDataRef to be bound.
        /// </summary>
        private void SetCustomArrowShape(IShape shape)
        {
            if (shape != null)
            {
                _currentDataRef.AssignShape(shape);
            }
        }

        /// <summary>
        /// Ignores events raised while the controls are being filled from code; this is the only
        /// change handler that raises DataChanged.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                CollectDataFromUI();
                PreviewArrow();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Has no _changedByCode guard and never raises DataChanged: it rewrites the bound object
        /// from the controls and refreshes the preview.
        /// </summary>
        private void OnDataUnchanged(object sender, EventArgs e)
        {
            try
            {
                CollectDataFromUI();
                PreviewArrow();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Writes the buttons' transient colors into the bound object and previews them without
        /// notifying listeners.
        /// </summary>
        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            try
            {
                CollectDataFromUI(true);
                PreviewArrow();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCConfigLineArrow_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared before UpdateUI, whose save-and-restore then leaves it false, so later
                // user edits reach CollectDataFromUI.
                _changedByCode = false;
                UpdateUI();
                PreviewArrow();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        
        private void _btnSearchShape_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows a warning and returns when there is no document or its active layer has no
                // shapes to choose from.
                if (_picDoc == null || _picDoc.ActiveLayerShapeCount <= 0)
                {
                    UtilMsgBox.ShowWarningMsg(Resources.UCConfigLineArrowHead_WarningNoShape);
                    return;
                }

                // The created dialog is cast to IChooseShape, and the using block disposes it
                // after ShowDialog returns.
                using (Form dialog = _dialogFactory.CreateNewDialog("Dialog_ChooseShape"))
                {
                    IChooseShape chooseShape = (IChooseShape)dialog;
                    chooseShape.Init(_picDoc.ActiveLayerShapes);

                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        IShape shape = chooseShape.GetSelectedShape();
                        // After a shape is chosen, the controls, preview and panel state are
                        // refreshed from the new shape, and listeners are notified directly
                        // because the UpdateUI refresh raises no DataChanged.
                        if (shape != null)
                        {
                            SetCustomArrowShape(shape);
                            UpdateUI();
                            PreviewArrow();
                            SetControlStatus();
                            FireEvent_DataChanged();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Switching between the head and tail buttons only changes which end the previewer shows;
        /// the data is not touched.
        /// </summary>
        private void OnPreviewTypeController_SelectedButtonChanged(object sender, EventArgs e)
        {
            try
            {
                PreviewArrow();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
