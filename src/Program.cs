/*
 * Startup code for a Windows Forms cleaning tool. Main first registers the exception and
 * thread-exit handlers and sets up the app domain, then either opens the main form or hands the
 * arguments to ConsoleRun. ConsoleRun reads all switches in one pass, then acts on them in a fixed
 * order: help, manager start, clipboard clear, location clean. Unless /ui was given, each of these
 * steps tears down the shared form and tooltip through Clear and ends the process. The two error
 * handlers show a popup only when the DisplayErrorPopup setting allows it, stay silent for
 * FileDisk errors and add elevation text for Security errors.
 */
using System;
using System.Collections.Generic;
using System.Security.Policy;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Cleaner.Handler.Properties;
using Cleaner.Handler.Systems;

namespace Cleaner.Handler
{
    internal static class Program
    {
        /// <summary>
        /// The single main form, reused by DefaultForm until it is null or disposed, and released
        /// by Clear.
        /// </summary>
        private static MainFormElement _mainFormElement;
        /// <summary>
        /// One tooltip shared by every control, created on first use by SetToolTip and disposed on
        /// UI thread exit or by Clear.
        /// </summary>
        private static ToolTip _toolTipMain;

        // ReSharper disable once CyclomaticComplexity
        [STAThread]
        // ReSharper disable once SuggestBaseTypeForParameter
        private static void Main(string[] args)
        {
            // Handlers and rendering defaults are set before any form exists, because
            // SetCompatibleTextRenderingDefault and SetUnhandledExceptionMode throw once a window
            // has been created.
            InitialAppDomain();
            // Null and empty argument arrays both open the form; any argument at all, even one no
            // switch matches, goes to ConsoleRun.
            if (args != null)
            {
                if (args.Length > 0)
                {
                    ConsoleRun(args);
                    return;
                }
                DefaultForm();
                return;
            }
            DefaultForm();
        }

