/*
 * Shows the cleaning statistics held by the hosting MainFormElement as lines in a list box, and
 * can save those lines to a text file. The Refresh link calls RefreshStats, which clears the list
 * and rebuilds it from the parent form's size list, session size and counters. The Save link
 * writes whatever the list box currently holds, so saving before any refresh writes nothing. Both
 * links share hover handlers that switch their link colour on mouse enter and restore Beige on
 * leave.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace Cleaner.Handler.Forms
{
    internal sealed class StatisticsOption : Form
    {
        /// <summary>
        /// InitState runs after InitializeComponent, so its Transparent back colour replaces the
        /// dark grey the designer sets.
        /// </summary>
        public StatisticsOption()
        {
            InitializeComponent();
            InitState();
        }

        private void InitState()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // UserPaint and SupportsTransparentBackColor must both be on before the Transparent
            // assignment below, because WinForms throws ArgumentException when a control that does
            // not support it is given a transparent back colour.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = System.Drawing.Color.Transparent;
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            this.RefreshStats();
        }

        private void SaveToText_Click(object sender, EventArgs e)
        {
            // Nothing is offered for saving while the list is empty, which is its state until
            // RefreshStats has filled it.
            if (this.listBoxContent.Items.Count > 0)
            {
                SaveFileDialog saveToText = new SaveFileDialog();
                // The dialog starts in the user's documents folder with a default file name, and
                // the filter text comes from StaticString.
                saveToText.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveToText.Filter = StaticString.TextFileFilter;
                saveToText.FileName = "CleanerStatistics.txt";

                if (saveToText.ShowDialog() == DialogResult.OK)
                {
                    StringBuilder builderText = new StringBuilder();
                    // Each list item becomes one line, in list order, ended by the newline from
                    // AppendLine.
                    for (int i = 0; i < this.listBoxContent.Items.Count; i++)
                    {
                        builderText.Append(this.listBoxContent.Items[i]).AppendLine();
                    }

                    // The using block disposes the stream even when the write throws or the method
                    // returns early.
                    using (System.IO.Stream st = saveToText.OpenFile())
                    {
                        if (st == null)
                        {
                            return;
                        }

                        try
                        {
                            // ASCII encoding turns any character outside the 7-bit range, such as
                            // an accented letter in a localized resource string, into '?'.
                            var writeData = Encoding.ASCII.GetBytes(builderText.ToString());

                            st.Write(writeData, 0, writeData.Length);
                        }
                        catch
                        {
                            // A failed write reaches the error handler, which tells the user. The
                            // finally still runs first.
                            throw new CleanException(ExceptionType.General);
                        }
                        finally
                        {
                            // Release text
                            builderText.Length = 0;
                            builderText = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears both the list items and any child controls of the list box, so RefreshStats
        /// starts from an empty view.
        /// </summary>
        private void ClearPreview()
        {
            if (this.listBoxContent.Items != null)
            {
                this.listBoxContent.Items.Clear();
            }

            if (this.listBoxContent.Controls != null)
            {
                this.listBoxContent.Controls.Clear();
            }
        }

        private void Link_OnEnter(object sender, EventArgs e)
        {
            // Handle link styles
            if (sender != null && sender.GetType() == typeof(LinkLabel))
            {
                // The check is an exact type match, so a class derived from LinkLabel would not
                // get the hover colour.
                LinkLabel link = (LinkLabel)sender;
                try
                {
                    link.LinkColor = System.Drawing.Color.FromArgb(0, 135, 176);
                }
                catch (ArgumentException)
                {
                    link.LinkColor = System.Drawing.Color.Beige;
                }
            }
        }

        private void Link_OnLeave(object sender, EventArgs e)
        {
            // Handle link styles
            if (sender != null && sender.GetType() == typeof(System.Windows.Forms.LinkLabel))
            {
                var link = (LinkLabel)sender;

                // Beige is the link colour the designer gives both links, so leaving restores the
                // resting look.
                link.LinkColor = System.Drawing.Color.Beige;
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch: a cache section with one line per entry of
        /// AllCleanSizeList, then the session total, a registry section and the clean counters. It
        /// changes nothing when the form has no parent form, when that parent is not exactly a
        /// MainFormElement, or when its size list is null, so in those cases the previous contents
        /// stay.
        /// </summary>
        internal void RefreshStats()
        {
            if (this.ParentForm == null)
            {
                return;
            }

            if (this.ParentForm.GetType() == typeof(MainFormElement))
            {
                var mainClean = (MainFormElement)this.ParentForm;

                if (mainClean == null)
                {
                    return;
                }

                if (mainClean.AllCleanSizeList == null)
                {
                    return;
                }

                // Clearing happens only after all checks pass, so an early return keeps the old
                // lines.
                this.ClearPreview();

                this.listBoxContent.Items.Add(Properties.Resources.CacheResultFormat);
                var saveItemBuilder = new StringBuilder();
                // A blank spacer follows the header only when there is at least one entry.
                if (mainClean.AllCleanSizeList.Count > 0)
                {
                    this.listBoxContent.Items.Add(StaticString.SpaceString);
                }
                foreach (uint key in mainClean.AllCleanSizeList.Keys)
                {
                    // Each line reads: the PerClean text, the key, the MemoryFree text with its
                    // colon replaced by a space, the scaled size and a unit label.
                    saveItemBuilder.Append(Properties.Resources.PerClean).Append(StaticString.SpaceString);
                    saveItemBuilder.Append(key).Append(StaticString.SpaceString);
                    saveItemBuilder.Append(Properties.Resources.MemoryFree.Replace(':', ' '));
                    // Values under 1,000,000 bytes are shown in KB and larger ones in MB, so 2500000
                    // prints as "2.50" followed by the MB text in an en-US culture.
                    saveItemBuilder.AppendFormat(StaticString.NFormatZero, mainClean.AllCleanSizeList[key] / (mainClean.AllCleanSizeList[key] >= 1000000UL ? 1000000d : 1000d));
                    // The first and last branches both append the KB label, so every value under
                    // 1,000,000 is labelled KB; for example, 250000 is divided by 1000 to 250 and
                    // gets KB.
                    if (mainClean.AllCleanSizeList[key] < 100000UL)
                    {
                        saveItemBuilder.Append(StaticString.SpaceString).Append(Properties.Resources.KBText);
                    }
                    else if (mainClean.AllCleanSizeList[key] >= 1000000UL)
                    {
                        saveItemBuilder.Append(StaticString.SpaceString).Append(Properties.Resources.MBText);
                    }
                    else
                    {
                        saveItemBuilder.Append(StaticString.SpaceString).Append(Properties.Resources.KBText);
                    }

                    this.listBoxContent.Items.Add(saveItemBuilder.ToString());
                    // Resetting the length reuses the builder, so each entry starts empty.
                    saveItemBuilder.Length = 0;
                }
                this.listBoxContent.Items.Add(StaticString.SpaceString);
                saveItemBuilder = null;
                {
                    // The session total uses the same 1,000,000 switch, so 1500 bytes becomes 1.5
                    // with KB and 3,000,000 becomes 3 with MB, formatted through StaticString.N
                    // and StaticString.CultureUse.
                    string counter = mainClean.CacheSessionSize >= 1000000UL ? Properties.Resources.MBText : Properties.Resources.KBText;
                    this.listBoxContent.Items.Add(Properties.Resources.MemoryFree +
                        (mainClean.CacheSessionSize / (mainClean.CacheSessionSize >= 1000000UL ? 1000000d : 1000d)).ToString(StaticString.N, StaticString.CultureUse) + StaticString.SpaceString + counter);
                    this.listBoxContent.Items.Add(StaticString.SpaceString);
                    this.listBoxContent.Items.Add(Properties.Resources.RegResultFormat);
                    this.listBoxContent.Items.Add(StaticString.SpaceString);
                    // The registry and counter lines append their numbers directly after the
                    // resource text, and only the removed-items line puts a space between them.
                    this.listBoxContent.Items.Add(Properties.Resources.RegTotalItemsRemoved + StaticString.SpaceString + mainClean.RegistryTotalSessionItems);
                    this.listBoxContent.Items.Add(StaticString.SpaceString);
                    this.listBoxContent.Items.Add(Properties.Resources.CountsResultFormat);
                    this.listBoxContent.Items.Add(StaticString.SpaceString);
                    this.listBoxContent.Items.Add(Properties.Resources.StatCacheCleanCount + mainClean.CacheCleanCount);
                    this.listBoxContent.Items.Add(Properties.Resources.StatRegCleanCount + mainClean.RegistryDeleteCount);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatisticsOption));
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.linkSaveText = new System.Windows.Forms.LinkLabel();
            this.linkPreview = new System.Windows.Forms.LinkLabel();
            this.listBoxContent = new System.Windows.Forms.ListBox();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(2, 2);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.BackColor = global::Cleaner.Handler.Properties.Settings.Default.MenuSubsBackground;
            this.splitContainerMain.Panel1.Controls.Add(this.linkSaveText);
            this.splitContainerMain.Panel1.Controls.Add(this.linkPreview);
            this.splitContainerMain.Panel1.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Cleaner.Handler.Properties.Settings.Default, "MenuSubsBackground", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.listBoxContent);
            this.splitContainerMain.Size = new System.Drawing.Size(649, 358);
            this.splitContainerMain.SplitterDistance = 165;
            this.splitContainerMain.TabIndex = 6;
            // 
            // linkSaveText
            // 
            this.linkSaveText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkSaveText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkSaveText.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkSaveText.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkSaveText.ForeColor = System.Drawing.Color.Beige;
            this.linkSaveText.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkSaveText.LinkColor = System.Drawing.Color.Beige;
            this.linkSaveText.Location = new System.Drawing.Point(0, 35);
            this.linkSaveText.Name = "linkSaveText";
            this.linkSaveText.Size = new System.Drawing.Size(165, 35);
            this.linkSaveText.TabIndex = 9;
            this.linkSaveText.TabStop = true;
            this.linkSaveText.Text = "Save To Text File";
            this.linkSaveText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkSaveText.VisitedLinkColor = System.Drawing.Color.Beige;
            this.linkSaveText.MouseLeave += new System.EventHandler(this.Link_OnLeave);
            this.linkSaveText.Click += new System.EventHandler(this.SaveToText_Click);
            this.linkSaveText.MouseEnter += new System.EventHandler(this.Link_OnEnter);
            // 
            // linkPreview
            // 
            this.linkPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkPreview.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkPreview.ForeColor = System.Drawing.Color.Beige;
            this.linkPreview.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkPreview.LinkColor = System.Drawing.Color.Beige;
            this.linkPreview.Location = new System.Drawing.Point(0, 0);
            this.linkPreview.Name = "linkPreview";
            this.linkPreview.Size = new System.Drawing.Size(165, 35);
            this.linkPreview.TabIndex = 8;
            this.linkPreview.TabStop = true;
            this.linkPreview.Text = "&Refresh";
            this.linkPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkPreview.VisitedLinkColor = System.Drawing.Color.Beige;
            this.linkPreview.MouseLeave += new System.EventHandler(this.Link_OnLeave);
            this.linkPreview.Click += new System.EventHandler(this.Refresh_Click);
            this.linkPreview.MouseEnter += new System.EventHandler(this.Link_OnEnter);
            // 
            // listBoxContent
            // 
            this.listBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxContent.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxContent.FormattingEnabled = true;
            this.listBoxContent.ItemHeight = 17;
            this.listBoxContent.Location = new System.Drawing.Point(0, 0);
            this.listBoxContent.Margin = new System.Windows.Forms.Padding(0);
            this.listBoxContent.Name = "listBoxContent";
            this.listBoxContent.Size = new System.Drawing.Size(480, 344);
            this.listBoxContent.TabIndex = 3;
            // 
            // StatisticsOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(653, 362);
            this.Controls.Add(this.splitContainerMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StatisticsOption";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Clipboard Contents";
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private SplitContainer splitContainerMain;
        /// <summary>
        /// listBoxContent is both the display and the only source of the text that SaveToText_Click
        /// writes.
        /// </summary>
        private ListBox listBoxContent;
        private LinkLabel linkPreview;
        private LinkLabel linkSaveText;
    }
}
