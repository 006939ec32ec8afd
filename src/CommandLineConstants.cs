/*
 * Holds the fixed argument keys, the set the parser accepts, and the help screen built from them.
 * Each KEY_ constant is both the text a user types before any "=" and a switch label in
 * CommandLineParser.OptionsMapper. KnownArgumentKeys decides which typed keys count as known at
 * all. The private _TEXT constants feed only GenerateHelpText, which lays each key and its
 * description out in fixed-width columns under three section headings. Adding an option therefore
 * needs a new key constant, an entry in KnownArgumentKeys, a mapper case and, to show it, a help
 * line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WinRDP
{
    /// <summary>
    /// Has only const and static members; callers reach them through the type name.
    /// </summary>
    class CommandLineConstants
    {
        // ignore case
        public const String KEY_HELP = "help";
        /// <summary>
        /// Every key must stay lower-case. ParseArg lower-cases what was typed before the lookup in
        /// KnownArgumentKeys, whose default comparison is case-sensitive, so a key with a capital
        /// letter could never match. A key missing from that set is reported unknown even if
        /// OptionsMapper handles it.
        /// </summary>
        public const String KEY_SERVER = "server";
        public const String KEY_PORT = "port";
        public const String KEY_USERNAME = "username";
        public const String KEY_PASSWORD = "password";
        public const String KEY_DOMAIN = "domain";
        public const String KEY_TITLE = "title";
        public const String KEY_WIDTH = "width";
        public const String KEY_HEIGHT = "height";
        public const String KEY_COLOR_DEPTH = "colordepth";
        public const String KEY_MAX_RECONNECT_ATTEMPTS = "maxrecons";
        /// <summary>
        /// The leading "+" or "-" is part of the key itself, so "+drives" and "-drives" are two
        /// separate keys that the mapper turns into true and false for one option.
        /// </summary>
        public const String KEY_ENABLE_DRIVES = "+drives";
        public const String KEY_DISABLE_DRIVES = "-drives";
        public const String KEY_ENABLE_PRINTERS = "+printers";
        public const String KEY_DISABLE_PRINTERS = "-printers";
        public const String KEY_ENABLE_CLIPBOARD = "+clip";
        public const String KEY_DISABLE_CLIPBOARD = "-clip";
        public const String KEY_ENABLE_SMARTCARDS = "+smartcard";
        public const String KEY_DISABLE_SMARTCARDS = "-smartcard";
        public const String KEY_ENABLE_AUTO_RECONNECT = "+autorecon";
        public const String KEY_DISABLE_AUTO_RECONNECT = "-autorecon";
        public const String KEY_ENABLE_WINDOWSKEY = "+winkey";
        public const String KEY_DISABLE_WINDOWSKEY = "-winkey";
        public const String KEY_ENABLE_COMPRESSION = "+compression";
        public const String KEY_DISABLE_COMPRESSION = "-compression";
        /// <summary>
        /// Credential SSP has only a disable key, and logging below has only an enable key, so the
        /// mapper can set each of them to just one value.
        /// </summary>
        public const String KEY_DISABLE_CRED_SSP_SUPPORT = "-credssp";
        public const String KEY_ENABLE_LOGGING = "+log";

        // must match
        public static HashSet<String> KnownArgumentKeys { get; } = new HashSet<String>()
        {
            KEY_HELP,
            KEY_SERVER,
            KEY_PORT,
            KEY_USERNAME,
            KEY_PASSWORD,
            KEY_DOMAIN,
            KEY_TITLE,
            KEY_WIDTH, 
            KEY_HEIGHT, 
            KEY_COLOR_DEPTH, 
            KEY_MAX_RECONNECT_ATTEMPTS,
            KEY_ENABLE_DRIVES,
            KEY_DISABLE_DRIVES,
            KEY_ENABLE_PRINTERS, 
            KEY_DISABLE_PRINTERS, 
            KEY_ENABLE_CLIPBOARD, 
            KEY_DISABLE_CLIPBOARD, 
            KEY_ENABLE_SMARTCARDS, 
            KEY_DISABLE_SMARTCARDS, 
            KEY_ENABLE_AUTO_RECONNECT, 
            KEY_DISABLE_AUTO_RECONNECT, 
            KEY_ENABLE_WINDOWSKEY, 
            KEY_DISABLE_WINDOWSKEY, 
            KEY_ENABLE_COMPRESSION, 
            KEY_DISABLE_COMPRESSION, 
            KEY_DISABLE_CRED_SSP_SUPPORT,
            KEY_ENABLE_LOGGING
        };

        /// <summary>
        /// Description texts are private and read only by GenerateHelpText; nothing parses them, so
        /// the defaults they state are not enforced here.
        /// </summary>
        private const String KEY_HELP_TEXT = "This menu :)";

        private const String KEY_SERVER_TEXT = "Server IP-Address or Hostname (string)";
        private const String KEY_PORT_TEXT = "Port number for server [default = 3389] (int)";
        private const String KEY_USERNAME_TEXT = "Username to local or domain user (string)";
        private const String KEY_PASSWORD_TEXT = "Password for th user (string)";
        private const String KEY_DOMAIN_TEXT = "Domain name to authenticate against (string)";

        /// <summary>
        /// Joining string constants with "+" still yields a compile-time constant, so long texts
        /// can be split over two lines and stay const.
        /// </summary>
        private const String KEY_TITLE_TEXT = "Window title, if empty, will use Server " + 
            "[default = empty] (string)";
        private const String KEY_WIDTH_TEXT = "Width of the remote window [default = 1600] (int)";
        private const String KEY_HEIGHT_TEXT = "Height of the remote window [default = 1200] (int)";
        private const String KEY_COLOR_DEPTH_TEXT = "Color Depth of display on remote session, " + 
            "possible 16, 24, 32 [default = 32] (int)";

        private const String KEY_MAX_RECONNECT_ATTEMPTS_TEXT =  "Max Reconnect Attempts, if " +
            "connection failes [default = 20] (int)";
        private const String KEY_ENABLE_DRIVES_TEXT = "Enable Drives on remote session [default" +
            " = false] (switch)";
        private const String KEY_DISABLE_DRIVES_TEXT = "Disable Drives on remote session" +
            " [default = true] (switch)";
        private const String KEY_ENABLE_PRINTERS_TEXT = "Enable Printers on remote session" +
            " [default = false] (switch)";
        private const String KEY_DISABLE_PRINTERS_TEXT = "Disable Printers on remote session" +
            " [default = true] (switch)";
        private const String KEY_ENABLE_CLIPBOARD_TEXT = "Enable Clipboard on remote session" +
            " [default = true] (switch)";
        private const String KEY_DISABLE_CLIPBOARD_TEXT = "Disable Clipboard on remote session" +
            " [default = false] (switch)";
        private const String KEY_ENABLE_SMARTCARDS_TEXT = "Enable Smartcards on remote session" +
            " [default = false] (switch)";
        private const String KEY_DISABLE_SMARTCARDS_TEXT = "Disable Smartcards on remote session" +
            " [default = true] (switch)";
        private const String KEY_ENABLE_AUTO_RECONNECT_TEXT = "Enable Auto Reconnect if connection" +
            " failes [default = true] (switch)";
        private const String KEY_DISABLE_AUTO_RECONNECT_TEXT = "Disable Auto Reconnect if" +
            " connection failes [default = false] (switch)";
        private const String KEY_ENABLE_WINDOWSKEY_TEXT = "Enable Windows Key on remote" + 
            " session [default = true] (switch)";
        private const String KEY_DISABLE_WINDOWSKEY_TEXT = "Disable Windows Key on remote" +
            " session [default = false] (switch)";
        private const String KEY_ENABLE_COMPRESSION_TEXT = "Enable Compression on remote session" +
            " [default = true] (switch)";
        private const String KEY_DISABLE_COMPRESSION_TEXT = "Disable Compression on remote session" +
            " [default = false] (switch)";
        private const String KEY_DISABLE_CRED_SSP_SUPPORT_TEXT = "Disable Credential SSP Support" +
            " on remote session [default = false] (switch)";
        /// <summary>
        /// Second-line notes such as this one are printed on their own line, indented under the
        /// description column rather than beside a key.
        /// </summary>
        private const String KEY_DISABLE_CRED_SSP_SUPPORT_TEXT2 =
            "{should only be disabled if connecting to an old server pre. 2008}";

        private const String KEY_ENABLE_LOGGING_TEXT = "Enable creating a log file for all events" +
            " and handlers while running";
        private const String KEY_ENABLE_LOGGING_TEXT2 = "{Should only be enabled for debugging purposes}";

        

        /// <summary>
        /// Builds the whole help screen anew on each call: a title line, the help key, then the
        /// SERVER, WINDOW and SWITCHES sections, each preceded by a blank line and a dashed
        /// heading.
        /// </summary>
        public static String GenerateHelpText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Environment.NewLine);
            // The version shown in the title is a fixed literal in this method and is not read
            // from anywhere else.
            sb.Append("Help for WinRDP v1.0.0" + Environment.NewLine);
            // In "{0,-18}" the minus pads the key on the right to 18 characters, so "help" is
            // followed by 14 spaces before " - ". A key longer than 18 would not be cut but would
            // push its description right; the longest key here has 12 characters.
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_HELP, KEY_HELP_TEXT, Environment.NewLine));

            sb.Append(Environment.NewLine);
            sb.Append("SERVER -------------------------------------------------------------------------------------------------------" + Environment.NewLine);
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_SERVER, KEY_SERVER_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_PORT, KEY_PORT_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_USERNAME, KEY_USERNAME_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_PASSWORD, KEY_PASSWORD_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_DOMAIN, KEY_DOMAIN_TEXT, Environment.NewLine));
            // A key's section is only for display; which options the parser reads does not depend
            // on where they appear here, as maxrecons under SERVER shows.
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_MAX_RECONNECT_ATTEMPTS, KEY_MAX_RECONNECT_ATTEMPTS_TEXT, Environment.NewLine));

            sb.Append(Environment.NewLine);
            sb.Append("WINDOW -------------------------------------------------------------------------------------------------------" + Environment.NewLine);
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_TITLE, KEY_TITLE_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_WIDTH, KEY_WIDTH_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_HEIGHT, KEY_HEIGHT_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_COLOR_DEPTH, KEY_COLOR_DEPTH_TEXT, Environment.NewLine));

            sb.Append(Environment.NewLine);
            // Switches take no value. The enable forms are listed first, then after a blank line
            // the disable forms, with the one-sided log and credssp keys each placed in their own
            // group.
            sb.Append("SWITCHES -----------------------------------------------------------------------------------------------------" + Environment.NewLine);
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_ENABLE_AUTO_RECONNECT, KEY_ENABLE_AUTO_RECONNECT_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_ENABLE_DRIVES, KEY_ENABLE_DRIVES_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_ENABLE_PRINTERS, KEY_ENABLE_PRINTERS_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_ENABLE_CLIPBOARD, KEY_ENABLE_CLIPBOARD_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_ENABLE_SMARTCARDS, KEY_ENABLE_SMARTCARDS_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_ENABLE_WINDOWSKEY, KEY_ENABLE_WINDOWSKEY_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_ENABLE_COMPRESSION, KEY_ENABLE_COMPRESSION_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_ENABLE_LOGGING, KEY_ENABLE_LOGGING_TEXT, Environment.NewLine));
            // Padding an empty string to 21 characters after the two leading spaces gives 23
            // spaces, the same as 2 plus 18 plus the three characters of " - ", so the note lines
            // up under the description above.
            sb.Append(String.Format("  {0,-21}{1}{2}", "", KEY_ENABLE_LOGGING_TEXT2, Environment.NewLine));

            sb.Append(Environment.NewLine);
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_DISABLE_AUTO_RECONNECT, KEY_DISABLE_AUTO_RECONNECT_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_DISABLE_DRIVES, KEY_DISABLE_DRIVES_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_DISABLE_PRINTERS, KEY_DISABLE_PRINTERS_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_DISABLE_CLIPBOARD, KEY_DISABLE_CLIPBOARD_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_DISABLE_SMARTCARDS, KEY_DISABLE_SMARTCARDS_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_DISABLE_WINDOWSKEY, KEY_DISABLE_WINDOWSKEY_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_DISABLE_COMPRESSION, KEY_DISABLE_COMPRESSION_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-18} - {1}{2}", KEY_DISABLE_CRED_SSP_SUPPORT, KEY_DISABLE_CRED_SSP_SUPPORT_TEXT, Environment.NewLine));
            sb.Append(String.Format("  {0,-21}{1}{2}", "", KEY_DISABLE_CRED_SSP_SUPPORT_TEXT2, Environment.NewLine));

            // The text starts with a line break and ends with one after the last note line.
            return sb.ToString();
        }
    }
}
