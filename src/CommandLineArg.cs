using System;

namespace WinRDP
{
    /// <summary>
    /// One parsed argument. Key is what stands before the first "=", lower-cased before it is
    /// stored; Value is all after it, and null when no "=" is present.
    /// </summary>
    class CommandLineArg
    {
        public String Key { get; set; } = "";
        public String Value { get; set; } = "";
        public Boolean IsUnknown { get; set; } = false;
        public Boolean ShowHelp { get; set; } = false;
    }
}
