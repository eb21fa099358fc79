/*
 * PromptNewImage opens FormNewImage seeded from the shared NewImageSettings. After OK it either
 * takes the clipboard image or has the form write its values back into those settings and builds a
 * blank bitmap from them with CreateNewImage. The form turns a chosen page size into pixels
 * through GetPixelSize and keeps every width and height inside the NumericUpDown limits. Both
 * paths get their CanvasSettings from one helper.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Makes a new image: the new-image dialog asks for its size (or a page size), background
    /// colour or transparency, or takes the image on the clipboard; the chosen size and colours
    /// are kept in the new-image settings for next time.
    /// </summary>
    internal class NewImageController
    {
        /// <summary>
        /// Resolution a page size (in inches) is turned into pixels with.
        /// </summary>
        public const int PageSizeDpi = 96;

        /// <summary>
        /// Read to seed the dialog and written by the form's GetData after OK.
        /// </summary>
        private readonly NewImageSettings _settings;
        private readonly PageSizes _pageSizes;
        private readonly GeneralSettings _generalSettings;

        public NewImageController(NewImageSettings settings, PageSizes pageSizes, GeneralSettings generalSettings)
        {
            _settings = settings;
            _pageSizes = pageSizes;
            _generalSettings = generalSettings;
        }

        /// <summary>
        /// Shows the dialog; image is null when it was cancelled. A blank image comes with the
        /// canvas settings of its size and background.
        /// </summary>
        public void PromptNewImage(out Image image, out bool isBlankImage, out CanvasSettings canvasSettings)
        {
            // All outputs are reset first, so every early return (cancel, empty clipboard) leaves
            // image null, isBlankImage false and canvasSettings null.
            image = null;
            isBlankImage = false;
            canvasSettings = null;
            using (FormNewImage frm = new FormNewImage(_settings, _pageSizes))
            {
                if (frm.ShowDialog(SystemEnv.GetInstance().MainForm as IWin32Window) != DialogResult.OK)
                {
                    return;
                }
                // The clipboard path returns before GetData, so the stored settings stay unchanged
                // and isBlankImage stays false.
                if (frm.FromClipboard)
                {
                    // Checked again because the clipboard can change while the dialog is open,
                    // after the radio button was enabled.
                    image = Clipboard.ContainsImage() ? Clipboard.GetImage() : null;
                    if (image == null)
                    {
                        UtilMsgBox.ShowWarningMsg(Properties.Resources.FormNewImage_NoCBImage);
                        return;
                    }
                    // A clipboard image gets an opaque white canvas of its own size.
                    canvasSettings = CreateCanvasSettings(image.Width, image.Height, Color.White, false);
                    return;
                }
                // Written into the settings before the form is disposed; CreateNewImage then reads
                // them after the using block.
                frm.GetData(_settings);
            }
            image = CreateNewImage(_settings, out canvasSettings);
            isBlankImage = image != null;
        }

        /// <summary>
        /// A blank image of the settings' size, filled with their background colour (transparent
        /// when asked), with its canvas settings.
        /// </summary>
        public static Bitmap CreateNewImage(NewImageSettings settings, out CanvasSettings canvasSettings)
        {
            bool transparent = settings.IsTransparentBackground;
            // With transparency the background colour is ignored and Color.Transparent fills both
            // the bitmap and the canvas settings.
            Color backColor = transparent ? Color.Transparent : SimpleColor.ToDotNetColor(settings.BackgroundColor);
            canvasSettings = CreateCanvasSettings(settings.ImageWidth, settings.ImageHeight, backColor, transparent);
            return UtilImage.CreateBlankImage(settings.ImageWidth, settings.ImageHeight, backColor);
        }

        private static CanvasSettings CreateCanvasSettings(int width, int height, Color backColor, bool transparent)
        {
            CanvasSettings canvas = new CanvasSettings();
            canvas.SetSize(width, height);
            canvas.BackColor = SimpleColor.FromDotNetColor(backColor);
            // Assigning IsTransparent always clears the colour, so it is only set for a
            // transparent canvas.
            if (transparent)
            {
                canvas.IsTransparent = true;
            }
            return canvas;
        }

        /// <summary>
        /// The pixel size of a page size (inches) at PageSizeDpi.
        /// </summary>
        public static Size GetPixelSize(PageSize pageSize)
        {
            // Math.Round rounds each side to the nearest pixel, e.g. 8.27 x 11.69 inches give
            // 793.92 x 1122.24, so 794 x 1122.
            return new Size((int)Math.Round(pageSize.Width * PageSizeDpi), (int)Math.Round(pageSize.Height * PageSizeDpi));
        }
    }

    /// <summary>
    /// The new-image dialog: width and height (or a page size), background colour or
    /// transparency, or the image on the clipboard.
    /// </summary>
    internal class FormNewImage : Form
    {
        private readonly PageSizes _pageSizes;
        private readonly RadioButton _rbtnBlank = new RadioButton();
        private readonly RadioButton _rbtnClipboard = new RadioButton();
        private readonly ComboBox _cboxPageSize = new ComboBox();
        private readonly NumericUpDown _numWidth = new NumericUpDown();
        private readonly NumericUpDown _numHeight = new NumericUpDown();
        private readonly Button _btnColor = new Button();
        private readonly CheckBox _cboxTransparent = new CheckBox();
        private readonly Button _btnOK = new Button();
        private readonly Button _btnCancel = new Button();
        /// <summary>
        /// The colour chosen so far; the button only shows it, and GetData reads it from here.
        /// </summary>
        private Color _backColor;

        public FormNewImage(NewImageSettings settings, PageSizes pageSizes)
        {
            _pageSizes = pageSizes;
            InitializeComponent();
            // InitializeComponent must run first to set Minimum and Maximum; the stored size is
            // clamped because setting Value outside that range throws ArgumentOutOfRangeException.
            _numWidth.Value = Math.Max(_numWidth.Minimum, Math.Min(_numWidth.Maximum, settings.ImageWidth));
            _numHeight.Value = Math.Max(_numHeight.Minimum, Math.Min(_numHeight.Maximum, settings.ImageHeight));
            _backColor = SimpleColor.ToDotNetColor(settings.BackgroundColor);
            _btnColor.BackColor = _backColor;
            _cboxTransparent.Checked = settings.IsTransparentBackground;
            // The clipboard option can only be chosen when an image was on the clipboard when the
            // form was built.
            _rbtnClipboard.Enabled = Clipboard.ContainsImage();
        }

        /// <summary>
        /// The page-size list starts with an empty entry meaning no page size, and a null list
        /// leaves only that entry; both radio buttons sit directly on the form, so checking one
        /// unchecks the other.
        /// </summary>
        private void InitializeComponent()
        {
            _rbtnBlank.Text = Properties.Resources.FormNewImage_BlankImage;
            _rbtnBlank.Checked = true;
            _rbtnBlank.Location = new Point(12, 10);
            _rbtnBlank.AutoSize = true;
            _rbtnClipboard.Text = Properties.Resources.FormNewImage_ClipboardImage;
            _rbtnClipboard.Location = new Point(12, 178);
            _rbtnClipboard.AutoSize = true;
            _cboxPageSize.DropDownStyle = ComboBoxStyle.DropDownList;
            _cboxPageSize.Location = new Point(130, 36);
            _cboxPageSize.Width = 150;
            _cboxPageSize.Items.Add(string.Empty);
            if (_pageSizes != null)
            {
                foreach (PageSize size in _pageSizes)
                {
                    _cboxPageSize.Items.Add(size);
                }
            }
            _cboxPageSize.SelectedIndexChanged += OnPageSizeChanged;
            _numWidth.Minimum = NewImageSettings.MinImageSize;
            _numWidth.Maximum = NewImageSettings.MaxImageSize;
            _numWidth.Location = new Point(130, 66);
            _numHeight.Minimum = NewImageSettings.MinImageSize;
            _numHeight.Maximum = NewImageSettings.MaxImageSize;
            _numHeight.Location = new Point(130, 96);
            _btnColor.Location = new Point(130, 124);
            _btnColor.Width = 60;
            _btnColor.Click += OnColorClick;
            _cboxTransparent.Text = Properties.Resources.Dialog_Transparent;
            _cboxTransparent.Location = new Point(200, 128);
            _cboxTransparent.AutoSize = true;
            _btnOK.Text = Properties.Resources.Dialog_OK;
            _btnOK.DialogResult = DialogResult.OK;
            _btnOK.Location = new Point(124, 210);
            _btnCancel.Text = Properties.Resources.Dialog_Cancel;
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Location = new Point(205, 210);
            Controls.Add(new Label { Text = Properties.Resources.FormNewImage_PageSize, Location = new Point(30, 39), AutoSize = true });
            Controls.Add(new Label { Text = Properties.Resources.Dialog_WidthPixels, Location = new Point(30, 68), AutoSize = true });
            Controls.Add(new Label { Text = Properties.Resources.Dialog_HeightPixels, Location = new Point(30, 98), AutoSize = true });
            Controls.Add(new Label { Text = Properties.Resources.FormNewImage_BackgroundColor, Location = new Point(30, 128), AutoSize = true });
            Controls.AddRange(new Control[] { _rbtnBlank, _cboxPageSize, _numWidth, _numHeight, _btnColor, _cboxTransparent, _rbtnClipboard, _btnOK, _btnCancel });
            AcceptButton = _btnOK;
            CancelButton = _btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(296, 246);
            Text = Properties.Resources.FormNewImage_Title;
        }

        public bool FromClipboard
        {
            get { return _rbtnClipboard.Checked; }
        }

        /// <summary>
        /// Colour and transparency are stored separately, so the colour survives while the
        /// background is transparent.
        /// </summary>
        public void GetData(NewImageSettings settings)
        {
            settings.ImageWidth = (int)_numWidth.Value;
            settings.ImageHeight = (int)_numHeight.Value;
            settings.BackgroundColor = SimpleColor.FromDotNetColor(_backColor);
            settings.IsTransparentBackground = _cboxTransparent.Checked;
        }

        private void OnPageSizeChanged(object sender, EventArgs e)
        {
            // The empty first entry is not a PageSize, so choosing it leaves width and height as
            // they are.
            PageSize size = _cboxPageSize.SelectedItem as PageSize;
            if (size != null)
            {
                Size pixels = NewImageController.GetPixelSize(size);
                // Clamped like the constructor values, since a large page may exceed MaxImageSize
                // in pixels.
                _numWidth.Value = Math.Max(_numWidth.Minimum, Math.Min(_numWidth.Maximum, pixels.Width));
                _numHeight.Value = Math.Max(_numHeight.Minimum, Math.Min(_numHeight.Maximum, pixels.Height));
            }
        }

        private void OnColorClick(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                // The picker opens on the current colour; cancelling it keeps that colour.
                dlg.Color = _backColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _backColor = dlg.Color;
                    _btnColor.BackColor = _backColor;
                }
            }
        }
    }
}
