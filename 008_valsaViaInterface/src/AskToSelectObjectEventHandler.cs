using System;

namespace valsaVia.Interface
{
    #region AskToSelectObjects (Delegate)
    // Delegates
    public delegate void AskToSelectObjectsEventHandler(object sender, AskToSelectObjectsEventArgs e);
    #endregion
}
