using System;
using System.Drawing;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Lets a list button choose a jagged line pattern (the split line of the split dialog): the
    /// button shows the chosen pattern and its drop-down the patterns to choose from.
    /// </summary>
    internal class JaggedPatternItemController
    {
        private readonly SelectListItemButton _btn;
        private readonly JaggedLinePatternDisplayer _displayer;

        public event EventHandler DataChanged;

        public JaggedPatternItemController(SelectListItemButton btn)
        {
            _btn = btn;
            _displayer = new JaggedLinePatternDisplayer();
            _btn.Init(_displayer, new PatternDrawer(_displayer, _btn));
            _btn.DataChanged += OnButtonDataChanged;
        }

        public void SetData(JaggedEdgeType pattern)
        {
            _btn.SetData(_displayer.GetIndexByPattern(pattern));
        }

        public JaggedEdgeType CurrentData
        {
            get { return _displayer.GetPatternByIndex(_btn.GetData()); }
        }

        private void OnButtonDataChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
            {
                DataChanged(this, e);
            }
        }

        /// <summary>
        /// Draws the pattern chosen on the button onto the button.
        /// </summary>
        private class PatternDrawer : IContentDrawer
        {
            private readonly JaggedLinePatternDisplayer _displayer;
            private readonly SelectListItemButton _btn;

            public PatternDrawer(JaggedLinePatternDisplayer displayer, SelectListItemButton btn)
            {
                _displayer = displayer;
                _btn = btn;
            }

            public void DrawContents(Graphics g, Rectangle r)
            {
                _displayer.DrawItem(g, _btn.TransientSelectedItemIndex, r, false);
            }
        }
    }
}
