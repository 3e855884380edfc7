/*
 * Opens a URL by writing it into an internet shortcut file in the Internet cache folder, then
 * starting explorer.exe on that file.
 */
namespace FFsplit.Classes
{
    static class Url
    {
        public static void Open(string url)
        {
            string wd = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
            // explorer.exe is taken from the parent of the System folder, e.g. C:\Windows\System32
            // gives C:\Windows\explorer.exe.
            string explorer = System.IO.Path.Combine(System.IO.Directory.GetParent(wd).FullName, "explorer.exe");
            string tempPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache);
            // Because the file name is fixed, each call overwrites the previous shortcut.
            string linkPath = System.IO.Path.Combine(tempPath, "Mylink.url");
            UrlShortcutToTemp(url, linkPath);
            System.Diagnostics.Process.Start(explorer, linkPath);
        }
        /// <summary>
        /// creates an internet shortcut
        /// </summary>
        private static void UrlShortcutToTemp(string linkUrl, string shortcutPath)
        {
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(shortcutPath)) {
                writer.WriteLine("[InternetShortcut]");
                writer.WriteLine("URL=" + linkUrl);
                writer.Flush();
            }
        }
    }
}
