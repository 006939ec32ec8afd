// Stand-in for the Windows Remote Desktop ActiveX control, which exists only on Windows. It has
// only the members that WinRDP uses. It speaks no remote desktop protocol: Connect() resolves
// Server and opens a plain TCP connection to it on RDPPort, and the control paints one line that
// shows what it was given.
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace AxMSTSCLib
{
    /// <summary>
    /// Stand-in for the remote desktop control. Every event is raised on the UI thread; once the
    /// control is disposed its connection is closed and it raises nothing more.
    /// </summary>
    public class AxMsRdpClient9NotSafeForScripting : Control
    {
        private readonly Object sync = new Object();
        private TcpClient client;
        private volatile Boolean closed;
        private String status = "";

        public String Server { get; set; } = "";
        public String UserName { get; set; } = "";
        public String Domain { get; set; } = "";
        public Int32 DesktopWidth { get; set; }
        public Int32 DesktopHeight { get; set; }
        public Int32 ColorDepth { get; set; }
        public RdpAdvancedSettings AdvancedSettings9 { get; } = new RdpAdvancedSettings();
        public RdpSecuredSettings SecuredSettings3 { get; } = new RdpSecuredSettings();

        public event EventHandler OnConnecting;
        public event EventHandler OnConnected;
        public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected;

        /// <summary>
        /// Raises OnConnecting and returns at once; the outcome follows as OnConnected, or as
        /// OnDisconnected with 260 (DNS lookup failed) or 516 (socket connect failed).
        /// </summary>
        public void Connect()
        {
            String server = Server;
            Int32 port = AdvancedSettings9.RDPPort;
            Raise(() => OnConnecting?.Invoke(this, EventArgs.Empty));
            new Thread(() => Run(server, port)) { IsBackground = true }.Start();
        }

        private void Run(String server, Int32 port)
        {
            IPAddress[] addresses;
            try
            {
                addresses = Dns.GetHostAddresses(server);
            }
            catch (Exception)
            {
                RaiseDisconnected(260);
                return;
            }

            TcpClient connection = new TcpClient();
            try
            {
                connection.Connect(addresses, port);
            }
            catch (Exception)
            {
                connection.Close();
                RaiseDisconnected(516);
                return;
            }

            lock (sync)
            {
                if (closed)
                {
                    connection.Close();
                    return;
                }
                client = connection;
            }
            Raise(() =>
            {
                status = DescribeSettings();
                Invalidate();
                OnConnected?.Invoke(this, EventArgs.Empty);
            });

            // The far end closing the connection ends the session: By_Server.
            try
            {
                Byte[] buffer = new Byte[4096];
                while (connection.GetStream().Read(buffer, 0, buffer.Length) > 0)
                {
                }
            }
            catch (Exception)
            {
            }
            RaiseDisconnected(3);
        }

        private String DescribeSettings()
        {
            RdpAdvancedSettings a = AdvancedSettings9;
            return String.Format("{0}:{1}  {2}\\{3}  {4}x{5}  {6} bpp  drives {7}  printers {8}  "
                + "clipboard {9}  smartcards {10}  compression {11}  credssp {12}  winkey {13}  "
                + "autoreconnect {14}  max reconnect attempts {15}",
                Server, a.RDPPort, Domain, UserName, DesktopWidth, DesktopHeight, ColorDepth,
                OnOff(a.RedirectDrives), OnOff(a.RedirectPrinters), OnOff(a.RedirectClipboard),
                OnOff(a.RedirectSmartCards), OnOff(a.Compress == 1), OnOff(a.EnableCredSspSupport),
                OnOff(SecuredSettings3.KeyboardHookMode == 1), OnOff(a.EnableAutoReconnect),
                a.MaxReconnectAttempts);
        }

        private static String OnOff(Boolean value)
        {
            return value ? "on" : "off";
        }

        private void RaiseDisconnected(Int32 discReason)
        {
            Raise(() => OnDisconnected?.Invoke(this, new IMsTscAxEvents_OnDisconnectedEvent(discReason)));
        }

        private void Raise(Action raise)
        {
            if (closed)
            {
                return;
            }
            try
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    if (!closed)
                    {
                        raise();
                    }
                });
            }
            catch (InvalidOperationException)
            {
                // The handle is gone with the window, so nobody is left to hear it.
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(status, Font, brush, new RectangleF(8, 8, Width - 16, Height - 16));
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            lock (sync)
            {
                closed = true;
                client?.Close();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The control's advanced settings that WinRDP sets.
    /// </summary>
    public class RdpAdvancedSettings
    {
        public Int32 RDPPort { get; set; } = 3389;
        public String ClearTextPassword { get; set; } = "";
        public Int32 MaxReconnectAttempts { get; set; }
        public Boolean EnableAutoReconnect { get; set; }
        public Boolean RedirectDrives { get; set; }
        public Boolean RedirectPrinters { get; set; }
        public Boolean RedirectClipboard { get; set; }
        public Boolean RedirectSmartCards { get; set; }
        public Int32 Compress { get; set; }
        public Boolean EnableCredSspSupport { get; set; }
    }

    /// <summary>
    /// The control's secured settings that WinRDP sets.
    /// </summary>
    public class RdpSecuredSettings
    {
        public Int32 KeyboardHookMode { get; set; }
    }
}
