using System;

namespace WinRDP
{
    /// <summary>
    /// The options of one session, set by CommandLineParser; each starts at the default that the
    /// help text states.
    /// </summary>
    class CommandLineOptions
    {
        /// <summary>
        /// An empty Server also becomes the window caption when Title is empty.
        /// </summary>
        public String Server { get; set; } = "";
        /// <summary>
        /// 3389 is the standard remote desktop port.
        /// </summary>
        public Int32 Port { get; set; } = 3389;
        public String Username { get; set; } = "";
        /// <summary>
        /// Passed to the control as clear text.
        /// </summary>
        public String Password { get; set; } = "";
        public String Domain { get; set; } = "";
        public String Title { get; set; } = "";
        /// <summary>
        /// Width and Height size both the window's client area and the remote desktop.
        /// </summary>
        public Int32 Width { get; set; } = 1600;
        public Int32 Height { get; set; } = 1200;
        public ColorDepths ColorDepth { get; set; } = ColorDepths.TrueColor32;
        public Int32 MaxReconnectAttempts { get; set; } = 20;
        public Boolean EnableAutoReconnect { get; set; } = true;
        public Boolean EnableDrives { get; set; } = false;
        public Boolean EnablePrinters { get; set; } = false;
        public Boolean EnableClipboard { get; set; } = true;
        public Boolean EnableSmartCards { get; set; } = false;
        public Boolean EnableWindowsKey { get; set; } = true;
        public Boolean EnableCompression { get; set; } = true;
        public Boolean EnableCredentialSspSupport { get; set; } = true;
        public Boolean EnableLogging { get; set; } = false;
    }
}
