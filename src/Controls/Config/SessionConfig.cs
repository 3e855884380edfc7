/*
 * Shows and edits the session settings: which encode profile is primary, which service profiles
 * are active, the delay, auto reconnect and the retry count. The constructor keeps references to
 * the settings object's session data and profile lists, and every handler writes changes straight
 * into them. Populate fills the combo box and checked list from those lists. Changing the encoder
 * selection or checking a service item reruns the upload bitrate summary and the Twitch mobile
 * check, so the labels follow each edit. Requests to add new profiles are passed up to the owning
 * ConfigForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;
using FFsplit.Utilities;

namespace FFsplit.Controls.Config
{
    public partial class SessionConfig : UserControl
    {
        /// <summary>
        /// Both form fields hold the same ConfigForm passed to the constructor; this one carries
        /// the Twitch flag, and _parent receives the add-profile requests.
        /// </summary>
        private readonly ConfigForm _configForm;
        private readonly List<EncodeProfile> _encodeProfiles;
        private readonly ConfigForm _parent;
        private readonly List<ServiceProfile> _serviceProfiles;
        private readonly SessionSettings _sessionSettings;

        public SessionConfig( SettingClass settingsClass, ConfigForm smartForm )
        {
            // The label text is set after InitializeComponent so it replaces the placeholder text
            // from the designer.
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
        /// Must run after the profile lists are loaded; it rebuilds both lists and pushes the
        /// stored session values into the controls.
        /// </summary>
        internal void Populate( )
        {
            /* Encode Profile */
            sessionEncoderBox.Items.Clear();

            foreach ( var profile in _encodeProfiles )
            {
                sessionEncoderBox.Items.Add( profile.Name );
            }

            // Items.Clear resets SelectedIndex to -1, so the assignment below always raises
            // SelectedIndexChanged, which writes the index back into the session and refreshes the
            // labels.
            if ( _sessionSettings.PrimaryEncodeProfile >= 0 &&
                 _sessionSettings.PrimaryEncodeProfile < sessionEncoderBox.Items.Count )
            {
                sessionEncoderBox.SelectedIndex = _sessionSettings.PrimaryEncodeProfile;
            }
            else
            {
                // An out-of-range stored index falls back to the first profile; e.g. a stored 5
                // with three profiles selects 0, and the handler then saves 0.
                sessionEncoderBox.SelectedIndex = 0;
            }

            /* Service Profile */
            checkedListBox1.Items.Clear();

            // Items are added in the same order as _serviceProfiles, so a list index is also a
            // profile index; ItemCheck depends on this.
            foreach ( ServiceProfile profile in _serviceProfiles )
            {
                var serviceName = profile.ProfileName;

                // OutputType 1 is tagged video only and 2 audio only; other values get no suffix.
                if ( profile.OutputType == 1)
                {
                    serviceName += " (Video Only)";
                }
                else if (profile.OutputType == 2)
                {
                    serviceName += " (Audio Only)";
                }
                   

                /* Add Service Profile to list, check if we should check it or not */
                checkedListBox1.Items.Add(serviceName,
                    profile.Active ? CheckState.Checked : CheckState.Unchecked );
            }

            /* Bitrate */
            CalculateBitrate();

            /* Mobile Compatibility according to selected Encode Profile */
            CheckTwitchMobileCompatibility();

            /* Delay */
            delayBox.Value = _sessionSettings.Delay;

            /* AutoReconnect */
            AutoReconnectCheckBox.Checked = _sessionSettings.AutoReconnect;
            RetryCounter.Value = _sessionSettings.Retry;
        }

        /// <summary>
        /// Sums the upload needed by active services other than local recordings, using the
        /// selected encode profile. Type 0 counts video plus audio, 1 video only, 2 audio only.
        /// Example: 2000 video and 128 audio, two active type 0 services and one type 2 give 2128 +
        /// 2128 + 128 = 4384 Kbps.
        /// </summary>
        private void CalculateBitrate()
        {
            var bitrate = 0;

            foreach ( var service in _serviceProfiles.Where( service => service.Service != "Local Recording" ) )
            {
                if ( service.Active && service.OutputType == 0 )
                {
                    bitrate += Convert.ToInt32( _encodeProfiles[ sessionEncoderBox.SelectedIndex ].VideoBitrate ) +
                               Convert.ToInt32( _encodeProfiles[ sessionEncoderBox.SelectedIndex ].AudioBitrate );
                }
                else if ( service.Active && service.OutputType == 1 )
                {
                    bitrate += Convert.ToInt32( _encodeProfiles[ sessionEncoderBox.SelectedIndex ].VideoBitrate );
                } else if ( service.Active && service.OutputType == 2 )
                {
                    bitrate += Convert.ToInt32( _encodeProfiles[ sessionEncoderBox.SelectedIndex ].AudioBitrate );
                }

            }

            totalBitrateLabel.Text = "Minimum required Upload Speed: \t\t" + bitrate + " Kbps";

            // Above 900 Kbps a Mbps figure is appended; 4384 / 1024 shows as 4.3.
            if ( bitrate > 900 )
            {
                totalBitrateLabel.Text += @" (" + (Convert.ToDouble( bitrate ) / 1024).ToString( "#.#" ) + @" Mbps)";
            }

            // The recommendation adds 30 percent headroom: 4384 * 1.3 / 1024 = 5.57, shown as 5.6.
            totalBitrateLabel.Text += @", Recommended Upload: " + (Convert.ToDouble( bitrate ) * 1.3 / 1024).ToString("#.#") + @" Mbps.";
        }

        /// <summary>
        /// Sets the form's Twitch flag when any active profile's service is exactly "Twitch.tv". It
        /// reads PrimaryEncodeProfile rather than the combo box, so callers must store the
        /// selection first.
        /// </summary>
        private void CheckTwitchMobileCompatibility()
        {
            _configForm.TwitchServiceActive = false;

            foreach ( var serviceProfile in _serviceProfiles.Where( serviceProfile => serviceProfile.Active &&
                                                                                      serviceProfile.Service ==
                                                                                      "Twitch.tv" ) )
            {
                _configForm.TwitchServiceActive = true;
            }

            if ( _configForm.TwitchServiceActive )
            {
                // A result of None means no compatibility problems were flagged, so the label
                // turns green; any flag turns it dark red.
                if ( StreamService.IsTwitchMobileCompatible( _encodeProfiles[ _sessionSettings.PrimaryEncodeProfile ] ) == StreamService.TwitchCompatibilityFlags.None )
                {
                    twitchMobileLinkLabel.Text = @"mobile compatible(?)";
                    twitchMobileLabel.ForeColor = Color.LimeGreen;
                }
                else
                {
                    twitchMobileLinkLabel.Text = @"not mobile compatible(?)";
                    twitchMobileLabel.ForeColor = Color.FromArgb( 147, 23, 23 );
                }

                twitchMobileLabel.Show();
                twitchMobileLinkLabel.Show();
            }
            else
            {
                twitchMobileLabel.Hide();
                twitchMobileLinkLabel.Hide();
            }
        }

        /// <summary>
        /// The parent form creates the new profile; this control does not reload its own lists
        /// here.
        /// </summary>
        private void sessionAddEncodeButton_Click( object sender, EventArgs e )
        {
            _parent.SessionAddNewEncodeProfile();
        }

        /// <summary>
        /// Clicking an empty selection while items exist picks the first one, which raises
        /// SelectedIndexChanged.
        /// </summary>
        private void sessionEncoderBox_Click( object sender, EventArgs e )
        {
            if ( sessionEncoderBox.SelectedIndex < 0 && sessionEncoderBox.Items.Count > 0 )
            {
                sessionEncoderBox.SelectedIndex = 0;
            }
        }

        private void sessionEncoderBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Stored first because the Twitch check below reads this value instead of the combo
            // box.
            _sessionSettings.PrimaryEncodeProfile = sessionEncoderBox.SelectedIndex;

            CheckTwitchMobileCompatibility();
            CalculateBitrate();

            // Builds a one-line summary. Example: h264, 1280, 720, 30, 2000, CBR, 128, AAC and
            // preset Default give "h264, 1280x720, 30fps, 2000kbps (CBR), 128kbps AAC".
            var selectedProfile = _encodeProfiles[ _sessionSettings.PrimaryEncodeProfile ];

            /* Update the Encoding Settings label */
            encodeSettingsValueLabel.Text = "";
            encodeSettingsValueLabel.Text += selectedProfile.VideoFormat + @", ";
            encodeSettingsValueLabel.Text += selectedProfile.Width + @"x" + selectedProfile.Height + @", ";
            encodeSettingsValueLabel.Text += selectedProfile.Framerate + @"fps, ";

            // Only VBR profiles add their quality value after the mode.
            if ( selectedProfile.BitrateMode == "VBR" )
            {
                encodeSettingsValueLabel.Text += selectedProfile.VideoBitrate + @"kbps (" + selectedProfile.BitrateMode +
                                                 @", QB " + selectedProfile.Quality + @"), ";
            }
            else
            {
                encodeSettingsValueLabel.Text += selectedProfile.VideoBitrate + @"kbps (" + selectedProfile.BitrateMode +@"), ";
            }

            encodeSettingsValueLabel.Text += selectedProfile.AudioBitrate + @"kbps " + selectedProfile.AudioFormat;

            // The presets Default and veryhigh are left out of the summary; any other preset is
            // appended.
            if ( selectedProfile.EncodePreset != "Default" && selectedProfile.EncodePreset != "veryhigh" )
            {
                encodeSettingsValueLabel.Text += @", " + selectedProfile.EncodePreset + @" x264 preset";
            }
        }

        /// <summary>
        /// A click outside the selected item's rectangle, such as on empty space below the last
        /// item, clears the selection. ItemCheck only changes profiles while an item is selected.
        /// </summary>
        private void checkedListBox1_MouseClick( object sender, MouseEventArgs e )
        {
            if ( checkedListBox1.SelectedItems.Count < 1 )
            {
                return;
            }

            if ( !checkedListBox1.GetItemRectangle( checkedListBox1.SelectedIndex ).Contains( e.Location ) )
            {
                checkedListBox1.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Raised before the check state changes, so e.NewValue is the pending state. The profile
        /// is found through SelectedIndex, not e.Index.
        /// </summary>
        private void checkedListBox1_ItemCheck( object sender, ItemCheckEventArgs e )
        {
            /* Do nothing if disabled */
            if ( e.CurrentValue == CheckState.Indeterminate )
            {
                // Indeterminate items are locked by reverting the pending state.
                e.NewValue = e.CurrentValue;
                return;
            }

            
            /* Index isn't -1 when User checks item (only -1 when list clears) */
            if ( checkedListBox1.SelectedIndex >= 0 )
            {
                // After the pending state is applied to the profile, active streams are compared
                // by stream key and active local recordings by their built file path.
                var identicalOutput = false;

                /* Update value for the service (active or not) */
                _serviceProfiles[ checkedListBox1.SelectedIndex ].Active = e.NewValue == CheckState.Checked;

                /* Check if there are any duplicate outputs (service, local recording) */
                var activeRtmpServices = _serviceProfiles.Where( service => service.Active && service.Service != "Local Recording" ).
                                                     Select( service => service.StreamKey ).ToList();

                var activeLocalServices = _serviceProfiles.Where( service => service.Active && service.Service == "Local Recording" ).
                                                     Select( service => StreamService.BuildFilepath( service ) ).ToList();
                
                

                /* Loop through until we find a duplicate */
                var activeServices = new List<string>();

                // Stream keys are compared exactly. Two active profiles with the same key set the
                // flag on the second one.
                foreach ( var service in activeRtmpServices )
                {
                    if ( !activeServices.Contains( service ) )
                    {
                        activeServices.Add( service );
                    }
                    else
                    {
                        identicalOutput = true;
                    }
                }

                activeServices = new List<string>();

                // File paths are lowercased before comparing, so paths that differ only in case
                // count as duplicates.
                foreach ( var service in activeLocalServices )
                {
                    if ( !activeServices.Contains( service.ToLower() ) )
                    {
                        activeServices.Add( service.ToLower() );
                    }
                    else
                    {
                        identicalOutput = true;
                    }
                }

                // On a duplicate the pending check is cancelled and the profile is set inactive
                // again, after a modal warning.
                if ( identicalOutput )
                {
                    var dBox = new DialogBox( "Error!", "Identical output locations detected, deactivating last selected profile.",
                        MessageBoxButtons.OK, false, false, 0 );

                    dBox.ShowDialog( Global.Main );

                    e.NewValue = e.CurrentValue;
                    _serviceProfiles[checkedListBox1.SelectedIndex].Active = false;
                }
            }
            // Runs after the profile's Active flag is updated, so the labels show the new state
            // even though the list applies it only after this handler returns.
            CalculateBitrate();
            CheckTwitchMobileCompatibility();
        }

        private void sessionAddServiceButton_Click( object sender, EventArgs e )
        {
            _parent.SessionAddNewServiceProfile();
        }

        private void delayBox_ValueChanged( object sender, EventArgs e )
        {
            // The designer limits delayBox to 0 through 300 with no decimals, so the text always
            // converts to a whole number.
            _sessionSettings.Delay = Convert.ToInt32( delayBox.Value.ToString() );
        }

        private void linkLabel1_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            Url.Open( "http://www.speedtest.net" );
        }

        private void twitchMobileLinkLabel_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            Url.Open( "http://help.twitch.tv/customer/portal/articles/1253460-broadcast-requirements" );
        }

        private void AutoReconnectCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _sessionSettings.AutoReconnect = AutoReconnectCheckBox.Checked;
        }

        private void RetryCounter_ValueChanged( object sender, EventArgs e )
        {
            // The cast drops any fraction; with no decimal places set, the value is already whole.
            _sessionSettings.Retry = (int) RetryCounter.Value;
        }
    }
}
