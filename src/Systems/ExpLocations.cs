namespace Cleaner.Handler.Systems
{
    /// <summary>
    /// Specifies a value that indicates the locations of Windows Regedit registry locations.
    /// </summary>
    enum ExpLocations
    {
        /// <summary>
        /// The default locations.
        /// </summary>
        None = 0,
        /// <summary>
        /// The Comdlg32 cache: ComDlg32 > OpenSaveMRU.
        /// </summary>
        ComDlg = 1,
        /// <summary>
        /// The typed paths cache: Explorer > TypedPaths.
        /// </summary>
        TypedPaths = 2,
        /// <summary>
        /// The recent documents cache: Explorer > RecentDocs.
        /// </summary>
        RecentDocs = 3,
        /// <summary>
        /// The run registry cache: Explorer > RunMRU.
        /// </summary>
        RunMRU = 4,
        /// <summary>
        /// The stream cache: Explorer > StreamMRU.
        /// </summary>
        StreamMRU = 5,
        /// <summary>
        /// The typed URLs cache: Explorer > TypedURLs.
        /// </summary>
        TypedUrls = 6
    }
}
