namespace Cleaner.Handler.Systems
{
    /// <summary>
    /// Specifies a value that indicates user the exact user instance of this session.
    /// </summary>
    enum UserInstance
    {
        /// <summary>
        /// The user is undefined.
        /// </summary>
        None = 0,
        /// <summary>
        /// The user has admin privilages and grant all permissions.
        /// </summary>
        Administrator = 1,
        /// <summary>
        /// The user has standard privilages and mostly denied permissions.
        /// </summary>
        Standard = 2
    }
}
