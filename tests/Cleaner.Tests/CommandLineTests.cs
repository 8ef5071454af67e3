/*
 * Starts Cleaner.exe from the test output folder under mono, wraps each argument in quotes, and
 * checks its standard output and what it left in the child's temp folder. Every test instance gets
 * new home and temp folders, passed as HOME and TMPDIR so the child's user settings and temporary
 * path fall inside them. The last test instead calls Program.Main in-process and closes the window
 * it opens with a timer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cleaner.Handler;
using Cleaner.Handler.Properties;
using Xunit;

namespace Cleaner.Tests
{
    /// <summary>
    /// Runs the built program with switches, as a child process with its own HOME and TMPDIR.
    /// </summary>
    public class CommandLineTests
    {
        private readonly string _home = Scratch("home");
        private readonly string _temp = Scratch("tmp");

        private static string Scratch(string name)
        {
            // A GUID-named parent keeps each instance's folders apart from other runs.
            string path = Path.Combine(Path.GetTempPath(), "cli-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(path);
            return path;
        }

        private string Run(params string[] args)
        {
            var start = new ProcessStartInfo("mono")
            {
                Arguments = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cleaner.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")),
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["HOME"] = _home;
            start.EnvironmentVariables["TMPDIR"] = _temp;
            using (Process process = Process.Start(start))
            {
                // Waits up to 60 seconds and kills a child that is still running. The output is
                // read either way so a failed assertion can show it.
                bool ended = process.WaitForExit(60000);
                if (!ended)
                {
                    process.Kill();
                }
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(ended, "the program did not end: " + output);
                return output;
            }
        }

        [Fact]
        public void CleanTemporaryFilesDeletesTheFilesOfTmpdir()
        {
            File.WriteAllText(Path.Combine(_temp, "cache.txt"), "cached");
            Directory.CreateDirectory(Path.Combine(_temp, "folder"));
            File.WriteAllText(Path.Combine(_temp, "folder", "inner.txt"), "cached");

            string output = Run("/CLEAN", "Temporary Files");

            Assert.Contains(Resources.ConsoleCacheSuccess, output);
            // Both the file at the top of temp and the one in a subfolder are expected to be gone.
            Assert.False(File.Exists(Path.Combine(_temp, "cache.txt")));
            Assert.False(File.Exists(Path.Combine(_temp, "folder", "inner.txt")));
        }

        [Fact]
        public void CleanOfAnUnknownLocationReportsTheError()
        {
            File.WriteAllText(Path.Combine(_temp, "cache.txt"), "cached");

            // An unknown location name is expected to produce the cache error text and leave the
            // file untouched.
            string output = Run("/clean", "nowhere");

            Assert.Contains(Resources.ConsoleCacheError, output);
            Assert.True(File.Exists(Path.Combine(_temp, "cache.txt")));
        }

        [Fact]
        public void ClipClearsTheClipboard()
        {
            Assert.Contains(Resources.ClipCleared, Run("/clip"));
        }

        [Fact]
        public void MgrStartsDiskCleanup()
        {
            string output = Run("/mgr");

            Assert.Contains(Resources.CleanManagerStarted, output);
            // stubs.log in the child's temp folder is expected to record that cleanmgr.exe ran.
            Assert.Contains("cleanmgr.exe ran", File.ReadAllText(Path.Combine(_temp, "stubs.log")));
        }

        [Fact]
        public void HelpWithUiShowsTheUsageThenOpensTheWindow()
        {
            bool windowOpened = false;
            Ui.Run(() =>
            {
                var closer = new Timer { Interval = 300 };
                // ToArray copies the open forms first, because closing a form changes
                // Application.OpenForms while the loop walks it.
                closer.Tick += (s, e) =>
                {
                    foreach (MainFormElement main in Application.OpenForms.OfType<MainFormElement>().ToArray())
                    {
                        windowOpened = true;
                        main.Close();
                    }
                };
                closer.Start();
                // Main is given /? and /ui, so the help text is expected exactly once and a main
                // window must still open.
                Ui.Call(typeof(Program), "Main", new object[] { new[] { "/?", "/ui" } });
                closer.Dispose();
            });

            Assert.Equal(new[] { Resources.CommandLineHelpMessage }, Ui.Messages);
            Assert.True(windowOpened);
        }
    }
}
