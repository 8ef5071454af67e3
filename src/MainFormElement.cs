/*
 * Builds the main window of a cleaning tool and switches the area under its menu among pages for
 * system utilities, file caches, the registry, the clipboard and statistics. Each page is a form
 * instance held in a field. A Show method creates it on first use, or again after it has been
 * disposed, and docks it inside panelMainContent. It then brings the page to the front and records
 * its OptionStatus in _lastDisplayedIndex. On closing, that index is saved as LastTab, and at
 * start-up InitState uses it together with the Start* settings to pick the page. The menu bar and
 * the tool strip both call the same Show methods, and the Clean & View items also run that page's
 * clean.
 */
using System;
using System.Security;
using System.Collections.Generic;
using Cleaner.Handler.Forms;
using Cleaner.Handler.Systems;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cleaner.Handler.Properties;
using System.Media;

namespace Cleaner.Handler
{
	/// <summary>
	/// Main application form.
	/// </summary>
	internal sealed class MainFormElement : Form
	{
		#region Static Fields

		/// <summary>
		/// Shared by every instance of this form. It is created on demand by FormSettingUser,
		/// InitState, OnLoad and SaveSettings, so each of them reads and writes the same settings
		/// object.
		/// </summary>
		static FormSettings _formSettings;

		#endregion

		#region Fields

		System.ComponentModel.IContainer components;
		ImageList                        imageListMain;
		ToolStripAllOptions              toolAllOptions;
		MenuStrip                        menuStripMain;
		ToolStripMenuItem                viewMenuItem;
		ToolStripMenuItem                optionsMenuItem;
		ToolStripMenuItem                playSoundsMenu;
		ToolStripMenuItem                helpToolStripMenuItem;
		ToolStripMenuItem                aboutMenuItem;
		ToolTip                          toolTipMain;
		ToolStripMenuItem                sysUtilMenuItem;
		ToolStripMenuItem                fileCleanerMenuItem;
		ToolStripMenuItem                registryMenuItem;
		ToolStripMenuItem                clipboardToolStripMenuItem;
		ToolStripSeparator               seperator3;
		ToolStripMenuItem                settingsMenuItem;
		CheckBox                         checkBoxClipConfirm;
		Panel                            panelMainContent;
		Panel                            panelMenu;
		ToolStripSeparator               toolStripMenuItem1;
		ToolStripMenuItem                exitMenuItem;
		ToolStripMenuItem                actionToolStripMenuItem;
		ToolStripMenuItem                cleanCacheMenuItem;
		ToolStripMenuItem                viewCleanRegistryMenuItem;
		ToolStripMenuItem                viewCleanClipMenuItem;
		ToolStripMenuItem                statMenuItem;

		/// <summary>
		/// Keep track of how many bytes were cleaned.
		/// </summary>
		readonly Dictionary<uint, ulong> _allCleanSizeList;

		/// <summary>
		/// Hosted pages. Each is null until its page is first shown and is replaced when IsDisposed
		/// is true. Only panelMainContent holds them as child controls.
		/// </summary>
		ClipboardOptionMenu _clipboardOptionMenu;
		CacheOptions        _cacheOptions;
		DefaultStartOptions _defaultStartOptions;
		RegForm             _regForm;
		StatisticsOption    _statsOption;

		/// <summary>
		/// Holds an OptionStatus value cast to int. The Show methods set it,
		/// StatisticsMenuItem_Click does not, and SaveSettings writes it out as LastTab. So the
		/// statistics page is never the page restored at the next start.
		/// </summary>
		int _lastDisplayedIndex;

		#endregion

		#region Property

		public static FormSettings FormSettingUser
		{
			// Lazy creation keeps this usable before any instance has run InitState. The static
			// field it fills is the one the instance methods use.
			get { return _formSettings ?? (_formSettings = new FormSettings()); }
		}

		/// <summary>
		/// Exposes the per-key byte totals. This class only creates the dictionary and never adds
		/// entries to it.
		/// </summary>
		internal Dictionary<uint, ulong> AllCleanSizeList
		{
			get { return _allCleanSizeList; }
		}

		#region Cache get

		/// <summary>
		/// Get the total times cache items were deleted.
		/// </summary>
		internal uint CacheCleanCount
		{
			// The counts are static members of CacheOptions, so they are read through the type,
			// not through _cacheOptions. The null check only returns 0 until this form has created
			// the cache page. Dispose sets _cacheOptions back to null, so after that the getter
			// returns 0 again.
			get { return _cacheOptions == null ? 0 : CacheOptions.CountDeleteCalled; }
		}

		/// <summary>
		/// Get the total cache disk size this session.
		/// </summary>
		internal ulong CacheSessionSize
		{
			// Same rule as CacheCleanCount: 0 until the cache page exists, otherwise the static
			// session total kept by CacheOptions.
			get { return _cacheOptions == null ? 0 : CacheOptions.TotalMemorySizeCleaned; }
		}

		#endregion

		#region Registry get

