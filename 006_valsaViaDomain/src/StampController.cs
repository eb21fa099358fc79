/*
 * Builds the stamp dialogs in code and turns their results into the program settings and the open
 * document's counters. ConfigNumberStamps and ConfigLetterStamps each edit a copy of the stored
 * settings, add their own start-value controls and pass them to ShowStampDialog. ShowStampDialog
 * handles the parts both dialogs share and writes them into the copy only on OK. Only after OK
 * does the copy replace the stored settings and restart the document's next stamp value; Cancel
 * leaves both untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Configures the number and letter stamps: their shape, size, rotation, look (fill, line and
    /// text effect) and the value the next stamp starts from (with the second level of numbers for
    /// number stamps, the end letter for letter stamps). The document's counters restart from the
    /// new values.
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
            // Works on a copy, so anything the dialog changes, including a custom shape picked
            // before Cancel, is dropped unless OK is pressed.
            NumberStampSettings data = new NumberStampSettings();
            data.CopyFrom(_appSettings.NumberStampSettings);
            UCSecondLevelNumberSettings secondLevel = new UCSecondLevelNumberSettings();
            // The second-level control starts from the document's current second-level number, not
            // from a stored setting.
            secondLevel.SetData(data.SecondLevelNumberSettings, _picDoc.NextNumberStampValue.SecondLevelNumber);
            // The control limits the start number to plus or minus one million.
            NumericUpDown numStart = new NumericUpDown { Minimum = -1000000, Maximum = 1000000, Value = data.StartNumber };
            if (!ShowStampDialog(data, Properties.Resources.StampController_NumberStampsTitle, Properties.Resources.StampController_StartNumber, numStart, secondLevel, null))
            {
                return false;
            }
            int nextNumber;
            // Returns the second-level settings and the second-level number the counter should
            // continue from.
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
            // The stamp shape is checked before the settings are stored and the counter is
            // restarted.
            StampHelper.CheckStampShape(data);
            _appSettings.NumberStampSettings.CopyFrom(data);
            // A fresh counter replaces the document's counter, so the next number stamp uses the
            // new start.
            _picDoc.NextNumberStampValue = new NumberStampCounter(data.StartNumber, nextNumber);
        }

        public bool ConfigLetterStamps()
        {
            LetterStampSettings data = new LetterStampSettings();
            data.CopyFrom(_appSettings.LetterStampSettings);
            // MaxLength 1 keeps each box to one character; an empty box is still caught by
            // CheckLetterRange.
            TextBox txtStart = new TextBox { MaxLength = 1, Text = data.StartChar.ToString(), Width = 40 };
            TextBox txtEnd = new TextBox { MaxLength = 1, Text = data.EndChar.ToString(), Width = 40 };
            // The end letter box stands beside the start letter box.
            FlowLayoutPanel letters = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            letters.Controls.Add(txtStart);
            letters.Controls.Add(new Label { Text = Properties.Resources.StampController_EndLetter, AutoSize = true, Margin = new Padding(8, 6, 3, 0) });
            letters.Controls.Add(txtEnd);
            // The check runs when OK is clicked and keeps the dialog open until the range is
            // valid.
            if (!ShowStampDialog(data, Properties.Resources.StampController_LetterStampsTitle, Properties.Resources.StampController_StartLetter, letters, null,
                () => CheckLetterRange(txtStart.Text, txtEnd.Text)))
            {
                return false;
            }
            // Index 0 is safe here because the check passed, so each box holds exactly one letter.
            data.StartChar = txtStart.Text[0];
            data.EndChar = txtEnd.Text[0];
            StampHelper.CheckStampShape(data);
            _appSettings.LetterStampSettings.CopyFrom(data);
            // The next letter stamp on the open image restarts at the start letter.
            _picDoc.NextLetterStampValue = data.StartChar;
            return true;
        }

        /// <summary>
        /// The letter stamps run from the start letter to the end letter: each is one letter, both
        /// of one case, and the start comes before the end. Null when the range is valid, else the
        /// message saying what is wrong.
        /// </summary>
        internal static string CheckLetterRange(string start, string end)
        {
            // Null, empty or longer text, or a non-letter, fails before the two letters are
            // compared.
            if (start == null || start.Length != 1 || !char.IsLetter(start[0]))
            {
                return Properties.Resources.FormConfigLetterStamps_ErrInvalidStartLetter;
            }
            if (end == null || end.Length != 1 || !char.IsLetter(end[0]))
            {
                return Properties.Resources.FormConfigLetterStamps_ErrInvalidStopLetter;
            }
            // Letters compare by character code. For example, a to e passes, while e to a, a to a
            // and a to E fail with the order message.
            if (start[0] >= end[0] || char.IsUpper(start[0]) != char.IsUpper(end[0]))
            {
                return Properties.Resources.FormConfigLetterStamps_ErrOrder;
            }
            return null;
        }

        /// <summary>
        /// The stamp dialog: shape type (a custom shape is chosen from the image's active layer),
        /// width, height, rotation, the start value control, an optional extra control and the
        /// stamp's fill, line and text effect. OK closes it only when check (if any) gives no
        /// message. The common values are written into data on OK.
        /// </summary>
        private bool ShowStampDialog(StampSettings data, string title, string startLabel, Control startControl, Control extra, Func<string> check)
        {
            using (Form frm = new Form())
            {
                // Only these five shape types can be picked in the dialog.
                StampShapeType[] types = { StampShapeType.Circle, StampShapeType.Square,
                    StampShapeType.RoundCornerSquare, StampShapeType.Diamond, StampShapeType.Custom };
                ComboBox cboxShape = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
                cboxShape.Items.AddRange(new object[] { Properties.Resources.FormConfigNumberStamps_Circle,
                    Properties.Resources.FormConfigNumberStamps_Rectangle, Properties.Resources.FormConfigNumberStamps_RoundedRectangle,
                    Properties.Resources.FormConfigNumberStamps_Diamond, Properties.Resources.FormConfigNumberStamps_Custom });
                // The types array is in the same order as the combo items, so an index maps
                // straight between them. A type that is not listed gives index -1 and is shown as
                // the first item.
                cboxShape.SelectedIndex = Math.Max(0, Array.IndexOf(types, data.ShapeType));
                // Values under 1 are raised to the control's minimum before they are assigned.
                NumericUpDown numWidth = new NumericUpDown { Minimum = 1, Maximum = 1000, DecimalPlaces = 1, Value = (decimal)Math.Max(1, data.Width) };
                NumericUpDown numHeight = new NumericUpDown { Minimum = 1, Maximum = 1000, DecimalPlaces = 1, Value = (decimal)Math.Max(1, data.Height) };
                NumericUpDown numRotation = new NumericUpDown { Minimum = -360, Maximum = 360, DecimalPlaces = 1, Value = (decimal)data.Rotation };
                TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
                AddRow(table, Properties.Resources.StampController_Shape, cboxShape);
                AddRow(table, Properties.Resources.Dialog_Width, numWidth);
                AddRow(table, Properties.Resources.Dialog_Height, numHeight);
                AddRow(table, Properties.Resources.Dialog_Rotation, numRotation);
                AddRow(table, startLabel, startControl);
                // The extra control spans both columns of the grid, below the start-value row.
                if (extra != null)
                {
                    table.Controls.Add(extra);
                    table.SetColumnSpan(extra, 2);
                }
                // The stamp's look, as the Shape Properties dialog shows it.
                StyleSettings style = data.ShapeProperties.StyleSettings;
                UCFillSettings fill = new UCFillSettings { Dock = DockStyle.Fill };
                fill.Init(_fileService, _gradients);
                UCLineSettings line = new UCLineSettings { Dock = DockStyle.Fill };
                line.Init(_dialogFactory, _picDoc, _dashCollections, _lineArrowHeads, _lineStyles);
                UCTextEffectSettings textEffect = new UCTextEffectSettings { Dock = DockStyle.Fill };
                textEffect.Init(_fileService, _gradients, _dashCollections);
                SetLook(style, fill, line, textEffect);
                // The tab area has a fixed size, and the form grows around it.
                TabControl tabs = new TabControl { Size = new Size(700, 600) };
                AddTab(tabs, Controls.Properties.Resources.FillSettingsControl_Title, fill);
                AddTab(tabs, Controls.Properties.Resources.LineSettingsControl_Title, line);
                AddTab(tabs, Properties.Resources.StampController_TextEffect, textEffect);
                // Remembers the last committed choice, so a failed custom pick can fall back to
                // it.
                int shapeIndex = cboxShape.SelectedIndex;
                cboxShape.SelectionChangeCommitted += (sender, e) =>
                {
                    // SelectionChangeCommitted fires only for user changes, so the reset below
                    // does not re-enter this handler.
                    if (types[cboxShape.SelectedIndex] == StampShapeType.Custom)
                    {
                        // The shape chooser is owned by the stamp dialog, not by the main window.
                        IShape shape = ChooseShape(frm);
                        if (shape == null)
                        {
                            // When nothing is chosen, the combo returns to the previous type and
                            // data keeps its old shape.
                            cboxShape.SelectedIndex = shapeIndex;
                            return;
                        }
                        // The stamp keeps a copy of the chosen shape, with its look.
                        data.ReleaseResources();
                        data.Shape = ((ICloneable)shape).Clone() as IShape;
                        ShapeHelper.GetShapeProperties(data.Shape, data.ShapeProperties);
                        SetLook(style, fill, line, textEffect);
                    }
                    shapeIndex = cboxShape.SelectedIndex;
                };
                // Two columns: the field grid on the left and the look tabs on the right.
                TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2 };
                panel.Controls.Add(table);
                panel.Controls.Add(tabs);
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                Button cancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel };
                // OK has no DialogResult of its own. Its handler sets the form's result only when
                // check gives no message, so an invalid entry leaves the dialog open after the
                // warning.
                Button ok = new Button { Text = Properties.Resources.Dialog_OK };
                ok.Click += (sender, e) =>
                {
                    string error = check == null ? null : check();
                    if (error != null)
                    {
                        UtilMsgBox.ShowWarningMsg(error);
                        return;
                    }
                    frm.DialogResult = DialogResult.OK;
                };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                frm.Controls.Add(panel);
                frm.Controls.Add(buttons);
                // Enter and Escape go through the same buttons, so Enter also runs the check.
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                frm.Text = title;
                // The form sizes itself to its panels, and the user cannot resize it.
                frm.AutoSize = true;
                frm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;
                // Cancel, Escape or closing the window returns false and leaves data's size,
                // rotation and look fields untouched.
                if (frm.ShowDialog(_owner) != DialogResult.OK)
                {
                    return false;
                }
                // Values are written into data only here, after OK; the combo index maps back
                // through the types array.
                data.ShapeType = types[cboxShape.SelectedIndex];
                data.Width = (double)numWidth.Value;
                data.Height = (double)numHeight.Value;
                data.Rotation = (double)numRotation.Value;
                // The edited look goes back into the style object taken from data's shape
                // properties.
                fill.GetData(style.FillSettings);
                line.CollectData();
                line.GetSettingsData(style.LineSettings);
                textEffect.GetData(style.TextEffect);
                return true;
            }
        }

        /// <summary>
        /// A shape of the open image's active layer, chosen in the factory's dialog; null, after a
        /// warning when the layer has no shape, if none is chosen.
        /// </summary>
        private IShape ChooseShape(IWin32Window owner)
        {
            // With no document, or an empty active layer, the user is warned and no dialog is
            // shown.
            if (_picDoc == null || _picDoc.ActiveLayerShapeCount <= 0)
            {
                UtilMsgBox.ShowWarningMsg(Properties.Resources.FormConfigNumberStamps_WarningNoShape);
                return null;
            }
            // The dialog is made by name through the factory and used through IChooseShape; a
            // result other than OK returns null.
            using (Form dialog = _dialogFactory.CreateNewDialog("Dialog_ChooseShape"))
            {
                ((IChooseShape)dialog).Init(_picDoc.ActiveLayerShapes);
                return dialog.ShowDialog(owner) == DialogResult.OK ? ((IChooseShape)dialog).GetSelectedShape() : null;
            }
        }

        /// <summary>
        /// Loads the three tabs from the style and then starts input on each. It is called when the
        /// dialog is set up and again after a custom shape replaces the look.
        /// </summary>
        private static void SetLook(StyleSettings style, UCFillSettings fill, UCLineSettings line, UCTextEffectSettings textEffect)
        {
            fill.SetData(style.FillSettings);
            line.SetData(style.LineSettings);
            textEffect.SetData(style.TextEffect);
            fill.StartInput();
            line.StartInput();
            textEffect.StartInput();
        }

        private static void AddTab(TabControl tabs, string text, Control control)
        {
            TabPage page = new TabPage(text);
            page.Controls.Add(control);
            tabs.TabPages.Add(page);
        }

        /// <summary>
        /// In a two-column table the label fills the first cell and the control the second, so each
        /// call starts a new row.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }
    }
}
