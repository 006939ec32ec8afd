using System;
using System.IO;
using Xunit;

namespace WinRDP.Tests
{
    /// <summary>
    /// The start: help and failed arguments are printed and no window opens.
    /// </summary>
    public class ProgramTests
    {
        private static String RunMain(String[] args, out Int32 exitCode)
        {
            // Console output is restored in finally, so a throwing Main cannot leave later tests
            // writing into this StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                exitCode = Program.Main(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void HelpPrintsTheHelpAndReturnsZero()
        {
            // Help returns before any window is made.
            String output = RunMain(new String[] { "help" }, out Int32 exitCode);

            Assert.Equal(0, exitCode);
            Assert.Contains(CommandLineParser.GetHelpText(), output);
        }

        [Fact]
        public void FailedArgumentIsPrintedWithTheHelpAndReturnsOne()
        {
            String output = RunMain(new String[] { "server=127.0.0.1", "colour=8" }, out Int32 exitCode);

            Assert.Equal(1, exitCode);
            Assert.Contains("colour=8", output);
            // Only failed arguments are echoed, never the accepted ones.
            Assert.DoesNotContain("server=127.0.0.1", output);
            Assert.Contains(CommandLineParser.GetHelpText(), output);
        }
    }
}
