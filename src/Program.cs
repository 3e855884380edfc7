/*
 * Starts the application. Unless a debugger is attached, it sends unhandled exceptions to a log
 * entry and an error dialog. It then opens a timestamped log file through the native FFsource
 * library, applies command-line switches to Settings, starts fetching Twitch ingest servers in the
 * background and runs MainForm. A named mutex, held for the whole run, lets only one instance
 * reach MainForm. Logging, argument parsing and the Twitch fetch all happen before that check, so
 * a second instance still writes its own log.
 */
using FFsplit.API;
using FFsplit.Core;
using FFsplit.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FFsplit
{
	internal static class Program
	{
		#region Exception handler

		private static void CatchAll(object sender, UnhandledExceptionEventArgs args)
		{
			var e = (Exception)args.ExceptionObject;
			// Logging is wrapped so that a failure while logging cannot stop the error dialog from
			// showing.
			try
			{
				Log.Add("Unhandled Exception", e, Log.Type.Error);
			}
			catch (Exception)
			{
				// ignored
			}
			var exceptionForm = new ExceptionHandlerForm(e);
			exceptionForm.ShowDialog();
		}

		#endregion

		#region Twitch Server

		private static async void GetTwitchServers()
		{
			// Main does not await this. The fetch races a 5 second delay: if the delay wins, the
			// cache is set to null. If the fetch wins but returns null or an empty list, the cache
			// keeps its earlier value.
			var twitchTask = Twitch.GetIngestAsync(true);
			var i = await Task.WhenAny(twitchTask, Task.Delay(5000));
			if (i == twitchTask)
			{
				if (twitchTask.Result != null && twitchTask.Result.Count > 0)
					StreamService.CachedTwitchServers = twitchTask.Result;
			}
			else StreamService.CachedTwitchServers = null;
		}

		#endregion

		#region Main

		[STAThread]
		private static void Main(string[] args)
		{
			if (!Debugger.IsAttached)
			{
				var currentDomain = AppDomain.CurrentDomain;
				currentDomain.UnhandledException += CatchAll;
				// Exceptions on the UI thread arrive through this event instead. They are wrapped
				// with isTerminating set to false so that one handler serves both sources.
				Application.ThreadException += (sender, e) => CatchAll(sender, new UnhandledExceptionEventArgs(e.Exception, false));
			}

			// Create logs directory
			if (!Directory.Exists(Settings.WorkLocation + "logs"))
				Directory.CreateDirectory(Settings.WorkLocation + "logs");
			try
			{
				// The file name carries the start time down to the second, so each run normally
				// gets its own file.
				Global.LogFile = Settings.WorkLocation + "logs\\FFsplit-" + DateTime.Now.ToString("MM-dd-yyyy-HHmmss") + ".log";
				// This is the first call into FFsource.dll, so a DLL that cannot be found surfaces
				// here as DllNotFoundException.
				FFsource.RendererInitLogger(Global.LogFile);
			}
			catch (DllNotFoundException)
			{
				MessageBox.Show("Unable to load FFsource.dll. Please make sure you have following required components installed:\n" +
					"\n" +
					"- Microsoft .NET Framework 4.5\n" +
					"- Latest Microsoft DirectX Runtime components\n", "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Exits with code 0 before any main window or mutex exists.
				Environment.Exit(0);
			}
			Log.Add(Log.CreateHeader($"{Global.Full} Started {DateTime.Now}"));

			// Command line arguments
			foreach (var arg in args)
			{
				// Matching ignores case. Unknown arguments are skipped without notice, and several
				// switches may be given together.
				switch (arg.ToLower())
				{
					// Reset configuration
					case "-reset":
						Settings.ResetSettings = true;
						Log.Add("Command line option: -reset");
						break;
					// Disable updates
					case "-noupdate":
					case "-noupdates":
						Settings.DisableUpdates = true;
						Log.Add("Command line option: -noupdates");
						break;
					case "-noffmpegupdate":
					case "-noffmpegupdates":
						Settings.DisableFFmpegUpdates = true;
						Log.Add("Command line option: -noffmpegupdates");
						break;
					// Set log level to Stat
					case "-stat":
					case "-stats":
						Settings.ShowRendererStats = true;
						Log.Add("Command line option: -stats");
						break;
					case "-raw":
						Log.Add("Command line option: -raw");
						Settings.Raw = true;
						break;
					// Help
					case "/?":
					case "--help":
					case "-help":
					case "-h":
						MessageBox.Show($"List of available command-line parameters:\n" +
							"\n" +
							$"-reset - Resets configuration file.\n" +
							$"-noupdates - Disables update checking at startup.\n" +
							$"-noffmpegupdates - Disables FFmpeg update checking at startup.\n" +
							$"-stats - Framerate statistics of layers and renderer (for debugging only).\n" +
							$"-raw - Write raw ffmpeg output to log.\n",
							"FFsplit");
						// Help ends the program once the dialog closes. Switches parsed before it
						// have already set their flags, but nothing else starts.
						return;
				}
			}

			GetTwitchServers();

			// Start main application
			using (var Instance = new Mutex(false, "Global\\55d085ed-cea0-4e51-89b9-820643e165ba"))
			{
				// A zero timeout makes this a non-blocking test. The mutex stays owned until the
				// using block ends, which is when the application exits.
				if (!Instance.WaitOne(0, false))
				{
					MessageBox.Show("Another instance of FFsplit is already running.", "FFsplit Error");
					return;
				}

				// Under Mono, the default culture for new threads is left unchanged. The UI
				// thread's culture is set to invariant in both cases.
				if (System.Type.GetType("Mono.Runtime") == null)
					CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
				Application.CurrentCulture = CultureInfo.InvariantCulture;
				NativeMethods.SetProcessDPIAware();
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new MainForm());
			}

		}

		#endregion
	}
}
