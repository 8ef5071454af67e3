/*
 * Declares the shell32 call SHUpdateRecycleBinIcon for refreshing the Recycle Bin icon, behind a
 * demand for an authenticated principal.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Cleaner.Handler.Systems
{
    #region Class
    [PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
    static class NativeMethods
    {
        #region Constants
        const String _shellImport = "shell32.dll";
        #endregion

        [DllImport(_shellImport, CharSet = CharSet.Auto)]
        internal static extern void SHUpdateRecycleBinIcon();
    }
    #endregion
}
