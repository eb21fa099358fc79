/*
 * A modal dialog that shows a message above a vertical list of radio buttons and reports which
 * choice was picked. SetList discards any earlier buttons, creates one per ChoiceItemDef in the
 * main panel and registers each with a RadioButtonGroup under the item's ID. It then resizes the
 * form to fit. The selection is read back by ID through the same group. TextInfo is copied to the
 * label only on Load, so it must be set before the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility.Properties;

namespace valsaVia.Utility
{
    /// <summary>
    /// FormChooseOption
    /// </summary>
    public partial class FormChooseOption : Form
    {
        private List<ChoiceItemDef> _vChoices;
        private List<RadioButton> _vRadioButtons;
        /// <summary>
        /// Vertical pixels between successive radio buttons.
        /// </summary>
        private int _gapItem = 10;
        private Margin _margin;
        private RadioButtonGroup _rbGroup;
        private string _strText;

        public FormChooseOption(){
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers() {
            _vChoices = new List<ChoiceItemDef>();
            _vRadioButtons = new List<RadioButton>();
            _rbGroup = new RadioButtonGroup();
            _margin = new Margin(30.0f, 10.0f, 10.0f, 10.0f);
        }

        /// <summary>
        /// Removes the old buttons from the panel and disposes them, so repeated SetList calls do
        /// not pile up controls.
        /// </summary>
        private void ReleaseResources() {
            {
                int i = 0;
                int count = _vRadioButtons.Count;
                while (i < count) {
                    RadioButton btn = _vRadioButtons[i];
                    _panelMain.Controls.Remove(btn);
                    btn.Dispose();
                    ++i;
                }
            }
            _vRadioButtons.Clear();
            _vChoices.Clear();
            _rbGroup.Clear();
        }

        public void SetList(List<ChoiceItemDef> vItems) {
            ReleaseResources();
            int i = 0;
            // A null list is treated as empty, which leaves no buttons and a main area of just the
            // margins.
            int count = vItems == null ? 0 : vItems.Count;;
            while (i < count) {
                ChoiceItemDef def = vItems[i];
                RadioButton btn = new RadioButton();
                btn.Name = string.Format("_rb{0}", i);
                btn.AutoSize = true;
                btn.Text = def.Text;
                // A disabled choice is still listed and registered, but the user cannot pick it.
                btn.Enabled = def.IsEnabled;
                _vRadioButtons.Add(btn);
                _vChoices.Add(def);

                _panelMain.Controls.Add(btn);
                _rbGroup.AddButton(btn, def.ID);
                ++i;
            }
            OrganizeContent();
        }

        /// <summary>
        /// Looks up the ID among the buttons that SetList registered with the group.
        /// </summary>
        public void SetDefaultChoice(int idChoice) {
            _rbGroup.SelectButtonByID(idChoice);
        }

        public int GetSelectedItem() {
            return _rbGroup.GetSelectedButtonID();
        }

        public Margin ContentMargin {
            get { return _margin; }
            set { _margin = value; }
        }

        public int GapBetweenItems {
            get { return _gapItem; }
            set { _gapItem = value; }
        }

        public string TextInfo {
            get { return _strText; }
            set { _strText = value; }
        }

        public string DialogTitle {
            get { return Text; }
            set { Text = value; }
        }


        /// <summary>
        /// Stacks the buttons from the top margin down. With Top 10, Bottom 10, gap 10 and two
        /// buttons 17 high, they sit at 10 and 37, top ends at 64, and the main height is 64 + 10 -
        /// 10 = 64.
        /// </summary>
        private void OrganizeContent() {
            int i;
            int count = _vChoices.Count;
            int top = (int)_margin.Top;
            for (i = 0; i < count; ++i) {
                RadioButton btn = _vRadioButtons[i];
                btn.Left = (int)_margin.Left;
                btn.Top = top;
                top += btn.Height + _gapItem;
            }

            int panelMainHeight = top + (int)_margin.Bottom;
            if (count > 0) {
                // Takes back the gap added after the last button.
                panelMainHeight -= _gapItem;
            }
            // The non-client height (border and caption) is kept, so the client area fits the
            // three panels exactly.
            int frameHeight = Height - ClientRectangle.Height;
            Height = _panelText.Height + _panelBottom.Height + frameHeight + panelMainHeight;
        }

        private void FormChooseOption_SizeChanged(object sender, EventArgs e) {
            try {
                UtilUI.HCenterControls(_panelBottom, new Control[] { _btnOK, _btnCancel });
            }
            catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

        private void FormChooseOption_Load(object sender, EventArgs e) {
            try {
                _lblText.Text = _strText;
            }
            catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }
    }
}
