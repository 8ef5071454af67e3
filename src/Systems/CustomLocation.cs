/*
 * Keeps per-user backups in isolated storage and lists the special folders the cleaner works on.
 * GetDataLocation finds or creates a named storage entry, and every backup method reads or writes
 * through it. Registry backups are stored as one RegistryKeyValuePair per entry, keyed by the
 * integer value of an ExpLocations member. Backed-up start items share one entry, "StartItems",
 * which holds a serialized List<string>. GetLocations builds the folder list separately and caches
 * it in a static field for later calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;

namespace Cleaner.Handler.Systems
{
    /// <summary>
    /// Provide list of user-specific locations.
    /// </summary>
    internal static class CustomLocation
    {
        #region "Using Local File System"

        /// <summary>
        /// Fetch the stream stored under the specified name.
        /// Opens the entry if it exists, creates it when requested, otherwise returns null.
        /// </summary>
        /// <param name="match">match boundary</param>
        /// <param name="createFile">choice to create file</param>
        /// <returns></returns>
        private static IsolatedStorageFileStream GetDataLocation(string match, bool createFile)
        {
            // A null or empty name returns null before the store is touched, so callers must treat
            // null as "no entry" whether the name was missing or the entry was.
            if (string.IsNullOrEmpty(match))
                return null;

            IsolatedStorageFile isoStorage = null;
            IsolatedStorageFileStream isoStream = null;
            List<string> dataList = null;
            string matchPath = string.Empty;
            // _formatString is created lazily here because the finally block below sets it to
            // null, so each call starts with a fresh instance.
            if(_formatString == null)
                _formatString = new RegistryStringFormat();
            try
            {
                // The store is scoped to the user and the application domain, so an entry written
                // here is found later only by the same user under the same domain identity.
                isoStorage = IsolatedStorageFile.GetUserStoreForDomain();

                dataList = new List<string>(0);

                bool filePresent = false;

                // get all directories in the user store
                string[] location = isoStorage.GetDirectoryNames(SearchPattern);
                // get all files in the user store
                string[] fileLocation = isoStorage.GetFileNames(SearchPattern);
                // The raw name is passed through string.Format with _formatString as provider and
                // the F format. The result, not the raw name, is compared with the stored names
                // below.
                match = string.Format(_formatString, @"{0:F}", match);
                #region boundary
                // Directory names are searched first. File names are searched only when no
                // directory matched, and matchPath keeps whichever hit was found.
                if (location != null)
                {
                    dataList.AddRange(location);
                    // Find returns the first name whose culture-sensitive CompareTo equals zero,
                    // or null when none does. IsNullOrEmpty therefore maps both "no match" and an
                    // empty name to not present.
                    matchPath = dataList.Find(p => p.CompareTo(match) == 0);
                    filePresent = !(string.IsNullOrEmpty(matchPath));
                 
                }
                if (!filePresent && fileLocation != null)
                {
                    // The list is cleared before reuse so that directory names from the first
                    // search cannot match during the file-name search.
                    dataList.Clear();
                    dataList.AddRange(fileLocation);
                    matchPath = dataList.Find(p => p.CompareTo(match) == 0);
                    filePresent = !(String.IsNullOrEmpty(matchPath));
                    dataList.Clear();
                }
                #endregion
                #region restore, create, write
                // An existing entry is opened with FileMode.Open for read and write, so its stream
                // starts at position 0 over the old contents.
                if (filePresent)
                {
                    isoStream = new IsolatedStorageFileStream(
                        matchPath, FileMode.Open, FileAccess.ReadWrite);
                    return isoStream;
                }
                else if (createFile && !filePresent && !String.IsNullOrEmpty(match))
                {
                    // The create branch passes match, which is already formatted, through the same
                    // formatting a second time. OpenOrCreate leaves an entry unchanged if one with
                    // the resulting name already exists.
                    isoStream = new IsolatedStorageFileStream(
                        string.Format(_formatString, @"{0:F}", match),
                        FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    match = isoStream.Name;
                    return isoStream;
                }
                else
                    return null;
                #endregion
            }
            catch // get exception
            {
                // Any failure, including one from opening the stream, is replaced by
                // CleanException with FileDisk. Callers that catch only framework exceptions will
                // therefore not catch this one.
                throw new CleanException(ExceptionType.FileDisk);

            }
            finally // close all
            {
                // Closing the store here leaves the returned stream open. The caller owns the
                // stream and must close it.
                if (isoStorage != null)
                    isoStorage.Close();

                if (dataList != null)
                    dataList.Clear();

                dataList = null;
                // Resetting the shared provider means later code needs the lazy check at the top
                // of each storage method before it uses _formatString.
                _formatString = null;
            }
        }
        /// <summary>
        /// Delete restored location from system storage.
        /// </summary>
        /// <param name="location"></param>
        private static void DeleteRestored(ExpLocations location)
        {
            IsolatedStorageFile fileData = null;
            List<String> dataList = null;
            // This mirrors GetDataLocation: the provider is recreated if an earlier
            // GetDataLocation call left it null.
            if (_formatString == null)
                _formatString = new RegistryStringFormat();

            try
            {
                bool filePresent = false;
                string matchPath = string.Empty;
                string match = string.Empty;

                fileData = IsolatedStorageFile.GetUserStoreForDomain();
                dataList = new List<string>(0);              

                // get all directories in the user store
                string[] dirLocation = fileData.GetDirectoryNames(SearchPattern);
                // get all files in the user store
                string[] fileLocation = fileData.GetFileNames(SearchPattern);
                // The key is the enum's integer value written with NumberInfo, so it does not
                // depend on the user's culture. For example, a member with value 3 becomes "3"
                // before formatting. This is the same key SerialBackup and RestoreDefault derive.
                match = string.Format(_formatString, @"{0:F}", 
                    ((int)location).ToString(NumberInfo));
                // The directory-then-file search repeats GetDataLocation's lookup, so an entry is
                // matched here under the same rules that found it there.
                if (dirLocation != null)
                {
                    dataList.AddRange(dirLocation);
                    matchPath = dataList.Find(p => p.CompareTo(match) == 0);
                    filePresent = !(String.IsNullOrEmpty(matchPath));

                }
                if (!filePresent && fileLocation != null)
                {
                    dataList.Clear();
                    dataList.AddRange(fileLocation);
                    matchPath = dataList.Find(p => p.CompareTo(match) == 0);
                    filePresent = !(string.IsNullOrEmpty(matchPath));
                    dataList.Clear();

                }
                // Nothing is deleted when no name matched, and the method returns quietly in that
                // case.
                if (filePresent)
                    fileData.DeleteFile(matchPath);
            }
            catch // get exception
            {
                // Every failure, including the delete itself, is reported as CleanException with
                // Security.
                throw new CleanException(ExceptionType.Security);
            }
            finally // close all
            {
                if (fileData != null)
                    fileData.Dispose();
            }
        }
        /// <summary>
        /// serialize backup items against the graph to isolated storage
        /// </summary>
        /// <param name="graph"></param>
        internal static bool SerialBackup(RegistryKeyValuePair graph)
        {
            // Null input, a null item list and an empty item list all return false without
            // touching storage.
            if (graph == null)
                return false;
            bool completed = false;
            Stream stream = null;
            try
            {
                if (graph.RegistryItemList == null)
                    return false;
                if (graph.RegistryItemList.Count <= 0)
                    return false;

                // The storage key comes from the RootLocation of the first item only, so a graph
                // is filed under that location even when later items have other roots. createFile
                // is true, so the first backup for a location creates its entry.
                stream = GetDataLocation(((int)graph.RegistryItemList[0].RootLocation).ToString(NumberInfo), true);
                if (stream == null)
                    return false;
                BinaryFormatter bn = new BinaryFormatter();
                // The whole graph is written with BinaryFormatter, so RegistryKeyValuePair and the
                // types it holds must be serializable for this to succeed.
                bn.Serialize(stream, graph);
                // completed becomes true only after Serialize returns. The catch blocks and the
                // early returns leave it false.
                completed = true;
            }
            catch (SerializationException) { completed = false; }
            catch (SecurityException) { completed = false; }
            catch (FileNotFoundException) { completed = false; }
            finally
            {
                // The stream is closed on every path, including early returns inside the try.
                if (stream != null)
                    stream.Close();
            }
            // Only serialization, security and file-not-found errors become false. A
            // CleanException from GetDataLocation propagates to the caller.
            return completed;
        }

        /// <summary>
        /// get backup items from isolated store
        /// </summary>
        /// <param name="location">backup location</param>
        /// <returns></returns>
        internal static RegistryKeyValuePair GetBackupItems(ExpLocations location)
        {
            Stream stream = null;
            RegistryKeyValuePair item = null;
            try
            {
                // createFile is false, so a location that was never backed up yields a null stream
                // and a null result rather than a new empty entry.
                stream = GetDataLocation(((int)location).ToString(NumberInfo), false);
                if (stream == null)
                    return null;
                BinaryFormatter deSerialize = new BinaryFormatter();
                // The cast below throws InvalidCastException if the entry holds another type. That
                // exception is not among those caught here.
                Object storeData = deSerialize.Deserialize(stream);
                if (storeData != null)
                    item = (RegistryKeyValuePair)storeData;
                else
                    item = null;
            }
            catch (SerializationException) { item = null; }
            catch (SecurityException) { item = null; }
            catch (FileNotFoundException) { item = null; }
            finally
            {
                // The stream is closed even when deserialization fails and the caught error turns
                // the result into null.
                if (stream != null)
                    stream.Close();
            }
            return item;
        }
        /// <summary>
        /// before removing from online registry, ensure that start item is to be backup
        /// again
        /// </summary>
        /// <param name="item"></param>
        internal static bool BackupStartItem(String item)
        {
            // A null or empty item returns false and leaves the stored list unchanged.
            if (String.IsNullOrEmpty(item))
                return false;
            bool completed = false;
            Stream stream = null;
            BinaryFormatter deSerialize = null;
            // backupItem collects the current stored list. It starts empty, so a missing or
            // unreadable entry leads to a list holding only the new item.
            List<String> backupItem = new List<string>();
            try
            {
                // createFile is true so the shared "StartItems" entry exists before the first
                // read. A newly created, empty entry makes Deserialize throw, and that is handled
                // below as an empty list.
                stream = GetDataLocation("StartItems", true);
                if (stream == null)
                    return false;
                deSerialize = new BinaryFormatter();
                object storeData = null;
                try
                {
                    // The inner try exists so that a corrupt or empty entry only resets the list
                    // instead of stopping the backup.
                    storeData = deSerialize.Deserialize(stream);
                    if (storeData != null)
                        backupItem.AddRange((List<String>)storeData);
                    else
                        backupItem.Clear();
                    completed = true;
                }
                catch (SerializationException)
                {
                    backupItem.Clear();
                    completed = false;
                }
                catch (FormatException)
                {
                    backupItem.Clear();
                    completed = false;
                }
                catch (InvalidCastException)
                {
                    backupItem.Clear();
                    completed = false;
                }
                catch (NullReferenceException)
                {
                    backupItem.Clear();
                    completed = false;
                }
                catch (ArgumentNullException)
                {
                    backupItem.Clear();
                    completed = false;
                }
                catch (SecurityException)
                {
                    backupItem.Clear();
                    completed = false;
                }
                finally
                {
                    // The read stream is closed before the same entry is opened again. The finally
                    // block then writes the list whether or not the read succeeded.
                    if (stream != null)
                        stream.Close();
                    stream = GetDataLocation("StartItems", true);
                    // The Contains check keeps each item at most once in the stored list, so
                    // backing up the same item twice stores it once.
                    if (!backupItem.Contains(item))
                        backupItem.Add(item);
                    deSerialize = new BinaryFormatter();
                    // The list is written back to the start of the entry. This Serialize call runs
                    // in the inner finally, so a failure here falls through to the outer catch
                    // blocks.
                    deSerialize.Serialize(stream, backupItem);
                    // completed is set true here even when an inner catch set it to false earlier.
                    // The result reflects whether the write ran, not whether the old list could be
                    // read.
                    completed = true;
                }
            }
            catch (SerializationException) { completed = false; }
            catch (SecurityException) { completed = false; }
            catch (FileNotFoundException) { completed = false; }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            // The formatter is released locally; the stream has already been closed by the finally
            // block above.
            deSerialize = null;
            return completed;
        }

        /// <summary>
        /// remove from backup after restoring
        /// </summary>
        /// <param name="item"></param>
        internal static bool RestoreStartItem(string item, char split)
        {
            // A null or empty item returns false before any restore is attempted.
            if (String.IsNullOrEmpty(item))
                return false;
            bool completed = false;
            Stream stream = null;            
            BinaryFormatter deSerialize = null;
            List<String> backupItem = new List<string>();
            try
            {
                // The stored list changes only when CleaningOptimization.RestoreStartupItem
                // reports success. On failure the item stays backed up and its false result is
                // returned.
                completed = CleaningOptimization.RestoreStartupItem(item, split);
                if (completed)                    
                {
                    // The read uses createFile true, while the write-back below uses false. Both
                    // normally resolve to the same "StartItems" entry.
                    stream = GetDataLocation("StartItems", true);
                    if (stream == null)
                        return false;
                    deSerialize = new BinaryFormatter();
                    object storeData = null;
                    try
                    {
                        // Read failures only empty the list, so the finally block below still runs
                        // with whatever could be recovered.
                        storeData = deSerialize.Deserialize(stream);
                        if (storeData != null)
                            backupItem.AddRange((List<String>)storeData);
                        else
                            backupItem.Clear();
                    }
                    catch (SerializationException) { backupItem.Clear(); }
                    catch (FormatException) { backupItem.Clear(); }
                    catch (InvalidCastException) { backupItem.Clear(); }
                    catch (NullReferenceException) { backupItem.Clear(); }
                    catch (ArgumentNullException) { backupItem.Clear(); }
                    catch (SecurityException) { backupItem.Clear(); }
                    finally
                    {
                        // Remove deletes the first matching entry. Because BackupStartItem never
                        // stores duplicates, that removes the item completely.
                        if (backupItem.Contains(item))
                            backupItem.Remove(item);
                        if (stream != null)
                            stream.Close();
                        // The entry is reopened after the read stream is closed. When it cannot be
                        // found the list is not written back and completed keeps the value from
                        // the restore call.
                        stream = GetDataLocation("StartItems", false);
                        if (stream != null)
                        {
                            deSerialize.Serialize(stream, backupItem);
                            completed = true;
                        }
                    }
                }
            }
            catch (SerializationException) { completed = false; }
            catch (SecurityException) { completed = false; }
            catch (FileNotFoundException) { completed = false; }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            // As in BackupStartItem, only the formatter is reset here; the outer finally has
            // already closed the stream.
            deSerialize = null;
            return completed;
        }

        /// <summary>
        /// restore default backup
        /// </summary>
        /// <param name="item"></param>
        internal static bool RestoreDefault(ExpLocations item)
        {
            // ExpLocations.None is rejected up front because it never has a backup entry to
            // restore.
            if (item == ExpLocations.None)
                return false;
            bool completed = false;
            Stream stream = null;
            BinaryFormatter deSerialize = null;
            RegistryKeyValuePair startUpItem = null;
            try
            {
                // createFile is false, so a location with no backup returns false instead of
                // creating an empty entry.
                stream = GetDataLocation(((int)item).ToString(NumberInfo), false);
                if (stream == null)
                    return false;
                deSerialize = new BinaryFormatter();
                object storeData = deSerialize.Deserialize(stream);
                // The exact-type check means an entry holding any other type, including a derived
                // type, counts as not restored rather than raising a cast error.
                if (storeData != null)
                    if (storeData.GetType() == typeof(RegistryKeyValuePair))
                    {
                        startUpItem = (RegistryKeyValuePair)storeData;
                        // Success means RestoreRegistryItem reported a positive count. For
                        // example, a result of 0 leaves the backup entry in place for a later
                        // attempt.
                        completed = CleaningOptimization.RestoreRegistryItem(startUpItem) > 0;
                        if (completed && stream != null)
                        {
                            // The stream is released before DeleteRestored looks up and deletes
                            // the same storage entry. The finally block disposes it again.
                            stream.Dispose();
                            // The entry to delete is keyed by the first item's RootLocation, the
                            // same key SerialBackup used when writing this graph. Both a null and
                            // an empty list skip the delete.
                            if ((startUpItem.RegistryItemList != null) && (startUpItem.RegistryItemList.Count > 0))
                                DeleteRestored(startUpItem.RegistryItemList[0].RootLocation);
                        }
                    }
                    else
                        completed = false;
                else
                    completed = false;
            }
            catch
            {
                // Every failure is rethrown as CleanException with Security, including
                // CleanException raised by the storage helpers, so callers never see false from an
                // error.
                completed = false;
                throw new CleanException(ExceptionType.Security);
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
            return completed;
        }

        /// <summary>
        /// get start items
        /// </summary>
        /// <returns></returns>
        internal static List<string> GetStartupItems()
        {
            Stream stream = null;
            BinaryFormatter deSerialize = null;
            List<String> backupItem = new List<string>();
            try
            {
                // Reading with createFile true creates the "StartItems" entry on first use. An
                // empty new entry then fails to deserialize and yields an empty list.
                stream = GetDataLocation("StartItems", true);
                if (stream == null)
                    return backupItem;
                deSerialize = new BinaryFormatter();
                object storeData = null;
                try
                {
                    // The list is built only from the stored data. A wrong type or a corrupt
                    // stream clears it instead of passing the error on.
                    storeData = deSerialize.Deserialize(stream);
                    if (storeData != null)
                        backupItem.AddRange((List<String>)storeData);
                    else
                        backupItem.Clear();
                }
                catch (SerializationException) { backupItem.Clear(); }
                catch (FormatException) { backupItem.Clear(); }
                catch (InvalidCastException) { backupItem.Clear(); }
                catch (NullReferenceException) { backupItem.Clear(); }
                catch (ArgumentNullException) { backupItem.Clear(); }
                catch (SecurityException) { backupItem.Clear(); }                
            }
            catch (SerializationException) { backupItem.Clear(); }
            catch (SecurityException) { backupItem.Clear(); }
            catch (FileNotFoundException) { backupItem.Clear(); }
            finally
            {
                // The stream is closed on every path. The list returned is never null, though it
                // may be empty.
                if (stream != null)
                    stream.Close();
                deSerialize = null;
            }
            return backupItem;
        }

        #endregion

        #region "fields"
        
        /// <summary>
        /// "*.*" is used by both lookup methods to list every directory and file name in the user
        /// store.
        /// </summary>
        private const string SearchPattern = "*.*";
        /// <summary>
        /// The two _appleCookies-based paths in GetLocations are derived by replacing its last
        /// segment, so changing this constant moves all three folders it feeds.
        /// </summary>
        private const string _appleCookies = @"\Apple Computer\Safari\Cookies";
        private const string _macroShared = @"\Macromedia\Flash Player\#SharedObjects";
        /// <summary>
        /// _details is the cached result of GetLocations. Once it holds any entry it is returned as
        /// is, and it is never rebuilt for the life of the process.
        /// </summary>
        private static List<FileDetail> _details;
        /// <summary>
        /// _formatString is shared by the storage methods and reset to null after each
        /// GetDataLocation call, so no code may assume it stays set.
        /// </summary>
        private static RegistryStringFormat _formatString;
        private static NumberFormatInfo _numberFormat;

        #endregion

        #region "properties"

        /// <summary>
        /// Number format info
        /// </summary>
        private static NumberFormatInfo NumberInfo
        {
            // new NumberFormatInfo() gives a culture-independent format. This keeps storage keys
            // such as "3" the same under any user locale.
            get 
            {
                if (_numberFormat == null)
                    _numberFormat = new NumberFormatInfo();
                return _numberFormat;
            }
        }
        #endregion

        #region "methods"

        /// <summary>
        /// List special folder location determined by the operating system.
        /// </summary>
        /// <returns></returns>
        internal static List<FileDetail> GetLocations()
        {
            // A non-empty cached list is returned at once. This includes a list left partial by an
            // exception on an earlier call.
            if (_details == null)
                _details = new List<FileDetail>();

            if (_details.Count > 0)
            {
                _details.TrimExcess();
                return _details;
            }

            _details.Clear();
            FileDetail fileDetail = new FileDetail();
            // MinSize is a sentinel size given to every entry. It marks folders whose length is
            // not measured, so display code can show a dash instead of a number.
            const long MinSize = -20000; //show as -, since folder does not return length
            

            try
            {
                // cookies
                string fileLocation = System.Environment.GetFolderPath(
                    Environment.SpecialFolder.Cookies);
                // Each folder below is added only if it exists on this machine, so the list length
                // varies between users and systems.
                if (System.IO.Directory.Exists(fileLocation))
                {
                    fileDetail.FullPath = fileLocation;
                    fileDetail.FileSize = MinSize;
                    fileDetail.NameShort = Handler.Properties.Resources.Cookies;
                    // Contains depends on FileDetail's equality. It keeps an equal entry from
                    // being added twice.
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }
                fileLocation = null;
                fileDetail.Clear();

                // history
                fileDetail = new FileDetail();
                fileLocation = System.Environment.GetFolderPath(
                    Environment.SpecialFolder.History);
                if (System.IO.Directory.Exists(fileLocation))
                {
                    fileDetail.FileSize = MinSize;
                    fileDetail.FullPath = fileLocation; ;
                    fileDetail.NameShort = Handler.Properties.Resources.History;
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }
                fileLocation = null;

                fileDetail.Clear();
                // temporary file
                fileDetail = new FileDetail();
                fileLocation = System.Environment.GetFolderPath(
                    Environment.SpecialFolder.InternetCache);
                if (System.IO.Directory.Exists(fileLocation))
                {                    
                    fileDetail.FileSize = MinSize;
                    fileDetail.FullPath = fileLocation;                    
                    // This InternetCache entry and the temp-path entry after it share the
                    // NodeTemporaryTitle label, so both appear under the same name.
                    fileDetail.NameShort = Handler.Properties.Resources.NodeTemporaryTitle;
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }
                fileLocation = null;

                fileDetail.Clear();
                // temporary file
                fileDetail = new FileDetail();
                // GetTempPath is used instead of a special folder because the temp directory has
                // no SpecialFolder value. Its usual trailing separator does not affect
                // Directory.Exists.
                fileLocation = System.IO.Path.GetTempPath();
                if (System.IO.Directory.Exists(fileLocation))
                {
                    fileDetail.FileSize = MinSize;
                    fileDetail.FullPath = fileLocation;
                    fileDetail.NameShort = Handler.Properties.Resources.NodeTemporaryTitle;
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }
                fileLocation = null;

                fileDetail.Clear();                
                //recent
                fileDetail = new FileDetail();
                fileLocation = System.Environment.GetFolderPath(
                    Environment.SpecialFolder.Recent);
                if (System.IO.Directory.Exists(fileLocation))
                {
                    fileDetail.FileSize = MinSize;
                    fileDetail.NameShort = Handler.Properties.Resources.Recent;
                    fileDetail.FullPath = fileLocation;
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }
                fileLocation = null;

                fileDetail.Clear();
                // cache in safari mode
                fileDetail = new FileDetail();
                // Replacing "Cookies" in the constant points the path at the sibling "WebPage
                // Previews" folder under the same parent, appended to the local application data
                // folder.
                string safariLocation = Environment.GetFolderPath(
                    System.Environment.SpecialFolder.LocalApplicationData) + 
                    _appleCookies.Replace("Cookies", "WebPage Previews");
                if (System.IO.Directory.Exists(safariLocation))
                {
                    fileDetail.FileSize = MinSize;
                    fileDetail.FullPath = safariLocation;
                    fileDetail.NameShort = Handler.Properties.Resources.SafariBrowse;
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }
                safariLocation = null;

                fileDetail.Clear();
                // history in safari mode
                fileDetail = new FileDetail();
                // The same replacement gives the sibling "History" folder, again under the local
                // application data folder.
                safariLocation = Environment.GetFolderPath(
                    System.Environment.SpecialFolder.LocalApplicationData) + 
                    _appleCookies.Replace("Cookies", "History");
                if (System.IO.Directory.Exists(safariLocation))
                {
                    fileDetail.FileSize = MinSize;
                    fileDetail.FullPath = safariLocation;
                    fileDetail.NameShort = Handler.Properties.Resources.SafariBrowse;
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }
                fileDetail.Clear();                
                //cookies in safari mode
                fileDetail = new FileDetail();
                safariLocation = null;
                // This path uses the roaming ApplicationData folder with the constant unchanged,
                // unlike the two entries above, which use LocalApplicationData.
                safariLocation = Environment.GetFolderPath(
                    System.Environment.SpecialFolder.ApplicationData) + 
                    _appleCookies;
                if (System.IO.Directory.Exists(safariLocation))
                {
                    fileDetail = new FileDetail();
                    fileDetail.FileSize = MinSize;
                    fileDetail.FullPath = safariLocation;                    
                    fileDetail.NameShort = Handler.Properties.Resources.SafariBrowse;
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }
                safariLocation = null;

                fileDetail.Clear();
                // office recent
                fileDetail = new FileDetail();
                fileLocation = System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.ApplicationData) +
                    @"\Microsoft\Office\Recent";
                if (System.IO.Directory.Exists(fileLocation))
                {
                    fileDetail.FileSize = MinSize;
                    // This entry reuses the Recent label, so it appears under the same name as the
                    // system Recent folder.
                    fileDetail.NameShort = Handler.Properties.Resources.Recent;
                    fileDetail.FullPath = fileLocation;
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }
                fileLocation = null;

                fileDetail.Clear();
                // flash shared objects
                fileDetail = new FileDetail();
                // _macroShared is appended to the roaming application data folder, and the entry
                // is added only if that folder exists.
                fileLocation = System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.ApplicationData) +
                    _macroShared;
                if (System.IO.Directory.Exists(fileLocation))
                {
                    fileDetail.FileSize = MinSize;
                    fileDetail.FullPath = fileLocation;                    
                    fileDetail.NameShort = Handler.Properties.Resources.MacroMedia;
                    if (!_details.Contains(fileDetail))
                        _details.Add(fileDetail);
                }

                fileDetail.Clear();
                //recyclebin
                fileDetail = new FileDetail();               
                // The recycle bin entry has no folder path. Its FullPath and NameShort both hold
                // the resource title, and it is added without any existence check.
                fileDetail.FileSize = MinSize;
                fileDetail.FullPath = Handler.Properties.Resources.RecycleBinTitle;
                fileDetail.NameShort = fileDetail.FullPath;
                if (!_details.Contains(fileDetail))
                    _details.Add(fileDetail);
                fileLocation = null;

                // TrimExcess shrinks the list's capacity to its count, because the cached list is
                // kept for the rest of the process.
                _details.TrimExcess();
                return _details;
            }
            catch (NullReferenceException)
            {
                // Null-reference, argument and out-of-memory errors return whatever was collected
                // so far. Because that partial list is non-empty, later calls return it from the
                // cache.
                return _details;
            }
            catch (ArgumentException)
            {
                return _details;
            }
            catch (OutOfMemoryException)
            {
                return _details;
            }
        }

        #endregion
    }
}
