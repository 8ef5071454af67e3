/*
 * Builds a clipboard page in two parts. The fixed left panel holds the Clear Clipboard link, and
 * its background follows the MenuSubsBackground setting through a data binding. A status label
 * fills the right side. A click on the link goes through ClearClipboard, which hands the
 * ConfirmDeletes setting to CleaningOptimization.ClearClipboard and rewrites the label only when
 * that call returns true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cleaner.Handler.Properties;
using Cleaner.Handler.Systems;

namespace Cleaner.Handler
{
    /// <summary>
    /// Clipboard page, shown inside the main form's content panel.
    /// </summary>
    internal sealed class ClipboardOptionMenu : Form
    {
        public ClipboardOptionMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the clipboard, asking first when ConfirmDeletes is on, and shows the outcome.
        /// </summary>
        internal void ClearClipboard()
        {
            // On a false result the label keeps whatever it showed before, "Ready" or an earlier
            // success text.
            if (CleaningOptimization.ClearClipboard(Settings.Default.ConfirmDeletes))
            {
                this.labelStatus.Text = Resources.ClipCleared;
            }
        }

        private void ClearClipboard_Click(object sender, EventArgs e)
        {
            this.ClearClipboard();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // dispose runs.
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
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.linkClearClipboard = new System.Windows.Forms.LinkLabel();
            this.labelStatus = new System.Windows.Forms.Label();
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
            this.splitContainerMain.Panel1.Controls.Add(this.linkClearClipboard);
            this.splitContainerMain.Panel1.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Cleaner.Handler.Properties.Settings.Default, "MenuSubsBackground", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.labelStatus);
            this.splitContainerMain.Size = new System.Drawing.Size(649, 358);
            this.splitContainerMain.SplitterDistance = 165;
            this.splitContainerMain.TabIndex = 6;
            // 
            // linkClearClipboard
            // 
            this.linkClearClipboard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkClearClipboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkClearClipboard.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkClearClipboard.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkClearClipboard.ForeColor = System.Drawing.Color.Beige;
            this.linkClearClipboard.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkClearClipboard.LinkColor = System.Drawing.Color.Beige;
            this.linkClearClipboard.Location = new System.Drawing.Point(0, 0);
            this.linkClearClipboard.Name = "linkClearClipboard";
            this.linkClearClipboard.Size = new System.Drawing.Size(165, 35);
            this.linkClearClipboard.TabIndex = 8;
            this.linkClearClipboard.TabStop = true;
            this.linkClearClipboard.Text = "&Clear Clipboard";
            this.linkClearClipboard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkClearClipboard.VisitedLinkColor = System.Drawing.Color.Beige;
            this.linkClearClipboard.Click += new System.EventHandler(this.ClearClipboard_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.ForeColor = System.Drawing.Color.Beige;
            this.labelStatus.Location = new System.Drawing.Point(0, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(480, 358);
            this.labelStatus.TabIndex = 3;
            this.labelStatus.Text = "Ready";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ClipboardOptionMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(653, 362);
            this.Controls.Add(this.splitContainerMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ClipboardOptionMenu";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Clipboard";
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
        private LinkLabel linkClearClipboard;
        private Label labelStatus;
    }
}
