using System;

namespace valsaVia.ImageViewer
{
    /// <summary>
    /// Raised by HScrollBarImageControl when the value of its inner scroll bar changes.
    /// </summary>
    public delegate void ValueChangedEvent(object sender, EventArgs e);
}
