using System;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace programUpdate
{
    public class programUpdate
    {
        public void runUpdate()
        {
            Console.Clear();
            string url = ConfigurationManager.AppSettings["updateUrl"];
            string program = Assembly.GetEntryAssembly().Location;
            string download = program + ".new";
            Console.WriteLine("downloading the update from " + url);
            using (HttpClient client = new HttpClient())
            {
                // The file is written only once the download is whole; a failed download throws
                // here and leaves the program's file as it was.
                byte[] update = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
                File.WriteAllBytes(download, update);
            }
            File.Replace(download, program, program + ".old");
            Console.WriteLine("the program is updated");
            Console.WriteLine("press enter to exit");
            Console.ReadLine();
        }
    }
}
