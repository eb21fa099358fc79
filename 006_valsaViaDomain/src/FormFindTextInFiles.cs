/*
 * Searches the images of a folder for a text in their shape data and lists the matching paths.
 * Init must run first: it supplies the search proxy, its search history and its recent folder.
 * Find runs with DialogResult None, so the dialog stays open; it checks the input, passes the text
 * and folder to the proxy, then fills the list from FindFiles. FindFiles reads each candidate's
 * shape data as XML text, taking the data file beside the image when there is one and otherwise
 * loading the file through IPDXPersister. A double click opens the selected path through the
 * domain controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Finds the images of a folder (and its subfolders) whose shapes hold a text: the data files
    /// beside ordinary images and the data of valsaVia files are searched; a found image opens
    /// on a double click.
    /// </summary>
    internal class FormFindTextInFiles : SettingsDialogBase
    {
        private readonly ComboBox _cboxSearch;
        private readonly TextBox _txtFolder;
        private readonly ListBox _listResults;
        /// <summary>
        /// Set by Init and used by OnFindClick.
        /// </summary>
        private ISearchTextProxy _proxy;

        public FormFindTextInFiles()
            : base(Properties.Resources.FormFindTextInFiles_Title)
        {
            _cboxSearch = AddRow(Properties.Resources.Dialog_FindLabel, new ComboBox { Width = 280 });
            _txtFolder = AddRow(Properties.Resources.Dialog_Folder, new TextBox { Width = 280 });
            Button btnFolder = AddRow(string.Empty, new Button { Text = Properties.Resources.Dialog_Browse, AutoSize = true });
            btnFolder.Click += OnBrowseClick;
            _listResults = AddWide(new ListBox { Height = 200, Width = 380, HorizontalScrollbar = true });
            _listResults.DoubleClick += OnResultDoubleClick;
            _btnOK.Text = Properties.Resources.FormFindText_Find;
            _btnOK.DialogResult = DialogResult.None;
            _btnOK.Click += OnFindClick;
            _btnCancel.Text = Properties.Resources.Dialog_Close;
        }

        public void Init(ISearchTextProxy proxy)
        {
            _proxy = proxy;
            _cboxSearch.Items.AddRange(proxy.GetSearchItems().ToArray());
            _txtFolder.Text = proxy.RecentSearchFolder;
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = Properties.Resources.FormFindTextInFiles_ChooseFolder;
                _txtFolder.Text = UtilDialog.ChooseFolder(this, dlg, _txtFolder.Text);
            }
        }

        private void OnFindClick(object sender, EventArgs e)
        {
            try
            {
                string text = _cboxSearch.Text;
                string folder = _txtFolder.Text.Trim();
                if (string.IsNullOrEmpty(text))
                {
                    UtilMsgBox.ShowWarningMsg(Properties.Resources.FormFindText_ErrNoSearchText);
                    return;
                }
                // A blank folder is also rejected here, since Directory.Exists returns false for
                // it.
                if (!Directory.Exists(folder))
                {
                    UtilMsgBox.ShowWarningMsg(string.Format(Properties.Resources.FormFindTextInFiles_ErrFolderNotExists, folder));
                    return;
                }
                // The proxy is told before the search, whether or not anything is found.
                _proxy.UpdateSearchInfo(text, folder);
                _listResults.Items.Clear();
                // Results are added only after FindFiles has returned the whole list.
                using (new AutoWaitCursor())
                {
                    foreach (string file in FindFiles(folder, text))
                    {
                        _listResults.Items.Add(file);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The images of the folder whose shape data holds the text (ignoring case).
        /// </summary>
        public static List<string> FindFiles(string folder, string text)
        {
            List<string> found = new List<string>();
            foreach (string file in new FindInFolderController().FindAvailableFiles(folder))
            {
                string xml = ReadShapeData(file);
                // The match is on the raw XML text and ignores case, so markup as well as shape
                // text can match; a file with no data yields null and is skipped.
                if (xml != null && xml.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    found.Add(file);
                }
            }
            return found;
        }

        private static string ReadShapeData(string file)
        {
            // A data file beside the image takes precedence over data stored inside the file.
            string dataFile = valsaVia.Utility.UtilAppImage.ConstructDataFileName(file);
            if (File.Exists(dataFile))
            {
                return File.ReadAllText(dataFile);
            }
            System.Drawing.Bitmap bmp;
            Stream stream;
            IPDXFileInfo info;
            XmlDocument xml;
            valsaVia.Document.IPDXPersister.Load(file, out bmp, out stream, out info, out xml);
            // using does nothing for null, so a load that produced no bitmap or stream still
            // reaches the return; both are released once the XML text is returned.
            using (bmp)
            using (stream)
            {
                return xml != null ? xml.OuterXml : null;
            }
        }

        private void OnResultDoubleClick(object sender, EventArgs e)
        {
            string file = _listResults.SelectedItem as string;
            // Nothing opens when no path is selected or there is no domain controller.
            if (file != null && AppService.DomainController != null)
            {
                AppService.DomainController.OpenFile(file);
            }
        }
    }
}
