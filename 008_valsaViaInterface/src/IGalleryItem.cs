namespace valsaVia.Interface
{
    /// <summary>
    /// Base interface for gallery item
    /// </summary>
    public interface IGalleryItem
    {
        /// <summary>
        /// Name is what a gallery shows for an item and what FindByName looks up.
        /// </summary>
        string Name { get; set; }        
    }
}
