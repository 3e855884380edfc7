using System;
using System.Diagnostics;
using System.IO;

namespace FFsplit.Utilities
{
    static class Trigger
    {
        public static void Event(EventHandler eventname)
        {
            if (eventname != null) eventname(null, new EventArgs());
        }
    }

    static class Url
    {
        public static void Open(string url)
        {
            try
            {
                //Have tried the standard way, this doesn't work, so we use system/hacky way
                var myProcess = new Process {StartInfo = {UseShellExecute = true, FileName = url}};
                myProcess.Start();
            }
            catch (Exception)
            {
                //Workaround due to security in Windows Vista

                string userFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
                string path = Path.Combine(Directory.GetParent(userFolder).FullName, @"explorer.exe");

                string tmpFolder = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                string fileUrl = Path.Combine(tmpFolder, "Mylink.url");
                using (var writer = new StreamWriter(fileUrl))
                {
                    writer.WriteLine("[InternetShortcut]");
                    writer.WriteLine("URL=" + url);
                    writer.Flush();
                }

                Process.Start(path, fileUrl);
            }
        }
    }
}
