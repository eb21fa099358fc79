/*
 * Lets a user edit a picture-stamping tool item. SetData loads the item's name, rotation and
 * opacity into the editors and shows a private copy of its picture. GetData writes the edited
 * name, rotation and opacity back into an item. The picture is for display only: GetData never
 * touches ImageData.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Edits a custom tool item that stamps a picture: its name, rotation and opacity, with the
    /// picture shown.
    /// </summary>
    public class UCCustomToolImageItem : UserControl
    {
        private readonly TextBox _txtName = new TextBox();
        private readonly NumericUpDown _numRotation = new NumericUpDown();
        private readonly NumericUpDown _numAlpha = new NumericUpDown();
        private readonly PictureBox _picImage = new PictureBox();

        public UCCustomToolImageItem()
        {
            _txtName.Location = new Point(90, 8);
            _txtName.Width = 180;
            _numRotation.Location = new Point(90, 36);
            // Rotation runs from -360 to 360 and opacity from 0 to 255, and SetData clamps
            // incoming values to the same bounds.
            _numRotation.Minimum = -360;
            _numRotation.Maximum = 360;
            _numRotation.DecimalPlaces = 1;
            _numAlpha.Location = new Point(90, 64);
            _numAlpha.Minimum = 0;
            _numAlpha.Maximum = 255;
            _picImage.Location = new Point(8, 96);
            _picImage.Size = new Size(262, 150);
            _picImage.SizeMode = PictureBoxSizeMode.Zoom;
            _picImage.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(new Label { Text = Properties.Resources.Dialog_Name, Location = new Point(8, 11), AutoSize = true });
            Controls.Add(new Label { Text = Properties.Resources.Dialog_Rotation, Location = new Point(8, 38), AutoSize = true });
            Controls.Add(new Label { Text = Properties.Resources.UCCustomToolImageItem_Opacity, Location = new Point(8, 66), AutoSize = true });
            Controls.AddRange(new Control[] { _txtName, _numRotation, _numAlpha, _picImage });
            Size = new Size(280, 256);
        }

        public void SetData(CustomToolItem item)
        {
            _txtName.Text = item.Name;
            // NumericUpDown throws when Value falls outside Minimum..Maximum, so values are
            // clamped first: a rotation of 400 shows as 360, and an alpha of -5 shows as 0.
            _numRotation.Value = (decimal)Math.Max(-360, Math.Min(360, item.Rotation));
            _numAlpha.Value = Math.Max(0, Math.Min(255, item.Alpha));
            // The previous picture is detached before it is disposed, so the PictureBox never
            // holds a disposed image. This also leaves the box empty when the new item has no
            // image data.
            Image old = _picImage.Image;
            _picImage.Image = null;
            if (old != null)
            {
                old.Dispose();
            }
            if (item.ImageData != null && item.ImageData.Length > 0)
            {
                using (MemoryStream ms = new MemoryStream(item.ImageData))
                using (Image img = Image.FromStream(ms))
                {
                    // Image.FromStream needs its stream for as long as the image lives, so a
                    // Bitmap copy is kept and both the stream and the decoded image are released
                    // here.
                    _picImage.Image = new Bitmap(img);
                }
            }
        }

        public void GetData(CustomToolItem item)
        {
            // Surrounding spaces are dropped, so "  Logo " is stored as "Logo".
            item.Name = _txtName.Text.Trim();
            item.Rotation = (double)_numRotation.Value;
            item.Alpha = (int)_numAlpha.Value;
        }
    }
}
