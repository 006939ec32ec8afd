using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace WinRDP.Tests
{
    /// <summary>
    /// +log writes a line for each handler of the main window to the run's log file.
    /// </summary>
    public class LogTests
    {
        // A session whose server closes the connection at once; a timer closes the disconnect
        // dialog, which closes the window.
        private static void RunSession(String logSwitch)
        {
            // Port 0 lets the system pick a free port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // This is the Windows Forms timer, so it ticks on the UI thread while the dialog's
            // modal loop runs and can close the dialog.
            using (Timer closeDialog = new Timer() { Interval = 50 })
            using (MainForm form = new MainForm(CommandLineParser.Parse(new String[]
            {
                "server=127.0.0.1", "port=" + ((IPEndPoint)listener.LocalEndpoint).Port, logSwitch
            }).Options))
            {
                closeDialog.Tick += (sender, e) => Application.OpenForms.OfType<DisconnectForm>().ToList().ForEach(f => f.Close());
                closeDialog.Start();
                form.Show();
                // The accept blocks until the control connects. Closing at once ends its read
                // loop, which gives discReason 3.
                listener.AcceptTcpClient().Close();
                listener.Stop();
                DateTime deadline = DateTime.Now.AddSeconds(10);
                // Events arrive through BeginInvoke, so messages must be pumped. The deadline
                // stops a hang if the window never closes.
                while (form.Visible && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        [Fact]
        public void LogHoldsALineForEachHandlerOnlyWithLogSwitch()
        {
            // Files already present are set aside so leftovers from earlier runs are not counted.
            String[] before = Directory.GetFiles(".", "WinRDP_*.log");

            RunSession("-drives");
            // Without +log, no file is made.
            Assert.Equal(before, Directory.GetFiles(".", "WinRDP_*.log"));

            RunSession("+log");
            String file = Directory.GetFiles(".", "WinRDP_*.log").Except(before).Single();
            String[] lines = File.ReadAllLines(file);
            File.Delete(file);

            Assert.Equal(new String[] { "Load", "OnConnecting", "OnConnected", "OnDisconnected discReason=3", "FormClosing" },
                lines.Select(line => line.Substring(24)).ToArray());
        }
    }
}
