/*
 * Main window of a disk-cleaning tool that either works as a command-line cleaner or shows a
 * window for choosing, listing and deleting files. Named locations map to folder paths in
 * dictionaryCustom, which MainForm_Load fills from CustomLocation, or from four special folders on
 * first run, and FormClosing saves back. A search runs on the UI thread: ViewFilesToDelete calls
 * ViewFiles, which asks CleanUpTemp for the files under each checked location and shows them in
 * the tree. Deleting runs on backWorker: StripBtnDelete_Click starts it, DeleteFiles adds up the
 * CleanUpTemp results into fileSizes, and RunWorkerCompleted shows the total and turns the
 * commands back on. The static CleanUpTemp.Cancel flag is shared by the search, delete and stop
 * handlers, and other menu items start system utilities through Process.Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace Cleaner.Handler
{
    internal sealed partial class MainForm : Form
    {
        #region Private Fields
        /// <summary>
        /// Running total of what CleanUpTemp's delete calls return. DeleteFiles resets and fills it
        /// on the worker thread and divides it by 1000 at the end; RunWorkerCompleted reads it for
        /// the status text.
        /// </summary>
        private long fileSizes = 0;
        /// <summary>
        /// The four paths below are filled by InitializeForm from the current user's special
        /// folders and serve as the default location paths.
        /// </summary>
        private string historyPath = String.Empty;
        private string tempIntCachePath = String.Empty;
        private string cookiesDir = String.Empty;
        private string recentsPath = String.Empty;
        /// <summary>
        /// Maps a location name to its folder path. StringDictionary stores keys in lower case and
        /// looks them up without regard to case, so the upper-cased names that LoadLists puts in
        /// the checked list still find their entries. The indexer gives null for a name that is
        /// absent.
        /// </summary>
        private StringDictionary dictionaryCustom = null;
        /// <summary>
        /// The current Windows user and the principal built from it in InitializeForm; Dispose
        /// releases the identity and clears the thread principal.
        /// </summary>
        private WindowsIdentity _identity = null;
        private WindowsPrincipal _principal = null;
        /// <summary>
        /// Status strip separators created in code by InitializeForm rather than in
        /// InitializeComponent; they are shown and hidden together with the progress bar and the
        /// count label.
        /// </summary>
        private ToolStripSeparator separatorCount;
        private ToolStripSeparator separatorProgress;
        /// <summary>
        /// A NumberFormatInfo created with new is culture-independent, so drive sizes are formatted
        /// the same way under every culture. Each constructor path and LoadDriveSize create it if
        /// it is still null.
        /// </summary>
        private NumberFormatInfo _numberFormat = null;
        #endregion

        #region Construction
        /// <summary>
        /// Default constructor.
        /// </summary>
        internal MainForm()
        {
            // The controls must exist before InitializeForm, which inserts status strip items and
            // fills the tree with drive sizes.
            this.InitializeComponent();

            if (this._numberFormat == null)
            {
                this._numberFormat = new NumberFormatInfo();
            }

            this.InitializeForm();
        }

        /// <summary>
        /// Constructor accepts command line arguments.
        /// </summary>
        /// <param name="args">The arguments passed from command line.</param>
        internal MainForm(string[] args)
        {
            // A null array builds the window the way the default constructor does. Any non-null
            // array, even an empty one, goes through the switch handling and ends the program
            // unless /ui is among the arguments.
            if (args != null)
            {
                this.SuspendLayout();

                // Stays false unless /ui is found; while it is false the block further down ends
                // the process without showing a window.
                bool showUi = false;

                if (args.Length > 0)
                {
                    bool cleanSwitch = false;
                    string fileArgs = string.Empty;
                    bool clearClip = false;
                    bool mgrSwitch = false;
                    bool showHelp = false;

                    // process command line args
                    for (int i = 0; i < args.Length; i++)
                    {
                        // Switches are matched whole and without regard to case, and an unknown
                        // argument is skipped. The loop only records flags; the actions below run
                        // in a fixed order (help, manager, clipboard, clean) no matter where each
                        // switch appears, so "/clean all /mgr" starts the clean manager before
                        // cleaning.
                        if (args[i].Equals("/mgr", StringComparison.CurrentCultureIgnoreCase))
                        {
                            mgrSwitch = true;
                            continue;
                        }

                        if (args[i].Equals("/clean", StringComparison.CurrentCultureIgnoreCase))
                        {
                            cleanSwitch = true;

                            // The argument right after /clean is taken as its target, and the loop
                            // then also visits that argument, which matches no switch. If /clean
                            // is the last argument, fileArgs stays empty and no cleaning is done.
                            int next = i + 1;
                            if (args.Length > next)
                            {
                                fileArgs = args[next];
                            }

                            continue;
                        }

                        if (args[i].Equals("/clipboard", StringComparison.CurrentCultureIgnoreCase))
                        {
                            clearClip = true;
                            continue;
                        }

                        if (args[i].Equals("/ui", StringComparison.CurrentCultureIgnoreCase))
                        {
                            showUi = true;
                            continue;
                        }

                        if (args[i].Equals("/?", StringComparison.CurrentCultureIgnoreCase))
                        {
                            showHelp = true;
                            continue;
                        }
                    }

                    // Help ends the process before any other switch acts, so "/? /clipboard"
                    // leaves the clipboard untouched. Environment.Exit terminates the process, so
                    // the constructor never returns on this path.
                    if (showHelp)
                    {
                        // show help
                        MessageBox.Show(Properties.Resources.CommandLineHelpMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                        this.Dispose();
                        Application.Exit();
                        Environment.Exit(0);
                    }

                    if (mgrSwitch)
                    {
                        // This runs before InitializeComponent, which works because the handler
                        // uses no controls. If the start fails, the handler shows a message and
                        // rethrows, and the exception leaves the constructor.
                        this.CleanMgrMenuItem_Click(this, EventArgs.Empty);
                        Console.WriteLine(Properties.Resources.CleanManagerStarted);
                    }

                    if (clearClip)
                    {
                        Clipboard.Clear();
                    }

                    // DeleteFiles(string) acts only on the exact text "all" and returns 0 for any
                    // other target, so "/clean all" cleans every saved location while "/clean ALL"
                    // frees nothing.
                    if (cleanSwitch && !string.IsNullOrEmpty(fileArgs))
                    {
                        long fileSize = this.DeleteFiles(fileArgs);
                        Console.WriteLine(Properties.Resources.TotalFreeMemoryTitle + fileSize.ToString());
                    }
                }

                // Dispose runs here before InitializeComponent, so it only resets the thread
                // principal. Environment.Exit then ends the process, and the return is not
                // reached.
                if (!showUi)
                {
                    this.Dispose();
                    Application.Exit();
                    Environment.Exit(0);
                    return;
                }

                // With /ui, the window is built after the switches have run, the same way the
                // default constructor builds it.
                this.ResumeLayout();

                this.InitializeComponent();

                if (this._numberFormat == null)
                {
                    this._numberFormat = new NumberFormatInfo();
                }

                this.InitializeForm();
                return;
            }

            this.InitializeComponent();
            if (this._numberFormat == null)
            {
                this._numberFormat = new NumberFormatInfo();
            }

            this.InitializeForm();
        }
        #endregion

        #region Form Loaders and Closers
        /// <summary>
        /// Form Initializer
        /// </summary>
        private void InitializeForm()
        {
            // Determine and set Windows Principal.
            this._identity = WindowsIdentity.GetCurrent();
            // Setting the thread principal and the domain's principal policy to the Windows user
            // gives the PrincipalPermission demands on the system restore and defrag handlers a
            // Windows principal to check when they run on this thread.
            this._principal = new WindowsPrincipal(this._identity);
            Thread.CurrentPrincipal = this._principal;
            AppDomain domain = AppDomain.CurrentDomain;
            // Set the AppDomain's principal policy.
            domain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);

            // Determine and set Evidence.
            Zone zone = new Zone(SecurityZone.Trusted);
            // The evidence list holds two Zone objects for the same zone and is merged into the
            // current domain's evidence; the host evidence argument is null.
            object[] trustedIdentityEvidence = new object[] { new Zone(SecurityZone.Trusted), zone };
            Evidence appEvidence = new Evidence(trustedIdentityEvidence, null); // create Evidence.
            domain.Evidence.Merge(appEvidence); // Merge Evidence into CurrentDomain.Evidence

            this.separatorProgress = new ToolStripSeparator();
            this.separatorCount = new ToolStripSeparator();
            // The second index counts the first insert. The strip starts as status, progress bar,
            // count; putting separatorProgress at 1 and then separatorCount at 3 gives status,
            // separatorProgress, progress bar, separatorCount, count. Swapping these two calls or
            // changing the designer order moves the separators.
            this.statusStripMain.Items.Insert(1, this.separatorProgress);
            this.statusStripMain.Items.Insert(3, this.separatorCount);
            // All progress widgets start hidden. ViewFilesToDelete and StripBtnDelete_Click show
            // separatorCount and the bar while work runs; RunWorkerCompleted hides them again and
            // shows separatorProgress and the count label with the result.
            this.separatorProgress.Visible = false;
            this.separatorCount.Visible = false;
            this.progressBarMain.Visible = false;
            this.lblToolStrpStatusCount.Visible = false;
            // Stop is enabled only while a search or a delete is in progress.
            this.toolButtonCancel.Enabled = false;

            // temps
            this.cookiesDir = Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
            // These special folders, resolved for the current user, are the defaults that
            // MainForm_Load seeds into dictionaryCustom. DeleteFiles also cleans tempIntCachePath
            // for the temporary-files choice, whatever path the dictionary holds for it.
            this.historyPath = Environment.GetFolderPath(Environment.SpecialFolder.History);
            this.tempIntCachePath = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
            this.recentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Recent);

            // load drive space
            this.LoadDriveSize();

            // set focus
            this.chkBxSelectAll.Focus();
        }

        /// <summary>
        /// Load drive size to treeview
        /// </summary>
        private void LoadDriveSize()
        {
            // Rebuilds the tree from scratch: a title node, then a total node and a free node for
            // each fixed drive that is ready, each with one child giving the size. It is called at
            // start-up, from the Disk Sizes button and when Select All is cleared.
            if (this.treeViewMain.Nodes.Count > 0)
            {
                this.treeViewMain.Nodes.Clear();
            }

            string[] drives = new string[] { };

            try
            {
                try
                {
                    // If the drive list cannot be read, a single default name from the resources
                    // stands in so that the tree still gets built.
                    drives = Environment.GetLogicalDrives();
                }
                catch (IOException)
                {
                    drives = new string[] { Cleaner.Handler.Properties.Resources.DriveErrorDefault };
                }
                catch (SecurityException)
                {
                    drives = new string[] { Cleaner.Handler.Properties.Resources.DriveErrorDefault };
                }
            }
            finally
            {
                // This runs in finally, so the tree is filled from whatever the drives array
                // holds. An exception other than the two caught ones still propagates after the
                // nodes are added.
                this.treeViewMain.Nodes.Add(Cleaner.Handler.Properties.Resources.TitleDriveSize.Trim());

                foreach (string drive in drives)
                {
                    if (string.IsNullOrEmpty(drive))
                    {
                        continue;
                    }

                    // Both nodes carry just the drive name; the text of their child tells total
                    // from free.
                    TreeNode nodeTotal = new TreeNode(drive);
                    TreeNode nodeFree = new TreeNode(drive);

                    DriveInfo dInfo = new DriveInfo(drive);

                    if (dInfo.DriveType == DriveType.Fixed && dInfo.IsReady)
                    {
                        long availableFree = 0;
                        long totalSize = 0;
                        try
                        {
                            // Sizes are shown in decimal megabytes by whole-number division, e.g.
                            // a TotalSize of 500,107,862,016 bytes becomes 500107. If reading the
                            // sizes throws an IOException, both show 0.
                            totalSize = dInfo.TotalSize / 1000000;
                            availableFree = dInfo.AvailableFreeSpace / 1000000;
                        }
                        catch (IOException)
                        {
                            totalSize = 0;
                            availableFree = 0;
                        }
                        finally
                        {
                            if (this._numberFormat == null)
                            {
                                this._numberFormat = new NumberFormatInfo();
                            }

                            nodeTotal.Nodes.Add(Cleaner.Handler.Properties.Resources.TotalSizeTitle + totalSize.ToString(this._numberFormat) + Cleaner.Handler.Properties.Resources.MB);
                            nodeFree.Nodes.Add(Cleaner.Handler.Properties.Resources.FreeSpaceTitle + availableFree.ToString(this._numberFormat) + Cleaner.Handler.Properties.Resources.MB);
                        }

                        this.treeViewMain.Nodes.Add(nodeTotal);
                        this.treeViewMain.Nodes.Add(nodeFree);

                        continue;
                    }
                    else
                    {
                        // A drive that is not fixed or not ready gets only the free node, whose
                        // child is the DriveInUse text with the drive name in front. The drive
                        // matching the ALetter resource is left out entirely.
                        if (!drive.Equals(Cleaner.Handler.Properties.Resources.ALetter, StringComparison.CurrentCultureIgnoreCase))
                        {
                            nodeFree.Nodes.Add(Cleaner.Handler.Properties.Resources.DriveInUse.Insert(0, drive));
                            this.treeViewMain.Nodes.Add(nodeFree);
                        }
                    }
                }
            }

            // ExpandAll shows every size line without the user having to open nodes.
            this.treeViewMain.ExpandAll();
        }

        /// <summary>
        /// Form cleanup, data and properties saver
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A minimized form reports a location far off screen, and the Location data binding
            // set in InitializeComponent copies every move into the formLocation setting. So both
            // a non-positive corner and a minimized state are replaced by 50,50 before saving.
            if (Cleaner.Handler.Properties.Settings.Default.formLocation.X <= 0 || Cleaner.Handler.Properties.Settings.Default.formLocation.Y <= 0)
            {
                Cleaner.Handler.Properties.Settings.Default.formLocation = new Point(50, 50);
            }

            if (this.WindowState == FormWindowState.Minimized)
            {
                Cleaner.Handler.Properties.Settings.Default.formLocation = new Point(50, 50);
            }

            // Locations added or removed during the session, and the defaults added by
            // MainForm_Load, reach storage only here.
            if (this.dictionaryCustom != null)
            {
                CustomLocation.SaveLocations(this.dictionaryCustom);
            }

            // PlaySounds is also saved when it is toggled. DisplayErrorPopup uses CheckOnClick and
            // is saved only here; ShowNotifications is saved by its own click handler.
            Cleaner.Handler.Properties.Settings.Default.PlaySounds = this.playSoundsMenuItem.Checked;
            Cleaner.Handler.Properties.Settings.Default.DisplayErrorPopup = this.displayErrorMenuItem.Checked;

            Cleaner.Handler.Properties.Settings.Default.Save();

            // Disposing the tray icon removes it from the notification area at once. The field is
            // set to null so that Dispose skips it.
            if (notifyIconMain != null)
            {
                this.notifyIconMain.Dispose();
                this.notifyIconMain = null;
            }
        }
        #endregion

        #region Form Loaders and Closers
        /// <summary>
        /// Load form resource doers during load phase.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // A saved location outside the primary screen's working area, or with a non-positive
            // coordinate, is reset and the form is centred. For example, on a 1920 by 1040 working
            // area a saved point of 2500,100 fails the X check.
            int width;
            int height;

            width = Screen.PrimaryScreen.WorkingArea.Size.Width;
            height = Screen.PrimaryScreen.WorkingArea.Size.Height;

            // load previous location
            if (Cleaner.Handler.Properties.Settings.Default.formLocation.X <= 0 || Cleaner.Handler.Properties.Settings.Default.formLocation.Y <= 0 || Cleaner.Handler.Properties.Settings.Default.formLocation.X > width || Cleaner.Handler.Properties.Settings.Default.formLocation.Y > height)
            {
                Cleaner.Handler.Properties.Settings.Default.formLocation = new Point(50, 50);
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            // disable stuff
            this.stripBtnDelete.Enabled = false;

            // sounds
            this.playSoundsMenuItem.Checked = Cleaner.Handler.Properties.Settings.Default.PlaySounds;
            // InitializeComponent binds these items to the settings but then sets their CheckState
            // to Checked, so the saved values are applied again here.
            this.showEndNotifyMenuItem.Checked = Cleaner.Handler.Properties.Settings.Default.ShowNotifications;
            // In this form the tray icon is used for the end-of-clean balloon, so it is hidden
            // while notifications are off.
            this.notifyIconMain.Visible = Cleaner.Handler.Properties.Settings.Default.ShowNotifications;

            // load saved locations
            this.dictionaryCustom = CustomLocation.GetLocations();

            // Null means nothing has been saved yet. The four defaults are stored and saved right
            // away, and the paths list is filled directly. LoadLists is not called on this path,
            // so the checked list keeps the four names from InitializeComponent in their original
            // case.
            if (this.dictionaryCustom == null)
            {
                this.dictionaryCustom = new StringDictionary();
                this.dictionaryCustom.Add("Cookies", this.cookiesDir);
                this.dictionaryCustom.Add("History", this.historyPath);
                this.dictionaryCustom.Add("Recent Documents", this.recentsPath);
                this.dictionaryCustom.Add(Cleaner.Handler.Properties.Resources.NodeTemporaryTitle, this.tempIntCachePath);

                CustomLocation.SaveLocations(this.dictionaryCustom);

                ListBox.ObjectCollection coll = this.lstBxLocations.Items;
                coll.AddRange(new object[] { this.cookiesDir, this.historyPath, this.recentsPath, this.tempIntCachePath });

                return;
            }
            else
            {
                if (this.dictionaryCustom != null)
                {
                    // Each default name is looked for first among the values and then among the
                    // keys. A default is added only when neither holds it, so a user's own path
                    // for that name is kept. Entries added here are saved when the form closes.
                    if (!this.dictionaryCustom.ContainsValue("Cookies"))
                    {
                        if (!this.dictionaryCustom.ContainsKey("Cookies"))
                        {
                            this.dictionaryCustom.Add("Cookies", this.cookiesDir);
                        }
                    }

                    if (!this.dictionaryCustom.ContainsValue("History"))
                    {
                        if (!this.dictionaryCustom.ContainsKey("History"))
                        {
                            this.dictionaryCustom.Add("History", this.historyPath);
                        }
                    }

                    if (!this.dictionaryCustom.ContainsValue("Recent Documents"))
                    {
                        if (!this.dictionaryCustom.ContainsKey("Recent Documents"))
                        {
                            this.dictionaryCustom.Add("Recent Documents", this.recentsPath);
                        }
                    }

                    if (!this.dictionaryCustom.ContainsValue("Temporary Files"))
                    {
                        if (!this.dictionaryCustom.ContainsKey("Temporary Files"))
                        {
                            this.dictionaryCustom.Add(Cleaner.Handler.Properties.Resources.NodeTemporaryTitle, this.tempIntCachePath);
                        }
                    }
                }

                // LoadLists rebuilds both lists from the dictionary and replaces the designer's
                // items in the checked list.
                this.LoadLists();
                return;
            }
        }

        /// <summary>
        /// Populate the lists of custom loactions.
        /// </summary>
        private void LoadLists()
        {
            // The paths list gets two header lines first. LstBxLocations_MouseDoubleClick skips
            // any line containing the CommonFilePath text or "---", so selecting the header opens
            // nothing.
            this.lstBxLocations.Items.Clear();
            this.checkListBoxChoices.Items.Clear();

            this.lstBxLocations.Items.Add(Cleaner.Handler.Properties.Resources.CommonFilePath);
            this.lstBxLocations.Items.Add(Cleaner.Handler.Properties.Resources.BottomBorder);
            foreach (string value in this.dictionaryCustom.Values)
            {
                this.lstBxLocations.Items.Add(value.Trim());
            }

            if (this.dictionaryCustom.Keys.Count > 0)
            {
                this.checkListBoxChoices.Items.Clear();
            }

            foreach (string key in this.dictionaryCustom.Keys)
            {
                // Keys are upper-cased for display because StringDictionary hands them back in
                // lower case. Lookups by the displayed text still succeed because the dictionary
                // ignores case. The checked list is Sorted, so the names appear alphabetically.
                this.checkListBoxChoices.Items.Add(key.ToUpperInvariant().Trim());
            }
        }
        #endregion

        #region Methods and Deligates
        /// <summary>
        /// Enumerates the directories and files for deletion
        /// </summary>
        private void ViewFiles()
        {
            // check boxes
            foreach (object obj in this.checkListBoxChoices.CheckedItems)
            {
                // Runs on the UI thread during a search. For each checked name with a dictionary
                // entry, one node is added whose children are the entries
                // CleanUpTemp.ViewRecentFiles returns for that path, so checking COOKIES and
                // HISTORY adds two nodes. DoEvents keeps the window painting between locations and
                // lets clicks such as Stop be handled mid-search.
                Application.DoEvents();

                string path = obj.ToString();

                // add checked location paths
                if (this.dictionaryCustom.ContainsKey(path))
                {
                    // container directory info
                    List<string> dirInfoList = new List<string>();

                    // create treenode and add to it
                    TreeNode dirNode = new TreeNode(path);

                    // The temporary choice gets an extra node from ViewTempInterPath, added before
                    // the node for that choice's own dictionary path.
                    if (path.Equals(Cleaner.Handler.Properties.Resources.NodeTemporaryTitle, StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.ViewTempInterPath();
                    }

                    // add subdirectoyr info
                    dirInfoList = CleanUpTemp.ViewRecentFiles(dictionaryCustom[path].Trim());
                    if (dirInfoList.Count > 0)
                    {
                        foreach (var info in dirInfoList)
                        {
                            dirNode.Nodes.Add(info);
                        }
                    }

                    this.treeViewMain.Nodes.Add(dirNode);
                }
            }
        }

        /// <summary>
        /// Adds one node listing CleanUpTemp.ViewTempFolderFiles when the temporary-files choice is
        /// among the checked items. ViewFiles calls it only for that choice, so the check repeats a
        /// condition that is already met.
        /// </summary>
        private void ViewTempInterPath()
        {
            // temp files
            // LoadLists shows the choices upper-cased, so the text is compared without regard to case.
            if (this.checkListBoxChoices.CheckedItems.Cast<object>().Any(item => item.ToString().Equals(Cleaner.Handler.Properties.Resources.NodeTemporaryTitle, StringComparison.CurrentCultureIgnoreCase)))
            {
                List<string> tempDirInfoList = new List<string>();

                TreeNode tempDirNode = new TreeNode(Cleaner.Handler.Properties.Resources.NodeTemporaryTitle);

                tempDirInfoList = CleanUpTemp.ViewTempFolderFiles();

                // add subdirectoyr info
                if (tempDirInfoList.Count > 0)
                {
                    foreach (var info in tempDirInfoList)
                    {
                        tempDirNode.Nodes.Add(info);
                    }
                }

                this.treeViewMain.Nodes.Add(tempDirNode);
            }
        }

        /// <summary>
        /// Check and uncheck all checked items in the list.
        /// </summary>
        private void ChkBxSelectAll_Click(object sender, EventArgs e)
        {
            // check list box selections
            if (this.chkBxSelectAll.Checked)
            {
                // Wired to CheckedChanged, so it runs for both programmatic and user changes.
                // Checking the box checks every item; clearing it unchecks every item, empties the
                // tree and shows the drive sizes again.
                for (int i = 0; i < this.checkListBoxChoices.Items.Count; i++)
                {
                    this.checkListBoxChoices.SetItemCheckState(i, CheckState.Checked);
                }
            }

            // uncheck if list is unchecked
            if (!this.chkBxSelectAll.Checked)
            {
                for (int i = 0; i < this.checkListBoxChoices.Items.Count; i++)
                {
                    this.checkListBoxChoices.SetItemCheckState(i, CheckState.Unchecked);
                }

                // clear tree view
                this.treeViewMain.Nodes.Clear();

                // disk size
                this.LoadDriveSize();
            }
        }

        /// <summary>
        /// Check checklist item.
        /// </summary>
        private void ChkListBxChoices_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // CurrentValue is the state before the change, so this fires when an item is being
            // unchecked. Clearing Select All runs the unchecked branch of ChkBxSelectAll_Click,
            // which unchecks every item and resets the tree; if Select All was already clear,
            // nothing more happens.
            if (e.CurrentValue == CheckState.Checked)
            {
                this.chkBxSelectAll.Checked = false;
            }
        }

        /// <summary>
        /// hover over chk box controls.
        /// </summary>
        private void ChkBxSelectAll_MouseEnter(object sender, EventArgs e)
        {
            // Shared by the Select All box and the Clear List link to give a hover highlight. The
            // exact type test tells them apart, and any other sender is treated as the Select All
            // box.
            if (sender.GetType() == typeof(LinkLabel))
            {
                LinkLabel linkLabel = (LinkLabel)sender;

                linkLabel.BackColor = Color.LightYellow;
                linkLabel.LinkColor = Color.Blue;
                return;
            }

            this.chkBxSelectAll.BackColor = Color.LightYellow;
            this.chkBxSelectAll.ForeColor = Color.Blue;
        }

        /// <summary>
        /// remove hover ovver chk box controls.
        /// </summary>
        private void ChkBxSelectAll_MouseLeave(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(LinkLabel))
            {
                LinkLabel linkLabel = (LinkLabel)sender;

                linkLabel.BackColor = Color.SlateGray;
                linkLabel.LinkColor = Color.White;
                return;
            }

            this.chkBxSelectAll.BackColor = Color.SlateGray;
            this.chkBxSelectAll.ForeColor = Color.White;
        }

        /// <summary>
        /// Deletes files from location requested.
        /// </summary>
        /// <param name="location">Location of files to be delete.</param>
        /// <returns>Size of the space freed.</returns>
        private long DeleteFiles(string location)
        {
            // Used by the /clean switch, with no window. An empty location returns 0 before the
            // dictionary is touched.
            if (string.IsNullOrEmpty(location))
            {
                return 0;
            }

            // On the command-line path MainForm_Load has not run, so the saved locations are read
            // here. A null result becomes an empty dictionary, and the sum stays 0.
            if (this.dictionaryCustom == null)
            {
                // Before any locations were saved there is nothing to clean.
                dictionaryCustom = CustomLocation.GetLocations() ?? new StringDictionary();
            }

            long fileCurrent = 0;

            // Only the exact, case-sensitive "all" is handled. Every non-empty saved path is
            // passed to CleanUpTemp.DeleteFiles with no form or list, and the returned values are
            // added up. Any other text falls through and returns 0.
            switch (location)
            {
                case "all":
                    {
                        foreach (string path in dictionaryCustom.Values)
                        {
                            if (string.IsNullOrEmpty(path))
                            {
                                continue;
                            }

                            fileCurrent += CleanUpTemp.DeleteFiles(path, null, null);
                        }

                        break;
                    }
            }

            return fileCurrent;
        }

        /// <summary>
        /// Delete files from requested locations and view what it removed.
        /// </summary>
        private void DeleteFiles()
        {
            // Runs on backWorker's thread through BackWorker_DoWork. It sums what CleanUpTemp
            // returns for each checked location into fileSizes.
            if (this.dictionaryCustom == null)
            {
                this.dictionaryCustom = CustomLocation.GetLocations();
            }

            // Reset so that a second run does not add onto the first total.
            this.fileSizes = 0;

            // Each ReportProgress(10) sets the bar to 10 rather than advancing it, because
            // ProgressChanged assigns the value directly. The reports of 99 at the end make that
            // handler reset the bar to 0.
            this.backWorker.ReportProgress(10);

            if (this.treeViewMain.Nodes != null)
            {
                try
                {
                    this.backWorker.ReportProgress(10);

                    // check boxes
                    foreach (object obj in this.checkListBoxChoices.CheckedItems)
                    {
                        string checkedItem = obj.ToString();

                        this.backWorker.ReportProgress(10);

                        // start delete process
                        if (dictionaryCustom.ContainsKey(checkedItem))
                        {
                            this.backWorker.ReportProgress(10);

                            // The temporary choice ignores its dictionary path: tempIntCachePath
                            // is cleaned first, then CleanUpTemp's own list of temporary files.
                            // Every other choice cleans the path stored under its name.
                            if (checkedItem.Equals(Cleaner.Handler.Properties.Resources.NodeTemporaryTitle, StringComparison.CurrentCultureIgnoreCase))
                            {
                                this.backWorker.ReportProgress(10);
                                // clear files in temp directoires first
                                this.fileSizes += CleanUpTemp.DeleteFiles(this.tempIntCachePath, this, this.listBoxRemovedItems);

                                // clear known temp files last.
                                this.fileSizes += CleanUpTemp.DeleteTempFiles(this, this.listBoxRemovedItems);

                                this.backWorker.ReportProgress(10);
                            }
                            else
                            {
                                this.backWorker.ReportProgress(10);
                                this.fileSizes += CleanUpTemp.DeleteFiles(dictionaryCustom[checkedItem], this, this.listBoxRemovedItems);
                            }
                        }

                        this.backWorker.ReportProgress(10);
                    }

                    // Integer division by 1000 drops the remainder, e.g. a sum of 2,500,750
                    // becomes 2500. This is the figure RunWorkerCompleted shows.
                    this.fileSizes = this.fileSizes / 1000;

                    this.backWorker.ReportProgress(10);
                }
                catch (UnauthorizedAccessException)
                {
                    // An access failure is shown as a message and the run then ends normally. The
                    // division above is skipped in that case, so the total shown is the sum so
                    // far.
                    ErrorLog.ShowFriendlyMessage(Cleaner.Handler.Properties.Resources.FriendlyMessage, MessageBoxIcon.Asterisk);
                }
                catch (Exception)
                {
                    // Any other exception is rethrown, and BackgroundWorker passes it to
                    // RunWorkerCompleted as e.Error.
                    throw;
                }
                finally
                {
                    // The finally block reports 99 even after a handled access failure, and the
                    // call after the block reports it once more.
                    this.backWorker.ReportProgress(99);
                }
            }

            this.backWorker.ReportProgress(99);
        }

        /// <summary>
        /// Track files and folders for removal
        /// </summary>
        private void ViewFilesToDelete()
        {
            // The search runs synchronously on the UI thread. The fixed progress values from 20 to
            // 99 only mark stages. Before returning, the method resets the bar to 0, hides it and
            // turns the commands back on.
            this.toolButtonCancel.Enabled = true;
            this.lblToolStrpStatus.Visible = true;
            this.deleteFilesToolStripMenuItem.Enabled = false;
            this.searchFilesToolStripMenuItem.Enabled = false;
            this.separatorCount.Visible = true;
            this.progressBarMain.Visible = true;
            this.progressBarMain.Value = 20;
            this.lblToolStrpStatus.Text = Cleaner.Handler.Properties.Resources.Ready;

            // clear nodes
            this.treeViewMain.Nodes.Clear();
            this.lblToolStrpStatusCount.Text = Cleaner.Handler.Properties.Resources.StatusRetrieve;
            this.progressBarMain.Value = 30;

            // check boxes for selection
            if (this.checkListBoxChoices.CheckedIndices.Count == 0)
            {
                // With nothing checked, a prompt node is shown instead, and ViewFiles adds
                // nothing.
                this.treeViewMain.Nodes.Add(Cleaner.Handler.Properties.Resources.ChooseLocationPrompt);
                this.progressBarMain.Value = 40;
            }

            this.progressBarMain.Value = 50;

            // start viewing files
            this.ViewFiles();

            this.progressBarMain.Value = 80;
            this.lblToolStrpStatusCount.Text = Cleaner.Handler.Properties.Resources.SearchComplete;

            // tree nodes
            if (this.treeViewMain.Nodes != null)
            {
                // A TreeView's Nodes collection is not null, so this branch runs and the delete
                // commands are enabled after every search, including one that only added the
                // prompt.
                this.progressBarMain.Value = 99;
                this.stripBtnDelete.Enabled = true;
            }
            else
            {
                this.progressBarMain.Value = 99;
                this.stripBtnDelete.Enabled = false;
            }

            // expand tree nodes
            if (this.treeViewMain.Nodes.Count > 0)
            {
                // Selecting the first node gives the context menu's Open Location a node to act
                // on.
                this.progressBarMain.Value = 99;
                this.treeViewMain.ExpandAll();
                this.treeViewMain.SelectedNode = this.treeViewMain.Nodes[0];
            }

            this.progressBarMain.Value = 0;
            this.deleteFilesToolStripMenuItem.Enabled = true;
            this.searchFilesToolStripMenuItem.Enabled = true;
            this.separatorCount.Visible = false;
            this.progressBarMain.Visible = false;
            this.toolButtonCancel.Enabled = false;
        }
        #endregion

        #region Event Controls
        /// <summary>
        /// About dialog.
        /// </summary>
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after ShowDialog returns.
            using (AboutCleaner about = new AboutCleaner())
            {
                about.ShowDialog();
            }
        }

        /// <summary>
        /// Detent for linking system restore client program if valid OS installed.
        /// </summary>
        [PrincipalPermissionAttribute(SecurityAction.Demand)]
        private void SystemRestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On major version 6 or later, the RestoreXp resource is started by name; on 5 or
            // lower, it is started from the SystemRestoreDir folder under %windir%. The
            // PrincipalPermission demand on this handler checks the thread principal set in
            // InitializeForm. Any failure to start shows a friendly message.
            try
            {
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    System.Diagnostics.Process.Start(Cleaner.Handler.Properties.Resources.RestoreXp);
                }
                else if (Environment.OSVersion.Version.Major <= 5)
                {
                    System.Diagnostics.Process.Start(Environment.ExpandEnvironmentVariables("%windir%") + Cleaner.Handler.Properties.Resources.SystemRestoreDir + Cleaner.Handler.Properties.Resources.RestoreXp);
                }
            }
            catch (Exception)
            {
                ErrorLog.ShowFriendlyMessage(Cleaner.Handler.Properties.Resources.WindowSystemRestoreFail, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// detent for linking to built in OS defragmentation utility.
        /// </summary>
        [PrincipalPermissionAttribute(SecurityAction.Demand)]
        private void DefragerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Picks DefragVista or DefragXp by the same major-version test. Only the three listed
            // exceptions are turned into a message; any other exception propagates to the caller.
            try
            {
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    System.Diagnostics.Process.Start(Cleaner.Handler.Properties.Resources.DefragVista);
                }
                else if (Environment.OSVersion.Version.Major <= 5)
                {
                    System.Diagnostics.Process.Start(Cleaner.Handler.Properties.Resources.DefragXp);
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                ErrorLog.ShowFriendlyMessage(Cleaner.Handler.Properties.Resources.DefragLoadFail, MessageBoxIcon.Asterisk);
            }
            catch (ObjectDisposedException)
            {
                ErrorLog.ShowFriendlyMessage(Cleaner.Handler.Properties.Resources.DefragLoadFail, MessageBoxIcon.Asterisk);
            }
            catch (FileNotFoundException)
            {
                ErrorLog.ShowFriendlyMessage(Cleaner.Handler.Properties.Resources.DefragLoadFail, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Start the OS built in cleaning utility.
        /// </summary>
        private void CleanMgrMenuItem_Click(object sender, EventArgs e)
        {
            // Shared by the menu item, the toolbar button and the /mgr switch. On failure the
            // message is shown and the exception rethrown, so a menu click passes it to the
            // application's thread exception handling and the /mgr path lets it leave the
            // constructor.
            try
            {
                System.Diagnostics.Process.Start(Cleaner.Handler.Properties.Resources.CleanManager);
            }
            catch (Exception)
            {
                ErrorLog.ShowFriendlyMessage(Cleaner.Handler.Properties.Resources.CleanerStartFail, MessageBoxIcon.Asterisk);
                throw;
            }
        }

        /// <summary>
        /// Toolstrip view files and locations button.
        /// </summary>
        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            // Clears the stop flag that ToolButtonCancel_Click may have left set, before the
            // listing starts.
            Cleaner.Handler.CleanUpTemp.Cancel = false;

            this.ViewFilesToDelete();
        }

        /// <summary>
        /// Toolstrip delete files and locations button.
        /// </summary>
        private void StripBtnDelete_Click(object sender, EventArgs e)
        {
            // Clearing CleanUpTemp.Cancel before the start keeps an earlier stop from ending this
            // run.
            this.toolButtonCancel.Enabled = true;
            this.lblToolStrpStatus.Visible = true;
            this.lblToolStrpStatusCount.Text = Cleaner.Handler.Properties.Resources.CleaningStarted;
            CleanUpTemp.Cancel = false;

            // RunWorkerAsync throws if the worker is still busy, which is why the commands are
            // disabled below until RunWorkerCompleted turns them back on. The next ReportProgress
            // call is made from the UI thread and only sets the bar to 10.
            this.backWorker.RunWorkerAsync();
            this.backWorker.ReportProgress(10);
            this.stripBtnView.Enabled = false;
            this.stripBtnDelete.Enabled = false;
            this.deleteFilesToolStripMenuItem.Enabled = false;
            this.searchFilesToolStripMenuItem.Enabled = false;
            this.separatorCount.Visible = true;
            this.progressBarMain.Visible = true;
        }

        /// <summary>
        /// menu item close.
        /// </summary>
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, where settings and locations are saved, and
            // Environment.Exit then ends the process.
            if (this.notifyIconMain != null)
            {
                this.notifyIconMain.Dispose();
            }

            Application.Exit();
            Environment.Exit(0);
        }

        /// <summary>
        /// Toolstrip reload disk sizes.
        /// </summary>
        private void ToolButtonSizes_Click(object sender, EventArgs e)
        {
            // Rebuilds the tree with drive sizes and replaces any search results shown there.
            LoadDriveSize();
        }

        /// <summary>
        /// menu item clear clipboard.
        /// </summary>
        private void CheckDiskMenuItem_Click(object sender, EventArgs e)
        {
            // Handles the Clipboard Contents item. On major version 6 or later it asks first, with
            // No as the default, and clears the clipboard itself. On older systems it starts the
            // program named by the Clipboard resource.
            try
            {
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    DialogResult dlgResult = MessageBox.Show(Cleaner.Handler.Properties.Resources.ConfirmClearClipboard, Cleaner.Handler.Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (dlgResult == DialogResult.Yes)
                    {
                        Clipboard.Clear();
                        this.lblToolStrpStatusCount.Text = Cleaner.Handler.Properties.Resources.ClipCleared;
                    }
                }
                else
                {
                    System.Diagnostics.Process.Start(Cleaner.Handler.Properties.Resources.Clipboard);
                }
            }
            catch (UnauthorizedAccessException)
            {
                ErrorLog.ShowFriendlyMessage(Cleaner.Handler.Properties.Resources.ClipboardFail, MessageBoxIcon.Asterisk);
            }
            catch (Exception)
            {
                ErrorLog.ShowFriendlyMessage(Cleaner.Handler.Properties.Resources.ClipboardFail, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// context menu open the folder.
        /// </summary>
        private void LocationContextMenuItem_Click(object sender, EventArgs e)
        {
            // Works out which location a tree node belongs to and opens its path. A child node
            // uses its parent's text as the name and a top-level node uses its own text, so a file
            // line under COOKIES opens dictionaryCustom["COOKIES"].
            try
            {
                if (this.treeViewMain.Nodes != null)
                {
                    if (this.treeViewMain.Nodes.Count > 0)
                    {
                        if (this.treeViewMain.SelectedNode != null)
                        {
                            // subnode path is child;
                            string nodeText = String.Empty;
                            if (this.treeViewMain.SelectedNode.Parent != null)
                            {
                                nodeText = this.treeViewMain.SelectedNode.Parent.Text.Trim();
                            }

                            if (!string.IsNullOrEmpty(nodeText))
                            {
                                string start = String.Empty;
                                if (this.dictionaryCustom != null)
                                {
                                    // The indexer returns null for an unknown name, such as a
                                    // drive node's text, and then nothing is started.
                                    start = this.dictionaryCustom[nodeText];
                                }

                                if (!String.IsNullOrEmpty(start))
                                {
                                    System.Diagnostics.Process.Start(start);
                                }

                                // done
                                return;
                            }

                            // node path is parent
                            nodeText = String.Empty;

                            // node is it null
                            if (!string.IsNullOrEmpty(this.treeViewMain.SelectedNode.Text))
                            {
                                // A top-level node with no dictionary entry, such as the prompt or
                                // a size title, starts nothing and shows no message.
                                nodeText = this.treeViewMain.SelectedNode.Text.Trim();
                                string start = String.Empty;
                                if (this.dictionaryCustom != null)
                                {
                                    start = this.dictionaryCustom[nodeText];
                                }

                                if (!String.IsNullOrEmpty(start))
                                {
                                    System.Diagnostics.Process.Start(start);
                                }
                            }
                            else
                            {
                                MessageBox.Show(Cleaner.Handler.Properties.Resources.LocationFailOpen, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while starting the path, such as a folder that no longer exists,
                // shows the same message.
                MessageBox.Show(Cleaner.Handler.Properties.Resources.LocationFailOpen, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Start folder in windows explorer.
        /// </summary>
        private void LstBxLocations_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Opens the selected path with the shell through Process.Start; an empty list or no
            // selection does nothing.
            if (this.lstBxLocations.Items == null)
            {
                return;
            }

            if (this.lstBxLocations.Items.Count > 0)
            {
                try
                {
                    // load lists box with default folders;
                    if (this.lstBxLocations.SelectedItem != null)
                    {
                        string location = this.lstBxLocations.SelectedItem.ToString();

                        if (!string.IsNullOrEmpty(location))
                        {
                            // The header rows from LoadLists are skipped by their text, so only
                            // stored paths are started.
                            if (!location.Contains(Cleaner.Handler.Properties.Resources.CommonFilePath) && !location.Contains("---"))
                            {
                                System.Diagnostics.Process.Start(location);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(Cleaner.Handler.Properties.Resources.LocationFailOpen, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Due the process deletion of files and folders.
        /// </summary>
        private void BackWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWorkEventArgs.Cancel starts as false, so DeleteFiles always runs once the worker
            // starts.
            if (!e.Cancel)
            {
                this.DeleteFiles();
            }

            // A stop during the run makes RunWorkerCompleted report it as cancelled.
            e.Cancel = this.backWorker.CancellationPending;
        }

        /// <summary>
        /// Reports progress
        /// </summary>
        private void BackWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. The value is assigned, not added, so repeated reports of 10
            // keep the bar at 10. A report of 99 or more resets it to 0, so the bar is empty at
            // the end.
            this.progressBarMain.Value = e.ProgressPercentage;

            if (this.progressBarMain.Value >= 99)
            {
                this.progressBarMain.Value = 0;
            }
        }

        /// <summary>
        /// Reports completion of asynchronous operation.
        /// </summary>
        private void BackWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork returns, whether the run finished, was stopped or
            // threw. The stop flag is cleared and every command is turned back on.
            CleanUpTemp.Cancel = false;
            this.stripBtnView.Enabled = true;
            this.stripBtnDelete.Enabled = true;
            this.deleteFilesToolStripMenuItem.Enabled = true;
            this.searchFilesToolStripMenuItem.Enabled = true;
            this.separatorCount.Visible = false;
            this.separatorProgress.Visible = true;
            this.lblToolStrpStatusCount.Visible = true;
            // fileSizes is read only here, after DoWork has returned, so it holds the final total.
            this.lblToolStrpStatusCount.Text = Cleaner.Handler.Properties.Resources.TotalFreeMemoryTitle + this.fileSizes.ToString();
            this.progressBarMain.Visible = false;
            // The tree is replaced by a single node that repeats the total, so the earlier listing
            // is gone after a clean.
            this.treeViewMain.Nodes.Clear();
            this.toolButtonCancel.Enabled = false;
            this.treeViewMain.Nodes.Add(lblToolStrpStatusCount.Text);

            this.progressBarMain.Value = 0;

            // A failure that ended DeleteFiles is told, not shown as a normal result.
            if (e.Error != null)
            {
                ErrorLog.ShowFriendlyMessage(Cleaner.Handler.Properties.Resources.ErrorDefaultMessage, MessageBoxIcon.Asterisk);
            }

            // The sound plays only when the menu option is checked.
            if (this.playSoundsMenuItem.Checked)
            {
                System.Media.SystemSounds.Asterisk.Play();
            }

            // The balloon follows the saved ShowNotifications setting. e.Cancelled is true when
            // DoWork set e.Cancel after a stop.
            if (Cleaner.Handler.Properties.Settings.Default.ShowNotifications)
            {
                this.notifyIconMain.BalloonTipIcon = ToolTipIcon.Info;
                this.notifyIconMain.BalloonTipTitle = "Cleaner";
                if (!e.Cancelled)
                {
                    this.notifyIconMain.BalloonTipText = "Cleaning process completed.";
                }
                else
                {
                    this.notifyIconMain.BalloonTipText = "Procedure cancelled.";
                }

                // The tip is requested for 2000 milliseconds, and the icon is made visible right
                // after the call.
                this.notifyIconMain.ShowBalloonTip(2000); // show balloon tip for two seconds
                this.notifyIconMain.Visible = true;
            }
        }

        /// <summary>
        /// Removes items from list box.
        /// </summary>
        private void ContextListBoxRemove_Click(object sender, EventArgs e)
        {
            // checks
            if (sender == null) { return; }
            // Asks for confirmation, then removes the dictionary entry whose path equals the first
            // selected row; the four default names are refused with a message. The sender test
            // returns early unless the sender is exactly a ToolStripMenuItem.
            if (this.lstBxLocations.SelectedItems == null) { return; }

            // local stuff
            ToolStripMenuItem menuAction = null;
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                menuAction = (ToolStripMenuItem)sender;
            }
            else
            {
                return;
            }

            if (menuAction == null) { return; }

            DialogResult result = MessageBox.Show(Cleaner.Handler.Properties.Resources.PromptDeleteItemGroup, Cleaner.Handler.Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                if (this.lstBxLocations.SelectedItems.Count > 0)
                {
                    string selectedLocation = this.lstBxLocations.SelectedItems[0].ToString();
                    if (this.dictionaryCustom != null && this.dictionaryCustom.ContainsValue(selectedLocation.Trim()))
                    {
                        foreach (DictionaryEntry entry in this.dictionaryCustom)
                        {
                            // Equals compares the stored path with the list row as displayed.
                            // LoadLists trims values, so a stored path with surrounding spaces is
                            // not matched here.
                            if (entry.Value.Equals(this.lstBxLocations.SelectedItems[0]))
                            {
                                string removeKey = entry.Key.ToString();

                                // prevent defaults
                                bool disableRemove = false;
                                if (removeKey.Equals(Cleaner.Handler.Properties.Resources.Cookies, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    disableRemove = true;
                                }
                                else if (removeKey.Equals(Cleaner.Handler.Properties.Resources.History, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    disableRemove = true;
                                }
                                else if (removeKey.Equals(Cleaner.Handler.Properties.Resources.Recent, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    disableRemove = true;
                                }
                                else if (removeKey.Equals(Cleaner.Handler.Properties.Resources.NodeTemporaryTitle, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    disableRemove = true;
                                }
                                else
                                {
                                    disableRemove = false;
                                }

                                // validate
                                if (disableRemove)
                                {
                                    MessageBox.Show(Cleaner.Handler.Properties.Resources.RemoveDefaultPrompt, Cleaner.Handler.Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                    break;
                                }

                                if (this.dictionaryCustom.ContainsKey(entry.Key.ToString()))
                                {
                                    // The loop breaks right after the removal, because enumerating
                                    // a dictionary that has just changed would throw.
                                    this.dictionaryCustom.Remove(entry.Key.ToString());
                                }

                                break;
                            }
                        }
                    }
                }

                // If Select All was checked, clearing it unchecks all items and resets the tree;
                // LoadLists then rebuilds both lists. The removal is saved when the form closes.
                this.chkBxSelectAll.Checked = false;
                this.LoadLists();
            }
        }

        /// <summary>
        /// Menu handler open a list box item folders
        /// </summary>
        private void OpenListBoxContextItem_Click(object sender, EventArgs e)
        {
            // A menu click carries plain EventArgs, so the cast yields null. The double-click
            // handler ignores its arguments and opens the current selection.
            LstBxLocations_MouseDoubleClick(this, e as MouseEventArgs);
        }

        /// <summary>
        /// Gets the form height, sets the panel accordingly.
        /// </summary>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // Does nothing while the form is maximized. When the top centre panel is taller than
            // the form or than the bottom panel, it is set back to 280 pixels, e.g. a 300-pixel
            // top panel over a 150-pixel bottom panel becomes 280.
            if (this.Height > 0 && this.WindowState != FormWindowState.Maximized)
            {
                if (this.panelCenterTop.Height > this.Height || this.panelCenterTop.Height > this.panelCenterBottom.Height)
                {
                    this.panelCenterTop.Height = 280;
                }
            }
        }

        /// <summary>
        /// Add gradient to panel headers.
        /// </summary>
        private void LabelHeaders_Paint(object sender, PaintEventArgs e)
        {
            // Custom header painting for the four title labels: a black-to-white vertical gradient
            // under white centred text. Painting is skipped while the form is minimized.
            if (this.Height <= 0 || this.WindowState == FormWindowState.Minimized) { return; }

            if (sender == null) { return; }

            // The exact type test excludes Label subclasses such as LinkLabel.
            if (sender.GetType() == typeof(Label))
            {
                Label label = (Label)sender;

                LinearGradientBrush bursh = new LinearGradientBrush(label.ClientRectangle, Color.Black, Color.White, LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(bursh, label.ClientRectangle);

                Brush textBrush = new SolidBrush(Color.White);
                StringFormat formatAlign = new StringFormat();

                formatAlign.LineAlignment = StringAlignment.Center;
                formatAlign.Alignment = StringAlignment.Center;

                e.Graphics.DrawString(label.Text.Trim(), label.Font, textBrush, label.ClientRectangle, formatAlign);

                // The gradient brush, the text brush and the StringFormat hold GDI+ resources and
                // are disposed on every paint.
                bursh.Dispose();
                textBrush.Dispose();
                formatAlign.Dispose();
            }
        }

        private void LinkClearRemovedList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Toggling Visited switches the link between LinkColor and VisitedLinkColor on each
            // clear. Only the displayed list of removed items is cleared.
            e.Link.Visited = !e.Link.Visited;
            if (this.listBoxRemovedItems.Items.Count > 0)
            {
                this.listBoxRemovedItems.Items.Clear();
            }
        }

        private void LinkClearRemovedList_Click(object sender, EventArgs e)
        {
            // Passes a click anywhere on the label to the LinkClicked handler, using the label's
            // first link.
            this.LinkClearRemovedList_LinkClicked(this, new LinkLabelLinkClickedEventArgs(this.linkClearRemovedList.Links[0]));
        }

        private void ToolButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The pending check keeps a second click from requesting another stop.
                if (!this.backWorker.CancellationPending)
                {
                    // The static flag is set before CancelAsync; the worker keeps running until
                    // DeleteFiles returns, and DoWork then marks the run as cancelled.
                    CleanUpTemp.Cancel = true;
                    this.backWorker.CancelAsync();
                }
            }
            finally
            {
                // While the worker still runs the commands stay off, as a second RunWorkerAsync
                // would throw; RunWorkerCompleted turns them back on.
                if (!this.backWorker.IsBusy)
                {
                    this.deleteFilesToolStripMenuItem.Enabled = true;
                    this.searchFilesToolStripMenuItem.Enabled = true;
                    this.stripBtnView.Enabled = true;
                    this.stripBtnDelete.Enabled = true;
                }
            }
        }

        private void PlaySoundsMenuItem_Click(object sender, EventArgs e)
        {
            // The item has no CheckOnClick, so the check mark is flipped here and the setting is
            // saved at once.
            this.playSoundsMenuItem.Checked = !this.playSoundsMenuItem.Checked;
            Cleaner.Handler.Properties.Settings.Default.PlaySounds = this.playSoundsMenuItem.Checked;
            Cleaner.Handler.Properties.Settings.Default.Save();
        }

        private void ShowEndNotifyMenuItem_Click(object sender, EventArgs e)
        {
            this.showEndNotifyMenuItem.Checked = !this.showEndNotifyMenuItem.Checked;
            Cleaner.Handler.Properties.Settings.Default.ShowNotifications = this.showEndNotifyMenuItem.Checked;
            Cleaner.Handler.Properties.Settings.Default.Save();
            // The tray icon is hidden together with the option, since it is used for the
            // end-of-clean balloon.
            this.notifyIconMain.Visible = this.showEndNotifyMenuItem.Checked;
        }
        #endregion

        #region Class Overrides

        /// <summary>
        /// Clean out objects on close, release resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Undoes InitializeForm: clears the thread principal and releases the Windows
            // identity. On the command-line exit path this runs before InitializeComponent, so the
            // identity, the tray icon and components are still null and are skipped.
            if (Thread.CurrentPrincipal != null)
            {
                Thread.CurrentPrincipal = null;

                // destroy all objects
                if (this._identity != null)
                {
                    this._identity.Dispose();
                }

                this._principal = null;
            }

            // Disposing the tray icon here too makes it leave the notification area when the form
            // goes away.
            if (this.notifyIconMain != null)
            {
                this.notifyIconMain.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
