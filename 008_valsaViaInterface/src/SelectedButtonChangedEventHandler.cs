namespace valsaVia.Interface
{
    /// <summary>
    /// Raised by a toolbar or toolbox when its selected button (the current action) changes.
    /// </summary>
    public delegate void SelectedButtonChangedEventHandler(object sender, SelectedButtonChangedEventArgs e);
}
