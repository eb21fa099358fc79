using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Domain
{
    /// <summary>
    /// Lets the user choose one of the shapes of the image (listed with a picture of each).
    /// </summary>
    internal class FormChooseShape : SettingsDialogBase, IChooseShape
    {
        private readonly ListView _list;
        private readonly ImageList _images = new ImageList { ImageSize = new Size(48, 48), ColorDepth = ColorDepth.Depth32Bit };
        private List<IShape> _shapes = new List<IShape>();

        public FormChooseShape()
            : base(Properties.Resources.FormChooseShape_Title)
        {
            _list = AddWide(new ListView { View = View.LargeIcon, LargeImageList = _images, MultiSelect = false, Width = 420, Height = 300 });
            _list.DoubleClick += (s, e) => { if (_list.SelectedIndices.Count > 0) { DialogResult = DialogResult.OK; } };
        }

        public void Init(List<IShape> shapes)
        {
            _shapes = shapes ?? new List<IShape>();
            _list.Items.Clear();
            _images.Images.Clear();
            for (int i = 0; i < _shapes.Count; i++)
            {
                // The picture is drawn from a copy, as CreateShapeImage moves the shape it draws.
                Bitmap picture = UtilShape.CreateShapeImage((IShape)_shapes[i].Clone(), 48, 48, Color.White);
                _images.Images.Add(picture ?? new Bitmap(48, 48));
                _list.Items.Add(new ListViewItem(string.Format("{0} {1}", _shapes[i].Type, i + 1), i));
            }
            if (_list.Items.Count > 0)
            {
                _list.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// The shape chosen; null when none is.
        /// </summary>
        public IShape GetSelectedShape()
        {
            return _list.SelectedIndices.Count > 0 ? _shapes[_list.SelectedIndices[0]] : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _images.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
