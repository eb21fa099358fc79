namespace valsaVia.Interface
{
    /// <summary>
    /// The args type is declared outside these files; this is only the handler signature.
    /// </summary>
    public delegate void CurrentEditObjectChangedEventHandler(object sender, CurrentEditObjectChangedEventArgs e);
}
