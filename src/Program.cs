using System;
using System.Windows.Forms;

namespace WinRDP
{
    /// <summary>
    /// The start: prints the help or the failed arguments, or runs the main window with the
    /// parsed options.
    /// </summary>
    static class Program
    {
        [STAThread]
        public static Int32 Main(String[] args)
        {
            CommandLineResponse response = CommandLineParser.Parse(args);

            if (response.ShowHelp)
            {
                Console.WriteLine(CommandLineParser.GetHelpText());
                return 0;
            }

            if (!response.Success)
            {
                foreach (String failure in response.Failures)
                {
                    Console.WriteLine("Failed argument: " + failure);
                }
                Console.WriteLine(CommandLineParser.GetHelpText());
                return 1;
            }

            Application.EnableVisualStyles();
            Application.Run(new MainForm(response.Options));
            return 0;
        }
    }
}