		/// <summary>
		/// Get the total times registry items were deleted.
		/// </summary>
		internal uint RegistryDeleteCount
		{
			// Reads static counters on RegForm and gates them on _regForm. Dispose does not set
			// _regForm to null, so after disposal this still returns the static count.
			get { return _regForm == null ? 0 : RegForm.CountDeletes; }
		}

		/// <summary>
		/// Get amount of Registry items cleaned this session.
		/// </summary>
		internal uint RegistryTotalSessionItems
		{
			// Same gating as RegistryDeleteCount. For example, it reports 0 before the registry
			// page is first opened.
			get { return _regForm == null ? 0 : RegForm.TotalSessionItemsCleaned; }
		}

		#endregion

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MainFormElement" /> class.
		/// </summary>
		public MainFormElement()
		{
			// The dictionary is created before any control exists, so AllCleanSizeList is never
			// null once the constructor returns.
			if(_allCleanSizeList == null)
			{
				_allCleanSizeList = new Dictionary<uint, ulong>();
			}

			InitializeComponent();
			// InitState must follow InitializeComponent because it writes to checkBoxClipConfirm
			// and adds pages to panelMainContent. It may also start a clean before the window is
			// shown.
			InitState ();
		}

		#endregion

		#region Process

		#region Handlers

		#region State

		#region Methods

		/// <summary>
		/// Checks the settings and sets them according to the configuration settings.
		/// </summary>
		void InitState()
		{
			// Setting Checked here can raise CheckedChanged, which runs Confirm_CheckChanged and
			// saves the same value straight back.
			checkBoxClipConfirm.Checked        = Settings.Default.ConfirmDeletes;
			// Copies the tool strip's menu colour into the check box colour setting, so both parts
			// of panelMenu share one background. The check box is also bound to that setting.
			Settings.Default.ConfirmCheckMenuBackground = Settings.Default.MenuBackground;
			checkBoxClipConfirm.BackColor        = Settings.Default.ConfirmCheckMenuBackground;

			_formSettings     = _formSettings ?? new FormSettings();
			// LastTab decides between the start-up paths. A value of 0 or below always opens the
			// default page and ignores the Start* settings.
			_lastDisplayedIndex = _formSettings.LastTab;

			if(_lastDisplayedIndex <= 0)
			{
				// For example, on a first run LastTab is 0, so the default page is shown and
				// nothing is cleaned.
				ShowDefaultButtons();
			}
			else
			{
				// Only cache is checked
				if(Settings.Default.StartCache && !Settings.Default.StartRegistry && !Settings.Default.StartClip)
				{
					ShowCacheCleanerScreen();
					// ShowCacheCleanerScreen has just created or reused _cacheOptions, so no null
					// check is needed before the clean.
					_cacheOptions.DeleteCache();
				}
					// Only registry is checked
				else if(!Settings.Default.StartCache && Settings.Default.StartRegistry && !Settings.Default.StartClip)
				{
					ShowRegistryScreen();
					// The true argument is passed as in ViewCleanRegistry_Click. The Start*
					// branches only run when exactly one of the three flags is set and LastTab is
					// above 0.
					_regForm.DeleteSelectedRegistry(true);
				}
					// Only clipboard is checked
				else if(!Settings.Default.StartCache && !Settings.Default.StartRegistry && Settings.Default.StartClip)
				{
					ShowClipboardScreen();
					_clipboardOptionMenu.ClearClipboard();
				}
				else
				{
					// Reached when none or more than one of the Start* flags is set. The saved
					// page is reopened without cleaning. A value that matches no case leaves
					// panelMainContent empty.
					switch((OptionStatus) _lastDisplayedIndex)
					{
						case OptionStatus.Clipboard:
							ShowClipboardScreen();
							break;

						case OptionStatus.DiskSize:
							ShowDefaultButtons();
							// DiskSize is the value ShowDefaultButtons records, so the default
							// page round-trips through LastTab.
							break;

						case OptionStatus.FileCaches:
							ShowCacheCleanerScreen();
							break;

						case OptionStatus.Registry:
							ShowRegistryScreen();
							break;
					}
				}
			}
		}

		#endregion

		#endregion

		#region Events

		#region Form

		void Form_Closing( object sender, FormClosingEventArgs e )
		{
			// A null argument is treated like an uncancelled close. In both paths the last page
			// index is saved before Dispose tears down the hosted pages, so the saved value
			// reflects what was on screen.
			if(e != null)
			{
				if(e.Cancel == false)
				{
					SaveSettings();
					Dispose ();
				}
			}
			else
			{
				SaveSettings();
				Dispose ();
			}
		}

		#endregion

		#region On

		#region Click

