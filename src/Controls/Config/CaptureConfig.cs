/*
 * Builds a capture-settings page that lists the system's DirectShow video devices and audio render
 * and capture devices, selects the devices stored in the capture settings, and writes each change
 * back into that settings object as soon as a control changes. The constructor lays out the
 * controls, fills the encoder-profile list and then calls Populate. Populate rebuilds the device
 * lists, puts the FFsplit default entries first, and falls back to "None" when a stored audio
 * device is gone. That fallback also writes the device index to a registry key under the current
 * user. Setting selections and values in Populate fires the change handlers, so the settings and
 * the enabled state of dependent controls stay in step with what is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;
using Microsoft.Win32;

namespace FFsplit.Controls.Config
{
    public class CaptureConfig : UserControl
    {
        private const string DefaultAudio = "Default Windows Playback Device";
        private const string DefaultMic = "Default Recording Device";
        private const string DefaultVideo = "FFsource";
        /// <summary>
        /// Names of the encoder profiles are copied into EncodeProfileBox in list order, so a combo
        /// index equals a position in this list.
        /// </summary>
        private readonly List<EncodeProfile> _encodeProfileList;
        private SettingClass _settingsClass;
        /// <summary>
        /// Every handler writes into this object, the one the Capture property returned, so edits
        /// apply without a separate save step.
        /// </summary>
        private readonly CaptureSettings _captureSettings;
        private ConfigForm _configForm;

        private IContainer components;
        private Panel captureTopPanel;
        private Panel captureBotPanel;
        private Label label32;
        private Label playbackTimeShiftLabel;
        private ListBox VideoBox;
        private NumericUpDown AudioShiftBox;
        private NumericUpDown VideoShiftBox;
        private Label label13;
        private Label label34;
        private CheckBox PushToTalkBox;
        private NumericUpDown MicShiftBox;
        private Label captureTimeShiftLabel;
        private Label label6;
        private Label playbackTimeShiftMsLabel;
        private Label captureTimeShitfMsLabel;
        private LightLabel label23;
        private Label playbackBoostValueLabel;
        private Label playbackBoostLabel;
        private TrackBar playbackBoostTrackBar;
        private Label captureBoostValueLabel;
        private Label captureBoostLabel;
        private TrackBar captureBoostTrackBar;
        private Label PTTReleaseDelayLabel;
        private NumericUpDown PTTReleaseDelayBox;
        private Label PTTReleaseDelayMsLabel;
        private ComboBox playbackCaptureComboBox;
        private ComboBox recordingCaptureComboBox;
        private GroupBox groupBox1;
        private Label label1;
        private ComboBox EncodeProfileBox;
        private Button NewEncodeButton;
        private CheckBox ForceMicToMonoCheckBox;

        public CaptureConfig(SettingClass settingsClass, ConfigForm configForm)
        {
            // The designer controls must exist before anything below touches them.
            this.InitializeComponent();
            _captureSettings = settingsClass.Capture;
            _settingsClass = settingsClass;
            _encodeProfileList = _settingsClass.EncodeProfileList;
            foreach (var e in _encodeProfileList)
            {
                EncodeProfileBox.Items.Add(e.Name);
            }
            // With no session the first profile is selected; otherwise the session's stored index
            // is used as a position in EncodeProfileBox.
            EncodeProfileBox.SelectedIndex = _settingsClass.Session == null ? 0 : _settingsClass.Session.PrimaryEncodeProfile;

            // Populate reads _captureSettings, so it has to run after that field is assigned.
            this.Populate();
            _configForm = configForm;
        }

        /// <summary>
        /// Rebuilds all device lists from scratch and can be called again; each audio combo gets
        /// "None" at index 0, so a device's combo index is one more than its place in the device
        /// list.
        /// </summary>
        private void Populate()
        {
            this.VideoBox.Items.Clear();
            this.playbackCaptureComboBox.Items.Clear();
            this.playbackCaptureComboBox.Items.Add("None");
            this.recordingCaptureComboBox.Items.Clear();
            this.recordingCaptureComboBox.Items.Add("None");

            List<string> videolist = FFsource.GetDirectShowVideoDeviceList(false);
            List<string> audiolist = FFsource.GetDirectShowAudioDeviceList(false);
            List<string> audioDevlist = FFsource.GetAudioCaptureDeviceList();
            List<string> audioRenderlist = FFsource.GetAudioRenderDeviceList();

            // The FFsplit filters are looked for by exact name, then taken out so they can be put
            // back at the top under display names.
            bool foundFFsource = videolist.Contains(DefaultVideo);
            bool foundPlaybackMixer = audiolist.Contains("FFsplit Playback Mixer");
            bool foundMicrophoneMixer = audiolist.Contains("FFsplit Microphone Mixer");

            videolist.Remove(DefaultVideo);
            audiolist.Remove("FFsplit Playback Mixer");
            audiolist.Remove("FFsplit Microphone Mixer");
            // Overlay filters are dropped from the video list entirely.
            videolist.RemoveAll((device) => { return device.StartsWith("FFsplit Overlay"); });

            if (foundFFsource) videolist.Insert(0, DefaultVideo);
            if (foundPlaybackMixer && audioRenderlist.Count > 0) audioRenderlist.Insert(0, DefaultAudio);
            // This else belongs to the second condition, so a missing microphone mixer or an empty
            // capture list leaves the recording combo with only "None". Example: mixer found and
            // capture devices ["USB Mic"] gives None, Default Recording Device, USB Mic at indices
            // 0, 1, 2.
            if (foundMicrophoneMixer && audioDevlist.Count > 0) audioDevlist.Insert(0, DefaultMic);
            else audioDevlist.Clear();

            // Only warns: the lists are still filled, without the missing default entries.
            if (!foundFFsource || !foundPlaybackMixer || !foundMicrophoneMixer)
            {
                MessageBox.Show("Could not find the required DirectShow filters:\n" +
                    (!foundFFsource ? "- FFsource\n" : "") +
                    (!foundPlaybackMixer ? "- FFsplit Playback Mixer\n" : "") +
                    (!foundMicrophoneMixer ? "- FFsplit Microphone Mixer\n" : "") +
                    "\n\nPlease report this to developers and try running FFsplitFilterReg.exe from FFsplit/Filters folder.",
                    "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            foreach (string item in videolist)
            {
                this.VideoBox.Items.Add(item);
            }

            foreach (string item in audioRenderlist)
            {
                this.playbackCaptureComboBox.Items.Add(item);
            }

            foreach (string item in audioDevlist)
            {
                this.recordingCaptureComboBox.Items.Add(item);
            }

            // FindString matches the first item that starts with the text, case-insensitively, so
            // a stored name that is a prefix of a listed device also counts as present.
            if (this.VideoBox.FindString(_captureSettings.VideoInput) != -1)
            {
                this.VideoBox.SelectedItem = _captureSettings.VideoInput;
            }
            else
            {
                this.VideoBox.SelectedItem = DefaultVideo;
                _captureSettings.VideoInput = DefaultVideo;
            }

            // The selection made in this branch fires
            // playbackCaptureCheckBox_SelectedIndexChanged, which overwrites Id and AudioInput
            // from the combo.
            if (this.playbackCaptureComboBox.FindString(_captureSettings.AudioInput) != -1)
            {
                this.playbackCaptureComboBox.SelectedItem = _captureSettings.AudioInput;
            }
            else
            {
                // A null stored name is reset without showing a warning.
                if (_captureSettings.AudioInput != null)
                    MessageBox.Show("Selected playback device (" + _captureSettings.AudioInput + ") is missing from system.", "FFsplit Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                playbackCaptureComboBox.SelectedItem = "None";
                _captureSettings.AudioInput = "None";
                // "None" is at index 0, so the Id written here is 0.
                _captureSettings.Id = this.playbackCaptureComboBox.SelectedIndex;
                // Software is opened read-only; the overlay subkey is opened writable under it, or
                // created from the root if it is absent.
                var overlayKey = Registry.CurrentUser.OpenSubKey("Software");
                if (overlayKey != null)
                {
                    var softwareKey = overlayKey.OpenSubKey("FFSPLIT Overlay Filter", true);
                    if (softwareKey == null)
                    {
                        softwareKey = Registry.CurrentUser.CreateSubKey("Software\\FFSPLIT Overlay Filter");
                    }

                    if (softwareKey != null)
                    {
                        // Stored as a DWORD named "Id"; the microphone branch below does the same
                        // with "MicId".
                        softwareKey.SetValue("Id", _captureSettings.Id, RegistryValueKind.DWord);
                        softwareKey.Close();
                    }
                    overlayKey.Close();
                }
            }

            // Same fallback as for playback, with the recording combo, MicInput and MicId.
            if (this.recordingCaptureComboBox.FindString(_captureSettings.MicInput) != -1)
            {
                this.recordingCaptureComboBox.SelectedItem = _captureSettings.MicInput;
            }
            else
            {
                if (_captureSettings.MicInput != null)
                    MessageBox.Show("Selected capture device (" + _captureSettings.MicInput + ") is missing from system.", "FFsplit Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.recordingCaptureComboBox.SelectedItem = "None";
                _captureSettings.MicInput = "None";
                _captureSettings.MicId = this.recordingCaptureComboBox.SelectedIndex;
                var overlayKey = Registry.CurrentUser.OpenSubKey("Software");
                if (overlayKey != null)
                {
                    var softwareKey = overlayKey.OpenSubKey("FFSPLIT Overlay Filter", true);
                    if (softwareKey == null)
                    {
                        softwareKey = Registry.CurrentUser.CreateSubKey("Software\\FFSPLIT Overlay Filter");
                    }

                    if (softwareKey != null)
                    {
                        softwareKey.SetValue("MicId", _captureSettings.MicId, RegistryValueKind.DWord);
                        softwareKey.Close();
                    }
                    overlayKey.Close();
                }
            }

            // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, so
            // stored shifts must lie between -10000 and 10000.
            VideoShiftBox.Value = _captureSettings.VideoShift;
            AudioShiftBox.Value = _captureSettings.AudioShift;
            MicShiftBox.Value = _captureSettings.MicShift;

            // The track bars run from 0 to 15 and each step is shown as 100%; a stored boost of 3
            // shows "300%". The label is set here because Scroll is raised only by user input, not
            // by assigning Value.
            playbackBoostTrackBar.Value = _captureSettings.AudioBoost;
            playbackBoostValueLabel.Text = (playbackBoostTrackBar.Value * 100) + "%";
            captureBoostTrackBar.Value = _captureSettings.MicBoost;
            captureBoostValueLabel.Text = (captureBoostTrackBar.Value * 100) + "%";
            // CheckedChanged fires only if the value changes; when PushToTalk is false the delay
            // controls keep their designer-disabled state.
            PushToTalkBox.Checked = _captureSettings.PushToTalk;
            ForceMicToMonoCheckBox.Checked = _captureSettings.MicForceMono;
            // The delay box's minimum is 0, so a negative stored delay is raised to 0 before
            // assignment.
            PTTReleaseDelayBox.Value = Math.Max(_captureSettings.PushToTalkDelay, 0);
        }

        /// <summary>
        /// VideoBox is hidden in the designer; choosing anything other than the default source
        /// enables it.
        /// </summary>
        private void VideoBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _captureSettings.VideoInput = this.VideoBox.SelectedItem.ToString();
            if (_captureSettings.VideoInput != DefaultVideo)
            {
                this.VideoBox.Enabled = true;
            }
        }

        /// <summary>
        /// Enables the playback delay and boost controls only when a real device is picked; Id
        /// stores the combo index, counting "None" as 0.
        /// </summary>
        private void playbackCaptureCheckBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool enabled = playbackCaptureComboBox.SelectedItem.ToString() != "None";
            playbackTimeShiftLabel.Enabled = enabled;
            playbackTimeShiftMsLabel.Enabled = enabled;
            AudioShiftBox.Enabled = enabled;
            playbackBoostLabel.Enabled = enabled;
            playbackBoostTrackBar.Enabled = enabled;
            playbackBoostValueLabel.Enabled = enabled;

            _captureSettings.Id = this.playbackCaptureComboBox.SelectedIndex;
            _captureSettings.AudioInput = playbackCaptureComboBox.SelectedItem.ToString();

        }

        /// <summary>
        /// Same as the playback handler for the recording side, also toggling push-to-talk and the
        /// mono option.
        /// </summary>
        private void recordingCaptureComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool enabled = recordingCaptureComboBox.SelectedItem.ToString() != "None";

            captureTimeShiftLabel.Enabled = enabled;
            captureTimeShitfMsLabel.Enabled = enabled;
            MicShiftBox.Enabled = enabled;
            PushToTalkBox.Enabled = enabled;
            captureBoostLabel.Enabled = enabled;
            captureBoostTrackBar.Enabled = enabled;
            captureBoostValueLabel.Enabled = enabled;
            ForceMicToMonoCheckBox.Enabled = enabled;

            _captureSettings.MicId = this.recordingCaptureComboBox.SelectedIndex;
            _captureSettings.MicInput = this.recordingCaptureComboBox.SelectedItem.ToString();
        }

        private void AudioBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void MicBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The box allows no decimal places, so converting its decimal value to int loses nothing;
        /// the same holds for the other delay boxes.
        /// </summary>
        private void VideoShiftBox_ValueChanged(object sender, EventArgs e)
        {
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

        /// <summary>
        /// The release-delay box and its labels follow the push-to-talk checkbox.
        /// </summary>
        private void PushToTalkBox_CheckedChanged(object sender, EventArgs e)
        {
            _captureSettings.PushToTalk = this.PushToTalkBox.Checked;
            PTTReleaseDelayBox.Enabled = this.PushToTalkBox.Checked;
            PTTReleaseDelayLabel.Enabled = this.PushToTalkBox.Checked;
            PTTReleaseDelayMsLabel.Enabled = this.PushToTalkBox.Checked;
        }

        private void ForceMicToMonoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _captureSettings.MicForceMono = this.ForceMicToMonoCheckBox.Checked;
        }

        /// <summary>
        /// Stores the raw track-bar step (0 to 15), not the percentage shown in the label.
        /// </summary>
        private void playbackBoostTrackBar_Scroll(object sender, EventArgs e)
        {
            _captureSettings.AudioBoost = this.playbackBoostTrackBar.Value;
            playbackBoostValueLabel.Text = (playbackBoostTrackBar.Value * 100) + "%";
        }

        private void micBoostTrackBar_Scroll(object sender, EventArgs e)
        {
            _captureSettings.MicBoost = this.captureBoostTrackBar.Value;
            captureBoostValueLabel.Text = (captureBoostTrackBar.Value * 100) + "%";
        }

        private void PTTReleaseDelayBox_ValueChanged(object sender, EventArgs e)
        {
            _captureSettings.PushToTalkDelay = (int)PTTReleaseDelayBox.Value;
        }

        /// <summary>
        /// Adding a profile is left to the owning config form; this button is disabled in the
        /// designer.
        /// </summary>
        private void NewEncodeButton_Click(object sender, EventArgs e)
        {
            _configForm.SessionAddNewEncodeProfile();
        }

        /// <summary>
        /// Releases the designer container, if one exists, before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        { 
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. In the decimal constructors, the fourth int -2147483648 sets the sign
        /// bit, so each delay minimum is -10000 while the maximum is 10000 and the step is 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.captureTopPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.EncodeProfileBox = new System.Windows.Forms.ComboBox();
            this.NewEncodeButton = new System.Windows.Forms.Button();
            this.captureBotPanel = new System.Windows.Forms.Panel();
            this.ForceMicToMonoCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.VideoShiftBox = new System.Windows.Forms.NumericUpDown();
            this.label34 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.AudioShiftBox = new System.Windows.Forms.NumericUpDown();
            this.playbackTimeShiftMsLabel = new System.Windows.Forms.Label();
            this.playbackTimeShiftLabel = new System.Windows.Forms.Label();
            this.MicShiftBox = new System.Windows.Forms.NumericUpDown();
            this.captureTimeShitfMsLabel = new System.Windows.Forms.Label();
            this.captureTimeShiftLabel = new System.Windows.Forms.Label();
            this.playbackCaptureComboBox = new System.Windows.Forms.ComboBox();
            this.recordingCaptureComboBox = new System.Windows.Forms.ComboBox();
            this.PTTReleaseDelayLabel = new System.Windows.Forms.Label();
            this.PTTReleaseDelayBox = new System.Windows.Forms.NumericUpDown();
            this.PTTReleaseDelayMsLabel = new System.Windows.Forms.Label();
            this.playbackBoostValueLabel = new System.Windows.Forms.Label();
            this.captureBoostValueLabel = new System.Windows.Forms.Label();
            this.VideoBox = new System.Windows.Forms.ListBox();
            this.PushToTalkBox = new System.Windows.Forms.CheckBox();
            this.captureBoostTrackBar = new System.Windows.Forms.TrackBar();
            this.captureBoostLabel = new System.Windows.Forms.Label();
            this.playbackBoostLabel = new System.Windows.Forms.Label();
            this.playbackBoostTrackBar = new System.Windows.Forms.TrackBar();
            this.label23 = new FFsplit.Core.LightLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.captureTopPanel.SuspendLayout();
            this.captureBotPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VideoShiftBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioShiftBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MicShiftBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PTTReleaseDelayBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captureBoostTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playbackBoostTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // captureTopPanel
            // 
            this.captureTopPanel.Controls.Add(this.label1);
            this.captureTopPanel.Controls.Add(this.EncodeProfileBox);
            this.captureTopPanel.Controls.Add(this.NewEncodeButton);
            this.captureTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.captureTopPanel.Location = new System.Drawing.Point(0, 0);
            this.captureTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.captureTopPanel.Name = "captureTopPanel";
            this.captureTopPanel.Size = new System.Drawing.Size(588, 29);
            this.captureTopPanel.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(25, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 23);
            this.label1.TabIndex = 70;
            this.label1.Text = "Encoder Profile:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EncodeProfileBox
            // 
            this.EncodeProfileBox.Enabled = false;
            this.EncodeProfileBox.FormattingEnabled = true;
            this.EncodeProfileBox.Location = new System.Drawing.Point(120, 2);
            this.EncodeProfileBox.Name = "EncodeProfileBox";
            this.EncodeProfileBox.Size = new System.Drawing.Size(334, 21);
            this.EncodeProfileBox.TabIndex = 72;
            // 
            // NewEncodeButton
            // 
            this.NewEncodeButton.Enabled = false;
            this.NewEncodeButton.FlatAppearance.BorderSize = 0;
            this.NewEncodeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.NewEncodeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.NewEncodeButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewEncodeButton.Location = new System.Drawing.Point(462, 2);
            this.NewEncodeButton.Name = "NewEncodeButton";
            this.NewEncodeButton.Size = new System.Drawing.Size(54, 23);
            this.NewEncodeButton.TabIndex = 71;
            this.NewEncodeButton.Text = "New";
            this.NewEncodeButton.Click += new System.EventHandler(this.NewEncodeButton_Click);
            // 
            // captureBotPanel
            // 
            this.captureBotPanel.Controls.Add(this.ForceMicToMonoCheckBox);
            this.captureBotPanel.Controls.Add(this.groupBox1);
            this.captureBotPanel.Controls.Add(this.playbackCaptureComboBox);
            this.captureBotPanel.Controls.Add(this.recordingCaptureComboBox);
            this.captureBotPanel.Controls.Add(this.PTTReleaseDelayLabel);
            this.captureBotPanel.Controls.Add(this.PTTReleaseDelayBox);
            this.captureBotPanel.Controls.Add(this.PTTReleaseDelayMsLabel);
            this.captureBotPanel.Controls.Add(this.playbackBoostValueLabel);
            this.captureBotPanel.Controls.Add(this.captureBoostValueLabel);
            this.captureBotPanel.Controls.Add(this.VideoBox);
            this.captureBotPanel.Controls.Add(this.PushToTalkBox);
            this.captureBotPanel.Controls.Add(this.captureBoostTrackBar);
            this.captureBotPanel.Controls.Add(this.captureBoostLabel);
            this.captureBotPanel.Controls.Add(this.playbackBoostLabel);
            this.captureBotPanel.Controls.Add(this.playbackBoostTrackBar);
            this.captureBotPanel.Controls.Add(this.label23);
            this.captureBotPanel.Controls.Add(this.label13);
            this.captureBotPanel.Controls.Add(this.label6);
            this.captureBotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureBotPanel.Location = new System.Drawing.Point(0, 29);
            this.captureBotPanel.Margin = new System.Windows.Forms.Padding(0);
            this.captureBotPanel.Name = "captureBotPanel";
            this.captureBotPanel.Size = new System.Drawing.Size(588, 366);
            this.captureBotPanel.TabIndex = 62;
            // 
            // ForceMicToMonoCheckBox
            // 
            this.ForceMicToMonoCheckBox.AutoSize = true;
            this.ForceMicToMonoCheckBox.Location = new System.Drawing.Point(45, 227);
            this.ForceMicToMonoCheckBox.Name = "ForceMicToMonoCheckBox";
            this.ForceMicToMonoCheckBox.Size = new System.Drawing.Size(154, 17);
            this.ForceMicToMonoCheckBox.TabIndex = 70;
            this.ForceMicToMonoCheckBox.Text = "Force Microphone to Mono";
            this.ForceMicToMonoCheckBox.UseVisualStyleBackColor = true;
            this.ForceMicToMonoCheckBox.CheckedChanged += new System.EventHandler(this.ForceMicToMonoCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.VideoShiftBox);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.AudioShiftBox);
            this.groupBox1.Controls.Add(this.playbackTimeShiftMsLabel);
            this.groupBox1.Controls.Add(this.playbackTimeShiftLabel);
            this.groupBox1.Controls.Add(this.MicShiftBox);
            this.groupBox1.Controls.Add(this.captureTimeShitfMsLabel);
            this.groupBox1.Controls.Add(this.captureTimeShiftLabel);
            this.groupBox1.Location = new System.Drawing.Point(31, 29);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(498, 50);
            this.groupBox1.TabIndex = 69;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Delay:";
            // 
            // VideoShiftBox
            // 
            this.VideoShiftBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.VideoShiftBox.Location = new System.Drawing.Point(54, 19);
            this.VideoShiftBox.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.VideoShiftBox.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.VideoShiftBox.Name = "VideoShiftBox";
            this.VideoShiftBox.Size = new System.Drawing.Size(64, 20);
            this.VideoShiftBox.TabIndex = 42;
            this.VideoShiftBox.ThousandsSeparator = true;
            this.VideoShiftBox.ValueChanged += new System.EventHandler(this.VideoShiftBox_ValueChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(11, 21);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(37, 13);
            this.label34.TabIndex = 43;
            this.label34.Text = "Video:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(120, 21);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(20, 13);
            this.label32.TabIndex = 44;
            this.label32.Text = "ms";
            // 
            // AudioShiftBox
            // 
            this.AudioShiftBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.AudioShiftBox.Location = new System.Drawing.Point(223, 19);
            this.AudioShiftBox.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.AudioShiftBox.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.AudioShiftBox.Name = "AudioShiftBox";
            this.AudioShiftBox.Size = new System.Drawing.Size(64, 20);
            this.AudioShiftBox.TabIndex = 4;
            this.AudioShiftBox.ThousandsSeparator = true;
            this.AudioShiftBox.ValueChanged += new System.EventHandler(this.AudioShiftBox_ValueChanged);
            // 
            // playbackTimeShiftMsLabel
            // 
            this.playbackTimeShiftMsLabel.AutoSize = true;
            this.playbackTimeShiftMsLabel.Location = new System.Drawing.Point(289, 21);
            this.playbackTimeShiftMsLabel.Name = "playbackTimeShiftMsLabel";
            this.playbackTimeShiftMsLabel.Size = new System.Drawing.Size(20, 13);
            this.playbackTimeShiftMsLabel.TabIndex = 10;
            this.playbackTimeShiftMsLabel.Text = "ms";
            // 
            // playbackTimeShiftLabel
            // 
            this.playbackTimeShiftLabel.AutoSize = true;
            this.playbackTimeShiftLabel.Location = new System.Drawing.Point(180, 21);
            this.playbackTimeShiftLabel.Name = "playbackTimeShiftLabel";
            this.playbackTimeShiftLabel.Size = new System.Drawing.Size(37, 13);
            this.playbackTimeShiftLabel.TabIndex = 6;
            this.playbackTimeShiftLabel.Text = "Audio:";
            // 
            // MicShiftBox
            // 
            this.MicShiftBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.MicShiftBox.Location = new System.Drawing.Point(391, 19);
            this.MicShiftBox.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MicShiftBox.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.MicShiftBox.Name = "MicShiftBox";
            this.MicShiftBox.Size = new System.Drawing.Size(64, 20);
            this.MicShiftBox.TabIndex = 5;
            this.MicShiftBox.ThousandsSeparator = true;
            this.MicShiftBox.ValueChanged += new System.EventHandler(this.MicShiftBox_ValueChanged);
            // 
            // captureTimeShitfMsLabel
            // 
            this.captureTimeShitfMsLabel.AutoSize = true;
            this.captureTimeShitfMsLabel.Location = new System.Drawing.Point(458, 21);
            this.captureTimeShitfMsLabel.Name = "captureTimeShitfMsLabel";
            this.captureTimeShitfMsLabel.Size = new System.Drawing.Size(20, 13);
            this.captureTimeShitfMsLabel.TabIndex = 11;
            this.captureTimeShitfMsLabel.Text = "ms";
            // 
            // captureTimeShiftLabel
            // 
            this.captureTimeShiftLabel.AutoSize = true;
            this.captureTimeShiftLabel.Location = new System.Drawing.Point(358, 21);
            this.captureTimeShiftLabel.Name = "captureTimeShiftLabel";
            this.captureTimeShiftLabel.Size = new System.Drawing.Size(27, 13);
            this.captureTimeShiftLabel.TabIndex = 7;
            this.captureTimeShiftLabel.Text = "Mic:";
            // 
            // playbackCaptureComboBox
            // 
            this.playbackCaptureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.playbackCaptureComboBox.FormattingEnabled = true;
            this.playbackCaptureComboBox.Location = new System.Drawing.Point(31, 108);
            this.playbackCaptureComboBox.Name = "playbackCaptureComboBox";
            this.playbackCaptureComboBox.Size = new System.Drawing.Size(217, 21);
            this.playbackCaptureComboBox.TabIndex = 68;
            this.playbackCaptureComboBox.SelectedIndexChanged += new System.EventHandler(this.playbackCaptureCheckBox_SelectedIndexChanged);
            // 
            // recordingCaptureComboBox
            // 
            this.recordingCaptureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.recordingCaptureComboBox.FormattingEnabled = true;
            this.recordingCaptureComboBox.Location = new System.Drawing.Point(31, 159);
            this.recordingCaptureComboBox.Name = "recordingCaptureComboBox";
            this.recordingCaptureComboBox.Size = new System.Drawing.Size(217, 21);
            this.recordingCaptureComboBox.TabIndex = 67;
            this.recordingCaptureComboBox.SelectedIndexChanged += new System.EventHandler(this.recordingCaptureComboBox_SelectedIndexChanged);
            // 
            // PTTReleaseDelayLabel
            // 
            this.PTTReleaseDelayLabel.AutoSize = true;
            this.PTTReleaseDelayLabel.Enabled = false;
            this.PTTReleaseDelayLabel.Location = new System.Drawing.Point(169, 196);
            this.PTTReleaseDelayLabel.Name = "PTTReleaseDelayLabel";
            this.PTTReleaseDelayLabel.Size = new System.Drawing.Size(79, 13);
            this.PTTReleaseDelayLabel.TabIndex = 65;
            this.PTTReleaseDelayLabel.Text = "Release Delay:";
            // 
            // PTTReleaseDelayBox
            // 
            this.PTTReleaseDelayBox.Enabled = false;
            this.PTTReleaseDelayBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.PTTReleaseDelayBox.Location = new System.Drawing.Point(254, 194);
            this.PTTReleaseDelayBox.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.PTTReleaseDelayBox.Name = "PTTReleaseDelayBox";
            this.PTTReleaseDelayBox.Size = new System.Drawing.Size(64, 20);
            this.PTTReleaseDelayBox.TabIndex = 64;
            this.PTTReleaseDelayBox.ValueChanged += new System.EventHandler(this.PTTReleaseDelayBox_ValueChanged);
            // 
            // PTTReleaseDelayMsLabel
            // 
            this.PTTReleaseDelayMsLabel.AutoSize = true;
            this.PTTReleaseDelayMsLabel.Enabled = false;
            this.PTTReleaseDelayMsLabel.Location = new System.Drawing.Point(320, 196);
            this.PTTReleaseDelayMsLabel.Name = "PTTReleaseDelayMsLabel";
            this.PTTReleaseDelayMsLabel.Size = new System.Drawing.Size(20, 13);
            this.PTTReleaseDelayMsLabel.TabIndex = 66;
            this.PTTReleaseDelayMsLabel.Text = "ms";
            // 
            // playbackBoostValueLabel
            // 
            this.playbackBoostValueLabel.AutoSize = true;
            this.playbackBoostValueLabel.Location = new System.Drawing.Point(465, 92);
            this.playbackBoostValueLabel.Name = "playbackBoostValueLabel";
            this.playbackBoostValueLabel.Size = new System.Drawing.Size(21, 13);
            this.playbackBoostValueLabel.TabIndex = 60;
            this.playbackBoostValueLabel.Text = "0%";
            // 
            // captureBoostValueLabel
            // 
            this.captureBoostValueLabel.AutoSize = true;
            this.captureBoostValueLabel.Location = new System.Drawing.Point(465, 143);
            this.captureBoostValueLabel.Name = "captureBoostValueLabel";
            this.captureBoostValueLabel.Size = new System.Drawing.Size(21, 13);
            this.captureBoostValueLabel.TabIndex = 63;
            this.captureBoostValueLabel.Text = "0%";
            // 
            // VideoBox
            // 
            this.VideoBox.Enabled = false;
            this.VideoBox.FormattingEnabled = true;
            this.VideoBox.Location = new System.Drawing.Point(478, 6);
            this.VideoBox.Name = "VideoBox";
            this.VideoBox.Size = new System.Drawing.Size(51, 17);
            this.VideoBox.TabIndex = 41;
            this.VideoBox.Visible = false;
            this.VideoBox.SelectedIndexChanged += new System.EventHandler(this.VideoBox_SelectedIndexChanged);
            // 
            // PushToTalkBox
            // 
            this.PushToTalkBox.AutoSize = true;
            this.PushToTalkBox.Location = new System.Drawing.Point(45, 195);
            this.PushToTalkBox.Name = "PushToTalkBox";
            this.PushToTalkBox.Size = new System.Drawing.Size(104, 17);
            this.PushToTalkBox.TabIndex = 39;
            this.PushToTalkBox.Text = "Use Push-to-talk";
            this.PushToTalkBox.UseVisualStyleBackColor = true;
            this.PushToTalkBox.CheckedChanged += new System.EventHandler(this.PushToTalkBox_CheckedChanged);
            // 
            // captureBoostTrackBar
            // 
            this.captureBoostTrackBar.Location = new System.Drawing.Point(344, 143);
            this.captureBoostTrackBar.Maximum = 15;
            this.captureBoostTrackBar.Name = "captureBoostTrackBar";
            this.captureBoostTrackBar.Size = new System.Drawing.Size(123, 45);
            this.captureBoostTrackBar.TabIndex = 61;
            this.captureBoostTrackBar.Scroll += new System.EventHandler(this.micBoostTrackBar_Scroll);
            // 
            // captureBoostLabel
            // 
            this.captureBoostLabel.AutoSize = true;
            this.captureBoostLabel.Location = new System.Drawing.Point(275, 143);
            this.captureBoostLabel.Name = "captureBoostLabel";
            this.captureBoostLabel.Size = new System.Drawing.Size(57, 13);
            this.captureBoostLabel.TabIndex = 62;
            this.captureBoostLabel.Text = "Mic Boost:";
            // 
            // playbackBoostLabel
            // 
            this.playbackBoostLabel.AutoSize = true;
            this.playbackBoostLabel.Location = new System.Drawing.Point(265, 92);
            this.playbackBoostLabel.Name = "playbackBoostLabel";
            this.playbackBoostLabel.Size = new System.Drawing.Size(67, 13);
            this.playbackBoostLabel.TabIndex = 59;
            this.playbackBoostLabel.Text = "Audio Boost:";
            // 
            // playbackBoostTrackBar
            // 
            this.playbackBoostTrackBar.Location = new System.Drawing.Point(344, 92);
            this.playbackBoostTrackBar.Maximum = 15;
            this.playbackBoostTrackBar.Name = "playbackBoostTrackBar";
            this.playbackBoostTrackBar.Size = new System.Drawing.Size(123, 45);
            this.playbackBoostTrackBar.TabIndex = 58;
            this.playbackBoostTrackBar.Scroll += new System.EventHandler(this.playbackBoostTrackBar_Scroll);
            // 
            // label23
            // 
            this.label23.Dock = System.Windows.Forms.DockStyle.Top;
            this.label23.Location = new System.Drawing.Point(0, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(588, 23);
            this.label23.TabIndex = 55;
            this.label23.Text = "FFmpeg will use the following capture devices as input sources:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(28, 143);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(136, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "Capture Recording Device:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(131, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Capture Playback Device:";
            // 
            // CaptureConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.captureBotPanel);
            this.Controls.Add(this.captureTopPanel);
            this.Name = "CaptureConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.captureTopPanel.ResumeLayout(false);
            this.captureBotPanel.ResumeLayout(false);
            this.captureBotPanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VideoShiftBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioShiftBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MicShiftBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PTTReleaseDelayBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captureBoostTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playbackBoostTrackBar)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
