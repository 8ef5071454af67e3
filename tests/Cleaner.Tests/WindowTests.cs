/*
 * Exercises the Clipboard and Statistics pages, the menu commands, closing and reopening the main
 * window, and the program's handlers for unhandled errors. The constructor turns ConfirmDeletes
 * off and answers prompts Yes; tests that need a prompt turn ConfirmDeletes back on. Settings are
 * not reset after each test, so a test that changes StartClip or DisplayErrorPopup sets it back
 * itself. The clipboard tests put real text on the system clipboard and check it afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cleaner.Handler;
using Cleaner.Handler.Forms;
using Cleaner.Handler.Properties;
using Cleaner.Handler.Systems;
using Xunit;

namespace Cleaner.Tests
{
    /// <summary>
    /// The Clipboard and Statistics pages, the menus, closing, and the error popups.
    /// </summary>
    public class WindowTests
    {
        public WindowTests()
        {
            // With confirmation off, clean commands run without raising a prompt.
            Settings.Default.ConfirmDeletes = false;
            Ui.Answer = DialogResult.Yes;
        }

        [Fact]
        public void ClipboardLinkClearsTheClipboardAfterAsking()
        {
            // Confirmation is turned on so that clearing asks first; the Yes answer lets the clear
            // go ahead.
            Settings.Default.ConfirmDeletes = true;
            Ui.Run(() =>
            {
                Clipboard.SetText("secret");
                using (MainFormElement main = Ui.ShowMain())
                {
                    Ui.Click(main, "ButtonClipboard_Click");
                    var page = Ui.Page<ClipboardOptionMenu>(main);
                    Ui.Press(page, "linkClearClipboard");

                    // Single requires exactly one prompt, and that prompt must begin with the
                    // clipboard question.
                    Assert.StartsWith(Resources.ClipboardMessage, Assert.Single(Ui.Messages));
                    Assert.False(Clipboard.ContainsText());
                    Assert.Equal(Resources.ClipCleared, ((Label)Ui.Get(page, "labelStatus")).Text);
                }
            });
        }

        [Fact]
        public void ClipboardAnsweredNoKeepsItsText()
        {
            Settings.Default.ConfirmDeletes = true;
            Ui.Answer = DialogResult.No;
            Ui.Run(() =>
            {
                Clipboard.SetText("secret");
                using (MainFormElement main = Ui.ShowMain())
                {
                    // The clear is reached here through the menu handler instead of the page link;
                    // with No, the text must survive.
                    Ui.Click(main, "ViewCleanClipboard_Click");
                    Assert.Equal("secret", Clipboard.GetText());
                }
            });
        }

        [Fact]
        public void StartUpCleanClearsTheClipboardWhenChosen()
        {
            Ui.Run(() =>
            {
                Clipboard.SetText("secret");
                // StartClip is set before the window opens, because the clean happens during
                // start-up; the finally block turns it off so later windows do not clear the
                // clipboard.
                Settings.Default.StartClip = true;
                try
                {
                    using (MainFormElement main = Ui.ShowMain((int)OptionStatus.Clipboard))
                    {
                        Assert.False(Clipboard.ContainsText());
                        Assert.IsType<ClipboardOptionMenu>(((Panel)Ui.Get(main, "panelMainContent")).Controls[0]);
                    }
                }
                finally
                {
                    Settings.Default.StartClip = false;
                }
            });
        }

        [Fact]
        public void StatisticsListTheCacheCleansAndSaveThemToText()
        {
            // A new GUID in the file name keeps the saved file from clashing with earlier runs.
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            string[] rows = null;
            uint registryItems = 0;
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    // A cache page is shown and cleaned first, so the statistics have a cache
                    // clean to list.
                    CacheTests.ShowPage(main, Resources.MacroMedia);
                    Ui.Click(main, "ViewCleanCache_Click");
                    Ui.Click(main, "StatisticsMenuItem_Click");
                    var page = Ui.Page<StatisticsOption>(main);
                    rows = ((ListBox)Ui.Get(page, "listBoxContent")).Items.Cast<string>().ToArray();
                    // The list rows and the registry count are captured inside the using block,
                    // before the window is disposed.
                    registryItems = main.RegistryTotalSessionItems;

                    // Ui.SaveAs is set before the save link is pressed; the file it names is
                    // compared with the list afterwards.
                    Ui.SaveAs = saved;
                    Ui.Press(page, "linkSaveText");
                }
            });
            Assert.Equal(Resources.CacheResultFormat, rows[0]);
            // If CountDeleteCalled is 3, one row must start with PerClean + " 3 ", and another
            // must equal StatCacheCleanCount + "3" with no space.
            Assert.Contains(rows, row => row.StartsWith(Resources.PerClean + " " + CacheOptions.CountDeleteCalled + " "));
            Assert.Contains(Resources.StatCacheCleanCount + CacheOptions.CountDeleteCalled, rows);
            Assert.Contains(Resources.RegTotalItemsRemoved + " " + registryItems, rows);
            // The saved file must hold the same lines as the list, in the same order.
            Assert.Equal(rows, File.ReadAllLines(saved));
        }

        [Fact]
        public void PlaySoundsAndConfirmDeletingAreSavedAtOnceAndReadAtTheNextStart()
        {
            Ui.Run(() =>
            {
                // A first start: with no saved settings, the colours hold defaults never assigned.
                foreach (string file in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories))
                    File.Delete(file);
                // Reload makes Settings.Default drop the values it read before the files were
                // deleted.
                Settings.Default.Reload();
                Settings.Default.ConfirmDeletes = false;
                // The current value is kept so the toggle can be checked whichever way it started.
                bool sounds = Settings.Default.PlaySounds;
                using (MainFormElement main = Ui.ShowMain())
                {
                    // Neither change is followed by a Save here, so they only persist if the
                    // window stores them at once.
                    Ui.Click(main, "PlaySoundsMenu_Click");
                    ((CheckBox)Ui.Get(main, "checkBoxClipConfirm")).Checked = true;
                }
                Settings.Default.Reload();
                Assert.Equal(!sounds, Settings.Default.PlaySounds);
                Assert.True(Settings.Default.ConfirmDeletes);
                // The colours were never assigned, so after Reload they hold their defaults of
                // SteelBlue and DarkSlateGray.
                Assert.Equal(Color.SteelBlue.ToArgb(), Settings.Default.MenuBackground.ToArgb());
                Assert.Equal(Color.DarkSlateGray.ToArgb(), Settings.Default.MenuSubsBackground.ToArgb());
                // A fresh window must show the stored values in its menu and check box.
                using (MainFormElement main = Ui.ShowMain())
                {
                    Assert.Equal(!sounds, ((ToolStripMenuItem)Ui.Get(main, "playSoundsMenu")).Checked);
                    Assert.True(((CheckBox)Ui.Get(main, "checkBoxClipConfirm")).Checked);
                }
            });
        }

        [Fact]
        public void AboutShowsTheProductAndVersion()
        {
            string shown = null;
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                using (Ui.OnDialog<AboutCleaner>(about => shown = ((Label)Ui.Get(about, "labelProduct")).Text))
                {
                    Ui.Click(main, "AboutMenu_Click");
                }
            });
            // Only the start of the label is checked, so any text after the product name and
            // version is allowed.
            Assert.StartsWith("Cleaner 1.0.0", shown);
        }

        [Fact]
        public void ClosingSavesTheLastPageAndTheNextStartOpensOnIt()
        {
            Ui.Run(() =>
            {
                // The window is closed explicitly rather than disposed by using, so its closing
                // code stores the Clipboard page as the last tab.
                MainFormElement main = Ui.ShowMain();
                Ui.Click(main, "ButtonClipboard_Click");
                main.Close();
                // The static settings field is cleared so the second window does not reuse the
                // object the first window held.
                Ui.SetStatic(typeof(MainFormElement), "_formSettings", null);
                using (main = new MainFormElement())
                {
                    Assert.IsType<ClipboardOptionMenu>(((Panel)Ui.Get(main, "panelMainContent")).Controls[0]);
                }
            });
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            // LastTab is saved as 0 first, so a Clipboard value found after exit can only have
            // been stored by the exit path.
            MainFormElement.FormSettingUser.LastTab = 0;
            MainFormElement.FormSettingUser.Save();
            Ui.Run(() =>
            {
                var main = new MainFormElement();
                // The Forms timer ticks on the message loop that Application.Run starts, 100 ms
                // in; it stops itself so it acts once.
                var exit = new System.Windows.Forms.Timer { Interval = 100 };
                exit.Tick += (s, e) => { exit.Stop(); Ui.Click(main, "ButtonClipboard_Click"); Ui.Click(main, "ExitMenu_Click"); };
                exit.Start();
                Application.Run(main);
                // Application.Run returns only after the window has closed, and IsDisposed
                // confirms that exit tore it down.
                Assert.True(main.IsDisposed);
            });
            // Clearing the static field keeps later windows from reusing the settings object the
            // exited window held.
            Ui.SetStatic(typeof(MainFormElement), "_formSettings", null);
            Assert.Equal((int)OptionStatus.Clipboard, new FormSettings().LastTab);
        }

        [Theory]
        [InlineData(ExceptionType.Security, true)]
        [InlineData(ExceptionType.General, true)]
        [InlineData(ExceptionType.FileDisk, true)]
        [InlineData(ExceptionType.Security, false)]
        public void ErrorsShowTheDefaultMessageByTheirType(ExceptionType type, bool popups)
        {
            // Popups are set for this case and turned back on after Ui.Run.
            Settings.Default.DisplayErrorPopup = popups;
            var error = new CleanException(type);
            Ui.Run(() =>
            {
                // Both handlers receive the same error, so a case that shows messages shows two
                // identical ones.
                Ui.Call(typeof(Program), "Application_ThreadException", null, new ThreadExceptionEventArgs(error));
                Ui.Call(typeof(Program), "CurrentDomain_UnhandledException", null, new UnhandledExceptionEventArgs(error, false));
            });
            Settings.Default.DisplayErrorPopup = true;

            // Security errors have ExceptElevate appended. For example, Security with popups on
            // expects two messages of ErrorDefaultMessage + ExceptElevate, while FileDisk, or any
            // type with popups off, expects none.
            string expected = Resources.ErrorDefaultMessage + (type == ExceptionType.Security ? Resources.ExceptElevate : string.Empty);
            bool shown = popups && type != ExceptionType.FileDisk;
            Assert.Equal(shown ? new[] { expected, expected } : new string[0], Ui.Messages);
        }
    }
}
