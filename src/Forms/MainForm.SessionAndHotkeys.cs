/*
 * Runs the main form's session controls, global hotkeys, audio level controls and status-bar
 * hints. The start button's text works as the session state: "Start" validates capture devices,
 * output destinations, recording folders and stream URLs, then calls StartSession, which changes
 * the text to "Stop"; "Stop" and "Kill" hide the live indicators and tear the session down.
 * InitializeInputListener registers hotkey key codes with InputListener and subscribes HotKeyDown
 * and HotKeyUp, which match presses against the settings hotkeys (and, on press, scene hotkeys) to
 * start or stop sessions, toggle mutes, drive push-to-talk or select a scene. The volume sliders
 * and mute buttons write into Settings.Current.Capture and mirror the level into the KeyName
 * registry key as slider value times ten, or zero when muted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using FFsplit.Core;
using Ionic.Zip;
using Microsoft.Win32;
using Newtonsoft.Json.Schema;
using Color = System.Drawing.Color;
using Process = System.Diagnostics.Process;
using Timer = System.Timers.Timer;
using System.Management;

namespace FFsplit.Forms
{
	public partial class MainForm : Form
	{

		/// <summary>
		/// Also invoked by the start and kill hotkeys, so the branch taken depends only on the
		/// button's current text. Every failed check returns early, so the switch to the stream
		/// information view at the end only happens after a start, a stop, a kill or an
		/// unrecognised button text.
		/// </summary>
		private void StartButton_Click(object sender, EventArgs e)
		{
			var buttonText = StartButton.Text;
			switch (buttonText)
			{
				// Start
				case "Start":
					{
						// Do a renderer restart if renderer is already running
						if (Renderer.IsRunning)
						{
							// The renderer pipe is restarted before any validation, so it happens
							// even when the checks below abort the start.
							FFsource.RendererRestartPipe();
						}

						// Grab active broadcast services
						var activeLocalRecordings = Settings.GetActiveLocalRecordingProfiles();
						// Both lists are read once here and reused for the per-profile checks,
						// while the later Any() tests query Settings again.
						var activeStreamServices = Settings.GetActiveStreamServiceProfiles();

						// Check capture device config, halt session start if the device settings are invalid
						if (!CheckCaptureDevices())
						{
							// Opens the options dialog on the capture page so the user can correct
							// the devices that CheckCaptureDevices reset.
							OpenOptions(ConfigForm.StartPanel.Capture);
							return;
						}

						// Check if we selected any destinations
						if (!Settings.GetActiveOutputProfiles().Any())
						{
							// With no active output profile of any kind there is nothing to stream
							// or record to.
							var db = new DialogBox("Session is Invalid", "Please select one or more output stream destinations.",
								MessageBoxButtons.OK, false);
							db.ShowDialog(Global.Main);
							OpenOptions(ConfigForm.StartPanel.Session);
							return;
						}

						// If we're recording, ensure that output directory is valid (build it if it doesn't exist yet)
						if (Settings.GetActiveLocalRecordingProfiles().Any())
						{
							// Check that filepaths are not empty
							if (activeLocalRecordings.Any(profile => String.IsNullOrEmpty(StreamService.BuildFilepath(profile))))
							{
								// BuildFilepath returning null or empty for any one profile
								// rejects the whole start.
								var db = new DialogBox("Session is invalid",
									"One or more active Local Recording outputs has invalid save path.",
									MessageBoxButtons.OK, false);
								db.ShowDialog(Global.Main);
								return;
							}

							// Check if save path for local recording exists, create it if missing
							string failedDir = "";
							// failedDir is assigned before each directory step so the error dialog
							// can name the path that was being handled when an exception occurred.
							try
							{
								foreach (var local in activeLocalRecordings)
								{
									failedDir = StreamService.BuildFilepath(local);
									// Cuts the file name off at the last backslash, e.g.
									// "C:\Videos\rec.flv" gives "C:\Videos". A path with no
									// backslash makes LastIndexOf return -1 and Substring throw,
									// which lands in the catch below.
									failedDir = failedDir.Substring(0, failedDir.LastIndexOf('\\'));
									if (!Directory.Exists(failedDir))
									{
										Directory.CreateDirectory(failedDir);
									}
								}
							}

							catch (Exception ex)
							{
								// Any exception from building the path or creating a directory is
								// logged and stops the session from starting.
								Log.Add("Error", ex, Log.Type.Error);
								var db =
									new DialogBox("Session is invalid",
										"Output directory for local recordings is invalid:\n" + failedDir,
										MessageBoxButtons.OK,
										false);
								db.ShowDialog(Global.Main);
								return;
							}
						}

						// If we're streaming to remote services, do basic client side validation for the urls and keys
						if (
							Settings.GetActiveStreamServiceProfiles().Any() &&
							activeStreamServices
								.Any(profile => String.IsNullOrEmpty(StreamService.BuildUrl(profile)))
							)
						{
							// Only checks that BuildUrl yields a non-empty string; the service
							// itself is not contacted here.
							var db = new DialogBox("Session is invalid",
								"One or more selected streaming services has incomplete info.",
								MessageBoxButtons.OK, false);
							db.ShowDialog(Global.Main);
							return;
						}

						// The flags are set only once validation has passed; StartSession reads
						// _sessionStreaming for the viewer label, and KillSession clears both.
						_sessionStreaming = Settings.GetActiveStreamServiceProfiles().Any();
						_sessionRecording = Settings.GetActiveLocalRecordingProfiles().Any();

						StartSession();
						break;
					}

				// Stop
				case "Stop":
					// Stop and Kill both hide the live and viewer indicators; CleanSession and
					// KillSession then do the actual teardown.
					LiveIndicatorItem.Visible = false;
					ViewerCountItem.Visible = false;
					CleanSession();
					break;

				// Kill
				case "Kill":
					LiveIndicatorItem.Visible = false;
					ViewerCountItem.Visible = false;
					KillSession();
					break;

			}

			// Switch to Stream Information View
			StreamStatsRadioButton.Checked = true;
		}

		/// <summary>
		/// Returns false after showing one dialog that lists every problem found. As a side effect,
		/// it resets any missing device to "None" in the settings and forces Id or MicId to 1 when
		/// a default mixer device is chosen. If an Id changed, it also rewrites the registry.
		/// </summary>
		private bool CheckCaptureDevices()
		{
			var e = String.Empty; // Error message
			var audioIn = Settings.Current.Capture.AudioInput; // Main Audio sourece
			var micIn = Settings.Current.Capture.MicInput; // Mic audio source

			// The DirectShow source list is used only to find the mixer filters. Named playback
			// devices are checked against the render list, and named microphones against the
			// capture list.
			var audioSourceList = FFsource.GetDirectShowAudioDeviceList(false);
			var audioRenderList = FFsource.GetAudioRenderDeviceList();
			var audioCaptureList = FFsource.GetAudioCaptureDeviceList();

			// Ids may go one past the device count. For example, with 3 render devices, Id 4
			// passes and Id 5 is rejected.
			var playbackCount = audioRenderList.Count + 1;
			var captureCount = audioCaptureList.Count + 1;

			bool dirty = false;
			// Check if for mixer option
			if (audioIn == "Default Windows Playback Device")
			{
				// The default playback choice is captured through the mixer filter. The local name
				// is replaced so that the same-device check further down compares mixer names.
				audioIn = "FFsplit Playback Mixer";
				if (!audioSourceList.Contains(audioIn))
				{
					e += "Could not locate the FFsplit Mixer Device.\nPlease run Filter Registration from the start menu.\n";
					Settings.Current.Capture.AudioInput = "None";
				}

				// The mixer option always uses Id 1. A change is saved to the registry only after
				// all checks have run.
				if (Settings.Current.Capture.Id != 1)
				{
					Settings.Current.Capture.Id = 1;
					dirty = true;
				}
			}
			else if (audioIn != "None")
			{
				// Check if the device still exist in system
				if (!audioRenderList.Contains(audioIn))
				{
					e += "Selected playback device (" + audioIn + ") is missing from system.\n";
					Settings.Current.Capture.AudioInput = "None";
				}
			}

			// Check if device Id is OOB
			if (Settings.Current.Capture.Id > playbackCount)
			{
				// This check runs whatever device is selected, including the mixer, because it
				// only compares the stored Id against the count.
				e += "Selected playback device Id is invalid, please setup capture device settings again.\n";
				Settings.Current.Capture.AudioInput = "None";
			}

			// Check if for mixer option
			if (micIn == "Default Recording Device")
			{
				// Mirrors the playback logic for the microphone, mapping the default recording
				// device to the microphone mixer filter.
				micIn = "FFsplit Microphone Mixer";
				if (!audioSourceList.Contains(micIn))
				{
					e += "Could not locate the FFsplit Mixer Device.\nPlease run Filter Registration from the start menu.\n";
					Settings.Current.Capture.MicInput = "None";
				}

				if (Settings.Current.Capture.MicId != 1)
				{
					Settings.Current.Capture.MicId = 1;
					dirty = true;
				}
			}
			else if (micIn != "None")
			{
				// Check if the device still exist in system
				if (!audioCaptureList.Contains(micIn))
				{
					e += "Selected recording device (" + micIn + ") is missing from system.\n";
					Settings.Current.Capture.MicInput = "None";
				}
			}

			// Check if device Id is OOB
			if (Settings.Current.Capture.MicId > captureCount)
			{
				// Uses the capture device count plus one as the upper bound, the same way the
				// playback Id check does.
				e += "Selected recording device Id is invalid, please setup capture device settings again.\n";
				Settings.Current.Capture.MicInput = "None";
			}

			// Check they are the same device
			if (audioIn == micIn && audioIn != "None")
			{
				// The comparison uses the local names, which the code above set from the settings
				// and then remapped for the mixers. It is not affected by a settings entry being
				// reset to "None" earlier in this method.
				e += "Playback and Microphone capture devices cannot be the same device.";
			}

			if (dirty)
			{
				// Runs before the dialog, so a corrected Id is saved even when validation fails.
				UpdateRegistry();
			}

			// Return result
			if (e != String.Empty)
			{
				var db = new DialogBox("Invalid Capture settings", e, MessageBoxButtons.OK, false);
				db.ShowDialog(Global.Main);
				return false;
			}
			return true;
		}

		// Tests if a session is still running
		private bool SessionRunning
		{
			get
			{
				// A session that exists but is no longer busy counts as not running.
				if (_session != null && _session.IsBusy)
					return true;
				return false;
			}
		}

		// Start Session
		private void StartSession()
		{
			//return if session is already driving
			if (_session != null && _session.IsBusy)
				return;

			// Replaces any previous Session object; the guard above ensures it is not still busy.
			_session = new Session();
			_session.Start();
			// While _sessionJustStarted is set, HotKeyDown ignores the kill hotkey, so a fresh
			// session cannot be stopped straight away by a hotkey.
			_sessionJustStarted = true;
			_stopStartTime = 0;

			UpdateStreamInfo();

			StartButton.Text = "Stop";
			StartButton.Enabled = true;
			// Shows "Local" when only local recordings are active and "Live" when any stream
			// service is active.
			ViewerCountItem.Text = !_sessionStreaming ? "Local" : "Live";
		}

		private void KillSession()
		{
			// if session failed to initialize abort
			if (_session == null || _session.Stopped || _session.Killing) return;
			// Guarded so a missing, already stopped or already killing session is not killed
			// twice.
			_session.Kill();

			// this freezes the start button (disables it)
			StartButton.Enabled = false;

			// restart renderer
			if (_restartRendererLater != RendererRestartEnum.NoRestart)
			{
				// A renderer restart that was deferred while the session ran is applied now that
				// the session is gone.
				StopRenderer();

				// Start renderer again
				if (_restartRendererLater == RendererRestartEnum.Restart)
				{
					StartRenderer();
				}
				// Clear canvas and layerlist if stopped permanently
				else
				{
					// Any deferred state other than Restart stops the renderer for good, so the
					// canvas and layer lists are emptied to match.
					CanvasListBox.Items.Clear();
					LayerListBox.Items.Clear();
				}

				// Clear renderer dirty flag
				_restartRendererLater = RendererRestartEnum.NoRestart;
			}

			// clear session flags
			_sessionStreaming = false;
			// Clears both flags so the next start recomputes them from the active profiles.
			_sessionRecording = false;
		}

		#region Windows and Forms Messaging

		/// <summary>
		/// Restores the window from the tray and brings it to the front.
		/// </summary>
		private void TrayIcon_MouseClick(object sender, MouseEventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
			this.BringToFront();
			// The meters stop polling while the window is hidden in the tray.
			AudioLevelsTimer();
		}

		/// <summary>
		/// The sender is the InputListener's KeyState for the pressed key. Each hotkey has a
		/// primary and an alternate binding; either one can fire it. Ids 0 to 5 are fixed actions,
		/// and Ids of 100 or more select a scene.
		/// </summary>
		private void HotKeyDown(object sender, EventArgs e)
		{
			if (Settings.Current == null) return;
			var keyState = (KeyState)sender;
			for (int i = 0; i < Renderer.Scene.SceneList.Count; i++)
			{
				if (Renderer.Scene.SceneList[i].Hotkey != null)
				{
					// Scene hotkey Ids are reassigned on every press as list index plus 100, so
					// they always follow the current scene order. For example, the third scene
					// gets Id 102 and selects scene index 2.
					Renderer.Scene.SceneList[i].Hotkey.Id = i + 100;
				}
			}
			IEnumerable<Hotkey> listCombined = Settings.Current.HotKeyList.ToList();
			// Settings hotkeys come first and scene hotkeys after them. A single press can trigger
			// several entries if they share a key.
			listCombined = listCombined.Concat(Renderer.Scene.SceneList.Where(scene => scene.Hotkey != null).Select(scene => scene.Hotkey).ToList());
			foreach (var hotkey in listCombined)
			{
				var modKeyNum = 0;
				var modKeyNumAlt = 0;
				var keyNum = 0;
				var keyNumAlt = 0;

				Keys key;
				if (Enum.TryParse(hotkey.ModKey, out key))
					modKeyNum = (int)key;
				if (Enum.TryParse(hotkey.Key, out key))
					keyNum = (int)key;
				if (Enum.TryParse(hotkey.AltModKey, out key))
					modKeyNumAlt = (int)key;
				if (Enum.TryParse(hotkey.AltKey, out key))
					keyNumAlt = (int)key;
				// Folds left and right modifier codes (Keys.LShiftKey/RShiftKey 160/161,
				// LControlKey/RControlKey 162/163, LMenu/RMenu 164/165) into the generic Shift,
				// Control and Menu codes 16, 17 and 18. Either side of the keyboard then matches
				// the KeyState flags.
				if (modKeyNum == 160 || modKeyNum == 161) modKeyNum = 16;
				if (modKeyNum == 162 || modKeyNum == 163) modKeyNum = 17;
				if (modKeyNum == 164 || modKeyNum == 165) modKeyNum = 18;
				if (modKeyNumAlt == 160 || modKeyNumAlt == 161) modKeyNumAlt = 16;
				if (modKeyNumAlt == 162 || modKeyNumAlt == 163) modKeyNumAlt = 17;
				if (modKeyNumAlt == 164 || modKeyNumAlt == 165) modKeyNumAlt = 18;

				// A binding matches when its key equals the pressed key, that key is set, and
				// either no modifier is configured or the configured Shift, Control, Alt or Win
				// (91, Keys.LWin) modifier is held. With no modifier, the key fires regardless of
				// other modifiers being held.
				if ((keyNum == keyState.Key && keyNum != 0 && (modKeyNum == 0 ||
				(modKeyNum == 16 && keyState.ShiftKey) || (modKeyNum == 17 && keyState.ControlKey) || (modKeyNum == 18 && keyState.AltKey) || (modKeyNum == 91 && keyState.WinKey))) ||
				(keyNumAlt == keyState.Key && keyNumAlt != 0 && (modKeyNumAlt == 0 ||
				(modKeyNumAlt == 16 && keyState.ShiftKey) || (modKeyNumAlt == 17 && keyState.ControlKey) || (modKeyNumAlt == 18 && keyState.AltKey) || (modKeyNumAlt == 91 && keyState.WinKey))))
				{
					// Scene selection is skipped while the layer control window is open. Scene Ids
					// then fall through the switch without matching any case.
					if (hotkey.Id > 99)
					{
						if (_layerControl == null || _layerControl.IsDisposed)
							Renderer.Scene.SelectEdit(hotkey.Id - 100);
					}
					switch (hotkey.Id)
					{
						case 0:
							// Start
							if (StartButton.Text != "Start") continue;
							StartButton_Click(this, new EventArgs());
							break;
						case 1:
							// Kill
							if (StartButton.Text != "Stop" || _sessionJustStarted) continue;
							StartButton_Click(this, new EventArgs());
							break;
						case 2:
							// Mute/Unmute
							Settings.Current.Capture.AudioMute = !Settings.Current.Capture.AudioMute;
							SetOutVolume();
							muteOutButton.Checked = Settings.Current.Capture.AudioMute;
							muteOutButton.Text = muteOutButton.Checked ? "Unmute" : "Mute";
							break;
						case 3:
							// Toggle Mic State
							if (Settings.Current.Capture.PushToTalk) continue;
							Settings.Current.Capture.MicMute = !Settings.Current.Capture.MicMute;
							SetMicVolume();
							muteMicButton.Checked = Settings.Current.Capture.MicMute;
							muteMicButton.Text = muteMicButton.Checked ? "Unmute" : "Mute";
							break;
						case 4:
							// Mute/Unmute both Playback and Microphone
							if (Settings.Current.Capture.AudioMute != Settings.Current.Capture.MicMute)
							{
								Settings.Current.Capture.AudioMute = false;
								Settings.Current.Capture.MicMute = false;
							}
							Settings.Current.Capture.AudioMute = !Settings.Current.Capture.AudioMute;
							Settings.Current.Capture.MicMute = !Settings.Current.Capture.MicMute;
							muteMicButton.Checked = Settings.Current.Capture.MicMute;
							muteOutButton.Checked = Settings.Current.Capture.AudioMute;
							muteMicButton.Text = muteMicButton.Checked ? "Unmute" : "Mute";
							muteOutButton.Text = muteOutButton.Checked ? "Unmute" : "Mute";
							SetOutVolume();
							SetMicVolume();

							break;
						case 5:
							// Push To Talk
							if (Settings.Current.Capture.PushToTalk)
							{
								// Pressing push-to-talk cancels any pending delayed re-mute from a
								// previous release and unmutes the mic at once.
								PTTdelaytimer.Enabled = false;
								muteMicButton.Text = @"ON";
								Settings.Current.Capture.MicMute = false;
								muteMicButton.Checked = true;
								SetMicVolume();
							}
							break;
					}
				}
			}

		}

		/// <summary>
		/// Only the settings hotkeys are checked on release, because scene hotkeys have no release
		/// action. Only Id 5 (push-to-talk) does anything.
		/// </summary>
		private void HotKeyUp(object sender, EventArgs e)
		{
			if (Settings.Current == null) return;
			var keyState = (KeyState)sender;
			foreach (var hotkey in Settings.Current.HotKeyList)
			{
				var modKeyNum = 0;
				var modKeyNumAlt = 0;
				var keyNum = 0;
				var keyNumAlt = 0;

				Keys key;
				if (Enum.TryParse(hotkey.ModKey, out key))
					modKeyNum = (int)key;
				if (Enum.TryParse(hotkey.Key, out key))
					keyNum = (int)key;
				if (Enum.TryParse(hotkey.AltModKey, out key))
					modKeyNumAlt = (int)key;
				if (Enum.TryParse(hotkey.AltKey, out key))
					keyNumAlt = (int)key;
				if (modKeyNum == 160 || modKeyNum == 161) modKeyNum = 16;
				if (modKeyNum == 162 || modKeyNum == 163) modKeyNum = 17;
				if (modKeyNum == 164 || modKeyNum == 165) modKeyNum = 18;
				if (modKeyNumAlt == 160 || modKeyNumAlt == 161) modKeyNumAlt = 16;
				if (modKeyNumAlt == 162 || modKeyNumAlt == 163) modKeyNumAlt = 17;
				if (modKeyNumAlt == 164 || modKeyNumAlt == 165) modKeyNumAlt = 18;

				// The release test is true when the primary key matches, or the primary modifier
				// is unset or released. It is also true when the alternate key matches, or the
				// alternate modifier is unset or released. Any one of these is enough.
				if (keyNum == keyState.Key && keyNum != 0 || (modKeyNum == 0 ||
				   (modKeyNum == 16 && !keyState.ShiftKey) || (modKeyNum == 17 && !keyState.ControlKey) || (modKeyNum == 18 && !keyState.AltKey) || (modKeyNum == 91 && !keyState.WinKey) ||
				(keyNumAlt == keyState.Key && keyNumAlt != 0) || (modKeyNumAlt == 0 ||
				(modKeyNumAlt == 16 && !keyState.ShiftKey) || (modKeyNumAlt == 17 && !keyState.ControlKey) || (modKeyNumAlt == 18 && !keyState.AltKey) || (modKeyNumAlt == 91 && !keyState.WinKey))))
				{
					var hotkeyId = hotkey.Id;
					switch (hotkeyId)
					{
						case 5:
							// Push To Talk
							if (Settings.Current.Capture.PushToTalk)
							{
								if (Settings.Current.Capture.PushToTalk)
								{
									// The mic is not muted at once. The timer is armed with the
									// configured delay, and a delay of 0 is raised to 1.
									PTTdelaytimer.Interval = Settings.Current.Capture.PushToTalkDelay == 0 ? 1 : Settings.Current.Capture.PushToTalkDelay;
									PTTdelaytimer.Enabled = true;
								}
								break;
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Registers each hotkey's Key and AltKey codes with the InputListener for settings and
		/// scene hotkeys. The modifier keys are not registered here, so they are read from the
		/// KeyState flags instead. Each call adds another handler subscription at the end, so
		/// calling it twice would handle every press twice.
		/// </summary>
		private void InitializeInputListener()
		{
			foreach (var hotkey in Settings.Current.HotKeyList)
			{
				var modKeyNum = 0;
				var keyNum = 0;
				Keys key;
				if (Enum.TryParse(hotkey.Key, out key))
					keyNum = (int)key;
				// Despite the variable name, this holds the alternate binding's key, not a
				// modifier.
				if (Enum.TryParse(hotkey.AltKey, out key))
					modKeyNum = (int)key;

				if (keyNum != 0)
					InputListener.RegisterKey(keyNum);

				if (modKeyNum != 0)
					InputListener.RegisterKey(modKeyNum);
			}

			// Scene hotkeys come from the scene's hotkey collection rather than the settings list.
			foreach (Hotkey hotkey in Renderer.Scene.Hotkey.All())
			{
				var modKeyNum = 0;
				var keyNum = 0;
				Keys key;
				if (Enum.TryParse(hotkey.Key, out key))
					keyNum = (int)key;
				if (Enum.TryParse(hotkey.AltKey, out key))
					modKeyNum = (int)key;

				if (keyNum != 0)
					InputListener.RegisterKey(keyNum);

				if (modKeyNum != 0)
					InputListener.RegisterKey(modKeyNum);
			}

			// Assign press and release delegates for global hotkey input
			InputListener.HotkeyDownEvent += HotKeyDown;
			InputListener.HotkeyUpEvent += HotKeyUp;
		}
		#endregion

		#region Session Stream Stats

		private void SetupAudioLevelCapture()
		{
			// Called once with -1 before the per-device calls below.
			FFsource.GetAudioEndpointLevels(-1);

			_audioLevelsPlayback = true;
			_audioLevelsMic = true;
			_audioLevelsPlaybackDevice = Settings.Current.Capture.AudioInput;
			_audioLevelsMicDevice = Settings.Current.Capture.MicInput;

			// Meters start at zero. A device whose level query fails below is shown at 100
			// instead.
			MainVolumeControl.CurrentVolume = 0;
			MicVolumeControl.CurrentVolume = 0;

			switch (_audioLevelsPlaybackDevice)
			{
				case "Default Windows Playback Device":
					// The default device options are passed to FFsource as an empty device name,
					// while "None" turns that meter off.
					_audioLevelsPlaybackDevice = "";
					break;
				case "None":
					_audioLevelsPlayback = false;
					break;
			}

			switch (_audioLevelsMicDevice)
			{
				case "Default Recording Device":
					_audioLevelsMicDevice = "";
					break;
				case "None":
					_audioLevelsMic = false;
					break;
			}

			if (_audioLevelsPlayback)
			{
				// Channel 0 is playback and 1 is the microphone. A false result keeps the meter
				// from being polled.
				_audioLevelsPlayback = FFsource.GetAudioEndpointLevels(0, _audioLevelsPlaybackDevice);
				if (!_audioLevelsPlayback)
				{
					MainVolumeControl.CurrentVolume = 100;
				}
			}
			if (_audioLevelsMic)
			{
				_audioLevelsMic = FFsource.GetAudioEndpointLevels(1, _audioLevelsMicDevice);
				if (!_audioLevelsMic)
				{
					MicVolumeControl.CurrentVolume = 100;
				}
			}
		}

		// Turn V.U. Meters on or off and set their max values
		private void SetVolumeControl()
		{
			MainVolumeControl.Enabled = Settings.Current.Capture.AudioInput != "None";
			muteOutButton.Enabled = Settings.Current.Capture.AudioInput != "None";
			MicVolumeControl.Enabled = Settings.Current.Capture.MicInput != "None";
			// The mic mute button is also disabled in push-to-talk mode, since the hotkey owns the
			// mic mute there.
			muteMicButton.Enabled = (Settings.Current.Capture.MicInput != "None") && !Settings.Current.Capture.PushToTalk;
		}

		private void MainVolumeSlider_ValueChanged(object sender, EventArgs e)
		{
			SetOutVolume();
		}

		private void SetOutVolume()
		{
			// The slider value is stored as is, and displayed and written to the registry times
			// ten. For example, a slider value of 7 shows "70%" and writes 70, or 0 while muted.
			// The label keeps showing 70% when muted.
			Settings.Current.Capture.AudioLevel = MainVolumeControl.Value;
			int volume = MainVolumeControl.Value * 10;
			MainVolumeLabel.Text = volume + "%";
			if (Settings.Current.Capture.AudioMute)
			{
				volume = 0;
			}

			// The registry write is skipped when no key is open, but the settings and label still
			// update.
			if (KeyName != null)
				KeyName.SetValue("Volume", volume, RegistryValueKind.DWord);
		}

		private void MicVolumeSlider_ValueChanged(object sender, EventArgs e)
		{
			SetMicVolume();
		}

		private void SetMicVolume()
		{
			// Same scaling and mute rule as SetOutVolume, written to the MicVolume value.
			Settings.Current.Capture.MicLevel = MicVolumeControl.Value;
			var volume = MicVolumeControl.Value * 10;
			MicVolumeLabel.Text = volume + "%";
			if (Settings.Current.Capture.MicMute)
			{
				volume = 0;
			}

			if (KeyName != null)
				KeyName.SetValue("MicVolume", volume, RegistryValueKind.DWord);
		}

		private void muteOutButton_Click(object sender, EventArgs e)
		{
			// Toggles the mute and updates the button state, then rewrites the registry volume so
			// the mute takes effect.
			Settings.Current.Capture.AudioMute = !Settings.Current.Capture.AudioMute;
			muteOutButton.Checked = Settings.Current.Capture.AudioMute;
			muteOutButton.Text = muteOutButton.Checked ? "Unmute" : "Mute";
			SetOutVolume();
		}

		private void muteMicButton_Click(object sender, EventArgs e)
		{
			Settings.Current.Capture.MicMute = !Settings.Current.Capture.MicMute;
			muteMicButton.Checked = Settings.Current.Capture.MicMute;
			muteMicButton.Text = Settings.Current.Capture.MicMute ? "Unmute" : "Mute";
			SetMicVolume();
		}

		/// <summary>
		/// Writes the full capture configuration to the registry, not just the volumes. Frame rate
		/// and size come from the encode profile, booleans are written as 0 or 1, and volumes use
		/// the same times-ten-or-zero rule as the sliders.
		/// </summary>
		private void UpdateRegistry()
		{
			if (KeyName == null)
				return;

			int volume = Settings.Current.Capture.AudioLevel * 10;
			if (Settings.Current.Capture.AudioMute) volume = 0;
			int micVolume = Settings.Current.Capture.MicLevel * 10;
			if (Settings.Current.Capture.MicMute) micVolume = 0;
			KeyName.SetValue("FPS", Convert.ToInt32(Settings.GetEncodeProfile().Framerate), RegistryValueKind.DWord);
			KeyName.SetValue("Width", Convert.ToInt32(Settings.GetEncodeProfile().Width), RegistryValueKind.DWord);
			KeyName.SetValue("Height", Convert.ToInt32(Settings.GetEncodeProfile().Height), RegistryValueKind.DWord);
			KeyName.SetValue("Id", Settings.Current.Capture.Id, RegistryValueKind.DWord);
			KeyName.SetValue("MicId", Settings.Current.Capture.MicId, RegistryValueKind.DWord);
			KeyName.SetValue("Mute", Convert.ToInt32(Settings.Current.Capture.AudioMute), RegistryValueKind.DWord);
			KeyName.SetValue("MicMute", Convert.ToInt32(Settings.Current.Capture.MicMute), RegistryValueKind.DWord);
			KeyName.SetValue("Volume", volume, RegistryValueKind.DWord);
			KeyName.SetValue("MicVolume", micVolume, RegistryValueKind.DWord);
		}

		#endregion

		#region GUI Magic

		private void SetStatusMessages()
		{
			// Each entry pairs a control with the hint text shown in the status bar while the
			// mouse is over that control.
			_statusBarMessageList = new List<StatusBarMessage>
			{
				new StatusBarMessage(CanvasListBox,"Left Click on a canvas to display it in the viewport - Right Click for Canvas Options - Home, Up, Down and End keys to move Canvas - Delete key to delete - Insert to create new Canvas"),
				new StatusBarMessage(NewCanvasButton,"Create a new Canvas"),
				new StatusBarMessage(DelCanvasButton,"Delete the currently selected Canvas"),
				new StatusBarMessage(SwitcherCheckBox,"Right Click to Enable or Disable Canvas Switcher, Left Click to configure."),
				new StatusBarMessage(LayerListBox,"Left Click to select - Right Click for Layer Options - Home, Up, Down and End keys to move Layer - Delete key to delete - Insert to create new Layer"),
				new StatusBarMessage(NewLayerButton,"Create a new Layer"),
				new StatusBarMessage(EditLayerButton,"Edit the currently selected Layer"),
				new StatusBarMessage(DelLayerButton,"Delete the currently selected Layer"),
				new StatusBarMessage(LayerHideButton,"Hide the currently selected Layer"),
				new StatusBarMessage(LayerLockButton,"Lock the currently selected Layer"),
				new StatusBarMessage(OtherLayerButton,"Additional layer options..."),
				new StatusBarMessage(LayerRadioButton,"Click to show layer information"),
				new StatusBarMessage(StreamStatsRadioButton,"Show Stream information"),
				new StatusBarMessage(sessionTextBox,"Stream information"),
				new StatusBarMessage(muteOutButton,"Mute the main audio"),
				new StatusBarMessage(muteMicButton,"Mute the microphone"),
				new StatusBarMessage(MainVolumeControl,"Adjust main playback volume"),
				new StatusBarMessage(MicVolumeControl,"Adjust microphone volume"),
				new StatusBarMessage(QuickRegionButton,"Quickly select region to capture. Select the region you wish to capture and click the checkmark to add."),
				new StatusBarMessage(QuickWindowButton,"Quickly add a window layer. Click on a window to add."),
				new StatusBarMessage(QuickTextButton,"Quickly add default text layer. Type a message and press OK to add."),
				new StatusBarMessage(StartButton,"Start/Stop/Kill stream"),
				new StatusBarMessage(OptionsButton,"FFsplit Options"),
				new StatusBarMessage(LayerPanel,"Layer information"),
				new StatusBarMessage(LayerInfoPanelLabel,"Layer information"),
				new StatusBarMessage(XBox,"X coordinate of the selected layer"),
				new StatusBarMessage(YBox,"Y coordinate of the selected layer"),
				new StatusBarMessage(WBox,"Width of the selected layer"),
				new StatusBarMessage(HBox,"Height of the selected layer"),
				new StatusBarMessage(AlphaSlider,"Adjust Transparency of the selected layer"),
				new StatusBarMessage(StatusBar,"This is a statusbar displaying status message about a statusbar displaying a status message S#($#&($(#& DIVIDE BY ZERO AAAAH MEIN LEBEN"),
				new StatusBarMessage(previewPanel,"Hold CTRL to only move the layer. Hold Shift to stretch layers. Hold Alt to crop text layers. Double-Click layer while holding Shift to fit it to canvas.")
			};

			// Assign Mouse events
			foreach (var statusBarMessage in _statusBarMessageList)
			{
				// Handlers are added on every call, so this list should be built only once per
				// form.
				statusBarMessage.Control.MouseEnter += StatusMouseEnter;
				statusBarMessage.Control.MouseLeave += StatusMouseLeave;
			}
		}

		private void SetWindowState()
		{
			// With no settings loaded, the form is treated as capturing, so the controls are
			// enabled.
			bool capturing = true;
			if (Settings.Current != null)
				capturing = (Settings.Current.Capture.VideoInput == "FFsource");

			// The layer button panel also needs to be at least 356 pixels wide; all the editing
			// panels additionally need LayerFlag.
			LayerButtonPanel.Enabled = capturing && (LayerButtonPanel.Width >= 356) && LayerFlag;
			CanvasButtonPanel.Enabled = capturing && LayerFlag;
			LayerListBox.Enabled = capturing && LayerFlag;
			CanvasListBox.Enabled = capturing && LayerFlag;
			QuickTopPanel.Enabled = capturing && LayerFlag;
			ImportPresentationItem.Enabled = capturing;
			ExportPresentationItem.Enabled = capturing;
			ViewportSnapItem.Enabled = capturing;
			ViewportOverstretch.Enabled = capturing;
		}

		private void StatusMouseEnter(object sender, EventArgs e)
		{
			// toast override
			if (_toast)
			{
				StatusBarInfoLabel.Text = _toastmsg;
				return;
			}

			// status message bar control
			foreach (var sb in _statusBarMessageList.Where(sb => ReferenceEquals(sender, sb.Control)))
			{
				// Shows the hint of the first entry whose control is the sender; controls without
				// an entry leave the text unchanged.
				StatusBarInfoLabel.Text = sb.Message;
				break;
			}
		}
		#endregion
	}
}
