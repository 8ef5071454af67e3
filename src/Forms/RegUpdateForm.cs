/*
 * Lets the user put back registry data saved by earlier cleaning runs through a checkbox tree,
 * either as backups per location or as startup entries. Each of the two lookup buttons fills the
 * tree with one top-level heading, and the restorable items sit under it as children. The Restore
 * button reads that heading's text to pick the restore routine, then hands it the checked
 * children. Each routine writes one success or failure line per item into the status list and then
 * reloads the same view, so the tree shows the state after the restore. Backup lookups and
 * restores go through Systems.CustomLocation, and the startup view opens only while AllowStartup
 * is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cleaner.Handler.Properties;
using Cleaner.Handler.Systems;

namespace Cleaner.Handler.Forms
{
    internal sealed class RegUpdateForm : Form
    {
        //- only used for restoring the registry items
        private readonly List<RegistryKeyValuePair> _backedList;
        /// <summary>
        /// Owns the image list created in InitializeComponent, so Dispose can release it together
        /// with the form.
        /// </summary>
        private IContainer components;
        private Label labelTitle;
        private Button buttonLoadSaved;
        private TreeView treeViewMain;
        private Button buttonStartupItems;
        private GroupBox groupStartOptions;
        private Button buttonRestore;
        private SplitContainer splitMainContent;
        private ListBox listBoxStatus;
        /// <summary>
        /// Backing flag for AllowStartup, checked again by StartupItems_Click before it loads
        /// anything.
        /// </summary>
        private bool _allowStartup;
        private ImageList imageMain;
        private Button buttonCancel;

        /// <summary>
        /// The setter also enables or disables the startup button, and Refresh repaints it straight
        /// away.
        /// </summary>
        public bool AllowStartup
        {
            set
            {
                _allowStartup = value;
                buttonStartupItems.Enabled = _allowStartup;
                buttonStartupItems.Refresh();
            }
            get { return _allowStartup; }
        }

        public RegUpdateForm()
        {
            InitializeComponent();
            // The readonly list is created here, after InitializeComponent, and starts empty until
            // the first lookup fills it.
            if (_backedList == null)
            {
                _backedList = new List<RegistryKeyValuePair>(0);
            }
        }

        /// <summary>
        /// Fills _backedList with one backup entry per ExpLocations value, rebuilt from scratch on
        /// every call. Any entry that List.Contains already finds is skipped, so equal backups are
        /// kept only once.
        /// </summary>
        private void GetBackupItems()
        {
            int count = Enum.GetNames(typeof (ExpLocations)).Length;
            if (count > 0)
            {
                _backedList.Clear();
                // Skips the first enum member (None) by position, and casts the index straight to
                // ExpLocations. With 7 names, i runs 1 to 6.
                for (int i = 1; i < count; i++)
                {
                    RegistryKeyValuePair backup = Systems.CustomLocation.GetBackupItems((ExpLocations) i);
                    if (!_backedList.Contains(backup))
                    {
                        _backedList.Add(backup);
                    }
                }
            }
        }

        private void LoadSave_Click(object sender, EventArgs e)
        {
            LoadDefaultItems();
        }

        /// <summary>
        /// Shows the per-location backups under the RestoreLastCleaned heading, or the
        /// RestoreNonSaved heading when none exist. Each child's text is the first item's
        /// RootLocation formatted with "{0:E}" through RegistryStringFormat, which
        /// RestoreDefaultItem later turns back into an ExpLocations value, so the two must stay in
        /// step.
        /// </summary>
        private void LoadDefaultItems()
        {
            buttonRestore.Enabled = false;
            GetBackupItems();
            var converter = new RegistryStringFormat();
            treeViewMain.Nodes.Clear();
            if (_backedList.Count > 0)
            {
                treeViewMain.Nodes.Add(Resources.RestoreLastCleaned);
                foreach (RegistryKeyValuePair pair in _backedList)
                {
                    // Null pairs and pairs without an item list get no node, which is why Restore
                    // is enabled by the child count and not by _backedList.Count.
                    if ((pair != null) && (pair.RegistryItemList != null))
                    {
                        treeViewMain.Nodes[0].Nodes.Add(string.Format(converter, "{0:E}",
                            pair.RegistryItemList[0].RootLocation));
                    }
                }

                treeViewMain.ExpandAll();
                buttonRestore.Enabled = treeViewMain.Nodes[0].Nodes.Count > 0;
            }
            else
            {
                treeViewMain.Nodes.Add(Resources.RestoreNonSaved);
            }
        }

        private void StartupItems_Click(object sender, EventArgs e)
        {
            if (_allowStartup)
            {
                LoadBackupStartupItems();
            }
        }

        /// <summary>
        /// Each startup entry is a name and a value joined by CleaningOptimization.Comma. The name
        /// becomes a child of the heading and the value becomes that child's own child, so "App"
        /// joined with "run.exe" shows as node App holding node run.exe. Restore stays disabled
        /// unless the whole list is drawn without an exception.
        /// </summary>
        private void LoadBackupStartupItems()
        {
            buttonRestore.Enabled = false;
            List<string> startupItems = new List<string>(0);
            try
            {
                startupItems = Systems.CustomLocation.GetStartupItems();
                if (startupItems != null)
                {
                    treeViewMain.Nodes.Clear();
                    treeViewMain.Nodes.Add(Resources.RestoreStartupItems);
                    foreach (string item in startupItems)
                    {
                        // A value that itself contains the separator shows only its part up to the
                        // next separator. An entry with no separator throws
                        // IndexOutOfRangeException, which the catch below swallows and leaves the
                        // tree partly built.
                        TreeNodeCollection nodes = treeViewMain.Nodes[0].Nodes.Add(item.Split(CleaningOptimization.Comma)[0]).Nodes;
                        nodes.Add(item.Split(CleaningOptimization.Comma)[1]);
                    }
                    treeViewMain.ExpandAll();
                    buttonRestore.Enabled = true;
                }
                else
                {
                    treeViewMain.Nodes.Clear();
                    treeViewMain.Nodes.Add(Resources.RestoreStartupItems);
                }
            }
            catch (CleanException)
            {
                /*do nothing*/
            }
            catch (IndexOutOfRangeException)
            {
                /*do nothing*/
            }
            catch (NullReferenceException)
            {
                /*do nothing*/
            }
            catch (ArgumentException)
            {
                /*do nothing*/
            }
        }

        /// <summary>
        /// Routes on the text of the first top-level node: RestoreLastCleaned goes to
        /// RestoreDefaultItem and RestoreStartupItems goes to StartupRestoreNodes. Any other
        /// heading, such as RestoreNonSaved, does nothing.
        /// </summary>
        private void RestoreButton_Click(object sender, EventArgs e)
        {
            //if the root is null should not continue
            if (treeViewMain.Nodes == null)
            {
                return;
            }

            TreeNode root = treeViewMain.Nodes[0];
            TreeNode[] selectedItems;
            //- check if the user selected one of the root nodes; +there are only TWO
            //---> RestoreStartupItems + RestoreLastCleaned
            if (root.Parent == null)
            {
                if (root.Text.CompareTo(Resources.RestoreLastCleaned) == 0)
                {
                    // GetCheckedNodes returns null when no child is checked, so clicking with
                    // nothing ticked has no effect.
                    selectedItems = GetCheckedNodes(root);
                    if (selectedItems != null)
                    {
                        RestoreDefaultItem(selectedItems);
                    }
                }
                else if (root.Text.CompareTo(Resources.RestoreStartupItems) == 0)
                {
                    selectedItems = GetCheckedNodes(root);
                    if (selectedItems != null)
                    {
                        StartupRestoreNodes(selectedItems);
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                //-check if the user is selecting a child of one of the roots to restore
                TreeNode parent = root.Parent;
                if (parent.Text.CompareTo(Resources.RestoreLastCleaned) == 0)
                {
                    selectedItems = GetCheckedNodes(parent);
                    if (selectedItems != null)
                    {
                        RestoreDefaultItem(selectedItems);
                    }
                }
                else if (parent.Text.CompareTo(Resources.RestoreStartupItems) == 0)
                {
                    selectedItems = GetCheckedNodes(parent);
                    if (selectedItems != null)
                    {
                        StartupRestoreNodes(selectedItems);
                    }
                }
                else
                {
                    return;
                }
            }

            selectedItems = null;
        }

        /// <summary>
        /// Rebuilds the "name, separator, value" string from each checked node and its first child,
        /// which is the same shape GetStartupItems supplied, and passes it to RestoreStartItem. The
        /// same builder is then reused for the status text.
        /// </summary>
        private void StartupRestoreNodes(TreeNode[] items)
        {
            //-array is empty do not continue
            if (items == null)
            {
                return;
            }
            if (items.Length <= 0)
            {
                return;
            }
            StringBuilder builder = new StringBuilder();
            foreach (TreeNode item in items)
            {
                if ((item != null) && !string.IsNullOrEmpty(item.Text))
                {
                    try
                    {
                        //- startup name
                        string startupName = item.Text;
                        string value = item.Nodes.Count > 0 ? item.Nodes[0].Text : string.Empty;
                        // An empty value becomes a single space, so the joined string still has
                        // text after the separator.
                        value = string.IsNullOrEmpty(value) ? " " : value;
                        builder.Append(startupName).Append(CleaningOptimization.Comma).Append(value);
                        if (Systems.CustomLocation.RestoreStartItem(builder.ToString(), CleaningOptimization.Comma))
                        {
                            builder.Length = 0;
                            builder.Append(Resources.SuccessRestored).Append(' ').Append(startupName);
                        }
                        else
                        {
                            builder.Length = 0;
                            builder.Append(Resources.FailedRestored).Append(' ').Append(startupName);
                        }

                        var displayed = builder.ToString();
                        // Status lines are added at the top and selected. A line that is already
                        // listed, such as the same item restored again with the same result, is
                        // not added twice.
                        if (!listBoxStatus.Items.Contains(displayed))
                        {
                            listBoxStatus.Items.Insert(0, displayed);
                            listBoxStatus.SelectedIndex = 0;
                        }
                    }
                    catch (CleanException)
                    {
                        continue;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        continue;
                    }
                    catch (ArgumentException)
                    {
                        continue;
                    }
                    catch (NullReferenceException)
                    {
                        continue;
                    }
                    finally
                    {
                        // Runs after every item, including ones that threw, so the next item
                        // starts from an empty builder.
                        builder.Length = 0;
                    }
                }
            }
            // Reloads the startup list, so restored entries disappear or remain in the tree
            // according to what GetStartupItems now returns.
            LoadBackupStartupItems();
        }

        private void RestoreDefaultItem(TreeNode[] items)
        {
            if (items == null)
            {
                return;
            }
            if (items.Length <= 0)
            {
                return;
            }
            StringBuilder builder = new StringBuilder();
            foreach (TreeNode item in items)
            {
                if ((item != null) && !string.IsNullOrEmpty(item.Text))
                {
                    try
                    {
                        string text = item.Text;
                        // The node text is the "{0:E}" form written by LoadDefaultItems. ConvertE
                        // turns it back into a number, which is cast to the location to restore.
                        var location = (ExpLocations) RegistryStringFormat.ConvertE(text);
                        if (Systems.CustomLocation.RestoreDefault(location))
                        {
                            builder.Append(Resources.SuccessRestored).Append(' ').Append(text);
                        }
                        else
                        {
                            builder.Append(Resources.FailedRestored).Append(' ').Append(text);
                        }

                        var displayed = builder.ToString();
                        if (!listBoxStatus.Items.Contains(displayed))
                        {
                            listBoxStatus.Items.Insert(0, displayed);
                            listBoxStatus.SelectedIndex = 0;
                        }
                    }
                    catch (CleanException)
                    {
                        continue;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        continue;
                    }
                    catch (ArgumentException)
                    {
                        continue;
                    }
                    catch (NullReferenceException)
                    {
                        continue;
                    }
                    finally
                    {
                        builder.Length = 0;
                    }
                }
            }
            // Redraws the backup list from fresh data after all checked items have been tried.
            LoadDefaultItems();
        }

        /// <summary>
        /// Collects the checked direct children of a top-level node, leaving out any child whose
        /// text matches either heading in a case-insensitive comparison. Grandchildren, such as
        /// startup values, are never collected. It returns null instead of an empty array, and
        /// callers test for null.
        /// </summary>
        private static TreeNode[] GetCheckedNodes(TreeNode root)
        {
            if (root == null)
            {
                return null;
            }
            if (root.Nodes == null)
            {
                return null;
            }
            //only a top level node can have its checked nodes selected
            if (root.Parent != null)
            {
                return null;
            }

            List<TreeNode> checkedNodes = new List<TreeNode>(0);
            foreach (TreeNode item in root.Nodes)
            {
                if (item.Checked && !item.Text.Equals(Resources.RestoreStartupItems, StringComparison.CurrentCultureIgnoreCase) &&
                    !item.Text.Equals(Resources.RestoreLastCleaned, StringComparison.CurrentCultureIgnoreCase) && !checkedNodes.Contains(item))
                {
                    checkedNodes.Add(item);
                }
            }

            if (checkedNodes.Count > 0)
            {
                return checkedNodes.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Checking or unchecking the first top-level node copies that state to its direct
        /// children. Each child change raises AfterCheck again, but a child is not Nodes[0], so the
        /// handler stops there and does not recurse.
        /// </summary>
        private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.Node == null)
            {
                return;
            }
            if (treeViewMain.Nodes == null)
            {
                return;
            }
            if (treeViewMain.Nodes.Count <= 0)
            {
                return;
            }
            if (e.Node.Equals(treeViewMain.Nodes[0]))
            {
                foreach (TreeNode subNode in e.Node.Nodes)
                {
                    subNode.Checked = e.Node.Checked;
                }
            }
        }

        /// <summary>
        /// Disposes components, and with it the image list, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree needs CheckBoxes on for the Checked state used by restore, and Restore starts
        /// disabled until a lookup enables it. In a dialog opened with ShowDialog, Cancel's
        /// DialogResult closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegUpdateForm));
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonLoadSaved = new System.Windows.Forms.Button();
            this.treeViewMain = new System.Windows.Forms.TreeView();
            this.buttonStartupItems = new System.Windows.Forms.Button();
            this.imageMain = new System.Windows.Forms.ImageList(this.components);
            this.groupStartOptions = new System.Windows.Forms.GroupBox();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.splitMainContent = new System.Windows.Forms.SplitContainer();
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupStartOptions.SuspendLayout();
            this.splitMainContent.Panel1.SuspendLayout();
            this.splitMainContent.Panel2.SuspendLayout();
            this.splitMainContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.SteelBlue;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(2);
            this.labelTitle.Size = new System.Drawing.Size(540, 33);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Restore Last Registry Cleaning";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonLoadSaved
            // 
            this.buttonLoadSaved.ForeColor = System.Drawing.Color.Black;
            this.buttonLoadSaved.Location = new System.Drawing.Point(11, 21);
            this.buttonLoadSaved.Name = "buttonLoadSaved";
            this.buttonLoadSaved.Size = new System.Drawing.Size(145, 30);
            this.buttonLoadSaved.TabIndex = 0;
            this.buttonLoadSaved.Text = "Last &Cleaned Items";
            this.buttonLoadSaved.UseVisualStyleBackColor = true;
            this.buttonLoadSaved.Click += new System.EventHandler(this.LoadSave_Click);
            // 
            // treeViewMain
            // 
            this.treeViewMain.CheckBoxes = true;
            this.treeViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMain.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.treeViewMain.ForeColor = System.Drawing.Color.Black;
            this.treeViewMain.Location = new System.Drawing.Point(0, 0);
            this.treeViewMain.Name = "treeViewMain";
            this.treeViewMain.Size = new System.Drawing.Size(365, 154);
            this.treeViewMain.TabIndex = 0;
            this.treeViewMain.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterCheck);
            // 
            // buttonStartupItems
            // 
            this.buttonStartupItems.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonStartupItems.ForeColor = System.Drawing.Color.Black;
            this.buttonStartupItems.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonStartupItems.ImageIndex = 0;
            this.buttonStartupItems.ImageList = this.imageMain;
            this.buttonStartupItems.Location = new System.Drawing.Point(11, 57);
            this.buttonStartupItems.Name = "buttonStartupItems";
            this.buttonStartupItems.Size = new System.Drawing.Size(145, 30);
            this.buttonStartupItems.TabIndex = 1;
            this.buttonStartupItems.Text = "Startup Items";
            this.buttonStartupItems.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonStartupItems.UseVisualStyleBackColor = true;
            this.buttonStartupItems.Click += new System.EventHandler(this.StartupItems_Click);
            // 
            // imageMain
            // 
            this.imageMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageMain.ImageStream")));
            this.imageMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imageMain.Images.SetKeyName(0, "UAC_shield.png");
            this.imageMain.Images.SetKeyName(1, "AutoList.png");
            // 
            // groupStartOptions
            // 
            this.groupStartOptions.Controls.Add(this.buttonStartupItems);
            this.groupStartOptions.Controls.Add(this.buttonLoadSaved);
            this.groupStartOptions.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.groupStartOptions.ForeColor = System.Drawing.Color.SlateGray;
            this.groupStartOptions.Location = new System.Drawing.Point(3, 45);
            this.groupStartOptions.Name = "groupStartOptions";
            this.groupStartOptions.Size = new System.Drawing.Size(166, 97);
            this.groupStartOptions.TabIndex = 1;
            this.groupStartOptions.TabStop = false;
            this.groupStartOptions.Text = "Lookup Backups Of";
            // 
            // buttonRestore
            // 
            this.buttonRestore.Enabled = false;
            this.buttonRestore.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.buttonRestore.ImageIndex = 1;
            this.buttonRestore.ImageList = this.imageMain;
            this.buttonRestore.Location = new System.Drawing.Point(14, 155);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(145, 32);
            this.buttonRestore.TabIndex = 3;
            this.buttonRestore.Text = "Restore &Items";
            this.buttonRestore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.RestoreButton_Click);
            // 
            // splitMainContent
            // 
            this.splitMainContent.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitMainContent.Location = new System.Drawing.Point(175, 33);
            this.splitMainContent.Name = "splitMainContent";
            this.splitMainContent.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMainContent.Panel1
            // 
            this.splitMainContent.Panel1.Controls.Add(this.treeViewMain);
            // 
            // splitMainContent.Panel2
            // 
            this.splitMainContent.Panel2.Controls.Add(this.listBoxStatus);
            this.splitMainContent.Size = new System.Drawing.Size(365, 309);
            this.splitMainContent.SplitterDistance = 154;
            this.splitMainContent.TabIndex = 2;
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxStatus.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.listBoxStatus.ForeColor = System.Drawing.Color.Black;
            this.listBoxStatus.FormattingEnabled = true;
            this.listBoxStatus.ItemHeight = 15;
            this.listBoxStatus.Location = new System.Drawing.Point(0, 0);
            this.listBoxStatus.Margin = new System.Windows.Forms.Padding(0);
            this.listBoxStatus.Name = "listBoxStatus";
            this.listBoxStatus.Size = new System.Drawing.Size(365, 139);
            this.listBoxStatus.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.buttonCancel.ImageIndex = 1;
            this.buttonCancel.Location = new System.Drawing.Point(14, 298);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(145, 32);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // RegUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(540, 342);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.splitMainContent);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.groupStartOptions);
            this.Controls.Add(this.labelTitle);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegUpdateForm";
            this.Opacity = 0.99D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registry Restore";
            this.groupStartOptions.ResumeLayout(false);
            this.splitMainContent.Panel1.ResumeLayout(false);
            this.splitMainContent.Panel2.ResumeLayout(false);
            this.splitMainContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }


    }
}
