/*
 * Checks the built program from the outside by starting it as a child process, feeding menu
 * choices on standard input and reading what it prints. updatecopy gives each update test its own
 * copy of the build output, with a settings file pointing the update URL at a loopback port that
 * freeport picked. The success test serves three bytes on that port with an HttpListener, while
 * the failure test leaves the port unserved. Both then inspect Program.dll and Program.dll.old in
 * the copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace programtests
{
    public class programtests
    {
        // Runs the built program as a user does, with stubs/ first on PATH, and returns what it prints,
        // errors last.
        static string run(string folder, string input)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "Program.dll");
            start.WorkingDirectory = folder;
            // The stubs folder is found four levels above the test output folder and joined with
            // ':', the Unix path separator, so commands in stubs are found before the system's
            // own.
            start.Environment["PATH"] = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs")) + ":" + Environment.GetEnvironmentVariable("PATH");
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                // Closing input after the scripted lines means any further read by the program
                // gets end of input instead of waiting forever.
                process.StandardInput.Close();
                // Standard output is read to its end before standard error, so errors always come
                // last in the returned text.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        // A copy of the build output whose settings point the update at this machine's port.
        static string updatecopy(int port)
        {
            // A fresh temporary folder lets the update replace Program.dll without touching the
            // shared build output.
            string folder = Directory.CreateTempSubdirectory().FullName;
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            File.WriteAllText(Path.Combine(folder, "Program.dll.config"), "<configuration><appSettings><add key=\"updateUrl\" value=\"http://127.0.0.1:" + port + "/Program.dll\" /></appSettings></configuration>");
            return folder;
        }

        static int freeport()
        {
            // Port 0 lets the system choose a free loopback port, which is released at once so the
            // listener or the failing download can use it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void update_puts_the_served_program_in_place()
        {
            int port = freeport();
            string folder = updatecopy(port);
            byte[] previous = File.ReadAllBytes(Path.Combine(folder, "Program.dll"));
            byte[] served = { 1, 2, 3 };
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // Answers exactly one request, in the background, while the program runs.
                Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    context.Response.OutputStream.Write(served);
                    context.Response.Close();
                });
                // Option 2 starts the update, and the blank line answers the final prompt to press
                // enter.
                Assert.Contains("the program is updated", run(folder, "2\n\n"));
            }
            // File.Replace keeps the previous program as the .old backup.
            Assert.Equal(served, File.ReadAllBytes(Path.Combine(folder, "Program.dll")));
            Assert.Equal(previous, File.ReadAllBytes(Path.Combine(folder, "Program.dll.old")));
        }

        [Fact]
        public void failed_update_leaves_the_program_as_it_was()
        {
            // Nothing listens on this port, so the download throws before File.Replace runs and no
            // backup is made.
            string folder = updatecopy(freeport());
            byte[] previous = File.ReadAllBytes(Path.Combine(folder, "Program.dll"));
            Assert.Contains("downloading", run(folder, "2\n\n"));
            Assert.Equal(previous, File.ReadAllBytes(Path.Combine(folder, "Program.dll")));
            Assert.False(File.Exists(Path.Combine(folder, "Program.dll.old")));
        }

        [Fact]
        public void unknown_start_option_runs_nothing()
        {
            // 5 is not a menu option, so the menu is printed but neither the tools nor the update
            // run.
            string output = run(AppContext.BaseDirectory, "5\n");
            Assert.Contains("2 update the program", output);
            Assert.DoesNotContain("1 ipconfig", output);
            Assert.DoesNotContain("downloading", output);
        }

        [Fact]
        public void choices_that_are_no_number_run_nothing()
        {
            Assert.DoesNotContain("Exception", run(AppContext.BaseDirectory, "x\n"));
            // Non-numeric input is tried at the main menu and again after option 1.
            Assert.DoesNotContain("Exception", run(AppContext.BaseDirectory, "1\nx\n"));
        }

        [Fact]
        public void ipconfig_prints_this_machines_addresses()
        {
            Assert.Contains("127.0.0.1", run(AppContext.BaseDirectory, "1\n1\n\n"));
        }

        [Fact]
        public void ping_reports_four_replies()
        {
            Assert.Contains("4 received", run(AppContext.BaseDirectory, "1\n2\n\"127.0.0.1\"\n\n"));
        }

        [Fact]
        public void nslookup_finds_the_name_typed_in()
        {
            Assert.Contains("Address: 127.0.0.1", run(AppContext.BaseDirectory, "1\n3\n -local host\n\n"));
        }
    }
}
