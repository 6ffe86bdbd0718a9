/*
 * Runs the p812new3 window's update check, raised as a click on its first link, against an update
 * service started for each test on Port, or against nothing at all, and returns the message box
 * texts that follow, in order.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TALBETO.Tests
{
    /// <summary>
    /// The update check of NMainForm_p812new3 against stubs/update/service.py, reached as the
    /// program reaches it: through the http_proxy setting.
    /// </summary>
    public class UpdateTests
    {
        const int Port = 18080;

        public UpdateTests()
        {
            // The program's requests go through the proxy named in this process-wide variable, so
            // they reach the service on Port. The assembly turns off parallel tests, so no other
            // test sees this setting while it runs.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
        }

        static string[] CheckAgainst(string version)
        {
            Process service = null;
            // A null version starts no service, so nothing listens on Port and the check cannot
            // connect.
            if (version != null)
            {
                service = Root.Start("python3", "stubs/update/service.py " + Port + " " + version);
                WaitForService();
            }
            try
            {
                using (var w = new Window("p812new3"))
                using (var dialogs = new Dialogs(text => DialogResult.No))
                {
                    var link = w.Get<LinkLabel>("linkLabel1");
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    // Every box is answered No, so the update offer is declined and the window
                    // must stay open.
                    Assert.False(w.Form.IsDisposed);
                    return dialogs.Texts;
                }
            }
            finally
            {
                if (service != null)
                {
                    // This runs in finally, so a failed assertion still frees Port for the next
                    // test.
                    service.Kill();
                    service.WaitForExit();
                }
            }
        }

        static void WaitForService()
        {
            // Tries up to 100 times, 50 ms apart, for about 5 seconds. If the service never
            // accepts, this returns anyway and the test fails on its texts.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", Port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(50);
                }
            }
        }

        [Fact]
        public void SameVersionIsUpToDate()
        {
            // The service serves the version from the program's own configuration, so the two
            // versions match.
            Assert.Equal(new[] { "已是最新版本" }, CheckAgainst(ConfigurationManager.AppSettings["version"]));
        }

        [Fact]
        public void NewerVersionOffersTheUpdate()
        {
            Assert.Equal(new[] { "已有新版軟體是否要更新?" }, CheckAgainst("99.0"));
        }

        [Fact]
        public void NoServiceAsksToCheckTheNetwork()
        {
            Assert.Equal(new[] { "請檢查網路連線" }, CheckAgainst(null));
        }
    }
}
