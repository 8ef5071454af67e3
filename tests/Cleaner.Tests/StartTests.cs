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
        public void MainWindowOpensOnUtilitiesWithTheDrives()
        {
            Ui.Run(() =>
            {
                using (var main = new MainFormElement())
                {
                    main.Show();
                    Application.DoEvents();
                    var panel = (Panel)Ui.Get(main, "panelMainContent");
                    var page = Assert.IsType<DefaultStartOptions>(panel.Controls[0]);
                    var drives = (ListView)Ui.Get(page, "listBoxContent");
                    Assert.Contains(drives.Items.Cast<ListViewItem>(), item => item.Text.Contains("Free Space: "));
                }
            });
        }
    }
}
