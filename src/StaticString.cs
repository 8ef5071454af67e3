/*
 * Holds the shared constant strings and characters used for formatting, file dialogs and result
 * reports, together with one en-US culture that is created on first use.
 */
namespace Cleaner.Handler
{
    internal static class StaticString
    {
        private const string _en = "en-US";
        /// <summary>
        /// Creates the en-US culture on the first read and caches it in _culture, so later reads
        /// return the same instance.
        /// </summary>
        internal static System.Globalization.CultureInfo CultureUse
        {
            get
            {
                if (_culture == null)
                {
                    _culture = new System.Globalization.CultureInfo(_en);
                }

                return _culture;
            }
        }
        internal const string N = "N";
        internal const string G = "G";
        internal const string Rule = "===============================================";
        /// <summary>
        /// Uses the dialog filter form of description, pipe, then pattern.
        /// </summary>
        internal const string TextFileFilter = "Text File (*.txt)|*.txt;";
        internal const string DeletedFileName = @"Deleted Items";
        internal const string FileDialogTitle = @"Select A Save To File Name";
        /// <summary>
        /// Builds "{0:N}"; for example, formatting 1234.5 with the en-US culture gives "1,234.50".
        /// </summary>
        internal const string NFormatZero = @"{0:" + N + "}";
        internal const string Result = @"Results: ";
        internal const string TotalTrail = @"- Total items removed: ";
        internal const char SpaceChar = ' ';
        internal const string SpaceString = " ";

        private static System.Globalization.CultureInfo _culture;
    }
}
