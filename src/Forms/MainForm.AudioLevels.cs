using FFsplit.Core;
using FFsplit.Properties;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FFsplit.Forms
{
	/// <summary>
	/// Main form.
	/// </summary>
	public partial class MainForm : Form
	{
		/// <summary>
		/// Whether FFsource should restart.
		/// </summary>
		private enum RendererRestartEnum { NoRestart = 0, Restart = 1, NoFFsource = 2 }

		/// <summary>
		/// Updates sliders and vumeters.
		/// </summary>
		private async void AudioLevelsTimer()
		{
			// Both pairs start equal at -99, so the inner loop runs at once. After that it exits
			// when a new level differs from the one last shown, or when polling stops, so the
			// meters are written only on change or on stop.
			int shownPlaybackLevel = -99, shownMicLevel = -99, playbackLevel = -99, micLevel = -99;
			while (Visible && _audioLevelsUpdate)
			{
				while (Visible && _audioLevelsUpdate && shownPlaybackLevel == playbackLevel && shownMicLevel == micLevel)
				{
					if (_audioLevelsPlayback)
					{
						FFsource.GetAudioEndpointLevels(FFsource.Device.Playback, _audioLevelsPlaybackDevice, out var level);
						level = level * MainVolumeControl.Value / MainVolumeControl.Maximum;
						// The 0.4 power lifts quiet levels: a level of 0.1 becomes 39 on the
						// meter.
						if (!Settings.Current.Capture.AudioMute) playbackLevel = (int)(Math.Pow(level, 0.4) * 100);
						else playbackLevel = 0;
					}
					if (_audioLevelsMic)
					{
						FFsource.GetAudioEndpointLevels(FFsource.Device.Capture, _audioLevelsMicDevice, out var level);
						level = level * MicVolumeControl.Value / MicVolumeControl.Maximum;
						if (!Settings.Current.Capture.MicMute) micLevel = (int)(Math.Pow(level, 0.4) * 100);
						else micLevel = 0;
					}
					await Task.Delay(1);
				}

				MainVolumeControl.CurrentVolume = playbackLevel;
				MicVolumeControl.CurrentVolume = micLevel;
				shownPlaybackLevel = playbackLevel;
				shownMicLevel = micLevel;
			}
		}
	}
}
