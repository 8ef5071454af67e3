/*
 * Presents a window where the user picks cache locations from a checked list, previews the files
 * found there in a tree, and deletes them, keeping a list of removed paths and running size
 * totals. The constructor loads location entries from CustomLocation.GetLocations and rebuilds the
 * checked list from their NameShort values, restoring the user's saved unchecked items.
 * PreviewCache and DeleteCache both take each checked name, find every location entry with that
 * name, and pass the entries to CleaningOptimization for listing or removal. The two methods share
 * the _isBusy flag with the Stop link. They call Application.DoEvents between entries, so a Stop
 * click can clear the flag and end the loops early. Delete runs add to static counters that every
 * instance of the form shares, and check changes are written back to the user settings at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Cleaner.Handler.Properties;
using Cleaner.Handler.Systems;

namespace Cleaner.Handler.Forms
{
    /// <summary>
    /// Temporary cache files
    /// </summary>
    internal sealed class CacheOptions : Form
    {
        /// <summary>
        /// Static, so it counts confirmed delete runs across every instance of this form. It goes
        /// up by one per run inside a checked block, so passing uint.MaxValue throws, and
        /// DeleteCache turns that into a CleanException.
        /// </summary>
        private static  uint   _countDelete;
        /// <summary>
        /// Static sum of the size totals of every delete run. Each run adds the absolute value of
        /// its own sum, and the add is checked against ulong overflow.
        /// </summary>
        private static  ulong  _totalMemorySizeCleaned;

        /// <summary>
        /// Location entries from CustomLocation.GetLocations. Several entries may share one
        /// NameShort. The checked list shows each name once, and checking a name selects every
        /// entry that carries it.
        /// </summary>
        private readonly List<FileDetail> _locations;
        /// <summary>
        /// Holds the FileDetail entries that CleaningOptimization.DeleteFiles returned during the
        /// current delete run. It is cleared at the start of each confirmed run and is summed and
        /// listed at the end of it.
        /// </summary>
        private readonly List<FileDetail> _previewList;
        /// <summary>
        /// Names the user has unchecked. It starts from the settings value when one exists, and
        /// CheckBox_ItemCheck writes it back to the settings after every change.
        /// </summary>
        private readonly List<object>     _uncheckItemsList;

        /// <summary>
        /// True while the deleted-items panel is shrunk to its title bar; LabelMin_Click flips it.
        /// </summary>
        private bool _collapsedPanel2;
        /// <summary>
        /// Chooses whether the preview tree is expanded or collapsed after a preview, and which
        /// image the preview label shows: 1 when expanded, 0 when collapsed.
        /// </summary>
        private bool _expandState;
        /// <summary>
        /// Set by preview and delete runs and cleared by the Stop link. Their loops check it after
        /// each Application.DoEvents call and stop once it is false.
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Stays false until OnLoad, so that the check changes made while the list is built in the
        /// constructor are not recorded as user choices or saved.
        /// </summary>
        private bool _loadCompleted;

        /// <summary>
        /// Wait picture that is docked over the preview tree while a run is in progress, removed by
        /// RemoveWaitImage, and disposed in Dispose.
        /// </summary>
        private readonly PictureBox _box;

        #region Properties

        /// <summary>
        /// Number of delete runs completed in this process, shared by all instances.
        /// </summary>
        internal static uint CountDeleteCalled => _countDelete;

        /// <summary>
        /// Sum of all delete-run totals, in the same size units as FileSize.
        /// </summary>
        internal static ulong TotalMemorySizeCleaned => _totalMemorySizeCleaned;

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="Forms.CacheOptions"/> class.
        /// </summary>
        public CacheOptions()
        {
			// Must run first because it creates the controls used below. The designer fills the
			// checked list with four fixed names, and ReloadOptionBox later clears them.
			InitializeComponent();

			// The readonly fields have no initializers, so each is still null here and the branch
			// creates the object.
			if (_previewList == null)
			{
				_previewList = new List<FileDetail>();
			}

			if (_locations == null)
			{
				// May give null; ReloadOptionBox then leaves the designer's items in place.
				_locations = Systems.CustomLocation.GetLocations();
			}

			if (_box == null)
			{
				_box = new PictureBox();
			}
			else if (_box.IsDisposed)
			{
				_box = new PictureBox();
			}

			// Restores the names the user unchecked in an earlier session; without a saved list it
			// starts empty.
			if (MainFormElement.FormSettingUser.UncheckedItemList != null)
			{
				_uncheckItemsList = MainFormElement.FormSettingUser.UncheckedItemList;
			}
			else
			{
				_uncheckItemsList = new List<object>();
			}

			// Runs last because ReloadOptionBox reads both _locations and _uncheckItemsList.
			InitState();
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, so handlers attached to it still run with check
            // recording off.
            base.OnLoad(e);

            // From now on, CheckBox_ItemCheck records each check change and saves it.
            _loadCompleted = true;
        }

        #region Private Procedures

        /// <summary>
        /// Assigning checkBoxSelectAll.Checked raises CheckedChanged when the value differs from
        /// the designer default. That runs OnCheckedSettingAll once before the explicit call below,
        /// and both calls act on the designer's placeholder items. ReloadOptionBox then replaces
        /// those items, so the checked state that remains is the select-all value minus the saved
        /// unchecked names.
        /// </summary>
        private void InitState()
        {
            // SupportsTransparentBackColor must be set before the transparent BackColor below,
            // because WinForms throws ArgumentException for a transparent back color on a control
            // without that style.
            SetStyle(ControlStyles.AllPaintingInWmPaint           |
                             ControlStyles.OptimizedDoubleBuffer  |
                             ControlStyles.ResizeRedraw           |
                             ControlStyles.UserPaint              |
                             ControlStyles.SupportsTransparentBackColor,
                     true
                    );

            BackColor = Color.Transparent;

            // With no user settings object, Select All starts unchecked.
            checkBoxSelectAll.Checked = MainFormElement.FormSettingUser != null     &&
                                        MainFormElement.FormSettingUser.CacheSelectAllOption;

            // Setup interface
            OnCheckedSettingAll();

            Program.SetToolTip(Properties.Resources.Minimize,       labelDeletedTitle);
            Program.SetToolTip(Properties.Resources.TipClearPreview, linkClearList);
            Program.SetToolTip(Properties.Resources.ClickExpandView, labelPreviewCache);

            ReloadOptionBox();

            // _expandState is false at construction, so this sets image 0 in place of the
            // designer's 1.
            labelPreviewCache.ImageIndex = _expandState ? 1 : 0;
        }

        /// <summary>
        /// Rebuilds the list so that each distinct NameShort appears once, checked according to
        /// Select All, then unchecks the saved names still present. Example: NameShort values "A",
        /// "A", "B" with Select All on and saved list ["B"] give two items: A checked and B
        /// unchecked.
        /// </summary>
        private void ReloadOptionBox()
        {
            if (_locations == null)
            {
                return;
            }

            // Clear and reset the items
            checkListBoxChoices.Items.Clear();

            foreach (FileDetail item in _locations)
            {
                // Contains uses value equality on the name strings, which is what removes
                // duplicate names.
                if (!checkListBoxChoices.Items.Contains(item.NameShort))
                {
                    checkListBoxChoices.Items.Add(item.NameShort, checkBoxSelectAll.Checked);
                }
            }

            if (_uncheckItemsList == null)
            {
                return;
            }

            // Uncheck items which the user has not checked
            foreach (object item in _uncheckItemsList)
            {
                if (item == null)
                {
                    continue;
                }

                // Saved names that are no longer among the locations are skipped; IndexOf finds
                // the position of those that remain.
                if (!checkListBoxChoices.Items.Contains(item))
                {
                    continue;
                }

                checkListBoxChoices.SetItemCheckState(checkListBoxChoices.Items.IndexOf(item), CheckState.Unchecked);
            }
        }

        /// <summary>
        /// Sets every item to match Select All, then stores the option and saves it. After load,
        /// each SetItemCheckState that changes an item raises ItemCheck, so unchecking all adds
        /// every name to the unchecked list and saves it once per item.
        /// </summary>
        private void OnCheckedSettingAll()
        {
            if (checkBoxSelectAll.Checked)
            {
                for (Int32 i = 0; i < checkListBoxChoices.Items.Count; i++)
                {
                    checkListBoxChoices.SetItemCheckState(index: i, value: CheckState.Checked);
                }
            }

            if (!checkBoxSelectAll.Checked)
            {
                for (Int32 i = 0; i < checkListBoxChoices.Items.Count; i++)
                {
                    checkListBoxChoices.SetItemCheckState(index: i, value: CheckState.Unchecked);
                }
            }

            // With no settings object the check states still change, but nothing is stored.
            if (MainFormElement.FormSettingUser == null)
            {
                return;
            }

            MainFormElement.FormSettingUser.CacheSelectAllOption = checkBoxSelectAll.Checked;
            MainFormElement.FormSettingUser.Save();
        }

        #endregion Private Procedures

        #region Internal Cache Cleaning

        /// <summary>
        /// Delete any temporary cache files found, space gained.
        /// </summary>
        internal void DeleteCache()
        {
            // Marks the run busy before the confirm dialog, so the Stop link is enabled during it.
            // The finally block clears the flag on every path, including No.
            _isBusy = true;

            linkStop.Enabled = _isBusy;

            try
            {
                DialogResult result = DialogResult.OK;
                // With ConfirmDeletes on, the dialog defaults to No (Button2), and any answer
                // other than Yes skips all deletion. The finally block still runs, so the
                // recycle-bin icon refresh and image removal happen even then.
                if (Settings.Default.ConfirmDeletes)
                {
                    result = MessageBox.Show
                                (
                                    Properties.Resources.ConfirmDeleteFiles,
                                    Application.ProductName,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2
                                );
                }
                else
                {
                    result = DialogResult.Yes;
                }

                if (result == DialogResult.Yes)
                {
                    // Show wait picture
                    _box.Dock        = DockStyle.Fill;
                    // The wait picture is configured the same way in PreviewCache; the two blocks
                    // must stay in step.
                    _box.Margin      = new Padding(1);
                    _box.Padding     = new Padding(0);
                    _box.WaitOnLoad  = true;
                    _box.Image       = Properties.Resources.FileAnText;
                    _box.SizeMode    = PictureBoxSizeMode.StretchImage;

                    // Add wait picture to control
                    _box.SuspendLayout();
                    // The picture fills splitHorizontal.Panel1 on top of the tree, and
                    // RemoveWaitImage looks for it there.
                    if (!splitHorizontal.Panel1.Controls.Contains(_box))
                    {
                        splitHorizontal.Panel1.Controls.Add(_box);
                    }

                    // Show busy state
                    _box.ResumeLayout(false);
                    // The loop below holds the UI thread except during DoEvents, so these
                    // refreshes paint the wait state before work starts.
                    _box.BringToFront();
                    _box.Refresh();
                    splitMain.Panel2.Refresh();

                    // New list
                    _previewList.Clear();

                    // Collects the DeleteFiles results for one checked name, moves them into
                    // _previewList, and is cleared for the next name.
                    List<FileDetail> searchDirs = new List<FileDetail>(0);

                    foreach (object selectedItem in checkListBoxChoices.CheckedItems)
                    {
                        if (selectedItem == null)
                        {
                            continue;
                        }

                        // Selects every location entry whose NameShort matches the checked text.
                        // Each entry with that name is then processed, not only the first.
                        List<FileDetail> findItems = _locations.FindAll(

                                            delegate(FileDetail del)
                                            {
                                                return del.NameShort.CompareTo(selectedItem) == 0;
                                            });

                        if (findItems == null)
                        {
                            continue;
                        }

                        foreach (FileDetail item in findItems)
                        {
                            // Stop is noticed here, between entries; a DeleteFiles call already
                            // under way finishes first.
                            if (!_isBusy)
                            {
                                break;
                            }

                            if (!string.IsNullOrEmpty(item.NameShort) &&
                                !string.IsNullOrEmpty(item.FullPath))
                            {
                                // The recycle-bin entry is emptied with ClearRecycle(false), and
                                // its count is shown as one line, such as the RemovedRecycle text
                                // followed by 5. A count of zero or less adds nothing. Every
                                // branch here breaks, so later entries with the same name are not
                                // processed, and an identical line left by an earlier run is not
                                // added twice.
                                if (item.NameShort.CompareTo(Properties.Resources.RecycleBinTitle) == 0)
                                {
                                    Int32 totalRemoved = CleaningOptimization.ClearRecycle(false);

                                    if (totalRemoved <= 0)
                                    {
                                        break;
                                    }

                                    String itemString = Properties.Resources.RemovedRecycle + totalRemoved;

                                    if (listRemoved.Items.Contains(itemString))
                                    {
                                        break;
                                    }
                                    listRemoved.Items.Add(itemString);
                                    break;
                                }
                                else
                                if (item.NameShort.CompareTo(selectedItem) == 0)
                                {
                                    // Removes the files of this location entry and keeps the
                                    // FileDetail list returned, for the totals and the removed
                                    // list.
                                    searchDirs.AddRange(CleaningOptimization.DeleteFiles(item));
                                }
                            }
                            // Lets pending UI messages run, including a Stop click that clears
                            // _isBusy.
                            Application.DoEvents();
                        }

                        // Moves this name's results into the run list and empties the collector
                        // for the next checked name.
                        if (searchDirs != null && searchDirs.Count > 0)
                        {
                            _previewList.AddRange(searchDirs);
                            searchDirs.Clear();
                        }

                        findItems.Clear();

                        // Stops the outer loop too once Stop has cleared the flag.
                        if (!_isBusy)
                        {
                            break;
                        }
                    }

                    // Sum up memory deleted
                    Int64 allDeleteSizes = 0;
                    // Positive sizes are added as they are. Sizes of -1 or below, except -2000,
                    // each add 1, and 0 or -2000 add nothing. Example: sizes 2500, -1, 0 and -2000
                    // sum to 2501. Any overflow throws and goes to the catch below.
                    if (_previewList.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (FileDetail item in _previewList)
                        {
                            if (item.FileSize > 0)
                            {
                                allDeleteSizes = checked(allDeleteSizes + item.FileSize);
                            }
                            else
                            if (item.FileSize <= -1 && item.FileSize != -2000)
                            {
                                allDeleteSizes = checked(allDeleteSizes + 1);
                            }

                            // Each entry becomes the Removed text plus its full path. It is
                            // inserted at the top, so the newest lines show first, and a line
                            // already present from an earlier run is not added again.
                            sb.Append(Properties.Resources.Removed).Append(item.FullPath);
                            String removeItem = sb.ToString();

                            if (!listRemoved.Items.Contains(removeItem))
                            {
                                listRemoved.Items.Insert(index: 0, item: removeItem);
                            }

                            // Empties the builder so the next line does not carry this one's text.
                            sb.Length = 0;
                        }

                        sb = null;
                    }

                    // Let's show how much space we removed
                    string memString = string.Empty;

                    // The sum is shown in the unit of its label: millions of bytes as MB, thousands
                    // as KB.
                    double memSize = allDeleteSizes / 1000d;
                    // Example: a sum of 1,500,000 shows as 1.5 with the MB label. A sum of 999,999
                    // stays in the KB branch as 999.999.
                    if (allDeleteSizes > 999999)
                    {
                        memString = Properties.Resources.MBText;
                        memSize = allDeleteSizes / 1000000d;
                    }
                    else
                    {
                        memString = Properties.Resources.KBText;
                    }

                    // Clean refresh
                    treeViewMain.Nodes.Clear();

                    StringBuilder sbResult = new StringBuilder();
                    {
                        String results = string.Empty;

                        // The status text is Result, the formatted size, its unit, and TotalTrail
                        // followed by the number of FileDetail entries removed. The same text
                        // becomes the first tree node.
                        sbResult.Append(StaticString.Result).Append(memSize.ToString(StaticString.N, StaticString.CultureUse));
                        sbResult.Append(StaticString.SpaceChar).Append(memString).Append(StaticString.SpaceChar);
                        // The entry count includes entries whose size added nothing to the sum.
                        sbResult.Append(StaticString.TotalTrail).Append(_previewList.Count);

                        // After this, CleanCountsUpdate inserts its node at index 1 and the
                        // session node goes in at index 2, so the order is result, per-run list,
                        // session totals.
                        results = sbResult.ToString();

                        // Update the label
                        labelStatus.Text = results;

                        // Insert the result
                        treeViewMain.Nodes.Insert(index: 0, text: results);

                        // The number of times cache was cleared
                        _countDelete = checked(_countDelete + 1);

                        // Add what was freed
                        _totalMemorySizeCleaned = checked(_totalMemorySizeCleaned + (ulong)Math.Abs(allDeleteSizes));

                        // Add a count list
                        CleanCountsUpdate(allDeleteSizes);

                        // Add total cleaned
                        TreeNode root = treeViewMain.Nodes.Insert
                        (
                            index: 2,
                            text:  Properties.Resources.CleanForSession
                        );

                        String memText = Properties.Resources.MB;
                        // The session total uses the same 999,999 threshold as the run total.
                        // Example: 2,345,000 in all gives 2.345 with the MB label.
                        double sessionSize = _totalMemorySizeCleaned / 1000d;

                        if (_totalMemorySizeCleaned > 999999)
                        {
                            memText = Properties.Resources.MBText;
                            sessionSize = _totalMemorySizeCleaned / 1000000d;
                        }
                        else
                        {
                            memText = Properties.Resources.KBText;
                        }

                        if (root != null)
                        {
                            // The session node gets a green freed-size child and a run-count child
                            // that shows _countDelete.
                            TreeNode current = root.Nodes.Add(Properties.Resources.MemoryFree       +
                                                              sessionSize.ToString(StaticString.N, StaticString.CultureUse) +
                                                              StaticString.SpaceString + memText);
                            if (current != null)
                            {
                                current.ForeColor = Color.Green;
                            }

                            // And clean count for this session
                            root.Nodes.Add(Properties.Resources.CleanCount + _countDelete);

                            memText = null;
                        }
                        else
                        {
                            // Used only when the inserted session node is null; the same two lines
                            // are then added at the top level.
                            TreeNode node = treeViewMain.Nodes.Add(Properties.Resources.MemoryFree       +
                                                                   sessionSize.ToString(StaticString.N, StaticString.CultureUse) +
                                                                   StaticString.SpaceString + memText);
                            if (node != null)
                            {
                                node.ForeColor = Color.Green;
                            }

                            treeViewMain.Nodes.Add(Properties.Resources.CleanCount + _countDelete);
                        }

                        // Results are always shown expanded, whatever _expandState says.
                        treeViewMain.ExpandAll();

                        // A new preview re-enables the link when it fills the tree.
                        linkDelete.Enabled = false;

                        // The beep plays only after a confirmed run that reaches this point.
                        if (Settings.Default.PlaySounds)
                        {
                            SystemSounds.Beep.Play();
                        }

                        // Empties the result builder.
                        sbResult.Length = 0;

                        results = null;
                    }
                } // end results
            }
            catch
            {
                // Any exception in the run, including an overflow from the checked sums, removes
                // the wait picture and is rethrown as a general CleanException. The finally block
                // still runs after this.
                RemoveWaitImage();
                throw new CleanException(ExceptionType.General);
            }
            finally
            {
                // Clears the flag on every path, so Stop is disabled and the next run can start.
                _isBusy = false;

                linkStop.Enabled = _isBusy;

                // Runs even when nothing was deleted. A SecurityException in it becomes a
                // CleanException thrown from this finally block.
                RefreshOnClean();

                // Clean remove pic
                RemoveWaitImage();
            }
        }

        /// <summary>
        /// Acts only when the parent form is exactly a MainFormElement. It records this run's sum
        /// in the parent's AllCleanSizeList under the current run number, with an existing key left
        /// unchanged. It then lists every entry in that dictionary under a per-run node at index 1.
        /// Example: key 3 with value 2,500,000 becomes "3", the MemoryFree text, 2.5 and the MB
        /// label, in blue.
        /// </summary>
        private void CleanCountsUpdate(Int64 result)
        {
            try
            {
                // GetType equality matches only MainFormElement itself, not a class derived from
                // it.
                if (ParentForm != null && ParentForm.GetType() == typeof(MainFormElement))
                {
                    Dictionary<uint, ulong> cleanSizeList = ((MainFormElement)ParentForm).AllCleanSizeList;

                    if (cleanSizeList == null)
                    {
                        return;
                    }

                    if (!cleanSizeList.ContainsKey(_countDelete))
                    {
                        cleanSizeList.Add(_countDelete, checked((ulong)result));
                    }

                    // Insert at index 1 places this node just after the run's result node.
                    TreeNode eachNode = treeViewMain.Nodes.Insert(index: 1, text: Properties.Resources.PerClean);
                    if (eachNode != null)
                    {
                        foreach (uint count in cleanSizeList.Keys)
                        {
                            // A failure while formatting one entry skips only that line.
                            try
                            {
                                String unit = Properties.Resources.MB;
                                double size = cleanSizeList[count] / 1000d;

                                if (cleanSizeList[count] > 999999)
                                {
                                    unit = Properties.Resources.MBText;
                                    size = cleanSizeList[count] / 1000000d;
                                }
                                else
                                {
                                    unit = Properties.Resources.KBText;
                                }

                                TreeNode each = eachNode.Nodes.Add(count                                              +
                                                                   Properties.Resources.MemoryFree.Insert(0, StaticString.SpaceString)     +
                                                                   size.ToString(StaticString.N, StaticString.CultureUse) +
                                                                   StaticString.SpaceString + unit);
                                if (each != null)
                                {
                                    each.ForeColor = Color.Blue;
                                }

                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (InvalidCastException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (OutOfMemoryException)
            {
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// Removes the wait picture from whichever panel holds it, then enables Save To File only
        /// when the removed list has lines. Both run and error paths call it, and a second call
        /// only repeats the link update.
        /// </summary>
        private void RemoveWaitImage()
        {
            if (_box != null)
            {
                if (splitMain.Panel2.Controls.Contains(_box))
                {
                    splitMain.Panel2.Controls.Remove(_box);
                }
                else
                if (splitHorizontal.Panel1.Controls.Contains(_box))
                {
                    splitHorizontal.Panel1.Controls.Remove(_box);
                }
            }

            linkSaveCleanedFile.Enabled = listRemoved.Items.Count > 0;
        }

        /// <summary>
        /// Preview cache files.
        /// </summary>
        internal void PreviewCache()
        {
            // Sets the busy flag, shows the wait picture, and runs the preview.
            if (checkListBoxChoices.CheckedItems == null)
            {
                _isBusy = false;
                return;
            }

            // Busy is set here; PreviewButton_Click reads the flag after the call to disable Stop.
            _isBusy = true;

            try
            {
                // Show wait picture
                _box.Dock        = DockStyle.Fill;
                _box.Margin      = new Padding(1);
                _box.Padding     = new Padding(0);
                _box.WaitOnLoad  = true;
                _box.Image       = Properties.Resources.FileAnText;
                _box.SizeMode    = PictureBoxSizeMode.StretchImage;

                // Add wait pic control
                _box.SuspendLayout();
                if (!splitHorizontal.Panel1.Controls.Contains(_box))
                {
                    splitHorizontal.Panel1.Controls.Add(_box);
                }

                // Set busy state
                _box.ResumeLayout(false);
                _box.BringToFront();
                _box.Refresh();
                splitMain.Panel2.Refresh();

                CheckedListBox.CheckedItemCollection options = checkListBoxChoices.CheckedItems;

                // One root node is built per checked name before any search, so the checked
                // collection is read only once.
                TreeNode[] rootNodes = new TreeNode[options.Count];
                Int32 nodeIndex = 0;

                foreach (object item in options)
                {
                    rootNodes[nodeIndex] = new TreeNode(item.ToString());
                    nodeIndex++;
                }

                // Checked items dictionary files - i.e. Office|Recent Documents|Internet..etc
                foreach (TreeNode node in rootNodes)
                {
                    Application.DoEvents();

                    // Program canceled dir search
                    if (!_isBusy)
                    {
                        break;
                    }

                    // Every entry with this name is searched, as in DeleteCache.
                    List<FileDetail> findItems = _locations.FindAll(

                                            delegate(FileDetail del)
                                            {
                                                return del.NameShort.CompareTo(node.Text) == 0;
                                            });

                    foreach (FileDetail item in findItems)
                    {

                        // Program canceled dir search
                        if (!_isBusy)
                        {
                            break;
                        }

                        if (!string.IsNullOrEmpty(item.NameShort))
                        {
                            if (item.NameShort.CompareTo(Properties.Resources.RecycleBinTitle) == 0)
                            {
                                // ClearRecycle(true) only counts the items. The count is added as
                                // a child, and a clone of the node goes to the tree, so each
                                // recycle entry adds its own clone.
                                Int32 count = CleaningOptimization.ClearRecycle(true);

                                // Add the item
                                node.Nodes.Add("Items: " + count);

                                // Send the total to main control
                                SendToPreviewControl((TreeNode)node.Clone());
                            }
                            else
                            {
                                // TreeNodeFromList adds children to the same node object and
                                // returns it. For a second entry with the same name, the node is
                                // already in the tree, so SendToPreviewControl skips adding it,
                                // but the new children still appear. If ViewCacheFiles gives null,
                                // nothing is added.
                                SendToPreviewControl(TreeNodeFromList(node, CleaningOptimization.ViewCacheFiles(item.FullPath)));
                            }
                        }
                        Application.DoEvents();
                    }
                    findItems.Clear();
                }

                if (treeViewMain.Nodes != null)
                {
                    // Set before the placeholder messages are added, so a placeholder alone does
                    // not enable Remove Files. A name with no files still adds an empty node and
                    // enables the link.
                    linkDelete.Enabled = treeViewMain.Nodes.Count > 0;

                    // If nothing checked and nothing is in there, let them know
                    if (options.Count <= 0 && treeViewMain.Nodes.Count <= 0)
                    {
                        treeViewMain.Nodes.Add(Properties.Resources.SelectOption);
                    }
                    else
                    if (treeViewMain.Nodes.Count <= 0)
                    {
                        treeViewMain.Nodes.Add(Properties.Resources.NoCacheFiles);
                    }

                    // The tree follows the expand state the user last chose with the preview
                    // label.
                    if (treeViewMain.Nodes.Count > 0)
                    {
                        if (_expandState)
                        {
                            treeViewMain.ExpandAll();
                        }
                        else
                        {
                            treeViewMain.CollapseAll();
                        }
                    }
                }
                else
                {
                    treeViewMain.Nodes.Add(Properties.Resources.NoCacheFiles);
                }
            }
            catch
            {
                // Any exception ends the preview without a message; the finally block below also
                // runs.
                RemoveWaitImage();
                return;
            }
            finally
            {
                // Clears busy on every path. Stop is disabled afterwards by PreviewButton_Click.
                _isBusy = false;

                // Clean remove the small pic
                RemoveWaitImage();
            }
        }

        /// <summary>
        /// Adds a root node to the preview tree unless that node object is already there.
        /// Tree.Nodes.Contains compares by reference, so two different nodes with the same text are
        /// both added.
        /// </summary>
        private void SendToPreviewControl(TreeNode root)
        {
            if (root == null)
            {
                return;
            }

            if (root.Nodes == null)
            {
                return;
            }

            try
            {
                // Painting and layout stay suspended while the node is added, and the finally
                // block resumes them even when the add fails.
                treeViewMain.SuspendLayout();
                treeViewMain.BeginUpdate();

                // Add root & nodes
                if (!treeViewMain.Nodes.Contains(root))
                {
                    treeViewMain.Nodes.Add(root);
                }
            }
            catch (ArgumentException)
            {
                // TreeView throws ArgumentException when the node already belongs to another tree;
                // the node is then skipped.
                return;
            }
            finally
            {
                treeViewMain.EndUpdate();

                treeViewMain.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Empties the preview tree with painting suspended, then clears _isBusy.
        /// </summary>
        private void ClearPreviewControl()
        {
            if (treeViewMain.Nodes != null)
            {
                treeViewMain.SuspendLayout();
                treeViewMain.BeginUpdate();
                treeViewMain.Nodes.Clear();
                treeViewMain.EndUpdate();
                treeViewMain.ResumeLayout(false);
                treeViewMain.Refresh();
            }

            _isBusy = false;
        }

        /// <summary>
        /// Gives each FileDetail a child holding its NameShort, with a grandchild holding its
        /// FullPath. Both size branches build the same shape. It returns the root passed in, or
        /// null when the root or the list is null. OpenFolder_Click relies on this shape to find
        /// paths.
        /// </summary>
        private static TreeNode TreeNodeFromList(TreeNode root, List<FileDetail> list)
        {
            if (root == null)
            {
                return null;
            }

            if (list == null)
            {
                return null;
            }

            foreach (FileDetail item in list)
            {
                if (item.FileSize <= 0)
                {
                    root.Nodes.Add(item.NameShort).Nodes.Add(item.FullPath);
                }
                else
                {
                    root.Nodes.Add(item.NameShort).Nodes.Add(item.FullPath);
                }
            }

            return root;
        }

        #endregion Internal Cache Cleaning

        #region Event Handlers

        /// <summary>
        /// Preview file state
        /// </summary>
        private void PreviewButton_Click(Object sender, EventArgs e)
        {
            // Handles the Preview Cache link: it clears the old tree, enables Stop, runs the
            // preview with DoEvents, and selects the first node. Stop then follows _isBusy, which
            // PreviewCache has cleared.
            ClearPreviewControl(); // Clear any previews if they exist

            linkStop.Enabled = true;

            PreviewCache();

            if (treeViewMain.Nodes != null     &&
                treeViewMain.Nodes.Count > 0)
            {
                treeViewMain.SelectedNode = treeViewMain.Nodes[0];
            }

            linkStop.Enabled = _isBusy;
        }

        /// <summary>
        /// Clean cache button state
        /// </summary>
        private void ClearButton_Click(Object sender, EventArgs e)
        {
            // Handles Remove Files. A CleanException from DeleteCache passes out of this handler,
            // but DeleteCache's finally block has already disabled Stop.
            linkStop.Enabled = true;

            DeleteCache();

            linkStop.Enabled = _isBusy;
        }

        /// <summary>
        /// Clear preview menu item
        /// </summary>
        private void Clear_Click(Object sender, EventArgs e)
        {
            // Handles Clear Preview List. The tree is empty afterwards, so Remove Files is
            // disabled until the next preview.
            ClearPreviewControl(); // Clear any previews if they exist

            if (treeViewMain.Nodes != null)
            {
                linkDelete.Enabled = treeViewMain.Nodes.Count > 0;
            }

            linkStop.Enabled = false;
        }
        /// <summary>
        /// Sets the hover colour on a link when the mouse or focus enters it. The exact-type check
        /// excludes classes derived from LinkLabel.
        /// </summary>
        private void Link_OnEnter(Object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(LinkLabel))
            {
                LinkLabel current = (LinkLabel)sender;

                try
                {
                    // If FromArgb throws ArgumentException, the link falls back to Beige.
                    current.LinkColor = Color.FromArgb(0, 135, 176);
                }
                catch (ArgumentException)
                {
                    current.LinkColor = Color.Beige;
                }
            }
        }

        /// <summary>
        /// Resets a link to Beige when the mouse or focus leaves, except Remove Files, which goes
        /// back to Red to match its designer colour.
        /// </summary>
        private void Link_OnLeave(Object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(LinkLabel))
            {
                LinkLabel current = (LinkLabel)sender;

                current.LinkColor = Color.Beige;

                if (!String.IsNullOrEmpty(current.Name))
                {
                    if (current.Name.CompareTo(linkDelete.Name) == 0)
                    {
                        current.LinkColor = Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Collapse or restore the deleted items panel
        /// </summary>
        private void LabelMin_Click(Object sender, EventArgs e)
        {
            // Hide or show the remove files label
            if (splitHorizontal.SplitterDistance <= ((splitHorizontal.ClientRectangle.Bottom - labelDeletedTitle.ClientRectangle.Height)) &&
                 _collapsedPanel2 == false)
            {
                // Collapses the deleted-items panel to its title. The minimum size shrinks to the
                // label height and the splitter moves down by that height. Example: client height
                // 436 and label 20 give a distance of 416.
                splitHorizontal.Panel2MinSize = labelDeletedTitle.ClientRectangle.Height;
                splitHorizontal.SplitterDistance = splitHorizontal.ClientRectangle.Bottom - labelDeletedTitle.ClientRectangle.Height;

                this._collapsedPanel2 = true;
            }
            else
            {
                // Restores the splitter to half the height, such as 218 for 436. The lowered
                // Panel2MinSize stays in effect.
                splitHorizontal.SplitterDistance = (splitHorizontal.ClientRectangle.Height / 2);
                this._collapsedPanel2 = false;
            }
        }

        /// <summary>
        /// Expand nodes
        /// </summary>
        private void PreviewLabel_Click(Object sender, EventArgs e)
        {
            // Toggles the tree: if any top-level node is expanded, it collapses all and sets image
            // 0, otherwise it expands all, sets image 1, and selects the first node. The new state
            // is stored in _expandState for later previews.
            if (treeViewMain.Nodes == null)
            {
                return;
            }

            if (treeViewMain.Nodes.Count <= 0)
            {
                return;
            }

            if (imageListMain == null)
            {
                return;
            }

            Boolean nodeToCollapse = false;

            try
            {
                for (Int32 i = 0; i < treeViewMain.Nodes.Count; i++)
                {
                    Application.DoEvents();

                    if (treeViewMain.Nodes[i] != null)
                    {
                        nodeToCollapse = treeViewMain.Nodes[i].IsExpanded;
                    }

                    if (nodeToCollapse)
                    {
                        break;
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                return;
            }
            finally
            {
                // Runs even when the scan above returned early on an exception.
                if (nodeToCollapse)
                {
                    treeViewMain.CollapseAll();
                    labelPreviewCache.ImageIndex = 0;
                    _expandState = false;
                }
                else
                {
                    treeViewMain.ExpandAll();
                    _expandState = true;
                    labelPreviewCache.ImageIndex = 1;

                    // Select for the preview window
                    if (treeViewMain.Nodes[0] != null)
                    {
                        treeViewMain.SelectedNode = treeViewMain.Nodes[0];
                    }
                }
            }
        }

        /// <summary>
        /// Stop process
        /// </summary>
        private void LinkStop_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Acts only during a run. The loops see the cleared flag at their next check after
            // DoEvents.
            if (_isBusy && linkStop.Enabled)
            {
                _isBusy = false;
                // Disable the stop link
                linkStop.Enabled = false;
            }
        }

        /// <summary>
        /// Save removed reports to user selected txt file
        /// </summary>
        private void SaveFile_Click(Object sender, EventArgs e)
        {
            // Ignored while a run is in progress, since the link can be clicked during DoEvents.
            if (!_isBusy)
            {
                SaveCleanedList();
            }
        }
        /// <summary>
        /// Select all, so we can click preview etc
        /// </summary>
        private void SelectAll_CheckChange(Object sender, EventArgs e)
        {
            // Also runs when InitState assigns Checked, before the form has loaded.
            OnCheckedSettingAll();
        }

        /// <summary>
        /// Open folder when right clicking on Preview, and selecting open folder
        /// </summary>
        private void OpenFolder_Click(Object sender, EventArgs e)
        {
            // Works on two node shapes from TreeNodeFromList. A leaf's text is a full path; a node
            // with children uses its first child's text. Text up to the last backslash is taken as
            // the folder, and it is opened only if it exists. Example: "C:\Temp\a.tmp" opens
            // "C:\Temp". Text without a backslash is tested as it is.
            if (treeViewMain.SelectedNode == null)
            {
                return;
            }

            TreeNode selected = treeViewMain.SelectedNode;
            {
                if (selected.Nodes != null)
                {
                    if (selected.FirstNode == null && selected != null)
                    {
                        if (!String.IsNullOrEmpty(selected.Text))
                        {
                            String temp = selected.Text;
                            try
                            {
                                if (temp.Contains("\\"))
                                {
                                    temp = temp.Substring(0, temp.LastIndexOf('\\'));
                                }

                                if (System.IO.Directory.Exists(temp))
                                {
                                    // Passes the folder path to Process.Start.
                                    Process.Start(temp);
                                }
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                // A bad path ends the action without a message.
                                temp = null;
                            }
                            catch (ArgumentException)
                            {
                                temp = null;
                            }
                            finally
                            {
                                temp = null;
                            }
                        }
                    }
                    else
                    {
                        if (selected.FirstNode == null)
                        {
                            return;
                        }

                        // For a file-name node, the first child is the full path.
                        String result = selected.FirstNode.Text;
                        if (!String.IsNullOrEmpty(result))
                        {
                            try
                            {
                                if (result.Contains("\\"))
                                {
                                    result = result.Substring(0, result.LastIndexOf('\\'));
                                }

                                if (System.IO.Directory.Exists(result))
                                {
                                    Process.Start(result);
                                }
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                result = null;
                            }
                            catch (ArgumentException)
                            {
                                result = null;
                            }
                            finally
                            {
                                result = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Open folder of items removed selected in the menu
        /// </summary>
        private void OpenRemoved_Click(Object sender, EventArgs e)
        {
            // Opens the folder of a selected removed-list line. It strips the Removed prefix,
            // ignores recycle-bin count lines, and cuts the text at the last backslash before
            // checking that the folder exists.
            if (listRemoved.SelectedItem == null)
            {
                return;
            }

            Object selected = listRemoved.SelectedItem;
            if (selected == null)
            {
                return;
            }

            String result = selected.ToString();

            if (!string.IsNullOrEmpty(result))
            {
                try
                {
                    // Strip prefix text
                    if (result.StartsWith(Properties.Resources.Removed))
                    {
                        // Removes exactly the prefix that DeleteCache put in front of each path.
                        result = result.Remove(0, Properties.Resources.Removed.Length);
                    }

                    if (result.StartsWith(Properties.Resources.RemovedRecycle))
                    {
                        // Recycle-bin lines hold a count, not a path, so there is nothing to open.
                        result = null;
                        return;
                    }

                    // strip suffix information
                    if (!String.IsNullOrEmpty(result))
                    {
                        if (result.Contains("\\"))
                        {
                            result = result.Substring(0, result.LastIndexOf('\\'));
                        }

                        if (System.IO.Directory.Exists(result))
                        {
                            // Passes the folder path to Process.Start.
                            Process.Start(result);
                        }
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    result = null;
                }
                catch (ArgumentException)
                {
                    result = null;
                }
                finally
                {
                    result = null;
                }
            }
        }

        /// <summary>
        /// Refresh the recycle bin icon - the shell may not show the change till you reopen
        /// </summary>
        private static void RefreshOnClean()
        {
            // Asks the shell to redraw the recycle-bin icon through NativeMethods. A missing DLL,
            // Win32 errors and COM errors are ignored. A SecurityException becomes a
            // CleanException of the security type.
            try
            {
                NativeMethods.SHUpdateRecycleBinIcon();
            }
            catch (DllNotFoundException)
            {
            }
            catch (Win32Exception)
            {
            }
            catch (COMException)
            {
            }
            catch (SecurityException)
            {
                throw new CleanException(ExceptionType.Security);
            }
        }

        /// <summary>
        /// Save list to file user selected
        /// </summary>
        private void SaveCleanedList()
        {
            // Writes the removed list to a text file the user picks. It does nothing when the list
            // is empty or the dialog is cancelled.
            if (listRemoved.Items == null)
            {
                return;
            }

            if (listRemoved.Items.Count <= 0)
            {
                return;
            }

            using (FileDialog fileDialog = new SaveFileDialog())
            {
                fileDialog.Title                = StaticString.FileDialogTitle;
                fileDialog.RestoreDirectory     = false;
                // The dialog opens in the user's Personal folder with a fixed default name and
                // filter.
                fileDialog.InitialDirectory     = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                fileDialog.FileName             = StaticString.DeletedFileName;
                fileDialog.Filter               = StaticString.TextFileFilter;

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The file starts with the product name, the current time in format G, and a
                    // rule line, followed by each removed-list line on its own line.
                    StringBuilder sb = new StringBuilder();

                    sb.Append(Application.ProductName);
                    sb.Append(" - ").Append(DateTime.Now.ToString(StaticString.G, StaticString.CultureUse));
                    sb.Append(Environment.NewLine).Append(StaticString.Rule);
                    sb.Append(Environment.NewLine);

                    foreach (object item in listRemoved.Items)
                    {
                        if (item != null)
                        {
                            sb.Append(item).Append(Environment.NewLine);
                        }
                    }

                    if (sb.Length > 0)
                    {
                        try
                        {
                            // Written as UTF-8, so every character of a path is kept. Write
                            // failures return with no message.
                            System.IO.File.WriteAllText(fileDialog.FileName, sb.ToString(), Encoding.UTF8);
                        }
                        catch (ArgumentNullException)
                        {
                            return;
                        }
                        catch (ArgumentException)
                        {
                            return;
                        }
                        catch (PathTooLongException)
                        {
                            return;
                        }
                        catch (DirectoryNotFoundException)
                        {
                            return;
                        }
                        catch (FileNotFoundException)
                        {
                            return;
                        }
                        catch (IOException)
                        {
                            return;
                        }
                        catch (UnauthorizedAccessException)
                        {
                            return;
                        }
                        catch (NotSupportedException)
                        {
                            return;
                        }
                        catch (SecurityException)
                        {
                            return;
                        }
                        finally
                        {
                            // Empties the builder whether or not the write succeeded.
                            sb.Length = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so e.NewValue is the value about to
        /// take effect. Unchecked names are added once, re-checked names are removed, and the list
        /// is saved after every change.
        /// </summary>
        private void CheckBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!_loadCompleted)
            {
                return;
            }

            if (e == null)
            {
                return;
            }

            if (e.Index < 0)
            {
                return;
            }

            // Save valid items only if user switches
            if (e.NewValue == CheckState.Unchecked)
            {
                if (!_uncheckItemsList.Contains(checkListBoxChoices.Items[e.Index]))
                {
                    _uncheckItemsList.Add(checkListBoxChoices.Items[e.Index]);
                }
            }
            else
            {
                if (_uncheckItemsList.Contains(checkListBoxChoices.Items[e.Index]))
                {
                    _uncheckItemsList.Remove(checkListBoxChoices.Items[e.Index]);
                }
            }

            MainFormElement.FormSettingUser.UncheckedItemList = _uncheckItemsList;
            MainFormElement.FormSettingUser.Save();
        }

        #endregion Event Handlers

        #region Designer Code

		/// <summary>
		/// _box was made in code and is not part of components, so it is disposed here on its own,
		/// on both dispose paths. The designer components are disposed only when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (this._box != null)
			{
				if (!this._box.IsDisposed)
				{
					this._box.Dispose();
				}
			}
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The left panel holds the links, Select All and the checked list. On
		/// the right, a horizontal split puts the preview tree above the removed list, with the
		/// status label below. The left panel's BackColor is bound to the MenuSubsBackground
		/// setting and updates on property change. The four fixed list items are replaced by
		/// ReloadOptionBox.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CacheOptions));
			this.checkListBoxChoices = new System.Windows.Forms.CheckedListBox();
			this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
			this.splitMain = new System.Windows.Forms.SplitContainer();
			this.linkStop = new System.Windows.Forms.LinkLabel();
			this.imageListMain = new System.Windows.Forms.ImageList(this.components);
			this.linkClearList = new System.Windows.Forms.LinkLabel();
			this.linkDelete = new System.Windows.Forms.LinkLabel();
			this.linkPreviewCache = new System.Windows.Forms.LinkLabel();
			this.linkSaveCleanedFile = new System.Windows.Forms.LinkLabel();
			this.splitHorizontal = new System.Windows.Forms.SplitContainer();
			this.treeViewMain = new System.Windows.Forms.TreeView();
			this.contextMenuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelPreviewCache = new System.Windows.Forms.Label();
			this.listRemoved = new System.Windows.Forms.ListBox();
			this.contextMenuRemoved = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openRemovedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelDeletedTitle = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.splitMain.Panel1.SuspendLayout();
			this.splitMain.Panel2.SuspendLayout();
			this.splitMain.SuspendLayout();
			this.splitHorizontal.Panel1.SuspendLayout();
			this.splitHorizontal.Panel2.SuspendLayout();
			this.splitHorizontal.SuspendLayout();
			this.contextMenuMain.SuspendLayout();
			this.contextMenuRemoved.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkListBoxChoices
			// 
			this.checkListBoxChoices.AccessibleDescription = "Search cache location options. Click to activate.";
			this.checkListBoxChoices.AccessibleName = "Search Cache Options";
			this.checkListBoxChoices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.checkListBoxChoices.CheckOnClick = true;
			this.checkListBoxChoices.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkListBoxChoices.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.checkListBoxChoices.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.checkListBoxChoices.ForeColor = System.Drawing.Color.Beige;
			this.checkListBoxChoices.Items.AddRange(new object[] {
            "Cookies",
            "History",
            "Recent Documents",
            "Temporary Files"});
			this.checkListBoxChoices.Location = new System.Drawing.Point(3, 292);
			this.checkListBoxChoices.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.checkListBoxChoices.Name = "checkListBoxChoices";
			this.checkListBoxChoices.Size = new System.Drawing.Size(159, 137);
			this.checkListBoxChoices.TabIndex = 6;
			this.checkListBoxChoices.ThreeDCheckBoxes = true;
			this.checkListBoxChoices.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckBox_ItemCheck);
			// 
			// checkBoxSelectAll
			// 
			this.checkBoxSelectAll.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxSelectAll.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.checkBoxSelectAll.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
			this.checkBoxSelectAll.ForeColor = System.Drawing.Color.Yellow;
			this.checkBoxSelectAll.Location = new System.Drawing.Point(3, 265);
			this.checkBoxSelectAll.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
			this.checkBoxSelectAll.Name = "checkBoxSelectAll";
			this.checkBoxSelectAll.Padding = new System.Windows.Forms.Padding(2);
			this.checkBoxSelectAll.Size = new System.Drawing.Size(159, 27);
			this.checkBoxSelectAll.TabIndex = 5;
			this.checkBoxSelectAll.Text = "&Select All Locations";
			this.checkBoxSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxSelectAll.UseVisualStyleBackColor = false;
			this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckChange);
			// 
			// splitMain
			// 
			this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitMain.IsSplitterFixed = true;
			this.splitMain.Location = new System.Drawing.Point(0, 0);
			this.splitMain.Name = "splitMain";
			// 
			// splitMain.Panel1
			// 
			this.splitMain.Panel1.BackColor = global::Cleaner.Handler.Properties.Settings.Default.MenuSubsBackground;
			this.splitMain.Panel1.Controls.Add(this.linkStop);
			this.splitMain.Panel1.Controls.Add(this.linkClearList);
			this.splitMain.Panel1.Controls.Add(this.checkBoxSelectAll);
			this.splitMain.Panel1.Controls.Add(this.linkDelete);
			this.splitMain.Panel1.Controls.Add(this.checkListBoxChoices);
			this.splitMain.Panel1.Controls.Add(this.linkPreviewCache);
			this.splitMain.Panel1.Controls.Add(this.linkSaveCleanedFile);
			this.splitMain.Panel1.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Cleaner.Handler.Properties.Settings.Default, "MenuSubsBackground", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.splitMain.Panel1.Padding = new System.Windows.Forms.Padding(3);
			// 
			// splitMain.Panel2
			// 
			this.splitMain.Panel2.BackColor = System.Drawing.Color.Black;
			this.splitMain.Panel2.Controls.Add(this.splitHorizontal);
			this.splitMain.Panel2.Controls.Add(this.labelStatus);
			this.splitMain.Panel2.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
			this.splitMain.Panel2.Padding = new System.Windows.Forms.Padding(2);
			this.splitMain.Size = new System.Drawing.Size(634, 462);
			this.splitMain.SplitterDistance = 165;
			this.splitMain.TabIndex = 0;
			// 
			// linkStop
			// 
			this.linkStop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.linkStop.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkStop.Dock = System.Windows.Forms.DockStyle.Top;
			this.linkStop.Enabled = false;
			this.linkStop.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.linkStop.ForeColor = System.Drawing.Color.Red;
			this.linkStop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkStop.ImageKey = "109_AllAnnotations_Error_24x24_72.png";
			this.linkStop.ImageList = this.imageListMain;
			this.linkStop.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.linkStop.LinkColor = System.Drawing.Color.Red;
			this.linkStop.Location = new System.Drawing.Point(3, 91);
			this.linkStop.Name = "linkStop";
			this.linkStop.Padding = new System.Windows.Forms.Padding(3);
			this.linkStop.Size = new System.Drawing.Size(159, 30);
			this.linkStop.TabIndex = 3;
			this.linkStop.TabStop = true;
			this.linkStop.Text = "&Stop";
			this.linkStop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkStop.VisitedLinkColor = System.Drawing.Color.Beige;
			this.linkStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkStop_LinkClicked);
			// 
			// imageListMain
			// 
			this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
			this.imageListMain.TransparentColor = System.Drawing.Color.White;
			this.imageListMain.Images.SetKeyName(0, "TreeExpanded.png");
			this.imageListMain.Images.SetKeyName(1, "TreeClosed.png");
			this.imageListMain.Images.SetKeyName(2, "109_AllAnnotations_Error_24x24_72.png");
			this.imageListMain.Images.SetKeyName(3, "525_DiskDrive.png");
			// 
			// linkClearList
			// 
			this.linkClearList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.linkClearList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkClearList.Dock = System.Windows.Forms.DockStyle.Top;
			this.linkClearList.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.linkClearList.ForeColor = System.Drawing.Color.Beige;
			this.linkClearList.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkClearList.LinkColor = System.Drawing.Color.Beige;
			this.linkClearList.Location = new System.Drawing.Point(3, 61);
			this.linkClearList.Name = "linkClearList";
			this.linkClearList.Size = new System.Drawing.Size(159, 30);
			this.linkClearList.TabIndex = 2;
			this.linkClearList.TabStop = true;
			this.linkClearList.Text = "Clear Preview &List";
			this.linkClearList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkClearList.VisitedLinkColor = System.Drawing.Color.Beige;
			this.linkClearList.MouseLeave += new System.EventHandler(this.Link_OnLeave);
			this.linkClearList.Click += new System.EventHandler(this.Clear_Click);
			this.linkClearList.Leave += new System.EventHandler(this.Link_OnLeave);
			this.linkClearList.Enter += new System.EventHandler(this.Link_OnEnter);
			this.linkClearList.MouseEnter += new System.EventHandler(this.Link_OnEnter);
			// 
			// linkDelete
			// 
			this.linkDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.linkDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkDelete.Dock = System.Windows.Forms.DockStyle.Top;
			this.linkDelete.Enabled = false;
			this.linkDelete.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.linkDelete.ForeColor = System.Drawing.Color.Red;
			this.linkDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkDelete.LinkColor = System.Drawing.Color.Red;
			this.linkDelete.Location = new System.Drawing.Point(3, 33);
			this.linkDelete.Name = "linkDelete";
			this.linkDelete.Size = new System.Drawing.Size(159, 28);
			this.linkDelete.TabIndex = 1;
			this.linkDelete.TabStop = true;
			this.linkDelete.Text = "&Remove Files";
			this.linkDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkDelete.VisitedLinkColor = System.Drawing.Color.Red;
			this.linkDelete.MouseLeave += new System.EventHandler(this.Link_OnLeave);
			this.linkDelete.Click += new System.EventHandler(this.ClearButton_Click);
			this.linkDelete.Leave += new System.EventHandler(this.Link_OnLeave);
			this.linkDelete.Enter += new System.EventHandler(this.Link_OnEnter);
			this.linkDelete.MouseEnter += new System.EventHandler(this.Link_OnEnter);
			// 
			// linkPreviewCache
			// 
			this.linkPreviewCache.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.linkPreviewCache.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkPreviewCache.Dock = System.Windows.Forms.DockStyle.Top;
			this.linkPreviewCache.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.linkPreviewCache.ForeColor = System.Drawing.Color.White;
			this.linkPreviewCache.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkPreviewCache.LinkColor = System.Drawing.Color.Beige;
			this.linkPreviewCache.Location = new System.Drawing.Point(3, 3);
			this.linkPreviewCache.Name = "linkPreviewCache";
			this.linkPreviewCache.Size = new System.Drawing.Size(159, 30);
			this.linkPreviewCache.TabIndex = 0;
			this.linkPreviewCache.TabStop = true;
			this.linkPreviewCache.Text = "Previe&w Cache";
			this.linkPreviewCache.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkPreviewCache.VisitedLinkColor = System.Drawing.Color.Beige;
			this.linkPreviewCache.MouseLeave += new System.EventHandler(this.Link_OnLeave);
			this.linkPreviewCache.Click += new System.EventHandler(this.PreviewButton_Click);
			this.linkPreviewCache.Leave += new System.EventHandler(this.Link_OnLeave);
			this.linkPreviewCache.Enter += new System.EventHandler(this.Link_OnEnter);
			this.linkPreviewCache.MouseEnter += new System.EventHandler(this.Link_OnEnter);
			// 
			// linkSaveCleanedFile
			// 
			this.linkSaveCleanedFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.linkSaveCleanedFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkSaveCleanedFile.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.linkSaveCleanedFile.Enabled = false;
			this.linkSaveCleanedFile.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.linkSaveCleanedFile.ForeColor = System.Drawing.Color.Beige;
			this.linkSaveCleanedFile.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkSaveCleanedFile.ImageIndex = 3;
			this.linkSaveCleanedFile.ImageList = this.imageListMain;
			this.linkSaveCleanedFile.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkSaveCleanedFile.LinkColor = System.Drawing.Color.Beige;
			this.linkSaveCleanedFile.Location = new System.Drawing.Point(3, 429);
			this.linkSaveCleanedFile.Name = "linkSaveCleanedFile";
			this.linkSaveCleanedFile.Padding = new System.Windows.Forms.Padding(3);
			this.linkSaveCleanedFile.Size = new System.Drawing.Size(159, 30);
			this.linkSaveCleanedFile.TabIndex = 4;
			this.linkSaveCleanedFile.TabStop = true;
			this.linkSaveCleanedFile.Text = "Save To File";
			this.linkSaveCleanedFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkSaveCleanedFile.VisitedLinkColor = System.Drawing.Color.Beige;
			this.linkSaveCleanedFile.Click += new System.EventHandler(this.SaveFile_Click);
			// 
			// splitHorizontal
			// 
			this.splitHorizontal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.splitHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitHorizontal.Location = new System.Drawing.Point(2, 2);
			this.splitHorizontal.Margin = new System.Windows.Forms.Padding(0);
			this.splitHorizontal.Name = "splitHorizontal";
			this.splitHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitHorizontal.Panel1
			// 
			this.splitHorizontal.Panel1.Controls.Add(this.treeViewMain);
			this.splitHorizontal.Panel1.Controls.Add(this.labelPreviewCache);
			this.splitHorizontal.Panel1MinSize = 100;
			// 
			// splitHorizontal.Panel2
			// 
			this.splitHorizontal.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.splitHorizontal.Panel2.Controls.Add(this.listRemoved);
			this.splitHorizontal.Panel2.Controls.Add(this.labelDeletedTitle);
			this.splitHorizontal.Panel2MinSize = 100;
			this.splitHorizontal.Size = new System.Drawing.Size(461, 436);
			this.splitHorizontal.SplitterDistance = 279;
			this.splitHorizontal.TabIndex = 0;
			// 
			// treeViewMain
			// 
			this.treeViewMain.ContextMenuStrip = this.contextMenuMain;
			this.treeViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewMain.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
			this.treeViewMain.Location = new System.Drawing.Point(0, 20);
			this.treeViewMain.Margin = new System.Windows.Forms.Padding(1);
			this.treeViewMain.Name = "treeViewMain";
			this.treeViewMain.Size = new System.Drawing.Size(461, 259);
			this.treeViewMain.TabIndex = 1;
			// 
			// contextMenuMain
			// 
			this.contextMenuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFolderMenuItem});
			this.contextMenuMain.Name = "contextMenuMain";
			this.contextMenuMain.Size = new System.Drawing.Size(140, 26);
			// 
			// openFolderMenuItem
			// 
			this.openFolderMenuItem.Name = "openFolderMenuItem";
			this.openFolderMenuItem.Size = new System.Drawing.Size(139, 22);
			this.openFolderMenuItem.Text = "&Open Folder";
			this.openFolderMenuItem.Click += new System.EventHandler(this.OpenFolder_Click);
			// 
			// labelPreviewCache
			// 
			this.labelPreviewCache.BackColor = System.Drawing.Color.LightGray;
			this.labelPreviewCache.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPreviewCache.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelPreviewCache.ForeColor = System.Drawing.Color.Black;
			this.labelPreviewCache.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelPreviewCache.ImageIndex = 1;
			this.labelPreviewCache.ImageList = this.imageListMain;
			this.labelPreviewCache.Location = new System.Drawing.Point(0, 0);
			this.labelPreviewCache.Margin = new System.Windows.Forms.Padding(0);
			this.labelPreviewCache.Name = "labelPreviewCache";
			this.labelPreviewCache.Size = new System.Drawing.Size(461, 20);
			this.labelPreviewCache.TabIndex = 0;
			this.labelPreviewCache.Text = "Preview Items List";
			this.labelPreviewCache.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPreviewCache.Click += new System.EventHandler(this.PreviewLabel_Click);
			// 
			// listRemoved
			// 
			this.listRemoved.ContextMenuStrip = this.contextMenuRemoved;
			this.listRemoved.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listRemoved.FormattingEnabled = true;
			this.listRemoved.HorizontalScrollbar = true;
			this.listRemoved.ItemHeight = 15;
			this.listRemoved.Location = new System.Drawing.Point(0, 20);
			this.listRemoved.Margin = new System.Windows.Forms.Padding(0);
			this.listRemoved.Name = "listRemoved";
			this.listRemoved.Size = new System.Drawing.Size(461, 124);
			this.listRemoved.TabIndex = 1;
			// 
			// contextMenuRemoved
			// 
			this.contextMenuRemoved.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openRemovedMenuItem});
			this.contextMenuRemoved.Name = "contextMenuMain";
			this.contextMenuRemoved.Size = new System.Drawing.Size(140, 26);
			// 
			// openRemovedMenuItem
			// 
			this.openRemovedMenuItem.Name = "openRemovedMenuItem";
			this.openRemovedMenuItem.Size = new System.Drawing.Size(139, 22);
			this.openRemovedMenuItem.Text = "&Open Folder";
			this.openRemovedMenuItem.Click += new System.EventHandler(this.OpenRemoved_Click);
			// 
			// labelDeletedTitle
			// 
			this.labelDeletedTitle.BackColor = System.Drawing.Color.LightGray;
			this.labelDeletedTitle.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDeletedTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDeletedTitle.ForeColor = System.Drawing.Color.Black;
			this.labelDeletedTitle.Location = new System.Drawing.Point(0, 0);
			this.labelDeletedTitle.Name = "labelDeletedTitle";
			this.labelDeletedTitle.Size = new System.Drawing.Size(461, 20);
			this.labelDeletedTitle.TabIndex = 0;
			this.labelDeletedTitle.Text = "Deleted Items List";
			this.labelDeletedTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDeletedTitle.Click += new System.EventHandler(this.LabelMin_Click);
			// 
			// labelStatus
			// 
			this.labelStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.labelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.labelStatus.ForeColor = System.Drawing.Color.LawnGreen;
			this.labelStatus.Location = new System.Drawing.Point(2, 438);
			this.labelStatus.Margin = new System.Windows.Forms.Padding(1);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(461, 22);
			this.labelStatus.TabIndex = 1;
			this.labelStatus.Text = "Current Status";
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CacheOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.ClientSize = new System.Drawing.Size(634, 462);
			this.Controls.Add(this.splitMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "CacheOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Cache Cleaning";
			this.splitMain.Panel1.ResumeLayout(false);
			this.splitMain.Panel2.ResumeLayout(false);
			this.splitMain.ResumeLayout(false);
			this.splitHorizontal.Panel1.ResumeLayout(false);
			this.splitHorizontal.Panel2.ResumeLayout(false);
			this.splitHorizontal.ResumeLayout(false);
			this.contextMenuMain.ResumeLayout(false);
			this.contextMenuRemoved.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Owns the image list and both context menus, and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Its ItemCheck event goes to CheckBox_ItemCheck, which saves unchecked names.
		/// </summary>
		private System.Windows.Forms.CheckedListBox checkListBoxChoices;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.LinkLabel linkPreviewCache;
        private System.Windows.Forms.LinkLabel linkClearList;
        /// <summary>
        /// Shows preview nodes, and after a delete run the result, per-run and session nodes.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewMain;
        /// <summary>
        /// Removed paths, newest first, which SaveCleanedList writes out and OpenRemoved_Click
        /// reads.
        /// </summary>
        private System.Windows.Forms.ListBox listRemoved;
        private System.Windows.Forms.Label labelDeletedTitle;
        private System.Windows.Forms.Label labelPreviewCache;
        private System.Windows.Forms.LinkLabel linkDelete;
        private System.Windows.Forms.SplitContainer splitHorizontal;
        private System.Windows.Forms.ContextMenuStrip contextMenuMain;
        private System.Windows.Forms.ToolStripMenuItem openFolderMenuItem;
        /// <summary>
        /// Image 0 and 1 serve the preview label's collapsed and expanded states, image 2 the Stop
        /// link, and image 3 the save link.
        /// </summary>
        private System.Windows.Forms.ImageList imageListMain;
        private System.Windows.Forms.ContextMenuStrip contextMenuRemoved;
        private System.Windows.Forms.ToolStripMenuItem openRemovedMenuItem;
        /// <summary>
        /// Enabled only while a run is busy; clicking it clears _isBusy.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkStop;
		/// <summary>
		/// Disabled at start; RemoveWaitImage enables it once the removed list has lines.
		/// </summary>
		private System.Windows.Forms.LinkLabel linkSaveCleanedFile;

        #endregion Designer Code
    }
}
