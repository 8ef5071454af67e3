namespace Cleaner.Handler
{
    /// <summary>
    /// Specifies a value that indicates the exact type of exception that has be thrown or handled.
    /// </summary>
    public enum ExceptionType
    {
        /// <summary>
        /// The exception type.
        /// </summary>
        None = 0,
        /// <summary>
        /// The exception is thrown because of a security error.
        /// </summary>
        Security = 1,
        /// <summary>
        /// The exception has a generic, predictable exception on all systems.
        /// </summary>
        General = 2,
        /// <summary>
        /// The exception is thrown because of a disk file error.
        /// </summary>
        FileDisk = 3,
    }
}
