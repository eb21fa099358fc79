namespace valsaVia.Interface
{
    /// <summary>
    /// Handler of a system event sent through the message center.
    /// </summary>
    public delegate void SysEventHandler(object sender, SysEventArgs args);
}
