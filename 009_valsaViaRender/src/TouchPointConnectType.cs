namespace valsaVia.Render {
    /// <summary>
    /// Connection to a particular touch point
    /// </summary>
    internal enum TouchPointConnectType {
        /// <summary>
        /// previous connection
        /// </summary>
        ConnectPrevious,
        /// <summary>
        /// next connection
        /// </summary>
        ConnectNext
    }
}