        /// <summary>
        /// Does nothing for a null control or an empty message, and swallows dispose and argument
        /// errors, so callers need no checks.
        /// </summary>
        internal static void SetToolTip(string message, Control control)
        {
            if (control == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            try
            {
                if (_toolTipMain == null)
                {
                    _toolTipMain = new ToolTip();
                }
                else
                {
                    // RemoveAll strips the tip from every control first, so only the control from
                    // the latest call keeps a tooltip.
                    _toolTipMain.RemoveAll();
                }
                _toolTipMain.SetToolTip(control, message);
                // Times are in milliseconds: the tip appears 100 ms after hover and hides after
                // 1200 ms; with ShowAlways false it shows only while the form is active.
                _toolTipMain.InitialDelay = 100;
                _toolTipMain.ReshowDelay = 1300;
                _toolTipMain.ShowAlways = false;
                _toolTipMain.AutoPopDelay = 1200;
            }
            catch (ObjectDisposedException)
            {
            }
            catch (ArgumentException)
            {
            }
        }

        private static void InitialAppDomain()
        {
            Application.ThreadException += Application_ThreadException;
            Application.ThreadExit += Application_ThreadExit;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.EnableVisualStyles();
            try
            {
                // If this throws because a window already exists, the rest of the block, including
                // the principal and evidence setup, is skipped.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
                Application.SetCompatibleTextRenderingDefault(false);
                WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
                var windowsPrincipal = new WindowsPrincipal(windowsIdentity);
                // The current thread's principal becomes the logged-on Windows user, and the
                // policy on the next line gives new threads in the domain a WindowsPrincipal too.
                Thread.CurrentPrincipal = windowsPrincipal;
                AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                var zoneMyComputer = new Zone(System.Security.SecurityZone.MyComputer);
                // The evidence carries the MyComputer zone twice and is merged into the domain's
                // existing evidence.
                var evidence = new Evidence(new object[] {zoneMyComputer, new Zone(System.Security.SecurityZone.MyComputer)}, null);
                AppDomain.CurrentDomain.Evidence.Merge(evidence);
            }
            catch (AppDomainUnloadedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (ArgumentException)
            {
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private static void Application_ThreadExit(object sender, EventArgs e)
        {
            // ReSharper disable once UseNullPropagation
            if (_toolTipMain != null)
            {
                // The field is not set to null here, so Clear may still see and dispose this
                // instance.
                _toolTipMain.Dispose();
            }
        }

        private static void DefaultForm()
        {
            // This is used by the default form
            try
            {
                // A null form and a disposed one both get a fresh instance, since Application.Run
                // cannot show a disposed form.
                if (_mainFormElement == null)
                {
                    _mainFormElement = new MainFormElement();
                }
                if (_mainFormElement.IsDisposed)
                {
                    _mainFormElement = new MainFormElement();
                }
                // Blocks until the form closes; an InvalidOperationException, such as a message
                // loop already running on this thread, ends the method quietly.
                Application.Run(_mainFormElement);
            }
            catch (InvalidOperationException)
            {
            }
            catch (NullReferenceException)
            {
            }
        }

        private static void ConsoleRun(string[] args)
        {
            // This is used in the case of a console run command
            if (args != null)
            {
                bool showUi = false;
                bool cleanWith = false;
                string cleanWhere = string.Empty;
                bool clipClear = false;
                bool managerRun = false;
                bool showHelp = false;
                if (args.Length > 0)
                {
                    // Switches match case-insensitively; tokens that match no switch are skipped,
                    // but each is still read on its own pass.
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (args[i].Equals("/mgr", StringComparison.CurrentCultureIgnoreCase))
                        {
                            managerRun = true;
                        }
                        else if (args[i].Equals("/clean", StringComparison.CurrentCultureIgnoreCase))
                        {
                            cleanWith = true;
                            // The location is the next token, read only when there is one.
                            if (args.Length > i + 1)
                            {
                                // For "/clean temp" this gives "temp". That token is checked again
                                // on the next pass, so "/clean /ui" both sets the location to
                                // "/ui" and turns on the UI.
                                cleanWhere = args[i + 1];
                            }
                            // With exactly two arguments the scan stops at /clean, for example
                            // "/clean all"; with more, such as "/ui /clean all", it keeps going to
                            // pick up the other switches.
                            if (2 != args.Length)
                            {
                                continue;
                            }
                            break;
                        }
                        else if (args[i].Equals("/clipboard", StringComparison.CurrentCultureIgnoreCase) || args[i].Equals("/clip", StringComparison.CurrentCultureIgnoreCase))
                        {
                            clipClear = true;
                        }
                        else if (args[i].Equals("/ui", StringComparison.CurrentCultureIgnoreCase))
                        {
                            showUi = true;
                        }
                        else if (args[i].Equals("/?", StringComparison.CurrentCultureIgnoreCase))
                        {
                            showHelp = true;
                        }
                    }
                    // Help is handled first; without /ui the process ends here and no other switch
                    // runs.
                    if (showHelp)
                    {
                        MessageBox.Show(Resources.CommandLineHelpMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        if (!showUi)
                        {
                            Clear();
                            Environment.Exit(0);
                            return;
                        }
                    }
                    // Without /ui the process ends after the manager starts, so "/mgr /clip" never
                    // clears the clipboard.
                    if (managerRun)
                    {
                        CleaningOptimization.CleanManagerStart();
                        Console.WriteLine(Resources.CleanManagerStarted);
                        ShowCompleteCommand(Resources.CleanManagerStarted);
                        if (!showUi)
                        {
                            Clear();
                            Environment.Exit(0);
                            return;
                        }
                    }
                    if (clipClear)
                    {
                        CleaningOptimization.ClearClipboard(false);
                        Console.WriteLine(Resources.ClipCleared);
                        ShowCompleteCommand(Resources.ClipCleared);
                        if (!showUi)
                        {
                            Clear();
                            Environment.Exit(0);
                            return;
                        }
                    }
                    // /clean with no following token leaves the location empty and falls to the
                    // help or form branch below.
                    if (cleanWith && !string.IsNullOrEmpty(cleanWhere))
                    {
                        List<FileDetail> fileDetails = Systems.CustomLocation.GetLocations();
                        // A null location list is a fatal error on this path: the process exits
                        // even when /ui was given.
                        if (fileDetails == null)
                        {
                            Console.WriteLine(Resources.ConsoleCacheError);
                            Clear();
                            Environment.Exit(0);
                            return;
                        }
                        // The location is lower-cased so it matches the literals "all" and
                        // "recycle bin" and the lower-cased NameShort values in the lookup below.
                        cleanWhere = cleanWhere.ToLowerInvariant();
                        if (cleanWhere.CompareTo("all") == 0)
                        {
                            foreach (FileDetail fileDetail in fileDetails)
                            {
                                // The recycle bin entry is found by its display title and emptied
                                // through ClearRecycle, whose count is printed; every other entry
                                // goes to DeleteFiles.
                                if (fileDetail.NameShort.CompareTo(Resources.RecycleBinTitle) == 0)
                                {
                                    int result = CleaningOptimization.ClearRecycle(false);
                                    Console.WriteLine(Resources.RemovedRecycle + result);
                                }
                                else
                                {
                                    CleaningOptimization.DeleteFiles(fileDetail);
                                }
                            }
                            Console.WriteLine(Resources.ConsoleCacheSuccess);
                        }
                        else if (cleanWhere.CompareTo("recycle bin") == 0)
                        {
                            int result = CleaningOptimization.ClearRecycle(false);
                            Console.WriteLine(Resources.RemovedRecycle + result);
                        }
                        else
                        {
                            FileDetail fileDetail = fileDetails.Find(dSub => dSub.NameShort.ToLowerInvariant().CompareTo(cleanWhere) == 0);
                            // An entry with an empty FullPath is treated as not found: an error is
                            // printed, then the process exits, or the form opens when /ui was
                            // given.
                            if (string.IsNullOrEmpty(fileDetail.FullPath))
                            {
                                Console.WriteLine(Resources.ConsoleCacheError);
                                if (!showUi)
                                {
                                    Clear();
                                    Environment.Exit(0);
                                }
                                else
                                {
                                    DefaultForm();
                                    return;
                                }
                            }
                            else
                            {
                                CleaningOptimization.DeleteFiles(fileDetail);
                                Console.WriteLine(Resources.ConsoleCacheSuccess);
                            }
                        }
                        // For "temp" the alert reads "TEMP.", the two break characters, then the
                        // success text; it is built for "all", the recycle bin and a found entry
                        // alike.
                        cleanWhere = $"{cleanWhere.ToUpperInvariant()}.{"\n\r"}{Resources.ConsoleCacheSuccess}";
                        // The shell's recycle bin icon is refreshed after every clean, since any
                        // of these branches may have changed the bin's contents.
                        NativeMethods.SHUpdateRecycleBinIcon();
                        ShowCompleteCommand(cleanWhere);
                    }
                    else if (!showUi)
                    {
                        // Reached when no clean location was given and /ui is off, for example
                        // "/foo" or "/clean" alone, so the user sees the help text.
                        MessageBox.Show(Resources.CommandLineHelpMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        DefaultForm();
                        return;
                    }
                }
                // After a clean, the process exits without /ui and opens the main form with it.
                if (!showUi)
                {
                    Clear();
                    Environment.Exit(0);
                    return;
                }
                DefaultForm();
                return;
            }
            DefaultForm();
        }

        /// <summary>
        /// Shows nothing when ShowAlertNotifications is off or the message is empty; console output
        /// is written by the callers.
        /// </summary>
        private static void ShowCompleteCommand(string message)
        {
            // This is used in the case of a successful console run command
            if (!Settings.Default.ShowAlertNotifications)
            {
                return;
            }
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // A fall back to catch unhandled exceptions
            if (!Settings.Default.DisplayErrorPopup)
            {
                return;
            }
            // The message starts as the default text and is changed only when the exception's
            // exact type is CleanException; a subclass counts as None.
            string errorMessage = Resources.ErrorDefaultMessage;
            if (e != null)
            {
                // ReSharper disable once RedundantDefaultMemberInitializer
                var exceptionType = ExceptionType.None;
                if (e.ExceptionObject.GetType() == typeof(CleanException))
                {
                    exceptionType = ((CleanException) e.ExceptionObject).ExceptionTypePassed;
                }
                // FileDisk errors end the handler with no popup at all.
                if (exceptionType == ExceptionType.FileDisk)
                {
                    return;
                }
                if (exceptionType == ExceptionType.Security)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    errorMessage = errorMessage.Insert(errorMessage.Length, Resources.ExceptElevate);
                }
            }
            MessageBox.Show(errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        // ReSharper disable once UnusedParameter.Local
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // A fall back to catch thread exceptions
            if (!Settings.Default.DisplayErrorPopup)
            {
                return;
            }
            // Same rules as the domain handler, applied to exceptions from the UI thread that
            // WinForms sends to the ThreadException event.
            string errorMessage = Resources.ErrorDefaultMessage;
            if (e != null)
            {
                // ReSharper disable once RedundantDefaultMemberInitializer
                var exceptionType = ExceptionType.None;
                if (e.Exception.GetType() == typeof(CleanException))
                {
                    exceptionType = ((CleanException) e.Exception).ExceptionTypePassed;
                }
                if (exceptionType == ExceptionType.FileDisk)
                {
                    return;
                }
                if (exceptionType == ExceptionType.Security)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    errorMessage = errorMessage.Insert(errorMessage.Length, Resources.ExceptElevate);
                }
            }
            MessageBox.Show(errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Called before each Environment.Exit; it disposes the form only if not already disposed
        /// and nulls both fields, so a later DefaultForm or SetToolTip builds new ones.
        /// </summary>
        private static void Clear()
        {
            // Clear objects before closing
            if (_mainFormElement != null && !_mainFormElement.IsDisposed)
            {
                _mainFormElement.Dispose();
            }
            _mainFormElement = null;
            if (_toolTipMain != null)
            {
                _toolTipMain.Dispose();
            }
            _toolTipMain = null;
        }
    }
}
