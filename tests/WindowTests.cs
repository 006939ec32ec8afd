using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using AxMSTSCLib;
using Xunit;

// Mono's Windows Forms is not safe for windows made on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinRDP.Tests
{
    /// <summary>
    /// The main window sets the options on the remote desktop control; the disconnect dialog shows
    /// the reason's text at its size.
    /// </summary>
    public class WindowTests
    {
        [Fact]
        public void MainWindowSetsEveryOptionOnTheControl()
        {
            // A live listener on a free port lets the connect started by Load succeed.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Int32 port = ((IPEndPoint)listener.LocalEndpoint).Port;
                CommandLineOptions options = CommandLineParser.Parse(new String[]
                {
                    "server=127.0.0.1", "port=" + port, "username=bob", "password=secret", "domain=CORP",
                    "title=Session", "width=640", "height=480", "colordepth=24", "maxrecons=5",
                    "-autorecon", "+drives", "+printers", "-clip", "+smartcard", "-compression", "-credssp", "-winkey"
                }).Options;

                using (MainForm form = new MainForm(options))
                {
                    // Show raises Load, which copies the options onto the control, so the asserts
                    // must come after it.
                    form.Show();
                    AxMsRdpClient9NotSafeForScripting rdp = form.Rdp;

                    Assert.Equal("Session", form.Text);
                    Assert.Equal(new Size(640, 480), form.ClientSize);
                    Assert.Equal(DockStyle.Fill, rdp.Dock);
                    Assert.Equal("127.0.0.1", rdp.Server);
                    Assert.Equal(port, rdp.AdvancedSettings9.RDPPort);
                    Assert.Equal("bob", rdp.UserName);
                    Assert.Equal("secret", rdp.AdvancedSettings9.ClearTextPassword);
                    Assert.Equal("CORP", rdp.Domain);
                    Assert.Equal(640, rdp.DesktopWidth);
                    Assert.Equal(480, rdp.DesktopHeight);
                    Assert.Equal(24, rdp.ColorDepth);
                    Assert.Equal(5, rdp.AdvancedSettings9.MaxReconnectAttempts);
                    Assert.False(rdp.AdvancedSettings9.EnableAutoReconnect);
                    Assert.True(rdp.AdvancedSettings9.RedirectDrives);
                    Assert.True(rdp.AdvancedSettings9.RedirectPrinters);
                    Assert.False(rdp.AdvancedSettings9.RedirectClipboard);
                    Assert.True(rdp.AdvancedSettings9.RedirectSmartCards);
                    // -compression and -winkey reach the control as 0, not false.
                    Assert.Equal(0, rdp.AdvancedSettings9.Compress);
                    Assert.False(rdp.AdvancedSettings9.EnableCredSspSupport);
                    Assert.Equal(0, rdp.SecuredSettings3.KeyboardHookMode);
                }
            }
            finally
            {
                // The listener is stopped even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void MainWindowWithoutTitleIsCaptionedWithTheServer()
        {
            // The window is never shown, so Load and Connect do not run; only the constructor's
            // caption is checked.
            using (MainForm form = new MainForm(CommandLineParser.Parse(new String[] { "server=host1" }).Options))
            {
                Assert.Equal("host1", form.Text);
            }
        }

        [Fact]
        public void DisconnectDialogShowsTheTextAtItsSize()
        {
            AxMstscDisconnectReasonTextRes res = AxMstscDisconnectReasonTexts.GetText(3);

            using (DisconnectForm dialog = new DisconnectForm(res))
            {
                Assert.Equal(res.Text, dialog.Controls.OfType<Label>().Single().Text);
                // This compares the outer Size, not ClientSize.
                Assert.Equal(new Size(res.Width, res.Height), dialog.Size);
            }
        }
    }
}
