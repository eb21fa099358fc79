using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// A small dialog laid out as rows of a label and a control above OK and Cancel; the
    /// dialogs of single settings build on it.
    /// </summary>
    internal class SettingsDialogBase : Form
    {
        private readonly TableLayoutPanel _table;
        private readonly FlowLayoutPanel _buttons;
        protected readonly Button _btnOK;
        protected readonly Button _btnCancel;

        public SettingsDialogBase(string title)
        {
            _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(4) };
            _btnCancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel };
            _btnOK = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK };
            _buttons.Controls.Add(_btnCancel);
            _buttons.Controls.Add(_btnOK);
            Controls.Add(_table);
            Controls.Add(_buttons);
            AcceptButton = _btnOK;
            CancelButton = _btnCancel;
            Text = title;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            MinimumSize = new Size(320, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }

        protected T AddRow<T>(string label, T control) where T : Control
        {
            _table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            // A slider comes in the holder that shows its value beside it (see Slider).
            Control cell = control.Parent ?? control;
            cell.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            _table.Controls.Add(cell);
            return control;
        }

        protected T AddWide<T>(T control) where T : Control
        {
            // Mono's TableLayoutPanel leaves a control spanning two columns out of the table's width
            // (the dialog shrank to a sliver), so a wide control takes the second cell of its own row.
            _table.Controls.Add(new Label { AutoSize = true });
            _table.Controls.Add(control);
            return control;
        }

        protected static NumericUpDown Number(decimal min, decimal max, int decimals = 0)
        {
            return new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = decimals, Width = 100 };
        }

        protected static decimal Clamp(NumericUpDown num, double value)
        {
            return UtilUI.ClampToRange(num, value);
        }

        /// <summary>
        /// A slider with its value shown beside it.
        /// </summary>
        protected static TrackBar Slider(int min, int max)
        {
            TrackBar slider = new TrackBar { Minimum = min, Maximum = max, TickFrequency = Math.Max(1, (max - min) / 10), Width = 240 };
            Label value = new Label { Text = slider.Value.ToString(), AutoSize = true, MinimumSize = new Size(36, 0), Anchor = AnchorStyles.Left };
            slider.ValueChanged += (s, e) => value.Text = slider.Value.ToString();
            FlowLayoutPanel holder = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
            holder.Controls.Add(slider);
            holder.Controls.Add(value);
            return slider;
        }
    }
}
