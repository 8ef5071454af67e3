namespace Cleaner.Handler.Systems
{
    /// <summary>
    /// Specifies a value that indicates the exact status of a file or registry keys that's deleted or not.
    /// </summary>
    enum DeletionStatus
    {
        /// <summary>
        /// The status unknown (file or registry may not exist or was never deleted).
        /// </summary>
        None = 0,
        /// <summary>
        /// The file or registry is pending for future deletion.
        /// </summary>
        Pending = 1,
        /// <summary>
        /// The file or registry is successfully deleted.
        /// </summary>
        Deleted = 2,
    }
}
