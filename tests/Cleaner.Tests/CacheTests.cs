/*
 * Drives the File Cleaner page through the main window: each test opens the page with chosen
 * locations checked, presses its links, and checks the tree, the status label and the files on
 * disk. xUnit builds a new instance per test, so the field initializers give every test a fresh
 * a.txt and movie.sol, each in its own GUID-named folder. Settings.Default is static and shared,
 * so the constructor resets ConfirmDeletes for each test, and tests that turn on a start-up clean
 * turn it off again in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cleaner.Handler;
using Cleaner.Handler.Forms;
using Cleaner.Handler.Properties;
using Cleaner.Handler.Systems;
using Xunit;

namespace Cleaner.Tests
{
    /// <summary>
    /// The File Cleaner page on files made in the scratch TMPDIR and Flash folder that tests/run
    /// sets up.
    /// </summary>
    public class CacheTests
    {
        /// <summary>
        /// This is the Flash shared-objects folder under the user's application data, which the
        /// MacroMedia location is expected to cover.
        /// </summary>
        private static readonly string Flash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Macromedia", "Flash Player", "#SharedObjects");
        private readonly string _tempFile = Make(Path.GetTempPath(), "a.txt");
        private readonly string _flashFile = Make(Flash, "movie.sol");
        private readonly string _keptFile = Path.Combine(Path.GetTempPath(), "kept.ini");

        public CacheTests()
        {
            File.WriteAllText(_keptFile, "kept");
            Settings.Default.ConfirmDeletes = false;
            Ui.Answer = DialogResult.Yes;
        }

        /// <summary>
        /// Creates a new GUID-named subfolder of parent, writes a 5-byte file called name inside it
        /// and returns the file's path. The folder keeps runs apart, and the folder itself is
        /// counted as a removed item.
        /// </summary>
        private static string Make(string parent, string name)
        {
            string folder = Path.Combine(parent, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, "12345");
            return path;
        }

        internal static CacheOptions ShowPage(MainFormElement main, params string[] names)
        {
            return Ui.ShowPage<CacheOptions>(main, "FileCleaner_Click", names);
        }

        [Fact]
        public void PreviewListsTheCheckedLocationsFiles()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    CacheOptions page = ShowPage(main, Resources.NodeTemporaryTitle, Resources.MacroMedia);
                    Ui.Press(page, "linkPreviewCache");

                    var tree = (TreeView)Ui.Get(page, "treeViewMain");
                    // Top-level nodes are locations and their children are files, so only the
                    // second level is gathered.
                    string[] files = tree.Nodes.Cast<TreeNode>().SelectMany(node => node.Nodes.Cast<TreeNode>()).Select(node => node.Text).ToArray();
                    Assert.Contains("a.txt", files);
                    Assert.Contains("movie.sol", files);
                    // kept.ini sits directly in the temp folder rather than in a subfolder, and
                    // the test expects it to be left out of the preview.
                    Assert.DoesNotContain("kept.ini", files);
                    Assert.True(File.Exists(_tempFile));

                    // The state is captured first so the toggle can be checked without assuming
                    // whether the node starts expanded.
                    bool expanded = tree.Nodes[0].IsExpanded;
                    Ui.Press(page, "labelPreviewCache");
                    Assert.NotEqual(expanded, tree.Nodes[0].IsExpanded);

                    Ui.Press(page, "linkClearList");
                    Assert.Empty(tree.Nodes);
                }
            });
        }

        [Fact]
        public void RemoveFilesDeletesReportsAndSavesTheList()
        {
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            // Turned on here so the delete must prompt once with the ConfirmDeleteFiles text.
            Settings.Default.ConfirmDeletes = true;
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    CacheOptions page = ShowPage(main, Resources.NodeTemporaryTitle, Resources.MacroMedia);
                    Ui.Press(page, "linkDelete");

                    Assert.Equal(new[] { Resources.ConfirmDeleteFiles }, Ui.Messages);
                    Assert.False(File.Exists(_tempFile));
                    Assert.False(File.Exists(_flashFile));
                    Assert.True(File.Exists(_keptFile));
                    var removed = (ListBox)Ui.Get(page, "listRemoved");
                    Assert.Contains(Resources.Removed + _tempFile, removed.Items.Cast<string>());
                    Assert.StartsWith("Results: ", ((Label)Ui.Get(page, "labelStatus")).Text);
                    Assert.True(main.AllCleanSizeList[CacheOptions.CountDeleteCalled] >= 10);

                    Ui.SaveAs = saved;
                    // The save link is clicked while the window is still open; the lines it wrote
                    // are checked after Ui.Run returns.
                    Ui.ClickText((LinkLabel)Ui.Get(page, "linkSaveCleanedFile"));
                }
            });
            Assert.Single(Ui.Messages, saved);
            Assert.Contains(Resources.Removed + _tempFile, File.ReadAllLines(saved));
        }

        [Fact]
        public void RemoveFilesSumsFileBytesAndCountsEachFolderAsOne()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    // Only MacroMedia is checked. The first delete empties the Flash folder,
                    // including this test's own movie.sol, so the next run sees just the new file.
                    CacheOptions page = ShowPage(main, Resources.MacroMedia);
                    Ui.Press(page, "linkDelete");
                    Make(Flash, "movie.sol");
                    Ui.Press(page, "linkDelete");
                    // The second run removes one 5-byte file plus its folder, which makes 2 items.
                    // 5 bytes shows as 0.01 KB, which matches dividing by 1000 and rounding to two
                    // places; dividing by 1024 would give 0.00.
                    Assert.Equal("Results: 0.01 KB - Total items removed: 2", ((Label)Ui.Get(page, "labelStatus")).Text);
                    File.WriteAllBytes(Make(Flash, "big.sol"), new byte[2500000]);
                    Ui.Press(page, "linkDelete");
                    // 2,500,000 bytes shows as 2.50 MB, again 1000-based. The count stays 2
                    // because the previous file and folder were already gone.
                    Assert.Equal("Results: 2.50 MB - Total items removed: 2", ((Label)Ui.Get(page, "labelStatus")).Text);
                }
            });
        }

        [Fact]
        public void DeleteFilesLeavesAFolderThatIsNotALocation()
        {
            string file = Make(Path.GetTempPath(), "other.txt");
            // The folder is a new GUID-named subfolder of temp, not one of the cleaning locations,
            // and the test expects DeleteFiles to return null and touch nothing.
            var other = new FileDetail { FullPath = Path.GetDirectoryName(file), NameShort = "other", FileSize = -20000 };

            Assert.Null(CleaningOptimization.DeleteFiles(other));
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void RemoveFilesAnsweredNoKeepsTheFiles()
        {
            Settings.Default.ConfirmDeletes = true;
            Ui.Answer = DialogResult.No;
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    // With ConfirmDeletes on and Ui.Answer set to No, the test expects the temp
                    // file to survive.
                    Ui.Press(ShowPage(main, Resources.NodeTemporaryTitle), "linkDelete");
                }
            });
            Assert.True(File.Exists(_tempFile));
        }

        [Fact]
        public void StopEndsTheRunBetweenLocations()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    CacheOptions page = ShowPage(main, Resources.NodeTemporaryTitle, Resources.MacroMedia);
                    var stop = new Timer { Interval = 1 };
                    stop.Tick += (s, e) => Ui.Call(Ui.Get(page, "linkStop"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                    stop.Start();
                    // Due at once, the tick comes at the first DoEvents of the run, after the
                    // first location.
                    System.Threading.Thread.Sleep(20);
                    Ui.Press(page, "linkDelete");
                    // Disposing stops the timer so it cannot fire again after the run has ended.
                    stop.Dispose();
                }
            });
            // Temporary Files is cleaned before the stop takes effect, while the Flash location is
            // never reached.
            Assert.False(File.Exists(_tempFile));
            Assert.True(File.Exists(_flashFile));
        }

        [Fact]
        public void CleanAndViewCacheFromTheActionMenu()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    ShowPage(main, Resources.NodeTemporaryTitle);
                    Ui.Click(main, "ViewCleanCache_Click");
                }
            });
            Assert.False(File.Exists(_tempFile));
        }

        [Fact]
        public void StartUpCleanDeletesTheCacheWhenChosen()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    // Visiting the page with only Temporary Files checked decides what the
                    // start-up run then cleans.
                    ShowPage(main, Resources.NodeTemporaryTitle);
                }
                Settings.Default.StartCache = true;
                try
                {
                    // The second window is created with the FileCaches option and disposed at
                    // once, so the clean must already have happened by then.
                    Ui.ShowMain((int)OptionStatus.FileCaches).Dispose();
                }
                finally
                {
                    // Reset even on failure, because the setting is shared by every later test and
                    // window.
                    Settings.Default.StartCache = false;
                }
            });
            Assert.False(File.Exists(_tempFile));
        }

        [Fact]
        public void UncheckedLocationsSurviveARestart()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    ShowPage(main, Resources.NodeTemporaryTitle);
                }
                // Clearing MainFormElement's static _formSettings keeps the second window from
                // reusing state the first one left in memory. Its checked list must therefore come
                // from what was saved.
                Ui.SetStatic(typeof(MainFormElement), "_formSettings", null);
                using (MainFormElement main = Ui.ShowMain())
                {
                    Ui.Click(main, "FileCleaner_Click");
                    var choices = (CheckedListBox)Ui.Get(Ui.Page<CacheOptions>(main), "checkListBoxChoices");
                    Assert.Equal(new object[] { Resources.NodeTemporaryTitle }, choices.CheckedItems.Cast<object>());
                }
            });
        }
    }
}