		/// <summary>
		/// Main form load settings from settings class.
		/// </summary>
		/// <see cref="Form.OnLoad" />
		protected override void OnLoad(EventArgs e)
		{
			// Base OnLoad runs first so Load event handlers fire before the menu state is set.
			base.OnLoad(e);

			_formSettings = _formSettings ?? new FormSettings();

			// Replaces the checked state from InitializeComponent with the stored setting.
			playSoundsMenu.Checked = Settings.Default.PlaySounds;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> managed resources are disposed.</param>
		protected override void Dispose(bool disposing)
		{
			// Runs when base.Dispose(true) is called from the private Dispose. It releases the
			// image list and tooltip, which are the only items added to components.
			if(disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Immediately releases the unmanaged resources used by this 
		/// object.
		/// </summary>
		private void Dispose ()
		{
			// Each page is disposed only if it exists and is not already disposed, so calling this
			// again after a close does not dispose a page twice.
			if(_clipboardOptionMenu != null && _clipboardOptionMenu.IsDisposed == false)
			{
				_clipboardOptionMenu.Dispose();
			}

			if(_cacheOptions != null && _cacheOptions.IsDisposed == false)
			{
				_cacheOptions.Dispose();
			}

			if(_defaultStartOptions != null && _defaultStartOptions.IsDisposed == false)
			{
				_defaultStartOptions.Dispose();
			}
			if(_regForm != null && _regForm.IsDisposed == false)
			{
				_regForm.Dispose();
			}
			if(_statsOption != null && _statsOption.IsDisposed == false)
			{
				_statsOption.Dispose();
			}

			// Only these three fields are reset. _regForm and _statsOption keep their disposed
			// instances, and the Show methods replace them by checking IsDisposed.
			_cacheOptions = null;
			_clipboardOptionMenu = null;
			_defaultStartOptions = null;

			// Hands off to Dispose(bool) with true, which disposes components and then the form
			// itself.
			base.Dispose ( true );
		}

		#region Menu

		/// <summary>
		/// Open system utilities page.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ButtonDiskSizes_Click(object sender, EventArgs e)
		{
			// The tool strip's DiskSizeClick is wired here, so that button opens the same default
			// page as View > System Utilities.
			ShowDefaultButtons();
		}

		void CleanManager_Click(object sender, EventArgs e)
		{
			ShowDefaultButtons();
		}

		/// <summary>
		/// User wants to view clipboard page.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ButtonClipboard_Click(object sender, EventArgs e)
		{
			ShowClipboardScreen();
		}

		/// <summary>
		/// Handles the Click event of the ButtonSystemRestore control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ButtonRestore_Click(object sender, EventArgs e)
		{
			ShowDefaultButtons();
		}

		/// <summary>
		/// User wants to view file cleaning page.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void FileCleaner_Click(object sender, EventArgs e)
		{
			ShowCacheCleanerScreen();
		}

		/// <summary>
		/// User wants to view registry page.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void Registry_Click(object sender, EventArgs e)
		{
			ShowRegistryScreen();
		}

		/// <summary>
		/// Calls the cache clean process and shows that screen.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ViewCleanCache_Click(object sender, EventArgs e)
		{
			ShowCacheCleanerScreen();

			// The page is shown before the clean so its results land on the visible page.
			if(_cacheOptions != null)
			{
				_cacheOptions.DeleteCache();
			}
		}

		/// <summary>
		/// Calls the registry clean process and shows that screen.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ViewCleanRegistry_Click(object sender, EventArgs e)
		{
			ShowRegistryScreen();

			// Uses true as InitState does for a registry-only start.
			if(_regForm != null)
			{
				_regForm.DeleteSelectedRegistry(true);
			}
		}

		/// <summary>
		/// Calls the clipboard clean process and shows that screen.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ViewCleanClipboard_Click(object sender, EventArgs e)
		{
			ShowClipboardScreen();

			if(_clipboardOptionMenu != null)
			{
				_clipboardOptionMenu.ClearClipboard();
			}
		}

		#region Task

		/// <summary>
		/// Handles the Click event of the AboutMenu control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void AboutMenu_Click(object sender, EventArgs e)
		{
			// The using block disposes the dialog once ShowDialog returns. Passing this as owner
			// lets CenterParent center the dialog on this window.
			using(AboutCleaner aboutBox = new AboutCleaner())
			{
				aboutBox.WindowState = FormWindowState.Normal;
				aboutBox.StartPosition = FormStartPosition.CenterParent;
				aboutBox.ShowDialog(this);
			}
		}

		#endregion

		#region View

		/// <summary>
		/// Handles the Click event of the ViewClipboard_Menu control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ViewClipboard_MenuClick(object sender, EventArgs e)
		{
			ShowClipboardScreen();
		}

		/// <summary>
		/// Handles the Click event of the ViewRegistry_Menu control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ViewRegistry_MenuClick(object sender, EventArgs e)
		{
			ShowRegistryScreen();
		}

		/// <summary>
		/// Handles the Click event of the ViewFile_Menu control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ViewFile_MenuClick(object sender, EventArgs e)
		{
			ShowCacheCleanerScreen();
		}

		/// <summary>
		/// Handles the Click event of the ViewSystem_Menu control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ViewSystem_MenuClick(object sender, EventArgs e)
		{
			ShowDefaultButtons();
		}

		#endregion

		#region Options

		/// <summary>
		/// Handles the Click event of the PlaySoundsMenu control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void PlaySoundsMenu_Click(object sender, EventArgs e)
		{
			// The menu item does not toggle itself, so the handler flips Checked and saves at
			// once. The choice therefore survives a crash before closing.
			playSoundsMenu.Checked = !playSoundsMenu.Checked;
			Settings.Default.PlaySounds = playSoundsMenu.Checked;
			Settings.Default.Save ();
		}

		#endregion

		#region File

		/// <summary>
		/// Exits the application.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void ExitMenu_Click(object sender, EventArgs e)
		{
			// Closing runs Form_Closing, which saves the last page and disposes the pages.
			Close();
			// Close runs first so the closing handler saves state. Application.Exit then ends the
			// message loop.
			Application.Exit();
		}

		#endregion

		#region Settings

		/// <summary>
		/// Display the settings dialog.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void Settings_Click(object sender, EventArgs e)
		{
			// The dialog is modal and fixed-size, and using disposes it after it closes.
			using(SettingsForm settingsForm = new SettingsForm ())
			{
				settingsForm.MaximizeBox = false;
				settingsForm.ShowInTaskbar = false;
				settingsForm.MinimizeBox = false;
				settingsForm.FormBorderStyle = FormBorderStyle.FixedDialog;
				settingsForm.StartPosition = FormStartPosition.CenterParent;
				settingsForm.ShowDialog(this);

				// Re-reads the confirm flag because the settings dialog may have changed it. A
				// changed value raises CheckedChanged and is saved again.
				checkBoxClipConfirm.Checked = Settings.Default.ConfirmDeletes;
			}
		}

		/// <summary>
		/// Handles the Click event of the StatisticsMenu control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void StatisticsMenuItem_Click(object sender, EventArgs e)
		{
			// The statistics page is reused unless it has been disposed, as with the other pages.
			_statsOption = _statsOption ?? new StatisticsOption ();

			if(_statsOption.IsDisposed)
			{
				_statsOption = new StatisticsOption ();
			}

			try
			{
				_statsOption.SuspendLayout();

				// TopLevel must be false before the form can be added to a control collection;
				// adding a top-level form there raises ArgumentException.
				_statsOption.TopLevel = false;
				_statsOption.FormBorderStyle = FormBorderStyle.None;
				_statsOption.Dock = DockStyle.Fill;

				// Unlike the Show methods, this adds the page without checking Contains first.
				panelMainContent.Controls.Add(_statsOption);
				_statsOption.BringToFront();
			}
			catch(ArgumentException)
			{
				// Discard error -> Show & RefreshStats()
				
				// Main point was to order the control -> IE: Focus/Bringtofront/Order
				// nothing needs to be done, but needs to be caught.
			}
			finally
			{
				// The finally block always resumes layout, shows the page and refreshes its
				// numbers, even when the add above was refused. So every click refreshes the
				// statistics.
				_statsOption.ResumeLayout(false);
				_statsOption.Show();
				_statsOption.RefreshStats();
			}
		}

		#endregion

		#endregion

		#endregion

		#endregion

		#endregion

		#region Working

		#region Saving

		/// <summary>
		/// Saves the last form view before closing.
		/// </summary>
		void SaveSettings()
		{
			// Ensures a settings object exists even if InitState never ran. LastTab then receives
			// whatever page was last recorded.
			_formSettings = _formSettings ?? new FormSettings();
			_formSettings.LastTab = _lastDisplayedIndex;
			_formSettings.Save ();
		}

		#endregion

		#region Show

		#region Default

		/// <summary>
		/// Shows the default buttons.
		/// </summary>
		void ShowDefaultButtons()
		{
			// Reuses the default page, or builds a new one when none exists or the old one was
			// disposed.
			_defaultStartOptions = _defaultStartOptions ?? new DefaultStartOptions ();

			if(_defaultStartOptions.IsDisposed)
			{
				_defaultStartOptions = new DefaultStartOptions ();
			}

			// Colours and docking are reapplied on every call, so a recreated page looks the same
			// as the first one.
			_defaultStartOptions.BackColor = Color.Black;
			_defaultStartOptions.ForeColor = Color.Beige;
			_defaultStartOptions.Dock = DockStyle.Fill;
			_defaultStartOptions.BorderStyle = BorderStyle.FixedSingle;

			// The Contains check keeps the page from being added twice. The same instance stays in
			// panelMainContent while other pages cover it.
			if(panelMainContent.Controls.Contains(_defaultStartOptions) == false)
			{
				panelMainContent.Controls.Add(_defaultStartOptions);
			}

			if(_defaultStartOptions.Visible == false)
			{
				_defaultStartOptions.Show();
			}
			
			// All pages dock Fill in the same panel, so bringing this one to the front is what
			// makes it the visible page.
			_defaultStartOptions.BringToFront();

			// Recorded for SaveSettings. InitState maps DiskSize back to this method at the next
			// start.
			_lastDisplayedIndex = (int) OptionStatus.DiskSize;

			_defaultStartOptions.Focus();
		}

		#endregion

		#region Clipboard

		/// <summary>
		/// Shows the clipboard screen.
		/// </summary>
		void ShowClipboardScreen()
		{
			// Same pattern as ShowDefaultButtons: reuse the page, or rebuild it if disposed.
			_clipboardOptionMenu = _clipboardOptionMenu ?? new ClipboardOptionMenu ();

			if(_clipboardOptionMenu.IsDisposed)
			{
				_clipboardOptionMenu = new ClipboardOptionMenu ();
			}

			_clipboardOptionMenu.Dock = DockStyle.Fill;
			_clipboardOptionMenu.FormBorderStyle = FormBorderStyle.None;
			// Needed before the Add below, because a top-level form cannot be a child control.
			_clipboardOptionMenu.TopLevel = false;

			if(panelMainContent.Controls.Contains(_clipboardOptionMenu) == false)
			{
				panelMainContent.Controls.Add(_clipboardOptionMenu);
			}

			if(_clipboardOptionMenu.Visible == false)
			{
				_clipboardOptionMenu.Show();
			}

			_clipboardOptionMenu.BringToFront();

			// Recorded after the page is in front, so a failure earlier leaves the previous index
			// in place.
			_lastDisplayedIndex = (int) OptionStatus.Clipboard;

			_clipboardOptionMenu.Focus();
		}

		#endregion

		#region Cache

		/// <summary>
		/// Shows the cache cleaner screen.
		/// </summary>
		void ShowCacheCleanerScreen()
		{
			// Reuses or rebuilds the cache page. The Clean & View handlers depend on this leaving
			// _cacheOptions set.
			_cacheOptions = _cacheOptions ?? new CacheOptions ();

			if(_cacheOptions.IsDisposed)
			{
				_cacheOptions = new CacheOptions ();
			}

			_cacheOptions.Dock = DockStyle.Fill;
			_cacheOptions.FormBorderStyle = FormBorderStyle.None;
			// Turns the form into a borderless child that fills the content panel.
			_cacheOptions.TopLevel = false;

			if(panelMainContent.Controls.Contains(_cacheOptions) == false)
			{
				panelMainContent.Controls.Add(_cacheOptions);
			}

			if(_cacheOptions.Visible == false)
			{
				_cacheOptions.Show();
			}

			_cacheOptions.BringToFront();

			_lastDisplayedIndex = (int) OptionStatus.FileCaches;

			_cacheOptions.Focus();
		}

		#endregion

		#region Registry

		/// <summary>
		/// Shows the registry screen.
		/// </summary>
		void ShowRegistryScreen()
		{
			// Any exception while creating, configuring or adding the registry page is caught
			// here.
			try
			{
				_regForm = _regForm ?? new RegForm ();

				if(_regForm.IsDisposed)
				{
					_regForm = new RegForm ();
				}

				_regForm.Dock = DockStyle.Fill;
				_regForm.FormBorderStyle = FormBorderStyle.None;
				_regForm.TopLevel = false;

				if(panelMainContent.Controls.Contains(_regForm) == false)
				{
					panelMainContent.Controls.Add(_regForm);
				}

				if(_regForm.Visible == false)
				{
					_regForm.Show();
				}

				_regForm.BringToFront();

				_lastDisplayedIndex = (int) OptionStatus.Registry;

				_regForm.Focus();
			}
			catch
			{
				// Every failure, whatever its kind, surfaces as a CleanException of type Security,
				// and the caught exception is not passed on. Callers such as InitState get that
				// exception instead of a page.
				throw new CleanException(ExceptionType.Security);
			}
		}

		/// <summary>
		/// Handles the CheckChanged event of the Confirm control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void Confirm_CheckChanged(object sender, EventArgs e)
		{
			// Every toggle, including ones made by code, is written to settings and saved at once.
			Settings.Default.ConfirmDeletes = checkBoxClipConfirm.Checked;
			Settings.Default.Save ();
		}

		#endregion

		#endregion

		#endregion

		#region Init

		/// <summary>
		/// Initializes the component.
		/// </summary>
		void InitializeComponent ()
		{
			// The image list and tooltip are created with components as their container, so
			// Dispose(bool) releases them.
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(MainFormElement));

			this.imageListMain = new System.Windows.Forms.ImageList(this.components);

			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sysUtilMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileCleanerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cleanCacheMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewCleanRegistryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewCleanClipMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.playSoundsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.seperator3 = new System.Windows.Forms.ToolStripSeparator();
			this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxClipConfirm = new System.Windows.Forms.CheckBox();
			this.panelMainContent = new System.Windows.Forms.Panel();
			this.panelMenu = new System.Windows.Forms.Panel();
			this.toolAllOptions = new Cleaner.Handler.Forms.ToolStripAllOptions();
			this.menuStripMain.SuspendLayout();
			this.panelMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListMain
			// 
			this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
			this.imageListMain.TransparentColor = System.Drawing.Color.White;
			// The keys name the five images by index 0 to 4 in the stream loaded above.
			this.imageListMain.Images.SetKeyName(0, "Hard_Drive.png");
			this.imageListMain.Images.SetKeyName(1, "Computer.png");
			this.imageListMain.Images.SetKeyName(2, "Folder_Open.png");
			this.imageListMain.Images.SetKeyName(3, "AutoList.png");
			this.imageListMain.Images.SetKeyName(4, "clipbrd_whtbg.bmp");
			// 
			// menuStripMain
			// 
			this.menuStripMain.AccessibleDescription = "Menu";
			this.menuStripMain.AccessibleName = "Menu";
			this.menuStripMain.AutoSize = false;
			this.menuStripMain.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			// Top-level menus are View, Action, Options and Help, in that order.
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewMenuItem,
            this.actionToolStripMenuItem,
            this.optionsMenuItem,
            this.helpToolStripMenuItem});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Size = new System.Drawing.Size(784, 26);
			this.menuStripMain.TabIndex = 0;
			// 
			// viewMenuItem
			// 
			this.viewMenuItem.AccessibleDescription = "Use to navigate to provided views.";
			this.viewMenuItem.AccessibleName = "View menu option";
			// View holds the page commands, a separator and Exit.
			this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sysUtilMenuItem,
            this.fileCleanerMenuItem,
            this.registryMenuItem,
            this.clipboardToolStripMenuItem,
            this.statMenuItem,
            this.toolStripMenuItem1,
            this.exitMenuItem});
			this.viewMenuItem.Name = "viewMenuItem";
			this.viewMenuItem.Size = new System.Drawing.Size(47, 22);
			this.viewMenuItem.Text = "&View";
			// 
			// sysUtilMenuItem
			// 
			this.sysUtilMenuItem.AccessibleDescription = "View the system utilities page option.";
			this.sysUtilMenuItem.AccessibleName = "View System Utility";
			this.sysUtilMenuItem.Image = global::Cleaner.Handler.Properties.Resources.Computer;
			this.sysUtilMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.sysUtilMenuItem.Name = "sysUtilMenuItem";
			// View items use Ctrl plus a letter; the Action items below use Ctrl+Shift plus the
			// same letter for the Clean & View version. For example, Ctrl+R opens the registry
			// page and Ctrl+Shift+R opens and cleans it.
			this.sysUtilMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.sysUtilMenuItem.Size = new System.Drawing.Size(209, 22);
			this.sysUtilMenuItem.Text = "System Utilit&ies";
			this.sysUtilMenuItem.Click += new System.EventHandler(this.ViewSystem_MenuClick);
			// 
			// fileCleanerMenuItem
			// 
			this.fileCleanerMenuItem.AccessibleDescription = "View the file cleaning page.";
			this.fileCleanerMenuItem.AccessibleName = "View File Cleaning";
			this.fileCleanerMenuItem.Image = global::Cleaner.Handler.Properties.Resources.Folder_Open;
			this.fileCleanerMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.fileCleanerMenuItem.Name = "fileCleanerMenuItem";
			this.fileCleanerMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.fileCleanerMenuItem.Size = new System.Drawing.Size(209, 22);
			this.fileCleanerMenuItem.Text = "File C&leaner";
			this.fileCleanerMenuItem.Click += new System.EventHandler(this.ViewFile_MenuClick);
			// 
			// registryMenuItem
			// 
			this.registryMenuItem.AccessibleDescription = "View the registry cleaning page";
			this.registryMenuItem.AccessibleName = "View Registry";
			this.registryMenuItem.Image = global::Cleaner.Handler.Properties.Resources.AutoList;
			this.registryMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.registryMenuItem.Name = "registryMenuItem";
			this.registryMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.registryMenuItem.Size = new System.Drawing.Size(209, 22);
			this.registryMenuItem.Text = "&Registry";
			this.registryMenuItem.Click += new System.EventHandler(this.ViewRegistry_MenuClick);
			// 
			// clipboardToolStripMenuItem
			// 
			this.clipboardToolStripMenuItem.AccessibleDescription = "View the clipboard page.";
			this.clipboardToolStripMenuItem.AccessibleName = "View Clipboard";
			this.clipboardToolStripMenuItem.Image = global::Cleaner.Handler.Properties.Resources.clipbrd_whtbg;
			this.clipboardToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.clipboardToolStripMenuItem.Name = "clipboardToolStripMenuItem";
			this.clipboardToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
			this.clipboardToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.clipboardToolStripMenuItem.Text = "Clip&board";
			this.clipboardToolStripMenuItem.Click += new System.EventHandler(this.ViewClipboard_MenuClick);
			// 
			// statMenuItem
			// 
			this.statMenuItem.Image = global::Cleaner.Handler.Properties.Resources.Statistics;
			this.statMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.statMenuItem.Name = "statMenuItem";
			this.statMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.statMenuItem.Size = new System.Drawing.Size(209, 22);
			this.statMenuItem.Text = "&Statistics";
			this.statMenuItem.Click += new System.EventHandler(this.StatisticsMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(206, 6);
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Name = "exitMenuItem";
			this.exitMenuItem.Size = new System.Drawing.Size(209, 22);
			this.exitMenuItem.Text = "Exit";
			this.exitMenuItem.Click += new System.EventHandler(this.ExitMenu_Click);
			// 
			// actionToolStripMenuItem
			// 
			this.actionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cleanCacheMenuItem,
            this.viewCleanRegistryMenuItem,
            this.viewCleanClipMenuItem});
			this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
			this.actionToolStripMenuItem.Size = new System.Drawing.Size(56, 22);
			this.actionToolStripMenuItem.Text = "&Action";
			// 
			// cleanCacheMenuItem
			// 
			this.cleanCacheMenuItem.Image = global::Cleaner.Handler.Properties.Resources.Folder_Open;
			this.cleanCacheMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.cleanCacheMenuItem.Name = "cleanCacheMenuItem";
			this.cleanCacheMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.C)));
			this.cleanCacheMenuItem.Size = new System.Drawing.Size(293, 22);
			// In menu text a doubled ampersand shows a literal one, and a single ampersand marks
			// the access key.
			this.cleanCacheMenuItem.Text = "Clean && View &Cache";
			this.cleanCacheMenuItem.Click += new System.EventHandler(this.ViewCleanCache_Click);
			// 
			// viewCleanRegistryMenuItem
			// 
			this.viewCleanRegistryMenuItem.Image = global::Cleaner.Handler.Properties.Resources.AutoList;
			this.viewCleanRegistryMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.viewCleanRegistryMenuItem.Name = "viewCleanRegistryMenuItem";
			this.viewCleanRegistryMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.R)));
			this.viewCleanRegistryMenuItem.Size = new System.Drawing.Size(293, 22);
			this.viewCleanRegistryMenuItem.Text = "Clean && View &Registry";
			this.viewCleanRegistryMenuItem.Click += new System.EventHandler(this.ViewCleanRegistry_Click);
			// 
			// viewCleanClipMenuItem
			// 
			this.viewCleanClipMenuItem.Image = global::Cleaner.Handler.Properties.Resources.clipbrd_whtbg;
			this.viewCleanClipMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.viewCleanClipMenuItem.Name = "viewCleanClipMenuItem";
			this.viewCleanClipMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.B)));
			this.viewCleanClipMenuItem.Size = new System.Drawing.Size(293, 22);
			this.viewCleanClipMenuItem.Text = "Clean && View Clip&board";
			this.viewCleanClipMenuItem.Click += new System.EventHandler(this.ViewCleanClipboard_Click);
			// 
			// optionsMenuItem
			// 
			this.optionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playSoundsMenu,
            this.seperator3,
            this.settingsMenuItem});
			this.optionsMenuItem.Name = "optionsMenuItem";
			this.optionsMenuItem.Size = new System.Drawing.Size(66, 22);
			this.optionsMenuItem.Text = "&Options";
			// 
			// playSoundsMenu
			// 
			this.playSoundsMenu.AccessibleDescription = "Option to play a sound at an end of a clean process.";
			this.playSoundsMenu.AccessibleName = "Option Play Sound";
			// This default is overwritten in OnLoad from the PlaySounds setting.
			this.playSoundsMenu.Checked = true;
			this.playSoundsMenu.CheckState = System.Windows.Forms.CheckState.Checked;
			this.playSoundsMenu.Name = "playSoundsMenu";
			this.playSoundsMenu.Size = new System.Drawing.Size(146, 22);
			this.playSoundsMenu.Text = "&Play Sounds";
			this.playSoundsMenu.Click += new System.EventHandler(this.PlaySoundsMenu_Click);
			// 
			// seperator3
			// 
			this.seperator3.Name = "seperator3";
			this.seperator3.Size = new System.Drawing.Size(143, 6);
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.Image = global::Cleaner.Handler.Properties.Resources.Settings;
			this.settingsMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.settingsMenuItem.Name = "settingsMenuItem";
			this.settingsMenuItem.Size = new System.Drawing.Size(146, 22);
			this.settingsMenuItem.Text = "S&ettings...";
			this.settingsMenuItem.Click += new System.EventHandler(this.Settings_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(47, 22);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.AccessibleDescription = "About us information dialog.";
			this.aboutMenuItem.AccessibleName = "About MiroNor.com LLC";
			this.aboutMenuItem.Name = "aboutMenuItem";
			this.aboutMenuItem.Size = new System.Drawing.Size(120, 22);
			this.aboutMenuItem.Text = "&About...";
			this.aboutMenuItem.Click += new System.EventHandler(this.AboutMenu_Click);
			// 
			// toolTipMain
			// 
			this.toolTipMain.BackColor = System.Drawing.SystemColors.Control;
			this.toolTipMain.ForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// checkBoxClipConfirm
			// 
			this.checkBoxClipConfirm.AccessibleDescription = "Always confirm a clipboard clear procedure.";
			this.checkBoxClipConfirm.AccessibleName = "Confirmation";
			this.checkBoxClipConfirm.BackColor = global::Cleaner.Handler.Properties.Settings.Default.ConfirmCheckMenuBackground;
			this.checkBoxClipConfirm.Checked = true;
			this.checkBoxClipConfirm.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxClipConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
			// The binding ties the check box background to the ConfirmCheckMenuBackground setting,
			// which InitState fills from MenuBackground.
			this.checkBoxClipConfirm.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Cleaner.Handler.Properties.Settings.Default, "ConfirmCheckMenuBackground", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBoxClipConfirm.Dock = System.Windows.Forms.DockStyle.Right;
			this.checkBoxClipConfirm.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
			this.checkBoxClipConfirm.ForeColor = System.Drawing.Color.Beige;
			// The check box docks Right with width 97, so it sits at x 687 in the 784-wide panel.
			// toolAllOptions fills the remaining 687.
			this.checkBoxClipConfirm.Location = new System.Drawing.Point(687, 0);
			this.checkBoxClipConfirm.Margin = new System.Windows.Forms.Padding(0);
			this.checkBoxClipConfirm.Name = "checkBoxClipConfirm";
			this.checkBoxClipConfirm.Padding = new System.Windows.Forms.Padding(3);
			this.checkBoxClipConfirm.Size = new System.Drawing.Size(97, 50);
			this.checkBoxClipConfirm.TabIndex = 1;
			this.checkBoxClipConfirm.Text = "&Confirm &Deleting";
			this.checkBoxClipConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTipMain.SetToolTip(this.checkBoxClipConfirm, "Display confirmation dialog before deleting.");
			this.checkBoxClipConfirm.UseVisualStyleBackColor = false;
			this.checkBoxClipConfirm.CheckedChanged += new System.EventHandler(this.Confirm_CheckChanged);
			// 
			// panelMainContent
			// 
			this.panelMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
			// Layout heights: the menu strip is 26 tall and panelMenu is 50, so content starts at
			// 26 + 50 = 76. Its height is the client height 487 minus 76, which is 411.
			this.panelMainContent.Location = new System.Drawing.Point(0, 76);
			this.panelMainContent.Margin = new System.Windows.Forms.Padding(0);
			this.panelMainContent.Name = "panelMainContent";
			this.panelMainContent.Padding = new System.Windows.Forms.Padding(2);
			this.panelMainContent.Size = new System.Drawing.Size(784, 411);
			this.panelMainContent.TabIndex = 2;
			// 
			// panelMenu
			// 
			this.panelMenu.Controls.Add(this.toolAllOptions);
			this.panelMenu.Controls.Add(this.checkBoxClipConfirm);
			this.panelMenu.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMenu.Location = new System.Drawing.Point(0, 26);
			this.panelMenu.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.panelMenu.Name = "panelMenu";
			this.panelMenu.Size = new System.Drawing.Size(784, 50);
			this.panelMenu.TabIndex = 1;
			// 
			// toolAllOptions
			// 
			this.toolAllOptions.BackColor = global::Cleaner.Handler.Properties.Settings.Default.MenuBackground;
			// Binds the tool strip background to MenuBackground, the same setting InitState copies
			// to the check box colour.
			this.toolAllOptions.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Cleaner.Handler.Properties.Settings.Default, "MenuBackground", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.toolAllOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolAllOptions.Location = new System.Drawing.Point(0, 0);
			this.toolAllOptions.Margin = new System.Windows.Forms.Padding(0);
			this.toolAllOptions.Name = "toolAllOptions";
			this.toolAllOptions.Padding = new System.Windows.Forms.Padding(2);
			this.toolAllOptions.Size = new System.Drawing.Size(687, 50);
			this.toolAllOptions.TabIndex = 0;
			// The tool strip raises its own events, and each is routed to the same handler as the
			// matching menu item.
			this.toolAllOptions.CacheClick += new System.EventHandler(this.FileCleaner_Click);
			this.toolAllOptions.RegistryClick += new System.EventHandler(this.Registry_Click);
			this.toolAllOptions.StatsClick += new System.EventHandler(this.StatisticsMenuItem_Click);
			this.toolAllOptions.DiskSizeClick += new System.EventHandler(this.ButtonDiskSizes_Click);
			this.toolAllOptions.ClipboardClick += new System.EventHandler(this.ButtonClipboard_Click);
			// 
			// MainFormElement
			// 
			this.AccessibleDescription = "MiroNor Cleaner version 4. Now with registry cleaning.";
			this.AccessibleName = "Cleaner 4";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(784, 487);
			// Order matters for docking. The Fill panel is added first, so it gets the space left
			// after the menu strip and the Top panel are placed above it.
			this.Controls.Add(this.panelMainContent);
			this.Controls.Add(this.panelMenu);
			this.Controls.Add(this.menuStripMain);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStripMain;
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "MainFormElement";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Welvalix Cleaner 4";
			// The closing handler is attached last. It saves LastTab and disposes the pages
			// whenever the window closes.
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.panelMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion

		#endregion
	}
}
