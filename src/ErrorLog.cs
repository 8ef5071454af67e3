using System.Windows.Forms;

namespace Cleaner.Handler
{
    internal static class ErrorLog
    {
        /// <summary>
        /// Shows a message to the user with the given icon.
        /// </summary>
        internal static void ShowFriendlyMessage(string message, MessageBoxIcon icon)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
        }
    }
}
