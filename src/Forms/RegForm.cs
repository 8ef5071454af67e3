namespace Cleaner.Handler.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Security;
    using System.Security.Principal;
    using System.Windows.Forms;
    using Cleaner.Handler.Properties;
    using Cleaner.Handler.Systems;

    /// <summary>
    /// Registry clean form handling interactions.
    /// </summary>
    internal sealed class RegForm : Form
    {   /// <summary>Main storage container disposable</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>Form main panel</summary>
        private System.Windows.Forms.SplitContainer splitContainerMain;
        /// <summary>Display location list.</summary>
        private System.Windows.Forms.TreeView treeViewMain;
        /// <summary>Clears the TreeView form.</summary>
        private System.Windows.Forms.LinkLabel linkClearList;
        /// <summary>Cleans the previewed registry items.</summary>
        private System.Windows.Forms.LinkLabel linkDelete;
        /// <summary>Search registry and remove items in question.</summary>
        private System.Windows.Forms.LinkLabel linkPreviewRegistry;
        /// <summary>Bottom split with Status and deleted call records</summary>
        private System.Windows.Forms.SplitContainer splitHorizontal;
        /// <summary>Main preview label</summary>
        private System.Windows.Forms.Label labelPreviewCache;
        /// <summary>Preview list label</summary>
        private System.Windows.Forms.Label labelDeletedTitle;
        /// <summary>Startup list clickable</summary>
        private System.Windows.Forms.LinkLabel linkStartupItems;
        /// <summary>Removed files view list.</summary>
        private System.Windows.Forms.ListView listRemoved;
        /// <summary>Column name header</summary>
        private System.Windows.Forms.ColumnHeader columnValueName;
        /// <summary>Column value header</summary>
        private System.Windows.Forms.ColumnHeader columnValue;
        /// <summary>Startup list link panel label.</summary>
        private System.Windows.Forms.LinkLabel linkUpdateStartupItems;
        /// <summary>Image scroll component</summary>
        private System.Windows.Forms.ImageList imageListMain;
        /// <summary>Restore or Show Directory Option. Click once to show.</summary>
        private System.Windows.Forms.LinkLabel linkRestore;
        /// <summary>Select all options listed labeled</summary>
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        /// <summary>Location selection to search.</summary>
        private System.Windows.Forms.CheckedListBox checkListBoxChoices;
        /// <summary>Stops registry scan.</summary>
        private System.Windows.Forms.LinkLabel linkStop;
        /// <summary>Startup items panel collapsed state</summary>
        private bool _collapsedPanel2;
        /// <summary>Count of files deleted.</summary>
        private static uint _countDelete;
        /// <summary>Count of all files deleted in session</summary>
        private static uint _totalSessionItemsCleaned;
        /// <summary>Preview Cache File Before Deletion.</summary>
        private readonly List<RegistryKeyValuePair> _previewed;
        /// <summary>Pre view cache expand/compress state.</summary>
        private bool _expandState;
        /// <summary>Use to convert enum to string value list.</summary>
        private readonly RegistryStringFormat _stringFormatRegistry;
        /// <summary>List of item locations to remove from Windows Startup</summary>
        private readonly List<string> _checkedStartupList;
        /// <summary>User element list of uncheck object items.</summary>
        private readonly List<object> _uncheckItemsRegList;
        /// <summary>
        /// String enum translate value type.
        /// </summary>
        private static RegistryStringFormat _format;
        /// <summary>Allow user to view startup list.</summary>
        private bool _allowStartup;
        /// <summary>Detect Busy Status</summary>
        private bool _isBusy;
        /// <summary>Data from file read complete...</summary>
        private bool _loadCompleted;

        /// <summary>
        /// Access _countDelete
        /// </summary>
        internal static uint CountDeletes { get { return RegForm._countDelete; } }
        /// <summary>
        /// Gain access to total sesssion items cleaned
        /// </summary>
        internal static uint TotalSessionItemsCleaned { get { return RegForm._totalSessionItemsCleaned; } }

        /// <summary>Display wait window.</summary>
        private readonly System.Windows.Forms.PictureBox _box;

        /// <summary>Disposing display wait status image</summary>
        /// <param name="disposing">show status state during display</param>
        protected override void Dispose(bool disposing)
        {   //Dispose of display status image if there...
            //in view.
            if (_box != null && !_box.IsDisposed)
            {   //Dispose and clean up memory resource... 
                // The wait image sits in a panel only during a scan or clean, so it may not be
                // among the form's controls at dispose time and is disposed here directly. The
                // IsDisposed test covers the case where the control tree already disposed it.
                _box.Dispose();
            }
            //Dispose of container components...
            if (disposing && components != null)
            {   //Clean component container for storage of
                //display items in form.
                components.Dispose();
            }

            //Move on to base callup...
            base.Dispose(disposing);
        }
        /// <summary>
        /// Form component generator
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(Cleaner.Handler.Forms.RegForm));
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.linkStop = new System.Windows.Forms.LinkLabel();
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.checkListBoxChoices = new System.Windows.Forms.CheckedListBox();
            this.linkStartupItems = new System.Windows.Forms.LinkLabel();
            this.linkClearList = new System.Windows.Forms.LinkLabel();
            this.linkDelete = new System.Windows.Forms.LinkLabel();
            this.linkPreviewRegistry = new System.Windows.Forms.LinkLabel();
            this.linkRestore = new System.Windows.Forms.LinkLabel();
            this.splitHorizontal = new System.Windows.Forms.SplitContainer();
            this.treeViewMain = new System.Windows.Forms.TreeView();
            this.labelPreviewCache = new System.Windows.Forms.Label();
            this.listRemoved = new System.Windows.Forms.ListView();
            this.columnValueName = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.linkUpdateStartupItems = new System.Windows.Forms.LinkLabel();
            this.labelDeletedTitle = new System.Windows.Forms.Label();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.splitHorizontal.Panel1.SuspendLayout();
            this.splitHorizontal.Panel2.SuspendLayout();
            this.splitHorizontal.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.BackColor = Cleaner.Handler.Properties.Settings.Default.MenuSubsBackground;
            this.splitContainerMain.Panel1.Controls.Add(this.linkStop);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxSelectAll);
            this.splitContainerMain.Panel1.Controls.Add(this.checkListBoxChoices);
            this.splitContainerMain.Panel1.Controls.Add(this.linkStartupItems);
            this.splitContainerMain.Panel1.Controls.Add(this.linkClearList);
            this.splitContainerMain.Panel1.Controls.Add(this.linkDelete);
            this.splitContainerMain.Panel1.Controls.Add(this.linkPreviewRegistry);
            this.splitContainerMain.Panel1.Controls.Add(this.linkRestore);
            this.splitContainerMain.Panel1.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Cleaner.Handler.Properties.Settings.Default, "MenuSubsBackground", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.splitContainerMain.Panel1.ForeColor = System.Drawing.Color.White;
            this.splitContainerMain.Panel1MinSize = 165;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitHorizontal);
            this.splitContainerMain.Panel2MinSize = 75;
            this.splitContainerMain.Size = new System.Drawing.Size(637, 403);
            this.splitContainerMain.SplitterDistance = 165;
            this.splitContainerMain.SplitterWidth = 5;
            this.splitContainerMain.TabIndex = 0;
            // 
            // linkStop
            // 
            this.linkStop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkStop.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkStop.Enabled = false;
            this.linkStop.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.linkStop.ForeColor = System.Drawing.Color.Beige;
            this.linkStop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkStop.ImageKey = "109_AllAnnotations_Error_24x24_72.png";
            this.linkStop.ImageList = this.imageListMain;
            this.linkStop.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkStop.LinkColor = System.Drawing.Color.Beige;
            this.linkStop.Location = new System.Drawing.Point(0, 88);
            this.linkStop.Name = "linkStop";
            this.linkStop.Size = new System.Drawing.Size(165, 30);
            this.linkStop.TabIndex = 7;
            this.linkStop.TabStop = true;
            this.linkStop.Text = "&Stop";
            this.linkStop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkStop.VisitedLinkColor = System.Drawing.Color.Beige;
            this.linkStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkStop_Click);
            // 
            // imageListMain
            // 
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.White;
            this.imageListMain.Images.SetKeyName(0, "TreeExpanded.png");
            this.imageListMain.Images.SetKeyName(1, "TreeClosed.png");
            this.imageListMain.Images.SetKeyName(2, "109_AllAnnotations_Error_24x24_72.png");
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxSelectAll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.checkBoxSelectAll.Font = new System.Drawing.Font("Segoe UI", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.checkBoxSelectAll.ForeColor = System.Drawing.Color.Yellow;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(0, 176);
            this.checkBoxSelectAll.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Padding = new System.Windows.Forms.Padding(2);
            this.checkBoxSelectAll.Size = new System.Drawing.Size(165, 30);
            this.checkBoxSelectAll.TabIndex = 3;
            this.checkBoxSelectAll.Text = "&Select All Locations";
            this.checkBoxSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxSelectAll.UseVisualStyleBackColor = false;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckChange);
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
            this.checkListBoxChoices.Location = new System.Drawing.Point(0, 206);
            this.checkListBoxChoices.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.checkListBoxChoices.Name = "checkListBoxChoices";
            this.checkListBoxChoices.Size = new System.Drawing.Size(165, 137);
            this.checkListBoxChoices.TabIndex = 4;
            this.checkListBoxChoices.ThreeDCheckBoxes = true;
            this.checkListBoxChoices.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckBox_ItemCheck);
            // 
            // linkStartupItems
            // 
            this.linkStartupItems.BackColor = System.Drawing.Color.Transparent;
            this.linkStartupItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkStartupItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkStartupItems.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.linkStartupItems.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.linkStartupItems.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkStartupItems.LinkColor = System.Drawing.Color.Beige;
            this.linkStartupItems.Location = new System.Drawing.Point(0, 343);
            this.linkStartupItems.Name = "linkStartupItems";
            this.linkStartupItems.Size = new System.Drawing.Size(165, 30);
            this.linkStartupItems.TabIndex = 5;
            this.linkStartupItems.TabStop = true;
            this.linkStartupItems.Text = "Refresh &Startup Items";
            this.linkStartupItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkStartupItems.VisitedLinkColor = System.Drawing.Color.Beige;
            this.linkStartupItems.MouseLeave += new System.EventHandler(this.Link_OnLeave);
            this.linkStartupItems.Click += new System.EventHandler(this.StartupItems_Click);
            this.linkStartupItems.MouseEnter += new System.EventHandler(this.Link_OnEnter);
            // 
            // linkClearList
            // 
            this.linkClearList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkClearList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkClearList.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkClearList.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.linkClearList.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkClearList.LinkColor = System.Drawing.Color.Beige;
            this.linkClearList.Location = new System.Drawing.Point(0, 58);
            this.linkClearList.Name = "linkClearList";
            this.linkClearList.Size = new System.Drawing.Size(165, 30);
            this.linkClearList.TabIndex = 2;
            this.linkClearList.TabStop = true;
            this.linkClearList.Text = "Clear &List";
            this.linkClearList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkClearList.VisitedLinkColor = System.Drawing.Color.Beige;
            this.linkClearList.MouseLeave += new System.EventHandler(this.Link_OnLeave);
            this.linkClearList.Click += new System.EventHandler(this.ClearView_Click);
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
            this.linkDelete.Location = new System.Drawing.Point(0, 30);
            this.linkDelete.Name = "linkDelete";
            this.linkDelete.Size = new System.Drawing.Size(165, 28);
            this.linkDelete.TabIndex = 1;
            this.linkDelete.TabStop = true;
            this.linkDelete.Text = "&Clean Registry";
            this.linkDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkDelete.VisitedLinkColor = System.Drawing.Color.White;
            this.linkDelete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // linkPreviewRegistry
            // 
            this.linkPreviewRegistry.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkPreviewRegistry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkPreviewRegistry.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkPreviewRegistry.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.linkPreviewRegistry.ForeColor = System.Drawing.Color.White;
            this.linkPreviewRegistry.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkPreviewRegistry.LinkColor = System.Drawing.Color.Beige;
            this.linkPreviewRegistry.Location = new System.Drawing.Point(0, 0);
            this.linkPreviewRegistry.Name = "linkPreviewRegistry";
            this.linkPreviewRegistry.Size = new System.Drawing.Size(165, 30);
            this.linkPreviewRegistry.TabIndex = 0;
            this.linkPreviewRegistry.TabStop = true;
            this.linkPreviewRegistry.Text = "&Preview Registry";
            this.linkPreviewRegistry.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkPreviewRegistry.VisitedLinkColor = System.Drawing.Color.White;
            this.linkPreviewRegistry.MouseLeave += new System.EventHandler(this.Link_OnLeave);
            this.linkPreviewRegistry.Click += new System.EventHandler(this.Search_Click);
            this.linkPreviewRegistry.MouseEnter += new System.EventHandler(this.Link_OnEnter);
            // 
            // linkRestore
            // 
            this.linkRestore.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkRestore.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.linkRestore.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.linkRestore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkRestore.LinkColor = System.Drawing.Color.LightSteelBlue;
            this.linkRestore.Location = new System.Drawing.Point(0, 373);
            this.linkRestore.Name = "linkRestore";
            this.linkRestore.Size = new System.Drawing.Size(165, 30);
            this.linkRestore.TabIndex = 6;
            this.linkRestore.TabStop = true;
            this.linkRestore.Text = "&Restore Cleaned";
            this.linkRestore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkRestore.VisitedLinkColor = System.Drawing.Color.Beige;
            this.linkRestore.Click += new System.EventHandler(this.Restore_Click);
            // 
            // splitHorizontal
            // 
            this.splitHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHorizontal.Location = new System.Drawing.Point(0, 0);
            this.splitHorizontal.Name = "splitHorizontal";
            this.splitHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitHorizontal.Panel1
            // 
            this.splitHorizontal.Panel1.Controls.Add(this.treeViewMain);
            this.splitHorizontal.Panel1.Controls.Add(this.labelPreviewCache);
            // 
            // splitHorizontal.Panel2
            // 
            this.splitHorizontal.Panel2.Controls.Add(this.listRemoved);
            this.splitHorizontal.Panel2.Controls.Add(this.linkUpdateStartupItems);
            this.splitHorizontal.Panel2.Controls.Add(this.labelDeletedTitle);
            this.splitHorizontal.Size = new System.Drawing.Size(467, 403);
            this.splitHorizontal.SplitterDistance = 201;
            this.splitHorizontal.TabIndex = 2;
            // 
            // treeViewMain
            // 
            this.treeViewMain.BackColor = System.Drawing.Color.White;
            this.treeViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMain.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewMain.ForeColor = System.Drawing.Color.Black;
            this.treeViewMain.ItemHeight = 18;
            this.treeViewMain.Location = new System.Drawing.Point(0, 20);
            this.treeViewMain.Name = "treeViewMain";
            this.treeViewMain.Size = new System.Drawing.Size(467, 181);
            this.treeViewMain.TabIndex = 1;
            // 
            // labelPreviewCache
            // 
            this.labelPreviewCache.BackColor = System.Drawing.Color.LightGray;
            this.labelPreviewCache.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPreviewCache.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelPreviewCache.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.labelPreviewCache.ForeColor = System.Drawing.Color.Black;
            this.labelPreviewCache.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelPreviewCache.ImageIndex = 1;
            this.labelPreviewCache.ImageList = this.imageListMain;
            this.labelPreviewCache.Location = new System.Drawing.Point(0, 0);
            this.labelPreviewCache.Name = "labelPreviewCache";
            this.labelPreviewCache.Size = new System.Drawing.Size(467, 20);
            this.labelPreviewCache.TabIndex = 0;
            this.labelPreviewCache.Text = "Preview Items List";
            this.labelPreviewCache.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPreviewCache.Click += new System.EventHandler(this.PreviewLabel_Click);
            // 
            // listRemoved
            // 
            this.listRemoved.CheckBoxes = true;
            this.listRemoved.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnValueName,
            this.columnValue});
            this.listRemoved.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listRemoved.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.listRemoved.ForeColor = System.Drawing.Color.Black;
            this.listRemoved.FullRowSelect = true;
            this.listRemoved.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listRemoved.Location = new System.Drawing.Point(0, 42);
            this.listRemoved.MultiSelect = false;
            this.listRemoved.Name = "listRemoved";
            this.listRemoved.ShowItemToolTips = true;
            this.listRemoved.Size = new System.Drawing.Size(467, 156);
            this.listRemoved.TabIndex = 2;
            this.listRemoved.UseCompatibleStateImageBehavior = false;
            this.listRemoved.View = System.Windows.Forms.View.Details;
            this.listRemoved.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.StartupList_ItemChecked);
            // 
            // columnValueName
            // 
            this.columnValueName.Text = "Description";
            this.columnValueName.Width = 290;
            // 
            // columnValue
            // 
            this.columnValue.Text = "Program";
            this.columnValue.Width = 272;
            // 
            // linkUpdateStartupItems
            // 
            this.linkUpdateStartupItems.BackColor = System.Drawing.Color.SteelBlue;
            this.linkUpdateStartupItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkUpdateStartupItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkUpdateStartupItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkUpdateStartupItems.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.linkUpdateStartupItems.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkUpdateStartupItems.LinkColor = System.Drawing.Color.White;
            this.linkUpdateStartupItems.Location = new System.Drawing.Point(0, 20);
            this.linkUpdateStartupItems.Name = "linkUpdateStartupItems";
            this.linkUpdateStartupItems.Size = new System.Drawing.Size(467, 22);
            this.linkUpdateStartupItems.TabIndex = 1;
            this.linkUpdateStartupItems.TabStop = true;
            this.linkUpdateStartupItems.Text = "Click to &Delete Checked Startup Item(s)?";
            this.linkUpdateStartupItems.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkUpdateStartupItems.Visible = false;
            this.linkUpdateStartupItems.VisitedLinkColor = System.Drawing.Color.Beige;
            this.linkUpdateStartupItems.Click += new System.EventHandler(this.LinkUpdate_Click);
            // 
            // labelDeletedTitle
            // 
            this.labelDeletedTitle.BackColor = System.Drawing.Color.LightGray;
            this.labelDeletedTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDeletedTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDeletedTitle.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.labelDeletedTitle.ForeColor = System.Drawing.Color.Black;
            this.labelDeletedTitle.Location = new System.Drawing.Point(0, 0);
            this.labelDeletedTitle.Name = "labelDeletedTitle";
            this.labelDeletedTitle.Size = new System.Drawing.Size(467, 20);
            this.labelDeletedTitle.TabIndex = 0;
            this.labelDeletedTitle.Text = "Windows Startup Items";
            this.labelDeletedTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDeletedTitle.Click += new System.EventHandler(this.LabelMin_Click);
            // 
            // RegForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(637, 403);
            this.Controls.Add(this.splitContainerMain);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RegForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registry Items";
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.splitHorizontal.Panel1.ResumeLayout(false);
            this.splitHorizontal.Panel2.ResumeLayout(false);
            this.splitHorizontal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Initialize Registry form component.
        /// </summary>
        public RegForm()
        {   //Initialize form componenets within window...
            this.InitializeComponent();

            if (this._previewed == null)
            {   //Ensure collection exists for storage...
                this._previewed = new List<RegistryKeyValuePair>(0);
            }

            if (this._stringFormatRegistry == null)
            {   //String formater to transform enum into text display,
                //only executed once.
                this._stringFormatRegistry = new RegistryStringFormat();
            }

            if (this._checkedStartupList == null)
            {   //List to show checked items in startup list window,
                //only executed once.
                this._checkedStartupList = new List<string>();
            }

            if (this._box == null)
            {   //Wait image to display during cleaning
                //only executed once.
                this._box = new PictureBox();
            }
            else if (this._box.IsDisposed)
            {   //Recreate instance of display...
                this._box = new PictureBox();
            }

            // The settings list is used by reference. Changes made in CheckBox_ItemCheck alter the
            // settings object's list directly before it is saved.
            if (MainFormElement.FormSettingUser.UncheckedItemListReg != null)
            {   //Instance exists, so set as local copy if check state...
                this._uncheckItemsRegList = MainFormElement.FormSettingUser.UncheckedItemListReg;
            }
            else
            {   //Create new local instance as list component.
                this._uncheckItemsRegList = new List<object>();
            }

            //Set any other setting values onto user interface... 
            this.InitState();
        }

        /// <summary>
        /// Show registry items last load this session.
        /// </summary>
        /// <param name="e">status loads status value</param>
        protected override void OnLoad(EventArgs e)
        {   //Allow base event call first to clear form controls...
            base.OnLoad(e);

            //Display preview expander/contract icon if form
            //is expanded or collapsed last load...
            this.labelPreviewCache.ImageIndex = this._expandState ? 1 : 0;

            // The startup list loads here only while empty; later loads come from the refresh,
            // restore and delete-startup actions. The load flag is set before the options reload,
            // so from then on check changes are saved.
            if (this.listRemoved.Items.Count <= 0)
            {   //If list items are nothing, then load form data
                //in display...
                this.LoadStartupItems();
            }

            //Set form additional data completed...
            this._loadCompleted = true;

            //Reload location options and their check states...
            this.ReloadOptionBox();
        }


        /// <summary>
        /// Clean Selected Registry Items.
        /// </summary>
        /// <param name="sender">sender has item details</param>
        /// <param name="e">event click</param>
        private void Delete_Click(object sender, EventArgs e)
        {   //Delete all previewed registry items.
            //This could be a destructive action if not careful.
            //Ask user for deletion on regitry...
            if (Settings.Default.ConfirmDeletes)
            {   //Ask user to confirm the deletion...
                // Button2 makes No the default answer, so pressing Enter does not delete.
                DialogResult confirm =
                    MessageBox.Show(Resources.ConfirmDeleteFiles, Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (confirm == DialogResult.Yes)
                {   //Start registry access and delete...
                    // Stop is enabled for the duration of the clean. DeleteSelectedRegistry always
                    // leaves _isBusy false, so the link ends disabled.
                    this.linkStop.Enabled = true;
                    this.DeleteSelectedRegistry(false);
                    this.linkStop.Enabled = this._isBusy;
                }
            }
            else
            {   //Start registry delete with options... from settings.
                this.linkStop.Enabled = true;
                this.DeleteSelectedRegistry(false);
                this.linkStop.Enabled = this._isBusy;
            }
        }

        /// <summary>
        /// Clear the Locations List from View.
        /// </summary>
        /// <param name="sender">sender has item details</param>
        /// <param name="e">event click</param>
        private void ClearView_Click(object sender, EventArgs e)
        {   //Clear view of registry items listed...
            if (this.treeViewMain.Nodes != null)
            {   //Clear all nodes sorted in locations here...
                this.treeViewMain.Nodes.Clear();

                //Disable clean function on form...
                this.linkDelete.Enabled = false;
            }

            //Busy processing complete with user action...
            this._isBusy = false;

            //Enable/Disable stop running operation processing...
            this.linkStop.Enabled = this._isBusy;
        }

        /// <summary>
        /// Search registry.
        /// </summary>
        /// <param name="sender">sender has item details</param>
        /// <param name="e">event click</param>
        private void Search_Click(object sender, EventArgs e)
        {   //Search registry options set...
            //Enable stop function active search...
            this.linkStop.Enabled = true;

            //Start registry search here...
            this.StartRegistry();

            //Set enable / disable state when completed...
            this.linkStop.Enabled = this._isBusy;
        }

        /// <summary>
        /// Select all listed options...
        /// </summary>
        /// <param name="sender">sender has item details</param>
        /// <param name="e">event click</param>
        private void SelectAll_CheckChange(object sender, EventArgs e)
        {   //This toggles all items...
            this.OnCheckedSettingAll();
        }

        /// <summary>
        /// Toggle expanded.
        /// </summary>
        /// <param name="sender">sender has item details</param>
        /// <param name="e">event click</param>
        private void PreviewLabel_Click(object sender, EventArgs e)
        {   //Exit as no nodes to operate on...
            if (this.treeViewMain.Nodes == null) return;

            if (this.treeViewMain.Nodes.Count <= 0) return;

            if (this.imageListMain == null) return;

            bool nodeToCollapse = false;

            // Only top-level nodes are tested. One expanded node makes the click collapse
            // everything; otherwise everything expands.
            try
            {   //Find whether any node is expanded...
                for (int i = 0; i < this.treeViewMain.Nodes.Count; i++)
                {   //Allow others to process while operation running...
                    // DoEvents lets other UI messages run inside this loop, including ones that
                    // change the tree.
                    Application.DoEvents();

                    //Check node exists...
                    if (this.treeViewMain.Nodes[i] != null)
                    {   //Get expanded value state if a node is expanded...
                        nodeToCollapse = this.treeViewMain.Nodes[i].IsExpanded;
                    }

                    //Exit out of running...
                    if (nodeToCollapse) break;
                }
            }
            catch (IndexOutOfRangeException)
            {   //Trap error when limit is reached and exit...
                // The return still runs finally, so the toggle happens even after this error.
                return;
            }
            finally
            {   //Toggle state switch profile here...
                if (nodeToCollapse)
                {   //Expand or collapse TreeView...
                    this.treeViewMain.CollapseAll();

                    //Compress Icon
                    this.labelPreviewCache.ImageIndex = 0;

                    //Set local compressed state.
                    this._expandState = false;
                }
                else
                {   //Expand or compress view list...
                    this.treeViewMain.ExpandAll();

                    //Set expanded value state.
                    this._expandState = true;

                    //Expand Icon
                    this.labelPreviewCache.ImageIndex = 1;

                    // The count test at the top ensured a first node existed when the click began.
                    if (this.treeViewMain.Nodes[0] != null)
                    {   //Main window has nodes...
                        //Select first node so the view scrolls to the top...
                        this.treeViewMain.SelectedNode = this.treeViewMain.Nodes[0];
                    }
                }
            }
        }

        /// <summary>
        /// Collapse/Expand Startup Registry Items Panel View...
        /// </summary>
        /// <param name="sender">link label sender</param>
        /// <param name="e">e event</param>
        private void LabelMin_Click(object sender, EventArgs e)
        {
            // With a 403-pixel-high split and a 20-pixel title, collapsing moves the splitter to
            // 383, so only the bottom panel's title shows. The next click sets it to 201, half the
            // height. The flag makes that second click restore even while the distance test still
            // holds.
            if ((this.splitHorizontal.SplitterDistance <= (this.splitHorizontal.ClientRectangle.Bottom - this.labelDeletedTitle.ClientRectangle.Height)) && !this._collapsedPanel2)
            {   //Minimized Window...
                // Lowered first so the splitter is allowed to move that far down.
                this.splitHorizontal.Panel2MinSize = this.labelDeletedTitle.ClientRectangle.Height;
                this.splitHorizontal.SplitterDistance = this.splitHorizontal.ClientRectangle.Bottom - this.labelDeletedTitle.ClientRectangle.Height;
                this._collapsedPanel2 = true;
            }
            else
            {   //Maximized window...
                this.splitHorizontal.SplitterDistance = this.splitHorizontal.ClientRectangle.Height / 2;
                this._collapsedPanel2 = false;
            }
        }

        /// <summary>
        /// Startup Items... Click To Update.
        /// </summary>
        /// <param name="sender">sender has item detail</param>
        /// <param name="e">e parameter</param>
        private void StartupItems_Click(object sender, EventArgs e)
        {
            //Reload list to show all items...
            LoadStartupItems();
        }

        /// <summary>
        /// Update Selected Items For Startup...
        /// </summary>
        /// <param name="sender">sender has item detail</param>
        /// <param name="e">e event</param>
        private void LinkUpdate_Click(object sender, EventArgs e)
        {   //User can check items to remove from startup...
            // Nothing happens while no startup row is checked.
            if (this._checkedStartupList.Count > 0)
            {   //Have items to remove from startup selected checked items...
                // Starts as OK, and only Yes deletes, whether it comes from the prompt or is set
                // directly when confirmation is turned off.
                DialogResult confirm = DialogResult.OK;
                try
                {   //Ask user is they are sure they want registry items from startup...
                    if (Settings.Default.ConfirmDeletes)
                    {   //User selected yes prompt...
                        confirm =
                            MessageBox.Show(Resources.ConfirmDeleteFiles, Application.ProductName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    }
                    else { confirm = DialogResult.Yes; }

                    //User sets delete to go ahead...
                    if (confirm == DialogResult.Yes)
                    {   //User confirmed, perform the deletion asked for.
                        int removed = 0;

                        // Each entry is description, Comma, then program, as built in
                        // StartupList_ItemChecked. The same Comma separator is passed here.
                        foreach (string entry in this._checkedStartupList)
                        {   //Test each item selected and try to delete from startup.
                            removed += CleaningOptimization.UpdateRegistryStartup(entry, CleaningOptimization.Comma);
                        }
                    }
                }
                catch
                {   //Throw exception message has error...
                    // Any failure, including one from the prompt, surfaces as a security
                    // CleanException. Finally reloads the list before it propagates, so the view
                    // shows the entries that remain.
                    throw new CleanException(ExceptionType.Security);
                }
                finally
                {   //Load data again to see if itemss are still there... 
                    this.LoadStartupItems();
                }
            }
        }

        /// <summary>
        /// Clicking Stop Link.
        /// </summary>
        /// <param name="sender">sender has item detail</param>
        /// <param name="e">e data</param>
        private void LinkStop_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {   //Check for delete running ...to stop processing
            //during busy...
            if (this._isBusy && this.linkStop.Enabled)
            {   //Not enabled after stop is clicked once...
                // Clearing the flag ends the delete loop at its next test. DoEvents in that loop
                // is what lets this click run during a clean.
                this._isBusy = false;

                //Wait for delete function to stop and exit on count...
                //disable link after done...
                this.linkStop.Enabled = false;
            }
        }

        /// <summary>
        /// Restore cleaned items...
        /// </summary>
        /// <param name="sender">sender has item details</param>
        /// <param name="e">event click</param>
        private void Restore_Click(object sender, EventArgs e)
        {   //Restore registry items from archive selected to view...
            // The dialog is modal, so the startup list reloads only after it closes and shows any
            // entries it restored.
            using (RegUpdateForm f = new RegUpdateForm())
            {   //Allow edits to registry if user is in account...
                //set with admin rights...
                f.AllowStartup = this._allowStartup;

                //Show restore dialog...
                f.ShowDialog();

                //Force reload of startup items...
                LoadStartupItems();
            }
        }

        /// <summary>
        /// Prompt user text enter action...
        /// </summary>
        /// <param name="sender">sender has item details</param>
        /// <param name="e">e event</param>
        private void Link_OnEnter(object sender, EventArgs e)
        {   //Extract if not link object for change of color. 
            // The exact type test leaves out controls derived from LinkLabel.
            if (sender != null && sender.GetType() == typeof(LinkLabel))
            {   //Get link and convert to gain link control color change...
                LinkLabel l = (LinkLabel)sender;

                try
                {   //Set new color...
                    l.LinkColor = Color.FromArgb(0,135,176);
                }
                catch (ArgumentException)
                {   //Set backup color...
                    l.LinkColor = Color.Beige;
                }
            }
        }

        /// <summary>
        /// Prompt user text on exit action...
        /// </summary>
        /// <param name="sender">sender has item details</param>
        /// <param name="e">e event</param>
        private void Link_OnLeave(object sender, EventArgs e)
        {   //Extract if not link object for change of color. 
            if (sender != null && sender.GetType() == typeof(LinkLabel))
            {   //Get link and convert to gain link control color change...
                LinkLabel l = (LinkLabel)sender;

                //Set new color...
                l.LinkColor = Color.Beige;
            }
        }

        /// <summary>
        /// Items checked or unchecked in startup view list...
        /// </summary>
        /// <param name="sender">event sender item sub-items</param>
        /// <param name="e">e event</param>
        private void StartupList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {   //Exit as nothing to check if any...
            if (e == null) return;
            if (e.Item == null) return;
            if (e.Item.SubItems == null) return;
            // Rows with fewer than two columns are ignored, such as the notice row
            // LoadStartupItems adds for non-administrators.
            if (e.Item.SubItems.Count < 2) return;

            //User checks items in startup list...
            //They can remove items to registry this way...
            string entryValue = e.Item.SubItems[0].Text + CleaningOptimization.Comma + e.Item.SubItems[1].Text;

            if (e.Item.Checked)
            {   //Items are checked...
                //Add the item if checked...
                if (!this._checkedStartupList.Contains(entryValue))
                {   //Item valude is unique to files checked.
                    // Each entry is held once, even if check events repeat.
                    this._checkedStartupList.Add(entryValue);
                }
            }
            else
            {   //Item checkin is unchecked...
                //Remove items not checked only...
                if (this._checkedStartupList.Contains(entryValue))
                {   //Remove the item if matches check to not remove...
                    this._checkedStartupList.Remove(entryValue);
                }
            }

            //Check if items are checked before enabling/disabling
            //the link to update items...
            if (this.listRemoved.CheckedItems != null)
            {   //Compare to items in checked entries before displaying...
                // Visibility follows the control's checked rows, not this list.
                this.linkUpdateStartupItems.Visible = this.listRemoved.CheckedItems.Count > 0;
            }
        }

        /// <summary>
        /// Checked Item In CheckList State Changed Event
        /// </summary>
        /// <param name="sender">event sender details</param>
        /// <param name="e">e parameter item check</param>
        private void CheckBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {   //Exit if error or not completed form first...
            // Check changes made while the form is being built are not recorded. The select-all in
            // InitState checks every option, and it must not overwrite the saved unchecked list
            // before OnLoad restores it.
            if (!this._loadCompleted) return;

            //Exit as no index found...
            if (e == null) return;
            if (e.Index < 0) return;

            //Set state of removed item to object list...
            if (e.NewValue == CheckState.Unchecked)
            {   //Remove item from cleaner operation check...
                // ItemCheck fires before the state changes, so e.NewValue decides, not the item's
                // current state. Items are display strings, so the saved list keys on that text.
                if (!this._uncheckItemsRegList.Contains(this.checkListBoxChoices.Items[e.Index]))
                {   //Add value matching state...
                    this._uncheckItemsRegList.Add(this.checkListBoxChoices.Items[e.Index]);
                }
            }
            else
            {   //Remove any object not matching state...
                // Every single change is saved at once. A select-all after load raises one save
                // per option.
                if (this._uncheckItemsRegList.Contains(this.checkListBoxChoices.Items[e.Index]))
                {   //Remove any object not checked...
                    this._uncheckItemsRegList.Remove(this.checkListBoxChoices.Items[e.Index]);
                }
            }

            //Set list now ...
            MainFormElement.FormSettingUser.UncheckedItemListReg = this._uncheckItemsRegList;

            //Save setting here..
            MainFormElement.FormSettingUser.Save();
        }

        /// <summary>
        /// Initialize State
        /// </summary>
        private void InitState()
        {   //Paint styles...
            // Buffered, all-in-one painting with a repaint on every resize keeps the form from
            // flickering while panels resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            //Force load options here...
            this.ReloadOptionBox();

            //Force disply items in view panel...
            if (MainFormElement.FormSettingUser != null)
            {   //Load forms are control flag setting here...
                // Setting Checked raises SelectAll_CheckChange, which checks every option.
                // CheckBox_ItemCheck ignores these changes until load completes.
                this.checkBoxSelectAll.Checked = MainFormElement.FormSettingUser.RegsitrySelectAllOption;
            }

            //Format toolaips for user of form...
            Program.SetToolTip(Resources.ClickExpandView, this.labelPreviewCache);

            //Multi-user to allow restore function...
            this.SetAllowRestore();
        }

        /// <summary>
        /// Allow access to items with permission denied unless current user
        /// has administrator rights...
        /// </summary>
        private void SetAllowRestore()
        {   //Default to not allowed...
            // False by default, so a failed role check leaves startup editing locked.
            this._allowStartup = false;

            WindowsIdentity identity = null;
            WindowsPrincipal responder = null;

            try
            {   //Check current user role...
                identity = WindowsIdentity.GetCurrent();
                responder = new WindowsPrincipal(identity);

                //Only administrators may update the startup list...
                this._allowStartup = responder.IsInRole("Administrators");
            }
            catch (SecurityException)
            {   //User has incorrect permissions...
                this._allowStartup = false;
            }
            catch (ArgumentException)
            {   //Invalid operation...
                this._allowStartup = false;
            }
            finally
            {   //Lock all controls requiring elevated access...
                // Runs whatever happened above, so the check boxes and the delete-startup link
                // always match the flag.
                this.listRemoved.CheckBoxes = this._allowStartup;
                this.linkUpdateStartupItems.Enabled = this._allowStartup;

                //Clean up windows identity user detail access...
                if (identity != null) { identity.Dispose(); }
                responder = null;
            }
        }

        /// <summary>
        /// Select all clean options...
        /// </summary>
        private void OnCheckedSettingAll()
        {   //Allow switch to all selected...
            // Each SetItemCheckState raises ItemCheck, so after load this also rewrites the saved
            // unchecked list. Checking all empties the list, and unchecking all fills it with
            // every option.
            if (this.checkBoxSelectAll.Checked)
            {   //Go through and select all items...
                for (int i = 0; i < this.checkListBoxChoices.Items.Count; i++)
                {   //Check each location...
                    this.checkListBoxChoices.SetItemCheckState(i, CheckState.Checked);
                }
            }

            if (!this.checkBoxSelectAll.Checked)
            {   //Allow individual settings...
                for (int i = 0; i < this.checkListBoxChoices.Items.Count; i++)
                {   //Uncheck off all locations to search...
                    this.checkListBoxChoices.SetItemCheckState(i, CheckState.Unchecked);
                }
            }

            if (MainFormElement.FormSettingUser != null)
            {   //Save user settings for future use...
                MainFormElement.FormSettingUser.RegsitrySelectAllOption = this.checkBoxSelectAll.Checked;

                //Persist the setting.
                MainFormElement.FormSettingUser.Save();
            }
        }

        /// <summary>
        /// Restore options on user list of destinations from
        /// previous instance of form control.
        /// </summary>
        private void ReloadOptionBox()
        {   //Create formatter if needed...
            // The formatter is static and shared by every instance of the form.
            if (_format == null)
            {   //Set value type cast list...
                _format = new RegistryStringFormat();
            }

            //Get names of all enum vars...
            string[] all = System.Enum.GetNames(typeof(ExpLocations));

            if (all != null)
            {   //Go through all types available to handle...
                // Starts at 1, so the name at position 0 never becomes an option. Each index is
                // cast straight to ExpLocations, so the options match the enum only while its
                // values run 0, 1, 2 and so on.
                for (int i = 1; i < all.Length; i++)
                {   //Format key value as readable text...
                    string locationText = string.Format(_format, "{0:E}", (ExpLocations)i);

                    if (!string.IsNullOrEmpty(locationText))
                    {   //Get registry locations as a list to check in control...
                        if (!this.checkListBoxChoices.Items.Contains(locationText))
                        {   //Insert location key value into locations field...
                            // Inserting at 0 lists options in reverse enum order: values 1, 2, 3
                            // show as 3, 2, 1. The Contains test stops duplicates, since both the
                            // constructor and OnLoad call this method.
                            this.checkListBoxChoices.Items.Insert(0, locationText);
                        }
                    }
                }
            }

            if (this._uncheckItemsRegList != null)
            {   //Go through list and remove options from checked list of items...
                foreach (object o in this._uncheckItemsRegList)
                {   //Null leave out...
                    if (o != null && this.checkListBoxChoices.Items.Contains(o))
                    {   //Set location list items to check state...
                        // Unchecked options are restored by their display text. Saved text that is
                        // no longer offered is skipped.
                        this.checkListBoxChoices.SetItemCheckState(this.checkListBoxChoices.Items.IndexOf(o), CheckState.Unchecked);
                    }
                }
            }

        }

        /// <summary>
        /// Delete list of registry items determined as candidate collection for removal.
        /// </summary>
        /// <param name="external">should stop be visibe on external operation.</param>
        internal void DeleteSelectedRegistry(bool external)
        {
            // With external set, the preview is first rebuilt from the checked locations, so the
            // delete covers the current registry state rather than an older preview.
            if (external)
            {   //Display registry items to remove...
                this.StartRegistry();

                //Enable or disable stop based on busy state...
                this.linkStop.Enabled = this._isBusy;
            }

            try
            {   //Process search and move to collection handler allocation..
                // Setting busy here is what lets Stop end the clean. LinkStop_Click clears this
                // flag, and the loop tests it before each entry.
                this._isBusy = true;

                //Display clean status image...
                this._box.Dock = DockStyle.Fill;
                this._box.Margin = new Padding(1);
                this._box.Padding = new Padding(0);
                this._box.WaitOnLoad = true;
                this._box.Image = Resources.RegAnText;
                this._box.SizeMode = PictureBoxSizeMode.StretchImage;
                this._box.SuspendLayout();

                // The wait image goes over the preview tree in the upper panel. RemoveWaitImage in
                // the finally block takes it out again, whatever the outcome.
                if (!this.splitHorizontal.Panel2.Controls.Contains(this._box))
                {   //Add wait image to the preview panel...
                    this.splitHorizontal.Panel1.Controls.Add(this._box);
                }

                // The clean runs on the UI thread. BringToFront and the two Refresh calls paint
                // the wait image over the tree before the work holds the message loop; without
                // them it would not show until the work ends.
                this._box.ResumeLayout(false);
                this._box.BringToFront();
                this._box.Refresh();
                this.splitContainerMain.Panel2.Refresh();

                if (this._previewed != null)
                {   //Get pre-view collection, item by item...
                    // Sum of the counts DeleteRegistryItem returns. An entry whose delete throws
                    // adds nothing, and the loop moves on to the next one.
                    int cleaned = 0;

                    // Works on whatever the last preview left in _previewed, in preview order.
                    // With external set, the preview has just been rebuilt.
                    // A copy is walked, as a preview started during the clean empties the list.
                    foreach (RegistryKeyValuePair pair in this._previewed.ToArray())
                    {   //Allow stop on false request...
                        if (!this._isBusy) break;

                        if (pair != null)
                        {   //Clean the item found and count the total items found...
                            try
                            {   //Remove registry item from list.
                                cleaned += CleaningOptimization.DeleteRegistryItem(pair);
                            }
                            catch { continue; }
                        }

                        //Allow form controls to operate...
                        Application.DoEvents();
                    }

                    //Clear tree view down from locations view to cleaning view...
                    this.treeViewMain.Nodes.Clear();

                    //Show clean locations cleaned state so far...
                    this.treeViewMain.Nodes.Add(Resources.RegistryCleanedCount + cleaned);

                    //Disable delete badge after used... still review preview.
                    this.linkDelete.Enabled = false;

                    //Add delete count to info...
                    RegForm._countDelete++;

                    //Add total cleaned on session...
                    RegForm._totalSessionItemsCleaned += (uint)cleaned;

                    //Add session info to window...
                    TreeNode session = this.treeViewMain.Nodes.Insert(1, Resources.CleanForSession);

                    // After the clear and the first Add there is exactly one node, so inserting at
                    // 1 and then at 2 gives this order: cleaned count, session total, clean-run
                    // count. _countDelete grows by one per run whatever the item count, while the
                    // session total adds the cleaned count. For example, two runs removing 3 and 5 entries show a
                    // session total of 8 and a run count of 2. Both counters are static, so they
                    // carry across every instance of this form in the process.
                    if (session != null)
                    {   //Expand main node area...
                        session.Nodes.Add(Resources.RegTotalItemsRemoved + RegForm._totalSessionItemsCleaned).ForeColor = Color.Blue;
                    }

                    //Expand session node area...
                    session.Expand();

                    //Show cleaned registry items...
                    TreeNode countNode = this.treeViewMain.Nodes.Insert(2, Resources.CleanCount.Replace(':', ' '));

                    //Insert cleaner count...
                    if (countNode != null)
                    {   //Add clean count...
                        countNode.Nodes.Add(RegForm._countDelete.ToString(StaticString.CultureUse));
                    }

                    //Expand session node area...
                    countNode.Expand();
                }
            }
            catch 
            {   //Reset busy status...
                // Any failure ends the clean without an error reaching the user. The return still
                // passes through finally, which repeats these steps without harm.
                this._isBusy = false;

                RemoveWaitImage();

                //Exit cleanly binding user registry.
                return;
            }
            finally
            {   //Restore busy state...
                // By this point busy is always false, so Stop ends disabled for an external
                // caller, as it does for Delete_Click.
                this._isBusy = false;

                if (external)
                {   //Enable or disable stop based on status...
                    this.linkStop.Enabled = this._isBusy;
                }

                //Remove wait image if visible on form...
                RemoveWaitImage();
            }
        }

        /// <summary>
        /// Start registry search by locations indicated.
        /// </summary>
        private void StartRegistry()
        {
            try
            {   //Check for form is created or not...
                if (this.checkListBoxChoices.CheckedItems == null)
                {   //Nothing to show to the user as not created...
                    _isBusy = false;

                    return;
                }

                //Process search and move to collection handler allocation..
                this._isBusy = true;

                //Display clean status image...
                this._box.Dock = DockStyle.Fill;
                this._box.Margin = new Padding(1);
                this._box.Padding = new Padding(0);
                this._box.WaitOnLoad = true;
                this._box.Image = Resources.RegAnText;
                this._box.SizeMode = PictureBoxSizeMode.StretchImage;
                this._box.SuspendLayout();

                if (!this.splitHorizontal.Panel2.Controls.Contains(this._box))
                {   //Add wait image to the preview panel...
                    this.splitHorizontal.Panel1.Controls.Add(this._box);
                }

                this._box.ResumeLayout(false);
                this._box.BringToFront();
                this._box.Refresh();
                this.splitContainerMain.Panel2.Refresh();

                //Check box list...
                CheckedListBox.CheckedItemCollection checkedItems = this.checkListBoxChoices.CheckedItems;
                
                if (_format == null)
                {   //Use for enum key as for tranlation options...
                    //value enum => string types int translated back...
                    _format = new RegistryStringFormat();
                }

                //Convert enum type to integer from check items...
                List<int> locationNumbers = new List<int>(checkedItems.Count);

                // Checked items are display strings made by the same formatter as ReloadOptionBox.
                // ConvertE maps each one back to its ExpLocations number.
                foreach (object o in checkedItems)
                {   //Validate entry as enum object...
                    if (o != null)
                    {   //Add to integer collection...
                        locationNumbers.Add(RegistryStringFormat.ConvertE(o));
                    }
                }

                //Clear preview keys...
                _previewed.Clear();

                //List all locations...
                RegistryKeyValuePair pair;
                TreeNode locationNode = null;
                List<TreeNode> locationNodes = new List<TreeNode>();

                //Run through all locations and collect items found in sub list
                //build task and locations of each registry item to display...
                foreach (int i in locationNumbers)
                {   //Exit busy request...
                    if (!_isBusy) break;

                    //Collect registry items found for display...
                    if (i > 0 && i < 9)
                    {   //Protect unknown items outside of enum range...
                        // Reached only for location numbers 1 to 8. Any other value from ConvertE
                        // is skipped without notice.
                        pair = CleaningOptimization.PreviewRegistry((ExpLocations)i);

                        if (pair != null)
                        {   //Prepare location details as preview in display...
                            // The title is the location text plus its entry count; a location with
                            // three entries reads "<name> ( 3 )".
                            string countString = string.Format(_stringFormatRegistry,
                                "{0:E}", (ExpLocations)i) + " ( " + pair.RegistryItemList.Count + " )";

                            // When two locations give the same title text, the second becomes a
                            // child of the first node rather than a new top-level node.
                            locationNode = locationNodes.Find(delegate(TreeNode n)
                            {   //Check match of count string as location title...
                                return n.Text.CompareTo(countString) == 0;
                            });

                            if (locationNode == null)
                            {   //Build count line and insert...
                                locationNode = new TreeNode(countString);

                                //Insert new node in display...
                                locationNodes.Add(locationNode);
                            }
                            else
                            {   //Find node and insert sub node as title info
                                //with registry items found...
                                locationNode.Nodes.Add(countString);
                            }

                            // An entry set already in the preview is not added twice, so it is
                            // deleted only once.
                            if (!this._previewed.Contains(pair))
                            {   //Add parsed object to preview list if not already in it...
                                this._previewed.Add(pair);
                            }
                        }
                        else
                        {   //Null state item for display locations listed...
                            //Allow to clear list after null return on first run only...
                            RegistryRefreshPreview(Resources.RegistryNone, new object[0], i == 1);
                        }
                    }
                }

                //After all request, always re-assign display value to user...
                if (locationNodes.Count <= 0 && checkedItems.Count <= 0) 
                {   //Select a location to scan for registry entries...
                    // No location is checked, so the tree holds only a prompt to choose one.
                    RegistryRefreshPreview(Resources.SelectOption, new object[0], true);
                }
                else if (locationNodes.Count <= 0) 
                {   //Null entry and valid location list...
                    // Locations were checked, but none returned entries.
                    RegistryRefreshPreview(Resources.RegistryNone, new object[0], true);
                }
                else
                {   //Add nodes to display list...
                    AddTreeNodes(locationNodes, true);
                }

                //Enable the delete link only when Registry items are found...
                if (this.treeViewMain.Nodes != null && locationNodes.Count > 0)
                {   //Enable or disable state...
                    // Delete becomes available only when at least one location had entries to
                    // show.
                    this.linkDelete.Enabled = this.treeViewMain.Nodes.Count > 0;
                }
                else
                {   //Enable or disable state based on no items in list to be found...
                    this.linkDelete.Enabled = locationNodes.Count > 0;
                }

                //Clear collection...
                if (locationNodes != null) { locationNodes.Clear(); }
                locationNodes = null;
            }
            catch 
            {   //Reset busy status...
                // The failure reaches the caller as a CleanException after the wait image is
                // removed. The finally block still runs before the exception propagates.
                this._isBusy = false;

                RemoveWaitImage();

                //Throw up exception error for user.
                throw new CleanException(ExceptionType.Security);
            }
            finally
            {   //Restore busy state...
                this._isBusy = false;

                RemoveWaitImage();
            }
        }

        /// <summary>
        /// Displays node list added to view..
        /// </summary>
        /// <param name="nodeList">List of nodes detected.</param>
        /// <param name="clear">clear or add</param>
        private void AddTreeNodes(List<TreeNode> nodeList, bool clear)
        {   //Exit as empty items or null list...
            // An empty or null list leaves the tree unchanged, even when clear is set.
            if (nodeList == null) return;
            if (nodeList.Count <= 0) return;

            try
            {   //System items found, show locations TreeNode list on form...
                if (clear && this.treeViewMain.Nodes != null)
                {   //Clear list before display...
                    this.treeViewMain.Nodes.Clear();
                }

                //Recalculate the tree fill area for user...
                //Prepare the nodes for display...
                this.treeViewMain.SuspendLayout();
                this.treeViewMain.BeginUpdate();

                //Allow examples to show in locations list in view panel...
                this.treeViewMain.Nodes.AddRange(nodeList.ToArray());
            }
            catch (ArgumentException)
            {   //Exit operation as invalid data found...
                return;
            }
            catch (NullReferenceException)
            {   //Null error state found...
                return;
            }
            catch (InvalidCastException)
            {   //Exit operation as invalid data found...
                return;
            }
            finally
            {   //Recover from session fault state...
                // EndUpdate and ResumeLayout run in finally, so a failed add does not leave the
                // tree frozen. The returns in the catch blocks also pass through here.
                this.treeViewMain.EndUpdate();
                this.treeViewMain.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Displays nodes list added to view..
        /// </summary>
        /// <param name="nodeKey">Main title to display </param>
        /// <param name="items">list of keys as object</param>
        /// <param name="clear">clear or add</param>
        private void RegistryRefreshPreview(string nodeKey, object[] items, bool clear)
        {   //Exit as empty items or null items...
            // An empty title or a null list adds nothing and leaves the tree as it was.
            if (string.IsNullOrEmpty(nodeKey)) return;
            if (items == null) return;

            try
            {   //System items found, show locations TreeNode list on form...
                if (clear && this.treeViewMain.Nodes != null)
                {   //Clear list before display...
                    this.treeViewMain.Nodes.Clear();
                }

                //Sorts registry items found and display as a link for user of scan components...
                TreeNode t = new TreeNode(nodeKey);

                string s = "";

                foreach (object o in items)
                {   //Convert to a string value type and prepare for formatting
                    //into follow start text format style...
                    if (o != null)
                    {   //Convert to string for insert in TreeNode Menu..
                        s = o.ToString();

                        // Each CleaningOptimization.Comma in the text becomes a space before
                        // display.
                        if (!string.IsNullOrEmpty(s))
                        {   //Format before insert into display by replacing comma...
                            //and add node item...
                            s = s.Replace(CleaningOptimization.Comma, ' ');

                            //Insert item into TreeView...
                            t.Nodes.Add(s);
                        }
                    }
                }

                //Recalculate the tree fill area for user...
                //Prepare the nodes for display...
                this.treeViewMain.SuspendLayout();
                this.treeViewMain.BeginUpdate();

                //Allow examples to show in locations list in view panel...
                this.treeViewMain.Nodes.Add(t);

                //Finish display update...
                this.treeViewMain.EndUpdate();
                this.treeViewMain.ResumeLayout(false);
            }
            catch (ArgumentException)
            {   //Exit operation as invalid data found...
            }
            catch (NullReferenceException)
            {   //Null error state found...
            }
            catch (InvalidCastException)
            {   //Exit operation as invalid data found...
            }
        }

        /// <summary>
        /// Load items in startup list on registry form.
        /// </summary>
        private void LoadStartupItems()
        {   //Start items in list, clear before start...
            try
            {   //Get startup entries...
                // Entries arrive as '^'-joined text. Splitting gives the columns in order,
                // Description then Program, so "A^B" becomes a row showing A and B.
                string[] startupItems = CleaningOptimization.StartupItems('^');
                
                ListViewItem lvi = null;

                //Clear list view, and the entries checked in it...
                this.listRemoved.Items.Clear();
                this._checkedStartupList.Clear();

                foreach (string entry in startupItems)
                {   //Convert item from section format into list array list...
                    try
                    {   //Add candidate to list display...
                        lvi = new ListViewItem(entry.Split('^'));
                        this.listRemoved.Items.Add(lvi);
                    }
                    catch (ArgumentException) { /* Node is empty from original file deletion */ }
                }

                if (!this._allowStartup)
                {   //Add to first item in list to show only  admin role allowed...
                    // For non-administrators, a one-column notice row leads the list.
                    // SetAllowRestore has already turned the check boxes off.
                    this.listRemoved.Items.Insert(0, Resources.RequiresElevated);
                }
            }
            catch
            {   //Throw exception message has error...
                // Failures become a CleanException. Finally still sets the delete link's
                // visibility.
                throw new CleanException(ExceptionType.Security);
            }
            finally
            {   //Check for checked items on final form cleanup...
                if (this.listRemoved.CheckedItems != null)
                {   //Compare to items in checked entries before displaying...
                    this.linkUpdateStartupItems.Visible = this.listRemoved.CheckedItems.Count > 0;
                }
                else { this.linkUpdateStartupItems.Visible = false; }
            }
        }

        /// <summary>
        /// Remove wait image after operation completed...
        /// </summary>
        private void RemoveWaitImage()
        {   //Remove wait image if visible...
            // Only removes the control. The image stays alive for the next scan or clean and is
            // disposed with the form.
            if (this._box != null && this.splitHorizontal.Panel1.Controls.Contains(this._box))
            {   //Remove wait image control...
                splitHorizontal.Panel1.Controls.Remove(this._box);
            }
        }
    }
}
