/*
 * Declares the delegate signature, taking only sender and plain EventArgs, used for
 * preview-settings requests.
 */
using System;

namespace valsaVia.Controls
{
	public delegate void AskToPreviewSettingsEventHandler(object sender, EventArgs e);
}
