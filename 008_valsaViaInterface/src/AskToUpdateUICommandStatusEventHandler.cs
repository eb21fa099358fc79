/*
 * Handler delegate asking listeners to refresh command status; it passes plain EventArgs.
 */
using System;

namespace valsaVia.Interface
{
    public delegate void AskToUpdateUICommandStatusEventHandler(object sender, EventArgs e);
}
