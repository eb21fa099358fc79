/*
 * Edits a highlight color and an invert-colors flag. The committed values live in _data, and
 * _dataTransient mirrors them after every change. SetData copies settings in and UpdateUI pushes
 * them to the checkbox, the custom color button and the predefined-color panel controller. The
 * change handlers write user edits back into _data, resync the mirror and raise DataChanged. The
 * shared _changedByCode flag stops handlers from treating values the code sets itself as user
 * edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Document;
using valsaVia.Editor;

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCHighlightSettings : SettingsControl
    {
        private HighlightSettings _data;
        /// <summary>
        /// Only ever overwritten wholesale from _data by SynchronizeTransientData, and read by
        /// GetTransientData.
        /// </summary>
        private HighlightSettings _dataTransient;
        private PredefinedLighlightColorsController _predefinedColorsController;

        public UCHighlightSettings()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new HighlightSettings();
            _dataTransient = new HighlightSettings();

            // The controller works on _pnlPredefinedColors, and its own DataChanged event is
            // handled separately from the designer-wired OnDataChanged.
            _predefinedColorsController = new PredefinedLighlightColorsController(_pnlPredefinedColors);
            _predefinedColorsController.DataChanged += new EventHandler(_predefinedColorsController_DataChanged);
        }

        public void SetData(HighlightSettings data)
        {
            _data.CopyFrom(data);

            SynchronizeTransientData();
            UpdateUI();
        }

        public void GetData(HighlightSettings data)
        {
            // The checkbox is read first so an unsaved toggle is included; the color needs no
            // reading here because the color handlers already store it in _data.
            CollectDataFromUI();

            data.CopyFrom(_data);
        }

        public override void CollectData()
        {
            CollectDataFromUI();
        }

        /// <summary>
        /// Left empty because every handler already calls SynchronizeTransientData after changing
        /// _data.
        /// </summary>
        protected override void CollectTransientData()
        {

        }

        public override void GetSettingsData(IDataSettings data)
        {
            data.CopyFrom(_data);
        }

        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            // The cast uses as, so data is null if the clone does not implement IDataSettings.
            data = _data.Clone() as IDataSettings;
        }

        protected override void UpdateUI()
        {
            // The previous flag value is restored in finally rather than cleared, so an outer
            // caller that already set the flag keeps it.
            bool wasChangedByCode = _changedByCode;
            _changedByCode = true;

            try
            {

                _cboxInvertColor.Checked = _data.InvertColors;

                Color color = SimpleColor.ToDotNetColor(_data.HighlightColor);
                _btnCustomColor.CurrentColor = color;
                _predefinedColorsController.SetCurrentColor(color);
            }
            finally
            {
                _changedByCode = wasChangedByCode;
            }
        }

        public override void GetTransientData(out ShapeDataSettings data)
        {
            HighlightSettings hightlightSettings = new HighlightSettings();
            // Fills a fresh object from the transient mirror and then wraps it for the caller.
            GetTransientData(hightlightSettings);

            data = ShapeDataSettingsHelper.CreateShapeDataSettings(hightlightSettings);
        }

        private void GetTransientData(HighlightSettings data)
        {
            if (null != data)
            {
                data.CopyFrom(_dataTransient);
            }
        }

        private void CollectDataFromUI()
        {
            _data.InvertColors = _cboxInvertColor.Checked;

            SynchronizeTransientData();
        }

        private void SynchronizeTransientData()
        {
            _dataTransient.CopyFrom(_data);
        }

        protected override void OnDataChanged(object sender, EventArgs e)
        {
            // Re-entry guard: pushing the color to the predefined controller below could otherwise
            // come back as another edit.
            if (_changedByCode)
                return;

            _changedByCode = true;
            try
            {
                _isDirty = true;

                if (sender == _btnCustomColor)
                {
                    _data.HighlightColor.SetColor(_btnCustomColor.CurrentColor);
                    _predefinedColorsController.SetCurrentColor(_data.HighlightColor);
                    // The checkbox state is not re-read on this path; only the color from the
                    // button is stored.
                    SynchronizeTransientData();
                }
                else
                {
                    // Any other sender, such as the checkbox, goes through CollectData, which
                    // reads the checkbox and resyncs the mirror.
                    CollectData();
                }
                
                FireEvent_DataChanged();

            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            // Runs after the catch, so the flag is cleared even when an error was logged.
            _changedByCode = false;
        }

        private void _predefinedColorsController_DataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;

            _changedByCode = true;
            try
            {
                _isDirty = true;

                Color color = _predefinedColorsController.GetCurrentColor();
                _data.HighlightColor.SetBaseColor(color);
                SynchronizeTransientData();
                _btnCustomColor.CurrentColor = color;
                // Refresh makes the button repaint its swatch with the newly picked color.
                _btnCustomColor.Refresh();

                FireEvent_DataChanged();

            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _changedByCode = false;
        }

        private void UCHighlightSettings_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            // Set to false after UpdateUI has already restored its saved value.
            _changedByCode = false;
        }

    }
}
