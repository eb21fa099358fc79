/*
 * Shows a code-built dialog that edits a LineStyle as a grid of its BasicLine strokes, one row per
 * stroke, with thickness, dash pattern and a colour button. The dialog works on a clone of the
 * given style. Each cell edit, colour pick, addition or deletion changes the clone and, when a
 * subscriber is given, hands it a further clone. Only OK copies the clone back into the caller's
 * style; Cancel leaves that style unchanged, although the subscriber has already seen the
 * intermediate states.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The settings dialogs the controls ask for through SystemEnv: the editor of a line style
    /// (its strokes from top to bottom: thickness, dash pattern and colour). Each change is
    /// passed to the subscriber as it is made; OK keeps the result in the given style.
    /// </summary>
    public class ConfigureSettingsService : IConfigureSettingsService
    {
        public bool ConfigLineStyle(IDialogFactory dialogFactory, LineStyle data, ILineStyleEventSubscriber subscriber)
        {
            // The clone takes every change, so Cancel discards them all by dropping it.
            LineStyle edited = (LineStyle)data.Clone();
            using (Form frm = new Form())
            {
                DataGridView grid = new DataGridView
                {
                    Location = new Point(8, 8), Size = new Size(360, 200), AllowUserToAddRows = false,
                    RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
                };
                grid.Columns.Add("Thickness", Properties.Resources.ConfigureSettingsService_Thickness);
                grid.Columns.Add("Dash", Properties.Resources.ConfigureSettingsService_DashPattern);
                grid.Columns.Add(new DataGridViewButtonColumn { Name = "Color", HeaderText = Properties.Resources.ConfigureSettingsService_Color });
                Button add = new Button { Text = Properties.Resources.Dialog_Add, Location = new Point(8, 216) };
                Button delete = new Button { Text = Properties.Resources.Dialog_Delete, Location = new Point(89, 216) };
                Button ok = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK, Location = new Point(212, 216) };
                Button cancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(293, 216) };
                frm.Controls.AddRange(new Control[] { grid, add, delete, ok, cancel });
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                frm.ClientSize = new Size(376, 250);
                frm.Text = Properties.Resources.ConfigureSettingsService_LineStyleTitle;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;

                // Set while fill rebuilds the rows, so that any CellValueChanged raised during the
                // rebuild is not written back into the style.
                bool filling = false;
                Action fill = () =>
                {
                    filling = true;
                    // After each fill, row i shows edited[i]; the handlers use the row index to
                    // find the stroke.
                    grid.Rows.Clear();
                    foreach (BasicLine line in edited)
                    {
                        // The thickness is shown in the current culture, matching the parse in
                        // CellValueChanged. The colour cell has no text, and its back colour shows
                        // the stroke's colour.
                        int row = grid.Rows.Add(line.Thickness.ToString(CultureInfo.CurrentCulture), line.Dash, string.Empty);
                        grid.Rows[row].Cells[2].Style.BackColor = SimpleColor.ToDotNetColor(line.Color);
                    }
                    filling = false;
                };
                Action changed = () =>
                {
                    if (subscriber != null)
                    {
                        // Each notification gets its own clone, so the subscriber is never handed
                        // the object still being edited.
                        subscriber.LineStyleDataChanged((LineStyle)edited.Clone());
                    }
                };
                grid.CellValueChanged += (s, e) =>
                {
                    // Rows are matched to strokes only inside the style's range; edits raised by
                    // fill are skipped.
                    if (filling || e.RowIndex < 0 || e.RowIndex >= edited.ItemCount)
                    {
                        return;
                    }
                    BasicLine line = edited[e.RowIndex];
                    double thickness;
                    // The thickness is taken only when it parses in the current culture and is
                    // above zero, so typing "0" or "abc" keeps the old value. The subscriber is
                    // notified in either case.
                    if (e.ColumnIndex == 0 && double.TryParse(Convert.ToString(grid.Rows[e.RowIndex].Cells[0].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out thickness) && thickness > 0)
                    {
                        line.Thickness = thickness;
                    }
                    else if (e.ColumnIndex == 1)
                    {
                        line.Dash = Convert.ToString(grid.Rows[e.RowIndex].Cells[1].Value);
                    }
                    changed();
                };
                grid.CellContentClick += (s, e) =>
                {
                    // Only a click on the colour button column opens the picker.
                    if (e.ColumnIndex != 2 || e.RowIndex < 0 || e.RowIndex >= edited.ItemCount)
                    {
                        return;
                    }
                    using (ColorDialog dlg = new ColorDialog())
                    {
                        dlg.Color = SimpleColor.ToDotNetColor(edited[e.RowIndex].Color);
                        if (dlg.ShowDialog(frm) == DialogResult.OK)
                        {
                            // The picked colour is stored, and fill redraws the grid so the cell's
                            // back colour shows it.
                            edited[e.RowIndex].SetData(dlg.Color);
                            fill();
                            changed();
                        }
                    }
                };
                add.Click += (s, e) =>
                {
                    BasicLine line = new BasicLine();
                    // New strokes are 1 thick and black, and they are appended at the bottom.
                    line.Thickness = 1.0;
                    line.SetData(Color.Black);
                    edited.AddItem(line);
                    fill();
                    changed();
                };
                delete.Click += (s, e) =>
                {
                    // RemoveAt reports whether a stroke was removed; the grid is refilled and the
                    // subscriber notified only then.
                    if (grid.CurrentRow != null && edited.RemoveAt(grid.CurrentRow.Index))
                    {
                        fill();
                        changed();
                    }
                };
                fill();
                // The owner is the main form, not the caller's window. If the main form is not an
                // IWin32Window, the cast gives null, and ShowDialog then uses the active window.
                if (frm.ShowDialog(SystemEnv.GetInstance().MainForm as IWin32Window) != DialogResult.OK)
                {
                    return false;
                }
            }
            // This runs after the using block has disposed the form, and it is the only place
            // where the caller's style is changed.
            data.CopyFrom(edited);
            return true;
        }
    }
}
