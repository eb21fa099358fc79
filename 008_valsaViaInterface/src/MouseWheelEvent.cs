namespace valsaVia.Interface
{
    /// <summary>
    /// Raised by the picture box before its own wheel handling; setting Handled skips that.
    /// </summary>
    public delegate void MouseWheelEvent(object sender, ExtendedMouseEventArgs e);
}
