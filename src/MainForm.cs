using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxMSTSCLib;

namespace WinRDP
{
    /// <summary>
    /// The main window: the remote desktop control fills it. When the window loads, every option is
    /// set on the control and it connects; when the session ends, the disconnect dialog is shown
    /// and the window closes. With EnableLogging each handler appends a line to the run's log file
    /// in the current directory.
    /// </summary>
    class MainForm : Form
    {
        private readonly CommandLineOptions options;
        /// <summary>
        /// The name is fixed when the window is made, so one run appends to one file. The stamp has
        /// one-second resolution, so two windows made in the same second share a file.
        /// </summary>
        private readonly String logFile = "WinRDP_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log";

        public AxMsRdpClient9NotSafeForScripting Rdp { get; } = new AxMsRdpClient9NotSafeForScripting();

        public MainForm(CommandLineOptions options)
        {
            this.options = options;
            // IsNullOrEmpty also covers a null Title.
            Text = String.IsNullOrEmpty(options.Title) ? options.Server : options.Title;
            // ClientSize matches the remote desktop size, so the docked control shows it without
            // scaling.
            ClientSize = new Size(options.Width, options.Height);
            Rdp.Dock = DockStyle.Fill;
            // These handlers are wired before Load, so OnConnecting, raised inside Connect, is
            // heard.
            Rdp.OnConnecting += Rdp_OnConnecting;
            Rdp.OnConnected += Rdp_OnConnected;
            Rdp.OnDisconnected += Rdp_OnDisconnected;
            Controls.Add(Rdp);
            Load += MainForm_Load;
            FormClosing += MainForm_FormClosing;
        }

        private void Log(String text)
        {
            if (options.EnableLogging)
            {
                // The stamp is 23 characters ("2024-01-31 12:34:56.789"), and with the space the
                // text starts at index 24. LogTests strips exactly 24.
                File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine);
            }
        }

        private void MainForm_Load(Object sender, EventArgs e)
        {
            Log("Load");
            // Every setting must be in place before Connect on the last line.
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
            // Compress and KeyboardHookMode are ints, so true maps to 1 and false to 0.
            Rdp.AdvancedSettings9.Compress = options.EnableCompression ? 1 : 0;
            Rdp.AdvancedSettings9.EnableCredSspSupport = options.EnableCredentialSspSupport;
            Rdp.SecuredSettings3.KeyboardHookMode = options.EnableWindowsKey ? 1 : 0;
            Rdp.Connect();
        }

        private void Rdp_OnConnecting(Object sender, EventArgs e)
        {
            Log("OnConnecting");
        }

        private void Rdp_OnConnected(Object sender, EventArgs e)
        {
            Log("OnConnected");
        }

        private void Rdp_OnDisconnected(Object sender, IMsTscAxEvents_OnDisconnectedEvent e)
        {
            Log("OnDisconnected discReason=" + e.discReason);
            // GetText never returns null. ShowDialog blocks until the dialog closes, and only then
            // does the window close.
            using (DisconnectForm dialog = new DisconnectForm(AxMstscDisconnectReasonTexts.GetText(e.discReason)))
            {
                dialog.ShowDialog(this);
            }
            // Close raises FormClosing, so "FormClosing" is always the last log line.
            Close();
        }

        private void MainForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            Log("FormClosing");
        }
    }
}
