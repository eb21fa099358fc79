namespace valsaVia.Domain
{
    /// <summary>
    /// Tells whether a category of custom tool items of that name exists.
    /// </summary>
    public interface ICustomToolItemSearcher
    {
        bool ContainsCategory(string name);
    }
}
