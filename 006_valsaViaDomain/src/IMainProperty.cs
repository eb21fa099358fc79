namespace valsaVia.Domain
{
    /// <summary>
    /// Provides main property functions
    /// </summary>
    public interface IMainProperty
    {
        /// <summary>
        /// Fires the event of AskToClose
        /// </summary>
        void FireEvent_AskToClose();
        
        /// <summary>
        /// Fires the event of AskToCloseOverview
        /// </summary>
        void FireEvent_AskToCloseOverview();

        /// <summary>
        /// Refreshes overview image
        /// </summary>
        void RefreshOverviewImage();
        
        /// <summary>
        /// Gets or sets a value indicating whether it is visible
        /// </summary>
        bool OverviewVisible { get; set; }
    }
}
