/*
 * Provides a panel of launch links for system tools, a list of the machine's drives, and a status
 * list that stays hidden until the first message arrives. Clicks on the Clean Manager, Defrag and
 * Restore links all go to QuickLink_Clicked, which picks a handler by the control's Name; the IE,
 * System Config and DNS links are wired to their own handlers. Each tool method calls
 * CleaningOptimization, reports success or failure through NotifyParent, and turns any exception
 * into a CleanException. The drive list is rebuilt from CleaningOptimization when the control
 * loads.
 */
using System;
using System.Windows.Forms;
using Cleaner.Handler.Properties;

using System.Collections.Generic;
using Cleaner.Handler.Systems;
using System.Text;
using System.Globalization;
using System.Security;

namespace Cleaner.Handler.Forms
{
    internal sealed class DefaultStartOptions : UserControl
    {
        private System.ComponentModel.IContainer components;
        private LinkLabel linkStartButton;
        private ListView listViewDrives;
        private Panel panelQuickLinks;
        private LinkLabel linkRestore;
        private LinkLabel linkDefrag;
        private LinkLabel linkOptionsIE;
        private LinkLabel linkConfig;
        private LinkLabel linkFlushDns;
        private Splitter splitterLeft;
        private ImageList imageListDefault;
        private ListView listViewLaunch;
        private ColumnHeader columnHeader1;
        private Splitter splitterHBar;
        /// <summary>
        /// Shared by every instance and created on first use in LoadDisks; a new NumberFormatInfo
        /// carries invariant formatting rather than the user's culture.
        /// </summary>
        private static NumberFormatInfo _numberFormat;

        #region "Component Designer generated code"

