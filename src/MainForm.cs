using System;
using System.Drawing;
using System.Windows.Forms;
using AxMSTSCLib;

namespace WinRDP
{
    /// <summary>
    /// The main window: the remote desktop control fills it. When the window loads, every option is
    /// set on the control and it connects; when the session ends, the disconnect dialog is shown
    /// and the window closes.
    /// </summary>
    class MainForm : Form
    {
        private readonly CommandLineOptions options;

        public AxMsRdpClient9NotSafeForScripting Rdp { get; } = new AxMsRdpClient9NotSafeForScripting();

        public MainForm(CommandLineOptions options)
        {
            this.options = options;
            Text = String.IsNullOrEmpty(options.Title) ? options.Server : options.Title;
            ClientSize = new Size(options.Width, options.Height);
            Rdp.Dock = DockStyle.Fill;
            Rdp.OnConnecting += Rdp_OnConnecting;
            Rdp.OnConnected += Rdp_OnConnected;
            Rdp.OnDisconnected += Rdp_OnDisconnected;
            Controls.Add(Rdp);
            Load += MainForm_Load;
        }

        private void MainForm_Load(Object sender, EventArgs e)
        {
            Rdp.Server = options.Server;
            Rdp.UserName = options.Username;
            Rdp.Domain = options.Domain;
            Rdp.DesktopWidth = options.Width;
            Rdp.DesktopHeight = options.Height;
            Rdp.ColorDepth = (Int32)options.ColorDepth;
            Rdp.AdvancedSettings9.RDPPort = options.Port;
            Rdp.AdvancedSettings9.ClearTextPassword = options.Password;
            Rdp.AdvancedSettings9.MaxReconnectAttempts = options.MaxReconnectAttempts;
            Rdp.AdvancedSettings9.EnableAutoReconnect = options.EnableAutoReconnect;
            Rdp.AdvancedSettings9.RedirectDrives = options.EnableDrives;
            Rdp.AdvancedSettings9.RedirectPrinters = options.EnablePrinters;
            Rdp.AdvancedSettings9.RedirectClipboard = options.EnableClipboard;
            Rdp.AdvancedSettings9.RedirectSmartCards = options.EnableSmartCards;
            Rdp.AdvancedSettings9.Compress = options.EnableCompression ? 1 : 0;
            Rdp.AdvancedSettings9.EnableCredSspSupport = options.EnableCredentialSspSupport;
            Rdp.SecuredSettings3.KeyboardHookMode = options.EnableWindowsKey ? 1 : 0;
            Rdp.Connect();
        }

        private void Rdp_OnConnecting(Object sender, EventArgs e)
        {
        }

        private void Rdp_OnConnected(Object sender, EventArgs e)
        {
        }

        private void Rdp_OnDisconnected(Object sender, IMsTscAxEvents_OnDisconnectedEvent e)
        {
            using (DisconnectForm dialog = new DisconnectForm(AcMstscDisconnectReasonTexts.GetText(e.discReason)))
            {
                dialog.ShowDialog(this);
            }
            Close();
        }
    }
}
