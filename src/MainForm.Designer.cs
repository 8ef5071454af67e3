using System;
using System.Windows.Forms;

namespace Cleaner.Handler
{
    internal sealed partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel lblToolStrpStatus;
        private ToolStripStatusLabel lblToolStrpStatusCount;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem systemResourcesToolStripMenuItem;
        private ToolStripMenuItem systemRestoreToolStripMenuItem;
        private ToolStripMenuItem defragerToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStrip toolStripEdits;
        private ToolStripButton stripBtnDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton stripBtnView;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripProgressBar progressBarMain;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem searchFilesToolStripMenuItem;
        private ToolStripMenuItem deleteFilesToolStripMenuItem;
        private ToolStripMenuItem checkDiskMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem cleanMgrMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStrip toolStripSystem;
        private ToolStripButton toolButtonCleanManger;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolButtonDefrag;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolButtonSystemRestore;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripLabel toolLabelSystemUtil;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolButtonSizes;
        private ContextMenuStrip contextTreeView;
        private ToolStripMenuItem openContextMenuItem;
        private ToolTip toolTipMain;
        private ContextMenuStrip contextListBox;
        private ToolStripMenuItem openListBoxContextItem;
        private ListBox lstBxLocations;
        private CheckedListBox checkListBoxChoices;
        private CheckBox chkBxSelectAll;
        private TreeView treeViewMain;
        private Label labelRemovedTitle;
        private Panel panelLeft;
        private Label labelSelectTitle;
        private Splitter splitterLeft;
        private Panel panelRight;
        private ListBox listBoxRemovedItems;
        private Splitter splitterRight;
        private Panel panelCenterTop;
        private Label labelItemsTitle;
        private Panel panelCenterBottom;
        private Label labelFullPathTitle;
        private Splitter splitterHorizonatal;
        private LinkLabel linkClearRemovedList;
        private ToolStripLabel toolLabelEdit;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripButton toolButtonCancel;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem playSoundsMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem showEndNotifyMenuItem;
        private NotifyIcon notifyIconMain;
        internal System.ComponentModel.BackgroundWorker backWorker;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem displayErrorMenuItem;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.lblToolStrpStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBarMain = new System.Windows.Forms.ToolStripProgressBar();
            this.lblToolStrpStatusCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.systemResourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cleanMgrMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.defragerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkDiskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.systemRestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playSoundsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.showEndNotifyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.displayErrorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripEdits = new System.Windows.Forms.ToolStrip();
            this.toolLabelEdit = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.stripBtnView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stripBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonSizes = new System.Windows.Forms.ToolStripButton();
            this.toolStripSystem = new System.Windows.Forms.ToolStrip();
            this.toolLabelSystemUtil = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonCleanManger = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonDefrag = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonSystemRestore = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.contextListBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openListBoxContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.lstBxLocations = new System.Windows.Forms.ListBox();
            this.backWorker = new System.ComponentModel.BackgroundWorker();
            this.checkListBoxChoices = new System.Windows.Forms.CheckedListBox();
            this.chkBxSelectAll = new System.Windows.Forms.CheckBox();
            this.treeViewMain = new System.Windows.Forms.TreeView();
            this.labelRemovedTitle = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.labelSelectTitle = new System.Windows.Forms.Label();
            this.splitterLeft = new System.Windows.Forms.Splitter();
            this.panelRight = new System.Windows.Forms.Panel();
            this.listBoxRemovedItems = new System.Windows.Forms.ListBox();
            this.linkClearRemovedList = new System.Windows.Forms.LinkLabel();
            this.splitterRight = new System.Windows.Forms.Splitter();
            this.panelCenterTop = new System.Windows.Forms.Panel();
            this.labelItemsTitle = new System.Windows.Forms.Label();
            this.panelCenterBottom = new System.Windows.Forms.Panel();
            this.labelFullPathTitle = new System.Windows.Forms.Label();
            this.splitterHorizonatal = new System.Windows.Forms.Splitter();
            this.notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.statusStripMain.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.toolStripEdits.SuspendLayout();
            this.toolStripSystem.SuspendLayout();
            this.contextListBox.SuspendLayout();
            this.contextTreeView.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelCenterTop.SuspendLayout();
            this.panelCenterBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblToolStrpStatus,
            this.progressBarMain,
            this.lblToolStrpStatusCount});
            this.statusStripMain.Location = new System.Drawing.Point(0, 545);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(893, 22);
            this.statusStripMain.SizingGrip = false;
            this.statusStripMain.TabIndex = 10;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // lblToolStrpStatus
            // 
            this.lblToolStrpStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lblToolStrpStatus.Name = "lblToolStrpStatus";
            this.lblToolStrpStatus.Size = new System.Drawing.Size(39, 17);
            this.lblToolStrpStatus.Text = "Ready";
            // 
            // progressBarMain
            // 
            this.progressBarMain.Name = "progressBarMain";
            this.progressBarMain.Size = new System.Drawing.Size(100, 16);
            this.progressBarMain.Step = 1;
            // 
            // lblToolStrpStatusCount
            // 
            this.lblToolStrpStatusCount.BackColor = System.Drawing.SystemColors.Control;
            this.lblToolStrpStatusCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblToolStrpStatusCount.Name = "lblToolStrpStatusCount";
            this.lblToolStrpStatusCount.Size = new System.Drawing.Size(13, 17);
            this.lblToolStrpStatusCount.Text = "..";
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.systemResourcesToolStripMenuItem,
            this.editToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(893, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // systemResourcesToolStripMenuItem
            // 
            this.systemResourcesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cleanMgrMenuItem,
            this.toolStripSeparator4,
            this.defragerToolStripMenuItem,
            this.toolStripMenuItem1,
            this.checkDiskMenuItem,
            this.toolStripSeparator3,
            this.systemRestoreToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.systemResourcesToolStripMenuItem.Name = "systemResourcesToolStripMenuItem";
            this.systemResourcesToolStripMenuItem.Size = new System.Drawing.Size(99, 20);
            this.systemResourcesToolStripMenuItem.Text = "&System Utilities";
            // 
            // cleanMgrMenuItem
            // 
            this.cleanMgrMenuItem.Name = "cleanMgrMenuItem";
            this.cleanMgrMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.M)));
            this.cleanMgrMenuItem.Size = new System.Drawing.Size(260, 22);
            this.cleanMgrMenuItem.Text = "Cleaner Manager";
            this.cleanMgrMenuItem.Click += new System.EventHandler(this.CleanMgrMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(257, 6);
            // 
            // defragerToolStripMenuItem
            // 
            this.defragerToolStripMenuItem.Name = "defragerToolStripMenuItem";
            this.defragerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D)));
            this.defragerToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.defragerToolStripMenuItem.Text = "&Defrager...";
            this.defragerToolStripMenuItem.Click += new System.EventHandler(this.DefragerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(257, 6);
            // 
            // checkDiskMenuItem
            // 
            this.checkDiskMenuItem.Name = "checkDiskMenuItem";
            this.checkDiskMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.checkDiskMenuItem.Size = new System.Drawing.Size(260, 22);
            this.checkDiskMenuItem.Text = "Clipboard Contents...";
            this.checkDiskMenuItem.Click += new System.EventHandler(this.CheckDiskMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(257, 6);
            // 
            // systemRestoreToolStripMenuItem
            // 
            this.systemRestoreToolStripMenuItem.Name = "systemRestoreToolStripMenuItem";
            this.systemRestoreToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.systemRestoreToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.systemRestoreToolStripMenuItem.Text = "System &Restore...";
            this.systemRestoreToolStripMenuItem.Click += new System.EventHandler(this.SystemRestoreToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(257, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchFilesToolStripMenuItem,
            this.toolStripMenuItem5,
            this.deleteFilesToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // searchFilesToolStripMenuItem
            // 
            this.searchFilesToolStripMenuItem.Name = "searchFilesToolStripMenuItem";
            this.searchFilesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.searchFilesToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.searchFilesToolStripMenuItem.Text = "Search Files...";
            this.searchFilesToolStripMenuItem.Click += new System.EventHandler(this.ButtonSearch_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(181, 6);
            // 
            // deleteFilesToolStripMenuItem
            // 
            this.deleteFilesToolStripMenuItem.Name = "deleteFilesToolStripMenuItem";
            this.deleteFilesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.deleteFilesToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.deleteFilesToolStripMenuItem.Text = "Delete Files";
            this.deleteFilesToolStripMenuItem.Click += new System.EventHandler(this.StripBtnDelete_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playSoundsMenuItem,
            this.toolStripMenuItem3,
            this.showEndNotifyMenuItem,
            this.toolStripMenuItem6,
            this.displayErrorMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "&Options";
            // 
            // playSoundsMenuItem
            // 
            this.playSoundsMenuItem.Checked = global::Cleaner.Handler.Properties.Settings.Default.PlaySounds;
            this.playSoundsMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.playSoundsMenuItem.Name = "playSoundsMenuItem";
            this.playSoundsMenuItem.Size = new System.Drawing.Size(232, 22);
            this.playSoundsMenuItem.Text = "&Play Sounds";
            this.playSoundsMenuItem.Click += new System.EventHandler(this.PlaySoundsMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(229, 6);
            // 
            // showEndNotifyMenuItem
            // 
            this.showEndNotifyMenuItem.Checked = global::Cleaner.Handler.Properties.Settings.Default.ShowNotifications;
            this.showEndNotifyMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showEndNotifyMenuItem.Name = "showEndNotifyMenuItem";
            this.showEndNotifyMenuItem.Size = new System.Drawing.Size(232, 22);
            this.showEndNotifyMenuItem.Text = "Show End &Notifications";
            this.showEndNotifyMenuItem.Click += new System.EventHandler(this.ShowEndNotifyMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(229, 6);
            // 
            // displayErrorMenuItem
            // 
            this.displayErrorMenuItem.Checked = global::Cleaner.Handler.Properties.Settings.Default.DisplayErrorPopup;
            this.displayErrorMenuItem.CheckOnClick = true;
            this.displayErrorMenuItem.Name = "displayErrorMenuItem";
            this.displayErrorMenuItem.Size = new System.Drawing.Size(232, 22);
            this.displayErrorMenuItem.Text = "Display Error Message Popups";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // toolStripEdits
            // 
            this.toolStripEdits.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolLabelEdit,
            this.toolStripSeparator9,
            this.stripBtnView,
            this.toolStripSeparator1,
            this.stripBtnDelete,
            this.toolStripSeparator2,
            this.toolButtonCancel,
            this.toolStripSeparator10,
            this.toolButtonSizes});
            this.toolStripEdits.Location = new System.Drawing.Point(0, 49);
            this.toolStripEdits.Name = "toolStripEdits";
            this.toolStripEdits.Size = new System.Drawing.Size(893, 25);
            this.toolStripEdits.TabIndex = 2;
            this.toolStripEdits.Text = "toolStrip1";
            // 
            // toolLabelEdit
            // 
            this.toolLabelEdit.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolLabelEdit.Name = "toolLabelEdit";
            this.toolLabelEdit.Size = new System.Drawing.Size(30, 22);
            this.toolLabelEdit.Text = "Edit:";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // stripBtnView
            // 
            this.stripBtnView.Image = global::Cleaner.Handler.Properties.Resources.search;
            this.stripBtnView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stripBtnView.Name = "stripBtnView";
            this.stripBtnView.Size = new System.Drawing.Size(116, 22);
            this.stripBtnView.Text = "Searc&h Locations";
            this.stripBtnView.Click += new System.EventHandler(this.ButtonSearch_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // stripBtnDelete
            // 
            this.stripBtnDelete.Image = global::Cleaner.Handler.Properties.Resources.delete;
            this.stripBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stripBtnDelete.Name = "stripBtnDelete";
            this.stripBtnDelete.Size = new System.Drawing.Size(86, 22);
            this.stripBtnDelete.Text = "Delete Files";
            this.stripBtnDelete.Click += new System.EventHandler(this.StripBtnDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonCancel
            // 
            this.toolButtonCancel.Image = global::Cleaner.Handler.Properties.Resources.Breakpoint;
            this.toolButtonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonCancel.Name = "toolButtonCancel";
            this.toolButtonCancel.Size = new System.Drawing.Size(84, 22);
            this.toolButtonCancel.Text = "&Stop Clean";
            this.toolButtonCancel.Click += new System.EventHandler(this.ToolButtonCancel_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonSizes
            // 
            this.toolButtonSizes.Image = global::Cleaner.Handler.Properties.Resources.EmptyDrive;
            this.toolButtonSizes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSizes.Name = "toolButtonSizes";
            this.toolButtonSizes.Size = new System.Drawing.Size(77, 22);
            this.toolButtonSizes.Text = "Dis&k Sizes";
            this.toolButtonSizes.Click += new System.EventHandler(this.ToolButtonSizes_Click);
            // 
            // toolStripSystem
            // 
            this.toolStripSystem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolLabelSystemUtil,
            this.toolStripSeparator8,
            this.toolButtonCleanManger,
            this.toolStripSeparator5,
            this.toolButtonDefrag,
            this.toolStripSeparator6,
            this.toolButtonSystemRestore,
            this.toolStripSeparator7});
            this.toolStripSystem.Location = new System.Drawing.Point(0, 24);
            this.toolStripSystem.Name = "toolStripSystem";
            this.toolStripSystem.Size = new System.Drawing.Size(893, 25);
            this.toolStripSystem.TabIndex = 1;
            this.toolStripSystem.Text = "toolStrip2";
            // 
            // toolLabelSystemUtil
            // 
            this.toolLabelSystemUtil.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolLabelSystemUtil.Name = "toolLabelSystemUtil";
            this.toolLabelSystemUtil.Size = new System.Drawing.Size(90, 22);
            this.toolLabelSystemUtil.Text = "System Utilities:";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonCleanManger
            // 
            this.toolButtonCleanManger.Image = global::Cleaner.Handler.Properties.Resources.drive;
            this.toolButtonCleanManger.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonCleanManger.Name = "toolButtonCleanManger";
            this.toolButtonCleanManger.Size = new System.Drawing.Size(107, 22);
            this.toolButtonCleanManger.Text = "Clean Manager";
            this.toolButtonCleanManger.Click += new System.EventHandler(this.CleanMgrMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonDefrag
            // 
            this.toolButtonDefrag.Image = global::Cleaner.Handler.Properties.Resources.Settings;
            this.toolButtonDefrag.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonDefrag.Name = "toolButtonDefrag";
            this.toolButtonDefrag.Size = new System.Drawing.Size(72, 22);
            this.toolButtonDefrag.Text = "Defrager";
            this.toolButtonDefrag.Click += new System.EventHandler(this.DefragerToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonSystemRestore
            // 
            this.toolButtonSystemRestore.Image = global::Cleaner.Handler.Properties.Resources.Computer;
            this.toolButtonSystemRestore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSystemRestore.Name = "toolButtonSystemRestore";
            this.toolButtonSystemRestore.Size = new System.Drawing.Size(107, 22);
            this.toolButtonSystemRestore.Text = "System Restore";
            this.toolButtonSystemRestore.Click += new System.EventHandler(this.SystemRestoreToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // contextListBox
            // 
            this.contextListBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openListBoxContextItem});
            this.contextListBox.Name = "contextListBox";
            this.contextListBox.Size = new System.Drawing.Size(153, 26);
            // 
            // openListBoxContextItem
            // 
            this.openListBoxContextItem.Name = "openListBoxContextItem";
            this.openListBoxContextItem.Size = new System.Drawing.Size(152, 22);
            this.openListBoxContextItem.Text = "&Open Location";
            this.openListBoxContextItem.Click += new System.EventHandler(this.OpenListBoxContextItem_Click);
            // 
            // contextTreeView
            // 
            this.contextTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openContextMenuItem});
            this.contextTreeView.Name = "contextTreeView";
            this.contextTreeView.Size = new System.Drawing.Size(153, 26);
            // 
            // openContextMenuItem
            // 
            this.openContextMenuItem.Name = "openContextMenuItem";
            this.openContextMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openContextMenuItem.Text = "&Open Location";
            this.openContextMenuItem.Click += new System.EventHandler(this.LocationContextMenuItem_Click);
            // 
            // toolTipMain
            // 
            this.toolTipMain.AutoPopDelay = 5000;
            this.toolTipMain.BackColor = System.Drawing.Color.White;
            this.toolTipMain.ForeColor = System.Drawing.Color.Black;
            this.toolTipMain.InitialDelay = 1000;
            this.toolTipMain.IsBalloon = true;
            this.toolTipMain.ReshowDelay = 100;
            this.toolTipMain.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipMain.ToolTipTitle = "Cleaner";
            // 
            // lstBxLocations
            // 
            this.lstBxLocations.BackColor = System.Drawing.SystemColors.Window;
            this.lstBxLocations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstBxLocations.ContextMenuStrip = this.contextListBox;
            this.lstBxLocations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBxLocations.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstBxLocations.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lstBxLocations.FormattingEnabled = true;
            this.lstBxLocations.HorizontalScrollbar = true;
            this.lstBxLocations.ItemHeight = 16;
            this.lstBxLocations.Location = new System.Drawing.Point(5, 30);
            this.lstBxLocations.Margin = new System.Windows.Forms.Padding(0);
            this.lstBxLocations.Name = "lstBxLocations";
            this.lstBxLocations.Size = new System.Drawing.Size(463, 146);
            this.lstBxLocations.TabIndex = 1;
            this.toolTipMain.SetToolTip(this.lstBxLocations, "Double click path to open.");
            this.lstBxLocations.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LstBxLocations_MouseDoubleClick);
            // 
            // backWorker
            // 
            this.backWorker.WorkerReportsProgress = true;
            this.backWorker.WorkerSupportsCancellation = true;
            this.backWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackWorker_DoWork);
            this.backWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackWorker_RunWorkerCompleted);
            this.backWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackWorker_ProgressChanged);
            // 
            // checkListBoxChoices
            // 
            this.checkListBoxChoices.BackColor = System.Drawing.Color.White;
            this.checkListBoxChoices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkListBoxChoices.CheckOnClick = true;
            this.checkListBoxChoices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkListBoxChoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkListBoxChoices.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkListBoxChoices.ForeColor = System.Drawing.SystemColors.Desktop;
            this.checkListBoxChoices.Items.AddRange(new object[] {
            "Cookies",
            "History",
            "Recent Documents",
            "Temporary Files"});
            this.checkListBoxChoices.Location = new System.Drawing.Point(5, 51);
            this.checkListBoxChoices.Name = "checkListBoxChoices";
            this.checkListBoxChoices.Size = new System.Drawing.Size(188, 401);
            this.checkListBoxChoices.Sorted = true;
            this.checkListBoxChoices.TabIndex = 2;
            this.checkListBoxChoices.ThreeDCheckBoxes = true;
            this.checkListBoxChoices.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ChkListBxChoices_ItemCheck);
            // 
            // chkBxSelectAll
            // 
            this.chkBxSelectAll.BackColor = System.Drawing.Color.SlateGray;
            this.chkBxSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkBxSelectAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkBxSelectAll.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.chkBxSelectAll.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.chkBxSelectAll.Location = new System.Drawing.Point(5, 30);
            this.chkBxSelectAll.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkBxSelectAll.Name = "chkBxSelectAll";
            this.chkBxSelectAll.Padding = new System.Windows.Forms.Padding(2);
            this.chkBxSelectAll.Size = new System.Drawing.Size(188, 21);
            this.chkBxSelectAll.TabIndex = 1;
            this.chkBxSelectAll.Text = "&Select All";
            this.chkBxSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkBxSelectAll.UseVisualStyleBackColor = false;
            this.chkBxSelectAll.MouseLeave += new System.EventHandler(this.ChkBxSelectAll_MouseLeave);
            this.chkBxSelectAll.MouseEnter += new System.EventHandler(this.ChkBxSelectAll_MouseEnter);
            this.chkBxSelectAll.CheckedChanged += new System.EventHandler(this.ChkBxSelectAll_Click);
            // 
            // treeViewMain
            // 
            this.treeViewMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewMain.ContextMenuStrip = this.contextTreeView;
            this.treeViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMain.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewMain.ForeColor = System.Drawing.SystemColors.WindowText;
            this.treeViewMain.Location = new System.Drawing.Point(5, 30);
            this.treeViewMain.Margin = new System.Windows.Forms.Padding(0);
            this.treeViewMain.Name = "treeViewMain";
            this.treeViewMain.ShowNodeToolTips = true;
            this.treeViewMain.Size = new System.Drawing.Size(463, 244);
            this.treeViewMain.TabIndex = 1;
            // 
            // labelRemovedTitle
            // 
            this.labelRemovedTitle.BackColor = System.Drawing.Color.Gainsboro;
            this.labelRemovedTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRemovedTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelRemovedTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRemovedTitle.Location = new System.Drawing.Point(5, 5);
            this.labelRemovedTitle.Margin = new System.Windows.Forms.Padding(3);
            this.labelRemovedTitle.Name = "labelRemovedTitle";
            this.labelRemovedTitle.Size = new System.Drawing.Size(198, 25);
            this.labelRemovedTitle.TabIndex = 0;
            this.labelRemovedTitle.Text = "Removed Items";
            this.labelRemovedTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelRemovedTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.LabelHeaders_Paint);
            // 
            // panelLeft
            // 
            this.panelLeft.AutoScroll = true;
            this.panelLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLeft.Controls.Add(this.checkListBoxChoices);
            this.panelLeft.Controls.Add(this.chkBxSelectAll);
            this.panelLeft.Controls.Add(this.labelSelectTitle);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 74);
            this.panelLeft.MinimumSize = new System.Drawing.Size(200, 2);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Padding = new System.Windows.Forms.Padding(5);
            this.panelLeft.Size = new System.Drawing.Size(200, 471);
            this.panelLeft.TabIndex = 3;
            // 
            // labelSelectTitle
            // 
            this.labelSelectTitle.BackColor = System.Drawing.Color.Gainsboro;
            this.labelSelectTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSelectTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSelectTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectTitle.Location = new System.Drawing.Point(5, 5);
            this.labelSelectTitle.Margin = new System.Windows.Forms.Padding(3);
            this.labelSelectTitle.Name = "labelSelectTitle";
            this.labelSelectTitle.Size = new System.Drawing.Size(188, 25);
            this.labelSelectTitle.TabIndex = 0;
            this.labelSelectTitle.Text = "Choose Locations";
            this.labelSelectTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSelectTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.LabelHeaders_Paint);
            // 
            // splitterLeft
            // 
            this.splitterLeft.BackColor = System.Drawing.Color.Gray;
            this.splitterLeft.Location = new System.Drawing.Point(200, 74);
            this.splitterLeft.Name = "splitterLeft";
            this.splitterLeft.Size = new System.Drawing.Size(4, 471);
            this.splitterLeft.TabIndex = 4;
            this.splitterLeft.TabStop = false;
            // 
            // panelRight
            // 
            this.panelRight.AutoScroll = true;
            this.panelRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRight.Controls.Add(this.listBoxRemovedItems);
            this.panelRight.Controls.Add(this.linkClearRemovedList);
            this.panelRight.Controls.Add(this.labelRemovedTitle);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(683, 74);
            this.panelRight.MinimumSize = new System.Drawing.Size(210, 2);
            this.panelRight.Name = "panelRight";
            this.panelRight.Padding = new System.Windows.Forms.Padding(5);
            this.panelRight.Size = new System.Drawing.Size(210, 471);
            this.panelRight.TabIndex = 9;
            // 
            // listBoxRemovedItems
            // 
            this.listBoxRemovedItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBoxRemovedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxRemovedItems.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxRemovedItems.FormattingEnabled = true;
            this.listBoxRemovedItems.ItemHeight = 14;
            this.listBoxRemovedItems.Location = new System.Drawing.Point(5, 51);
            this.listBoxRemovedItems.Name = "listBoxRemovedItems";
            this.listBoxRemovedItems.Size = new System.Drawing.Size(198, 408);
            this.listBoxRemovedItems.TabIndex = 1;
            // 
            // linkClearRemovedList
            // 
            this.linkClearRemovedList.BackColor = System.Drawing.Color.SlateGray;
            this.linkClearRemovedList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkClearRemovedList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkClearRemovedList.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkClearRemovedList.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkClearRemovedList.ForeColor = System.Drawing.Color.White;
            this.linkClearRemovedList.LinkColor = System.Drawing.Color.White;
            this.linkClearRemovedList.Location = new System.Drawing.Point(5, 30);
            this.linkClearRemovedList.Name = "linkClearRemovedList";
            this.linkClearRemovedList.Size = new System.Drawing.Size(198, 21);
            this.linkClearRemovedList.TabIndex = 2;
            this.linkClearRemovedList.TabStop = true;
            this.linkClearRemovedList.Text = "Clear List";
            this.linkClearRemovedList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkClearRemovedList.VisitedLinkColor = System.Drawing.Color.LightSteelBlue;
            this.linkClearRemovedList.MouseLeave += new System.EventHandler(this.ChkBxSelectAll_MouseLeave);
            this.linkClearRemovedList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkClearRemovedList_LinkClicked);
            this.linkClearRemovedList.Click += new System.EventHandler(this.LinkClearRemovedList_Click);
            this.linkClearRemovedList.MouseEnter += new System.EventHandler(this.ChkBxSelectAll_MouseEnter);
            // 
            // splitterRight
            // 
            this.splitterRight.BackColor = System.Drawing.Color.Gray;
            this.splitterRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterRight.Location = new System.Drawing.Point(679, 74);
            this.splitterRight.Name = "splitterRight";
            this.splitterRight.Size = new System.Drawing.Size(4, 471);
            this.splitterRight.TabIndex = 8;
            this.splitterRight.TabStop = false;
            // 
            // panelCenterTop
            // 
            this.panelCenterTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelCenterTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCenterTop.Controls.Add(this.treeViewMain);
            this.panelCenterTop.Controls.Add(this.labelItemsTitle);
            this.panelCenterTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCenterTop.Location = new System.Drawing.Point(204, 74);
            this.panelCenterTop.MinimumSize = new System.Drawing.Size(2, 75);
            this.panelCenterTop.Name = "panelCenterTop";
            this.panelCenterTop.Padding = new System.Windows.Forms.Padding(5);
            this.panelCenterTop.Size = new System.Drawing.Size(475, 281);
            this.panelCenterTop.TabIndex = 5;
            // 
            // labelItemsTitle
            // 
            this.labelItemsTitle.BackColor = System.Drawing.Color.Gainsboro;
            this.labelItemsTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelItemsTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelItemsTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItemsTitle.Location = new System.Drawing.Point(5, 5);
            this.labelItemsTitle.Margin = new System.Windows.Forms.Padding(3);
            this.labelItemsTitle.Name = "labelItemsTitle";
            this.labelItemsTitle.Size = new System.Drawing.Size(463, 25);
            this.labelItemsTitle.TabIndex = 0;
            this.labelItemsTitle.Text = "Items";
            this.labelItemsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelItemsTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.LabelHeaders_Paint);
            // 
            // panelCenterBottom
            // 
            this.panelCenterBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelCenterBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCenterBottom.Controls.Add(this.lstBxLocations);
            this.panelCenterBottom.Controls.Add(this.labelFullPathTitle);
            this.panelCenterBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenterBottom.Location = new System.Drawing.Point(204, 359);
            this.panelCenterBottom.MinimumSize = new System.Drawing.Size(2, 25);
            this.panelCenterBottom.Name = "panelCenterBottom";
            this.panelCenterBottom.Padding = new System.Windows.Forms.Padding(5);
            this.panelCenterBottom.Size = new System.Drawing.Size(475, 186);
            this.panelCenterBottom.TabIndex = 6;
            // 
            // labelFullPathTitle
            // 
            this.labelFullPathTitle.BackColor = System.Drawing.Color.Gainsboro;
            this.labelFullPathTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelFullPathTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFullPathTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFullPathTitle.Location = new System.Drawing.Point(5, 5);
            this.labelFullPathTitle.Margin = new System.Windows.Forms.Padding(3);
            this.labelFullPathTitle.Name = "labelFullPathTitle";
            this.labelFullPathTitle.Size = new System.Drawing.Size(463, 25);
            this.labelFullPathTitle.TabIndex = 0;
            this.labelFullPathTitle.Text = "Full Paths";
            this.labelFullPathTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelFullPathTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.LabelHeaders_Paint);
            // 
            // splitterHorizonatal
            // 
            this.splitterHorizonatal.BackColor = System.Drawing.Color.Gray;
            this.splitterHorizonatal.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterHorizonatal.Location = new System.Drawing.Point(204, 355);
            this.splitterHorizonatal.Name = "splitterHorizonatal";
            this.splitterHorizonatal.Size = new System.Drawing.Size(475, 4);
            this.splitterHorizonatal.TabIndex = 7;
            this.splitterHorizonatal.TabStop = false;
            // 
            // notifyIconMain
            // 
            this.notifyIconMain.BalloonTipText = "Cleaner Message";
            this.notifyIconMain.BalloonTipTitle = "Cleaner";
            this.notifyIconMain.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconMain.Icon")));
            this.notifyIconMain.Visible = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(893, 567);
            this.Controls.Add(this.panelCenterBottom);
            this.Controls.Add(this.splitterHorizonatal);
            this.Controls.Add(this.panelCenterTop);
            this.Controls.Add(this.splitterRight);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.splitterLeft);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStripEdits);
            this.Controls.Add(this.toolStripSystem);
            this.Controls.Add(this.menuStripMain);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::Cleaner.Handler.Properties.Settings.Default, "formLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = global::Cleaner.Handler.Properties.Settings.Default.formLocation;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MainForm";
            this.Text = "File System Cleaner ";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripEdits.ResumeLayout(false);
            this.toolStripEdits.PerformLayout();
            this.toolStripSystem.ResumeLayout(false);
            this.toolStripSystem.PerformLayout();
            this.contextListBox.ResumeLayout(false);
            this.contextTreeView.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelCenterTop.ResumeLayout(false);
            this.panelCenterBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
