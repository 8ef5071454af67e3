/*
 * Bundles the maintenance actions of a Windows clean-up utility into one static class. It launches
 * system programs as separate processes, lists drives with their sizes, empties the per-user
 * recycle folders and flushes the DNS cache. It also lists and deletes files under allowed
 * locations, and previews, deletes and restores Explorer, Internet Explorer and Run registry
 * entries. Registry paths come from the nested RegNames and folder work from the nested
 * CleanUpTemp, and registry deletes are backed up through CustomLocation before anything is
 * removed. The only shared mutable state is the cached formatter in RegNames and the lazily loaded
 * list of allowed delete locations.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Security.Policy;
using System.Security.Principal;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Windows.Forms;
using Cleaner.Handler.Properties;

namespace Cleaner.Handler.Systems
{
	#region CleaningOptimization
	/// <summary>
	/// Static holder with no instance state; every public entry point is an internal static method,
	/// and the nested classes keep path building and folder work apart from the callers.
	/// </summary>
	internal static class CleaningOptimization
	{
		#region ExpLocations

		#region RegNames

		/// <summary>
		/// Builds relative registry paths. GetFormat's results are opened under HKEY_CURRENT_USER,
		/// and the two properties' roots are opened under HKEY_LOCAL_MACHINE after callers append
		/// \\Run.
		/// </summary>
		private static class RegNames
		{
			#region Fields
			private const string _rootExplorer = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\{0:C}";
			private const string _rootIE = "Software\\Microsoft\\Internet Explorer\\{0:C}";
			/// <summary>
			/// Same CurrentVersion path under Wow6432Node, which on 64-bit Windows holds the
			/// registry view used by 32-bit programs; the startup methods use it as their second
			/// Run key.
			/// </summary>
			private const string _rootSixtyFour = "Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion";
			private const string _rootVisual = "Software\\Microsoft\\VisualStudio\\{0:C}";
			private const string _rootRunThirtyTwo = "Software\\Microsoft\\Windows\\CurrentVersion";

			// Keys used
			private static string _typedPaths = "TypedPaths";
			/// <summary>
			/// Key names placed into the {0:C} placeholder of _rootExplorer; only _typedUrl goes
			/// into _rootIE instead.
			/// </summary>
			private static string _common = "ComDlg32";
			private static string _recent = "RecentDocs";
			private static string _run = "RunMRU";
			private static string _stream = "StreamMRU";
			private const string _typedUrl = "TypedURLs";

			// fast String.format.
			private static RegistryStringFormat _formatter;
			#endregion

			#region Methods
			// Methods that registry paths to return.
			internal static string GetFormat(ExpLocations location)
			{
				// Stays empty for None and for any enum value the switch does not handle, so those
				// callers get an empty relative path.
				string expLocation = String.Empty;

				// Created on the first call and reused by every later call.
				if (_formatter == null)
					_formatter = new RegistryStringFormat();

				switch (location)
				{
					case ExpLocations.None:
						expLocation = String.Empty;
						break;
					case ExpLocations.ComDlg:
						// Example: ComDlg puts ComDlg32 into the Explorer root placeholder, with
						// the name passed through _formatter together with the C format specifier.
						expLocation = String.Format(_formatter, _rootExplorer, _common);
						break;
					case ExpLocations.TypedPaths:
						expLocation = String.Format(_formatter, _rootExplorer, _typedPaths);
						break;
					case ExpLocations.RecentDocs:
						expLocation = String.Format(_formatter, _rootExplorer, _recent);
						break;
					case ExpLocations.RunMRU:
						expLocation = String.Format(_formatter, _rootExplorer, _run);
						break;
					case ExpLocations.StreamMRU:
						expLocation = String.Format(_formatter, _rootExplorer, _stream);
						break;
					case ExpLocations.TypedUrls:
						expLocation = String.Format(_formatter, _rootIE, _typedUrl);
						break;
				}

				return expLocation;
			}
			#endregion

			#region Properties
			/// <summary>
			/// Returned unformatted; callers append \\Run before opening them.
			/// </summary>
			internal static string OSSixFour{get{return _rootSixtyFour;}}
			internal static string OSThirtyTwo{get{return _rootRunThirtyTwo;}}
			#endregion
		}
		#endregion

		#endregion

		#region InternalMethods

		#region VisitWELVALIX
		/// <summary>
		/// Opens the product web site in Internet Explorer.
		/// </summary>
		internal static void VisitWelvalix()
		{
			Process p = null;

			try
			{
				// Starts Internet Explorer with -nohome and the site argument; each catch rethrows
				// unchanged, so the method adds only disposal of the Process object.
				p = Process.Start("IExplore.exe", "-nohome www.vendor.example");
			}
			catch(ArgumentNullException)
			{
				throw;
			}
			catch(System.ComponentModel.Win32Exception)
			{
				throw;
			}
			catch(ObjectDisposedException)
			{
				throw;
			}
			catch(System.IO.FileNotFoundException)
			{
				throw;
			}
			finally
			{
				// Dispose releases the Process handle only; the browser keeps running.
				if (p != null)
					p.Dispose();
			}
		}
		#endregion

		#region DiskState
		/// <summary>
		/// Get Drive names on machine, MegabBytes throughout.
		/// </summary>
		/// <param name="includeNonValidString">Should invalid strings be included</param>
		internal static List<DiskState> DriveNamesForMachine(bool includeNonValidString)
		{
			// Stays null, and is returned as null, if GetLogicalDrives yields no array.
			List<DiskState> stateList = null;

			try
			{
				// Root names come back in the form "C:\".
				string[] driveNames = Environment.GetLogicalDrives();

				if (driveNames == null)
					return stateList;

				stateList = new List<DiskState>(driveNames.Length);

				DiskState state = null;

				for(int i = 0; i < driveNames.Length; ++i)
				{
					string name = driveNames[i];
					DriveInfo info = new DriveInfo(name);

					// Only ready fixed drives get real sizes; removable, network, optical and
					// not-ready drives all go to the else branch.
					if ((info.DriveType == DriveType.Fixed) && (info.IsReady) &&
						(info.DriveType != DriveType.CDRom))
					{
						long free = 0;
						long total = 0;

						try
						{
							// Sizes are decimal megabytes with integer division, so
							// 256,060,514,304 bytes becomes 256060.
							total = info.TotalSize / 1000000; // MGBs...
							free = info.AvailableFreeSpace / 1000000;
							state = new DiskState(free, total, name);
						}
						catch(IOException)
						{
							total = 0;
							free = 0;
						}
						finally
						{
							// Duplicates are filtered with Contains, so whether two entries count
							// as one depends on how DiskState compares.
							if ((state != null) && (!stateList.Contains(state)))
								stateList.Add(state);
						}
					}
					else
					{
						// With includeNonValidString, the remaining drives are listed with zero
						// sizes, except the one whose name equals Resources.ALetter ignoring case.
						if ((includeNonValidString) && (!name.Equals(Resources.ALetter, StringComparison.CurrentCultureIgnoreCase)))
						{
							state = new DiskState(0, 0, name);

							if (!stateList.Contains(state))
							{
								stateList.Add(state);
							}
						}
					}
				}

				// Entries are sorted by Letter with string CompareTo, so "C:\" comes before "D:\".
				if ((stateList != null) && (stateList.Count > 0))
				{	
					stateList.TrimExcess();
					stateList.Sort(delegate (DiskState a, DiskState b) {return a.Letter.CompareTo(b.Letter);});
				}
			}
			catch(ArgumentNullException)
			{
				// Argument errors become CleanException General and security errors become
				// CleanException Security; an IOException raised outside the inner try is not
				// caught here.
				throw new CleanException(ExceptionType.General);
			}
			catch(ArgumentException)
			{
				throw new CleanException(ExceptionType.General);
			}
			catch(System.Security.SecurityException)
			{
				throw new CleanException(ExceptionType.Security);
			}

			return stateList;
		}
		#endregion

		#region SystemRestore
		/// <summary>
		/// Starts System Restore.
		/// </summary>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static bool SystemRestore()
		{
			Process p = null;

			try
			{
				// Major version 6 or higher starts Resources.RestoreXp by name, while 5 or lower
				// builds a full path from %windir%, Resources.SystemRestoreDir and the same
				// resource; together the two tests cover every major version.
				if(Environment.OSVersion.Version.Major >= 6)
					p = Process.Start(Resources.RestoreXp);
				else if (Environment.OSVersion.Version.Major <= 5)
					p = Process.Start(Environment.ExpandEnvironmentVariables("%windir%") + Resources.SystemRestoreDir + Resources.RestoreXp);

				// A started process with a positive SessionId, that is one outside session 0,
				// counts as success; the method does not wait for it.
				if (p != null)
					return (p.SessionId > 0);

				// Reached when Process.Start returns null, which it does when no new process was
				// started.
				return false;
			}
			catch(ArgumentNullException)
			{
				throw;
			}
			catch(System.ComponentModel.Win32Exception)
			{
				throw;
			}
			catch(ObjectDisposedException)
			{
				throw;
			}
			catch(System.IO.FileNotFoundException)
			{
				throw;
			}
			finally
			{
				// Only the Process handle is released; the launched program keeps running.
				if (p != null)
				{
					p.Dispose();
				}
			}
		}
		#endregion

		#region DefragStart
		/// <summary>
		/// Starts Disk Defragmenter.
		/// </summary>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static bool DefragStart()
		{
			bool completed = false;
			Process p = null;

			try
			{
				// Windows Vista and later start Resources.DefragVista, and earlier versions start
				// Resources.DefragXp.
				if (Environment.OSVersion.Version.Major >= 6)
					p = Process.Start(Resources.DefragVista);
				else if (Environment.OSVersion.Version.Major <= 5)
					p = Process.Start(Resources.DefragXp);

				if (p != null)
					return (p.SessionId > 0);

				// Reached only when Process.Start returned null, so the finally block has nothing
				// to dispose.
				completed = false;
			}
			catch(System.ComponentModel.Win32Exception)
			{
				completed = false;
				throw;
			}
			catch(ObjectDisposedException)
			{
				completed = false;
				throw;
			}
			catch(System.IO.FileNotFoundException)
			{
				completed = false;
				throw;
			}
			finally
			{
				if (p != null)
				{
					p.Dispose();
				}
			}

			return completed;
		}
		#endregion

		#region IESettings
		/// <summary>
		/// Starts IE internal settings panel.
		/// </summary>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static bool IESettings()
		{
			bool completed = false;
			Process p = null;

			try
			{
				// Starts the control panel file by name through the shell; if no new process
				// results, Process.Start returns null and the method returns false.
				p = Process.Start("inetcpl.cpl");

				if (p != null)
					return (p.SessionId > 0);

				completed = false;
			}
			catch(System.ComponentModel.Win32Exception)
			{
				completed = false;
				throw;
			}
			catch(ObjectDisposedException)
			{
				completed = false;
				throw;
			}
			catch(System.IO.FileNotFoundException)
			{
				completed = false;
				throw;
			}
			finally
			{
				if (p != null)
				{
					p.Dispose();
				}
			}

			return completed;
		}
		#endregion

		#region SystemStart
		/// <summary>
		/// Starts the system configuration utility.
		/// </summary>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static bool SystemConfigLaunch()
		{
			bool completed = false;
			Process p = null;

			try
			{
				// %windir% is expanded, for example to C:\Windows\system32\msconfig.exe; a missing
				// file returns false before any launch is tried.
				string msConfigPath = Environment.ExpandEnvironmentVariables(@"%windir%\system32\msconfig.exe");

				if (!File.Exists(msConfigPath))
					return false;

				p = Process.Start(msConfigPath);

				if (p != null)
					return (p.SessionId > 0);

				completed = false;
			}
			catch(System.ComponentModel.Win32Exception)
			{
				completed = false;
				throw;
			}
			catch(ObjectDisposedException)
			{
				completed = false;
				throw;
			}
			catch(System.IO.FileNotFoundException)
			{
				completed = false;
				throw;
			}
			finally
			{
				if (p != null)
				{
					p.Dispose();
				}
			}

			return completed;
		}
		#endregion

		#region CleanManager
		/// <summary>
		/// Starts the system disk cleaner utility.
		/// </summary>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static bool CleanManagerStart()
		{
			Process p = null;

			try
			{
				// Unlike SystemRestore, no version check is made, so the same resource is started
				// on every OS.
				p = Process.Start(Resources.CleanManager);

				if (p != null)
					return (p.SessionId > 0);

				return false;
			}
			catch(System.ComponentModel.Win32Exception)
			{
				throw;
			}
			catch(ObjectDisposedException)
			{
				throw;
			}
			catch(System.IO.FileNotFoundException)
			{
				throw;
			}
			finally
			{
				if (p != null)
				{
					p.Dispose();
				}
			}
		}
		#endregion

		#region Clipboard
		/// <summary>
		/// Clears windows clipboard.
		/// </summary>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static bool ClearClipboard(bool confirm)
		{
			try
			{
				if (confirm)
				{
					string question = Resources.ClipboardMessage;
					// The confirmation text is the resource message with the question appended
					// after two line breaks.
					question = question.Insert(question.Length, "\n\nWould you like to continue clearing the clip board?");

					// No is the default button, so pressing Enter leaves the clipboard untouched
					// and returns false.
					DialogResult result = MessageBox.Show(question,
						Application.ProductName,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);

					if (result == DialogResult.Yes)
					{
						Clipboard.Clear();
						return true;
					}

					return false;
				}
				else
				{
					Clipboard.Clear();
					return true;
				}
			}
			catch(System.Runtime.InteropServices.ExternalException)
			{
				// ExternalException means the clipboard could not be cleared, and
				// ThreadStateException means the calling thread is not a single-threaded
				// apartment; both reach the caller.
				throw;
			}
			catch(System.Threading.ThreadStateException)
			{
				throw;
			}
		}
		#endregion

		#region ClearRecycle
		/// <summary>
		/// Clears windows recycle bin.
		/// </summary>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static int ClearRecycle(bool countOnly)
		{
			// In delete mode this counts each file or folder removed; in count-only mode it counts
			// the entries found in each folder that passes the extension check.
			int cleared = 0;
			List<string[]> recFiles = null;
			List<string> directories = null;
			List<DiskState> drives = null;
			WindowsIdentity user = null;

			try
			{
				// The user's SID names the per-user recycle folder on every drive; without a SID
				// string the method returns 0 before touching any drive.
				user = WindowsIdentity.GetCurrent();

				if (user == null)
					return 0;

				if (user.User == null)
					return 0;

				if (String.IsNullOrEmpty(user.User.Value))
					return 0;

				// Vista and later use $recycle.bin and earlier versions use recycler; joined with
				// the SID this gives, for example, C:\$recycle.bin\S-1-5-21-… .
				string subPath = @"$recycle.bin\";

				if ((Environment.OSVersion != null) && (Environment.OSVersion.Version.Major < 6))
					subPath = @"recycler\";

				// includeNonValidString is false, so only ready fixed drives are searched.
				drives = DriveNamesForMachine(false);
				directories = new List<string>(drives.Count);

				foreach (DiskState drive in drives)
				{
					string value = Path.Combine(drive.Letter, subPath + user.User.Value);

					// dont add twice.
					if (!directories.Contains(value))
					{
						// A drive whose letter string contains an upper-case A is not searched.
						if (!drive.Letter.Contains("A"))
							directories.Add(value);
					}
				}

				recFiles = new List<string[]>(0);

				foreach (string dir in directories)
				{
					try
					{
						// Lists only the top level of the recycle folder, both files and
						// subfolders; each folder's array is kept whole for the delete phase.
						string[] dirFileInfo = Directory.GetFileSystemEntries(dir, _star);

						if (dirFileInfo == null)
							continue;

						if (dirFileInfo.Length <= 0)
							continue;

						// Only the first entry's extension is checked: when it is .ini or .dat,
						// the whole folder is passed over, neither counted nor queued.
						string ext = Path.GetExtension(dirFileInfo[0]);

						if (!String.IsNullOrEmpty(ext))
						{
							if ((ext.CompareTo(".ini") == 0) || (ext.CompareTo(".dat") == 0))
								continue;
						}

						// In count-only mode the return value is the number of entries found
						// across all user recycle folders; otherwise each delete counts below.
						if (countOnly)
							cleared += dirFileInfo.Length;

						if (!recFiles.Contains(dirFileInfo))
							recFiles.Add(dirFileInfo);
					}
					catch
					{
						// Any error for one folder, such as a missing or unreadable recycle
						// folder, skips that folder and moves on to the next drive.
						continue;
					}
					finally
					{
						// Pumps pending window messages after each folder so a calling form stays
						// responsive during the scan.
						Application.DoEvents();
					}
				}

				// Deletion runs only outside count-only mode and only when at least one folder was
				// queued.
				if ((!countOnly) && (recFiles.Count > 0))
				{
					// clear...
					foreach (string[] rFile in recFiles)
					{
						for (int i = 0; i < rFile.Length; ++i)
						{
							try
							{
								if (String.IsNullOrEmpty(rFile[i]))
									continue;

								// A folder is removed recursively and counted once, however much
								// it contains.
								if (Directory.Exists(rFile[i]))
								{
									Directory.Delete(rFile[i], true);
									++cleared;
								}
								else if (File.Exists(rFile[i]))
								{
									// Single .ini and .dat files are left in place, so they are
									// neither deleted nor counted.
									string ext = Path.GetExtension(rFile[i]);

									if (!String.IsNullOrEmpty(ext))
									{
										if ((ext.CompareTo(".ini") == 0) || (ext.CompareTo(".dat") == 0))
											continue;
									}

									File.Delete(rFile[i]);
									++cleared;
								}
								else
									continue;						
							}
							catch(IndexOutOfRangeException)
							{
								break;
							}
							catch
							{
								// A failed delete is not counted.
							}
						}
					}
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				// The lists are cleared and the identity disposed both on success and when a
				// failure is rethrown.
				if (directories != null)
					directories.Clear();

				directories = null;

				if (drives != null)
					drives.Clear();

				drives = null;

				if (recFiles != null)
					recFiles.Clear();

				recFiles = null;

				if (user != null)
					user.Dispose();

				user = null;
			}

			return cleared;
		}
		#endregion

		#region FlushDNS
		/// <summary>
		/// Runs ipconfig /flushdns through cmd.exe and reports whether the shell started in a user
		/// session.
		/// </summary>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static bool FlushDns(bool keepAlive)
		{
			Process p = null;
			string cmdPath = null;
			string ipPath = null;

			try
			{
				cmdPath = Environment.ExpandEnvironmentVariables(@"%windir%\system32\cmd.exe");
				ipPath = Environment.ExpandEnvironmentVariables(@"%windir%\system32\ipconfig.exe");

				// Both executables must exist under %windir%\system32; otherwise false is returned
				// and nothing is started.
				if (!File.Exists(cmdPath) || !File.Exists(ipPath))
					return false;

				// /C closes the console when ipconfig finishes, while /K keeps it open so the
				// output stays visible; keepAlive false gives "/C C:\Windows\system32\ipconfig.exe
				// /flushdns".
				if (!keepAlive)
					ipPath = "/C " + ipPath + " /flushdns";
				else
					ipPath = "/K " + ipPath + " /flushdns";

				p = Process.Start(cmdPath, ipPath);

				if (p != null)
					return (p.SessionId > 0);

				return false;
			}
			catch(System.ComponentModel.Win32Exception)
			{
				throw;
			}
			catch(ObjectDisposedException)
			{
				throw;
			}
			catch(System.IO.FileNotFoundException)
			{
				throw;
			}
			finally
			{
				if (p != null)
				{
					p.Dispose();
				}

				cmdPath = null;
				ipPath = null;
			}
		}
		#endregion

		#region CleanUpTemp

		/// <summary>
		/// Lists and deletes the contents of one folder tree; files with a .dat or .ini extension
		/// are skipped both when listing and when deleting.
		/// </summary>
		private static class CleanUpTemp
		{
			#region Fields
			/// <summary>
			/// Extensions are matched with CompareTo, which is case-sensitive, so ".DAT" is not
			/// skipped.
			/// </summary>
			private const string _datExtension = ".dat";
			private const string _iniExtension = ".ini";
			#endregion

			#region Methods

			#region View
			/// <summary>
			/// Returns an empty list for a path that does not exist; an error part way returns the
			/// entries gathered before it.
			/// </summary>
			internal static List<FileDetail> ViewRecentFiles(string path)
			{
				List<FileDetail> list = new List<FileDetail>();

				if (Directory.Exists(path))
				{
					try
					{
						DirectoryInfo info = new DirectoryInfo(path);
						// Both arrays are recursive, so the first file list already includes files
						// inside subfolders.
						FileInfo[] fileInfo = info.GetFiles(_star, SearchOption.AllDirectories);
						DirectoryInfo[] dirInfo = info.GetDirectories(_star, SearchOption.AllDirectories);

						FileDetail f;

						foreach(FileInfo file in fileInfo)
						{
							if ((file.Extension.CompareTo(_datExtension) != 0) && (file.Extension.CompareTo(_iniExtension) != 0))
							{
								f = new FileDetail();
								f.NameShort = file.Name;
								f.FullPath = file.FullName;
								f.FileSize = file.Length;

								if (!list.Contains(f))
									list.Add(f);

								f.Clear();
							}
						}

						// Directories are added with FileSize -1, the directory marker this file
						// also uses when deleting.
						foreach(DirectoryInfo dir in dirInfo)
						{
							f = new FileDetail();
							f.FileSize = -1;
							f.FullPath = dir.FullName;
							f.NameShort = dir.Name;

							if (!list.Contains(f))
								list.Add(f);

							f.Clear();

							// Each directory's files are gathered again recursively; those found
							// in the first pass are added only if Contains does not find them,
							// which depends on how FileDetail compares.
							FileInfo[] fInfo = dir.GetFiles(_star, SearchOption.AllDirectories);

							foreach(FileInfo file in fInfo)
							{
								if ((file.Extension.CompareTo(_datExtension) != 0) && (file.Extension.CompareTo(_iniExtension) != 0))
								{
									f = new FileDetail();
									f.NameShort = file.Name;
									f.FullPath = file.FullName;
									f.FileSize = file.Length;

									if (!list.Contains(f))
										list.Add(f);

									f.Clear();
								}
							}
						}
					}
					catch(ArgumentNullException)
					{ list.TrimExcess(); }
					catch(ArgumentException)
					{ list.TrimExcess(); }
					catch(DirectoryNotFoundException)
					{ list.TrimExcess(); }
					catch(FileNotFoundException)
					{ list.TrimExcess(); }
					catch(PathTooLongException)
					{ list.TrimExcess(); }
					catch(IOException)
					{ list.TrimExcess(); }
					catch(NotSupportedException)
					{ list.TrimExcess(); }
					catch(System.Security.SecurityException)
					{ list.TrimExcess(); }
					catch(UnauthorizedAccessException)
					{ list.TrimExcess(); }
				}

				list.TrimExcess();

				return list;
			}
			#endregion

			#region Delete
			/// <summary>
			/// Deletes the contents of the selected folder, not the folder itself, and returns the
			/// entries that were actually removed.
			/// </summary>
			[PrincipalPermission(SecurityAction.Assert, Unrestricted = true)]
			internal static List<FileDetail> DeleteFiles(FileDetail selected)
			{
				// Each entry is added before its delete and removed again in finally if the delete
				// threw, so the list ends up holding only successful deletes.
				List<FileDetail> fileList = new List<FileDetail>();

				// Only delete files from within directories.
				if (!String.IsNullOrEmpty(selected.FullPath) && selected.FileSize == -20000)
				{
					try
					{
						DirectoryInfo info = new DirectoryInfo(selected.FullPath);
						FileInfo[] fileInfo = info.GetFiles(_star, SearchOption.AllDirectories);
						// dirInfo holds subfolders at every depth; once a folder is removed with
						// Delete(true), any of its subfolders still in the array are gone, and
						// GetFiles on them throws DirectoryNotFoundException, which is ignored
						// below.
						DirectoryInfo[] dirInfo = info.GetDirectories(_star, SearchOption.AllDirectories);
						FileDetail f;
						bool failed = false;

						// delete the files
						foreach(DirectoryInfo dir in dirInfo)
						{
							// delete files within dir
							try
							{
								FileInfo[] fInfo = dir.GetFiles(_star, SearchOption.AllDirectories);

								if (fInfo != null)
								{
									foreach(FileInfo file in fInfo)
									{
										if ((file.Extension.CompareTo(_datExtension) != 0) && (file.Extension.CompareTo(_iniExtension) != 0))
										{
											// delete the file
											f = new FileDetail();

											try
											{
												f.FileSize = file.Length;
												f.FullPath = file.FullName;
												f.NameShort = file.Name;

												if (!fileList.Contains(f))
													fileList.Add(f);

												file.Delete();
												// failed is reset after every item so that one
												// failure cannot remove later entries.
												failed = false;
											}
											catch(ArgumentNullException)
											{ failed = true; }
											catch(ArgumentException)
											{ failed = true; }
											catch(DirectoryNotFoundException)
											{ failed = true; }
											catch(FileNotFoundException)
											{ failed = true; }
											catch(PathTooLongException)
											{ failed = true; }
											catch(IOException)
											{ failed = true; }
											catch(NotSupportedException)
											{ failed = true; }
											catch(System.Security.SecurityException)
											{ failed = true; }
											catch(UnauthorizedAccessException)
											{ failed = true; }
											finally
											{
												if (failed && fileList.Contains(f))
													fileList.Remove(f);

												failed = false;
											}
										}
									}
								}

								// delete the directory...
								f = new FileDetail();

								try
								{
									f.NameShort = dir.Name;
									f.FullPath = dir.FullName;
									f.FileSize = -1; // to indicated directory.

									if (!fileList.Contains(f))
										fileList.Add(f);

									// The recursive delete also removes the .dat and .ini files
									// skipped above inside this subfolder.
									dir.Delete(true);
									failed = false;
								}
								catch(ArgumentNullException)
								{ failed = true; }
								catch(ArgumentException)
								{ failed = true; }
								catch(DirectoryNotFoundException)
								{ failed = true; }
								catch(FileNotFoundException)
								{ failed = true; }
								catch(PathTooLongException)
								{ failed = true; }
								catch(IOException)
								{ failed = true; }
								catch(NotSupportedException)
								{ failed = true; }
								catch(System.Security.SecurityException)
								{ failed = true; }
								catch(UnauthorizedAccessException)
								{ failed = true; }
								finally
								{
									if (failed && fileList.Contains(f))
										fileList.Remove(f);

									failed = false;
								}
							}
							catch(DirectoryNotFoundException)
							{ }
							catch(System.Security.SecurityException)
							{ }
						}

						// The files from the recursive listing come last, including those in
						// subfolders handled above; their details were captured before any
						// deletion.
						foreach(FileInfo file in fileInfo)
						{
							if ((file.Extension.CompareTo(_datExtension) != 0) && (file.Extension.CompareTo(_iniExtension) != 0))
							{
								// delete the file
								f = new FileDetail();

								try
								{
									f.FileSize = file.Length;
									f.FullPath = file.FullName;
									f.NameShort = file.Name;

									if (!fileList.Contains(f))
										fileList.Add(f);

									file.Delete();
									failed = false;
								}
								catch(ArgumentNullException)
								{ failed = true; }
								catch(ArgumentException)
								{ failed = true; }
								catch(DirectoryNotFoundException)
								{ failed = true; }
								catch(FileNotFoundException)
								{ failed = true; }
								catch(PathTooLongException)
								{ failed = true; }
								catch(IOException)
								{ failed = true; }
								catch(NotSupportedException)
								{ failed = true; }
								catch(System.Security.SecurityException)
								{ failed = true; }
								catch(UnauthorizedAccessException)
								{ failed = true; }
								finally
								{
									if (failed && fileList.Contains(f))
										fileList.Remove(f);

									f.Clear();
									failed = false;
								}
							}
						}
					}
					catch(UnauthorizedAccessException)
					{
						// An access error on the selected folder returns what was deleted so far;
						// any other error is rethrown.
						return fileList;
					}
					catch
					{
						throw;
					}
				}

				return fileList;
			}
			#endregion

			#endregion
		}
		#endregion

		#region RegItems
		/// <summary>
		/// Preview of the Registry.
		/// </summary>
		/// <param name="location">selected location to scan for.</param>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static RegistryKeyValuePair PreviewRegistry(ExpLocations location)
		{
			RegistryKey parentKey = null;
			RegistryKeyValuePair regPair = new RegistryKeyValuePair();

			try
			{
				// Nothing is opened for None, so the method returns an empty pair.
				if (location != ExpLocations.None)
				{
					parentKey = Registry.CurrentUser;
					// Opened read-only under HKEY_CURRENT_USER; a missing key gives null and
					// therefore an empty pair.
					parentKey = parentKey.OpenSubKey(RegNames.GetFormat(location));
				}

				if (parentKey == null)
					return regPair;

				// Values are collected from three levels: the location key, each direct subkey,
				// and each subkey below those; deeper levels are not read.
				RegistryItem regItem = RegistryItem.Empty;

				// check root key first...
				if (parentKey.ValueCount > 0)
				{
					string[] names = parentKey.GetValueNames();

					foreach(string name in names)
					{
						regItem = default(RegistryItem);
						regItem.RootLocation = location;
						// The full key name, which begins with HKEY_CURRENT_USER, is what
						// RestoreRegistryItem later trims to reopen the key.
						regItem.FullPath = parentKey.Name;
						regItem.ValueKind = parentKey.GetValueKind(name);
						regItem.ValueName = name;
						regItem.Data = parentKey.GetValue(name);
						regPair.RegistryItemList.Add(regItem);
					}
				}

				if (parentKey.SubKeyCount > 0)
				{
					foreach(string subKey in parentKey.GetSubKeyNames())
					{
						RegistryKey subKeyClone = null;

						try
						{
							// Opened read-only and closed in finally before the next subkey is
							// opened.
							subKeyClone = parentKey.OpenSubKey(subKey, false);

							if (subKeyClone.ValueCount > 0)
							{
								string[] names = subKeyClone.GetValueNames();

								foreach(string name in names)
								{
									regItem = default(RegistryItem);
									regItem.RootLocation = location;
									regItem.FullPath = subKeyClone.Name;
									regItem.ValueKind = subKeyClone.GetValueKind(name);
									regItem.ValueName = name;
									regItem.Data = subKeyClone.GetValue(name);
									regPair.RegistryItemList.Add(regItem);
								}
							}

							if (subKeyClone.SubKeyCount > 0)
							{
								string[] subNames = subKeyClone.GetSubKeyNames();

								if (subNames != null)
								{
									RegistryKey subSubKey = null;

									foreach(string s in subNames)
									{
										subSubKey = subKeyClone.OpenSubKey(s, false);

										try
										{
											if (subSubKey.ValueCount > 0)
											{
												string[] names = subSubKey.GetValueNames();

												foreach(string name in names)
												{
													regItem = default(RegistryItem);
													regItem.RootLocation = location;
													regItem.FullPath = subSubKey.Name;
													regItem.ValueName = name;
													regItem.Data = subSubKey.GetValue(name);
													regPair.RegistryItemList.Add(regItem);
												}
											}
										}
										finally
										{
											// Each third-level key is closed as soon as its values
											// are copied.
											if (subSubKey != null)
												subSubKey.Close();
										}
									}
								}
							}
						}
						finally
						{
							if (subKeyClone != null)
								subKeyClone.Close();

							subKeyClone = null;
						}
					}
				}
			}
			finally
			{
				if (parentKey != null)
					parentKey.Close();

				parentKey = null;
			}

			return regPair;
		}
		#endregion

		#region AddClearRegStart
		/// <summary>
		/// Scans Registry for Start up Items.
		/// </summary>
		/// <param name="splitChar">Character to split startup items with.</param>
		[RegistryPermission(SecurityAction.Demand)]
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static string[] StartupItems(char splitChar)
		{
			string[] values = null;
			List<string> register = new List<string>(0);
			RegistryKey key = null;

			try
			{
				// Reads the native Run key first and the Wow6432Node one second; entries whose
				// combined strings are equal appear once.
				key = Registry.LocalMachine;
				key = key.OpenSubKey(RegNames.OSThirtyTwo + "\\Run");

				// Entries are built as name + splitChar + data. UpdateRegistryStartup and
				// RestoreStartupItem split on the same character.
				if (key.ValueCount > 0)
				{
					values = key.GetValueNames();

					if (values != null)
					{
						register = new List<string>(key.ValueCount);

						foreach(string name in values)
						{
							// Missing data becomes an empty string, so with a comma the entry
							// looks like "Tool,C:\tool.exe", or "Tool," when there is no data.
							object  item = key.GetValue(name, String.Empty, RegistryValueOptions.None);

							if (item == null)
								item = String.Empty;

							string mix = name + splitChar + item;

							if (!register.Contains(mix))
								register.Add(mix);
						}
					}
				}
				// The first key is closed here because key is then reused; the finally block
				// closes only the second.
				if (key != null)
					key.Close();

				key = Registry.LocalMachine;
				string path = RegNames.OSSixFour + "\\Run";
				key = key.OpenSubKey(path, false);

				if (key != null)
				{
					if (key.ValueCount > 0)
					{
						values = null;
						values = key.GetValueNames();

						if (values != null)
						{
							if (register == null)
								register = new List<string>();

							foreach(string name in values)
							{
								object  item = key.GetValue(name, String.Empty, RegistryValueOptions.None);

								if (item == null)
									item = String.Empty;

								string mix = name + splitChar + item;

								if (!register.Contains(mix))
									register.Add(mix);
							}
						}
					}
				}
			}
			catch(System.ComponentModel.Win32Exception)
			{
				throw;
			}
			catch(ArgumentException)
			{
				throw;
			}
			finally
			{
				if (key != null)
					key.Close();
			}

			// register starts as an empty list, so an empty array, not null, is returned when no
			// entries exist.
			return register.ToArray();
		}

		/// <summary>
		/// Deletes registry item.
		/// </summary>
		/// <param name="pair">registry item.</param>
		[RegistryPermission(SecurityAction.Demand)]
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static int DeleteRegistryItem(RegistryKeyValuePair pair)
		{
			int cleared = 0;

			if (pair == null)
				return cleared;

			RegistryKey registryKey = null;

			// The whole pair is handed to CustomLocation for backup before any value or key is
			// deleted.
			if (pair.RegistryItemList.Count > 0)
				CustomLocation.SerialBackup(pair);

			// items is the number of previewed entries; once cleared reaches it after a root-level
			// delete, the outer loop stops, so 4 items and 4 root values end the loop after the
			// first item.
			int items = pair.RegistryItemList.Count;

			foreach(RegistryItem item in pair.RegistryItemList)
			{
				try
				{
					registryKey = Registry.CurrentUser;

					if (registryKey == null)
						break;

					// Each item reopens its location key for writing, so several items from one
					// location act on the same key again.
					registryKey = registryKey.OpenSubKey(RegNames.GetFormat(item.RootLocation), true);

					// check root key first...
					if (registryKey.ValueCount > 0)
					{
						foreach(string name in registryKey.GetValueNames())
						{
							// Every value under the key is deleted, not only the one the item
							// names; false means a value that is already gone does not throw.
							registryKey.DeleteValue(name, false);
							++cleared;
						}

						// quit if matches.
						if (cleared >= items)
							break;
					}

					if (registryKey.SubKeyCount > 0)
					{
						RegistryKey subKeyClone = null;

						try
						{
							foreach(string subKey in registryKey.GetSubKeyNames())
							{
								// The previous subkey is closed before the next one is opened.
								if (subKeyClone != null)
									subKeyClone.Close();

								subKeyClone = registryKey.OpenSubKey(subKey, true);

								if (subKeyClone.ValueCount > 0)
								{
									string[] names = subKeyClone.GetValueNames();

									foreach(string name in names)
									{
										subKeyClone.DeleteValue(name, false);
										++cleared;
									}

									names = null;
								}
								else
								{
									// Under ComDlg32, a subkey without values is only touched when
									// it is OpenSavePidlMRU; each of its subkeys is deleted and
									// counted by the parent's value count, or as one when that is
									// zero.
									if ((item.RootLocation == ExpLocations.ComDlg) && (subKey.CompareTo("OpenSavePidlMRU") == 0))
									{
										string[] subNames = subKeyClone.GetSubKeyNames();

										foreach(string s in subNames)
										{
											if (subKeyClone.ValueCount > 0)
												cleared += subKeyClone.ValueCount;
											else
												++cleared;


											subKeyClone.DeleteSubKey(s, false);
										}
									}
									else
									{
										// For other locations, a subkey without values is removed
										// with its whole tree, and the drop in SubKeyCount is
										// added, so 5 subkeys before and 4 after adds 1.
										if (item.RootLocation != ExpLocations.ComDlg)
										{
											if (subKeyClone != null)
												subKeyClone.Close();

											int start = 0;

											start = registryKey.SubKeyCount;
											registryKey.DeleteSubKeyTree(subKey);
											cleared += start - registryKey.SubKeyCount;
										}
									}
								}
							}
						}
						finally
						{
							if (subKeyClone != null)
								subKeyClone.Close();
						}
					}
				}
				catch
				{
					// Any failure, including a location key that cannot be opened, becomes
					// CleanException Security.
					throw new CleanException(ExceptionType.Security);
				}
				finally
				{
					if (registryKey != null)
						registryKey.Close();
				}
			}

			return cleared;
		}

		/// <summary>
		/// Clears a start up item from the registry, under the form MachineKeyname:splitChar:path.
		/// </summary>
		/// <param name="item">the item to clear.</param>
		/// <param name="split">character of which the item is seperated with.</param>
		[RegistryPermission(SecurityAction.Demand, Unrestricted = true)]
		internal static int UpdateRegistryStartup(string item, char split)
		{
			if (String.IsNullOrEmpty(item))
				return 0;

			// Only values[0], the text before the first split character, is used;
			// "Tool,C:\tool.exe" with a comma deletes the value named Tool.
			string[] values = item.Split(split);

			if (values == null)
				return 0;

			if (values.Length < 2)
				return 0;

			int cleared = 0;
			RegistryKey key = null;

			try
			{
				key = Registry.LocalMachine;
				string path = RegNames.OSThirtyTwo + "\\Run";
				key = key.OpenSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);

				if (key == null)
					return 0;

				// When the native Run key has no values, nothing is backed up or deleted, 0 is
				// returned and the Wow6432Node key is not consulted.
				if (key.ValueCount > 0)
				{
					// Backup
					CustomLocation.BackupStartItem(item);

					try
					{
						// throwOnMissing true makes a missing name throw, which leads into the
						// Wow6432Node fallback below.
						key.DeleteValue(values[0], true);
						++cleared;
					}
					catch
					{
						cleared = -1;
					}
					finally
					{
						// fall back to the Wow6432Node key.
						if (cleared == -1)
						{
							key.Close();
							key = Registry.LocalMachine;
							key = key.OpenSubKey(RegNames.OSSixFour + "\\Run", true);
							// Here a missing name is ignored, so the result is 1 whether or not a
							// value was deleted.
							key.DeleteValue(values[0], false);
							cleared = 1;
						}
					}
				}
			}
			catch
			{
				cleared = 0;
				// Failures, including ones raised inside the fallback, become CleanException
				// Security.
				throw new CleanException(ExceptionType.Security);
			}
			finally
			{
				if (key != null)
					key.Close();

				key = null;
				values = null;
			}

			return cleared;
		}

		/// <summary>
		/// To be used for restoring the start-up items.
		/// </summary>
		[RegistryPermission(SecurityAction.Demand)]
		internal static bool RestoreStartupItem(string item, char split)
		{
			if (String.IsNullOrEmpty(item))
				return false;

			// Only the first split character ends the name, so a command holding it stays whole.
			string[] values = item.Split(new[] { split }, 2);

			// With a comma, "Tool,C:\a,b.exe" splits into the name Tool and the data C:\a,b.exe;
			// an entry without the character gives one part and returns false.
			if (values == null)
				return false;

			if (values.Length < 2)
				return false;

			RegistryKey key = null;
			bool restored = false;

			try
			{
				key = Registry.LocalMachine;
				// Opened writable under HKEY_LOCAL_MACHINE; if the native Run key is missing, the
				// method returns false without trying Wow6432Node.
				key = key.OpenSubKey(RegNames.OSThirtyTwo + "\\Run", true);

				if (key == null)
					return false;

				try
				{
					// The value is rebuilt from the name and the rest of the entry, under the
					// 32-bit Run key first.
					key.SetValue(values[0], values[1], RegistryValueKind.Unknown);
					restored = true;
				}
				catch
				{
					restored = false;
				}
				finally
				{
					// fall back to the Wow6432Node key.
					if (!restored)
					{
						key.Close();
						key = Registry.LocalMachine;
						key = key.OpenSubKey(RegNames.OSSixFour + "\\Run", true);
						// RegistryValueKind.Unknown lets SetValue choose the kind from the .NET
						// type, so string data is stored as REG_SZ.
						key.SetValue(values[0], values[1], RegistryValueKind.Unknown);
						restored = true;
					}
				}
			}
			catch
			{
				restored = false;
				throw new CleanException(ExceptionType.Security);
			}

			finally
			{
				if (key != null)
					key.Close();

				key = null;
				values = null;
			}
			return restored;
		}

		/// <summary>
		/// Restores registry items.
		/// </summary>
		[RegistryPermission(SecurityAction.Demand)]
		internal static int RestoreRegistryItem(RegistryKeyValuePair pair)
		{
			if (pair == null)
				return 0;

			RegistryKey parentKey = null;
			int restored = 0;

			try
			{
				parentKey = Registry.CurrentUser;

				if (parentKey == null)
					return 0;

				// Each item is written back to the key it was read from, which FullPath names
				// under HKEY_CURRENT_USER; a subkey deleted by the clean is made again.
				foreach(RegistryItem item in pair.RegistryItemList)
				{
					// The previous item's key is closed before the next one is opened, and the
					// last one is closed in finally.
					if (parentKey != null)
						parentKey.Close();

					// FullPath begins with HKEY_CURRENT_USER and a backslash; skipping Name.Length
					// + 1, that is 17 + 1 characters, leaves a relative path such as
					// Software\Microsoft\...\RunMRU, which CreateSubKey opens or creates.
					parentKey = Registry.CurrentUser.CreateSubKey(item.FullPath.Substring(Registry.CurrentUser.Name.Length + 1));

					if (parentKey != null)
					{
						// Name, data and kind are written back as they were captured in the
						// preview.
						parentKey.SetValue(item.ValueName, item.Data, item.ValueKind);
						++restored;
					}
				}
			}
			catch
			{
				throw new CleanException(ExceptionType.Security);
			}
			finally
			{
				if (parentKey != null)
					parentKey.Close();
			}

			return restored;
		}
		#endregion

		#region ViewCache
		/// <summary>
		/// Views the content of preview items.
		/// </summary>
		/// <param name="path">the current path</param>
		internal static List<FileDetail> ViewCacheFiles(string path)
		{
			// A null or empty path returns an empty list without touching the file system.
			if (String.IsNullOrEmpty(path))
				return new List<FileDetail>(0);

			return CleanUpTemp.ViewRecentFiles(path);
		}
		#endregion

		#region DeleteFiles
		/// <summary>
		/// Deletes files from a selected list.
		/// </summary>
		/// <param name="selected">files deleted from the file system.</param>
		[PrincipalPermission(SecurityAction.Demand, Authenticated = true)]
		internal static List<FileDetail> DeleteFiles(FileDetail selected)
		{
			// The allowed locations are loaded from CustomLocation once and kept for the life of
			// the process.
			if (_locations == null)
				_locations = CustomLocation.GetLocations();

			List<FileDetail> fileList = null;

			try
			{
				// Only a selection that Contains finds among those locations reaches the delete;
				// otherwise null is returned rather than an empty list.
				if (_locations.Contains(selected))
					fileList = CleanUpTemp.DeleteFiles(selected);

				return fileList;
			}
			catch
			{
				throw;
			}
		}
		#endregion

		#endregion

		#region InternalFields
		/// <summary>
		/// Comma and Space are exposed to callers, while _star is the *.* search pattern shared
		/// with CleanUpTemp.
		/// </summary>
		private const char _comma = ',';
		private const char _space = ' ';
		private const string _star = "*.*";
		private static List<FileDetail> _locations;

		internal static char Comma {get{return _comma;}}
		internal static char Space {get{return _space;}}
		#endregion
	}
	#endregion
}
