/*
 * A fixed-layout dialog for the width, height and JPEG quality of an exported image, with an
 * option to keep the canvas proportions. SetData takes the canvas size and fills the fields. While
 * the keep-ratio box is checked, changing the width or height recomputes the other from the canvas
 * ratio. The _changedByCode flag is set during SetData and during each recomputation, so these
 * handlers ignore changes the code makes itself. GetData writes the fields back and stores a size
 * equal to the canvas as keep-original-size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Options of an exported image: its size (kept in proportion to the canvas when asked) and
    /// the JPEG quality.
    /// </summary>
    public class FormExportImageOptions : Form
    {
        private NumericUpDown _numWidth;
        private NumericUpDown _numHeight;
        private NumericUpDown _numQuality;
        private CheckBox _cboxKeepRatio;
        private Button _btnOK;
        private Button _btnCancel;
        private Size _canvasSize;
        /// <summary>
        /// Without it, setting the height from the width would fire OnHeightChanged, which would
        /// set the width back and round both again.
        /// </summary>
        private bool _changedByCode;

        public FormExportImageOptions()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            _numWidth = new NumericUpDown { Minimum = 1, Maximum = 100000, Location = new Point(120, 12), Width = 90 };
            _numHeight = new NumericUpDown { Minimum = 1, Maximum = 100000, Location = new Point(120, 42), Width = 90 };
            _cboxKeepRatio = new CheckBox { Text = Properties.Resources.FormExportImageOptions_KeepAspectRatio, Checked = true, Location = new Point(12, 72), AutoSize = true };
            _numQuality = new NumericUpDown { Minimum = 1, Maximum = 100, Location = new Point(120, 100), Width = 90 };
            _btnOK = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK, Location = new Point(54, 140) };
            _btnCancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(135, 140) };
            Controls.Add(new Label { Text = Properties.Resources.Dialog_WidthPixels, Location = new Point(12, 14), AutoSize = true });
            Controls.Add(new Label { Text = Properties.Resources.Dialog_HeightPixels, Location = new Point(12, 44), AutoSize = true });
            Controls.Add(new Label { Text = Properties.Resources.Dialog_JpegQuality, Location = new Point(12, 102), AutoSize = true });
            Controls.AddRange(new Control[] { _numWidth, _numHeight, _cboxKeepRatio, _numQuality, _btnOK, _btnCancel });
            _numWidth.ValueChanged += OnWidthChanged;
            _numHeight.ValueChanged += OnHeightChanged;
            AcceptButton = _btnOK;
            CancelButton = _btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(230, 176);
            Text = Properties.Resources.FormExportImageOptions_Title;
        }

        /// <summary>
        /// A size of 0 in the settings means the canvas size.
        /// </summary>
        public void SetData(Size canvasSize, ExportImageSettings data)
        {
            _canvasSize = canvasSize;
            _changedByCode = true;
            try
            {
                _numWidth.Value = Clamp(data.ImageResizeWidth > 0 ? data.ImageResizeWidth : canvasSize.Width, _numWidth);
                _numHeight.Value = Clamp(data.ImageResizeHeight > 0 ? data.ImageResizeHeight : canvasSize.Height, _numHeight);
                _numQuality.Value = Clamp(data.JpegQuality, _numQuality);
            }
            finally
            {
                _changedByCode = false;
            }
        }

        /// <summary>
        /// The canvas size itself is stored as "keep the original size".
        /// </summary>
        public void GetData(ExportImageSettings data)
        {
            int width = (int)_numWidth.Value;
            int height = (int)_numHeight.Value;
            data.JpegQuality = (int)_numQuality.Value;
            if (width == _canvasSize.Width && height == _canvasSize.Height)
            {
                data.ResizeMode = ImageResizeMode.KeepOriginalSize;
                data.ImageResizeWidth = 0;
                data.ImageResizeHeight = 0;
            }
            else
            {
                data.ResizeMode = ImageResizeMode.PixelSize;
                data.ImageResizeWidth = width;
                data.ImageResizeHeight = height;
            }
        }

        private static decimal Clamp(int value, NumericUpDown num)
        {
            // NumericUpDown.Value rejects values outside Minimum to Maximum, so values are pulled
            // into range first: e.g. 0 becomes 1 and 200000 becomes 100000 for the size fields.
            return Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        private void OnWidthChanged(object sender, EventArgs e)
        {
            // A zero canvas width would make the ratio a division by zero.
            if (_changedByCode || !_cboxKeepRatio.Checked || _canvasSize.Width <= 0)
            {
                return;
            }
            _changedByCode = true;
            try
            {
                // Example: an 800 x 600 canvas and a width of 400 give a height of round(400 * 600
                // / 800) = 300.
                _numHeight.Value = Clamp((int)Math.Round((double)_numWidth.Value * _canvasSize.Height / _canvasSize.Width), _numHeight);
            }
            finally
            {
                _changedByCode = false;
            }
        }

        private void OnHeightChanged(object sender, EventArgs e)
        {
            if (_changedByCode || !_cboxKeepRatio.Checked || _canvasSize.Height <= 0)
            {
                return;
            }
            _changedByCode = true;
            try
            {
                // The same ratio the other way: a height of 300 on an 800 x 600 canvas gives a
                // width of 400.
                _numWidth.Value = Clamp((int)Math.Round((double)_numHeight.Value * _canvasSize.Width / _canvasSize.Height), _numWidth);
            }
            finally
            {
                _changedByCode = false;
            }
        }
    }
}
