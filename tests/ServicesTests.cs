using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;
using Xunit;

namespace FFsplit.Tests
{
    public class ServicesTests
    {
        /// <summary>
        /// The stand-in server (out/standin/servers.exe) on a free 127.0.0.1 port, with the
        /// program's base-address settings pointed at it while it runs.
        /// </summary>
        internal sealed class StandIn : IDisposable
        {
            private readonly Process _process;
            public readonly int Port;

            public StandIn(params string[] args)
            {
                Port = FreePort();
                var exe = Path.Combine(Path.GetDirectoryName(typeof(ServicesTests).Assembly.Location), "standin", "servers.exe");
                _process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " " + string.Join(" ", args))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                _process.StandardOutput.ReadLine();
                PointAt("http://127.0.0.1:" + Port + "/");
            }

            public void Dispose()
            {
                _process.Kill();
                _process.WaitForExit();
                _process.Dispose();
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Stands between ConfigurationManager and the test's config file, so that appSettings
        /// (the four base addresses of FFsplit.exe.config) can be set while the tests run.
        /// </summary>
        private sealed class AddressSettings : IInternalConfigSystem
        {
            private readonly IInternalConfigSystem _inner;
            public readonly NameValueCollection Values = new NameValueCollection();

            private AddressSettings(IInternalConfigSystem inner)
            {
                _inner = inner;
            }

            public object GetSection(string configKey)
            {
                return configKey == "appSettings" ? Values : _inner.GetSection(configKey);
            }

            public void RefreshConfig(string sectionName)
            {
                _inner.RefreshConfig(sectionName);
            }

            public bool SupportsUserConfig
            {
                get { return _inner.SupportsUserConfig; }
            }

            public static readonly AddressSettings Current = Install();

            private static AddressSettings Install()
            {
                ConfigurationManager.GetSection("appSettings");
                var field = typeof(ConfigurationManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).First(f => f.FieldType == typeof(IInternalConfigSystem));
                var settings = new AddressSettings((IInternalConfigSystem)field.GetValue(null));
                field.SetValue(null, settings);
                return settings;
            }
        }

        /// <summary>
        /// Sets the four base addresses as FFsplit.exe.config would, under the given server root.
        /// </summary>
        internal static void PointAt(string root)
        {
            var settings = AddressSettings.Current.Values;
            settings["TwitchApiUrl"] = root + "kraken/";
            settings["PastebinUrl"] = root + "api/api_post.php";
            settings["UpdateUrl"] = root + "downloads/";
            settings["FFmpegUrl"] = root + "downloads/ffmpeg/bin/";
        }

        private static object CallStatic(string type, string method, params object[] args)
        {
            return typeof(Settings).Assembly.GetType(type).GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);
        }

        private static readonly Type Service = typeof(Settings).Assembly.GetType("FFsplit.Core.StreamService");

        private static List<ServiceServer> TwitchServers
        {
            get { return (List<ServiceServer>)Service.GetProperty("TwitchServers").GetValue(null); }
        }

        private static bool Cached
        {
            get { return Service.GetField("CachedTwitchServers").GetValue(null) != null; }
        }

        private static void ClearCache()
        {
            Service.GetField("CachedTwitchServers").SetValue(null, null);
        }

        [Fact]
        public async Task StartFetchesTheTwitchIngestListAndTheBuiltInListStaysWhenTheServerIsDown()
        {
            var builtIn = TwitchServers.Select(server => server.Name).ToList();
            try
            {
                using (new StandIn())
                {
                    CallStatic("FFsplit.Program", "GetTwitchServers");
                    for (var i = 0; i < 50 && !Cached; i++)
                        await Task.Delay(100);

                    // Sorted by name; the unavailable ingest is left out; the URL is cut at '{'.
                    var servers = TwitchServers;
                    Assert.Equal(new[] { "Stand-in: 127.0.0.1 port 1935", "Stand-in: 127.0.0.1 port 1936" }, servers.Select(server => server.Name));
                    Assert.Equal("rtmp://127.0.0.1:1935/app/", servers[0].Url);
                    var profile = new ServiceProfile { Service = "Twitch.tv", Server = servers[0].Name, StreamKey = "live_1" };
                    Assert.Equal("rtmp://127.0.0.1:1935/app/live_1", CallStatic("FFsplit.Core.StreamService", "BuildUrl", profile));
                }

                ClearCache();
                Assert.Null(await (Task<List<ServiceServer>>)CallStatic("FFsplit.API.Twitch", "GetIngestAsync", true));
                Assert.Equal(builtIn, TwitchServers.Select(server => server.Name));
            }
            finally
            {
                ClearCache();
            }
        }

        [Fact]
        public void PastebinUploadGivesThePasteAddressOrAnError()
        {
            string address;
            using (var server = new StandIn())
            {
                address = (string)CallStatic("FFsplit.API.Pastebin", "Upload", "line one\nline two");
                Assert.StartsWith("http://127.0.0.1:" + server.Port + "/", address);
                Assert.Equal("line one\nline two", new WebClient().DownloadString(address));

                // A refusal is plain text, not an address.
                Assert.Equal("Error:Bad API request, api_paste_code was empty", CallStatic("FFsplit.API.Pastebin", "Upload", ""));
            }

            Assert.Equal("Error:", CallStatic("FFsplit.API.Pastebin", "Upload", "log"));
        }

        [Fact]
        public void TheDebugLogKeepsTheLinesOfTheLogFile()
        {
            var logFile = Global.LogFile;
            var file = Path.Combine(Path.GetTempPath(), "ffsplit-debug.log");
            File.WriteAllText(file, "line one\nline two\n");
            try
            {
                Global.LogFile = file;
                Settings.StartPressed = true;
                Assert.Equal("line one\nline two\n", Log.CreateDebugLog());
            }
            finally
            {
                Global.LogFile = logFile;
            }
        }

