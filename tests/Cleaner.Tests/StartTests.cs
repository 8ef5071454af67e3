/*
 * Checks what the main window shows at start and which page each toolbar button places in
 * panelMainContent. Both tests open the window with Ui.ShowMain inside Ui.Run and treat the first
 * control of that panel as the current page.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cleaner.Handler;
using Cleaner.Handler.Forms;
using Xunit;

namespace Cleaner.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensOnUtilitiesWithEachDrivesOwnFigures()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    var page = Assert.IsType<DefaultStartOptions>(((Panel)Ui.Get(main, "panelMainContent")).Controls[0]);
                    var drives = (ListView)Ui.Get(page, "listViewDrives");
                    // Integer division by 1,000,000 gives whole megabytes; for example,
                    // 500,107,862,016 bytes becomes 500107, which the invariant "N" format writes
                    // as 500,107.00.
                    long size = new DriveInfo("/").TotalSize / 1000000;
                    // The drive item's text begins with the drive name and a line break; Single
                    // fails if the root drive is missing or listed twice.
                    string text = drives.Items.Cast<ListViewItem>().Single(item => item.Text.StartsWith("/" + Environment.NewLine)).Text;
                    Assert.Contains(" Free Space: ", text);
                    Assert.EndsWith(" Size: " + size.ToString("N", NumberFormatInfo.InvariantInfo) + " MB", text);
                }
            });
        }

        [Theory]
        [InlineData("buttonFileCache", typeof(CacheOptions))]
        [InlineData("buttonRegistry", typeof(RegForm))]
        [InlineData("buttonClipboard", typeof(ClipboardOptionMenu))]
        [InlineData("buttonStats", typeof(StatisticsOption))]
        [InlineData("buttonSystem", typeof(DefaultStartOptions))]
        public void EachToolbarButtonShowsItsPage(string button, Type page)
        {
            Ui.Run(() =>
            {
                // Opening on the Clipboard page means the buttonSystem case has to switch the
                // content back to DefaultStartOptions rather than find it already shown.
                using (MainFormElement main = Ui.ShowMain((int)Cleaner.Handler.Systems.OptionStatus.Clipboard))
                {
                    ((Button)Ui.Get(Ui.Get(main, "toolAllOptions"), button)).PerformClick();
                    Assert.IsType(page, ((Panel)Ui.Get(main, "panelMainContent")).Controls[0]);
                }
            });
        }
    }
}
