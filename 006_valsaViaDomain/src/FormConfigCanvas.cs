/*
 * Edits a CanvasSettings in a modal dialog. UpdateWithData keeps a copy of the given settings and
 * fills four number boxes, the colour button and the transparency check box. CollectData rebuilds
 * settings from that copy plus the controls, and IsDirty compares such a rebuilt copy with the
 * kept one, so UpdateWithData has to run before either of them. Init only stores the picture box
 * and the document.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The canvas of the image: its box (position relative to the image and size, in pixels) and
    /// its background colour or transparency.
    /// </summary>
    public class FormConfigCanvas : Form
    {
        private readonly NumericUpDown _numLeft = new NumericUpDown();
        private readonly NumericUpDown _numTop = new NumericUpDown();
        private readonly NumericUpDown _numWidth = new NumericUpDown();
        private readonly NumericUpDown _numHeight = new NumericUpDown();
        private readonly Button _btnColor = new Button();
        private readonly CheckBox _cboxTransparent = new CheckBox();
        private readonly Button _btnOK = new Button();
        private readonly Button _btnCancel = new Button();
        /// <summary>
        /// Copy taken by UpdateWithData. CollectData starts from it, so settings this dialog has no
        /// control for keep their given values.
        /// </summary>
        private readonly CanvasSettings _original = new CanvasSettings();
        private IPicBox _picBox;
        private IPicDocument _picDoc;
        private Color _backColor;

        public FormConfigCanvas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left and top may go down to -100000, while width and height start at 1. Rows are 28
        /// pixels apart.
        /// </summary>
        private void InitializeComponent()
        {
            NumericUpDown[] nums = { _numLeft, _numTop, _numWidth, _numHeight };
            string[] labels = { Properties.Resources.FormConfigCanvas_Left, Properties.Resources.FormConfigCanvas_Top, Properties.Resources.Dialog_Width, Properties.Resources.Dialog_Height };
            for (int i = 0; i < nums.Length; i++)
            {
                nums[i].Minimum = i < 2 ? -100000 : 1;
                nums[i].Maximum = 100000;
                nums[i].Location = new Point(100, 10 + i * 28);
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 12 + i * 28), AutoSize = true });
                Controls.Add(nums[i]);
            }
            Controls.Add(new Label { Text = Properties.Resources.FormConfigCanvas_Background, Location = new Point(12, 128), AutoSize = true });
            _btnColor.Location = new Point(100, 124);
            _btnColor.Width = 60;
            _btnColor.Click += OnColorClick;
            _cboxTransparent.Text = Properties.Resources.Dialog_Transparent;
            _cboxTransparent.Location = new Point(170, 128);
            _cboxTransparent.AutoSize = true;
            _btnOK.Text = Properties.Resources.Dialog_OK;
            _btnOK.DialogResult = DialogResult.OK;
            _btnOK.Location = new Point(110, 164);
            _btnCancel.Text = Properties.Resources.Dialog_Cancel;
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Location = new Point(191, 164);
            Controls.AddRange(new Control[] { _btnColor, _cboxTransparent, _btnOK, _btnCancel });
            AcceptButton = _btnOK;
            CancelButton = _btnCancel;
            ClientSize = new Size(280, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Properties.Resources.FormConfigCanvas_Title;
        }

        public void Init(IPicBox picBox, IPicDocument picDoc)
        {
            _picBox = picBox;
            _picDoc = picDoc;
        }

        public void UpdateWithData(CanvasSettings data)
        {
            _original.CopyFrom(data);
            Rectangle box = data.Box;
            _numLeft.Value = box.X;
            _numTop.Value = box.Y;
            // The width and height boxes have a minimum of 1, and NumericUpDown throws on a value
            // below it, so a zero or negative size shows as 1.
            _numWidth.Value = Math.Max(1, box.Width);
            _numHeight.Value = Math.Max(1, box.Height);
            _backColor = SimpleColor.ToDotNetColor(data.BackColor);
            _btnColor.BackColor = _backColor;
            _cboxTransparent.Checked = data.IsTransparent;
        }

        public void CollectData(CanvasSettings data)
        {
            data.CopyFrom(_original);
            // The decimal values are cast to int. The boxes keep the default of no decimal places,
            // so the cast drops nothing.
            data.SetSize((int)_numLeft.Value, (int)_numTop.Value, (int)_numWidth.Value, (int)_numHeight.Value);
            data.BackColor = SimpleColor.FromDotNetColor(_backColor);
            // Assigning IsTransparent true clears the colour, so it is only set when chosen.
            if (_cboxTransparent.Checked)
            {
                data.IsTransparent = true;
            }
        }

        /// <summary>
        /// True when the dialog's values differ from the canvas it was given.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                CanvasSettings data = new CanvasSettings();
                CollectData(data);
                // Colours are compared by ARGB because Color equality also compares names, so a
                // named colour and the same unnamed ARGB value would count as a change.
                return data.Box != _original.Box || data.IsTransparent != _original.IsTransparent
                    || SimpleColor.ToDotNetColor(data.BackColor).ToArgb() != SimpleColor.ToDotNetColor(_original.BackColor).ToArgb();
            }
        }

        private void OnColorClick(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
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
