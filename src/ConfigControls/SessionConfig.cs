/*
 * Lets the user pick a session's encode profile, choose which service profiles and local recording
 * are active, and set delay and reconnect options. Each change is written straight into the
 * settings and profile objects taken from the SettingClass passed to the constructor. Populate
 * fills the controls from those objects and is called after construction; the control event
 * handlers then push edits back. When the encoder choice or an active flag changes,
 * CalculateBitrate totals the required upload rate, and CheckTwitchCompliance sets the parent
 * form's TwitchServiceActive flag and shows or hides the compliance labels.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FFsplit.Classes;
using Color = System.Drawing.Color;

#endregion

namespace FFsplit.ConfigControls
{
    /// <summary>
    ///     Session configuration page.
    /// </summary>
    public class SessionConfig : UserControl
    {
        /// <summary>
        /// Holds the same form as _parent. This reference reads and writes TwitchServiceActive,
        /// while _parent handles the add-profile calls.
        /// </summary>
        private readonly ConfigForm _configForm;
        private readonly System.Collections.Generic.List<EncodeProfile> _encodeProfiles;

        //Form
        private readonly ConfigForm _parent;
        private readonly System.Collections.Generic.List<ServiceProfile> _serviceProfiles;
        private readonly SessionSettings _sessionSettings;
        private IContainer components;
        private Panel sessionBotPanel;
        private Label totalBitrateLabel;
        private Label label49;
        private LinkLabel linkLabel1;
        private Button sessionAddEncodeButton;
        private Label label41;
        private ComboBox sessionEncoderBox;
        private NumericUpDown delayBox;
        private Label label26;
        private LightLabel label39;
        private Panel sessionTopPanel;
        private LightLabel smartLabel1;
        private CheckedListBox checkedListBox1;
        private Button sessionAddServiceButton;
        private Label label1;
        private NumericUpDown RetryCounter;
        private CheckBox AutoReconnectCheckBox;
        private LinkLabel twitchCompliantLinkLabel;
        private Label twitchCompliantLabel;

        /// <summary>
        ///     Create a new session configuration page instance.
        /// </summary>
        /// <param name="settingsClass">SettingsClass object to load and store settings from/to.</param>
        /// <param name="smartForm">Parent ConfigForm object we are being displayed in.</param>
        public SessionConfig(SettingClass settingsClass, ConfigForm smartForm)
        {
            // Runs first so the controls exist before the two label texts below replace the ones
            // assigned in InitializeComponent.
            InitializeComponent();
            label39.Text = "FFmpeg will encode stream using the following profile:";
            smartLabel1.Text = "FFsplit will output stream to the following destinations:";
            _sessionSettings = settingsClass.Session;
            _serviceProfiles = settingsClass.ServiceProfileList;
            _encodeProfiles = settingsClass.EncodeProfileList;
            _parent = smartForm;
            _configForm = smartForm;
        }

        /// <summary>
        ///     Populate the form with the stored values.
        ///     The "_SessionSettings" should be have been updated by the
        ///     settings form before this is called.
        /// </summary>
        internal void Populate()
        {
            // Cleared on each call so repeated calls do not duplicate entries. Item i in the box
            // is encode profile i, which CalculateBitrate relies on when it indexes
            // _encodeProfiles by SelectedIndex.
            sessionEncoderBox.Items.Clear();
            foreach (EncodeProfile profile in _encodeProfiles)
            {
                sessionEncoderBox.Items.Add(profile.Name);
            }

            // An out-of-range stored index falls back to the first profile. Clear leaves no
            // selection, so either assignment raises SelectedIndexChanged, whose handler stores
            // the index back and recalculates. With no encode profiles, assigning 0 throws.
            if (_sessionSettings.PrimaryEncodeProfile >= 0 &&
                _sessionSettings.PrimaryEncodeProfile < sessionEncoderBox.Items.Count)
            {
                sessionEncoderBox.SelectedIndex = _sessionSettings.PrimaryEncodeProfile;
            }
            else
            {
                sessionEncoderBox.SelectedIndex = 0;
            }

            checkedListBox1.Items.Clear();

            foreach (ServiceProfile service in _serviceProfiles)
            {
                string item = service.ProfileName;
                // OutputType 0 gets no suffix. Types 1 and 2 get the video-only and audio-only
                // tags, and CalculateBitrate uses the same types to decide which bitrates count.
                if (service.OutputType == 1)
                {
                    item += " (Video Only)";
                }
                else if (service.OutputType == 2)
                {
                    item += " (Audio Only)";
                }

                item += service.Verified ? " (Verified)" : " (Not Verified)";

                checkedListBox1.Items.Add(item, service.Active ? CheckState.Checked : CheckState.Unchecked);
            }
            // Added after every service so that service profile i stays at list index i. The
            // ItemCheck handler relies on this to map a row back to _serviceProfiles.
            checkedListBox1.Items.Add("Local Recording", _sessionSettings.RecordLocal);

            CalculateBitrate();
            CheckTwitchCompliance();

            // Assigning RetryCounter.Value outside the control's range, which is 0 to 100 by
            // default, throws.
            delayBox.Text = _sessionSettings.Delay.ToString();
            AutoReconnectCheckBox.Checked = _sessionSettings.AutoReconnect;
            RetryCounter.Value = _sessionSettings.Retry;
        }

        /// <summary>
        /// Sums the selected encode profile's bitrates over the active service profiles: video plus
        /// audio for OutputType 0, video only for 1, audio only for 2, and nothing for other types.
        /// Example: one full stream at 2000 video and 128 audio totals 2128 Kbps. That is over 900,
        /// so 2128 / 1024 is also shown as "2.1" Mbps, and the recommendation is 2128 × 1.3 / 1024
        /// ≈ 2.70, shown as "2.7" Mbps.
        /// </summary>
        private void CalculateBitrate()
        {
            int bitrate = 0;

            foreach (ServiceProfile item in _serviceProfiles)
            {
                if (item.Active && item.OutputType == 0)
                {
                    //Default stream type
                    bitrate += Convert.ToInt32(_encodeProfiles[sessionEncoderBox.SelectedIndex].VideoBitrate)
                               +
                               Convert.ToInt32(_encodeProfiles[sessionEncoderBox.SelectedIndex].AudioBitrate);
                }
                else if (item.Active && item.OutputType == 1)
                {
                    //Video only
                    bitrate += Convert.ToInt32(_encodeProfiles[sessionEncoderBox.SelectedIndex].VideoBitrate);
                }
                else if (item.Active && item.OutputType == 2)
                {
                    //Audio only
                    bitrate += Convert.ToInt32(_encodeProfiles[sessionEncoderBox.SelectedIndex].AudioBitrate);
                }
            }

            totalBitrateLabel.Text = "Minimum required Upload Speed: \t\t" + bitrate + " Kbps";
            if (bitrate > 900)
            {
                totalBitrateLabel.Text += " (" + (Convert.ToDouble(bitrate) / 1024).ToString("#.#") + " Mbps)";
            }
            totalBitrateLabel.Text += ", Recommended Upload: " + ((Convert.ToDouble(bitrate)*1.3)/1024).ToString("#.#") + " Mbps.";
        }

        /// <summary>
        /// Resets the form's TwitchServiceActive flag first, so deactivating the last matching
        /// profile clears it, then sets the flag if any active profile names the Twitch service.
        /// Only in that case does it ask StreamService about the stored primary encode profile and
        /// color and show both labels; otherwise both labels are hidden.
        /// </summary>
        private void CheckTwitchCompliance()
        {
            _configForm.TwitchServiceActive = false;

            foreach (ServiceProfile item in _serviceProfiles)
            {
                if (item.Active && item.Service == "Twitch.tv")
                {
                    _configForm.TwitchServiceActive = true;
                }
            }
            if (_configForm.TwitchServiceActive)
            {
                if (StreamService.IsTwitchCompliant(_encodeProfiles[_sessionSettings.PrimaryEncodeProfile]) ==
                    StreamService.TwitchComplianceLevel.COMPLIANT)
                {
                    twitchCompliantLinkLabel.Text = "Twitch-compliant";
                    twitchCompliantLabel.ForeColor = Color.LimeGreen;
                }
                else
                {
                    twitchCompliantLinkLabel.Text = "not Twitch-compliant";
                    twitchCompliantLabel.ForeColor = Color.FromArgb(147, 23, 23);
                }
                twitchCompliantLabel.Show();
                twitchCompliantLinkLabel.Show();
            }
            else
            {
                twitchCompliantLabel.Hide();
                twitchCompliantLinkLabel.Hide();
            }
        }

        private void sessionAddEncodeButton_Click(object sender, EventArgs e)
        {
            _parent.SessionAddNewEncodeProfile();
        }

        /// <summary>
        /// Forces the first profile when nothing is selected, so later indexing by SelectedIndex
        /// gets a valid index.
        /// </summary>
        private void sessionEncoderBox_Click(object sender, EventArgs e)
        {
            if (sessionEncoderBox.SelectedIndex < 0)
                sessionEncoderBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Stores the choice before recalculating because CheckTwitchCompliance reads
        /// PrimaryEncodeProfile from the settings, not from the box.
        /// </summary>
        private void sessionEncoderBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _sessionSettings.PrimaryEncodeProfile = sessionEncoderBox.SelectedIndex;
            CalculateBitrate();
            CheckTwitchCompliance();
        }

        /// <summary>
        /// ItemCheck fires before the box applies the new state, so e.NewValue is the value about
        /// to be set, and assigning to it changes the outcome.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Indeterminate rows keep their state because the current value is written back.
            if (e.CurrentValue == CheckState.Indeterminate)
            {
                e.NewValue = e.CurrentValue;
                return;
            }

            // The local recording row is recognised by its text and maps to RecordLocal. Every
            // other row maps by position to _serviceProfiles through the selected row.
            if ((checkedListBox1.SelectedItem != null) && (checkedListBox1.SelectedItem.ToString() == "Local Recording"))
            {
                _sessionSettings.RecordLocal = e.NewValue == CheckState.Checked;
            }
            else if (checkedListBox1.SelectedIndex >= 0)
            {
                // The flag is set first so the duplicate check below sees the profile as it would
                // be after the click.
                _serviceProfiles[checkedListBox1.SelectedIndex].Active = (e.NewValue == CheckState.Checked);

                // Collects the stream keys of all active profiles; a key appearing twice means two
                // active profiles target the same destination. Example: activating a profile whose
                // key matches an already active one gives 2 keys but 1 unique key. The warning
                // then shows, the check is reverted through e.NewValue, and the profile is set
                // inactive.
                var services =
                    _serviceProfiles.Where(service => service.Active)
                        .Select(service => service.StreamKey)
                        .ToList();
                var uniqueServices = new System.Collections.Generic.List<string>();
                foreach (string service in services)
                {
                    if (!uniqueServices.Contains(service))
                    {
                        uniqueServices.Add(service);
                    }
                }
                if (services.Count != uniqueServices.Count)
                {
                    var warning = new DialogBox("Error!",
                        "You are trying to stream to the same place twice. Deactivating profile", MessageBoxButtons.OK,
                        false);
                    warning.ShowDialog(Global.Main);
                    e.NewValue = e.CurrentValue;
                    _serviceProfiles[checkedListBox1.SelectedIndex].Active = false;
                }
            }
            // Runs on every path except the indeterminate one and reads the Active flags just
            // updated, so the totals reflect the new state before the box repaints.
            CalculateBitrate();
            CheckTwitchCompliance();
        }

        private void sessionAddServiceButton_Click(object sender, EventArgs e)
        {
            _parent.SessionAddNewServiceProfile();
        }

        private void delayBox_ValueChanged(object sender, EventArgs e)
        {
            // The control's range is 0 to 300, with Maximum set in InitializeComponent and
            // DecimalPlaces left at its default of zero. The string form of the value is therefore
            // a whole number that converts directly to int.
            _sessionSettings.Delay = Convert.ToInt32(delayBox.Value.ToString());
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Url.Open("http://www.speedtest.net");
        }

        private void twitchCompliantLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Url.Open("http://help.twitch.tv/customer/portal/articles/1253460");
        }

        private void AutoReconnectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _sessionSettings.AutoReconnect = AutoReconnectCheckBox.Checked;
        }

        private void RetryCounter_ValueChanged(object sender, EventArgs e)
        {
            // The cast is exact because the control shows no decimal places.
            _sessionSettings.Retry = (int) RetryCounter.Value;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal (disposing true) touches components, and that field is never
            // assigned in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates and lays out the controls and wires each event handler; the handlers above are
        /// reached only through these subscriptions. Layout stays suspended while properties are
        /// set, and the two NumericUpDown controls sit inside BeginInit and EndInit so their
        /// Maximum and Value settings are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            sessionBotPanel = new Panel();
            twitchCompliantLinkLabel = new LinkLabel();
            twitchCompliantLabel = new Label();
            label1 = new Label();
            RetryCounter = new NumericUpDown();
            AutoReconnectCheckBox = new CheckBox();
            linkLabel1 = new LinkLabel();
            label49 = new Label();
            totalBitrateLabel = new Label();
            sessionAddServiceButton = new Button();
            checkedListBox1 = new CheckedListBox();
            smartLabel1 = new LightLabel();
            sessionAddEncodeButton = new Button();
            label41 = new Label();
            sessionEncoderBox = new ComboBox();
            delayBox = new NumericUpDown();
            label26 = new Label();
            label39 = new LightLabel();
            sessionTopPanel = new Panel();
            sessionBotPanel.SuspendLayout();
            ((ISupportInitialize) RetryCounter).BeginInit();
            ((ISupportInitialize) delayBox).BeginInit();
            SuspendLayout();
            // 
            // sessionBotPanel
            // 
            sessionBotPanel.Controls.Add(RetryCounter);
            sessionBotPanel.Controls.Add(twitchCompliantLinkLabel);
            sessionBotPanel.Controls.Add(twitchCompliantLabel);
            sessionBotPanel.Controls.Add(label1);
            sessionBotPanel.Controls.Add(AutoReconnectCheckBox);
            sessionBotPanel.Controls.Add(linkLabel1);
            sessionBotPanel.Controls.Add(label49);
            sessionBotPanel.Controls.Add(totalBitrateLabel);
            sessionBotPanel.Controls.Add(sessionAddServiceButton);
            sessionBotPanel.Controls.Add(checkedListBox1);
            sessionBotPanel.Controls.Add(smartLabel1);
            sessionBotPanel.Controls.Add(sessionAddEncodeButton);
            sessionBotPanel.Controls.Add(label41);
            sessionBotPanel.Controls.Add(sessionEncoderBox);
            sessionBotPanel.Controls.Add(delayBox);
            sessionBotPanel.Controls.Add(label26);
            sessionBotPanel.Controls.Add(label39);
            sessionBotPanel.Dock = DockStyle.Fill;
            sessionBotPanel.Location = new System.Drawing.Point(0, 29);
            sessionBotPanel.Margin = new Padding(0);
            sessionBotPanel.Name = "sessionBotPanel";
            sessionBotPanel.Size = new System.Drawing.Size(588, 366);
            sessionBotPanel.TabIndex = 62;
            // 
            // twitchCompliantLinkLabel
            // 
            twitchCompliantLinkLabel.Anchor = AnchorStyles.Left;
            twitchCompliantLinkLabel.AutoSize = true;
            twitchCompliantLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            twitchCompliantLinkLabel.Location = new System.Drawing.Point(287, 64);
            twitchCompliantLinkLabel.Name = "twitchCompliantLinkLabel";
            twitchCompliantLinkLabel.Size = new System.Drawing.Size(107, 13);
            twitchCompliantLinkLabel.TabIndex = 76;
            twitchCompliantLinkLabel.TabStop = true;
            twitchCompliantLinkLabel.Text = "Twitch-compliant.";
            twitchCompliantLinkLabel.LinkClicked += twitchCompliantLinkLabel_LinkClicked;
            // 
            // twitchCompliantLabel
            // 
            twitchCompliantLabel.AutoSize = true;
            twitchCompliantLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            twitchCompliantLabel.ForeColor = Color.Green;
            twitchCompliantLabel.Location = new System.Drawing.Point(125, 64);
            twitchCompliantLabel.Name = "twitchCompliantLabel";
            twitchCompliantLabel.Size = new System.Drawing.Size(160, 13);
            twitchCompliantLabel.TabIndex = 75;
            twitchCompliantLabel.Text = "Your Encoding settings are";
            twitchCompliantLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(261, 283);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 13);
            label1.TabIndex = 74;
            label1.Text = "Reconnect retries:";
            // 
            // RetryCounter
            // 
            RetryCounter.Location = new System.Drawing.Point(365, 280);
            RetryCounter.Name = "RetryCounter";
            RetryCounter.Size = new System.Drawing.Size(43, 20);
            RetryCounter.TabIndex = 73;
            RetryCounter.ValueChanged += RetryCounter_ValueChanged;
            // 
            // AutoReconnectCheckBox
            // 
            AutoReconnectCheckBox.AutoSize = true;
            AutoReconnectCheckBox.Location = new System.Drawing.Point(33, 283);
            AutoReconnectCheckBox.Name = "AutoReconnectCheckBox";
            AutoReconnectCheckBox.Size = new System.Drawing.Size(177, 17);
            AutoReconnectCheckBox.TabIndex = 72;
            AutoReconnectCheckBox.Text = "Automatically reconnect session";
            AutoReconnectCheckBox.UseVisualStyleBackColor = true;
            AutoReconnectCheckBox.CheckedChanged += AutoReconnectCheckBox_CheckedChanged;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new System.Drawing.Point(166, 256);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(71, 13);
            linkLabel1.TabIndex = 60;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "speedtest.net";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // label49
            // 
            label49.AutoSize = true;
            label49.Location = new System.Drawing.Point(33, 256);
            label49.Name = "label49";
            label49.Size = new System.Drawing.Size(127, 13);
            label49.TabIndex = 61;
            label49.Text = "Test Your Upload Speed:";
            // 
            // totalBitrateLabel
            // 
            totalBitrateLabel.AutoSize = true;
            totalBitrateLabel.Location = new System.Drawing.Point(33, 232);
            totalBitrateLabel.Name = "totalBitrateLabel";
            totalBitrateLabel.Size = new System.Drawing.Size(177, 13);
            totalBitrateLabel.TabIndex = 57;
            totalBitrateLabel.Text = "Required Upload Speed: 2128 kbps";
            // 
            // sessionAddServiceButton
            // 
            sessionAddServiceButton.FlatAppearance.BorderSize = 0;
            sessionAddServiceButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            sessionAddServiceButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            sessionAddServiceButton.Location = new System.Drawing.Point(392, 123);
            sessionAddServiceButton.Name = "sessionAddServiceButton";
            sessionAddServiceButton.Size = new System.Drawing.Size(142, 23);
            sessionAddServiceButton.TabIndex = 71;
            sessionAddServiceButton.Text = "Add";
            sessionAddServiceButton.Click += sessionAddServiceButton_Click;
            // 
            // checkedListBox1
            // 
            checkedListBox1.FormattingEnabled = true;
            checkedListBox1.Location = new System.Drawing.Point(36, 123);
            checkedListBox1.Name = "checkedListBox1";
            checkedListBox1.Size = new System.Drawing.Size(350, 94);
            checkedListBox1.TabIndex = 69;
            checkedListBox1.ItemCheck += checkedListBox1_ItemCheck;
            // 
            // smartLabel1
            // 
            smartLabel1.Location = new System.Drawing.Point(0, 88);
            smartLabel1.Name = "smartLabel1";
            smartLabel1.Size = new System.Drawing.Size(588, 23);
            smartLabel1.TabIndex = 70;
            smartLabel1.Text = "Durr";
            smartLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sessionAddEncodeButton
            // 
            sessionAddEncodeButton.FlatAppearance.BorderSize = 0;
            sessionAddEncodeButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            sessionAddEncodeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            sessionAddEncodeButton.Location = new System.Drawing.Point(392, 35);
            sessionAddEncodeButton.Name = "sessionAddEncodeButton";
            sessionAddEncodeButton.Size = new System.Drawing.Size(142, 23);
            sessionAddEncodeButton.TabIndex = 69;
            sessionAddEncodeButton.Text = "Add";
            sessionAddEncodeButton.Click += sessionAddEncodeButton_Click;
            // 
            // label41
            // 
            label41.FlatStyle = FlatStyle.Flat;
            label41.Location = new System.Drawing.Point(33, 34);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(90, 25);
            label41.TabIndex = 60;
            label41.Text = "Encoder Profile:";
            label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sessionEncoderBox
            // 
            sessionEncoderBox.DropDownStyle = ComboBoxStyle.DropDownList;
            sessionEncoderBox.FormattingEnabled = true;
            sessionEncoderBox.Location = new System.Drawing.Point(128, 35);
            sessionEncoderBox.Name = "sessionEncoderBox";
            sessionEncoderBox.Size = new System.Drawing.Size(258, 21);
            sessionEncoderBox.TabIndex = 61;
            sessionEncoderBox.SelectedIndexChanged += sessionEncoderBox_SelectedIndexChanged;
            sessionEncoderBox.Click += sessionEncoderBox_Click;
            // 
            // delayBox
            // 
            delayBox.Location = new System.Drawing.Point(481, 158);
            delayBox.Maximum = new decimal(new[] {300, 0, 0, 0});
            delayBox.Name = "delayBox";
            delayBox.Size = new System.Drawing.Size(53, 20);
            delayBox.TabIndex = 57;
            delayBox.ValueChanged += delayBox_ValueChanged;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.FlatStyle = FlatStyle.Flat;
            label26.Location = new System.Drawing.Point(389, 160);
            label26.Name = "label26";
            label26.RightToLeft = RightToLeft.No;
            label26.Size = new System.Drawing.Size(86, 13);
            label26.TabIndex = 56;
            label26.Text = "Delay (seconds):";
            label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label39
            // 
            label39.Dock = DockStyle.Top;
            label39.Location = new System.Drawing.Point(0, 0);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(588, 23);
            label39.TabIndex = 55;
            label39.Text = "Durr";
            label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sessionTopPanel
            // 
            sessionTopPanel.Dock = DockStyle.Top;
            sessionTopPanel.Location = new System.Drawing.Point(0, 0);
            sessionTopPanel.Margin = new Padding(0);
            sessionTopPanel.Name = "sessionTopPanel";
            sessionTopPanel.Size = new System.Drawing.Size(588, 29);
            sessionTopPanel.TabIndex = 1;
            // 
            // SessionConfig
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(sessionBotPanel);
            Controls.Add(sessionTopPanel);
            Name = "SessionConfig";
            Size = new System.Drawing.Size(588, 395);
            sessionBotPanel.ResumeLayout(false);
            sessionBotPanel.PerformLayout();
            ((ISupportInitialize) RetryCounter).EndInit();
            ((ISupportInitialize) delayBox).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
