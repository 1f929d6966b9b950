/*
 * Runs the system ipconfig command as a child process, prints its captured standard output, then
 * waits for Enter before returning.
 */
using System;
using System.Diagnostics;


namespace ipconfig
{
    public class ipconfig
    {

        public void ipconfigrun()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "ipconfig";
            // Redirecting standard output requires shell execution to be off.
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;

            // Start the process with the info we specified.
            using (Process exeProcess = Process.Start(startInfo))
            {
                using (System.IO.StreamReader reader = exeProcess.StandardOutput)
                {
                    // Blocks until ipconfig closes its output stream.
                    string result = reader.ReadToEnd();
                    Console.WriteLine(result);
                }
                Console.WriteLine("press enter to exit");
                Console.ReadLine();
            }
        }
    }
}