        /// <summary>
        /// The components container owns imageListDefault, because the list was built with that
        /// container, so disposing the container also releases the images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultStartOptions));
            linkStartButton = new LinkLabel();
            listViewDrives = new ListView();
            imageListDefault = new ImageList(components);
            panelQuickLinks = new Panel();
            linkFlushDns = new LinkLabel();
            linkConfig = new LinkLabel();
            linkOptionsIE = new LinkLabel();
            linkDefrag = new LinkLabel();
            linkRestore = new LinkLabel();
            splitterLeft = new Splitter();
            listViewLaunch = new ListView();
            columnHeader1 = new ColumnHeader();
            splitterHBar = new Splitter();
            panelQuickLinks.SuspendLayout();
            SuspendLayout();
            // 
            // linkStartButton
            // 
            linkStartButton.BorderStyle = BorderStyle.FixedSingle;
            linkStartButton.Dock = DockStyle.Top;
            linkStartButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            linkStartButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            linkStartButton.LinkBehavior = LinkBehavior.HoverUnderline;
            linkStartButton.LinkColor = System.Drawing.Color.Beige;
            linkStartButton.Location = new System.Drawing.Point(3, 3);
            linkStartButton.Name = "linkStartButton";
            linkStartButton.Size = new System.Drawing.Size(164, 35);
            linkStartButton.TabIndex = 0;
            linkStartButton.TabStop = true;
            linkStartButton.Text = "Launch Clean &Manager";
            linkStartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            linkStartButton.VisitedLinkColor = System.Drawing.Color.Beige;
            linkStartButton.MouseLeave += new EventHandler(Link_OnLeave);
            linkStartButton.Click += new EventHandler(QuickLink_Clicked);
            linkStartButton.MouseEnter += new EventHandler(Link_OnEnter);
            // 
            // listViewDrives
            // 
            listViewDrives.Alignment = ListViewAlignment.Default;
            listViewDrives.BackColor = System.Drawing.Color.White;
            listViewDrives.Dock = DockStyle.Fill;
            listViewDrives.Font = new System.Drawing.Font("Segoe UI", 10F);
            listViewDrives.FullRowSelect = true;
            listViewDrives.GridLines = true;
            listViewDrives.LargeImageList = imageListDefault;
            listViewDrives.Location = new System.Drawing.Point(173, 0);
            listViewDrives.Margin = new Padding(1);
            listViewDrives.MultiSelect = false;
            listViewDrives.Name = "listViewDrives";
            listViewDrives.Size = new System.Drawing.Size(327, 230);
            listViewDrives.SmallImageList = imageListDefault;
            listViewDrives.Sorting = System.Windows.Forms.SortOrder.Ascending;
            listViewDrives.StateImageList = imageListDefault;
            listViewDrives.TabIndex = 1;
            listViewDrives.TabStop = false;
            listViewDrives.TileSize = new System.Drawing.Size(48, 48);
            listViewDrives.UseCompatibleStateImageBehavior = false;
            listViewDrives.View = View.SmallIcon;
            // 
            // imageListDefault
            // 
            imageListDefault.ImageStream = (ImageListStreamer)resources.GetObject("imageListDefault.ImageStream");
            imageListDefault.TransparentColor = System.Drawing.Color.White;
            imageListDefault.Images.SetKeyName(0, "EmptyDrive.png");
            imageListDefault.Images.SetKeyName(1, "Computer.png");
            // 
            // panelQuickLinks
            // 
            panelQuickLinks.BackColor = Cleaner.Handler.Properties.Settings.Default.MenuSubsBackground;
            panelQuickLinks.Controls.Add(linkFlushDns);
            panelQuickLinks.Controls.Add(linkConfig);
            panelQuickLinks.Controls.Add(linkOptionsIE);
            panelQuickLinks.Controls.Add(linkDefrag);
            panelQuickLinks.Controls.Add(linkRestore);
            panelQuickLinks.Controls.Add(linkStartButton);
            panelQuickLinks.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Cleaner.Handler.Properties.Settings.Default, "MenuSubsBackground", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            panelQuickLinks.Dock = DockStyle.Left;
            panelQuickLinks.Location = new System.Drawing.Point(0, 0);
            panelQuickLinks.Name = "panelQuickLinks";
            panelQuickLinks.Padding = new Padding(3);
            panelQuickLinks.Size = new System.Drawing.Size(170, 335);
            panelQuickLinks.TabIndex = 0;
            // 
            // linkFlushDns
            // 
            linkFlushDns.BorderStyle = BorderStyle.FixedSingle;
            linkFlushDns.Dock = DockStyle.Top;
            linkFlushDns.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            linkFlushDns.LinkBehavior = LinkBehavior.HoverUnderline;
            linkFlushDns.LinkColor = System.Drawing.Color.Beige;
            linkFlushDns.Location = new System.Drawing.Point(3, 178);
            linkFlushDns.Name = "linkFlushDns";
            linkFlushDns.Size = new System.Drawing.Size(164, 35);
            linkFlushDns.TabIndex = 5;
            linkFlushDns.TabStop = true;
            linkFlushDns.Text = "Flush Network &Dns";
            linkFlushDns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            linkFlushDns.VisitedLinkColor = System.Drawing.Color.Beige;
            linkFlushDns.Click += new EventHandler(FlushDns_Click);
            // 
            // linkConfig
            // 
            linkConfig.BorderStyle = BorderStyle.FixedSingle;
            linkConfig.Dock = DockStyle.Top;
            linkConfig.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            linkConfig.LinkBehavior = LinkBehavior.HoverUnderline;
            linkConfig.LinkColor = System.Drawing.Color.Beige;
            linkConfig.Location = new System.Drawing.Point(3, 143);
            linkConfig.Name = "linkConfig";
            linkConfig.Size = new System.Drawing.Size(164, 35);
            linkConfig.TabIndex = 4;
            linkConfig.TabStop = true;
            linkConfig.Text = "Launch &System Config";
            linkConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            linkConfig.VisitedLinkColor = System.Drawing.Color.Beige;
            linkConfig.MouseLeave += new EventHandler(Link_OnLeave);
            linkConfig.Click += new EventHandler(SystemConfig_Click);
            linkConfig.MouseEnter += new EventHandler(Link_OnEnter);
            // 
            // linkOptionsIE
            // 
            linkOptionsIE.BorderStyle = BorderStyle.FixedSingle;
            linkOptionsIE.Dock = DockStyle.Top;
            linkOptionsIE.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            linkOptionsIE.LinkBehavior = LinkBehavior.HoverUnderline;
            linkOptionsIE.LinkColor = System.Drawing.Color.Beige;
            linkOptionsIE.Location = new System.Drawing.Point(3, 108);
            linkOptionsIE.Name = "linkOptionsIE";
            linkOptionsIE.Size = new System.Drawing.Size(164, 35);
            linkOptionsIE.TabIndex = 3;
            linkOptionsIE.TabStop = true;
            linkOptionsIE.Text = "Launch &IE Settings";
            linkOptionsIE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            linkOptionsIE.VisitedLinkColor = System.Drawing.Color.Beige;
            linkOptionsIE.MouseLeave += new EventHandler(Link_OnLeave);
            linkOptionsIE.LinkClicked += new LinkLabelLinkClickedEventHandler(OpenIEOptions_Click);
            linkOptionsIE.MouseEnter += new EventHandler(Link_OnEnter);
            // 
            // linkDefrag
            // 
            linkDefrag.BorderStyle = BorderStyle.FixedSingle;
            linkDefrag.Dock = DockStyle.Top;
            linkDefrag.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            linkDefrag.LinkBehavior = LinkBehavior.HoverUnderline;
            linkDefrag.LinkColor = System.Drawing.Color.Beige;
            linkDefrag.Location = new System.Drawing.Point(3, 73);
            linkDefrag.Name = "linkDefrag";
            linkDefrag.Size = new System.Drawing.Size(164, 35);
            linkDefrag.TabIndex = 2;
            linkDefrag.TabStop = true;
            linkDefrag.Text = "Launch &Defrag";
            linkDefrag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            linkDefrag.VisitedLinkColor = System.Drawing.Color.Beige;
            linkDefrag.MouseLeave += new EventHandler(Link_OnLeave);
            linkDefrag.Click += new EventHandler(QuickLink_Clicked);
            linkDefrag.MouseEnter += new EventHandler(Link_OnEnter);
            // 
            // linkRestore
            // 
            linkRestore.BorderStyle = BorderStyle.FixedSingle;
            linkRestore.Dock = DockStyle.Top;
            linkRestore.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            linkRestore.LinkBehavior = LinkBehavior.HoverUnderline;
            linkRestore.LinkColor = System.Drawing.Color.Beige;
            linkRestore.Location = new System.Drawing.Point(3, 38);
            linkRestore.Name = "linkRestore";
            linkRestore.Size = new System.Drawing.Size(164, 35);
            linkRestore.TabIndex = 1;
            linkRestore.TabStop = true;
            linkRestore.Text = "Launch S&ystem Restore";
            linkRestore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            linkRestore.VisitedLinkColor = System.Drawing.Color.Beige;
            linkRestore.MouseLeave += new EventHandler(Link_OnLeave);
            linkRestore.Click += new EventHandler(QuickLink_Clicked);
            linkRestore.MouseEnter += new EventHandler(Link_OnEnter);
            // 
            // splitterLeft
            // 
            splitterLeft.Location = new System.Drawing.Point(170, 0);
            splitterLeft.MinSize = 170;
            splitterLeft.Name = "splitterLeft";
            splitterLeft.Size = new System.Drawing.Size(3, 335);
            splitterLeft.TabIndex = 2;
            splitterLeft.TabStop = false;
            // 
            // listViewLaunch
            // 
            listViewLaunch.Alignment = ListViewAlignment.Default;
            listViewLaunch.BackColor = System.Drawing.Color.White;
            listViewLaunch.Columns.AddRange(new ColumnHeader[] { columnHeader1 });
            listViewLaunch.Dock = DockStyle.Bottom;
            listViewLaunch.Font = new System.Drawing.Font("Segoe UI", 10F);
            listViewLaunch.FullRowSelect = true;
            listViewLaunch.HeaderStyle = ColumnHeaderStyle.None;
            listViewLaunch.LargeImageList = imageListDefault;
            listViewLaunch.Location = new System.Drawing.Point(173, 235);
            listViewLaunch.Margin = new Padding(1);
            listViewLaunch.MultiSelect = false;
            listViewLaunch.Name = "listViewLaunch";
            listViewLaunch.Size = new System.Drawing.Size(327, 100);
            listViewLaunch.SmallImageList = imageListDefault;
            listViewLaunch.Sorting = System.Windows.Forms.SortOrder.Ascending;
            listViewLaunch.StateImageList = imageListDefault;
            listViewLaunch.TabIndex = 3;
            listViewLaunch.TileSize = new System.Drawing.Size(40, 40);
            listViewLaunch.UseCompatibleStateImageBehavior = false;
            listViewLaunch.View = View.Details;
            listViewLaunch.Visible = false;
            //
            // columnHeader1
            //
            columnHeader1.Width = 316;
            //
            // splitterHBar
            //
            splitterHBar.BackColor = System.Drawing.Color.Gray;
            splitterHBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            splitterHBar.Location = new System.Drawing.Point(173, 230);
            splitterHBar.Name = "splitterHBar";
            splitterHBar.Size = new System.Drawing.Size(327, 5);
            splitterHBar.TabIndex = 4;
            splitterHBar.TabStop = false;
            // 
            // DefaultStartOptions
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(listViewDrives);
            Controls.Add(splitterHBar);
            Controls.Add(listViewLaunch);
            Controls.Add(splitterLeft);
            Controls.Add(panelQuickLinks);
            ForeColor = System.Drawing.Color.White;
            Name = "DefaultStartOptions";
            Size = new System.Drawing.Size(500, 335);
            panelQuickLinks.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        public DefaultStartOptions()
        {
            // InitializeComponent must run first so that the child controls exist before InitState
            // restyles the control.
            InitializeComponent();
            InitState();
        }
        
