/*
 * Implements a rounded-rectangle callout box on top of the rectangular callout shape, keeping the
 * tip's base clear of the rounded corners. Setting the corner radius, setting the tip and moving
 * the box body all call AdjustTipBaseForRoundCorner. That method finds the side the tip leaves
 * from, then shrinks or shifts the tip base along that side. SetTip and TranslateMainBody then
 * call UpdateTipTriangle to rebuild the tip from the adjusted values. The two clone methods copy
 * box, tip, tip base and corner settings and differ only in which common-data copy they call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeCalloutBoxRoundRect : ShapeCalloutBoxRect
    {
        public ShapeCalloutBoxRoundRect()
        {
            _type = ShapeType.CalloutBoxRoundRect;
            _ptTip = new PointF();
            _isRounded = true;
            // These fields are set directly, bypassing the RoundCornerRadius setter and its
            // tip-base adjustment.
            _cornerRadius = 0.15;
            _tipBasePos = 0.5;
            this.UpdateTipTriangle();
        }

        private void AdjustTipBaseForRoundCorner()
        {
            BoxSide side;
            PointF pt;

            // Only the side is used; the point returned alongside it is discarded.
            CalloutBoxHelper.GetStartingPointOnBox(_rect, _ptTip.X, _ptTip.Y, out pt, out side);
            AdjustTipBaseForRoundCorner(_rect,_cornerRadius, side, ref _sizeTipBase, ref _tipBasePos);
        }

        public override object Clone()
        {
            ShapeCalloutBoxRoundRect shapeClone = new ShapeCalloutBoxRoundRect();
            
            // SetBox must come before SetTip, because SetTip adjusts the tip base against the
            // clone's current box. Setting RoundCornerRadius last runs that adjustment once more,
            // now with the copied radius.
            shapeClone.SetBox(_rect);
            shapeClone.SetTip(_ptTip);
            shapeClone.TipBaseSize = _sizeTipBase;
            shapeClone.TipBasePosition = _tipBasePos;
            shapeClone.TipBaseSize = _sizeTipBase;

            shapeClone.IsRounded = _isRounded;
            shapeClone.RoundCornerRadius = _cornerRadius;

            shapeClone.CopyCommonDataFrom(this);

            return shapeClone;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeCalloutBoxRoundRect shapeClone = new ShapeCalloutBoxRoundRect();

            shapeClone.SetBox(_rect);
            shapeClone.SetTip(_ptTip);
            shapeClone.TipBaseSize = _sizeTipBase;
            shapeClone.TipBasePosition = _tipBasePos;
            shapeClone.TipBaseSize = _sizeTipBase;

            shapeClone.IsRounded = _isRounded;
            shapeClone.RoundCornerRadius = _cornerRadius;

            shapeClone.CopyCommonDataWithoutEffectFrom(this);

            return shapeClone;
        }

        /// <summary>
        /// The radius is clamped to 0..1 and then the tip base is re-fitted, so a larger radius can
        /// narrow the tip base or push it away from the corners.
        /// </summary>
        public override double RoundCornerRadius
        {
            set
            {
                _cornerRadius = value; 
                if (_cornerRadius < 0)
                {
                    _cornerRadius = 0;
                }

                if (_cornerRadius > 1)
                {
                    _cornerRadius = 1;
                }

                this.AdjustTipBaseForRoundCorner();
            }
            get
            {
                return _cornerRadius;
            }
        }

        public override void SetTip(PointF ptTip)
        {
            _ptTip = ptTip;
            this.AdjustTipBaseForRoundCorner();

            this.UpdateTipTriangle();
        }

        public override void SetTip(float x, float y)
        {
            _ptTip.X = x;
            _ptTip.Y = y;
            this.AdjustTipBaseForRoundCorner();

            this.UpdateTipTriangle();
        }

        /// <summary>
        /// The tip stays put while the box moves, so the side and tip base are recomputed against
        /// the moved box before the triangle is rebuilt.
        /// </summary>
        public override void TranslateMainBody(double xDelta, double yDelta)
        {
            _rect.X = (float)(_rect.X + xDelta);
            _rect.Y = (float)(_rect.Y + yDelta);
            this.AdjustTipBaseForRoundCorner();

            this.UpdateTipTriangle();
        }

        /// <summary>
        /// Works in physical lengths along the tip's side, where the usable span is that side's
        /// length minus one corner radius at each end. If the tip base is at least as long as the
        /// span, it is cut to the span and centred at 0.5. Otherwise its centre fraction is pushed
        /// inward until the base clears both corners. For example, with width 100, physical radius
        /// 10 and base 20, the span is 80; position 0.1 gives 10, which is below 10 + 10, so the
        /// position becomes 20/100 = 0.2.
        /// </summary>
        public static void AdjustTipBaseForRoundCorner(RectangleF rBox, double cornerRadius, BoxSide sideTip,
            ref double sizeTipBase, ref double posTipBase)
        {
            // Both inputs are converted to physical lengths first, so the comparisons below are
            // made in the box's own units.
            double cornerRadiusPhysical = ShapeHelper.CalcPhysicalRectangleCornerRadius(rBox, cornerRadius);
            double sizeTipBasePhysical = ShapeCalloutBoxRect.CalcPhysicalTipBaseSize(rBox, sideTip, sizeTipBase);

            // Any side other than Left or Right is measured along the width; Left and Right use
            // the height. A box with zero or negative extent on that axis is left unadjusted.
            if (!(sideTip == BoxSide.Left || sideTip == BoxSide.Right))
            {
                if (rBox.Width > 0)
                {
                    double size = rBox.Width - cornerRadiusPhysical * 2;
                    double posRadio = rBox.Width * posTipBase;
                    if (sizeTipBasePhysical >= size)
                    {
                        sizeTipBasePhysical = size;
                        posTipBase = 0.5;
                    }
                    else if (posRadio < cornerRadiusPhysical + sizeTipBasePhysical/2)
                    {
                        posTipBase = (cornerRadiusPhysical + sizeTipBasePhysical/2)/rBox.Width;
                    }
                    else if (posRadio > rBox.Width - cornerRadiusPhysical - sizeTipBasePhysical/2)
                    {
                        posTipBase =
                            (rBox.Width - cornerRadiusPhysical - sizeTipBasePhysical/2)/rBox.Width;
                    }
                }
            }
            else
            {
                if (rBox.Height > 0)
                {
                    double size = rBox.Height - cornerRadiusPhysical * 2;
                    double posRadio = rBox.Height * posTipBase;

                    if (sizeTipBasePhysical >= size)
                    {
                        sizeTipBasePhysical = size;
                        posTipBase = 0.5;
                    }
                    else if (posRadio < cornerRadiusPhysical + sizeTipBasePhysical / 2)
                    {
                        posTipBase = (cornerRadiusPhysical + sizeTipBasePhysical / 2) / rBox.Height;
                    }
                    else if (posRadio > rBox.Height - cornerRadiusPhysical - sizeTipBasePhysical / 2)
                    {
                        posTipBase =
                            (rBox.Height - cornerRadiusPhysical - sizeTipBasePhysical / 2) / rBox.Height;
                    }
                }
            }

            // If the incoming size was zero or negative, the result is converted back to logical
            // form through CalcLogicalTipBaseSize. A positive incoming size is replaced by the
            // physical value as is.
            if (sizeTipBase <= 0)
            {
                sizeTipBase = ShapeCalloutBoxRect.CalcLogicalTipBaseSize(rBox, sideTip, sizeTipBasePhysical);
            }
            else
            {
                sizeTipBase = sizeTipBasePhysical;
            }
        }
    }
}
