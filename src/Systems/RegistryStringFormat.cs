/*
 * Supplies custom composite formatting for registry-cleaner values. GetFormat hands this instance
 * out only when asked for an ICustomFormatter, and Format then picks a branch from a one-letter
 * format code, matching either letter case. "R" joins the items of a RegistryKeyValuePair, "E"
 * turns an ExpLocations value into a resource title, "P" spaces out some OptionStatus names, "F"
 * appends a ".cln" extension to text that has none, and any other code gives ToString. ConvertE
 * works in the other direction, turning a display string into an ExpLocations value as an int.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;

using Cleaner.Handler.Properties;

namespace Cleaner.Handler.Systems
{
    /// <summary>
    /// Used to format a string so that "formatted" as needed.
    /// </summary>
    /// <seealso cref="IFormatProvider"/>
    /// <seealso cref="ICustomFormatter"/>
    sealed internal class RegistryStringFormat : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// A formatting method. Which formatting rules should be done.
        /// </summary>
        /// <param name="formatType">The given strings format type.</param>
        /// <returns> Itself, or not. </returns>
        public object GetFormat(Type formatType)
        {
            // A null type, or any type other than ICustomFormatter, gets null, so this class only
            // ever provides itself as a custom formatter.
            if (formatType == null)
            {
                return null;
            }

            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// Formats a given string. <inheritdoc />
        /// </summary>
        /// <param name="format"/>
        /// <param name="arg"/>
        /// <param name="formatProvider"/>
        /// <returns></returns>
        /// <exception cref="ArgumentException"/>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // An empty format, as with a plain "{0}", returns null before arg is looked at, so a
            // null arg only throws when a format code is given.
            if (string.IsNullOrEmpty(format))
            {
                return null;
            }

            if (arg == null)
            {
                throw new ArgumentException(Resources.NullArgumentMessage, Resources.ArgParameter);
            }

            // For example, "{0:r}" and "{0:R}" both reach GetR.
            if (format.CompareTo("R") == 0 || format.CompareTo("r") == 0)
            {
                return GetR(arg);
            }

            // "T" and "C" give the same result as an unknown code.
            if (format.CompareTo("T") == 0 || format.CompareTo("t") == 0)
            {
                return arg.ToString();
            }

            if (format.CompareTo("C") == 0 || format.CompareTo("c") == 0)
            {
                return arg.ToString();
            }

            if (format.CompareTo("E") == 0 || format.CompareTo("e") == 0)
            {
                return GetE(arg);
            }
            if (format.CompareTo("P") == 0 || format.CompareTo("p") == 0)
            {
                return GetP(arg);
            }
            
            if (format.CompareTo("F") == 0 || format.CompareTo("f") == 0)
            {
                return GetF(arg);
            }

            // Any unrecognised code, such as "X", falls back to the argument's own ToString.
            return arg.ToString();
        }
        /// <summary>
        /// Formats the items of a <see cref="RegistryKeyValuePair"/> as a single separated string.
        /// </summary>
        /// <param name="arg">A <see cref="RegistryKeyValuePair"/> reference or any other object.</param>
        /// <returns> <see langword="null"/> if <paramref name="arg"/> is <see langword="null"/>, otherwise the
        /// joined items, or the default formatting of <paramref name="arg"/>.</returns>
        private static string GetR(object arg)
        {
            if (arg == null)
            {
                return null;
            }

            // Only an argument whose runtime type is exactly RegistryKeyValuePair is joined, and
            // every other type uses its own ToString.
            if (arg.GetType() != (typeof(RegistryKeyValuePair)))
            {
                return arg.ToString();
            }

            var map = (RegistryKeyValuePair)arg;
            var builder = new StringBuilder();
            IEnumerator<RegistryItem> enu = map.RegistryItemList.GetEnumerator();

            if (enu == null)
            {
                return arg.ToString();
            }

            // Each item's ToString is followed by a semicolon, so items "a" and "b" build "a;b;",
            // and the check below removes the final ";" to give "a;b".
            while (enu.MoveNext())
            {
                builder.Append(enu.Current.ToString()).Append(';');
            }
            if (builder.Length > 0)
            {
                builder = builder.Remove(builder.Length - 1, 1);
            }

            // An empty item list, or items whose text is all empty (one empty item leaves just
            // ";"), ends up with nothing and falls back to the pair's ToString.
            if (builder.Length <= 0)
            {
                return arg.ToString();
            }

            {
                var final = builder.ToString();
                // Also strips semicolons at the end and commas or semicolons at the start, so a
                // first item ",x" gives "x".
                final = final.TrimEnd(';');
                final = final.TrimStart(',',';');
                return final;
            }
        }
        private static string GetF(object arg)
        {
            if (arg == null)
            {
                return null;
            }

            var temp = arg.ToString();
            try
            {
                // If the text already has an extension it comes back unchanged. With none, ".cln"
                // is appended, so "report" becomes "report.cln".
                var ext = Path.GetExtension(temp);
                if (!string.IsNullOrEmpty(ext))
                {
                    return temp;
                }
                temp = temp.Insert(temp.Length, ".cln");
                return temp;
            }
            catch (ArgumentException)
            {
                    // If Path.GetExtension throws ArgumentException, the original text is returned
                    // without an extension.
                    temp = arg.ToString();
            }
            return temp;
        }

        private static string GetP(object arg)
        {
            if (arg == null)
            {
                return null;
            }

            // Unlike the other helpers, a type that doesn't match gives an empty string here, not
            // ToString.
            if (arg.GetType() != typeof(OptionStatus))
            {
                return string.Empty;
            }

            var task = (OptionStatus)arg;

            // All and None render as empty, so they show no label.
            if (task == OptionStatus.All || task == OptionStatus.None)
            {
                return string.Empty;
            }

            if (task == OptionStatus.CleanManager)
            {
                // The space goes in at index 5 of the enum name, so "CleanManager" becomes "Clean
                // Manager". Index 6 below turns "SystemRestore" into "System Restore".
                return task.ToString().Insert(5, " ");
            }

            if (task == OptionStatus.SystemRestore)
            {
                return task.ToString().Insert(6, " ");
            }

            return task.ToString();
        }
        private static string GetE(object arg)
        {
            if (arg == null)
            {
                // A null value gives an empty string, while GetR and GetF return null for null.
                return String.Empty;
            }

            if (arg.GetType() != typeof(ExpLocations))
            {
                return arg.ToString();
            }

            var loc = (ExpLocations)arg;

            var temp = string.Empty;
            // A value that none of the cases lists, like None, leaves the result empty.
            switch (loc)
            {
                case ExpLocations.None:
                    temp = string.Empty;
                    break;

                case ExpLocations.ComDlg:
                    temp = Resources.CommonFilePath;
                    break;

                case ExpLocations.TypedPaths:
                    temp = Resources.TypedLocations;
                    break;

                case ExpLocations.RecentDocs:
                    temp = Resources.Recent;
                    break;

                case ExpLocations.RunMRU:
                    temp = Resources.RunMru;
                    break;

                case ExpLocations.StreamMRU:
                    temp = Resources.StreamMruTitle;
                    break;

                case ExpLocations.TypedUrls:
                    temp = Resources.TypedUrlTitle;
                    break;
            }

            return temp;
        }

        internal static int ConvertE(object o)
        {
            if (o == null)
            {
                return 0;
            }

            var value = 0;

            // Matching is exact and case-sensitive on the text, trailing apostrophe included in
            // the last case. Any text that doesn't match, like a null object, gives 0.
            switch (o.ToString())
            {
                case "Common File Paths":
                    value = (int)ExpLocations.ComDlg;
                    break;
                case "Typed Locations":
                    value = (int)ExpLocations.TypedPaths;
                    break;
                case "Recent Documents":
                    value = (int)ExpLocations.RecentDocs;
                    break;
                case "Started Items":
                    value = (int)ExpLocations.RunMRU;
                    break;
                case "Streamed Items":
                    value = (int)ExpLocations.StreamMRU;
                    break;
                case "Internet Address'":
                    value = (int)ExpLocations.TypedUrls;
                    break;
            }

            return value;
        }
    }
}
