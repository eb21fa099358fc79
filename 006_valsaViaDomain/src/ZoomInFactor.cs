/*
 * Pairs a magnification factor with the text shown for it.
 */
using System;

namespace valsaVia.Domain
{
    internal struct ZoomInFactor
    {
        public ZoomInFactor(double fMagnify, String strText)
        {
            this.fMagnify = fMagnify;
            this.strText = strText;
        }
        public double fMagnify;
        public string strText;
    };
}
