using System;
using System.Collections.Generic;

namespace WinRDP
{
    /// <summary>
    /// Success starts true and is cleared by any unknown argument or value that can't be read;
    /// Failures keeps those arguments exactly as they were typed.
    /// </summary>
    class CommandLineResponse
    {
        public List<String> Failures { get; } =  new List<String>();
        public Boolean Success { get; set; } = true;
        public Boolean ShowHelp { get; set; } = false;
        public CommandLineOptions Options { get; set; } = new CommandLineOptions();
    }
}
