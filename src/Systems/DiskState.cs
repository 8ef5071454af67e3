namespace Cleaner.Handler.Systems
{
    /// <summary>
    /// The sizes of one drive, in megabytes.
    /// </summary>
    internal sealed class DiskState
    {
        private readonly long _availableFreeSpace;
        private readonly long _actualDriveSize;
        private readonly string _letter;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiskState" /> class.
        /// </summary>
        /// <param name="availableFreeSpace">The free space in megabytes.</param>
        /// <param name="actualDriveSize">The drive size in megabytes.</param>
        /// <param name="letter">The drive name.</param>
        internal DiskState(long availableFreeSpace, long actualDriveSize, string letter)
        {
            _availableFreeSpace = availableFreeSpace;
            _actualDriveSize = actualDriveSize;
            _letter = letter;
        }

        /// <summary>
        /// The free space in megabytes.
        /// </summary>
        internal long AvailableFreeSpace
        {
            get { return _availableFreeSpace; }
        }

        /// <summary>
        /// The drive size in megabytes.
        /// </summary>
        internal long ActualDriveSize
        {
            get { return _actualDriveSize; }
        }

        /// <summary>
        /// The drive name, such as "C:\".
        /// </summary>
        internal string Letter
        {
            get { return _letter; }
        }
    }
}
