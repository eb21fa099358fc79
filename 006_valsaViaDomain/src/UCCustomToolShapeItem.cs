/*
 * Lets a user edit only the name of a shape tool item. SetData shows the item's name, and GetData
 * writes the edited name back with surrounding spaces trimmed. No other property of the item is
 * read or changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Edits a custom tool item that draws a shape: its name.
    /// </summary>
    public class UCCustomToolShapeItem : UserControl
    {
        private readonly TextBox _txtName = new TextBox();

        public UCCustomToolShapeItem()
        {
            _txtName.Location = new Point(90, 8);
            _txtName.Width = 180;
            Controls.Add(new Label { Text = Properties.Resources.Dialog_Name, Location = new Point(8, 11), AutoSize = true });
            Controls.Add(_txtName);
            Size = new Size(280, 40);
        }

        public void SetData(CustomToolItem item)
        {
            _txtName.Text = item.Name;
        }

        public void GetData(CustomToolItem item)
        {
            item.Name = _txtName.Text.Trim();
        }
    }
}
