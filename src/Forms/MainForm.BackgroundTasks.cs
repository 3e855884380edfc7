/*
 * Runs the main form's background work as fire-and-forget async methods on the UI thread: a
 * startup update check, a once-per-second status loop for the running session, a Twitch viewer
 * count lookup, session stopping, and hotkey capture. The status loop and the stop routine share
 * `_session`, the `_sessionStreaming` and `_sessionRecording` flags, `_stopStartTime` and the
 * start button. Stopping sets `_stopStartTime` and disables the button, and the status loop
 * enables it again five seconds later. The updater holds its windows back while `SessionRunning`
 * is true, so they never open over an active session.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using FFsplit.Controls;
using FFsplit.Core;
using FFsplit.Properties;
using FFsplit.Utilities;

namespace FFsplit.Forms
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Returns at once if updates are disabled or the startup check is off. Otherwise it checks
		/// the application first, then FFmpeg, and puts each step in `_backgroundUpdaterStatus`.
		/// The status string is cleared only at the very end.
		/// </summary>
		async void BackgroundUpdater()
		{
			if (Core.Settings.DisableUpdates || !Core.Settings.Current.Main.CheckUpdateOnStartup)
				return;

			var updateForm = new UpdateForm();
			FFmpegForm ffmpegForm = null;

			_backgroundUpdaterStatus = "[Checking for updates] ";

			await updateForm.CheckForUpdate();
			var ffmpegUpdateAvailable = false;
			if (!Core.Settings.DisableFFmpegUpdates)
			{
				_backgroundUpdaterStatus = "[Checking for FFmpeg updates] ";
				// The form checks for an update as it is made, so it is made only here.
				ffmpegForm = new FFmpegForm();
				ffmpegUpdateAvailable = await ffmpegForm.CheckForUpdate();
			}

			if (updateForm.UpdateAvailable || ffmpegUpdateAvailable)
				_backgroundUpdaterStatus = "[Updates available!] ";
			
			// Polls once a second and shows nothing until no session is running.
			while (SessionRunning)
				await Task.Delay(1000);

			if (updateForm.UpdateAvailable)
			{
				updateForm.Show();
			}

			// The update form is modeless, so this polls until it is hidden or disposed. If it was
			// never shown, `Visible` is false and the loop ends at once.
			while (updateForm.Visible && !updateForm.IsDisposed)
				await Task.Delay(1000);
			
			// `ffmpegForm` is non-null here, because `ffmpegUpdateAvailable` can only be true
			// after the form was created.
			if (ffmpegUpdateAvailable)
			{
				ffmpegForm.ShowDialog(Core.Global.Main);
			}

			_backgroundUpdaterStatus = "";
		}

		/// <summary>
		/// Each second it rebuilds the status box and the tray tooltip from `_session`, until the
		/// session is killed, failed or stopped. After that it writes the final status, logs the
		/// stats and resets the start button.
		/// </summary>
		async void UpdateStreamInfo()
		{
			try
			{
				// The countdown is used only for delays above 5. With a setting of 8, the loop
				// shows 8, 7, … then goes live, while a setting of 5 or less shows no countdown.
				int delay = 0;
				if (Core.Settings.Current.Session.Delay > 5)
					delay = Core.Settings.Current.Session.Delay;
				while (true)
				{
					// A default `FFmpegData` stands in until the session has any data, so the
					// fields below read its default values.
					SessionInfo.FFmpegData streamDataLast = new SessionInfo.FFmpegData();
					if (_session.Info.StreamerData.Count > 0)
						streamDataLast = _session.Info.StreamerData[0];

					String TrayIconText = "";
					sessionTextBox.Text = "Status:\t\t";

					if (_session.Stopping)
					{
						IntefaceUpdateTimer.Enabled = false;
						if (_session.Info.StreamDelay > TimeSpan.FromSeconds(1d))
						{
							sessionTextBox.AppendText("Stopping in " + Convert.ToUInt16(_session.Info.StreamDelay.TotalSeconds) + "s", Color.DodgerBlue);
							TrayIconText += "Stopping in " + Convert.ToUInt16(_session.Info.StreamDelay.TotalSeconds) + "s";
						}
						else
						{
							sessionTextBox.AppendText("Stopping", Color.DodgerBlue);
							TrayIconText += "Stopping";
						}

						// 50,000,000 ticks of 100 ns are 5 seconds. The button that `CleanSession`
						// disabled when it set `_stopStartTime` comes back five seconds after the
						// stop began.
						if(_stopStartTime != 0L)
						{
							var t = DateTime.UtcNow;
							if(t.Ticks >= (_stopStartTime + 50000000L))
							{
								StartButton.Enabled = true;
							}
						}
					}
					else if (_session.Killing)
					{
						sessionTextBox.AppendText("Killing", Color.DodgerBlue);
						TrayIconText += "Killing";
					}
					else if (delay > 0)
					{
						// The post-decrement shows the old value in the box and the new value in
						// the tray. With delay 8, the box says "8s" and the tray says "7s".
						sessionTextBox.AppendText("Starting in " + delay-- + "s", Color.DodgerBlue);
						TrayIconText += "Starting in " + delay + "s";
					}
					else
					{
						LiveIndicatorItem.Visible = true;
						ViewerCountItem.Visible = true;

						if (_session.Info.IsLive)
						{
							if (!_sessionStreaming)
							{
								sessionTextBox.AppendText("Recording", Color.DeepSkyBlue);
								TrayIconText += "Recording";
							}
							else
							{
								sessionTextBox.AppendText("Live", Color.DeepSkyBlue);
								TrayIconText += "Live";
								if (_sessionRecording)
								{
									sessionTextBox.AppendText(" + Recording", Color.DeepSkyBlue);
									TrayIconText += " + Recording";
								}

								// The interface timer runs only once the stream is live, and the
								// stopping branch turns it off.
								if (!IntefaceUpdateTimer.Enabled)
									IntefaceUpdateTimer.Enabled = true;
							}
							TrayIconText += " (" + streamDataLast.TimeElapsedAsString + ")";
						}
						else
						{
							sessionTextBox.AppendText(!_sessionStreaming ? "Initializing": "Connecting", Color.DodgerBlue);
							TrayIconText += !_sessionStreaming ? "Initializing" : "Connecting";
						}
					}

					sessionTextBox.AppendText(Environment.NewLine + "Encode Quality:\t");
					// A higher QIndex means lower quality. For example, 35 shows "Medium", 45
					// shows "Low", and exactly 20 falls through to "Very High".
					if (streamDataLast.QIndex > 50)
						sessionTextBox.AppendText("Very Low", Color.OrangeRed);
					else if (streamDataLast.QIndex > 40)
						sessionTextBox.AppendText("Low", Color.DarkOrange);
					else if (streamDataLast.QIndex > 30)
						sessionTextBox.AppendText("Medium", Color.PaleGreen);
					else if (streamDataLast.QIndex > 20)
						sessionTextBox.AppendText("High", Color.LimeGreen);
					else
						sessionTextBox.AppendText("Very High", Color.Green);

					sessionTextBox.AppendText(Environment.NewLine + "Length:\t\t");
					sessionTextBox.AppendText(streamDataLast.TimeElapsedAsString);

					if (!_sessionStreaming)
						sessionTextBox.AppendText(Environment.NewLine + "File Size:\t\t");
					else
						sessionTextBox.AppendText(Environment.NewLine + "Bandwidth Used:\t");
					sessionTextBox.AppendText(streamDataLast.TotalBandwdithAsString);

					sessionTextBox.AppendText(Environment.NewLine + "Frames Dropped:\t");
					// The thresholds are checked from high to low, so the first match wins. For
					// example, 4% is YellowGreen and 1.5% is PaleGreen.
					if (streamDataLast.FramesDroppedPercentage >= 20)
						sessionTextBox.AppendText(streamDataLast.FramesDroppedAsString, Color.OrangeRed);
					else if (streamDataLast.FramesDroppedPercentage >= 10)
						sessionTextBox.AppendText(streamDataLast.FramesDroppedAsString, Color.DarkOrange);
					else if (streamDataLast.FramesDroppedPercentage >= 6)
						sessionTextBox.AppendText(streamDataLast.FramesDroppedAsString, Color.Yellow);
					else if (streamDataLast.FramesDroppedPercentage >= 3)
						sessionTextBox.AppendText(streamDataLast.FramesDroppedAsString, Color.YellowGreen);
					else if (streamDataLast.FramesDroppedPercentage >= 1.5)
						sessionTextBox.AppendText(streamDataLast.FramesDroppedAsString, Color.PaleGreen);
					else
						sessionTextBox.AppendText(streamDataLast.FramesDroppedAsString, Color.Green);

					sessionTextBox.AppendText(Environment.NewLine + "Frame Rate:\t" + _session.Info.CurrentFrameRate);
					sessionTextBox.AppendText(Environment.NewLine + "Bit Rate:\t\t" + _session.Info.CurrentBitRate + " kb/s");

					sessionTextBox.AppendText(Environment.NewLine + Environment.NewLine + "Avg. Frame Rate:\t" + _session.Info.AverageFrameRate.ToString("0.#"));
					sessionTextBox.AppendText(Environment.NewLine + "Avg. Bit Rate:\t" + _session.Info.AverageBitRate + " kb/s");

					// Update tray icon text
					TrayIconText += ", " + _session.Info.CurrentFrameRate.ToString("0.#") + " fps";
					TrayIconText += "\nDropped Frames: " + streamDataLast.FramesDroppedAsString;

					Hacks.SetNotifyIconText(TrayIcon, Core.Global.NameDecorate + "\n" + TrayIconText);

					// Check for stream delay jitter
					if(Core.Settings.GetEncodeProfile().ExpertMode && Core.Settings.GetEncodeProfile().DropFrames)
					{
						// Throttles when the real stream delay is more than one second over the
						// target, and passes false otherwise. For example, 4.5 s against a target
						// of 3 gives 1.5, which throttles and logs "Jitter: 1.5 seconds".
						FFsource.PipeThrottle((_session.Info.StreamDelay.TotalSeconds - (double)_session.Info.TargetStreamDelay) > 1.0);
						if (_session.Info.StreamDelay.TotalSeconds - (double)_session.Info.TargetStreamDelay > 1.0)
							Log.Add("Jitter: " + (_session.Info.StreamDelay.TotalSeconds - (double)_session.Info.TargetStreamDelay) + " seconds", Log.Type.Default);
					}

					await Task.Delay(1000);

					_sessionJustStarted = false;

					// The exit check comes after the delay, so the last pass's display stays up
					// while the tail below runs.
					if (_session.Killed || _session.Failed || _session.Stopped)
						break;
				}
			}
			catch (Exception ex)
			{
				// An exception ends the loop, but the final status code below still runs.
				Log.Add("Streaminfo writer aborted!", ex, Log.Type.Error);
			}

			// Waits up to 11 seconds for a stop or kill to finish. It sleeps only while one is
			// still in progress.
			for (var i = 0; i < 11; i++)
			{
				if (_session.Killing || _session.Stopping)
					await Task.Delay(1000);
			}
			String TrayText = "Status: ";

			sessionTextBox.SelectionStart = 0;
			// Selects only the first line, the status line. Assigning `SelectedText` then replaces
			// it and keeps the stats below.
			sessionTextBox.SelectionLength = sessionTextBox.GetFirstCharIndexFromLine(1);
			if (_session.Killed)
			{
				sessionTextBox.SelectedText = "Status:\t\tKilled" + Environment.NewLine;
				TrayText += "Killed";
				IntefaceUpdateTimer.Enabled = false;
			}
			else if (_session.Stopped)
			{
				sessionTextBox.SelectedText = "Status:\t\tStopped" + Environment.NewLine;
				TrayText += "Stopped";
				IntefaceUpdateTimer.Enabled = false;
			}
			else if (_session.Failed)
			{
				System.Media.SystemSounds.Asterisk.Play();
				sessionTextBox.SelectedText = "Status:\t\tFailed" + Environment.NewLine;
				TrayText += "Failed";
				IntefaceUpdateTimer.Enabled = false;
				// On failure the session is killed first, then the user is told through a toast,
				// the log and a modal dialog.
				KillSession();
				String failMsg = _session.FailMessage ?? "Unknown Error.";
				failMsg += "\n\nSee debug log for more information.";
				Toast(failMsg);
				Log.Add(failMsg, Log.Type.Error);
				var message = new DialogBox("Failed to start stream", failMsg, MessageBoxButtons.OK, false, false, 0)
				{
					MessageAlignment = ContentAlignment.TopLeft,
					MessagePadding = new Padding(25)
				};
				message.ShowDialog(Core.Global.Main);
			}

			Hacks.SetNotifyIconText(TrayIcon, Core.Global.NameDecorate + "\n" + TrayText);
			// The blank entries set the final stats apart in the log.
			Log.Add("", Log.Type.Default);
			Log.Add(sessionTextBox.Text, Log.Type.Default);
			Log.Add("", Log.Type.Default);

			StartButton.Text = "Start";
			StartButton.Enabled = true;
			LiveIndicatorItem.Visible = false;
			ViewerCountItem.Visible = false;
		}

		async void UpdateViewerCount()
		{
			// Uses the first active Twitch profile that has both a token and a user name. Without
			// one, the label is set empty.
			var twitch = Core.Settings.Current.ServiceProfileList.FirstOrDefault(profile => profile.Service == "Twitch.tv" && profile.SecurityToken != null && profile.UserName != null && profile.Active);
			var viewers = "";
			if (twitch != null)
			{
				var r = await API.Twitch.Viewers(twitch.UserName);
				// -3 means a connection error and -1 gives a blank label. Any other value,
				// including other negatives, is shown as a count.
				switch (r)
				{
					case -3:
						viewers = "TwitchAPI Connection Error";
						break;
					case -1:
						viewers = "";
						break;
					default:
						viewers = "Viewers: " + r;
						break;
				}
			}

			ViewerCountItem.Text = viewers;
		}

		/// <summary>
		/// Acts only when a session exists and is not already stopping or killing, so repeat calls
		/// do nothing. The `killing` argument is not read.
		/// </summary>
		async void CleanSession(bool killing = false)
		{
			if (_session != null && !_session.Stopping && !_session.Killing)
			{
				_session.Stop();
				StartButton.Text = "Kill";
				// The stop time is recorded only when it is zero, so the first stop's time is
				// kept.
				if (_stopStartTime == 0L)
				{
					_stopStartTime = DateTime.UtcNow.Ticks;
					StartButton.Enabled = false;
				}
				// Applies a renderer change that was deferred during the session. `Restart` starts
				// the renderer again, and any other pending value clears both list boxes.
				if(_restartRendererLater != RendererRestartEnum.NoRestart)
				{
					StopRenderer();
					if (_restartRendererLater == RendererRestartEnum.Restart)
						StartRenderer();
					else
					{
						CanvasListBox.Items.Clear();
						LayerListBox.Items.Clear();
					}
					_restartRendererLater = RendererRestartEnum.NoRestart;
				}

				// The streaming and recording flags stay set for one more second after `Stop()`,
				// and `UpdateStreamInfo` reads them while stopping.
				await Task.Delay(1000);
				_sessionStreaming = false;
				_sessionRecording = false;
			}
		}

		public void SetHotkey()
		{
			SetHotkeyFacility(this);
		}

		/// <summary>
		/// Called by `SetHotkey` without awaiting. A null or empty key clears the scene hotkey, and
		/// settings are saved in either case.
		/// </summary>
		async void SetHotkeyFacility(MainForm _this)
		{
			var hk = await InputListener.GrabKey();
			if (hk == null || string.IsNullOrEmpty(hk.Key))
				FFsplit.Core.Renderer.Scene.Hotkey.Clear();
			else
				FFsplit.Core.Renderer.Scene.Hotkey.Set(hk);
			
			_this.SaveSettings();
		}
	}
}
