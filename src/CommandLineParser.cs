/*
 * Turns the program's argument array into a CommandLineResponse. Parse walks the arguments in
 * order, and ParseArg splits each one into key and value and marks it unknown or help.
 * OptionsMapper writes a known key into response.Options through the OptionParse helpers. Any
 * argument that is unknown or whose value can't be read is added to Failures. Parsing goes on past
 * failures, so later valid arguments still set their options, and when the same key appears twice
 * the later one wins.
 */
using System;
using System.Linq;

namespace WinRDP
{
    static class CommandLineParser
    {
        public static CommandLineResponse Parse(String[] args)
        {
            CommandLineResponse response = new CommandLineResponse();

            foreach (var arg in args)
            {
                // switches
                CommandLineArg res = ParseArg(arg);

                if (res.IsUnknown)
                {
                    // failure
                    response.Failures.Add(arg);
                    // Success is set false here and is never set back except by help, so one bad
                    // argument anywhere fails the whole response.
                    response.Success = false;
                } 
                else
                {
                    // Help overrides everything: earlier failures and options are dropped, a fresh
                    // CommandLineOptions replaces them, and the loop stops, so no argument after
                    // help is read. For "bad help" the result is Success true with no failures.
                    if (res.ShowHelp)
                    {
                        response.Failures.Clear();
                        response.Success = true;
                        response.Options = new CommandLineOptions();
                        response.ShowHelp = true;
                        break;
                    }

                    // check for option; a value that can't be read fails the argument as an
                    // unknown key does
                    try
                    {
                        // Only the four listed exception types are caught; anything else thrown
                        // while mapping leaves Parse.
                        OptionsMapper(ref response, ref res);
                    }
                    catch (Exception e) when (e is NullReferenceException || e is ArgumentNullException
                        || e is FormatException || e is OverflowException)
                    {
                        // Failures records the raw argument, not the lower-cased key, so "Port=x"
                        // is reported exactly as typed.
                        response.Failures.Add(arg);
                        response.Success = false;
                    }
                }
            }

            return response;
        }

        public static String GetHelpText()
        {
            return CommandLineConstants.GenerateHelpText();
        }

        /// <summary>
        /// Splits on the first "=": the part before it is the key, and all after it, any "="
        /// included, is the Value, which is null when there is no "=".
        /// </summary>
        private static CommandLineArg ParseArg(String arg)
        {
            // With "a=b=c" the split gives two parts, so Value is "b=c".
            String[] t = arg.Split(new Char[] { '='}, 2);
            // Only the key is lower-cased and the value keeps its case, so "Server=MyHost" gives
            // key "server" and value "MyHost". An empty argument gives key "", which is unknown.
            String key = t[0].ToLowerInvariant();

            return new CommandLineArg()
            {
                Key = key,
                Value = t.Length == 2 ? t[1] : null,
                IsUnknown = !CommandLineConstants.KnownArgumentKeys.Contains(key),
                ShowHelp = key == CommandLineConstants.KEY_HELP
            };
        }