        private void InitState()
        {
            // Painting only in WM_PAINT together with the double buffer stops the background erase
            // that causes flicker; ResizeRedraw repaints the whole control on every resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // This style must be set before the next line, because setting a transparent BackColor
            // without it throws ArgumentException.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;
        }

        private void OpenLink_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each click flips the link's visited state; when the call comes through
            // QuickLink_Clicked, this is the real first link of the clicked LinkLabel.
            if (e != null && e.Link != null)
                e.Link.Visited = !e.Link.Visited;
            StartCleanManager();
        }

        private void OpenDefrag_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e != null && e.Link != null)
                e.Link.Visited = !e.Link.Visited;
            StartDefrag();
        }

        private void OpenRestore_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e != null && e.Link != null)
                e.Link.Visited = !e.Link.Visited;
            StartSystemRestore();
        }

        private void OpenIEOptions_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e != null && e.Link != null)
                e.Link.Visited = !e.Link.Visited;
            StartIEOptions();
        }

        private void SystemConfig_Click(Object sender, EventArgs e)
        {
            StartSystemConfiguration();
        }

        private void FlushDns_Click(Object sender, EventArgs e)
        {
            FlushDnsResolver();
        }

        private void Link_OnEnter(Object sender, EventArgs e)
        {
            //Highlights the link's color when the mouse is over it.
            if (sender != null && sender.GetType() == typeof(LinkLabel))
            {
                var item = (LinkLabel)(sender);
                try
                {
                    // If the colour cannot be built, the catch falls back to the normal beige.
                    item.LinkColor = System.Drawing.Color.FromArgb(0, 135, 176);
                }
                catch (ArgumentException)
                {
                    item.LinkColor = System.Drawing.Color.Beige;
                }
            }
        }

        private void Link_OnLeave(Object sender, EventArgs e)
        {
            //Changes the link's color back to beige when the mouse leaves it.
            if (sender != null && sender.GetType() == typeof(LinkLabel))
            {
                var item = (LinkLabel) (sender);
                item.LinkColor = System.Drawing.Color.Beige;
            }
        }

        private void FlushDnsResolver()
        {            
            try
            {
                // Any exception, whatever its cause, is replaced by a Security CleanException and
                // the original is discarded; because this runs from a click handler, the new
                // exception leaves through the UI event.
                Boolean returnStatus = CleaningOptimization.FlushDns(true);
                if (returnStatus)
                {
                    NotifyParent("Dns Flush Called and started.");
                }
                else
                {
                    NotifyParent("Could not start the DNS Resolver.");
                }
            }
            catch
            {
                throw new CleanException(ExceptionType.Security);
            }
        }

        private void StartSystemRestore()
        {
            try
            {
                Boolean returnStatus = CleaningOptimization.SystemRestore();
                if (returnStatus)
                {
                    NotifyParent(Resources.SystemRestStart);
                }
                else
                {
                    NotifyParent(Resources.SystemRestFail);
                }
            }
            catch
            {
                throw new CleanException(ExceptionType.Security);
            }
        }

        private void StartCleanManager()
        {
            try
            {
                Boolean returnStatus = CleaningOptimization.CleanManagerStart();
                if (returnStatus)
                {
                    NotifyParent(Resources.CleanManagerStarted);
                }
                else
                {
                    NotifyParent(Resources.CleanerStartFail);
                }
            }
            catch
            {
                // Unlike the other launchers, this one also posts the failure message before
                // rethrowing, so the user sees it even when the call throws.
                NotifyParent(Resources.CleanerStartFail);
                throw new CleanException(ExceptionType.Security);
            }
        }

        private void StartDefrag()
        {
            try
            {
                // Posted before the call, so a run adds two status lines: this one, then success
                // or failure.
                NotifyParent(Resources.DefragStarting);
                Boolean returnStatus = CleaningOptimization.DefragStart();
                if (returnStatus)
                {
                    NotifyParent(Resources.DefragLoadSuccess);
                }
                else
                {
                    NotifyParent(Resources.DefragLoadFail);
                }
            }
            catch
            {
                throw new CleanException(ExceptionType.Security);
            }
        }

        private void StartIEOptions()
        {
            try
            {
                Boolean returnStatus = CleaningOptimization.IESettings();
                if (returnStatus)
                {
                    NotifyParent(Resources.IESettingsStarted);
                }
                else
                {
                    NotifyParent(Resources.IESettingsFailed);
                }
            }
            catch
            {
                throw new CleanException(ExceptionType.Security);
            }
        }

        private void StartSystemConfiguration()
        {
            try
            {
                Boolean returnStatus = CleaningOptimization.SystemConfigLaunch();
                if (returnStatus)
                {
                    NotifyParent(Resources.SystemConfigStarted);
                }
                else
                {
                    NotifyParent(Resources.SystemConfigFail);
                }
            }
            catch
            {
                throw new CleanException(ExceptionType.Security);
            }
        }

        private void NotifyParent(String message)
        {
            // A null message becomes empty so that Insert always gets a string.
            if(String.IsNullOrEmpty(message))
                message = string.Empty;
            try
            {
                listViewLaunch.BeginUpdate();
                // The first message makes the hidden status list visible; after that the list
                // stays shown.
                listViewLaunch.Visible = true;
                // Image index 1 is the "Computer.png" entry in imageListDefault.
                listViewLaunch.Items.Insert(0, message, 1);
            }
            catch (ArgumentException)
            {
                // An insert that fails is silently dropped, but the finally block still runs
                // EndUpdate so that BeginUpdate stays balanced.
                return;
            }
            catch (IndexOutOfRangeException)
            {
                return;
            }
            finally
            {
                listViewLaunch.EndUpdate();
            }            
        }

        /// <summary>
        /// Clears the drive list and refills it. An IOException is rethrown as a FileDisk
        /// CleanException and a SecurityException as a Security CleanException; any other exception
        /// passes through unchanged. The list is refreshed in every case.
        /// </summary>
        private void LoadDisks()
        {
            try
            {
                if(_numberFormat == null)
                    _numberFormat = new NumberFormatInfo();
                // Passing true is simply forwarded; what it selects is decided inside
                // CleaningOptimization.
                List<DiskState> drives = CleaningOptimization.DriveNamesForMachine(true);
                listViewDrives.Items.Clear();
                ListViewItem driveItem = null;
                // This literal is added after each number as written and is not used to scale it.
                const String format = " MB";
                var sb = new StringBuilder();
                foreach (var drive in drives)
                {
                    // Emptying the builder lets one builder serve every drive without carrying
                    // over the previous drive's text.
                    sb.Length = 0;
                    // The three subitems hold the letter, size and free space, but the Text set
                    // below replaces subitem 0, and the SmallIcon view shows only that text.
                    driveItem = new ListViewItem(new String[] {
                                                                drive.Letter, 
                                                                drive.ActualDriveSize.ToString(StaticString.N, _numberFormat), 
                                                                drive.AvailableFreeSpace.ToString(StaticString.N, _numberFormat) 
                                                              });
                    // This gives three lines, for example "C:", " Free Space: <n> MB" and " Size:
                    // <n> MB", with both numbers in the StaticString.N format.
                    sb.Append(drive.Letter).Append(Environment.NewLine);
                    sb.Append(" Free Space: ").Append(drive.AvailableFreeSpace.ToString(StaticString.N, _numberFormat)).Append(format).Append(Environment.NewLine);
                    sb.Append(" Size: ").Append(drive.ActualDriveSize.ToString(StaticString.N, _numberFormat)).Append(format);
                    driveItem.Text = sb.ToString();
                    // Index 0 is the "EmptyDrive.png" image, used for every drive.
                    driveItem.ImageIndex = 0;
                    driveItem.UseItemStyleForSubItems = true;

                    listViewDrives.Items.Add(driveItem);
                }
            }
			catch (System.IO.IOException)
			{
				throw new CleanException(ExceptionType.FileDisk);
			}
			catch (SecurityException)
			{
				throw new CleanException(ExceptionType.Security);
			}
            finally
            {
                listViewDrives.Refresh();
            }
        }

        #region "LoadControl"

        /// <summary>
        /// Drives are loaded here rather than in the constructor so that the list is filled once
        /// the control is actually loaded; an exception from LoadDisks leaves OnLoad.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadDisks();
        }

        #endregion

        /// <summary>
        /// Sends a Click to the matching Open handler by comparing the sender's Name with each
        /// link's Name. The handler gets a synthetic event that wraps the control's first Link and
        /// has this control as the sender.
        /// </summary>
        private void QuickLink_Clicked(object sender, EventArgs e)
        {
            if (sender == null)
                return;
            if (sender.GetType() == typeof(LinkLabel))
            {
                try
                {
                    var ctrl = ((LinkLabel) sender);
                    var link = ctrl.Links != null ? ctrl.Links[0] : new LinkLabel.Link();
                    String name = ctrl.Name;
                    // A control with no name matches no branch, so it returns early.
                    if (String.IsNullOrEmpty(name))
                        return;
                    // CompareTo returning 0 means the names are equal; a name that matches none of
                    // the branches does nothing.
                    if (name.CompareTo(linkDefrag.Name) == 0)
                    {
                        OpenDefrag_Clicked(this, new LinkLabelLinkClickedEventArgs(link));
                    }
                    else if (name.CompareTo(linkRestore.Name) == 0)
                    {
                        OpenRestore_Clicked(this, new LinkLabelLinkClickedEventArgs(link));
                    }
                    else if (name.CompareTo(linkStartButton.Name) == 0)
                    {
                        OpenLink_Clicked(this, new LinkLabelLinkClickedEventArgs(link));
                    }
                    else if (name.CompareTo(linkOptionsIE.Name) == 0)
                    {
                        OpenIEOptions_Click(this, new LinkLabelLinkClickedEventArgs(link));
                    }
                }
                catch (InvalidCastException)
                {
                }
                catch (NullReferenceException)
                {
                }
                catch (IndexOutOfRangeException)
                {
                }
            }
        }
    }
}
