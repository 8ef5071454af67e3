/*
 * Lists cleaning option codes, from None (0) through All (8).
 */
namespace Cleaner.Handler.Systems
{
    enum OptionStatus
    {
        None = 0,
        DiskSize = 1,
        Registry = 2,
        Defrag = 3,
        Clipboard = 4,
        CleanManager = 5,
        SystemRestore = 6,
        FileCaches = 7,
        All = 8
    }
}
