using System;
using System.Linq;
using Xunit;

namespace WinRDP.Tests
{
    /// <summary>
    /// Parsing a command line into options, help and failures.
    /// </summary>
    public class CommandLineParserTests
    {
        [Fact]
        public void ParseSetsGivenOptionsAndKeepsDefaults()
        {
            // This covers several rules: keys ignore case, the value splits at the first '=',
            // quotes are removed, \" is kept as a quote, and a later width or switch wins over an
            // earlier one.
            CommandLineResponse response = CommandLineParser.Parse(new String[]
            {
                "SERVER=host1", "port=3390", "username=bob", "password=ab=cd", "title=\"a\\\"b\"", "width=800",
                "width=640", "colordepth=16", "+drives", "-clip", "+clip", "-winkey", "+log"
            });
            CommandLineOptions options = response.Options;

            Assert.True(response.Success);
            Assert.False(response.ShowHelp);
            Assert.Empty(response.Failures);
            Assert.Equal("host1", options.Server);
            Assert.Equal(3390, options.Port);
            Assert.Equal("bob", options.Username);
            Assert.Equal("ab=cd", options.Password);
            Assert.Equal("a\"b", options.Title);
            Assert.Equal(640, options.Width);
            Assert.Equal(ColorDepths.TrueColor16, options.ColorDepth);
            Assert.True(options.EnableDrives);
            Assert.True(options.EnableClipboard);
            Assert.False(options.EnableWindowsKey);
            Assert.True(options.EnableLogging);

            // Keys that are not given keep their defaults.
            Assert.Equal("", options.Domain);
            Assert.Equal(1200, options.Height);
            Assert.Equal(20, options.MaxReconnectAttempts);
            Assert.True(options.EnableAutoReconnect);
            Assert.True(options.EnableCompression);
            Assert.True(options.EnableCredentialSspSupport);
            Assert.False(options.EnablePrinters);
            Assert.False(options.EnableSmartCards);
        }

        [Fact]
        public void HelpDropsEarlierFailuresAndNamesEveryKey()
        {
            // Help anywhere drops earlier failures and earlier settings, and the arguments after
            // it are not applied, so Options are all defaults.
            CommandLineResponse response = CommandLineParser.Parse(new String[] { "server=a", "bogus", "help", "port=1" });

            Assert.True(response.ShowHelp);
            Assert.True(response.Success);
            Assert.Empty(response.Failures);
            Assert.Equal("", response.Options.Server);
            Assert.Equal(3389, response.Options.Port);

            String help = CommandLineParser.GetHelpText();
            // Every known key must appear in the help text.
            Assert.All(CommandLineConstants.KnownArgumentKeys, key => Assert.Contains(key, help));
        }

        [Fact]
        public void UnknownArgumentsAreKeptAsTypedAndTheRestIsRead()
        {
            // Failures are kept exactly as typed, including a key with no value and a value that
            // does not parse. The valid arguments still apply, and the later port=1 wins.
            CommandLineResponse response = CommandLineParser.Parse(new String[] { "server=a", "Colour=8", "port=abc", "width=800", "+Sound", "server", "port=1" });

            Assert.False(response.Success);
            Assert.Equal(new String[] { "Colour=8", "port=abc", "+Sound", "server" }, response.Failures.ToArray());
            Assert.Equal("a", response.Options.Server);
            Assert.Equal(800, response.Options.Width);
            Assert.Equal(1, response.Options.Port);
        }
    }
}
