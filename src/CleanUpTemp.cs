/*
 * Lists and deletes the contents of temp-style folders, showing the results in a WinForms list
 * box. The two View methods only collect names of files and folders. DeleteFiles and
 * DeleteTempFiles delete files first, then subfolders, and add up the bytes of each file they
 * delete. They report each removed name through AddToList. Both delete methods share the static
 * cancel flag and check it before each item, so a run stops between deletions. AddToList moves its
 * work to the list box's UI thread when it is called from another thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace Cleaner.Handler
{
    internal static class CleanUpTemp
    {
        #region global variables

        /// <summary>
        /// Read by the delete loops before each file and folder. Once it is true, a running
        /// deletion stops at its next check. Later runs return 0 without deleting anything until
        /// the flag is set back to false.
        /// </summary>
        private static bool _cancel;

        internal static bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        #endregion


        /// <summary>
        /// Returns a flat list: the top folder's file names, then each subfolder's name followed by
        /// its own file names. Files whose extension contains "ini" or "dat" are skipped. A missing
        /// path gives an empty list. Any exception during the walk ends it silently and keeps what
        /// was gathered so far.
        /// </summary>
        internal static List<string> ViewRecentFiles(string path)
        {
            var trimmedList = new List<string>();
            if (!Directory.Exists(path)) return trimmedList;
            try
            {
                var rootDirInfo = new DirectoryInfo(path);
                // Only the top folder's own files here; the files of each subfolder follow its name
                // below.
                var files = rootDirInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly);
                // Every nested level is returned, so each folder name appears once however deep it
                // is. Its files come from GetFiles with no option, which lists that folder's top
                // level only.
                var subDirs = rootDirInfo.GetDirectories("*.*", SearchOption.AllDirectories);

                foreach (var fi in files)
                {
                    // This uses Contains on the extension, not equality, and is case-sensitive.
                    // ".dat" and ".ini" are skipped, and so are ".data" or ".mini", but ".INI" is
                    // kept.
                    if (!fi.Extension.Contains("ini") && !fi.Extension.Contains("dat"))
                    {
                        trimmedList.Add(fi.Name.Trim());
                    }
                }

                foreach (var subDir in subDirs)
                {
                    trimmedList.Add(subDir.Name);
                    var subdirFiles = subDir.GetFiles();
                    foreach (var fi in subdirFiles)
                    {
                        if (!fi.Extension.Contains("ini") && !fi.Extension.Contains("dat"))
                        {
                            trimmedList.Add(fi.Name.Trim());
                        }
                    }
                }
            }
            catch
            {
            }
            trimmedList.TrimExcess();
            return trimmedList;
        }

        /// <summary>
        /// Lists every file name anywhere under the temp path, then every subfolder name, all
        /// without their paths. Equal names in different folders therefore appear more than once.
        /// Only desktop.ini and index.dat are left out, matched on the whole name without regard to
        /// case. There is no try here, so a folder that cannot be listed throws to the caller.
        /// </summary>
        internal static List<string> ViewTempFolderFiles()
        {
            var tempPath = Path.GetTempPath();
            var toreturn = new List<string>();

            if (!String.IsNullOrEmpty(tempPath))
            {
                var tempDirInfo = new DirectoryInfo(tempPath);
                var tempFiles = tempDirInfo.GetFiles("*.*", SearchOption.AllDirectories);
                var tempSubDirs = tempDirInfo.GetDirectories("*.*", SearchOption.AllDirectories);

                foreach (var fileInfo in tempFiles)
                {
                    if (!fileInfo.Name.Equals("desktop.ini", StringComparison.OrdinalIgnoreCase) &&
                        !fileInfo.Name.Equals("index.dat", StringComparison.OrdinalIgnoreCase))
                    {
                        toreturn.Add(fileInfo.Name);
                    }
                }

                foreach (var dirInfo in tempSubDirs)
                {
                    toreturn.Add(dirInfo.Name);
                }
            }
            toreturn.TrimExcess();
            return toreturn;
        }

        /// <summary>
        /// Deletes files under tempPath but keeps desktop.ini, index.dat and Layout.ini by name. It
        /// then deletes each subfolder along with whatever it still holds, and returns the bytes of
        /// the deleted files. The control and list arguments are only passed on to AddToList. A
        /// null or empty path returns 0.
        /// </summary>
        internal static long DeleteFiles(string tempPath, object control, object list)
        {
            long filesize = 0;
            if (!string.IsNullOrEmpty(tempPath))
            {
                var tempDirInfo = new DirectoryInfo(tempPath);
                try
                {
                    // Both lists are taken before anything is deleted. The folder pass can
                    // therefore reach a folder that was already removed with its parent; the
                    // DirectoryNotFoundException catch below covers that case.
                    var tempFiles = tempDirInfo.GetFiles("*.*", SearchOption.AllDirectories);
                    var tempSubDirs = tempDirInfo.GetDirectories("*.*", SearchOption.AllDirectories);
                    if (!_cancel)
                    {
                        foreach (var fileInfo in tempFiles)
                        {
                            if (_cancel) break;
                            if (!fileInfo.Name.Equals("desktop.ini", StringComparison.OrdinalIgnoreCase) &&
                                !fileInfo.Name.Equals("index.dat", StringComparison.OrdinalIgnoreCase) &&
                                !fileInfo.Name.Equals("Layout.ini", StringComparison.OrdinalIgnoreCase))
                            {
                                try
                                {
                                    // Length is added before Delete and taken back in the catch.
                                    // For example, a locked 4096-byte file adds 4096, then
                                    // subtracts it, leaving the total unchanged.
                                    filesize += fileInfo.Length;
                                    fileInfo.Delete();
                                    AddToList(fileInfo.Name.Trim(), list, control);
                                }
                                catch
                                {
                                    filesize -= fileInfo.Length;
                                }
                            }
                        }
                        foreach (var dirInfo in tempSubDirs)
                        {
                            if (_cancel) break;
                            try
                            {
                                // Files still present after the first pass are deleted here,
                                // counted with the same add-then-subtract rule.
                                var files = dirInfo.GetFiles("*.*", SearchOption.AllDirectories);
                                foreach (var fileInfo in files)
                                {
                                    filesize += fileInfo.Length;
                                    try
                                    {
                                        fileInfo.Delete();
                                        AddToList(fileInfo.Name, list, control);
                                    }
                                    catch
                                    {
                                        filesize -= fileInfo.Length;
                                    }
                                }

                                try
                                {
                                    // Deletes the folder recursively. If this fails, the folder is
                                    // skipped and not reported.
                                    dirInfo.Delete(true);
                                    AddToList(dirInfo.Name, list, control);
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                            catch (DirectoryNotFoundException)
                            {
                                //ignore
                            }
                            catch (SecurityException)
                            {
                            }
                        }
                    }
                }
                catch
                {
                    // A folder that cannot be listed is reported to the caller rather than
                    // returned as nothing to clean.
                    throw;
                }
            }


            return filesize;
        }

        private delegate void AddToListDelegate(string text, object list, object control);

        /// <summary>
        /// Adds the Removed resource text plus the trimmed name to a ListBox. A null list, an empty
        /// name, or a list of any other exact type is ignored, including a class derived from
        /// ListBox. On the UI thread it also reports progress 10 on the main form's background
        /// worker, but only when control is the MainForm.
        /// </summary>
        private static void AddToList(string text, object list, object control)
        {
            if (list == null) return;
            if (String.IsNullOrEmpty(text)) return;
            MainForm mForm = null;
            if (control != null && control.GetType() == typeof (MainForm))
                mForm = (MainForm) control;

            if (list.GetType() == typeof (ListBox))
            {
                ListBox listBox = (ListBox) list;
                if (!listBox.InvokeRequired)
                {
                    if (mForm != null)
                        mForm.backWorker.ReportProgress(10);
                    listBox.Items.Add(Properties.Resources.Removed + text.Trim());
                }
                else
                {
                    // Invoke needs a Delegate. It runs AddToList again on the list box's own
                    // thread, where InvokeRequired is false, and blocks until the item is added.
                    var d = new AddToListDelegate(AddToList);
                    listBox.Invoke(d, text, listBox, control);
                }
            }
        }


        /// <summary>
        /// Empties the user's temp folder but for the kept folder, and has no file-name exclusions.
        /// Bytes reclaimed are counted with the same add-then-subtract rule as DeleteFiles. An
        /// empty temp path returns 0.
        /// </summary>
        internal static long DeleteTempFiles(object control, object list)
        {
            // Bytes are added before each delete and subtracted if the delete throws, so only
            // deleted files count.
            long filesize = 0;
            var path = Path.GetTempPath();

            if (String.IsNullOrEmpty(path)) return filesize;
            var tempDirInfo = new DirectoryInfo(path);
            // Everything under the kept folder stays with it.
            var kept = Path.Combine(path, Properties.Resources.McaffeeTemp) + Path.DirectorySeparatorChar;
            try
            {
                var tempFiles = tempDirInfo.GetFiles("*.*", SearchOption.AllDirectories);
                // Both lists are taken before any deletion, so later entries may already be gone
                // when their turn comes.
                var tempSubDirs = tempDirInfo.GetDirectories("*.*", SearchOption.AllDirectories);
                if (!_cancel)
                {
                    foreach (var fileInfo in tempFiles)
                    {
                        if (_cancel) break;
                        // The separator at the end of kept means only paths inside the kept folder
                        // match. A sibling folder whose name merely begins with the same text,
                        // such as X2 next to X, is still cleaned.
                        if (fileInfo.FullName.StartsWith(kept, StringComparison.Ordinal)) continue;
                        try
                        {
                            filesize += fileInfo.Length;
                            fileInfo.Delete();
                            AddToList(fileInfo.Name.Trim(), list, control);
                        }
                        catch
                        {
                            filesize -= fileInfo.Length;
                        }
                    }

                    foreach (var dirInfo in tempSubDirs)
                    {
                        if (_cancel) break;
                        try
                        {
                            // The folder whose name equals the McaffeeTemp resource is kept, along
                            // with its files and subfolders. The comparison is ordinal and
                            // case-sensitive.
                            if (!dirInfo.Name.Equals(Properties.Resources.McaffeeTemp) && !dirInfo.FullName.StartsWith(kept, StringComparison.Ordinal))
                            {
                                // Deleting recursively also removes subfolders that appear later
                                // in tempSubDirs. Their own Delete calls then throw, and the empty
                                // catch skips them.
                                dirInfo.Delete(true);
                                AddToList(dirInfo.Name, list, control);
                            }
                            else
                            {
                                continue;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                // A folder that cannot be listed is reported to the caller rather than returned as
                // nothing to clean.
                throw;
            }
            return filesize;
        }
    }
}
