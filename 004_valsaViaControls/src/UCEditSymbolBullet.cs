/*
 * A WinForms user control edits the symbol-bullet settings of a BulletedListSettings: symbol font,
 * character code, custom font style, color and alpha, spacing, vertical offset and size factor.
 * SetData copies the caller's settings into _data, and the Load handler then fills the controls,
 * picks the character table for the font and refreshes the gallery. User edits reach _data through
 * OnDataChanged or the gallery handler, then _data is copied into _transientData before
 * DataChanged is raised. Color previews write only the color part of _transientData and raise
 * TransientDataChanged. While code writes to controls, _changedByCode is set so the handlers
 * return early instead of feeding the change back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    internal partial class UCEditSymbolBullet : UserControl
    {
        #region Member Variables
        /// <summary>
        /// Wraps _cboxCodeFormat so that its items carry NumeralSystem values as integers.
        /// </summary>
        private ComboDropList       _cboxListCodeFormat;
        /// <summary>
        /// Base used to show and parse the character code; it lives only in this control and is not
        /// part of _data.
        /// </summary>
        private NumeralSystem       _codeFormat;
        /// <summary>
        /// Committed settings, copied from and back to the caller.
        /// </summary>
        private BulletedListSettings _data;
        /// <summary>
        /// Copy of _data that also receives live color previews; each committed change overwrites
        /// it again.
        /// </summary>
        private BulletedListSettings _transientData;

        /// <summary>
        /// DetermineCodeListForFont clears and refills this instance rather than replacing it, so
        /// the reference passed to _displayer stays the same; its Count also bounds valid character
        /// codes.
        /// </summary>
        private List<SpecialCharSymbol>     _availableCharCodes;
        private SpecialCharSymbolDisplayer  _displayer;
        private FontStyleControl            _styleControl;

        /// <summary>
        /// Starts true so that change events raised while InitializeComponent and InitMembers set
        /// control values are ignored; the constructor clears it once setup is done.
        /// </summary>
        private bool _changedByCode = true;
        #endregion

        #region Public Interface
        public UCEditSymbolBullet()
        {
            InitializeComponent();
            InitMembers();

            _changedByCode = false;
        }

        public event EventHandler        DataChanged;
        public event EventHandler        TransientDataChanged;
        public event EventHandler        DataUnchanged;
        #endregion

        #region Methods

        #region Initialization
        /// <summary>
        /// Creates the data objects, lists, helpers and ranges; the code table chosen here uses the
        /// default SymbolFont, and Load picks it again after SetData.
        /// </summary>
        private void InitMembers()
        {
            _data = new BulletedListSettings();
            _transientData = new BulletedListSettings();

            PopulateFontList();

            _cboxListCodeFormat = new ComboDropList();
            _cboxListCodeFormat.Init(_cboxCodeFormat);
            _cboxListCodeFormat.AddItem((int)NumeralSystem.Decimal, Properties.Resources.UCEditSystemBullet_Decimal);
            _cboxListCodeFormat.AddItem((int)NumeralSystem.Hexadecimal, Properties.Resources.UCEditSystemBullet_Hex);

            _availableCharCodes = new List<SpecialCharSymbol>();
            // The list must exist before this call, which fills it.
            DetermineCodeListForFont();

            _displayer = new SpecialCharSymbolDisplayer();
            _displayer.SetOriginalData(_availableCharCodes);
            _displayer.SetDisplayFontSize(20);

            _ucGalleryItemList.Init(_displayer);

            _styleControl = new FontStyleControl(_btnStyleBold, _btnStyleItalic, _btnStyleUnderline, _btnStyleStrikeout);
            // Dispose removes this handler again.
            _styleControl.DataChanged += OnDataChanged;

            UtilUI.SetValueRange(_spinSpacing, 0, 1000);
            UtilUI.SetValueRange(_spinVerticalPosition, -1000, 1000);

            _spinFontFactor.Value = (decimal)100.0;
            UtilUI.SetValueRange(_spinFontFactor, 10, 1000);
        }

        /// <summary>
        /// Only stores the settings; the controls are filled from _data in the Load handler.
        /// </summary>
        public void SetData(BulletedListSettings data)
        {
            _data.CopyFrom(data);
            SynchronizeData();
        }

        /// <summary>
        /// Copies the committed settings into the caller's object but restores its BulletType, so
        /// this control never changes the bullet type; a null argument is ignored.
        /// </summary>
        public void GetData(BulletedListSettings data)
        {
            if (data != null)
            {
                var bulletType = data.BulletType;
                data.CopyFrom(_data);
                data.BulletType = bulletType;
            }
        }

        public void GetTransientData(BulletedListSettings data)
        {
            if (data != null)
            {
                var bulletType = data.BulletType;
                data.CopyFrom(_transientData);
                data.BulletType = bulletType;
            }
        }
        #endregion

        #region UI
        /// <summary>
        /// The try/finally makes ResumeLayout run even if adding a family throws.
        /// </summary>
        private void PopulateFontList()
        {
            _cboxFontList.SuspendLayout();
            try
            {
                foreach (var fontFamily in FontFamily.Families)
                {
                    AddFontToList(fontFamily);
                }
            }
            finally
            {
                _cboxFontList.ResumeLayout();
            }
        }
        /// <summary>
        /// Lists only families with a nonblank name that support the Regular style, trimmed;
        /// UpdateUI later finds _data.SymbolFont among these names by exact match.
        /// </summary>
        private void AddFontToList(FontFamily fontFamily)
        {
            if (!string.IsNullOrWhiteSpace(fontFamily.Name) && fontFamily.IsStyleAvailable(FontStyle.Regular))
            {
                string name = fontFamily.Name.Trim();
                _cboxFontList.Items.Add(name);
            }
        }

        /// <summary>
        /// Restores the previous flag value instead of clearing it, so a caller that already set
        /// the flag keeps it set.
        /// </summary>
        private void UpdateUI()
        {
            bool old = _changedByCode;
            try
            {
                _changedByCode = true;

                // IndexOf gives -1 when the font is not listed, which leaves the combo box with no
                // selection.
                _cboxFontList.SelectedIndex = _cboxFontList.Items.IndexOf(_data.SymbolFont);

                _cboxListCodeFormat.CurrentItemInt = (int)_codeFormat;

                UpdateCharCode();

                var cfSettings = _data.CustomFontSettings;
                _cboxCustomFontSettings.Checked = cfSettings.UseCustomSettings;

                _styleControl.FontStyle = cfSettings.FontStyle;
                UIControlHelper.UpdateColorAndAlphaButtons(cfSettings.Color, _btnColor, _btnAlpha);

                // NumericUpDown throws when a value lies outside its Minimum..Maximum range;
                // callers catch this and report it through LogHelper.
                _spinSpacing.Value = (decimal)_data.Spacing;
                _spinVerticalPosition.Value = (decimal)_data.VerticalPosAdjustment;
                _spinFontFactor.Value = (decimal)_data.SizeFactor;
            }
            finally
            {
                _changedByCode = old;
            }
        }

        /// <summary>
        /// Reads the format, custom font and numeric controls; font name and character code are
        /// collected in their own branches of OnDataChanged.
        /// </summary>
        private void CollectDataFromUI()
        {
            _codeFormat = (NumeralSystem)_cboxListCodeFormat.CurrentItemInt;

            var cfSettings = _data.CustomFontSettings;

            cfSettings.UseCustomSettings = _cboxCustomFontSettings.Checked;

            cfSettings.FontStyle = _styleControl.FontStyle;
            UIControlHelper.CollectColorData(cfSettings.Color, _btnColor, _btnAlpha);

            _data.Spacing = (double)_spinSpacing.Value;
            _data.VerticalPosAdjustment = (double)_spinVerticalPosition.Value;
            _data.SizeFactor = (double)_spinFontFactor.Value;
        }

        /// <summary>
        /// Only the color and alpha buttons feed the preview data.
        /// </summary>
        private void CollectTransientDataFromUI()
        {
            UIControlHelper.CollectTransientColorData(_transientData.CustomFontSettings.Color, _btnColor, _btnAlpha);
        }

        /// <summary>
        /// Writing Text raises TextChanged, so the flag is set to stop OnDataChanged from parsing
        /// the text back; a format other than the two cases leaves the text unchanged.
        /// </summary>
        private void UpdateCharCode()
        {
            bool old = _changedByCode; 
            _changedByCode = true;
            try
            {
                switch (_codeFormat)
                {
                    case NumeralSystem.Decimal:
                        _txtCharCode.Text = UtilConverter.ToStringE((int)_data.SymbolChar);
                        break;
                    case NumeralSystem.Hexadecimal:
                        _txtCharCode.Text = UtilConverter.ToHexStringE4((int)_data.SymbolChar);
                        break;
                } 
            }
            finally
            {
                _changedByCode = old;
            }
        }

        /// <summary>
        /// Parses the text in the current base and accepts it only as an index inside the code
        /// table; with a 256-entry table, 255 is stored and 256 leaves SymbolChar unchanged and
        /// returns false.
        /// </summary>
        private bool CollectCharCode()
        {
            int charCode = _data.SymbolChar;
            bool isValid = false;

            switch (_codeFormat)
            {
                case NumeralSystem.Decimal:
                    charCode = UtilConverter.ToInt32E(_txtCharCode.Text);
                    break;
                case NumeralSystem.Hexadecimal:
                    charCode = UtilConverter.HexStringToInt32(_txtCharCode.Text);
                    break;
            }

            if (IsIndexValid(charCode))
            {
                _data.SymbolChar = (char)charCode;
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// The font settings group is usable only while custom settings are checked.
        /// </summary>
        private void SetControlStatus()
        {
            _gboxFontSettings.Enabled = _data.CustomFontSettings.UseCustomSettings;
        }

        /// <summary>
        /// Resets the preview data to the committed data, dropping any color preview.
        /// </summary>
        private void SynchronizeData()
        {
            _transientData.CopyFrom(_data);
        }

        /// <summary>
        /// Compared case-insensitively; these fonts get the basic table, all others the full table.
        /// </summary>
        static string[] s_fontsOnlySupport256Char = new string[] { "Symbol", "Wingdings", "Wingdings 2", "Wingdings 3" };
        private void DetermineCodeListForFont() // 确定字型所对应的特殊字符表
        {
            int nCount = s_fontsOnlySupport256Char.Length;
            bool used256 = false;
            string symbolFont = _data.SymbolFont;
            for (int i = 0; i < nCount; i++)
            {
                if(string.Equals(s_fontsOnlySupport256Char[i], symbolFont, StringComparison.InvariantCultureIgnoreCase))
                {
                    used256 = true;
                    break;
                }
            }
            var lst = used256 ? SpecialCharSymbolHelper.BasicList : SpecialCharSymbolHelper.FullList;
            UpdateAvailableCharCodes(lst);
        }
        /// <summary>
        /// Each symbol is rebuilt from its Symbol and Name rather than shared with the helper's
        /// list.
        /// </summary>
        private void UpdateAvailableCharCodes(List<SpecialCharSymbol> lst)
        {
            int count = lst == null ? 0 : lst.Count;
            _availableCharCodes.Clear();
            _availableCharCodes.Capacity = count;
            foreach (var charCode in lst)
            {
                SpecialCharSymbol cloned = new SpecialCharSymbol(charCode.Symbol, charCode.Name);
                _availableCharCodes.Add(cloned);
            }
        }

        /// <summary>
        /// The character code doubles as the gallery index; the flag keeps the gallery's
        /// CurrentItemChanged handler from running for this selection.
        /// </summary>
        private void UpdateCharListUI()
        {
            bool old = _changedByCode;
            _changedByCode = true;
            try
            {
                _displayer.SetDisplayFont(_data.SymbolFont);
                _ucGalleryItemList.UpdateUI();
                _ucGalleryItemList.CurrentItemIndex = _data.SymbolChar;
            }
            finally
            {
                _changedByCode = old;
            }
        }

        /// <summary>
        /// The three FireEvent methods raise their event with this control as sender, only when a
        /// handler is attached.
        /// </summary>
        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// Character codes index _availableCharCodes directly, so a code is valid only inside
        /// 0..Count-1.
        /// </summary>
        private bool IsIndexValid(int index)
        {
            return (0 <= index && index < _availableCharCodes.Count);
        }
        #endregion

        #region UI Events
        /// <summary>
        /// UpdateUI shows the data given to SetData; the code table must be chosen before
        /// UpdateCharListUI so the gallery matches the font.
        /// </summary>
        private void UCEditSymbolBullet_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
                DetermineCodeListForFont();
                UpdateCharListUI();

                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Dispatches on the sender; after any branch, preview data is reset, control states
        /// updated and DataChanged raised.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                // A base change only re-renders the same code in the new base.
                if (sender == _cboxCodeFormat)
                {
                    _codeFormat = (NumeralSystem)_cboxListCodeFormat.CurrentItemInt;
                    UpdateCharCode();
                }
                else if (sender == _cboxFontList)
                {
                    // A new font may use a different table, so the table and gallery are rebuilt.
                    _data.SymbolFont = _cboxFontList.Text;
                    DetermineCodeListForFont();
                    UpdateCharListUI();
                }
                else if (sender == _txtCharCode)
                {
                    // An invalid code leaves _data unchanged, yet the common steps below still
                    // run.
                    if (CollectCharCode())
                    {
                        // Set so that moving the gallery selection does not re-enter through
                        // _ucGalleryItemList_CurrentItemChanged.
                        _changedByCode = true;
                        try
                        {
                            _ucGalleryItemList.CurrentItemIndex = _data.SymbolChar;
                        }
                        finally
                        {
                            _changedByCode = false;
                        }
                    }
                }
                else
                {
                    // For every other control, all values are collected and then written back to
                    // normalize the controls.
                    CollectDataFromUI();
                    UpdateUI();
                }

                SynchronizeData();
                SetControlStatus();

                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Color hover previews change only the preview data, never _data.
        /// </summary>
        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                CollectTransientDataFromUI();

                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Forwarded from the color button when it reports no change.
        /// </summary>
        private void OnDataUnchanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                FireEvent_DataUnchanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The selected gallery index becomes the character code, and the text box is re-rendered
        /// to match.
        /// </summary>
        private void _ucGalleryItemList_CurrentItemChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                int charCode = _ucGalleryItemList.CurrentItemIndex;
                if (IsIndexValid(charCode))
                {
                    _data.SymbolChar = (char)charCode;
                    UpdateCharCode();

                    SynchronizeData();
                    SetControlStatus();

                    FireEvent_DataChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion
        #endregion
    }
}
