/*
 * Draws gradient swatches for a gallery. SetData supplies the item list, and Count and
 * IsIndexValid check indexes against it. DrawItem paints each swatch as a rounded tile: a plaid
 * backdrop, the item's gradient over it, then a light gray outline. The preferred size, column
 * count and row count are all zero.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class GradientItemsDisplayer : IGalleryItemsDisplayer
    {
        #region IGalleryItemsDisplayer Members
        #region Member Variables
        /// <summary>
        /// Null until SetData is called. While it is null, Count reports 0 and IsIndexValid rejects
        /// every index.
        /// </summary>
        private List<GradientGalleryItem> _vItems = null;
        private int _roundRectRadius = 4;
        private Color _crBorder = Color.LightGray;
        #endregion

        public GradientItemsDisplayer()
        {
        }

        public void SetData(List<GradientGalleryItem> vItems)
        {
            // Keeps a reference to the caller's list, so later changes to that list show up in
            // Count and in drawing.
            _vItems = vItems;
        }

        public int Count
        {
            get
            {
                if (_vItems != null)
                    return _vItems.Count;
                else
                    return 0;
            }
        }

        public void DrawItem(Graphics g, int index, Rectangle r)
        {
            // The same path clips the plaid, is filled with the gradient and is stroked, so all
            // three share one rounded outline of radius 4.
            using (System.Drawing.Drawing2D.GraphicsPath path = UtilDrawing.CreateRoundRectPath(r, _roundRectRadius))
            {
                // The clip keeps the plaid inside the rounded corners. The plaid is painted first
                // so the gradient fill lands on top of it.
                using (new AutoClipRegionSetter(g, path, false))
                {
                    UtilDrawTiling.FillRectWithPlaid(g, r);
                }
                
                // The index is not checked here, so callers must pass one that IsIndexValid
                // accepts.
                GradientSettings gsetting = _vItems[index].Data;
                using (Brush br = UtilBrush.CreateGradientBrush(r, gsetting))
                {
                    g.FillPath(br, path);
                }
                UtilDrawing.DrawPath(g, path, _crBorder);
            }   
        }

        public void DrawItem(Graphics g, int index, Rectangle r, bool highLighted)
        {
            //如果highLighted,则画一个背景框
            if(highLighted) 
            {
                // For example, r at (10,10) with size 40x40 gives a box at (7,7) with size 45x45.
                // The box extends 3 px left and up, and 2 px right and down.
                Rectangle rectBg = new Rectangle(r.X - 3, r.Y - 3, r.Width + 5, r.Height + 5);
                HighlightBoxDrawer.DrawHighlightRect(g, rectBg);
            }
            // The swatch is drawn after the box so it sits on top of it.
            DrawItem(g, index, r);
        }

        public bool IsIndexValid(int index)	
        {
            int nc = this.Count;
            if (nc <= 0)
                return false;
            else
                return (index >= 0 && index < nc);
        }

        public string GetItemName(int index)
        {
            // An invalid index returns an empty string.
            string strName = "";
            if (IsIndexValid(index))
                strName = _vItems[index].Name;

            return strName;
        }

        public Size PreferedItemSize
        {
            get { return new Size(0, 0); }
        }

        public int PreferedColumnCount
        {
            get { return 0; }
        }

        public int PreferedRowCountInView
        {
            get { return 0; }
        }
        #endregion
    }
}
