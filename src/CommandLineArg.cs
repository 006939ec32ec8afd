using System;

namespace WinRDP
{
    /// <summary>
    /// One parsed argument. Key is lower-cased before it is stored, and Value is set to null when
    /// no single "=" is present.
    /// </summary>
    class CommandLineArg
    {
        public String Key { get; set; } = "";
        public String Value { get; set; } = "";
        public Boolean IsUnknown { get; set; } = false;
        public Boolean ShowHelp { get; set; } = false;
    }
}
