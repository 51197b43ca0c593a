/*
 * Starts the stand-in host: the plug-in is created, then typed commands are read until quit or the
 * end of the input. README lists the commands.
 */
using System;
using System.Text;

namespace FrontHost
{
    internal static class Program
    {
        private static void Main()
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            var host = new Host(Console.In, Console.Out);
            host.Start();
            string line;
            while (!host.Ended && (line = Console.ReadLine()) != null)
            {
                host.Execute(line);
            }

            if (!host.Ended)
            {
                host.Execute("quit");
            }
        }
    }
}
