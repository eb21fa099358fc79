namespace valsaVia.Interface
{
    /// <summary>
    /// A command's action; returns whether it was carried out.
    /// </summary>
    public delegate bool SimpleAction();
}
