/*
 * Tests the prerequisite dialog by reaching its private fields through reflection and pumping the
 * message loop by hand. The GPU state comes from a temporary file named by GPU_STATE, and clicked
 * URLs are read back from a log file named by XDG_OPEN_LOG. Each test writes the state file before
 * creating the form, and the shared files and registry key are why test parallelization is turned
 * off.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlnoZa.Utils;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrerequisiteCheck.Tests
{
    /// <summary>
    /// Drives the dialog as Program starts it, with the GPU stand-in reading a temporary state file.
    /// </summary>
    public class MainTests
    {
        /// <summary>
        /// Rewritten by each test; SystemHelper reads it again on every call, so a rewrite while a
        /// form is open changes what the next check sees.
        /// </summary>
        private static readonly string StateFile = Path.GetTempFileName();

        private static readonly string OpenLog = Path.GetTempFileName();

        /// <summary>
        /// Sets the process-wide variables once, before any test runs, so every form created here
        /// reads these two files.
        /// </summary>
        static MainTests()
        {
            Environment.SetEnvironmentVariable("GPU_STATE", StateFile);
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", OpenLog);
        }

        /// <summary>
        /// Each case gives the state file text and the names of the rows expected visible; with an
        /// empty file no line matches, so both transcoders report kNoGPUsFound and only gpuLabel
        /// shows.
        /// </summary>
        [Theory]
        [InlineData("", "gpuLabel")]
        [InlineData("kGpu_CUDA=kNoDriverFound", "gpuLabel driverLabel driverLink")]
        [InlineData("kGpu_ATI=kNoAmdCodecs", "gpuLabel driverLabel codecLabel codecLink")]
        [InlineData("kGpu_ATI=kNoKLite", "gpuLabel driverLabel codecLabel kliteLabel kliteLink")]
        [InlineData("kGpu_CUDA=kReady\nkGpu_ATI=kNoKLite", "gpuLabel driverLabel")]
        [InlineData("kGpu_CUDA=kUnsupported\nkGpu_ATI=kReady", "gpuLabel driverLabel codecLabel kliteLabel")]
        public void FirstTickShowsTheRowsOfTheState(string state, string rows)
        {
            using (Main form = Start(state))
            {
                string[] names = { "gpuLabel", "driverLabel", "driverLink", "codecLabel", "codecLink", "kliteLabel", "kliteLink" };
                // Names are filtered in the array's order, so the expected string must list the
                // rows in that same order.
                Assert.Equal(rows, string.Join(" ", names.Where(name => Get<Control>(form, name).Visible)));
            }
        }

        /// <summary>
        /// After a download link opens its page, updateTimer must be enabled.
        /// </summary>
        [Theory]
        [InlineData("kGpu_CUDA=kNoDriverFound", "driverLink", "http://www.nvidia.com/Download/Scan.aspx?lang=en-us")]
        [InlineData("kGpu_ATI=kNoDriverFound", "driverLink", "http://www2.ati.com/drivers/auto/amddriverdownloader.exe")]
        [InlineData("kGpu_ATI=kNoAmdCodecs", "codecLink", "http://www2.ati.com/drivers/12-6_vista_win7_32-64_xcode.exe")]
        [InlineData("kGpu_ATI=kNoKLite", "kliteLink", "http://www.codecguide.com/download_kl.htm")]
        public void DownloadLinkOpensItsPageAndStartsTheRecheck(string state, string link, string url)
        {
            using (Main form = Start(state))
            {
                Assert.Equal(url, Click(form, link));
                Assert.True(Get<Timer>(form, "updateTimer").Enabled);
            }
        }

        [Fact]
        public void RecheckRedrawsOnTheFirstChangeAndStops()
        {
            using (Main form = Start("kGpu_CUDA=kNoDriverFound"))
            {
                Click(form, "driverLink");
                // Written after the click, so only the polling started by the click can notice the
                // driver becoming ready.
                File.WriteAllText(StateFile, "kGpu_CUDA=kReady");
                PumpWhile(() => Get<Timer>(form, "updateTimer").Enabled);

                Assert.False(Get<Timer>(form, "updateTimer").Enabled);
                Assert.False(Get<Control>(form, "driverLink").Visible);
            }
        }

        [Fact]
        public void HelpLinkOpensItsPageWithoutPolling()
        {
            using (Main form = Start("kGpu_CUDA=kNoDriverFound"))
            {
                Assert.Equal("https://en.wikipedia.org/wiki/Hardware_acceleration", Click(form, "helpLink"));
                Assert.False(Get<Timer>(form, "updateTimer").Enabled);
            }
        }

        [Fact]
        public void ShowFormCheckBoxIsStoredAndReadBack()
        {
            string key = Programs.GetRegKey(Programs.ID.Manager);
            // Passing false keeps this from throwing when the key is absent, so the form starts
            // with no stored value.
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            using (Main form = new Main())
            {
                Assert.True(Get<CheckBox>(form, "chkShowForm").Checked);
                Get<CheckBox>(form, "chkShowForm").Checked = false;
            }

            Assert.Equal(0, Regedit.ReadInt(false, key, "ShowPrerequisiteForm", 1));
            using (Main form = new Main())
            {
                Assert.False(Get<CheckBox>(form, "chkShowForm").Checked);
                Get<CheckBox>(form, "chkShowForm").Checked = true;
            }

            Assert.Equal(1, Regedit.ReadInt(false, key, "ShowPrerequisiteForm", 0));
        }

        [Fact]
        public void OkEndsTheProgram()
        {
            Main form = new Main();
            form.Shown += (sender, e) => Get<Button>(form, "btnOK").PerformClick();
            Application.Run(form);
            // Application.Run returns only once the form has closed, so a disposed form shows that
            // OK ended the loop.
            Assert.True(form.IsDisposed);
        }

        private static Main Start(string state)
        {
            File.WriteAllText(StateFile, state);
            Main form = new Main();
            form.Show();
            // Waits until startTimer has turned off, which the tests treat as the form's first
            // check having run.
            PumpWhile(() => Get<Timer>(form, "startTimer").Enabled);

            return form;
        }

        /// <summary>
        /// Clicks a link and returns the URL that the xdg-open stand-in was given.
        /// </summary>
        private static string Click(Main form, string name)
        {
            // Emptied first, so the newline check below only matches output from this click.
            File.WriteAllText(OpenLog, "");
            LinkLabel link = Get<LinkLabel>(form, name);
            // OnLinkClicked is protected, so it is invoked through reflection to raise LinkClicked
            // for the first link without a mouse.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            // A trailing newline is taken to mean the URL has been fully written.
            PumpWhile(() => !File.ReadAllText(OpenLog).EndsWith("\n"));
            return File.ReadAllText(OpenLog).Trim();
        }

        /// <summary>
        /// Runs the message loop while the condition holds, for five seconds at most.
        /// </summary>
        private static void PumpWhile(Func<bool> condition)
        {
            // If the condition still holds after five seconds, this returns anyway, so the test's
            // asserts fail instead of hanging.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (condition() && DateTime.Now < end)
            {
                Application.DoEvents();
            }
        }

        private static T Get<T>(Main form, string name)
        {
            // The name must match a private instance field of Main exactly; otherwise GetField
            // returns null and the call throws.
            return (T)typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
