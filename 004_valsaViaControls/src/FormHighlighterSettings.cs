/*
 * Dialog that edits a highlight color and an invert flag and applies each edit at once. It works
 * on its own HighlightSettings instance in _data. SetData copies into it. Load then replaces the
 * color and invert flag with the provider's current values and fills the user control. Each
 * DataChanged from the control copies the UI back into _data and pushes it to the provider.
 * GetData copies _data out, and the save button broadcasts a copy of it.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class FormHighlighterSettings : Form
    {
        private Panel _pnlBottom;
        private Button btnCancel;
        private Button btnOK;
        private Panel _pnlMain;
        private Button _btnSaveAsDefault;
        private ToolTip _toolTip;

        private UCHighlightSettings _ucHighlighterSettings;
        /// <summary>
        /// Owned by the form; SetData and GetData only copy through it, so callers never hold this
        /// instance.
        /// </summary>
        private HighlightSettings _data;
        private IHighlighterProvider _highlighterProvider;

        public FormHighlighterSettings(IHighlighterProvider highlighterProvider)
        {
            _highlighterProvider = highlighterProvider;
            InitializeComponent();
            InitMembers();            
        }

        private void InitMembers()
        {
            _data = new HighlightSettings();
        }

        public void SetData(HighlightSettings data)
        {
            _data.CopyFrom(data);
        }

        public void GetData(HighlightSettings data)
        {
            // A null target is ignored instead of raising.
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        private void CollectDataFromUI()
        {
            // Overwrites _data with whatever the user control currently shows.
            _ucHighlighterSettings.GetData(_data);
        }        

        private void FormHighlighterSettings_Load(object sender, EventArgs e)
        {
            try
            {
                if (_highlighterProvider != null)
                {
                    SimpleColor color = new SimpleColor();
                    bool invertColor = false;
                    if (_highlighterProvider != null)
                    {
                        // When a provider exists, its values win over what SetData supplied for
                        // these two fields; the other fields of _data are kept.
                        _highlighterProvider.GetHighlightSettings(color, out invertColor);
                        _data.HighlightColor.CopyFrom(color);
                        _data.InvertColors = invertColor;
                    }
                }
                _ucHighlighterSettings.SetData(_data);
                UtilUI.HCenterControls(_pnlBottom, btnOK, btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnSaveAsDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // A new instance is filled so receivers get an object apart from _data, which
                // later edits keep changing.
                HighlightSettings settingsData = new HighlightSettings();
                settingsData.CopyFrom(_data);
                SystemEnv.GetInstance().MessageCenter.FireEventUpdateSysSettings(
                                                        SettingsType.Highlighter, 
                                                        settingsData, 
                                                        this);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                CollectDataFromUI();
                if (_highlighterProvider != null)
                {
                    // Live preview: the provider gets the new color and flag on each change,
                    // before OK or Cancel is chosen.
                    _highlighterProvider.UpdateHighlightSettings(_data.HighlightColor, _data.InvertColors);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
