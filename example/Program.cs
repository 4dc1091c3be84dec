/*
 * Console check of Settings: it loads the configuration file named by the first argument, prints
 * its fields and first two addresses, then prints the MD5 of each further argument.
 */
using System;
using update;

namespace example
{
    class Program
    {
        static int Main(string[] args)
        {
            Settings _settings;
            try
            {
                // Any failure, including a missing first argument, is caught and printed, and the
                // program exits with 1.
                _settings = new Settings(args[0]);
            }
            catch (Exception _ex)
            {
                Console.WriteLine(_ex.Message);
                return 1;
            }
            Console.WriteLine("Module:  " + _settings.Module);
            Console.WriteLine("History: " + _settings.History);
            Console.WriteLine("MainApp: " + _settings.MainApp);
            Console.WriteLine("CurDir:  " + _settings.CurDir);
            Console.WriteLine("[0]:     " + _settings[0]);
            Console.WriteLine("[1]:     " + _settings[1]);
            // Starts at 1 because args[0] is the configuration path.
            for (int _i = 1; _i < args.Length; _i++)
                Console.WriteLine(args[_i] + "  " + Algorithm.MD5File(args[_i]));
            return 0;
        }
    }
}
