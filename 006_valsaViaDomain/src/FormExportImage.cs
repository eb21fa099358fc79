/*
 * Lets the user choose folder, file name, image type, pixel size and JPEG quality, then writes the
 * image through the exporter from SystemEnv. Init must run first: it captures the canvas size and
 * fills the fields from the project manager, the settings stored with the document and the common
 * settings. OK runs OnExportClick instead of closing the dialog, so an empty name, a declined
 * overwrite or a failed export keeps it open. Only a successful export closes it and records the
 * folder. GetSettings then turns the fields back into ExportImageSettings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Exports the image with its shapes to a file: folder, name, type, size and JPEG quality.
    /// The file is written on OK (after asking before overwriting); the choices are kept with the
    /// document.
    /// </summary>
    internal class FormExportImage : SettingsDialogBase
    {
        /// <summary>
        /// The order fixes the combo box indexes: index 0 is PNG, the fallback for an unknown
        /// stored type or no selection.
        /// </summary>
        private static readonly ImageType[] s_types = { ImageType.Png, ImageType.Jpeg, ImageType.Bmp, ImageType.Gif, ImageType.Tif };

        private readonly TextBox _txtFolder;
        private readonly TextBox _txtName;
        private readonly ComboBox _cboxType;
        private readonly NumericUpDown _width;
        private readonly NumericUpDown _height;
        private readonly NumericUpDown _quality;
        private IPicBox _picBox;
        /// <summary>
        /// Captured in Init; GetSettings compares the chosen size with it to pick the resize mode.
        /// </summary>
        private Size _canvasSize;
        /// <summary>
        /// Stays empty until an export succeeds; GetSettings hands it out as the folder the file
        /// went to.
        /// </summary>
        private string _folder = string.Empty;

        public FormExportImage()
            : base(Properties.Resources.FormExportImage_Title)
        {
            _txtFolder = AddRow(Properties.Resources.Dialog_Folder, new TextBox { Width = 280 });
            Button btnBrowse = AddRow(string.Empty, new Button { Text = Properties.Resources.Dialog_Browse, AutoSize = true });
            btnBrowse.Click += OnBrowseClick;
            _txtName = AddRow(Properties.Resources.FormExportImage_FileName, new TextBox { Width = 280 });
            _cboxType = AddRow(Properties.Resources.FormExportImage_Type, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            foreach (ImageType type in s_types)
            {
                // Each entry is the extension in capitals without its dot, e.g. ".jpg" becomes
                // JPG, in the same order as s_types.
                _cboxType.Items.Add(GetExtension(type).TrimStart('.').ToUpperInvariant());
            }
            _width = AddRow(Properties.Resources.Dialog_Width, Number(1, 100000));
            _height = AddRow(Properties.Resources.Dialog_Height, Number(1, 100000));
            _quality = AddRow(Properties.Resources.Dialog_JpegQuality, Number(1, 100));
            _btnOK.Text = Properties.Resources.FormExportImage_Export;
            // With None, clicking OK leaves the dialog open; OnExportClick closes it only after
            // the file is written.
            _btnOK.DialogResult = DialogResult.None;
            _btnOK.Click += OnExportClick;
        }

        public void Init(IPicBox picBox, IPicDocument picDoc, ImageProjectManager projectManager,
            CommonExportImageSettings commonSettings, ExportImageSettings data)
        {
            _picBox = picBox;
            _canvasSize = picBox.CanvasSize;
            // Folder precedence: the project manager's export folder, then the image path stored
            // with the document, then the common export folder, then the folder of the project
            // file unless it is a new file.
            string folder = projectManager.ActualExportImageFolder;
            if (string.IsNullOrEmpty(folder))
            {
                folder = string.IsNullOrEmpty(data.ImagePath) ? commonSettings.ExportFolder : data.ImagePath;
            }
            if (string.IsNullOrEmpty(folder) && !projectManager.IsNewFile)
            {
                folder = Path.GetDirectoryName(projectManager.FilePath);
            }
            _txtFolder.Text = folder ?? string.Empty;
            // A stored file name loses its extension; otherwise the name is the image name plus
            // the common appendix, e.g. "scan.png" with appendix "_out" gives "scan_out".
            string name = !string.IsNullOrEmpty(data.FileName) ? Path.GetFileNameWithoutExtension(data.FileName)
                : Path.GetFileNameWithoutExtension(projectManager.ImageName) + commonSettings.FileNameAppendix;
            _txtName.Text = name;
            int typeIndex = Array.IndexOf(s_types, data.ImageType);
            _cboxType.SelectedIndex = typeIndex >= 0 ? typeIndex : 0;
            // A non-positive stored width or height also falls back to the canvas size.
            bool keepSize = data.ResizeMode == ImageResizeMode.KeepOriginalSize || data.ImageResizeWidth <= 0 || data.ImageResizeHeight <= 0;
            _width.Value = Clamp(_width, keepSize ? _canvasSize.Width : data.ImageResizeWidth);
            _height.Value = Clamp(_height, keepSize ? _canvasSize.Height : data.ImageResizeHeight);
            _quality.Value = Clamp(_quality, data.JpegQuality);
        }

        /// <summary>
        /// The choices of the export, and the folder the file went to.
        /// </summary>
        public void GetSettings(ExportImageSettings data, out string folder)
        {
            folder = _folder;
            // Math.Max turns a SelectedIndex of -1 into 0, so PNG is used.
            data.ImageType = s_types[Math.Max(0, _cboxType.SelectedIndex)];
            data.SetImageFullFileName(Path.Combine(_txtFolder.Text.Trim(), _txtName.Text.Trim() + GetExtension(data.ImageType)));
            data.JpegQuality = (int)_quality.Value;
            // Example with an 800 x 600 canvas: 800 x 600 is stored as KeepOriginalSize with
            // zeros, while 1024 x 600 is stored as PixelSize 1024 x 600.
            if ((int)_width.Value == _canvasSize.Width && (int)_height.Value == _canvasSize.Height)
            {
                data.ResizeMode = ImageResizeMode.KeepOriginalSize;
                data.ImageResizeWidth = 0;
                data.ImageResizeHeight = 0;
            }
            else
            {
                data.ResizeMode = ImageResizeMode.PixelSize;
                data.ImageResizeWidth = (int)_width.Value;
                data.ImageResizeHeight = (int)_height.Value;
            }
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                _txtFolder.Text = UtilDialog.ChooseFolder(this, dlg, _txtFolder.Text);
            }
        }

        private void OnExportClick(object sender, EventArgs e)
        {
            // Starts as the raw name, so the message in the catch has a value even if the full
            // path was never built.
            string file = _txtName.Text;
            try
            {
                string name = _txtName.Text.Trim();
                if (string.IsNullOrEmpty(name))
                {
                    UtilMsgBox.ShowWarningMsg(Properties.Resources.FormExportImage_ErrorEmptyFileName);
                    return;
                }
                string folder = _txtFolder.Text.Trim();
                ImageType type = s_types[Math.Max(0, _cboxType.SelectedIndex)];
                file = Path.Combine(folder, name + GetExtension(type));
                // Any answer other than Yes to the overwrite question returns without writing and
                // keeps the dialog open.
                if (File.Exists(file) && UtilMsgBox.ShowConfirmMsg2(string.Format(Properties.Resources.FormExportImage_ConfirmOverwrite, file)) != DialogResult.Yes)
                {
                    return;
                }
                // An empty folder leaves a bare file name, and no directory is created for it.
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                IImageExporter exporter = SystemEnv.GetInstance().ImageExporter;
                using (new AutoWaitCursor())
                {
                    // A false result from the exporter is shown as a file access error, and the
                    // dialog stays open.
                    if (!exporter.ExportImageToFile(file, (int)_width.Value, (int)_height.Value, (int)_quality.Value))
                    {
                        UtilMsgBox.ShowErrorMsg(string.Format(Properties.Resources.FormExportImage_ErrorFileAccess, file));
                        return;
                    }
                }
                // Setting DialogResult on a modal form closes it; the folder is recorded only
                // here, after a successful write.
                _folder = folder;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(string.Format(Properties.Resources.FormExportImage_ErrorFileAccess, file), ex);
            }
        }

        private static string GetExtension(ImageType type)
        {
            switch (type)
            {
                case ImageType.Jpeg: return ".jpg";
                case ImageType.Bmp: return ".bmp";
                case ImageType.Gif: return ".gif";
                case ImageType.Tif: return ".tif";
                // Png and any other type not listed get ".png".
                default: return ".png";
            }
        }
    }
}
