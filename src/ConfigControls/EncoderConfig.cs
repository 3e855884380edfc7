/*
 * A WinForms panel for editing a list of encoder profiles that is shared with the settings object
 * and changed in place. Picking a profile in EncodeProfileBox copies its fields into the controls,
 * filling gaps with defaults. Each control's change handler then writes its value straight back
 * into the active profile. Handlers skip that write while _activeEncodeProfileIndex is -1, so
 * clearing controls between profiles leaves the list untouched. CheckTwitchCompliance reruns after
 * selection and after bitrate or audio changes, showing or hiding the compliance labels and
 * marking offending fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using FFsplit.Classes;
using Timer = System.Windows.Forms.Timer;

namespace FFsplit.ConfigControls
{
    /// <summary>
    /// This class handles the configuration user control for the encoders.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    public class EncoderConfig : UserControl
    {   
        /// <summary>
        /// Index into _encodeProfileList of the profile the controls currently edit. -1 means no
        /// profile is bound, and every change handler returns early while it holds that value.
        /// </summary>
        private int _activeEncodeProfileIndex = -1;
        /// <summary>
        /// Values remembered when a numeric box gains focus, so its Leave handler can restore them
        /// if the user's entry is rejected.
        /// </summary>
        private int _oldBitrate = -1, _oldHeight = -1, _oldWidth = -1;
        // Store session from configform and encoded profile, for easy access
        private readonly ConfigForm _configForm;
        /// <summary>
        /// The same list instance held by the settings object, so adding, removing or editing
        /// entries here changes the settings directly, with no separate save step.
        /// </summary>
        private readonly List<EncodeProfile> _encodeProfileList;
        /// <summary>
        /// May be null. When present, its PrimaryEncodeProfile index has to stay valid as profiles
        /// are deleted.
        /// </summary>
        private readonly SessionSettings _sessionSettings;

        /// <summary>
        /// Disposed in Dispose when non-null; InitializeComponent never assigns it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Designer-created controls; their layout, item lists and event wiring are set up in
        /// InitializeComponent.
        /// </summary>
        private Panel encoderTopPanel;
        private Button DeleteEncodeButton;
        private Label label1;
        private ComboBox EncodeProfileBox;
        private Button NewEncodeButton;
        private Panel encoderBotPanel;
        private Label label15;
        private Label audioBitrateLabel;
        private Label qualityBalanceExplanationLabel;
        private Label label3;
        private ComboBox AudioFormatBox;
        private Label label45;
        private ComboBox AudioBitrateBox;
        private Label label44;
        private ComboBox AudioChannelBox;
        private TextBox WidthBox;
        private ComboBox FrameRateBox;
        private Label label9;
        private ComboBox EncodeBox;
        private Label label7;
        private TextBox FFmpegBox;
        private Label label8;
        private TextBox HeightBox;
        private Label label12;
        private Label label10;
        private Label label16;
        private Label qualityBalanceLabel;
        private CheckBox ExpertToggle;
        private TextBox VideoBitrateBox;
        private LightLabel encodeProfileLabel;
        private Label bitrateModeLabel;
        private ComboBox BitrateModeBox;
        private ComboBox QualityBox2;
        private CheckBox DropFramesCheckBox;
        private CheckBox EnableOpenCLCheckBox;
        private LinkLabel twitchCompliantLinkLabel;
        private Label twitchCompliantLabel;

        // populates the encoding box
        public EncoderConfig(SettingClass settingsClass, ConfigForm smartForm)
        {
            // Controls and their event handlers must exist before the selections below fire
            // EncodeProfileBox_SelectedIndexChanged.
            InitializeComponent();

            // With no saved list, a single blank profile is created and stored back on the
            // settings so later edits are kept there.
            if (settingsClass.EncodeProfileList == null)
            {
                settingsClass.EncodeProfileList = new List<EncodeProfile>();
                _encodeProfileList = settingsClass.EncodeProfileList;
                _encodeProfileList.Add(new EncodeProfile());
                EncodeProfileBox.Items.Add("Default Encoder Profile");
                // Fires the selection handler, which fills the controls with defaults and writes
                // them into the new profile. _configForm is still null here, so the compliance
                // check inside returns at once.
                EncodeProfileBox.SelectedIndex = 0;
            }
            else
            {
                _encodeProfileList = settingsClass.EncodeProfileList;
                foreach (var encodeProfile in _encodeProfileList)
                    EncodeProfileBox.Items.Add(encodeProfile.Name);

                // Opens on the session's primary profile, or on the first profile when there is no
                // session.
                EncodeProfileBox.SelectedIndex = (settingsClass.Session == null) ? 0 : settingsClass.Session.PrimaryEncodeProfile;
            }
            // Assigned after the initial selection, so the handler run by that selection does not
            // see the session.
            _sessionSettings = settingsClass.Session;

            // Setting _configForm last means CheckTwitchCompliance stays inactive during
            // construction and only works for later selections.
            Parent = smartForm; _configForm = smartForm;
        }

        /// <summary>
        /// Handles selection of an encode profile.
        /// </summary>
        /// <param name="sender">The <see cref="EncodeProfileBox" />.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void EncodeProfileBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection can become -1, for example while items are being removed. The editing
            // panel and Delete button are then disabled and nothing is bound.
            int selected = EncodeProfileBox.SelectedIndex;
            if (selected < 0) { encoderBotPanel.Enabled = false;
                DeleteEncodeButton.Enabled = false; return; }
            // Bound before the controls are filled, so each assignment below also reaches the
            // profile through its change handler. Missing fields therefore end up holding the
            // default shown.
            _activeEncodeProfileIndex = selected;

            encoderBotPanel.Enabled = true;
            DeleteEncodeButton.Enabled = true;

            // Encoder profiles
            if (_encodeProfileList[selected].Name == null)
                _encodeProfileList[selected].Name = EncodeProfileBox.SelectedItem.ToString();
            else if (EncodeProfileBox.SelectedItem?.ToString() != _encodeProfileList[selected].Name)
                EncodeProfileBox.SelectedItem = _encodeProfileList[selected].Name;

            // Default resolution is two thirds of the primary screen, with displayHeight taken
            // from the screen width and displayWidth from its height. For 1280x720, 1280/1.5 =
            // 853.33 floors to odd 853, so the ceiling 854 is used instead, while 720/1.5 gives
            // exactly 480.
            int displayHeight = (int)Math.Floor(Screen.PrimaryScreen.Bounds.Width / 1.5), displayWidth = (int)Math.Floor(Screen.PrimaryScreen.Bounds.Height / 1.5);
            if (displayHeight % 2 != 0)
                displayHeight = (int)Math.Ceiling(Screen.PrimaryScreen.Bounds.Width / 1.5);
            if (displayWidth % 2 != 0)
                displayWidth = (int)Math.Ceiling(Screen.PrimaryScreen.Bounds.Height / 1.5);

            // Near-square screens up to 1280 wide use the full screen size, shrunk to even
            // numbers. For 1280x1024 the ratio is 1.25, below 1.35, so the defaults become 1280
            // and 1024.
            if (((float)Screen.PrimaryScreen.Bounds.Width / Screen.PrimaryScreen.Bounds.Height) < 1.35f && Screen.PrimaryScreen.Bounds.Width <= 1280) // checking for resolutions like 1280x1024
            { displayHeight = Screen.PrimaryScreen.Bounds.Width; displayWidth = Screen.PrimaryScreen.Bounds.Height;
              if (displayHeight % 2 != 0) // gotta avoid decimals
                  displayHeight--; if (displayWidth % 2 != 0)
                  displayWidth--; }

            // defining *default* values
            switch (_encodeProfileList[selected].BitrateMode)
            {
                // Index 0 and 1 match the designer order "Variable (VBR)" then "Constant (CBR)".
                // Any unset or unknown mode shows as CBR.
                case "VBR":
                    BitrateModeBox.SelectedIndex = 0; break;
                case "CBR":
                    BitrateModeBox.SelectedIndex = 1; break;
                default:
                    BitrateModeBox.SelectedIndex = 1; break;
            }
            // Stored strings win, and the computed screen-based numbers are used only when a field
            // is null.
            WidthBox.Text = _encodeProfileList[selected].Width ?? displayHeight.ToString();
            HeightBox.Text = _encodeProfileList[selected].Height ?? displayWidth.ToString();
            VideoBitrateBox.Text = _encodeProfileList[selected].VideoBitrate ?? 2000.ToString();
            // A null framerate selects the "30" entry. A stored one is set through Text, which on
            // this drop-down list selects the matching item.
            if (_encodeProfileList[selected].Framerate == null)
                FrameRateBox.SelectedItem = 30.ToString();
            else
                FrameRateBox.Text = _encodeProfileList[selected].Framerate;
            // QualityBox2 is a drop-down list of "0" to "10", so the default text "8" selects that
            // entry.
            QualityBox2.Text = _encodeProfileList[selected].Quality ?? 8.ToString();
            AudioFormatBox.SelectedItem = _encodeProfileList[selected].AudioFormat ?? "AAC";
            AudioBitrateBox.SelectedItem = _encodeProfileList[selected].AudioBitrate ?? 128.ToString();
            // Index 0 is "Stereo" in the designer list.
            if (_encodeProfileList[selected].Channels == null)
                AudioChannelBox.SelectedIndex = 0;
            else
                AudioChannelBox.SelectedItem = _encodeProfileList[selected].Channels;
            // Index 0 is the "Default" preset entry.
            if (_encodeProfileList[selected].EncodePreset == null)
                EncodeBox.SelectedIndex = 0;
            else
                EncodeBox.SelectedItem = _encodeProfileList[selected].EncodePreset;
            // issue where textboxes appears blank for some reasons..
            if (_encodeProfileList[selected].FFmpegOptions == null)
            {
                // The two-step assignment makes the text change even when the box is already
                // empty, so the final TextChanged stores string.Empty in the profile's
                // FFmpegOptions.
                FFmpegBox.Text = "_"; FFmpegBox.Text = string.Empty;
            }
            else
                FFmpegBox.Text = _encodeProfileList[selected].FFmpegOptions;
            DropFramesCheckBox.Checked = _encodeProfileList[selected].DropFrames;
            // Setting ExpertToggle also enables or disables the advanced controls through its
            // CheckedChanged handler.
            ExpertToggle.Checked = _encodeProfileList[selected].ExpertMode;
            EnableOpenCLCheckBox.Checked = _encodeProfileList[selected].OpenCLAcceleration;
            
            // Mirrors the selected profile name in the heading above the editing panel.
            encodeProfileLabel.Text = (EncodeProfileBox.SelectedIndex != -1) ? EncodeProfileBox.Text : "Encoder Profile";

            CheckTwitchCompliance();
        }

        /// <summary>
        /// Checks if the encoding settings are Twitch-compliant.
        /// </summary>
        private void CheckTwitchCompliance()
        {
            // Null only while the constructor is still running.
            if (_configForm == null) { return; }
            if (_configForm.TwitchServiceActive)
            {
                // Reads the profile at _activeEncodeProfileIndex, so that index must point at a
                // real profile whenever the Twitch service is active.
                StreamService.TwitchCompliantFlags c = 
                    StreamService.IsTwitchCompliant(_encodeProfileList[_activeEncodeProfileIndex]);
                // Ok is the only result that clears all field highlights; any other value is
                // treated as one or more flags.
                if (c == StreamService.TwitchCompliantFlags.Ok)
                {
                    twitchCompliantLinkLabel.Text = "Twitch-compliant";
                    twitchCompliantLabel.ForeColor = Color.LimeGreen;
                    bitrateModeLabel.ForeColor = Style.ForeColor;
                    bitrateModeLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Regular);
                    audioBitrateLabel.ForeColor = Style.ForeColor;
                    audioBitrateLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Regular);
                }
                else
                {
                    // Offending fields are shown bold in this dark red. Fields not flagged are put
                    // back to the style colour and regular weight, so highlights from an earlier
                    // check do not linger.
                    Color badColor = Color.FromArgb(147, 23, 23);
                    twitchCompliantLinkLabel.Text = "not Twitch-compliant";
                    twitchCompliantLabel.ForeColor = badColor;
                    // The CBR flag marks the bitrate mode field.
                    if (c.HasFlag(StreamService.TwitchCompliantFlags.CBR))
                    {
                        bitrateModeLabel.ForeColor = badColor;
                        bitrateModeLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Bold);
                    }
                    else
                    {
                        bitrateModeLabel.ForeColor = Style.ForeColor;
                        bitrateModeLabel.Font = 
                            new Font(bitrateModeLabel.Font, FontStyle.Regular);
                    }
                    // Either audio flag, AAC_160 or MP3_128, marks the same audio bitrate label.
                    if (c.HasFlag(StreamService.TwitchCompliantFlags.AAC_160) ||
                        c.HasFlag(StreamService.TwitchCompliantFlags.MP3_128))
                    {
                        audioBitrateLabel.ForeColor = badColor;
                        audioBitrateLabel.Font =
                            new Font(bitrateModeLabel.Font, FontStyle.Bold);
                    }
                    else
                    {
                        audioBitrateLabel.ForeColor = Style.ForeColor;
                        audioBitrateLabel.Font =
                            new Font(bitrateModeLabel.Font, FontStyle.Regular);
                    }
                }
                // Both labels are shown in either outcome; only their text and colours differ.
                twitchCompliantLabel.Show();
                twitchCompliantLinkLabel.Show();
            }
            else
            {
                // Without an active Twitch service the compliance labels are hidden entirely.
                twitchCompliantLabel.Hide();
                twitchCompliantLinkLabel.Hide();
            }
        }
        /// <summary>
        /// Selects encode profile index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void SelectEncodeProfileIndex(int index)  { EncodeProfileBox.SelectedIndex = index;
            // Runs the check again after the selection handler has bound the chosen index.
            CheckTwitchCompliance(); }

        /// <summary>
        /// Sessions' Add new profile.
        /// </summary>
        internal void SessionAddNewProfile() { NewEncodeButton.PerformClick(); }

        /// <summary>
        /// Handles changes in the encode profile name.
        /// </summary>
        /// <param name="sender">The <see cref="EncodeProfileBox"/>.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void EncodeProfileBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Typing in the profile box renames the active profile and its list item on every key
            // release, so the stored name always follows the typed text.
            _encodeProfileList[_activeEncodeProfileIndex].Name = EncodeProfileBox.Text;
            EncodeProfileBox.Items[_activeEncodeProfileIndex] = EncodeProfileBox.Text;
            encodeProfileLabel.Text = EncodeProfileBox.Text;
        }

        /// <summary>
        /// Handles creation of new encode profiles.
        /// </summary>
        /// <param name="sender">The <see cref="NewEncodeButton"/>.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void NewEncodeButton_Click(object sender, EventArgs e)
        {
            // The new item's number is the item count before the add: with two profiles listed,
            // the new one is named "New Encoder Profile 2".
            _encodeProfileList.Add(new EncodeProfile());
            EncodeProfileBox.Items.Add("New Encoder Profile " + EncodeProfileBox.Items.Count);
            // Unbinds before clearing the controls below, so the previously selected profile keeps
            // its values.
            _activeEncodeProfileIndex = -1; // to not affect the EncodeProfiles

            BitrateModeBox.SelectedIndex = -1;
            WidthBox.Text = null; HeightBox.Text = null; VideoBitrateBox.Text = null;
            FrameRateBox.SelectedIndex = -1; QualityBox2.SelectedIndex = -1;
            AudioFormatBox.SelectedIndex = -1; AudioBitrateBox.SelectedIndex = -1;
            AudioChannelBox.SelectedIndex = -1; EncodeBox.SelectedIndex = -1;

            // Selecting the new last item binds it and fills its null fields with the defaults
            // from the selection handler.
            EncodeProfileBox.SelectedIndex = EncodeProfileBox.Items.Count - 1;

            // if not cleared, values are added from the previous settings!
        }

        /// <summary>
        /// Handles deletion of encode profiles. Prompts for extra verification.
        /// </summary>
        /// <param name="sender">The <see cref="DeleteEncodeButton"/>.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DeleteEncodeButton_Click(object sender, EventArgs e)
        {
            // Only deletes when the box text exactly matches an existing item, so a name typed but
            // not yet in the list deletes nothing.
            if (!EncodeProfileBox.Items.Contains(EncodeProfileBox.Text)) return;
            var messageBox = new DialogBox("Delete Profile?", "Do you really wish to delete \"" + EncodeProfileBox.Text + "\" ?", MessageBoxButtons.YesNo);
            // The dialog is modal over Global.Main. Any answer other than Yes cancels the delete.
            messageBox.ShowDialog(Global.Main);

            if (messageBox.DialogResult != DialogResult.Yes) return;
            // Captured before removal because the selection will change.
            int curIndex = EncodeProfileBox.SelectedIndex;

            // defining which profile our session is using, and it should be not the one we deleted.
            var sessionProfile = (_sessionSettings == null) ? null : _encodeProfileList[_sessionSettings.PrimaryEncodeProfile];

            // The combo box items and the profile list are removed at the same index so they stay
            // aligned.
            EncodeProfileBox.Items.RemoveAt(curIndex);
            _encodeProfileList.RemoveAt(curIndex);
            // Unbinding before the controls are cleared keeps the clearing out of every profile.
            _activeEncodeProfileIndex = -1; // to not affect the EncodeProfiles
            BitrateModeBox.SelectedIndex = -1;
            WidthBox.Text = null; HeightBox.Text = null; VideoBitrateBox.Text = null;
            FrameRateBox.SelectedIndex = -1; QualityBox2.SelectedIndex = -1; AudioFormatBox.SelectedIndex = -1;
            AudioBitrateBox.SelectedIndex = -1; AudioChannelBox.SelectedIndex = -1; EncodeBox.SelectedIndex = -1;
            // if not cleared, values are added from the previous settings!

            // return back to a safe profile
            if (_sessionSettings != null)
            {
                // Recomputes the session's index after the shift. If the session used index 3 and
                // index 1 was deleted, IndexOf now returns 2. If the session's own profile was
                // deleted, IndexOf gives -1 and the first profile is used instead.
                _sessionSettings.PrimaryEncodeProfile = _encodeProfileList.IndexOf(sessionProfile);
                if (_sessionSettings.PrimaryEncodeProfile == -1)
                    _sessionSettings.PrimaryEncodeProfile = 0;
            }

            // The list is never left empty: deleting the last profile creates a fresh blank one.
            if (EncodeProfileBox.Items.Count == 0)
            {
                _encodeProfileList.Add(new EncodeProfile());
                EncodeProfileBox.Items.Add("New Encoder Profile");
                EncodeProfileBox.SelectedIndex = 0;
            }
            else if (curIndex == 0)
                EncodeProfileBox.SelectedIndex = curIndex;
            else EncodeProfileBox.SelectedIndex = curIndex - 1;
        }

        /// <summary>
        /// Handles Bitrate Mode Changes.
        /// </summary>
        /// <param name="sender">The <see cref="BitrateModeBox"/>.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BitrateModeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // BitrateModeBox is set to -1 while clearing, and this guard keeps that from writing
            // into a profile.
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values

            // Matched by substring because the items read "Variable (VBR)" and "Constant (CBR)".
            if (BitrateModeBox.Text.Contains("VBR"))
            {
                _encodeProfileList[_activeEncodeProfileIndex].BitrateMode = "VBR";
                // The quality setting and its labels are only editable in VBR mode.
                QualityBox2.Enabled = true;
                qualityBalanceLabel.Enabled = true;
                qualityBalanceExplanationLabel.Enabled = true;
            }
            else
            {
                _encodeProfileList[_activeEncodeProfileIndex].BitrateMode = "CBR";
                QualityBox2.Enabled = false;
                qualityBalanceLabel.Enabled = false;
                qualityBalanceExplanationLabel.Enabled = false;
            }
            CheckTwitchCompliance();
        }

        #region Numeric Handlers

        /// <summary>
        /// Handles Width change values in the encode profile. Prevents user entering invalid values.
        /// </summary>
        private void WidthBox_Enter(object sender, EventArgs e)
        {
            // Expects the box to hold an integer when it gains focus. The value saved here is what
            // a rejected entry reverts to.
            _oldWidth = Convert.ToInt32(WidthBox.Text);
        }

        /// <summary>
        /// Handles Height change values in the encode profile. Prevents user entering invalid values.
        /// </summary>
        private void HeightBox_Enter(object sender, EventArgs e)
        {
            _oldHeight = Convert.ToInt32(HeightBox.Text);
        }

        /// <summary>
        /// Handles vBitrate change values in the encode profile. Prevents user entering invalid values.
        /// </summary>
        private void VideoBitrateBox_Enter(object sender, EventArgs e)
        {
            _oldBitrate = Convert.ToInt32(VideoBitrateBox.Text);
        }

        /// <summary>
        /// Handles the Widthing of Width box.
        /// </summary>
        private void WidthBox_Leave(object sender, EventArgs e)
        {
            // Text that cannot be parsed becomes -1. Because key presses only allow digits, this
            // happens for an empty box or a number too large for an int.
            if (!Int32.TryParse(WidthBox.Text, out int value)) value = -1;

            // Together with the odd check below, the accepted widths are even values from 2 to
            // 8192. For example, 9000 and 0 get the range message, 1921 gets the divisibility
            // message, and 1 falls through to the odd check.
            if ((value > 8192) || (value == 0))
            {
                MessageBox.Show(
                        "Invalid Width value.\n" +
                        "Valid values are between 2-8192.",
                        "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                WidthBox.Text = _oldWidth.ToString();
            }
            else if (value < 0)
            {
               // Empty or overflowing input is reverted without a message.
               WidthBox.Text = _oldWidth.ToString();
            }
            else if (value % 2 != 0)
            {
                    MessageBox.Show("Width must be divisible by 2.",
                        "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Each revert sets Text, so WidthBox_TextChanged writes the restored value back
                // into the profile.
                WidthBox.Text = _oldWidth.ToString();
            }
        }

        /// <summary>
        /// Handles Height change of height box.
        /// </summary>

        private void HeightBox_Leave(object sender, EventArgs e)
        {
            // Follows the same rules as the width check: even values from 2 to 8192 are accepted,
            // and anything else reverts to _oldHeight.
            if (!Int32.TryParse(HeightBox.Text, out int value)) value = -1;

            if ((value > 8192) || (value == 0))
            {
                    MessageBox.Show(
                        "Invalid Height value.\n" +
                        "Valid values are between 2-8192.",
                        "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                HeightBox.Text = _oldHeight.ToString();
            }
            else if (value < 0)
            {
                HeightBox.Text = _oldHeight.ToString();
            }
            else if (value % 2 != 0)
            {
                    MessageBox.Show("Height must be divisible by 2.",
                        "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                HeightBox.Text = _oldHeight.ToString();
            }
        }

        /// <summary>
        /// Handles the change VideoBitrate box.
        /// </summary>
        private void VideoBitrateBox_Leave(object sender, EventArgs e)
        {
            // Only unparseable input, meaning an empty box or int overflow, is reverted. The
            // bitrate has no upper bound, and 0 is accepted.
            if (!Int32.TryParse(VideoBitrateBox.Text, out int value)) value = -1;
            if (value < 0)
                VideoBitrateBox.Text = _oldBitrate.ToString();
        }


        /// <summary>
        /// Checks if the key pressed is numerical for the width box or "\r" regardless
        /// </summary>
        /// <param name="sender">The <see cref="WidthBox"/>.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void WidthBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Character 8 is backspace and 13 is Enter. Every other non-digit keystroke is
            // swallowed by marking it handled.
            if (!Char.IsDigit(ch) && ch != 8 && ch != 13)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks if the key pressed is numerical for the height box or "\r" regardless
        /// </summary>
        /// <param name="sender">The <see cref="HeightBox"/>.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void HeightBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!Char.IsDigit(ch) && ch != 8 && ch != 13)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks if the key pressed is numerical for the VideoBitrate box or "\r" regardless
        /// </summary>
        /// <param name="sender">The <see cref="VideoBitrateBox"/>.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void VideoBitrateBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!Char.IsDigit(ch) && ch != 8 && ch != 13)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles Width change values in the encode profile.
        /// </summary>
        private void WidthBox_TextChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            // Stores the raw text on every keystroke, so intermediate or invalid values are held
            // in the profile until Leave reverts them.
            _encodeProfileList[_activeEncodeProfileIndex].Width = WidthBox.Text;
        }

        /// <summary>
        /// Handles Height change values in the encode profile.
        /// </summary>
        private void HeightBox_TextChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            _encodeProfileList[_activeEncodeProfileIndex].Height = HeightBox.Text;
        }

        /// <summary>
        /// Handles Video Bitrate change values in the encode profile.
        /// </summary>
        private void VideoBitrateBox_TextChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            _encodeProfileList[_activeEncodeProfileIndex].VideoBitrate = VideoBitrateBox.Text;
        }

        #endregion

        /// <summary>
        /// Handles value change of framerate.
        /// </summary>
        private void FrameRateBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            // Stores the displayed text rather than the item object.
            _encodeProfileList[_activeEncodeProfileIndex].Framerate = FrameRateBox.Text;
        }

        /// <summary>
        /// Handles value change of quality.
        /// </summary>
        private void QualityBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            // The guard must come first: SelectedItem is null when the box is cleared to -1.
            _encodeProfileList[_activeEncodeProfileIndex].Quality = QualityBox2.SelectedItem.ToString();
        }

        /// <summary>
        /// Handles value change of Audio Format.
        /// </summary>
        private void AudioFormatBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            // Stores the format before the bitrate list is adjusted.
            _encodeProfileList[_activeEncodeProfileIndex].AudioFormat = AudioFormatBox.SelectedItem.ToString();

            if (AudioFormatBox.SelectedItem.ToString() == "AAC")
            {
                //if the Bitrate is 320, set it to 256
                if (AudioBitrateBox.Text == "320")
                {
                    // Moving from 320 to 256 runs the bitrate handler, so the profile's
                    // AudioBitrate becomes "256" before 320 is removed from the choices.
                    AudioBitrateBox.SelectedItem = "256";
                }
                //Remove 320 from the bitrate box
                AudioBitrateBox.Items.Remove("320");

            }
            else
            {
                //add 320 back to the bitrate box after it gets removed in whenAAC
                if (!AudioBitrateBox.Items.Contains("320")) AudioBitrateBox.Items.Add("320");
            }

            CheckTwitchCompliance();
        }

        /// <summary>
        /// Handles value change of Audio Bitrate.
        /// </summary>
        private void AudioBitrateBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            _encodeProfileList[_activeEncodeProfileIndex].AudioBitrate = AudioBitrateBox.SelectedItem.ToString();
            CheckTwitchCompliance();
        }

        /// <summary>
        /// Handles value change of Channels.
        /// </summary>
        private void AudioChannelBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            _encodeProfileList[_activeEncodeProfileIndex].Channels = AudioChannelBox.SelectedItem.ToString();
            CheckTwitchCompliance();
        }

        /// <summary>
        /// Enables or disables the advanced settings.
        /// </summary>
        private void ExpertToggle_CheckedChanged(object sender, EventArgs e)
        {
            // Controls are enabled or disabled even when no profile is bound, so their state
            // always follows the checkbox.
            label8.Enabled = ExpertToggle.Checked;
            label12.Enabled = ExpertToggle.Checked;

            EncodeBox.Enabled = ExpertToggle.Checked;
            FFmpegBox.Enabled = ExpertToggle.Checked;
            DropFramesCheckBox.Enabled = ExpertToggle.Checked;
            EnableOpenCLCheckBox.Enabled = ExpertToggle.Checked;
            // Only the stored ExpertMode flag depends on a bound profile.
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values

            _encodeProfileList[_activeEncodeProfileIndex].ExpertMode = ExpertToggle.Checked;
        }


        /// <summary>
        /// Handles value change of encode preset.
        /// </summary>
        private void EncodeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            // Stores the preset name, or "Default" for the first entry.
            _encodeProfileList[_activeEncodeProfileIndex].EncodePreset = EncodeBox.SelectedItem.ToString();
        }

        /// <summary>
        /// Handles text change of FFmpeg options.
        /// </summary>
        private void FFmpegBox_TextChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return; // to not break lists when clearing values
            // Also receives the string.Empty written by the selection handler for profiles without
            // options.
            _encodeProfileList[_activeEncodeProfileIndex].FFmpegOptions = FFmpegBox.Text;
        }

        /// <summary>
        /// Handles drop frames checkbox.
        /// </summary>
        private void DropFramesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return;
            // Profiles store these experimental flags directly as booleans.
            _encodeProfileList[_activeEncodeProfileIndex].DropFrames = DropFramesCheckBox.Checked;
        }

        /// <summary>
        /// Handles OpenCL checkbox.
        /// </summary>
        private void EnableOpenCLCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_activeEncodeProfileIndex == -1) return;
            _encodeProfileList[_activeEncodeProfileIndex].OpenCLAcceleration = EnableOpenCLCheckBox.Checked;
        }

        /// <summary>
        /// Handles click on "Twitch-compliant" link for guidance on Stream Encoding Settings, if...
        /// applicable.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void twitchCompliantLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Url.Open("http://help.twitch.tv/customer/portal/articles/1253460");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components held in components are disposed only on an explicit dispose, not from a
            // finalizer, and the base class then releases the control itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: a docked top strip with the profile box and the New and Delete
        /// buttons, and a filling panel with the editing controls. The item lists set here decide
        /// which strings the selection handler's SelectedItem assignments can match, such as "AAC",
        /// "128", "30" and the presets. ExpertToggle starts checked, so the advanced controls are
        /// enabled until a profile's ExpertMode says otherwise. Layout is suspended while children
        /// are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.encoderTopPanel = new Panel();
            this.DeleteEncodeButton = new Button();
            this.label1 = new Label();
            this.EncodeProfileBox = new ComboBox();
            this.NewEncodeButton = new Button();
            this.encoderBotPanel = new Panel();
            this.twitchCompliantLinkLabel = new LinkLabel();
            this.EnableOpenCLCheckBox = new CheckBox();
            this.twitchCompliantLabel = new Label();
            this.bitrateModeLabel = new Label();
            this.DropFramesCheckBox = new CheckBox();
            this.BitrateModeBox = new ComboBox();
            this.QualityBox2 = new ComboBox();
            this.label15 = new Label();
            this.audioBitrateLabel = new Label();
            this.qualityBalanceExplanationLabel = new Label();
            this.label3 = new Label();
            this.AudioFormatBox = new ComboBox();
            this.label45 = new Label();
            this.AudioBitrateBox = new ComboBox();
            this.label44 = new Label();
            this.AudioChannelBox = new ComboBox();
            this.encodeProfileLabel = new LightLabel();
            this.WidthBox = new TextBox();
            this.FrameRateBox = new ComboBox();
            this.label9 = new Label();
            this.EncodeBox = new ComboBox();
            this.label7 = new Label();
            this.FFmpegBox = new TextBox();
            this.label8 = new Label();
            this.HeightBox = new TextBox();
            this.label12 = new Label();
            this.label10 = new Label();
            this.label16 = new Label();
            this.qualityBalanceLabel = new Label();
            this.ExpertToggle = new CheckBox();
            this.VideoBitrateBox = new TextBox();
            this.encoderTopPanel.SuspendLayout();
            this.encoderBotPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // encoderTopPanel
            // 
            this.encoderTopPanel.Controls.Add(this.DeleteEncodeButton);
            this.encoderTopPanel.Controls.Add(this.label1);
            this.encoderTopPanel.Controls.Add(this.EncodeProfileBox);
            this.encoderTopPanel.Controls.Add(this.NewEncodeButton);
            this.encoderTopPanel.Dock = DockStyle.Top;
            this.encoderTopPanel.Location = new Point(0, 0);
            this.encoderTopPanel.Margin = new Padding(0);
            this.encoderTopPanel.Name = "encoderTopPanel";
            this.encoderTopPanel.Size = new Size(588, 29);
            this.encoderTopPanel.TabIndex = 43;
            // 
            // DeleteEncodeButton
            // 
            this.DeleteEncodeButton.FlatAppearance.BorderSize = 0;
            this.DeleteEncodeButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            this.DeleteEncodeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            this.DeleteEncodeButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.DeleteEncodeButton.Location = new Point(522, 2);
            this.DeleteEncodeButton.Name = "DeleteEncodeButton";
            this.DeleteEncodeButton.Size = new Size(54, 23);
            this.DeleteEncodeButton.TabIndex = 38;
            this.DeleteEncodeButton.Text = "Delete";
            this.DeleteEncodeButton.Click += new EventHandler(this.DeleteEncodeButton_Click);
            // 
            // label1
            // 
            this.label1.Location = new Point(25, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(90, 23);
            this.label1.TabIndex = 36;
            this.label1.Text = "Encoder Profile:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // EncodeProfileBox
            // 
            this.EncodeProfileBox.FormattingEnabled = true;
            this.EncodeProfileBox.Location = new Point(120, 2);
            this.EncodeProfileBox.Name = "EncodeProfileBox";
            this.EncodeProfileBox.Size = new Size(334, 21);
            this.EncodeProfileBox.TabIndex = 40;
            this.EncodeProfileBox.SelectedIndexChanged += new EventHandler(this.EncodeProfileBox_SelectedIndexChanged);
            this.EncodeProfileBox.KeyUp += new KeyEventHandler(this.EncodeProfileBox_KeyUp);
            // 
            // NewEncodeButton
            // 
            this.NewEncodeButton.FlatAppearance.BorderSize = 0;
            this.NewEncodeButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            this.NewEncodeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            this.NewEncodeButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.NewEncodeButton.Location = new Point(462, 2);
            this.NewEncodeButton.Name = "NewEncodeButton";
            this.NewEncodeButton.Size = new Size(54, 23);
            this.NewEncodeButton.TabIndex = 39;
            this.NewEncodeButton.Text = "New";
            this.NewEncodeButton.Click += new EventHandler(this.NewEncodeButton_Click);
            // 
            // encoderBotPanel
            // 
            this.encoderBotPanel.Controls.Add(this.twitchCompliantLinkLabel);
            this.encoderBotPanel.Controls.Add(this.EnableOpenCLCheckBox);
            this.encoderBotPanel.Controls.Add(this.twitchCompliantLabel);
            this.encoderBotPanel.Controls.Add(this.bitrateModeLabel);
            this.encoderBotPanel.Controls.Add(this.DropFramesCheckBox);
            this.encoderBotPanel.Controls.Add(this.BitrateModeBox);
            this.encoderBotPanel.Controls.Add(this.QualityBox2);
            this.encoderBotPanel.Controls.Add(this.label15);
            this.encoderBotPanel.Controls.Add(this.audioBitrateLabel);
            this.encoderBotPanel.Controls.Add(this.qualityBalanceExplanationLabel);
            this.encoderBotPanel.Controls.Add(this.label3);
            this.encoderBotPanel.Controls.Add(this.AudioFormatBox);
            this.encoderBotPanel.Controls.Add(this.label45);
            this.encoderBotPanel.Controls.Add(this.AudioBitrateBox);
            this.encoderBotPanel.Controls.Add(this.label44);
            this.encoderBotPanel.Controls.Add(this.AudioChannelBox);
            this.encoderBotPanel.Controls.Add(this.encodeProfileLabel);
            this.encoderBotPanel.Controls.Add(this.WidthBox);
            this.encoderBotPanel.Controls.Add(this.FrameRateBox);
            this.encoderBotPanel.Controls.Add(this.label9);
            this.encoderBotPanel.Controls.Add(this.EncodeBox);
            this.encoderBotPanel.Controls.Add(this.label7);
            this.encoderBotPanel.Controls.Add(this.FFmpegBox);
            this.encoderBotPanel.Controls.Add(this.label8);
            this.encoderBotPanel.Controls.Add(this.HeightBox);
            this.encoderBotPanel.Controls.Add(this.label12);
            this.encoderBotPanel.Controls.Add(this.label10);
            this.encoderBotPanel.Controls.Add(this.label16);
            this.encoderBotPanel.Controls.Add(this.qualityBalanceLabel);
            this.encoderBotPanel.Controls.Add(this.ExpertToggle);
            this.encoderBotPanel.Controls.Add(this.VideoBitrateBox);
            this.encoderBotPanel.Dock = DockStyle.Fill;
            this.encoderBotPanel.Location = new Point(0, 29);
            this.encoderBotPanel.Margin = new Padding(0);
            this.encoderBotPanel.Name = "encoderBotPanel";
            this.encoderBotPanel.Size = new Size(588, 366);
            this.encoderBotPanel.TabIndex = 62;
            // 
            // twitchCompliantLinkLabel
            // 
            this.twitchCompliantLinkLabel.Anchor = AnchorStyles.Left;
            this.twitchCompliantLinkLabel.AutoSize = true;
            this.twitchCompliantLinkLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.twitchCompliantLinkLabel.Location = new Point(279, 321);
            this.twitchCompliantLinkLabel.Name = "twitchCompliantLinkLabel";
            this.twitchCompliantLinkLabel.Size = new Size(107, 13);
            this.twitchCompliantLinkLabel.TabIndex = 78;
            this.twitchCompliantLinkLabel.TabStop = true;
            this.twitchCompliantLinkLabel.Text = "Twitch-compliant.";
            this.twitchCompliantLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.twitchCompliantLinkLabel_LinkClicked);
            // 
            // EnableOpenCLCheckBox
            // 
            this.EnableOpenCLCheckBox.AutoSize = true;
            this.EnableOpenCLCheckBox.Location = new Point(120, 288);
            this.EnableOpenCLCheckBox.Name = "EnableOpenCLCheckBox";
            this.EnableOpenCLCheckBox.Size = new Size(223, 17);
            this.EnableOpenCLCheckBox.TabIndex = 64;
            this.EnableOpenCLCheckBox.Text = "Enable OpenCL lookahead (Experimental)";
            this.EnableOpenCLCheckBox.UseVisualStyleBackColor = true;
            this.EnableOpenCLCheckBox.CheckedChanged += new EventHandler(this.EnableOpenCLCheckBox_CheckedChanged);
            // 
            // twitchCompliantLabel
            // 
            this.twitchCompliantLabel.AutoSize = true;
            this.twitchCompliantLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.twitchCompliantLabel.ForeColor = Color.Green;
            this.twitchCompliantLabel.Location = new Point(117, 321);
            this.twitchCompliantLabel.Name = "twitchCompliantLabel";
            this.twitchCompliantLabel.Size = new Size(160, 13);
            this.twitchCompliantLabel.TabIndex = 77;
            this.twitchCompliantLabel.Text = "Your Encoding settings are";
            this.twitchCompliantLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bitrateModeLabel
            // 
            this.bitrateModeLabel.FlatStyle = FlatStyle.Flat;
            this.bitrateModeLabel.Location = new Point(10, 31);
            this.bitrateModeLabel.Name = "bitrateModeLabel";
            this.bitrateModeLabel.Size = new Size(105, 23);
            this.bitrateModeLabel.TabIndex = 62;
            this.bitrateModeLabel.Text = "Bitrate Mode:";
            this.bitrateModeLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // DropFramesCheckBox
            // 
            this.DropFramesCheckBox.AutoSize = true;
            this.DropFramesCheckBox.Location = new Point(282, 225);
            this.DropFramesCheckBox.Name = "DropFramesCheckBox";
            this.DropFramesCheckBox.Size = new Size(220, 17);
            this.DropFramesCheckBox.TabIndex = 63;
            this.DropFramesCheckBox.Text = "Drop Frames Automatically (Experimental)";
            this.DropFramesCheckBox.UseVisualStyleBackColor = true;
            this.DropFramesCheckBox.CheckedChanged += new EventHandler(this.DropFramesCheckBox_CheckedChanged);
            // 
            // BitrateModeBox
            // 
            this.BitrateModeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.BitrateModeBox.FormattingEnabled = true;
            this.BitrateModeBox.Items.AddRange(new object[] {
            "Variable (VBR)",
            "Constant (CBR)"});
            this.BitrateModeBox.Location = new Point(120, 31);
            this.BitrateModeBox.Name = "BitrateModeBox";
            this.BitrateModeBox.Size = new Size(112, 21);
            this.BitrateModeBox.TabIndex = 61;
            this.BitrateModeBox.SelectedIndexChanged += new EventHandler(this.BitrateModeBox_SelectedIndexChanged);
            // 
            // QualityBox2
            // 
            this.QualityBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.QualityBox2.FormattingEnabled = true;
            this.QualityBox2.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.QualityBox2.Location = new Point(120, 161);
            this.QualityBox2.Name = "QualityBox2";
            this.QualityBox2.Size = new Size(48, 21);
            this.QualityBox2.TabIndex = 60;
            this.QualityBox2.SelectedIndexChanged += new EventHandler(this.QualityBox2_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.FlatStyle = FlatStyle.Flat;
            this.label15.Location = new Point(359, 94);
            this.label15.Name = "label15";
            this.label15.Size = new Size(95, 23);
            this.label15.TabIndex = 10;
            this.label15.Text = "Channels:";
            this.label15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // audioBitrateLabel
            // 
            this.audioBitrateLabel.FlatStyle = FlatStyle.Flat;
            this.audioBitrateLabel.Location = new Point(359, 62);
            this.audioBitrateLabel.Name = "audioBitrateLabel";
            this.audioBitrateLabel.Size = new Size(95, 23);
            this.audioBitrateLabel.TabIndex = 11;
            this.audioBitrateLabel.Text = "Audio Bitrate:";
            this.audioBitrateLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // qualityBalanceExplanationLabel
            // 
            this.qualityBalanceExplanationLabel.AutoSize = true;
            this.qualityBalanceExplanationLabel.Location = new Point(25, 344);
            this.qualityBalanceExplanationLabel.Name = "qualityBalanceExplanationLabel";
            this.qualityBalanceExplanationLabel.Size = new Size(460, 13);
            this.qualityBalanceExplanationLabel.TabIndex = 59;
            this.qualityBalanceExplanationLabel.Text = "* It is recommended to use higher values for 2D/strategy games [9-10], lower for 3D games [6-8].";
            // 
            // label3
            // 
            this.label3.FlatStyle = FlatStyle.Flat;
            this.label3.Location = new Point(356, 31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(98, 23);
            this.label3.TabIndex = 22;
            this.label3.Text = "Audio Format:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // AudioFormatBox
            // 
            this.AudioFormatBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AudioFormatBox.FormattingEnabled = true;
            this.AudioFormatBox.Items.AddRange(new object[] {
            "AAC",
            "MP3"});
            this.AudioFormatBox.Location = new Point(460, 31);
            this.AudioFormatBox.Name = "AudioFormatBox";
            this.AudioFormatBox.Size = new Size(115, 21);
            this.AudioFormatBox.TabIndex = 23;
            this.AudioFormatBox.SelectedIndexChanged += new EventHandler(this.AudioFormatBox_SelectedIndexChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new Point(171, 99);
            this.label45.Name = "label45";
            this.label45.Size = new Size(21, 13);
            this.label45.TabIndex = 56;
            this.label45.Text = "fps";
            // 
            // AudioBitrateBox
            // 
            this.AudioBitrateBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AudioBitrateBox.FormattingEnabled = true;
            this.AudioBitrateBox.Items.AddRange(new object[] {
            "8",
            "16",
            "32",
            "48",
            "64",
            "96",
            "112",
            "128",
            "160",
            "192",
            "224",
            "256",
            "320"});
            this.AudioBitrateBox.Location = new Point(460, 63);
            this.AudioBitrateBox.Name = "AudioBitrateBox";
            this.AudioBitrateBox.Size = new Size(115, 21);
            this.AudioBitrateBox.TabIndex = 14;
            this.AudioBitrateBox.SelectedIndexChanged += new EventHandler(this.AudioBitrateBox_SelectedIndexChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new Point(234, 131);
            this.label44.Name = "label44";
            this.label44.Size = new Size(30, 13);
            this.label44.TabIndex = 55;
            this.label44.Text = "kbps";
            // 
            // AudioChannelBox
            // 
            this.AudioChannelBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AudioChannelBox.FormattingEnabled = true;
            this.AudioChannelBox.Items.AddRange(new object[] {
            "Stereo",
            "Mono"});
            this.AudioChannelBox.Location = new Point(461, 96);
            this.AudioChannelBox.Name = "AudioChannelBox";
            this.AudioChannelBox.Size = new Size(115, 21);
            this.AudioChannelBox.TabIndex = 13;
            this.AudioChannelBox.SelectedIndexChanged += new EventHandler(this.AudioChannelBox_SelectedIndexChanged);
            // 
            // encodeProfileLabel
            // 
            this.encodeProfileLabel.Dock = DockStyle.Top;
            this.encodeProfileLabel.Location = new Point(0, 0);
            this.encodeProfileLabel.Name = "encodeProfileLabel";
            this.encodeProfileLabel.Size = new Size(588, 23);
            this.encodeProfileLabel.TabIndex = 54;
            this.encodeProfileLabel.Text = "Encoder Profile";
            this.encodeProfileLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // WidthBox
            // 
            this.WidthBox.Location = new Point(120, 64);
            this.WidthBox.Name = "WidthBox";
            this.WidthBox.RightToLeft = RightToLeft.No;
            this.WidthBox.Size = new Size(48, 20);
            this.WidthBox.TabIndex = 17;
            this.WidthBox.TextAlign = HorizontalAlignment.Right;
            this.WidthBox.TextChanged += new EventHandler(this.WidthBox_TextChanged);
            this.WidthBox.Enter += new EventHandler(this.WidthBox_Enter);
            this.WidthBox.KeyPress += new KeyPressEventHandler(this.WidthBox_KeyPress);
            this.WidthBox.Leave += new EventHandler(this.WidthBox_Leave);
            // 
            // FrameRateBox
            // 
            this.FrameRateBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FrameRateBox.FormattingEnabled = true;
            this.FrameRateBox.Items.AddRange(new object[] {
            "5",
            "10",
            "12",
            "15",
            "20",
            "24",
            "25",
            "30",
            "36",
            "45",
            "48",
            "60"});
            this.FrameRateBox.Location = new Point(120, 96);
            this.FrameRateBox.Name = "FrameRateBox";
            this.FrameRateBox.Size = new Size(48, 21);
            this.FrameRateBox.TabIndex = 12;
            this.FrameRateBox.SelectedIndexChanged += new EventHandler(this.FrameRateBox_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.FlatStyle = FlatStyle.Flat;
            this.label9.Location = new Point(10, 62);
            this.label9.Name = "label9";
            this.label9.Size = new Size(105, 23);
            this.label9.TabIndex = 3;
            this.label9.Text = "Video Resolution:";
            this.label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // EncodeBox
            // 
            this.EncodeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.EncodeBox.FormattingEnabled = true;
            this.EncodeBox.Items.AddRange(new object[] {
            "Default",
            "ultrafast",
            "superfast",
            "veryfast",
            "faster",
            "fast",
            "medium"});
            this.EncodeBox.Location = new Point(120, 223);
            this.EncodeBox.Name = "EncodeBox";
            this.EncodeBox.Size = new Size(112, 21);
            this.EncodeBox.TabIndex = 16;
            this.EncodeBox.SelectedIndexChanged += new EventHandler(this.EncodeBox_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.FlatStyle = FlatStyle.Flat;
            this.label7.Location = new Point(10, 126);
            this.label7.Name = "label7";
            this.label7.Size = new Size(105, 23);
            this.label7.TabIndex = 1;
            this.label7.Text = "Video Bitrate:";
            this.label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // FFmpegBox
            // 
            this.FFmpegBox.Location = new Point(120, 256);
            this.FFmpegBox.Name = "FFmpegBox";
            this.FFmpegBox.Size = new Size(334, 20);
            this.FFmpegBox.TabIndex = 8;
            this.FFmpegBox.TextChanged += new EventHandler(this.FFmpegBox_TextChanged);
            // 
            // label8
            // 
            this.label8.FlatStyle = FlatStyle.Flat;
            this.label8.Location = new Point(10, 221);
            this.label8.Name = "label8";
            this.label8.Size = new Size(105, 23);
            this.label8.TabIndex = 2;
            this.label8.Text = "Encode Preset:";
            this.label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // HeightBox
            // 
            this.HeightBox.Location = new Point(184, 64);
            this.HeightBox.Name = "HeightBox";
            this.HeightBox.RightToLeft = RightToLeft.No;
            this.HeightBox.Size = new Size(48, 20);
            this.HeightBox.TabIndex = 18;
            this.HeightBox.TextAlign = HorizontalAlignment.Right;
            this.HeightBox.TextChanged += new EventHandler(this.HeightBox_TextChanged);
            this.HeightBox.Enter += new EventHandler(this.HeightBox_Enter);
            this.HeightBox.KeyPress += new KeyPressEventHandler(this.HeightBox_KeyPress);
            this.HeightBox.Leave += new EventHandler(this.HeightBox_Leave);
            // 
            // label12
            // 
            this.label12.FlatStyle = FlatStyle.Flat;
            this.label12.Location = new Point(10, 254);
            this.label12.Name = "label12";
            this.label12.Size = new Size(105, 23);
            this.label12.TabIndex = 7;
            this.label12.Text = "FFmpeg Options:";
            this.label12.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.FlatStyle = FlatStyle.Flat;
            this.label10.Location = new Point(45, 94);
            this.label10.Name = "label10";
            this.label10.Size = new Size(70, 23);
            this.label10.TabIndex = 4;
            this.label10.Text = "Frame Rate:";
            this.label10.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(171, 67);
            this.label16.Name = "label16";
            this.label16.Size = new Size(12, 13);
            this.label16.TabIndex = 19;
            this.label16.Text = "x";
            // 
            // qualityBalanceLabel
            // 
            this.qualityBalanceLabel.FlatStyle = FlatStyle.Flat;
            this.qualityBalanceLabel.Location = new Point(10, 159);
            this.qualityBalanceLabel.Name = "qualityBalanceLabel";
            this.qualityBalanceLabel.Size = new Size(105, 23);
            this.qualityBalanceLabel.TabIndex = 6;
            this.qualityBalanceLabel.Text = "Quality Balance*:";
            this.qualityBalanceLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ExpertToggle
            // 
            this.ExpertToggle.AutoSize = true;
            this.ExpertToggle.Checked = true;
            this.ExpertToggle.CheckState = CheckState.Checked;
            this.ExpertToggle.FlatAppearance.BorderSize = 0;
            this.ExpertToggle.FlatAppearance.CheckedBackColor = Color.FromArgb(45, 158, 195);
            this.ExpertToggle.Location = new Point(120, 194);
            this.ExpertToggle.Name = "ExpertToggle";
            this.ExpertToggle.Size = new Size(117, 17);
            this.ExpertToggle.TabIndex = 5;
            this.ExpertToggle.Text = "Advanced Options:";
            this.ExpertToggle.CheckedChanged += new EventHandler(this.ExpertToggle_CheckedChanged);
            // 
            // VideoBitrateBox
            // 
            this.VideoBitrateBox.Location = new Point(120, 128);
            this.VideoBitrateBox.Name = "VideoBitrateBox";
            this.VideoBitrateBox.RightToLeft = RightToLeft.No;
            this.VideoBitrateBox.Size = new Size(112, 20);
            this.VideoBitrateBox.TabIndex = 20;
            this.VideoBitrateBox.TextAlign = HorizontalAlignment.Right;
            this.VideoBitrateBox.TextChanged += new EventHandler(this.VideoBitrateBox_TextChanged);
            this.VideoBitrateBox.Enter += new EventHandler(this.VideoBitrateBox_Enter);
            this.VideoBitrateBox.KeyPress += new KeyPressEventHandler(this.VideoBitrateBox_KeyPress);
            this.VideoBitrateBox.Leave += new EventHandler(this.VideoBitrateBox_Leave);
            // 
            // EncoderConfig
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.encoderBotPanel);
            this.Controls.Add(this.encoderTopPanel);
            this.Name = "EncoderConfig";
            this.Size = new Size(588, 395);
            this.encoderTopPanel.ResumeLayout(false);
            this.encoderBotPanel.ResumeLayout(false);
            this.encoderBotPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
