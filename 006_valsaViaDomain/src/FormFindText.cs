/*
 * Searches the text blocks of the shapes on the active layer of the current document and, in
 * replace mode, rewrites them. The mode is fixed at construction and sets the title, the button
 * text and whether the replacement box can be used. OK runs OnRunClick with DialogResult None, so
 * the dialog stays open between runs. Each run counts the matching shapes, replaces text through
 * the edit controller in replace mode, passes the terms to the proxy and shows the count in the
 * result label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Finds (and replaces) text in the text of the shapes of the open image. The search and
    /// replacement terms are kept in the search history.
    /// </summary>
    internal class FormFindText : SettingsDialogBase
    {
        private readonly ISearchTextProxy _proxy;
        private readonly SearchDialogMode _mode;
        private readonly EditController _edtController;
        private readonly ComboBox _cboxSearch;
        private readonly ComboBox _cboxReplace;
        private readonly CheckBox _cboxMatchCase;
        private readonly Label _lblResult;

        public FormFindText(ISearchTextProxy proxy, SearchDialogMode mode, EditController edtController)
            : base(mode == SearchDialogMode.Replace ? Properties.Resources.FormFindText_Replace : Properties.Resources.FormFindText_Find)
        {
            _proxy = proxy;
            _mode = mode;
            _edtController = edtController;
            _cboxSearch = AddRow(Properties.Resources.Dialog_FindLabel, new ComboBox { Width = 240 });
            _cboxSearch.Items.AddRange(proxy.GetSearchItems().ToArray());
            _cboxReplace = AddRow(Properties.Resources.FormFindText_ReplaceWith, new ComboBox { Width = 240 });
            _cboxReplace.Items.AddRange(proxy.GetRepleaceItems().ToArray());
            _cboxReplace.Enabled = mode == SearchDialogMode.Replace;
            _cboxMatchCase = AddWide(new CheckBox { Text = Properties.Resources.FormFindText_MatchCase, AutoSize = true });
            _lblResult = AddWide(new Label { AutoSize = true });
            _btnOK.Text = mode == SearchDialogMode.Replace ? Properties.Resources.FormFindText_Replace : Properties.Resources.FormFindText_Find;
            _btnOK.DialogResult = DialogResult.None;
            _btnOK.Click += OnRunClick;
            // Runs never close the dialog, so the cancel button is labelled Close and is the way
            // out.
            _btnCancel.Text = Properties.Resources.Dialog_Close;
        }

        private void OnRunClick(object sender, EventArgs e)
        {
            try
            {
                string text = _cboxSearch.Text;
                if (string.IsNullOrEmpty(text))
                {
                    UtilMsgBox.ShowWarningMsg(Properties.Resources.FormFindText_ErrNoSearchText);
                    return;
                }
                IPicDocument doc = SystemEnv.GetInstance().CurrentPicDoc;
                // Match case selects an ordinal comparison; otherwise the comparison is ordinal
                // and ignores case.
                StringComparison comparison = _cboxMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                int found = 0;
                foreach (IShape shape in doc.ActiveLayerShapes)
                {
                    if (shape.BlockText == null || string.IsNullOrEmpty(shape.BlockText.Text)
                        || shape.BlockText.Text.IndexOf(text, comparison) < 0)
                    {
                        continue;
                    }
                    // Counts shapes, not occurrences: a shape with three matches adds one.
                    found++;
                    if (_mode == SearchDialogMode.Replace)
                    {
                        // Every occurrence in the shape's text is replaced, and the whole new text
                        // is handed to the edit controller.
                        _edtController.SetTextForShape(shape, ReplaceAll(shape.BlockText.Text, text, _cboxReplace.Text, comparison));
                    }
                }
                if (_mode == SearchDialogMode.Replace)
                {
                    _proxy.ReplaceTextWith(text, _cboxReplace.Text);
                    if (found > 0)
                    {
                        // The image is redrawn only when at least one shape was changed.
                        SystemEnv.GetInstance().PicBox.RefreshImage();
                    }
                }
                else
                {
                    _proxy.SearchForText(text);
                }
                _lblResult.Text = string.Format(Properties.Resources.FormFindText_Result, found, text);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// OnRunClick passes only a non-empty search term.
        /// </summary>
        public static string ReplaceAll(string source, string search, string replacement, StringComparison comparison)
        {
            int index = source.IndexOf(search, comparison);
            while (index >= 0)
            {
                source = source.Substring(0, index) + replacement + source.Substring(index + search.Length);
                // Searching resumes after the inserted replacement, so text inside the replacement
                // is not matched again. Example, ignoring case, with "Cat cat" and "cat" replaced
                // by "dog": the match at 0 gives "dog cat", the next search from 3 finds 4 and
                // gives "dog dog", and the search from 7 finds nothing.
                index = source.IndexOf(search, index + replacement.Length, comparison);
            }
            return source;
        }
    }
}
