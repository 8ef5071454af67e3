using System.Windows.Forms;

namespace Cleaner.Handler.Forms
{
    internal sealed partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelTitle;
        private GroupBox groupBoxGlobal;
        private CheckBox checkBoxAlwaysConfirm;
        private Button buttonApply;
        private Button buttonOk;
        private Button buttonCancel;
        private Button buttonLoadDefault;
        private CheckBox checkBoxShowErrors;
        private GroupBox groupStartupOption;
        private RadioButton radioClearClipboard;
        private RadioButton radioRegistryStart;
        private RadioButton radioStartCache;
        private RadioButton radioNone;
        private CheckBox checkPlaySounds;
        private TabControl tabSettings;
        private TabPage tabPageAutomation;
        private TabPage tabPageAppear;
        private Panel panelButtons;
        private TableLayoutPanel tablePanelColors;
        private ComboBox comboBoxColorMenuBar;
        private ComboBox comboBoxMenuTextColor;
        private Label labelTextColor;
        private Label labelMenuBackground;
        private Label labelSubMenuTitle;
        private Label labelMenuColorTitle;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components.Dispose();

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SettingsForm ) );
            labelTitle = new Label();
            groupBoxGlobal = new GroupBox();
            checkPlaySounds = new CheckBox();
            checkBoxShowErrors = new CheckBox();
            checkBoxAlwaysConfirm = new CheckBox();
            buttonApply = new Button();
            buttonOk = new Button();
            buttonCancel = new Button();
            buttonLoadDefault = new Button();
            groupStartupOption = new GroupBox();
            radioNone = new RadioButton();
            radioClearClipboard = new RadioButton();
            radioRegistryStart = new RadioButton();
            radioStartCache = new RadioButton();
            tabSettings = new TabControl();
            tabPageAutomation = new TabPage();
            tabPageAppear = new TabPage();
            tablePanelColors = new TableLayoutPanel();
            labelTextColor = new Label();
            comboBoxMenuTextColor = new ComboBox();
            comboBoxColorMenuBar = new ComboBox();
            labelMenuBackground = new Label();
            labelSubMenuTitle = new Label();
            labelMenuColorTitle = new Label();
            panelButtons = new Panel();
            groupBoxGlobal.SuspendLayout();
            groupStartupOption.SuspendLayout();
            tabSettings.SuspendLayout();
            tabPageAutomation.SuspendLayout();
            tabPageAppear.SuspendLayout();
            tablePanelColors.SuspendLayout();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // labelTitle
            // 
            labelTitle.BackColor = System.Drawing.Color.SteelBlue;
            labelTitle.Dock = DockStyle.Top;
            labelTitle.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Bold );
            labelTitle.ForeColor = System.Drawing.Color.White;
            labelTitle.Location = new System.Drawing.Point( 0, 0 );
            labelTitle.Margin = new Padding( 0, 0, 0, 9 );
            labelTitle.Name = "labelTitle";
            labelTitle.Padding = new Padding( 2 );
            labelTitle.Size = new System.Drawing.Size( 451, 33 );
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Cleaner 4 Settings and Options";
            labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxGlobal
            // 
            groupBoxGlobal.Controls.Add( checkPlaySounds );
            groupBoxGlobal.Controls.Add( checkBoxShowErrors );
            groupBoxGlobal.Controls.Add( checkBoxAlwaysConfirm );
            groupBoxGlobal.Dock = DockStyle.Top;
            groupBoxGlobal.Location = new System.Drawing.Point( 3, 3 );
            groupBoxGlobal.Margin = new Padding( 3, 4, 3, 4 );
            groupBoxGlobal.Name = "groupBoxGlobal";
            groupBoxGlobal.Padding = new Padding( 3, 4, 3, 4 );
            groupBoxGlobal.Size = new System.Drawing.Size( 437, 126 );
            groupBoxGlobal.TabIndex = 0;
            groupBoxGlobal.TabStop = false;
            groupBoxGlobal.Text = "Global Op&tions";
            // 
            // checkPlaySounds
            // 
            checkPlaySounds.AutoSize = true;
            checkPlaySounds.Location = new System.Drawing.Point( 45, 58 );
            checkPlaySounds.Name = "checkPlaySounds";
            checkPlaySounds.Size = new System.Drawing.Size( 267, 20 );
            checkPlaySounds.TabIndex = 1;
            checkPlaySounds.Text = "&Play sound when an operation completes?";
            checkPlaySounds.UseVisualStyleBackColor = true;
            checkPlaySounds.CheckedChanged += new System.EventHandler( this.PlaySound_CheckedChanged );
            // 
            // checkBoxShowErrors
            // 
            checkBoxShowErrors.AutoSize = true;
            checkBoxShowErrors.Location = new System.Drawing.Point( 45, 93 );
            checkBoxShowErrors.Margin = new Padding( 3, 3, 3, 9 );
            checkBoxShowErrors.Name = "checkBoxShowErrors";
            checkBoxShowErrors.Size = new System.Drawing.Size( 198, 20 );
            checkBoxShowErrors.TabIndex = 2;
            checkBoxShowErrors.Text = "Show &error popup messages?";
            checkBoxShowErrors.UseVisualStyleBackColor = true;
            checkBoxShowErrors.CheckedChanged += new System.EventHandler( this.ShowErrorPopup_CheckChanged );
            // 
            // checkBoxAlwaysConfirm
            // 
            checkBoxAlwaysConfirm.AutoSize = true;
            checkBoxAlwaysConfirm.Checked = true;
            checkBoxAlwaysConfirm.CheckState = CheckState.Checked;
            checkBoxAlwaysConfirm.Location = new System.Drawing.Point( 45, 23 );
            checkBoxAlwaysConfirm.Margin = new Padding( 3, 3, 3, 9 );
            checkBoxAlwaysConfirm.Name = "checkBoxAlwaysConfirm";
            checkBoxAlwaysConfirm.Size = new System.Drawing.Size( 348, 20 );
            checkBoxAlwaysConfirm.TabIndex = 0;
            checkBoxAlwaysConfirm.Text = "Always show c&onfirmation box before 'Deleting' item(s)?";
            checkBoxAlwaysConfirm.UseVisualStyleBackColor = true;
            checkBoxAlwaysConfirm.CheckedChanged += new System.EventHandler( this.AlwaysConfirm_CheckedChange );
            // 
            // buttonApply
            // 
            buttonApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonApply.Enabled = false;
            buttonApply.Location = new System.Drawing.Point( 389, 10 );
            buttonApply.Name = "buttonApply";
            buttonApply.Size = new System.Drawing.Size( 59, 25 );
            buttonApply.TabIndex = 2;
            buttonApply.Text = "&Apply";
            buttonApply.UseVisualStyleBackColor = true;
            buttonApply.Click += new System.EventHandler( this.Apply_Click );
            // 
            // buttonOk
            // 
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOk.Location = new System.Drawing.Point( 253, 10 );
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size( 59, 25 );
            buttonOk.TabIndex = 0;
            buttonOk.Text = "&Ok";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler( this.Ok_Click );
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Location = new System.Drawing.Point( 321, 10 );
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size( 59, 25 );
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "&Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler( this.Cancel_Click );
            // 
            // buttonLoadDefault
            // 
            buttonLoadDefault.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonLoadDefault.Location = new System.Drawing.Point( 3, 10 );
            buttonLoadDefault.Name = "buttonLoadDefault";
            buttonLoadDefault.Size = new System.Drawing.Size( 170, 25 );
            buttonLoadDefault.TabIndex = 3;
            buttonLoadDefault.Text = "Load &Default Settings";
            buttonLoadDefault.UseVisualStyleBackColor = true;
            buttonLoadDefault.Click += new System.EventHandler( this.HardReset_Click );
            // 
            // groupStartupOption
            // 
            groupStartupOption.Controls.Add( radioNone );
            groupStartupOption.Controls.Add( radioClearClipboard );
            groupStartupOption.Controls.Add( radioRegistryStart );
            groupStartupOption.Controls.Add( radioStartCache );
            groupStartupOption.Dock = DockStyle.Top;
            groupStartupOption.ForeColor = System.Drawing.Color.SteelBlue;
            groupStartupOption.Location = new System.Drawing.Point( 3, 129 );
            groupStartupOption.Name = "groupStartupOption";
            groupStartupOption.Size = new System.Drawing.Size( 437, 153 );
            groupStartupOption.TabIndex = 1;
            groupStartupOption.TabStop = false;
            groupStartupOption.Text = "Run on Application Startup";
            // 
            // radioNone
            // 
            radioNone.AutoSize = true;
            radioNone.Checked = true;
            radioNone.ForeColor = System.Drawing.Color.Black;
            radioNone.Location = new System.Drawing.Point( 45, 120 );
            radioNone.Name = "radioNone";
            radioNone.Size = new System.Drawing.Size( 55, 20 );
            radioNone.TabIndex = 3;
            radioNone.TabStop = true;
            radioNone.Text = "&None";
            radioNone.UseVisualStyleBackColor = true;
            radioNone.CheckedChanged += new System.EventHandler( this.None_CheckedChanged );
            // 
            // radioClearClipboard
            // 
            radioClearClipboard.AutoSize = true;
            radioClearClipboard.ForeColor = System.Drawing.Color.Black;
            radioClearClipboard.Location = new System.Drawing.Point( 45, 94 );
            radioClearClipboard.Name = "radioClearClipboard";
            radioClearClipboard.Size = new System.Drawing.Size( 282, 20 );
            radioClearClipboard.TabIndex = 2;
            radioClearClipboard.Text = "&Clear your 'Clipboard' on application startup?";
            radioClearClipboard.UseVisualStyleBackColor = true;
            radioClearClipboard.CheckedChanged += new System.EventHandler( this.RunClipboard_CheckedChanged );
            // 
            // radioRegistryStart
            // 
            radioRegistryStart.AutoSize = true;
            radioRegistryStart.ForeColor = System.Drawing.Color.Black;
            radioRegistryStart.Location = new System.Drawing.Point( 45, 63 );
            radioRegistryStart.Name = "radioRegistryStart";
            radioRegistryStart.Size = new System.Drawing.Size( 285, 20 );
            radioRegistryStart.TabIndex = 1;
            radioRegistryStart.Text = "&Run 'Registry Cleaner' on application startup?";
            radioRegistryStart.UseVisualStyleBackColor = true;
            radioRegistryStart.CheckedChanged += new System.EventHandler( this.RunRegistryOnStart_CheckedChanged );
            // 
            // radioStartCache
            // 
            radioStartCache.AutoSize = true;
            radioStartCache.ForeColor = System.Drawing.Color.Black;
            radioStartCache.Location = new System.Drawing.Point( 45, 32 );
            radioStartCache.Name = "radioStartCache";
            radioStartCache.Size = new System.Drawing.Size( 298, 20 );
            radioStartCache.TabIndex = 0;
            radioStartCache.Text = "R&un 'Cache File Cleaner' on application startup?";
            radioStartCache.UseVisualStyleBackColor = true;
            radioStartCache.CheckedChanged += new System.EventHandler( this.RunCacheOnStart_CheckedChanged );
            // 
            // tabSettings
            // 
            tabSettings.Controls.Add( tabPageAutomation );
            tabSettings.Controls.Add( tabPageAppear );
            tabSettings.Dock = DockStyle.Fill;
            tabSettings.Location = new System.Drawing.Point( 0, 33 );
            tabSettings.Margin = new Padding( 1 );
            tabSettings.Name = "tabSettings";
            tabSettings.Padding = new System.Drawing.Point( 0, 0 );
            tabSettings.SelectedIndex = 0;
            tabSettings.Size = new System.Drawing.Size( 451, 334 );
            tabSettings.TabIndex = 1;
            tabSettings.SelectedIndexChanged += new System.EventHandler( this.Tab_SelectedIndexChanged );
            // 
            // tabPageAutomation
            // 
            tabPageAutomation.BackColor = System.Drawing.Color.White;
            tabPageAutomation.Controls.Add( groupStartupOption );
            tabPageAutomation.Controls.Add( groupBoxGlobal );
            tabPageAutomation.Location = new System.Drawing.Point( 4, 25 );
            tabPageAutomation.Name = "tabPageAutomation";
            tabPageAutomation.Padding = new Padding( 3 );
            tabPageAutomation.Size = new System.Drawing.Size( 443, 305 );
            tabPageAutomation.TabIndex = 0;
            tabPageAutomation.Text = "Automation";
            tabPageAutomation.UseVisualStyleBackColor = true;
            // 
            // tabPageAppear
            // 
            tabPageAppear.BackColor = System.Drawing.Color.White;
            tabPageAppear.Controls.Add( tablePanelColors );
            tabPageAppear.Location = new System.Drawing.Point( 4, 25 );
            tabPageAppear.Name = "tabPageAppear";
            tabPageAppear.Padding = new Padding( 3 );
            tabPageAppear.Size = new System.Drawing.Size( 443, 305 );
            tabPageAppear.TabIndex = 1;
            tabPageAppear.Text = "Appearance";
            tabPageAppear.UseVisualStyleBackColor = true;
            // 
            // tablePanelColors
            // 
            tablePanelColors.ColumnCount = 2;
            tablePanelColors.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
            tablePanelColors.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
            tablePanelColors.Controls.Add( labelTextColor, 1, 3 );
            tablePanelColors.Controls.Add( comboBoxMenuTextColor, 0, 3 );
            tablePanelColors.Controls.Add( comboBoxColorMenuBar, 0, 1 );
            tablePanelColors.Controls.Add( labelMenuBackground, 1, 1 );
            tablePanelColors.Controls.Add( labelSubMenuTitle, 0, 2 );
            tablePanelColors.Controls.Add( labelMenuColorTitle, 0, 0 );
            tablePanelColors.Dock = DockStyle.Fill;
            tablePanelColors.Location = new System.Drawing.Point( 3, 3 );
            tablePanelColors.Name = "tablePanelColors";
            tablePanelColors.RowCount = 5;
            tablePanelColors.RowStyles.Add( new RowStyle( SizeType.Absolute, 20F ) );
            tablePanelColors.RowStyles.Add( new RowStyle( SizeType.Percent, 20F ) );
            tablePanelColors.RowStyles.Add( new RowStyle( SizeType.Absolute, 20F ) );
            tablePanelColors.RowStyles.Add( new RowStyle( SizeType.Percent, 20F ) );
            tablePanelColors.RowStyles.Add( new RowStyle( SizeType.Percent, 60F ) );
            tablePanelColors.Size = new System.Drawing.Size( 437, 299 );
            tablePanelColors.TabIndex = 0;
            // 
            // labelTextColor
            // 
            labelTextColor.Dock = DockStyle.Fill;
            labelTextColor.Location = new System.Drawing.Point( 221, 91 );
            labelTextColor.Name = "labelTextColor";
            labelTextColor.Size = new System.Drawing.Size( 213, 51 );
            labelTextColor.TabIndex = 5;
            labelTextColor.Text = "Sub Menu's Color Preview";
            labelTextColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelTextColor.BackColorChanged += new System.EventHandler( this.Label_BackgroundColorChanged );
            // 
            // comboBoxMenuTextColor
            // 
            comboBoxMenuTextColor.AccessibleDescription = "Contains list of color names that can be used.";
            comboBoxMenuTextColor.AccessibleName = "Menu Text Color List";
            comboBoxMenuTextColor.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxMenuTextColor.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxMenuTextColor.Dock = DockStyle.Top;
            comboBoxMenuTextColor.DropDownHeight = 100;
            comboBoxMenuTextColor.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMenuTextColor.FormattingEnabled = true;
            comboBoxMenuTextColor.IntegralHeight = false;
            comboBoxMenuTextColor.ItemHeight = 16;
            comboBoxMenuTextColor.Location = new System.Drawing.Point( 3, 94 );
            comboBoxMenuTextColor.Name = "comboBoxMenuTextColor";
            comboBoxMenuTextColor.Size = new System.Drawing.Size( 212, 24 );
            comboBoxMenuTextColor.TabIndex = 4;
            comboBoxMenuTextColor.SelectedIndexChanged += new System.EventHandler( this.ColorComboBox_SelectedIndexChanged );
            // 
            // comboBoxColorMenuBar
            // 
            comboBoxColorMenuBar.AccessibleDescription = "Contains list of color names that can be used.";
            comboBoxColorMenuBar.AccessibleName = "Menu Background Color List";
            comboBoxColorMenuBar.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxColorMenuBar.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxColorMenuBar.Dock = DockStyle.Top;
            comboBoxColorMenuBar.DropDownHeight = 100;
            comboBoxColorMenuBar.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxColorMenuBar.FormattingEnabled = true;
            comboBoxColorMenuBar.IntegralHeight = false;
            comboBoxColorMenuBar.ItemHeight = 16;
            comboBoxColorMenuBar.Location = new System.Drawing.Point( 3, 23 );
            comboBoxColorMenuBar.Name = "comboBoxColorMenuBar";
            comboBoxColorMenuBar.Size = new System.Drawing.Size( 212, 24 );
            comboBoxColorMenuBar.TabIndex = 1;
            comboBoxColorMenuBar.SelectedIndexChanged += new System.EventHandler( this.ColorComboBox_SelectedIndexChanged );
            // 
            // labelMenuBackground
            // 
            labelMenuBackground.Dock = DockStyle.Fill;
            labelMenuBackground.Location = new System.Drawing.Point( 221, 20 );
            labelMenuBackground.Name = "labelMenuBackground";
            labelMenuBackground.Size = new System.Drawing.Size( 213, 51 );
            labelMenuBackground.TabIndex = 2;
            labelMenuBackground.Text = "Top Menu Color Preview";
            labelMenuBackground.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelMenuBackground.BackColorChanged += new System.EventHandler( this.Label_BackgroundColorChanged );
            // 
            // labelSubMenuTitle
            // 
            labelSubMenuTitle.Dock = DockStyle.Fill;
            labelSubMenuTitle.Font = new System.Drawing.Font( "Tahoma", 9.5F, System.Drawing.FontStyle.Bold );
            labelSubMenuTitle.Location = new System.Drawing.Point( 3, 71 );
            labelSubMenuTitle.Name = "labelSubMenuTitle";
            labelSubMenuTitle.Size = new System.Drawing.Size( 212, 20 );
            labelSubMenuTitle.TabIndex = 3;
            labelSubMenuTitle.Text = "&Sub Menu Color";
            // 
            // labelMenuColorTitle
            // 
            labelMenuColorTitle.Dock = DockStyle.Fill;
            labelMenuColorTitle.Font = new System.Drawing.Font( "Tahoma", 9.5F, System.Drawing.FontStyle.Bold );
            labelMenuColorTitle.Location = new System.Drawing.Point( 3, 0 );
            labelMenuColorTitle.Name = "labelMenuColorTitle";
            labelMenuColorTitle.Size = new System.Drawing.Size( 212, 20 );
            labelMenuColorTitle.TabIndex = 0;
            labelMenuColorTitle.Text = "&Menu Color";
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add( buttonLoadDefault );
            panelButtons.Controls.Add( buttonOk );
            panelButtons.Controls.Add( buttonCancel );
            panelButtons.Controls.Add( buttonApply );
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new System.Drawing.Point( 0, 367 );
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new System.Drawing.Size( 451, 45 );
            panelButtons.TabIndex = 2;
            // 
            // SettingsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF( 7F, 16F );
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size( 451, 412 );
            Controls.Add( tabSettings );
            Controls.Add( panelButtons );
            Controls.Add( labelTitle );
            Font = new System.Drawing.Font( "Tahoma", 9.5F );
            ForeColor = System.Drawing.Color.Black;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ));
            Margin = new Padding( 3, 4, 3, 4 );
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            Opacity = 0.98D;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Application Settings";
            KeyUp += new System.Windows.Forms.KeyEventHandler( this.SettingsForm_KeyUp );
            FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.Settings_Closing );
            groupBoxGlobal.ResumeLayout( false );
            groupBoxGlobal.PerformLayout();
            groupStartupOption.ResumeLayout( false );
            groupStartupOption.PerformLayout();
            tabSettings.ResumeLayout( false );
            tabPageAutomation.ResumeLayout( false );
            tabPageAppear.ResumeLayout( false );
            tablePanelColors.ResumeLayout( false );
            panelButtons.ResumeLayout( false );
            ResumeLayout( false );
        }

        #endregion
    }
}
