/*
 * Edits the shape, rotation, zoom and alpha of a WatermarkShapeInfo held by reference. UpdateUI
 * copies the data into paired controls: a spinner and angle dial for rotation, and a spinner and
 * slider for scale. OnDataChanged writes user edits back, keeps each pair in step, resizes the
 * shape for the zoom and raises DataChanged. The source buttons replace the shape with a clone of
 * a document shape, a new text shape edited in the property dialog, or an image loaded from a
 * file, each resetting ZoomFactor to 1. Init and SetDataReference must both be called before the
 * buttons or UpdateUI are used.
 */
using System;
using System.Windows.Forms;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCWatermarkBasicSettings : UserControl
    {
        /// <summary>
        /// Guards OnDataChanged against the change events raised by its own and UpdateUI's writes
        /// to controls.
        /// </summary>
        private bool _changedByCode;
        private WatermarkShapeInfo _data;
        
        /// <summary>
        /// Created in Init; the edit and text buttons use it to show the shape property dialog.
        /// </summary>
        private PropertyDialogController _propertyController;
        private IPicDocument _picDoc;
        private IDialogFactory _dialogFactory;
        private IFileService _fileService;

        public event EventHandler DataChanged;

        public UCWatermarkBasicSettings()
        {
            InitializeComponent();
            InitMembers();
        }



        public void InitMembers()
        {
            // Scale is shown in percent from 10 to 100, with the slider taking the same limits; a
            // ZoomFactor outside 0.1 to 1.0 makes UpdateUI throw when it sets the spinner.
            _spinScaleFactor.Minimum = new decimal(10);
            _spinScaleFactor.Maximum = new decimal(100);
            _sliderScaleFactor.MinValue = (int) _spinScaleFactor.Minimum;
            _sliderScaleFactor.MaxValue = (int) _spinScaleFactor.Maximum;
            UIControlHelper.InitSliderWithHorizontalLineStyle(_sliderScaleFactor);
        }

        public void Init(IPicDocument picDoc, IShapeProvider shapeProvider, IFileService fileService, IDialogFactory dialogFactory,
            IGradientCollections gradients, IDashCollections dashCollections, ISpecialCharSymbolSettings specialCharSymbols,IStyleItemCollection lineArrowHeads,ILineStyleCollection lineStyles)
        {
            _picDoc = picDoc;
            _dialogFactory = dialogFactory;
            _fileService = fileService;
            _propertyController = new PropertyDialogController(shapeProvider, fileService, dialogFactory, picDoc, gradients, dashCollections, specialCharSymbols, lineArrowHeads, lineStyles);
            _propertyController.VariableButtonVisible = true;
        }

       
        /// <summary>
        /// Needs SetDataReference first, since _data is read without a null check. The rotation
        /// spinner accepts 0 to 360, so a Rotation outside that range throws.
        /// </summary>
        public void UpdateUI()
        {
            bool oldValue = _changedByCode;
            try
            {
                _changedByCode = true;
                _spinRotation.Value = (decimal)_data.Rotation;
                _angleControl.Angle = _data.Rotation;

                // The spinner keeps one decimal while the slider rounds: a ZoomFactor of 0.456
                // shows 45.6 in the spinner and 46 on the slider.
                _spinScaleFactor.Value = (decimal)_data.ZoomFactor * 100;
                _sliderScaleFactor.Value = (int)(_data.ZoomFactor * 100 + 0.5);
                _alphaControl.Value = _data.Alpha;
                // The source option follows the watermark's shape: text, image, or another shape.
                if (_data.Shape != null)
                {
                    _rbText.Checked = _data.Shape is ShapeText;
                    _rbImage.Checked = _data.Shape is ShapeImage;
                    // A shape that is neither text nor image selects the shape option; with no
                    // shape, the source options keep their current state.
                    _rbShape.Checked = !_rbText.Checked && !_rbImage.Checked;
                }
            }
            finally
            {
                _changedByCode = oldValue;
            }
        }

        public void SetDataReference(WatermarkShapeInfo data)
        {
            _data = data;
        }

        /// <summary>
        /// Enables only the source button that belongs to the checked source option.
        /// </summary>
        private void SetStatus()
        {
            _btnFile.Enabled = _rbImage.Checked;
            _btnText.Enabled = _rbText.Checked;
            _btnChooseShape.Enabled = _rbShape.Checked;
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }


        /// <summary>
        /// Enables the source buttons to match the initially checked option.
        /// </summary>
        private void UCWatermarkBasicSettings_Load(object sender, EventArgs e)
        {
            try
            {
                SetStatus();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
        }

        /// <summary>
        /// The flag is set for the whole handler so that updating the partner control does not
        /// re-enter it. It is cleared after the catch, so it is reset even when an exception is
        /// shown.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;
            try
            {
                _changedByCode = true;
                if (sender == _spinRotation)
                {
                    _data.Rotation = (double) _spinRotation.Value;
                    _angleControl.Angle = _data.Rotation;
                }
                else if (sender == _angleControl)
                {
                    _data.Rotation = _angleControl.Angle;
                    _spinRotation.Value = (decimal) _data.Rotation;
                }

                // Slider to spinner: 37 gives a spinner of 37 and a ZoomFactor of 0.37. Spinner to
                // slider truncates: 45.6 gives a slider of 45 but a ZoomFactor of 0.456.
                if (sender == _sliderScaleFactor)
                {
                    _spinScaleFactor.Value = _sliderScaleFactor.Value;
                    _data.ZoomFactor = _sliderScaleFactor.Value/100d;
                }
                else if (sender == _spinScaleFactor)
                {
                    _sliderScaleFactor.Value = (int) _spinScaleFactor.Value;
                    _data.ZoomFactor = (double) _spinScaleFactor.Value/100;
                }
                // The size update and the alpha copy run for every sender, including rotation
                // changes.
                WatermarkHelper.UpdateImageShapeSizeWithZoom(_data);

                _data.Alpha = _alphaControl.Value;
                FireEvent_DataChanged();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
            _changedByCode = false;
        }



        private void _btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                _propertyController.ShowProperties(this,ShapeSettingsType.Shadow);
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
        }

        private void _btnChoose_Click(object sender, EventArgs e)
        {
            // Stays null when the dialog is cancelled, so nothing is changed then.
            IShape shape = default(IShape);
            try
            {
                // Warns and stops when there is no document or its active layer has no shapes to
                // choose from.
                if (_picDoc == null || _picDoc.ActiveLayerShapeCount <= 0)
                {
                    UtilMsgBox.ShowWarningMsg(Properties.Resources.UCWatermarkBasicSettings_WarningNoShape);
                    return;
                }
                using (Form dialog = _dialogFactory.CreateNewDialog("Dialog_ChooseShape"))
                {
                    ((IChooseShape)dialog).Init(_picDoc.ActiveLayerShapes);
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        shape = ((IChooseShape)dialog).GetSelectedShape();
                    }

                    if (shape != null)
                    {
                        // A clone is assigned so the watermark holds its own object rather than
                        // the document's shape; zoom resets to 100 percent.
                        _data.AssignShape(((ICloneable)shape).Clone() as IShape);
                        _data.ZoomFactor = 1;
                        WatermarkHelper.UpdateImageShapeSizeWithZoom(_data);
                        UpdateUI();
                        SetStatus();
                        FireEvent_DataChanged();
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
        }

        private void _btnText_Click(object sender, EventArgs e)
        {
            try
            {
                // A clone of the current shape is kept so that cancelling the text dialog, or its
                // failing, restores it. A null Shape ends in the error handler.
                IShape old = ((ICloneable)_data.Shape).Clone() as IShape;
                // The new text shape, with its text emptied, becomes the watermark shape before
                // the dialog opens.
                ShapeText shape = WatermarkHelper.ConstructDefaultWatermarkShape();
                shape.BlockText.Text = "";
                _data.AssignShape(shape);
                bool confirmed = false;
                try
                {
                    confirmed = _propertyController.ShowProperties(this, ShapeSettingsType.BlockText);
                }
                finally
                {
                    // On confirm, only ZoomFactor resets; otherwise the saved shape returns and is
                    // resized for the current zoom.
                    if (confirmed)
                    {
                        _data.ZoomFactor = 1;
                    }
                    else
                    {
                        _data.AssignShape(old);
                        WatermarkHelper.UpdateImageShapeSizeWithZoom(_data);
                    }
                }
                // DataChanged is raised even when the dialog was cancelled.
                FireEvent_DataChanged();
                UpdateUI();
                SetStatus();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
        }

        private void _btnFile_Click(object sender, EventArgs e)
        {
            string fileName;
            try
            {
                byte[] data = null;
                // A null byte array means no image was chosen, and then nothing changes.
                _fileService.ChooseOpenImage(out fileName, out data);
                if (data != null)
                {
                    ShapeImage shapeImg = new ShapeImage();
                    // Only the file name, without its folder, is stored with the image data; the
                    // image gets no outline and sits at the origin.
                    shapeImg.UpdateImageData(System.IO.Path.GetFileName(fileName), data);
                    shapeImg.UpdateSizeWithImage();
                    shapeImg.StyleSettings.LineSettings.Thickness = 0f;
                    shapeImg.SetOrgiginPosition(0, 0);
                    _data.AssignShape(shapeImg);
                    _data.ZoomFactor = 1;
                    WatermarkHelper.UpdateImageShapeSizeWithZoom(_data);
                    UpdateUI();
                    SetStatus();
                    FireEvent_DataChanged();
                }
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
        }

        /// <summary>
        /// Switching the source option only enables the matching button; the shape changes, and
        /// DataChanged is raised, only when that button is used.
        /// </summary>
        private void OnWatermarkSource_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetStatus();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
        }
    }
}
