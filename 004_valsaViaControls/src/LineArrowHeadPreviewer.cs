#region Using Directives

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;

#endregion

namespace valsaVia.Controls
{
    /// <summary>
    /// Draws arrowhead previews into a given rectangle. One ShapeLine is reused for every
    /// DrawArrowHeadWithLine call, so each call rebuilds the line and both arrowheads before
    /// drawing.
    /// </summary>
    public class LineArrowHeadPreviewer : IStyleDataPreviewer, IDisposable
    {
        ///////////////////////////////////////////////////////////////////
        //Private Members
        ///////////////////////////////////////////////////////////////////
        #region Private Members

        private IImageSpaceConverter _imageSpaceConverter;

        private ShapeLine _shape;

        //This flag will be set to True after Dispose is called.
        bool _disposed;

        #endregion

        #region Constructor/Desctructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LineArrowHeadPreviewer"/> class.
        /// </summary>
        public LineArrowHeadPreviewer()
        {
            _imageSpaceConverter = new ImageSpaceConverter();
            _shape = new ShapeLine();
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="LineArrowHeadPreviewer"/> class.
        /// </summary>
        ~LineArrowHeadPreviewer()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            //Check to see if Dispose has already been called.
            if (!this._disposed)
            {
                //If disposing equals true, dispose all managed
                //and unmanaged resources.
                if (disposing)
                {
                    //Dispose managed resources.
                    if(_shape != null)
                    {
                        _shape.Dispose();
                        _shape = null;
                    }
                }

                _disposed = true;
            }
        }

        #region Implementation of IStyleDataPreviewer

        /// <summary>
        /// Draws the specified g.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <param name="r">The r.</param>
        /// <param name="data">The data.</param>
        public void Draw(Graphics g, Rectangle r, IStyleData data)
        {
            DrawArrowHead(g,r,data as LineArrowHead);
        }

        /// <summary>
        /// Draws the arrow head.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <param name="r">The r.</param>
        /// <param name="data">The data.</param>
        public void DrawArrowHead(Graphics g, Rectangle r, LineArrowHead data)
        {
            // Null graphics, null data or a missing arrow shape draws nothing.
            if(g == null || data == null || data.ArrowShape == null)
            {
                return;
            }

            IShape shape = data.ArrowShape;
            if(SpecialShapeHelper.IsSpecialShape(shape))
            {
                // A special shape is drawn through a dummy shape made from it, which is released
                // right after drawing.
                using(IShape dummyShape = SpecialShapeHelper.CreateDummyShape(shape))
                {
                    UtilShape.DrawShape(g,r.X,r.Y,r.Width,r.Height,dummyShape,1F);
                }
            }
            else
            {
                UtilShape.DrawShape(g,r.X,r.Y,r.Width,r.Height,shape,1F);
            }
        }

        /// <summary>
        /// Draws the arrow head with line.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <param name="r">The r.</param>
        /// <param name="data">The data.</param>
        /// <param name="arrowType">Type of the arrow.</param>
        public void DrawArrowHeadWithLine(Graphics g, Rectangle r, LineArrowHead data,
            LineArrowHeadType arrowType)
        {
            this.UpdateLineShape(r);
            // Both ends are cleared first, so an arrow set by an earlier call for the other end
            // does not appear. An arrow type other than start or end leaves a plain line.
            this.ResetLineArrowHead();
            this.SetArrow(data,arrowType);

            using(new AutoRestoreGraphics(g,GraphicsQuality.NormalPrint))
            {//Set graphics to normal quality to avoid fuzzy edges on the edge of the arrow head.
                // The factor only shrinks; an arrowhead that fits is drawn at scale 1.
                float factor = this.CalcZoomFactorForArrowShape(data,r);
                UtilShape.DrawShape(g,r.X,r.Y,r.Width,r.Height,_shape,factor);
            }
        }

        #endregion

        #region Private Methods

        private void UpdateLineShape(Rectangle r)
        {
            // A horizontal line across the full width at the vertical middle, using integer
            // division. Y 3 with height 24 or 25 both give y 15.
            PointF ptStart = new PointF(r.X,r.Top + r.Height/2);
            PointF ptEnd = new PointF(r.Right,r.Top + r.Height/2);
            
            List<PointF> corners = new List<PointF>();
            corners.Add(ptStart);
            corners.Add(ptEnd);
            _shape.SetData(corners);
        }

        private void ResetLineArrowHead()
        {
            OutlineSettings lineSettings = _shape.StyleSettings.LineSettings;
            lineSettings.StartArrow.Reset();
            lineSettings.EndArrow.Reset();
        }

        private void SetArrow(LineArrowHead data, LineArrowHeadType arrowType)
        {
            OutlineSettings lineSettings = _shape.StyleSettings.LineSettings;
            switch (arrowType)
            {
                case LineArrowHeadType.StartType:
                    lineSettings.StartArrow.CopyFrom(data);
                    break;
                case LineArrowHeadType.EndType:
                    lineSettings.EndArrow.CopyFrom(data);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the largest scale not above 1 at which the arrow's extents fit the rectangle.
        /// Taking the smaller of the two factors keeps the aspect ratio. Example: extents of 50 by
        /// 48 in a 160 by 24 rectangle give yf 0.5 and xf 1, so the factor is 0.5. Empty extents or
        /// an empty rectangle give 1.
        /// </summary>
        private float CalcZoomFactorForArrowShape(LineArrowHead data,RectangleF r)
        {
            SizeF arrowShapeSize = this.GetArrowShapeSize(data);
            if(arrowShapeSize.Width <= 0 || arrowShapeSize.Height <= 0)
            {//UI will crash here if both width and height are 0.
                return 1F;
            }

            if (r.Width <= 0 || r.Height <= 0)
            {//UI will crash here if both width and height are 0.
                return 1F;
            }

            double xf = 1F;
            double yf = 1F;
            if (arrowShapeSize.Height > r.Height)
            {//Need zoom out
                yf = (double)r.Height / (double)arrowShapeSize.Height;
            }

            if (arrowShapeSize.Width > r.Width)
            {//Need zoom out
                xf = (double)r.Width / (double)arrowShapeSize.Width;
            }

            double factor = Math.Min(xf,yf);
            return (float)factor;
        }

        private SizeF GetArrowShapeSize(LineArrowHead data)
        {
            if(data == null || data.ArrowShape == null)
            {
                // Missing data gives an empty size, which CalcZoomFactorForArrowShape treats as
                // scale 1.
                return new SizeF();
            }

            IShape shape = data.ArrowShape;
            RectangleF extents = UtilShape.CalcShapeExtents(shape);
            return extents.Size;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose of the managed and unmanaged resources.
            Dispose(true);

            //Tell the garbage collector not to call Finalize.
            GC.SuppressFinalize(this);
        }

        #endregion

      
    }
}