        /// <summary>
        /// Value can be null here for a value key with no "="; the string and int parsers then
        /// throw, and Parse reports the argument as a failure.
        /// </summary>
        private static void OptionsMapper(ref CommandLineResponse res, ref CommandLineArg arg)
        {
            // There is no case for help, since Parse stops before mapping it, and no default,
            // since unknown keys never reach here.
            switch (arg.Key)
            {
                case CommandLineConstants.KEY_SERVER:
                    res.Options.Server = OptionParseString(arg.Value);
                    break;
                case CommandLineConstants.KEY_PORT:
                    res.Options.Port = OptionParseInt(arg.Value);
                    break;
                case CommandLineConstants.KEY_USERNAME:
                    res.Options.Username = OptionParseString(arg.Value);
                    break;
                case CommandLineConstants.KEY_PASSWORD:
                    res.Options.Password = OptionParseString(arg.Value);
                    break;
                case CommandLineConstants.KEY_DOMAIN:
                    res.Options.Domain = OptionParseString(arg.Value);
                    break;
                case CommandLineConstants.KEY_WIDTH:
                    res.Options.Width = OptionParseInt(arg.Value);
                    break;
                case CommandLineConstants.KEY_HEIGHT:
                    res.Options.Height = OptionParseInt(arg.Value);
                    break;
                case CommandLineConstants.KEY_TITLE:
                    res.Options.Title = OptionParseString(arg.Value);
                    break;
                case CommandLineConstants.KEY_COLOR_DEPTH:
                    res.Options.ColorDepth = OptionParseColorDepth(arg.Value);
                    break;
                case CommandLineConstants.KEY_MAX_RECONNECT_ATTEMPTS:
                    res.Options.MaxReconnectAttempts = OptionParseInt(arg.Value);
                    break;
                // Switch keys ignore any value: "+drives=no" still sets EnableDrives to true,
                // because only the key is compared.
                case CommandLineConstants.KEY_ENABLE_AUTO_RECONNECT:
                case CommandLineConstants.KEY_DISABLE_AUTO_RECONNECT:
                    res.Options.EnableAutoReconnect = arg.Key == CommandLineConstants.KEY_ENABLE_AUTO_RECONNECT;
                    break;
                case CommandLineConstants.KEY_ENABLE_CLIPBOARD:
                case CommandLineConstants.KEY_DISABLE_CLIPBOARD:
                    res.Options.EnableClipboard = arg.Key == CommandLineConstants.KEY_ENABLE_CLIPBOARD;
                    break;
                case CommandLineConstants.KEY_ENABLE_DRIVES:
                case CommandLineConstants.KEY_DISABLE_DRIVES:
                    res.Options.EnableDrives = arg.Key == CommandLineConstants.KEY_ENABLE_DRIVES;
                    break;
                case CommandLineConstants.KEY_ENABLE_PRINTERS:
                case CommandLineConstants.KEY_DISABLE_PRINTERS:
                    res.Options.EnablePrinters = arg.Key == CommandLineConstants.KEY_ENABLE_PRINTERS;
                    break;
                case CommandLineConstants.KEY_ENABLE_SMARTCARDS:
                case CommandLineConstants.KEY_DISABLE_SMARTCARDS:
                    res.Options.EnableSmartCards = arg.Key == CommandLineConstants.KEY_ENABLE_SMARTCARDS;
                    break;
                case CommandLineConstants.KEY_ENABLE_WINDOWSKEY:
                case CommandLineConstants.KEY_DISABLE_WINDOWSKEY:
                    res.Options.EnableWindowsKey = arg.Key == CommandLineConstants.KEY_ENABLE_WINDOWSKEY;
                    break;
                // This key and +log each set only one value, false here and true below; leaving
                // them out keeps whatever CommandLineOptions starts with.
                case CommandLineConstants.KEY_DISABLE_CRED_SSP_SUPPORT:
                    res.Options.EnableCredentialSspSupport = false;
                    break;
                case CommandLineConstants.KEY_ENABLE_COMPRESSION:
                case CommandLineConstants.KEY_DISABLE_COMPRESSION:
                    res.Options.EnableCompression = arg.Key == CommandLineConstants.KEY_ENABLE_COMPRESSION;
                    break;
                case CommandLineConstants.KEY_ENABLE_LOGGING:
                    res.Options.EnableLogging = true;
                    break;
            }
        }

        /// <summary>
        /// A value wrapped in a pair of double quotes loses them, and each backslash followed by a
        /// quote becomes a plain quote, so "my pc" gives my pc and a\"b gives a"b. A single quote
        /// character alone is shorter than two, so it is kept. An empty value stays empty, and null
        /// throws NullReferenceException on Length.
        /// </summary>
        private static String OptionParseString(String arg)
        {
            // '"' escape '\"'
            if (arg.Length >= 2 && arg[0] == '\"' && arg[arg.Length - 1] == '\"')
            {
                // remove first and last char and replace non-protected
                return arg.Substring(1, arg.Length - 2).Replace("\\\"", "\"");
            } else
            {
                // just replace non-protected
                return arg.Replace("\\\"", "\"");
            }
        }

        /// <summary>
        /// Throws FormatException or OverflowException for text that is not a valid Int32, and
        /// ArgumentNullException for null; Parse reports the argument as a failure.
        /// </summary>
        private static Int32 OptionParseInt(String arg)
        {
            // Int32.Parse uses the current culture and allows surrounding whitespace and a leading
            // sign. No range is checked, so "width=-5" or "port=0" are stored as given.
            return Int32.Parse(arg);
        }

        private static ColorDepths OptionParseColorDepth(String arg)
        {
            // Only the exact strings "16", "24" and "32" are matched. Any other value becomes
            // TrueColor32 without adding a failure, and so does null, since a switch on a null
            // string takes the default.
            switch (arg)
            {
                case "16":
                    return ColorDepths.TrueColor16;
                case "24":
                    return ColorDepths.TrueColor24;
                case "32":
                    return ColorDepths.TrueColor32;
                default:
                    return ColorDepths.TrueColor32;
            }
        }
    }
}
