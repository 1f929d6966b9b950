/*
 * Asks for an address on the console, runs the system ping command on it, and prints ping's output
 * once the command has finished.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ping
{
    public class ping
    {
        public void pingrun()
        {
            Console.Clear();
            Console.WriteLine("fill in the adres you want to ping and press enter");
            string adres = Console.ReadLine();
            Console.Clear();
            ProcessStartInfo processstartinfo = new ProcessStartInfo();
            processstartinfo.FileName = "ping";
            // A null read becomes empty. Quotes are removed so the input stays one quoted
            // argument, and trailing backslashes are trimmed so none can escape the closing quote,
            // e.g. host\ becomes "host".
            processstartinfo.Arguments = "\"" + (adres ?? string.Empty).Replace("\"", string.Empty).TrimEnd('\\') + "\"";
            processstartinfo.UseShellExecute = false;
            processstartinfo.RedirectStandardOutput = true;
            using (Process process = Process.Start(processstartinfo))
            {
                using (StreamReader reader = process.StandardOutput)
                {
                    // Blocks until ping closes its output, so results appear all at once.
                    string resultaat = reader.ReadToEnd();
                    Console.WriteLine(resultaat);
                }
                Console.WriteLine("press enter to exit");
                Console.ReadLine();
            }
        }
    }
}
