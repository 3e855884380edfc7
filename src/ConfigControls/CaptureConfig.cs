/*
 * Builds the capture-device settings page and keeps it bound to one shared CaptureSettings object.
 * The constructor takes the settings held by the SettingClass, creating them with defaults first
 * if they are absent. Populate then fills the lists from the DllHook device queries, restores the
 * saved choices and falls back to "None" or FFsource when a saved device is gone. After that, each
 * control's event handler writes its new value straight back into that object. Setting selections
 * and values inside Populate also fires those handlers, so they write the same data back while the
 * page loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FFsplit.Classes;
using Microsoft.Win32;

namespace FFsplit.ConfigControls
{
    public partial class CaptureConfig : UserControl
    {
        /// <summary>
        /// These strings are list entries matched by name: DefaultVideo is also the device name
        /// looked for in the video query, while the other two are entries this page adds itself.
        /// </summary>
        private const string DefaultAudio = "Default Windows Playback Device";
        private const string DefaultMic = "Default Recording Device";
        private const string DefaultVideo = "FFsource";
        /// <summary>
        /// This is the same object as settingsClass.Capture, so every handler edit changes the
        /// caller's settings directly.
        /// </summary>
        private readonly CaptureSettings _captureSettings;
        private ConfigForm _configForm;       

        public CaptureConfig(SettingClass settingsClass, ConfigForm configForm)
        {
            InitializeComponent();
            // For fresh settings, VideoAdapter is set to "" rather than left null because Populate
            // reads its Length; the empty string makes Populate select the first adapter.
            if (settingsClass.Capture == null)
            {
               settingsClass.Capture =  new CaptureSettings();
               _captureSettings = settingsClass.Capture;
               _captureSettings.VideoAdapter = "";
               _captureSettings.VideoInput = DefaultVideo;
                _captureSettings.AudioInput = DefaultAudio;
                _captureSettings.MicInput = DefaultMic;
                _captureSettings.AudioLevel = 10;
                _captureSettings.MicLevel = 10;
            }
            else
            {
                _captureSettings = settingsClass.Capture;
            }
            // Populate runs before _configForm is assigned, and the selection handlers it triggers
            // run at that point too.
            Populate();
            _configForm = configForm;
        }

        private void Populate()
        {
            VideoBox.Items.Clear();
            AudioBox.Items.Clear();
            // "None" is always index 0, so real devices start at index 1; the Id and MicId values
            // saved later are these list indices.
            AudioBox.Items.Add("None");
            MicBox.Items.Clear();
            MicBox.Items.Add("None");
            var videoList = DllHook.GetDirectShowVideoDeviceList(false);
            var videoAdapterList = DllHook.GetVideoAdapterList();
            var audioList = DllHook.GetDirectShowAudioDeviceList(false);
            var micList = DllHook.GetAudioCaptureDeviceList();
            var audioRenderList = DllHook.GetAudioRenderDeviceList();

            // Presence of the virtual filters is checked before they are stripped. Stripping them,
            // and every "FFsplit Overlay" entry, keeps them from appearing as ordinary devices.
            var foundSource = videoList.Contains(DefaultVideo);
            var foundPlayback = audioList.Contains("FFsplit Playback Mixer");
            var foundMic = audioList.Contains("FFsplit Microphone Mixer");

            videoList.Remove(DefaultVideo);
            audioList.Remove("FFsplit Playback Mixer");
            audioList.Remove("FFsplit Microphone Mixer");
            videoList.RemoveAll(device => device.StartsWith("FFsplit Overlay"));
            if (!foundSource)
            {
                MessageBox.Show(
                    "Could not find FFsource registered on system.\n\nPlease report this to developers and try running FFsplitFilterReg.exe from FFsplit/Filters folder.",
                    "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // FFsource is put back at the top only when it is registered.
                videoList.Insert(0, DefaultVideo);
            }
            if (!foundPlayback)
            {
                MessageBox.Show(
                    "Could not find FFsplit Playback Mixer registered on system.\n\nPlease report this to developers and try running FFsplitFilterReg.exe from FFsplit/Filters folder.",
                    "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The default-playback entry is added only when the mixer exists and at least one
                // render device was found. Example: with two render devices, AudioBox reads None,
                // default, device 1, device 2.
                if (audioRenderList.Count > 0) audioRenderList.Insert(0, DefaultAudio);
            }
            if (!foundMic)
            {
                MessageBox.Show(
                    "Could not find FFsplit Microphone Mixer registered on system.\n\nPlease report this to developers and try running FFsplitFilterReg.exe from FFsplit/Filters folder.",
                    "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Without the microphone mixer, MicBox ends up holding only "None".
                micList.Clear();
            }
            else
            {
                if (micList.Count > 0) micList.Insert(0, DefaultMic);
            }
            foreach (string device in videoList)
            {
                VideoBox.Items.Add(device);
            }
            foreach (string adpater in videoAdapterList)
            {
                videoAdapterComboBox.Items.Add(adpater);
            }
            foreach (string device in audioRenderList)
            {
                AudioBox.Items.Add(device);
            }
            foreach (string device in micList)
            {
                MicBox.Items.Add(device);
            }
            // FindString matches, without regard to case, any item that begins with the given
            // text.
            if (_captureSettings.VideoAdapter.Length > 0 && videoAdapterComboBox.FindString(_captureSettings.VideoAdapter) != -1)
            {
                videoAdapterComboBox.SelectedItem = _captureSettings.VideoAdapter;
            }
            else
            {
                videoAdapterComboBox.SelectedIndex = 0;
                // The fallback also resets the global current settings when they exist, not only
                // the local object.
                if (Settings.Current != null)
                    Settings.Current.Capture.VideoAdapter = "";
            }
            if (VideoBox.FindString(_captureSettings.VideoInput) != -1)
            {
                VideoBox.SelectedItem = _captureSettings.VideoInput;
            }
            else
            {
                VideoBox.SelectedItem = DefaultVideo;
                if (Settings.Current != null)
                    Settings.Current.Capture.VideoInput = DefaultVideo;
            }
            if (AudioBox.FindString(_captureSettings.AudioInput) != -1)
            {
                AudioBox.SelectedItem = _captureSettings.AudioInput;
            }
            else
            {
                // The warning is shown only when a device name was saved; a null name falls back
                // to "None" without a message.
                if (_captureSettings.AudioInput != null)
                    MessageBox.Show("Selected playback device (" + _captureSettings.AudioInput + ") is missing from system.", "FFsplit Warning",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                AudioBox.SelectedItem = "None";
                if (Settings.Current != null)
                {
                    Settings.Current.Capture.AudioInput = "None";
                    // "None" sits at index 0, so Id becomes 0. The same index is written as the
                    // DWORD "Id" under HKCU\Software\FFSPLIT Overlay Filter.
                    Settings.Current.Capture.Id = AudioBox.SelectedIndex;
                    var rk = Registry.CurrentUser.OpenSubKey("Software");
                    if (rk != null)
                    {
                        // The key is opened writable so SetValue can store into it. If it doesn't
                        // exist yet, it is created at the same path from the CurrentUser root.
                        var key = rk.OpenSubKey(@"FFSPLIT Overlay Filter", true);
                        if (key == null) key = Registry.CurrentUser.CreateSubKey(@"Software\FFSPLIT Overlay Filter");
                        if (key != null)
                        {
                            key.SetValue("Id", AudioBox.SelectedIndex, RegistryValueKind.DWord);
                            key.Close();
                        }
                        rk.Close();
                    }
                }
            }
            if (MicBox.FindString(_captureSettings.MicInput) != -1)
            {
                MicBox.SelectedItem = _captureSettings.MicInput;
            }
            else
            {
                if (_captureSettings.MicInput != null)
                    MessageBox.Show("Selected capture device (" + _captureSettings.MicInput + ") is missing from system.", "FFsplit Warning",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MicBox.SelectedItem = "None";
                if (Settings.Current != null)
                {
                    Settings.Current.Capture.MicInput = "None";
                    // This mirrors the playback fallback, but it stores "MicId", which is 0 for
                    // "None".
                    Settings.Current.Capture.MicId = MicBox.SelectedIndex;
                    var rk = Registry.CurrentUser.OpenSubKey("Software");
                    if (rk != null)
                    {
                        var key = rk.OpenSubKey(@"FFSPLIT Overlay Filter", true);
                        if (key == null) key = Registry.CurrentUser.CreateSubKey(@"Software\FFSPLIT Overlay Filter");
                        if (key != null)
                        {
                            key.SetValue("MicId", MicBox.SelectedIndex, RegistryValueKind.DWord);
                            key.Close();
                        }
                        rk.Close();
                    }
                }
            }
            // Saved shifts must lie within the -1000 to 1000 ms range set on these controls, and
            // boosts within the trackbars' 0 to 15 range; assigning Value outside those ranges
            // throws.
            VideoShiftBox.Value = _captureSettings.VideoShift;
            AudioShiftBox.Value = _captureSettings.AudioShift;
            MicShiftBox.Value = _captureSettings.MicShift;
            playbackBoostTrackBar.Value = _captureSettings.AudioBoost;
            // Trackbar Scroll fires only on user movement, not when Value is set in code, so the
            // label is filled here. A stored boost of 3 shows "300%".
            playbackBoostValueLabel.Text = (playbackBoostTrackBar.Value * 100) + "%";
            captureBoostTrackBar.Value = _captureSettings.MicBoost;
            captureBoostValueLabel.Text = (captureBoostTrackBar.Value * 100) + "%";
            PushToTalkBox.Checked = _captureSettings.PushToTalk;
        }
        private void VideoBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // VideoBox starts hidden and disabled. Choosing any input other than FFsource enables
            // it, although it stays hidden.
            _captureSettings.VideoInput = VideoBox.SelectedItem.ToString();
            if (_captureSettings.VideoInput != DefaultVideo)
            {
                VideoBox.Enabled = true;
            }
        }

        private void AudioBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing "None" disables the playback delay and boost controls while keeping their
            // stored values. Id takes the list index, so the first real device after "None" gives
            // 1.
            playbackTimeShiftLabel.Enabled = AudioBox.SelectedItem.ToString() != "None";
            playbackTimeShiftMsLabel.Enabled = AudioBox.SelectedItem.ToString() != "None";
            AudioShiftBox.Enabled =  AudioBox.SelectedItem.ToString() != "None";
            playbackBoostLabel.Enabled =  AudioBox.SelectedItem.ToString() != "None";
            playbackBoostTrackBar.Enabled =  AudioBox.SelectedItem.ToString() != "None";
            playbackBoostValueLabel.Enabled = AudioBox.SelectedItem.ToString() != "None";
            _captureSettings.Id = AudioBox.SelectedIndex;
            _captureSettings.AudioInput = AudioBox.SelectedItem.ToString();
        }

        private void MicBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Besides delay and boost, push-to-talk is disabled when no microphone is chosen.
            captureTimeShiftLabel.Enabled = MicBox.SelectedItem.ToString() != "None";
            captureTimeShitfMsLabel.Enabled = MicBox.SelectedItem.ToString() != "None";
            MicShiftBox.Enabled = MicBox.SelectedItem.ToString() != "None";
            PushToTalkBox.Enabled = MicBox.SelectedItem.ToString() != "None";
            captureBoostLabel.Enabled = MicBox.SelectedItem.ToString() != "None";
            captureBoostTrackBar.Enabled = MicBox.SelectedItem.ToString() != "None";
            captureBoostValueLabel.Enabled = MicBox.SelectedItem.ToString() != "None";
            _captureSettings.MicId = MicBox.SelectedIndex;
            _captureSettings.MicInput = MicBox.SelectedItem.ToString();
        }

        private void VideoShiftBox_ValueChanged(object sender, EventArgs e)
        {
            // The value is stored as whole milliseconds in the range -1000 to 1000.
            _captureSettings.VideoShift = Convert.ToInt32(VideoShiftBox.Value);
        }

        private void AudioShiftBox_ValueChanged(object sender, EventArgs e)
        {
            _captureSettings.AudioShift = Convert.ToInt32(AudioShiftBox.Value);
        }

        private void MicShiftBox_ValueChanged(object sender, EventArgs e)
        {
            _captureSettings.MicShift = Convert.ToInt32(MicShiftBox.Value);
        }

        private void PushToTalkBox_CheckedChanged(object sender, EventArgs e)
        {
            _captureSettings.PushToTalk = PushToTalkBox.Checked;
        }

        private void videoAdapterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The adapter name is stored as text, and Populate later matches it by that text.
            _captureSettings.VideoAdapter = videoAdapterComboBox.SelectedItem.ToString();
        }

        private void playbackBoostTrackBar_Scroll(object sender, EventArgs e)
        {
            // AudioBoost keeps the raw trackbar step from 0 to 15; only the label multiplies it by
            // 100.
            _captureSettings.AudioBoost = playbackBoostTrackBar.Value;
            playbackBoostValueLabel.Text = (playbackBoostTrackBar.Value * 100) + "%";
        }

        private void micBoostTrackBar_Scroll(object sender, EventArgs e)
        {
            // This is wired to captureBoostTrackBar, and it stores the step in MicBoost the same
            // way.
            _captureSettings.MicBoost = captureBoostTrackBar.Value;
            captureBoostValueLabel.Text = (captureBoostTrackBar.Value * 100) + "%";
        }
    }
}
