/*
 * Asks for a host, filters it, runs the system nslookup command with it as the argument, then
 * prints the captured output and waits for Enter.
 */
using System;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace nslookup
{
    public class nslookup
    {
        public void nslookuprun()
        {       
                Console.Clear();
                Console.WriteLine("fill in the adres you want to nslookup and press enter");
                string host = Console.ReadLine();
                if (host != null)
                {
                    // Keeps only letters, digits and . : _ -, then strips leading hyphens so the
                    // host can't read as an option; " -x a.com;" becomes "xa.com".
                    host = Regex.Replace(host.Trim(), "[^A-Za-z0-9.:_-]", "").TrimStart('-');
                }
                Console.Clear();
                ProcessStartInfo nslookup = new ProcessStartInfo();
                nslookup.FileName = "nslookup";
                nslookup.Arguments = host;
                nslookup.UseShellExecute = false;
                nslookup.RedirectStandardOutput = true;
                using (Process process = Process.Start(nslookup))
                {
                    using (System.IO.StreamReader reader = process.StandardOutput)
                    {
                        // ReadToEnd blocks until nslookup closes its output, which needs the
                        // redirect set above.
                        string result = reader.ReadToEnd();
                        Console.WriteLine(result);
                    }
                    Console.WriteLine("press enter to exit");
                    Console.ReadLine();
                }
                
        }
    }

}
