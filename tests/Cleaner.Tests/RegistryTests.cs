/*
 * Before every test the constructor seeds per-user values under Explorer's RunMRU and TypedPaths
 * keys and Internet Explorer's TypedURLs, and makes sure the machine-wide Run key exists. Tests
 * then drive the page, its RegUpdateForm restore dialog, and the CleaningOptimization,
 * CustomLocation and RegistryStringFormat calls behind them, reading results back as value names.
 * Settings.Default is shared, so ConfirmDeletes is reset for each instance and StartRegistry is
 * cleared in a finally block.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using Cleaner.Handler;
using Cleaner.Handler.Forms;
using Cleaner.Handler.Properties;
using Cleaner.Handler.Systems;
using Microsoft.Win32;
using Xunit;

namespace Cleaner.Tests
{
    /// <summary>
    /// The Registry page and its restore dialog, on values seeded in Mono's registry (HKCU lies
    /// under the scratch HOME).
    /// </summary>
    public class RegistryTests
    {
        private const string Explorer = @"Software\Microsoft\Windows\CurrentVersion\Explorer\";
        private const string Run = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string TypedUrls = @"Software\Microsoft\Internet Explorer\TypedURLs";

        public RegistryTests()
        {
            Settings.Default.ConfirmDeletes = false;
            Ui.Answer = DialogResult.Yes;
            Seed(Explorer + "RunMRU", "a", "notepad", "b", "calc");
            Seed(Explorer + "TypedPaths", "url1", "/tmp");
            Seed(TypedUrls, "url1", "http://example.test/");
            // Only the key is created, so later tests can open it without it being missing.
            Registry.LocalMachine.CreateSubKey(Run).Dispose();
        }

        /// <summary>
        /// Takes alternating names and values; an odd count makes namesAndValues[i + 1] run past
        /// the end and throw.
        /// </summary>
        private static void Seed(string key, params string[] namesAndValues)
        {
            using (RegistryKey created = Registry.CurrentUser.CreateSubKey(key))
            {
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    created.SetValue(namesAndValues[i], namesAndValues[i + 1]);
                }
            }
        }

        /// <summary>
        /// OpenSubKey returns null for a missing key, so this throws rather than returning an empty
        /// list. Absence is checked with OpenSubKey directly instead.
        /// </summary>
        private static string[] Values(string key)
        {
            using (RegistryKey opened = Registry.CurrentUser.OpenSubKey(key))
            {
                return opened.GetValueNames();
            }
        }

        private static RegForm ShowPage(MainFormElement main, params string[] names)
        {
            return Ui.ShowPage<RegForm>(main, "Registry_Click", names);
        }

        private static string[] TreeTexts(Control form)
        {
            return ((TreeView)Ui.Get(form, "treeViewMain")).Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
        }

        [Fact]
        public void PreviewListsTheValuesOfTheCheckedLocations()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    RegForm page = ShowPage(main, Resources.RunMru, Resources.TypedLocations);
                    Ui.Press(page, "linkPreviewRegistry");
                    // RunMRU was seeded with two values and TypedPaths with one. The texts are
                    // sorted so the check does not depend on the tree's order.
                    Assert.Equal(new[] { Resources.TypedLocations + " ( 1 )", Resources.RunMru + " ( 2 )" }, TreeTexts(page).OrderByDescending(t => t));

                    Ui.Press(page, "linkClearList");
                    Assert.Empty(TreeTexts(page));
                }
            });
        }

        [Fact]
        public void CleanRegistryDeletesTheValuesAndTheDialogRestoresThem()
        {
            Settings.Default.ConfirmDeletes = true;
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    RegForm page = ShowPage(main, Resources.RunMru, Resources.TypedUrlTitle);
                    Ui.Press(page, "linkPreviewRegistry");
                    Ui.Press(page, "linkDelete");
                    Assert.Equal(new[] { Resources.ConfirmDeleteFiles }, Ui.Messages);
                    // 3 is RunMRU's two values plus the one TypedURLs value.
                    Assert.Equal(Resources.RegistryCleanedCount + 3, TreeTexts(page)[0]);
                    Assert.Empty(Values(Explorer + "RunMRU"));
                    Assert.Empty(Values(TypedUrls));

                    string[] listed = null;
                    // The callback loads the saved backup, keeps the names listed under its first
                    // node, checks that node and restores it.
                    using (Ui.OnDialog<RegUpdateForm>(dialog =>
                    {
                        Ui.Press(dialog, "buttonLoadSaved");
                        TreeNode saved = ((TreeView)Ui.Get(dialog, "treeViewMain")).Nodes[0];
                        listed = saved.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
                        saved.Checked = true;
                        Ui.Press(dialog, "buttonRestore");
                    }))
                    {
                        Ui.Press(page, "linkRestore");
                    }

                    Assert.Contains(Resources.RunMru, listed);
                    Assert.Contains(Resources.TypedUrlTitle, listed);
                }
            });
            // The assertion sorts RunMRU's names because GetValueNames promises no order.
            Assert.Equal(new[] { "a", "b" }, Values(Explorer + "RunMRU").OrderBy(n => n));
            Assert.Equal(new[] { "url1" }, Values(TypedUrls));
        }

        [Fact]
        public void CleanAndViewRegistryFromTheActionMenu()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    ShowPage(main, Resources.TypedLocations);
                    Ui.Click(main, "ViewCleanRegistry_Click");
                }
            });
            // Only the checked TypedLocations entry is cleaned, so TypedPaths is emptied while
            // RunMRU keeps its values.
            Assert.Empty(Values(Explorer + "TypedPaths"));
            Assert.NotEmpty(Values(Explorer + "RunMRU"));
        }

        [Fact]
        public void StartUpCleanDeletesTheRegistryWhenChosen()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    ShowPage(main, Resources.RunMru);
                }
                Settings.Default.StartRegistry = true;
                try
                {
                    Ui.ShowMain((int)OptionStatus.Registry).Dispose();
                }
                finally
                {
                    Settings.Default.StartRegistry = false;
                }
            });
            Assert.Empty(Values(Explorer + "RunMRU"));
        }

        [Fact]
        public void UncheckedLocationsSurviveARestart()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    ShowPage(main, Resources.RunMru);
                }
                Ui.SetStatic(typeof(MainFormElement), "_formSettings", null);
                using (MainFormElement main = Ui.ShowMain())
                {
                    Ui.Click(main, "Registry_Click");
                    // Pending messages are processed before the page's checked list is read.
                    Application.DoEvents();
                    var choices = (CheckedListBox)Ui.Get(Ui.Page<RegForm>(main), "checkListBoxChoices");
                    Assert.Equal(new object[] { Resources.RunMru }, choices.CheckedItems.Cast<object>());
                }
            });
        }

        [Fact]
        public void StartupItemsAreRemovedAfterABackupOnlyByAnAdministrator()
        {
            string name = "CleanerTest" + Guid.NewGuid().ToString("N");
            string kept = "CleanerTest" + Guid.NewGuid().ToString("N");
            // Two uniquely named Run values: one the test removes and one it keeps.
            using (RegistryKey run = Registry.LocalMachine.CreateSubKey(Run))
            {
                run.SetValue(name, "/bin/true");
                run.SetValue(kept, "/bin/true");
            }
            Settings.Default.ConfirmDeletes = true;
            // Membership in the Administrators role decides which branch below runs and what the
            // final check expects.
            bool administrator = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole("Administrators");
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    RegForm page = ShowPage(main);
                    var startup = (ListView)Ui.Get(page, "listRemoved");
                    if (!administrator)
                    {
                        // Without that role the list shows only the RequiresElevated row, with
                        // check boxes turned off.
                        Assert.Equal(Resources.RequiresElevated, startup.Items[0].Text);
                        Assert.False(startup.CheckBoxes);
                        return;
                    }
                    // A row checked and then kept with No is not removed with a later one.
                    Ui.Answer = DialogResult.No;
                    startup.Items.Cast<ListViewItem>().Single(item => item.Text == kept).Checked = true;
                    Ui.Press(page, "linkUpdateStartupItems");
                    Ui.Answer = DialogResult.Yes;
                    startup.Items.Cast<ListViewItem>().Single(item => item.Text == name).Checked = true;
                    Ui.Press(page, "linkUpdateStartupItems");
                    // The removed item leaves the list. The one answered No earlier stays in the
                    // registry, as the check after Ui.Run confirms.
                    Assert.DoesNotContain(startup.Items.Cast<ListViewItem>(), item => item.Text == name);

                    // With AllowStartup set, the dialog's start-up button is expected to list the
                    // removed item, with its command /bin/true as a child node.
                    using (var dialog = new RegUpdateForm { AllowStartup = true })
                    {
                        Ui.Press(dialog, "buttonStartupItems");
                        TreeNode header = ((TreeView)Ui.Get(dialog, "treeViewMain")).Nodes[0];
                        Assert.Equal(Resources.RestoreStartupItems, header.Text);
                        Assert.Contains(header.Nodes.Cast<TreeNode>(), node => node.Text == name && node.Nodes[0].Text == "/bin/true");
                    }
                }
            });
            using (RegistryKey run = Registry.LocalMachine.OpenSubKey(Run))
            {
                // The test value is gone only when the test runs as administrator; the one kept
                // with No is still there in every case.
                Assert.Equal(!administrator, run.GetValueNames().Contains(name));
                Assert.Contains(kept, run.GetValueNames());
            }
        }

        [Fact]
        public void FormatsNameLocationsAndTasksAndReadLocationNamesBack()
        {
            var format = new RegistryStringFormat();
            // Formatting each ExpLocations value with E and reading it back with ConvertE must
            // give the same number.
            foreach (ExpLocations location in Enum.GetValues(typeof(ExpLocations)))
            {
                Assert.Equal((int)location, RegistryStringFormat.ConvertE(string.Format(format, "{0:E}", location)));
            }
            // F adds .cln to a bare name, lower-case f leaves log.txt as given, P and p give
            // spaced option titles, and All formats as empty.
            Assert.Equal("log.cln", string.Format(format, "{0:F}", "log"));
            Assert.Equal("log.txt", string.Format(format, "{0:f}", "log.txt"));
            Assert.Equal("Clean Manager", string.Format(format, "{0:P}", OptionStatus.CleanManager));
            Assert.Equal("System Restore", string.Format(format, "{0:p}", OptionStatus.SystemRestore));
            Assert.Equal(string.Empty, string.Format(format, "{0:P}", OptionStatus.All));
            var pair = new RegistryKeyValuePair();
            pair.RegistryItemList.Add(new RegistryItem { ValueName = "a" });
            pair.RegistryItemList.Add(new RegistryItem { ValueName = "b" });
            // R joins the items' own text with semicolons.
            Assert.Equal(pair.RegistryItemList[0] + ";" + pair.RegistryItemList[1], string.Format(format, "{0:R}", pair));
        }

        [Fact]
        public void DeleteRegistryItemEmptiesTheLocationAndRestoreWritesEachValueBackToItsKey()
        {
            Seed(Explorer + "StreamMRU", "MRUList", "ab");
            Seed(Explorer + @"StreamMRU\Sub", "0", "zero");
            Seed(Explorer + @"StreamMRU\Sub2", "1", "one");
            // The preview is taken before deleting, so the pair still holds the values the restore
            // writes back.
            RegistryKeyValuePair pair = CleaningOptimization.PreviewRegistry(ExpLocations.StreamMRU);

            // The three values go on the first item's pass; the second pass finds Sub and Sub2
            // empty and deletes each key itself, counting one for each.
            Assert.Equal(5, CleaningOptimization.DeleteRegistryItem(pair));
            Assert.Empty(Values(Explorer + "StreamMRU"));
            // Sub was deleted as a key, so OpenSubKey returns null for it.
            Assert.Null(Registry.CurrentUser.OpenSubKey(Explorer + @"StreamMRU\Sub"));

            // Restore counts only the three values, not keys, and recreates Sub and Sub2 as it
            // writes each value back.
            Assert.Equal(3, CleaningOptimization.RestoreRegistryItem(pair));
            Assert.Equal(new[] { "MRUList" }, Values(Explorer + "StreamMRU"));
            Assert.Equal(new[] { "0" }, Values(Explorer + @"StreamMRU\Sub"));
            Assert.Equal(new[] { "1" }, Values(Explorer + @"StreamMRU\Sub2"));
        }

        [Fact]
        public void StartItemBackupsAreKeptOnceAndStayWhenTheRestoreFails()
        {
            // A start item is a name and a command joined by a comma; the GUID keeps the name
            // unique.
            string item = "CleanerTest" + Guid.NewGuid().ToString("N") + ",/bin/true";
            Assert.True(Cleaner.Handler.Systems.CustomLocation.BackupStartItem(item));
            Assert.True(Cleaner.Handler.Systems.CustomLocation.BackupStartItem(item));
            // Backing the same item up twice succeeds both times but stores it only once.
            Assert.Single(Cleaner.Handler.Systems.CustomLocation.GetStartupItems(), item);

            // Mono's registry refuses RegistryValueKind.Unknown, so the restore fails here.
            Assert.Throws<CleanException>(() => Cleaner.Handler.Systems.CustomLocation.RestoreStartItem(item, CleaningOptimization.Comma));
            // The failed restore leaves the backup in place.
            Assert.Contains(item, Cleaner.Handler.Systems.CustomLocation.GetStartupItems());
        }
    }
}
