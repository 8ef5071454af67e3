/*
 * Covers the older MainForm window and the CleanUpTemp helper against the real temp folder.
 * Locations is the file path held in CustomLocation's private static _location field; deleting
 * that file makes a test start with no saved locations.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cleaner.Handler;
using Cleaner.Handler.Properties;
using Xunit;

namespace Cleaner.Tests
{
    /// <summary>
    /// The older main window, MainForm, and its helper CleanUpTemp, which stay in the build.
    /// </summary>
    public class OlderWindowTests
    {
        private static readonly string Locations = (string)Ui.Get(typeof(CustomLocation), "_location");

        [Fact]
        public void CleanAllBeforeAnyLocationsWereSavedStillOpensTheWindow()
        {
            File.Delete(Locations);
            Ui.Run(() =>
            {
                // Created and disposed at once with /clean all and /ui; the test passes if neither
                // step throws.
                using (new MainForm(new[] { "/clean", "all", "/ui" }))
                {
                }
            });
        }

        [Fact]
        public void SearchListsTheTempFolderForTheUpperCasedChoice()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "12345");
            File.Delete(Locations);
            Ui.Run(() =>
            {
                // The first window saves the default locations, which the second one lists.
                using (var first = new MainForm())
                {
                    first.Show();
                }
                using (var main = new MainForm())
                {
                    main.Show();
                    var choices = (CheckedListBox)Ui.Get(main, "checkListBoxChoices");
                    // The choice list holds the location names upper-cased, while the tree node
                    // built from the choice shows the title as written.
                    choices.SetItemChecked(choices.Items.IndexOf(Resources.NodeTemporaryTitle.ToUpperInvariant()), true);
                    Ui.Click(main, "ButtonSearch_Click");
                    TreeNode temp = ((TreeView)Ui.Get(main, "treeViewMain")).Nodes.Cast<TreeNode>().Single(node => node.Text == Resources.NodeTemporaryTitle);
                    Assert.Contains(Path.GetFileName(file), temp.Nodes.Cast<TreeNode>().Select(node => node.Text));
                }
            });
        }

        [Fact]
        public void TempCleanKeepsTheProtectedFolderWithItsFilesAndSubfolders()
        {
            // A folder named by Resources.McaffeeTemp in temp, holding a file and a file in a
            // subfolder, must survive while a sibling file is deleted.
            string kept = Path.Combine(Path.GetTempPath(), Resources.McaffeeTemp);
            Directory.CreateDirectory(Path.Combine(kept, "sub"));
            File.WriteAllText(Path.Combine(kept, "a.txt"), "1");
            File.WriteAllText(Path.Combine(kept, "sub", "b.txt"), "1");
            string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(other, "12345");

            // Both handler-style arguments are null, because nothing here needs a sender or event
            // data.
            CleanUpTemp.DeleteTempFiles(null, null);
            Assert.False(File.Exists(other));
            Assert.True(File.Exists(Path.Combine(kept, "a.txt")));
            Assert.True(File.Exists(Path.Combine(kept, "sub", "b.txt")));
        }
    }
}
