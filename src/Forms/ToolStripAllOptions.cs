/*
 * Provides a row of five flat buttons that forward their clicks as this control's own events,
 * always passing the control itself as sender. Four events keep their handlers in private delegate
 * fields whose add and remove accessors are synchronized on the instance. StatsClick instead
 * stores its handlers in the inherited Events list under a static key. Utilities raises
 * DiskSizeClick, File Cleaner raises CacheClick, Registry raises RegistryClick, Clipboard raises
 * ClipboardClick and Statistics raises StatsClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cleaner.Handler.Forms
{
    internal sealed class ToolStripAllOptions : UserControl
    {
        /// <summary>
        /// One static key serves every instance, while each control's own Events list keeps the
        /// handlers stored under it, so lookup depends on this same object identity.
        /// </summary>
        private static readonly object _statsClick = new object();
        /// <summary>
        /// Null while no handler is attached; the click methods below check for that before
        /// invoking.
        /// </summary>
        private System.EventHandler _clipboardClick;
        private System.EventHandler _registryClick;
        private System.EventHandler _cacheClick;
        private System.EventHandler _diskSizeClick;

        #region Events

        /// <summary>
        /// This event handler is raised when a clipboard
        /// option is clicked by the user
        /// </summary>
        [Description("Clipboard button click handler")]
        [Category("Option Events")]
        public event EventHandler ClipboardClick
        {
            // Synchronized locks on the instance for the duration of the accessor, so concurrent
            // adds and removes do not lose a combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _clipboardClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _clipboardClick -= value;
            }
        }

        [Description("Registry event handler click")]
        [Category("Option Events")]
        public event EventHandler RegistryClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _registryClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _registryClick -= value;
            }
        }

        [Description("Cache event handler click")]
        [Category("Option Events")]
        public event EventHandler CacheClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _cacheClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _cacheClick -= value;
            }
        }

        [Description("Disk size event handler click")]
        [Category("Option Events")]
        public event EventHandler DiskSizeClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _diskSizeClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _diskSizeClick -= value;
            }
        }

        [Description("Statistics button click handler")]
        [Category("Option Events")]
        public event EventHandler StatsClick
        {
            // AddHandler combines with any handler already stored under the key, and RemoveHandler
            // drops one matching handler.
            add { this.Events.AddHandler(_statsClick, value); }
            remove { this.Events.RemoveHandler(_statsClick, value); }
        }


        #endregion

        public ToolStripAllOptions()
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
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Raised with this control as sender rather than the inner button, so subscribers see the
        /// options strip.
        /// </summary>
        private void DiskSize_Click(object sender, System.EventArgs e)
        {
            if (_diskSizeClick != null)
            {
                _diskSizeClick(this, e);
            }
        }
        private void Cache_Click(object sender, System.EventArgs e)
        {
            if (_cacheClick != null)
            {
                _cacheClick(this, e);
            }
        }
        private void Registry_Click(object sender, System.EventArgs e)
        {
            if (_registryClick != null)
            {
                _registryClick(this, e);
            }
        }
        private void Clipboard_Click(object sender, EventArgs e)
        {
            if (_clipboardClick != null)
            {
                _clipboardClick(this, e);
            }
        }

        /// <summary>
        /// Wired to the BackColorChanged events of the Utilities, File Cleaner, Registry and
        /// Clipboard buttons but not Statistics, so only those four pick up the setting's colour as
        /// their hover colour.
        /// </summary>
        private void Buttons_BackgroundColorChanged(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            // Handle button styles
            if (sender.GetType() == typeof(Button))
            {
                try
                {
                    var button = (Button)sender;

                    if (button == null)
                    {
                        return;
                    }

                    // The hover colour takes the current MenuSubsBackground setting, the same
                    // value the statistics form binds its left panel to.
                    button.FlatAppearance.MouseOverBackColor = Properties.Settings.Default.MenuSubsBackground;
                }
                catch (InvalidCastException)
                { }
                catch (NullReferenceException)
                { }
            }
        }

        private void ButtonStats_Click(object sender, EventArgs e)
        {
            // Events returns null when no handler was ever added under the key, and the as cast
            // then gives null too, which skips the call.
            var handler = this.Events[_statsClick] as EventHandler;

            if (handler != null)
            {
                // A null argument is replaced with a new EventArgs so subscribers never receive
                // null.
                if (e == null)
                {
                    e = new EventArgs();
                }
                handler(this, e);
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolStripAllOptions));
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStats = new System.Windows.Forms.Button();
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.buttonSystem = new System.Windows.Forms.Button();
            this.buttonFileCache = new System.Windows.Forms.Button();
            this.buttonRegistry = new System.Windows.Forms.Button();
            this.buttonClipboard = new System.Windows.Forms.Button();
            this.tableMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 5;
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.Controls.Add(this.buttonStats, 4, 0);
            this.tableMain.Controls.Add(this.buttonSystem, 0, 0);
            this.tableMain.Controls.Add(this.buttonFileCache, 1, 0);
            this.tableMain.Controls.Add(this.buttonRegistry, 2, 0);
            this.tableMain.Controls.Add(this.buttonClipboard, 3, 0);
            this.tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMain.Location = new System.Drawing.Point(0, 0);
            this.tableMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 1;
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.Size = new System.Drawing.Size(680, 45);
            this.tableMain.TabIndex = 1;
            // 
            // buttonStats
            // 
            this.buttonStats.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonStats.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.buttonStats.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.buttonStats.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.buttonStats.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStats.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStats.ForeColor = System.Drawing.Color.Beige;
            this.buttonStats.ImageIndex = 4;
            this.buttonStats.ImageList = this.imageListMain;
            this.buttonStats.Location = new System.Drawing.Point(547, 3);
            this.buttonStats.MaximumSize = new System.Drawing.Size(130, 40);
            this.buttonStats.Name = "buttonStats";
            this.buttonStats.Size = new System.Drawing.Size(130, 40);
            this.buttonStats.TabIndex = 6;
            this.buttonStats.Text = "&Statistics";
            this.buttonStats.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonStats.UseVisualStyleBackColor = true;
            this.buttonStats.Click += new System.EventHandler(this.ButtonStats_Click);
            // 
            // imageListMain
            // 
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.White;
            this.imageListMain.Images.SetKeyName(0, "AutoList.png");
            this.imageListMain.Images.SetKeyName(1, "clipbrd_whtbg.bmp");
            this.imageListMain.Images.SetKeyName(2, "Computer.png");
            this.imageListMain.Images.SetKeyName(3, "Folder_Open.png");
            this.imageListMain.Images.SetKeyName(4, "Statistics.png");
            // 
            // buttonSystem
            // 
            this.buttonSystem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSystem.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.buttonSystem.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.buttonSystem.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.buttonSystem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSystem.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSystem.ForeColor = System.Drawing.Color.Beige;
            this.buttonSystem.ImageIndex = 2;
            this.buttonSystem.ImageList = this.imageListMain;
            this.buttonSystem.Location = new System.Drawing.Point(3, 3);
            this.buttonSystem.Name = "buttonSystem";
            this.buttonSystem.Size = new System.Drawing.Size(130, 40);
            this.buttonSystem.TabIndex = 2;
            this.buttonSystem.Text = "&Utilities";
            this.buttonSystem.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonSystem.UseVisualStyleBackColor = true;
            this.buttonSystem.BackColorChanged += new System.EventHandler(this.Buttons_BackgroundColorChanged);
            this.buttonSystem.Click += new System.EventHandler(this.DiskSize_Click);
            // 
            // buttonFileCache
            // 
            this.buttonFileCache.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonFileCache.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonFileCache.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.buttonFileCache.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.buttonFileCache.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.buttonFileCache.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFileCache.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFileCache.ForeColor = System.Drawing.Color.Beige;
            this.buttonFileCache.ImageIndex = 3;
            this.buttonFileCache.ImageList = this.imageListMain;
            this.buttonFileCache.Location = new System.Drawing.Point(139, 3);
            this.buttonFileCache.Name = "buttonFileCache";
            this.buttonFileCache.Size = new System.Drawing.Size(130, 40);
            this.buttonFileCache.TabIndex = 3;
            this.buttonFileCache.Text = "File &Cleaner";
            this.buttonFileCache.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonFileCache.UseVisualStyleBackColor = true;
            this.buttonFileCache.BackColorChanged += new System.EventHandler(this.Buttons_BackgroundColorChanged);
            this.buttonFileCache.Click += new System.EventHandler(this.Cache_Click);
            // 
            // buttonRegistry
            // 
            this.buttonRegistry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRegistry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRegistry.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.buttonRegistry.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.buttonRegistry.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.buttonRegistry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRegistry.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRegistry.ForeColor = System.Drawing.Color.Beige;
            this.buttonRegistry.ImageIndex = 0;
            this.buttonRegistry.ImageList = this.imageListMain;
            this.buttonRegistry.Location = new System.Drawing.Point(275, 3);
            this.buttonRegistry.Name = "buttonRegistry";
            this.buttonRegistry.Size = new System.Drawing.Size(130, 40);
            this.buttonRegistry.TabIndex = 4;
            this.buttonRegistry.Text = "&Registry";
            this.buttonRegistry.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonRegistry.UseVisualStyleBackColor = true;
            this.buttonRegistry.BackColorChanged += new System.EventHandler(this.Buttons_BackgroundColorChanged);
            this.buttonRegistry.Click += new System.EventHandler(this.Registry_Click);
            // 
            // buttonClipboard
            // 
            this.buttonClipboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClipboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClipboard.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.buttonClipboard.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.buttonClipboard.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.buttonClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClipboard.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClipboard.ForeColor = System.Drawing.Color.Beige;
            this.buttonClipboard.ImageIndex = 1;
            this.buttonClipboard.ImageList = this.imageListMain;
            this.buttonClipboard.Location = new System.Drawing.Point(411, 3);
            this.buttonClipboard.Name = "buttonClipboard";
            this.buttonClipboard.Size = new System.Drawing.Size(130, 40);
            this.buttonClipboard.TabIndex = 5;
            this.buttonClipboard.Text = "Clip&board";
            this.buttonClipboard.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonClipboard.UseVisualStyleBackColor = true;
            this.buttonClipboard.BackColorChanged += new System.EventHandler(this.Buttons_BackgroundColorChanged);
            this.buttonClipboard.Click += new System.EventHandler(this.Clipboard_Click);
            // 
            // ToolStripAllOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.tableMain);
            this.Name = "ToolStripAllOptions";
            this.Size = new System.Drawing.Size(680, 45);
            this.tableMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// tableMain lays the buttons out in one row of five columns: Utilities, File Cleaner,
        /// Registry, Clipboard, then Statistics.
        /// </summary>
        private TableLayoutPanel tableMain;
        private Button buttonSystem;
        private ImageList imageListMain;
        private Button buttonFileCache;
        private Button buttonClipboard;
        private Button buttonRegistry;
        private Button buttonStats;
    }
}
