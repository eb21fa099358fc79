namespace valsaVia.Interface
{
    /// <summary>
    /// The request returns at once; previewing runs on another thread.
    /// </summary>
    public interface IAsyncImagePreviewer
    {
        /// <summary>
        /// Ask the manager to start previewing the image
        /// (asynchronous, must work in a effortless thread)
        /// </summary>
        void AskToPreviewImage();
    }
}
