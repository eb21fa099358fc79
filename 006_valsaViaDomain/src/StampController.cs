using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Configures the number and letter stamps: their shape, size, rotation and the value the
    /// next stamp starts from (with the second level of numbers for number stamps). The document's
    /// counters restart from the new values.
    /// </summary>
    internal class StampController
    {
        private readonly IWin32Window _owner;
        private readonly AppSettings _appSettings;
        private readonly IFileService _fileService;
        private readonly DialogFactory _dialogFactory;
        private readonly IGradientCollections _gradients;
        private readonly IDashCollections _dashCollections;
        private readonly IStyleItemCollection _lineArrowHeads;
        private readonly ILineStyleCollection _lineStyles;
        private readonly IPicBox _picBox;
        private readonly IPicDocument _picDoc;

        public StampController(IWin32Window owner, AppSettings appSettings, IFileService fileService, DialogFactory dialogFactory,
            IGradientCollections gradients, IDashCollections dashCollections, IStyleItemCollection lineArrowHeads,
            ILineStyleCollection lineStyles, IPicBox picBox, IPicDocument picDoc)
        {
            _owner = owner;
            _appSettings = appSettings;
            _fileService = fileService;
            _dialogFactory = dialogFactory;
            _gradients = gradients;
            _dashCollections = dashCollections;
            _lineArrowHeads = lineArrowHeads;
            _lineStyles = lineStyles;
            _picBox = picBox;
            _picDoc = picDoc;
        }

        public bool ConfigNumberStamps()
        {
            NumberStampSettings data = new NumberStampSettings();
            data.CopyFrom(_appSettings.NumberStampSettings);
            UCSecondLevelNumberSettings secondLevel = new UCSecondLevelNumberSettings();
            secondLevel.SetData(data.SecondLevelNumberSettings, _picDoc.NextNumberStampValue.SecondLevelNumber);
            NumericUpDown numStart = new NumericUpDown { Minimum = -1000000, Maximum = 1000000, Value = data.StartNumber };
            if (!ShowStampDialog(data, Properties.Resources.StampController_NumberStampsTitle, Properties.Resources.StampController_StartNumber, numStart, secondLevel))
            {
                return false;
            }
            int nextNumber;
            secondLevel.GetData(data.SecondLevelNumberSettings, out nextNumber);
            data.StartNumber = (int)numStart.Value;
            ApplyNumberStamps(data, nextNumber);
            return true;
        }

        /// <summary>
        /// Keeps the new settings (a new image starts from them) and restarts the open image's
        /// counter at the start number and the next second-level number.
        /// </summary>
        internal void ApplyNumberStamps(NumberStampSettings data, int nextNumber)
        {
            StampHelper.CheckStampShape(data);
            _appSettings.NumberStampSettings.CopyFrom(data);
            _picDoc.NextNumberStampValue = new NumberStampCounter(data.StartNumber, nextNumber);
        }

        public bool ConfigLetterStamps()
        {
            LetterStampSettings data = new LetterStampSettings();
            data.CopyFrom(_appSettings.LetterStampSettings);
            TextBox txtStart = new TextBox { MaxLength = 1, Text = data.StartChar.ToString(), Width = 40 };
            if (!ShowStampDialog(data, Properties.Resources.StampController_LetterStampsTitle, Properties.Resources.StampController_StartLetter, txtStart, null))
            {
                return false;
            }
            if (txtStart.Text.Length == 1 && char.IsLetter(txtStart.Text[0]))
            {
                data.StartChar = txtStart.Text[0];
            }
            StampHelper.CheckStampShape(data);
            _appSettings.LetterStampSettings.CopyFrom(data);
            _picDoc.NextLetterStampValue = data.StartChar;
            return true;
        }

        /// <summary>
        /// The stamp dialog: shape type, width, height, rotation, the start value control and an
        /// optional extra control. The common values are written into data on OK.
        /// </summary>
        private bool ShowStampDialog(StampSettings data, string title, string startLabel, Control startControl, Control extra)
        {
            using (Form frm = new Form())
            {
                ComboBox cboxShape = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
                foreach (StampShapeType type in new[] { StampShapeType.Circle, StampShapeType.Square,
                    StampShapeType.RoundCornerSquare, StampShapeType.Diamond })
                {
                    cboxShape.Items.Add(type);
                }
                cboxShape.SelectedItem = data.ShapeType;
                NumericUpDown numWidth = new NumericUpDown { Minimum = 1, Maximum = 1000, DecimalPlaces = 1, Value = (decimal)Math.Max(1, data.Width) };
                NumericUpDown numHeight = new NumericUpDown { Minimum = 1, Maximum = 1000, DecimalPlaces = 1, Value = (decimal)Math.Max(1, data.Height) };
                NumericUpDown numRotation = new NumericUpDown { Minimum = -360, Maximum = 360, DecimalPlaces = 1, Value = (decimal)data.Rotation };
                TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
                AddRow(table, Properties.Resources.StampController_Shape, cboxShape);
                AddRow(table, Properties.Resources.Dialog_Width, numWidth);
                AddRow(table, Properties.Resources.Dialog_Height, numHeight);
                AddRow(table, Properties.Resources.Dialog_Rotation, numRotation);
                AddRow(table, startLabel, startControl);
                if (extra != null)
                {
                    table.Controls.Add(extra);
                    table.SetColumnSpan(extra, 2);
                }
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                Button cancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                frm.Controls.Add(table);
                frm.Controls.Add(buttons);
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                frm.Text = title;
                frm.AutoSize = true;
                frm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;
                if (frm.ShowDialog(_owner) != DialogResult.OK)
                {
                    return false;
                }
                data.ShapeType = (StampShapeType)cboxShape.SelectedItem;
                data.Width = (double)numWidth.Value;
                data.Height = (double)numHeight.Value;
                data.Rotation = (double)numRotation.Value;
                return true;
            }
        }

        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }
    }
}
