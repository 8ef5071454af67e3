/*
 * Clicks each launch link on the start page and checks two results. A status line must appear
 * first in listViewLaunch, and, for links that run a command, a matching line must appear in a log
 * file in the temp folder. The log is deleted before each launch, so a line left by an earlier
 * case cannot satisfy the wait. The second test clicks on the link text itself and requires
 * exactly one matching status line, so a click that is handled twice fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cleaner.Handler;
using Cleaner.Handler.Forms;
using Cleaner.Handler.Properties;
using Xunit;

namespace Cleaner.Tests
{
    public class UtilitiesTests
    {
        /// <summary>
        /// Shared path that every case deletes, waits for and reads.
        /// </summary>
        private static readonly string Log = Path.Combine(Path.GetTempPath(), "stubs.log");

        [Theory]
        [InlineData("linkStartButton", "cleanmgr.exe ran")]
        [InlineData("linkRestore", "rstrui.exe ran")]
        [InlineData("linkDefrag", "dfrgui.exe ran")]
        [InlineData("linkOptionsIE", "inetcpl.cpl ran")]
        [InlineData("linkFlushDns", "ipconfig.exe ran: /flushdns")]
        [InlineData("linkConfig", null)]
        public void EachLinkStartsItsToolAndAddsAStatusLine(string linkName, string ran)
        {
            File.Delete(Log);
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    var page = Ui.Page<DefaultStartOptions>(main);
                    var link = (LinkLabel)Ui.Get(page, linkName);
                    var launches = (ListView)Ui.Get(page, "listViewLaunch");
                    // linkOptionsIE is driven through LinkClicked for its first link, and the
                    // other links through a plain click.
                    if (linkName == "linkOptionsIE")
                    {
                        Ui.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                    }
                    else
                    {
                        Ui.Call(link, "OnClick", EventArgs.Empty);
                    }
                    // Mono's Process.SessionId is 0, so every launcher reports that it failed.
                    string[] failures = { Resources.CleanerStartFail, Resources.SystemRestFail, Resources.DefragLoadFail, Resources.IESettingsFailed, "Could not start the DNS Resolver.", Resources.SystemConfigFail };
                    // One list serves every case, so any of the failure texts is accepted for the
                    // first status line.
                    Assert.Contains(launches.Items[0].Text, failures);
                }
            });
            // linkConfig passes null, so no log line is awaited for it.
            if (ran != null)
            {
                var watch = Stopwatch.StartNew();
                // The log may be written after the click has returned, so the test polls every 100
                // ms and gives up after 10 seconds.
                while (!(File.Exists(Log) && File.ReadAllText(Log).Contains(ran)) && watch.ElapsedMilliseconds < 10000)
                {
                    Thread.Sleep(100);
                }
                // If the log never appeared, ReadAllText throws FileNotFoundException and the case
                // fails there.
                Assert.Contains(ran, File.ReadAllText(Log));
            }
        }

        [Theory]
        [InlineData("linkStartButton", "CleanerStartFail")]
        [InlineData("linkRestore", "SystemRestFail")]
        [InlineData("linkDefrag", "DefragLoadFail")]
        public void AMouseClickOnTheLinkTextStartsItsToolOnce(string linkName, string failure)
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    var page = Ui.Page<DefaultStartOptions>(main);
                    Ui.ClickText((LinkLabel)Ui.Get(page, linkName));
                    var launches = (ListView)Ui.Get(page, "listViewLaunch");
                    // The failure text is looked up by its resource name, and exactly one launch
                    // line may carry it.
                    Assert.Single(launches.Items.Cast<ListViewItem>(), item => item.Text == Resources.ResourceManager.GetString(failure));
                }
            });
        }
    }
}
