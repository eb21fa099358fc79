/*
 * Carries a RectangleF selection box to handlers of AskToSelectObjectsEventHandler, set in the
 * constructor and exposed through SelectionBox.
 */
using System;
using System.Drawing;

namespace valsaVia.Interface
{
    public class AskToSelectObjectsEventArgs : EventArgs
    {
        #region AskToSelectObjects (Event)
        private RectangleF _rBox;
        public AskToSelectObjectsEventArgs(RectangleF rBox)
        {
            _rBox = rBox;
        }
        #endregion
        #region RectangleF (Properties)
        public RectangleF SelectionBox
        {
            get { return _rBox; }
            // The setter allows the box to be replaced after construction.
            set { _rBox = value; }
        }
        #endregion
    }
}