        [Fact]
        public void WithoutFFmpegUpdatesTheStartCheckAsksNoFFmpegSiteAndShowsNoFFmpegDialog()
        {
            // A site that counts what it is asked and offers a newer ffmpeg.
            var asked = new List<string>();
            var root = "http://127.0.0.1:" + FreePort() + "/";
            var site = new HttpListener();
            site.Prefixes.Add(root);
            site.Start();
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    while (true)
                    {
                        var context = site.GetContext();
                        lock (asked) asked.Add(context.Request.Url.AbsolutePath);
                        context.Response.Close(Encoding.ASCII.GetBytes(context.Request.Url.AbsolutePath == "/downloads/version" ? "1.0.0.0 stable" : "N-99999"), false);
                    }
                }
                catch (Exception) { }
            });
            PointAt(root);
            MainFormTests.SaveQuietSettings(null).Main.CheckUpdateOnStartup = true;
            Settings.DisableFFmpegUpdates = true;
            var shown = new List<Form>();
            var closer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
            closer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList().ForEach(form => { shown.Add(form); form.Close(); });
            // Off the test thread and with no UI context to come back to, as in CheckForUpdates.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            var main = new MainForm();
            try
            {
                Task.Run(() => typeof(MainForm).GetMethod("BackgroundUpdater", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null)).Wait();
                var watch = Stopwatch.StartNew();
                while (MainFormTests.Field<string>(main, "_backgroundUpdaterStatus") != "" && watch.Elapsed.TotalSeconds < 20)
                    Application.DoEvents();
                Assert.Equal("", MainFormTests.Field<string>(main, "_backgroundUpdaterStatus"));
                Assert.Contains("/downloads/version", asked);
                Assert.DoesNotContain(asked, path => path.Contains("ffmpeg"));
                Assert.Empty(shown);
            }
            finally
            {
                WindowsFormsSynchronizationContext.AutoInstall = true;
                Settings.DisableFFmpegUpdates = false;
                closer.Dispose();
                main.Dispose();
                site.Stop();
            }
        }

        [Fact]
        public void FFmpegDownloadInstallsFFmpegOrOffersARetry()
        {
            var ffmpeg = Settings.WorkLocation + "ffmpeg/bin/ffmpeg.exe";
            // With no UI context to come back to, as in CheckForUpdates, the download ends on a
            // pool thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                // With the site down the download fails; with the stand-in it installs ffmpeg.
                foreach (var site in new[] { false, true })
                {
                    PointAt("http://127.0.0.1:" + FreePort() + "/");
                    using (site ? new StandIn() : null)
                    using (var form = new FFmpegForm())
                    {
                        var accept = MainFormTests.Field<Button>(form, "AcceptButton");
                        typeof(FFmpegForm).GetMethod("AcceptButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                        var watch = Stopwatch.StartNew();
                        while (!accept.Enabled && (!File.Exists(ffmpeg) || File.Exists(Settings.WorkLocation + "ffmpeg.zip")) && watch.Elapsed.TotalSeconds < 20)
                            Thread.Sleep(50);
                        Assert.Equal(site ? "OK" : "Retry", accept.Text);
                        Assert.Equal(site, File.Exists(ffmpeg));
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }

        /// <summary>
        /// Runs the update form's check against a stand-in that serves the given releases.
        /// </summary>
        private static async Task<UpdateForm> CheckForUpdates(params string[] releases)
        {
            Directory.CreateDirectory(Settings.WorkLocation);
            File.Delete(Settings.WorkLocation + "version");
            using (new StandIn(releases.Select(release => "-release " + release).ToArray()))
            {
                // Off the test thread and with no UI context to come back to, which no message
                // loop would run here.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                try
                {
                    return await Task.Run(async () =>
                    {
                        var form = new UpdateForm();
                        await form.CheckForUpdate();
                        return form;
                    });
                }
                finally
                {
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                }
            }
        }

        private static string Text(UpdateForm form, string control)
        {
            return MainFormTests.Field<Control>(form, control).Text;
        }

        [Fact]
        public async Task UpdateCheckFindsANewerReleaseWithItsChangelog()
        {
            using (var form = await CheckForUpdates("1.0.0.0 stable", "1.0.1.0 stable"))
            {
                Assert.True(form.UpdateAvailable);
                Assert.Equal("1.0.1 Release Build", Text(form, "LabelAvailable"));
                Assert.Contains("• Release 1.0.1.0 of the stand-in update site", Text(form, "richTextBox1"));
            }
        }

        [Fact]
        public async Task UpdateVersionListRules()
        {
            // Read from the end: unstable builds are passed over, a test build is offered.
            using (var form = await CheckForUpdates("1.0.0.0 stable", "1.0.1.1 test", "1.0.2.1 unstable"))
            {
                Assert.True(form.UpdateAvailable);
                Assert.Equal("1.0.1.1", Text(form, "LabelAvailable"));
                Assert.Contains("Release 1.0.1.1", Text(form, "richTextBox1"));
                Assert.DoesNotContain("1.0.2.1", Text(form, "richTextBox1"));
            }

            using (var form = await CheckForUpdates("1.0.0.0 stable"))
            {
                Assert.False(form.UpdateAvailable);
                Assert.Contains("FFsplit is currently up-to-date", Text(form, "richTextBox1"));
            }

            // A version of two parts breaks the list; the check fails without throwing.
            using (var form = await CheckForUpdates("1.0.0.0 stable", "0.1 stable"))
            {
                Assert.False(form.UpdateAvailable);
                Assert.Contains("Failed to check for updates", Text(form, "richTextBox1"));
            }
        }
    }
}
