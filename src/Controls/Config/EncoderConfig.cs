/*
 * Edits a shared list of encode profiles through the controls built in InitializeComponent.
 * Choosing an entry in EncodeProfileBox copies that profile's fields into the controls, and each
 * control's change handler writes its value back into the profile at _activeEncodeProfileIndex.
 * New and Delete set that index to -1 before clearing the controls, so the cleared values are not
 * written into any profile, then choose an entry again to reload. The width, height and bitrate
 * boxes store the old number when they gain focus and put it back when they lose focus with an
 * invalid value. CheckTwitchMobileCompatibility restyles labels after edits that affect the result
 * of StreamService.IsTwitchMobileCompatible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;
using FFsplit.Utilities;

namespace FFsplit.Controls.Config
{
	public partial class EncoderConfig : UserControl
	{
		/// <summary>
		/// Profile that control edits are written into. While it is -1, the change handlers return
		/// early and write nothing.
		/// </summary>
		private int _activeEncodeProfileIndex = -1;

		private readonly ConfigForm _configForm;
		/// <summary>
		/// Holds the same List instance as settingsClass.EncodeProfileList, so adding, removing and
		/// editing here changes the settings' list directly.
		/// </summary>
		private readonly List<EncodeProfile> _encodeProfileList;
		private readonly SessionSettings _sessionSettings;

		/// <summary>
		/// Values saved when a box gains focus and written back by its Leave handler when the new
		/// text is rejected.
		/// </summary>
		private int _oldBitrate = -1;
		private int _oldHeight = -1;
		private int _oldWidth = -1;

		/// <summary>
		/// Setting SelectedIndex fires EncodeProfileBox_SelectedIndexChanged before
		/// _sessionSettings and _configForm are assigned, so CheckTwitchMobileCompatibility returns
		/// at its null check during construction.
		/// </summary>
		public EncoderConfig(SettingClass settingsClass, ConfigForm smartForm)
		{
			InitializeComponent();

			_encodeProfileList = settingsClass.EncodeProfileList;

			foreach(var profile in _encodeProfileList)
				EncodeProfileBox.Items.Add(profile.Name);

			EncodeProfileBox.SelectedIndex = settingsClass.Session.PrimaryEncodeProfile;

			_sessionSettings = settingsClass.Session;
			Parent = smartForm;
			_configForm = smartForm;
		}

		public void SelectEncodeProfileIndex(int index)
		{
			EncodeProfileBox.SelectedIndex = index;
			// Setting SelectedIndex to the index that is already selected raises no change event,
			// so this call refreshes the compatibility display in that case too.
			CheckTwitchMobileCompatibility();
		}

		private void EncodeProfileBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			var selectedIndex = EncodeProfileBox.SelectedIndex;

			// A negative index means no profile is selected, for example after the lists are
			// cleared, so editing and deleting are disabled.
			if(selectedIndex < 0)
			{
				encoderBotPanel.Enabled = false;
				DeleteEncodeButton.Enabled = false;
				return;
			}

			// Set before the controls are filled, so each control's handler writes the same value
			// back into this profile while it is loaded.
			_activeEncodeProfileIndex = selectedIndex;
			encoderBotPanel.Enabled = true;
			DeleteEncodeButton.Enabled = true;
			if(EncodeProfileBox.SelectedItem?.ToString() != _encodeProfileList[selectedIndex].Name)
				EncodeProfileBox.SelectedItem = _encodeProfileList[selectedIndex].Name;
			// Any BitrateMode other than "VBR" selects item 1, the CBR entry.
			BitrateModeBox.SelectedIndex = _encodeProfileList[selectedIndex].BitrateMode == "VBR" ? 0 : 1;
			WidthBox.Text = _encodeProfileList[selectedIndex].Width;
			HeightBox.Text = _encodeProfileList[selectedIndex].Height;
			VideoBitrateBox.Text = _encodeProfileList[selectedIndex].VideoBitrate;
			FrameRateBox.Text = _encodeProfileList[selectedIndex].Framerate;
			QualityBox2.Text = _encodeProfileList[selectedIndex].Quality;
			// The format is applied before the bitrate. The format handler has already removed or
			// added "320" by the time the bitrate is chosen.
			AudioFormatBox.SelectedItem = _encodeProfileList[selectedIndex].AudioFormat;
			AudioBitrateBox.SelectedItem = _encodeProfileList[selectedIndex].AudioBitrate;
			AudioChannelBox.SelectedItem = _encodeProfileList[selectedIndex].Channels;
			EncodeBox.SelectedItem = _encodeProfileList[selectedIndex].EncodePreset;
			FFmpegBox.Text = _encodeProfileList[selectedIndex].FFmpegOptions;
			DropFramesCheckBox.Checked = _encodeProfileList[selectedIndex].DropFrames;
			ExpertToggle.Checked = _encodeProfileList[selectedIndex].ExpertMode;
			EnableOpenCLCheckBox.Checked = _encodeProfileList[selectedIndex].OpenCLAcceleration;

			encodeProfileLabel.Text = EncodeProfileBox.Text;

			CheckTwitchMobileCompatibility();
		}

		private void EncodeProfileBox_KeyUp(object sender, KeyEventArgs e)
		{
			// Each key release renames the active profile to the typed text and replaces the combo
			// item at the same position. This makes typing in the box rename the profile.
			_encodeProfileList[_activeEncodeProfileIndex].Name = EncodeProfileBox.Text;
			EncodeProfileBox.Items[_activeEncodeProfileIndex] = EncodeProfileBox.Text;
			encodeProfileLabel.Text = EncodeProfileBox.Text;
		}

		private void NewEncodeButton_Click(object sender, EventArgs e)
		{
			var newProfile = Settings.DefaultEncodeProfile();
			// The number is the item count before the add. With 3 profiles, the new one is named
			// "New Encode Profile 3".
			newProfile.Name = "New Encode Profile " + EncodeProfileBox.Items.Count;
			_encodeProfileList.Add(newProfile);
			EncodeProfileBox.Items.Add(newProfile.Name);

			// With the index at -1, the cleared controls below do not write blanks into a profile.
			// Choosing the new last item then loads the defaults through the selection handler.
			_activeEncodeProfileIndex = -1;

			//Clear selections
			BitrateModeBox.SelectedIndex = -1;
			WidthBox.Text = null;
			HeightBox.Text = null;
			VideoBitrateBox.Text = null;
			FrameRateBox.SelectedIndex = -1;
			QualityBox2.SelectedIndex = -1;
			AudioFormatBox.SelectedIndex = -1;
			AudioBitrateBox.SelectedIndex = -1;
			AudioChannelBox.SelectedIndex = -1;
			EncodeBox.SelectedIndex = -1;

			EncodeProfileBox.SelectedIndex = EncodeProfileBox.Items.Count - 1;
		}

		private void DeleteEncodeButton_Click(object sender, EventArgs e)
		{
			//check if profile name exists
			if(!EncodeProfileBox.Items.Contains(EncodeProfileBox.Text)) return;

			var check = new DialogBox("Delete Profile?", "Do you really wish to delete \"" + EncodeProfileBox.Text + "\" ?", MessageBoxButtons.YesNo, false, false, 0);
			check.ShowDialog(Global.Main);

			if(check.DialogResult != DialogResult.Yes)
				return;

			//delete
			var selectedIndex = EncodeProfileBox.SelectedIndex;
			// Keeps the primary profile object itself, so its new position can be found after
			// removal. If primary is 2 and profile 0 is deleted, IndexOf gives 1.
			var activeEncProfile = _encodeProfileList[_sessionSettings.PrimaryEncodeProfile]; //Keep the active one

			EncodeProfileBox.Items.RemoveAt(selectedIndex);
			_encodeProfileList.RemoveAt(selectedIndex);

			_activeEncodeProfileIndex = -1;

			//Clear selections
			BitrateModeBox.SelectedIndex = -1;
			WidthBox.Text = null;
			HeightBox.Text = null;
			VideoBitrateBox.Text = null;
			FrameRateBox.SelectedIndex = -1;
			QualityBox2.SelectedIndex = -1;
			AudioFormatBox.SelectedIndex = -1;
			AudioBitrateBox.SelectedIndex = -1;
			AudioChannelBox.SelectedIndex = -1;
			EncodeBox.SelectedIndex = -1;

			//Update active one after deleting
			_sessionSettings.PrimaryEncodeProfile = _encodeProfileList.IndexOf(activeEncProfile);
			// IndexOf returns -1 when the primary profile was the one deleted, so primary falls
			// back to the first profile.
			if(_sessionSettings.PrimaryEncodeProfile == -1)
				_sessionSettings.PrimaryEncodeProfile = 0;

			// Ensures at least one profile exists after a delete.
			if(EncodeProfileBox.Items.Count == 0) //If all profiles are deleted, add a new default one
			{
				_encodeProfileList.Add(Settings.DefaultEncodeProfile());
				EncodeProfileBox.Items.Add(_encodeProfileList[0].Name);
				EncodeProfileBox.SelectedIndex = 0;
			}
			else if(selectedIndex == 0) //Keep selected index @ 0 if deleted profile was the first entry
				EncodeProfileBox.SelectedIndex = selectedIndex;
			else //otherwise select the previous one
				EncodeProfileBox.SelectedIndex = selectedIndex - 1;
		}

		private void BitrateModeBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;

			// Only an entry containing "VBR" counts as variable. Any other text is stored as
			// "CBR", and the quality controls are enabled only for VBR.
			if(BitrateModeBox.Text.Contains("VBR"))
			{
				_encodeProfileList[_activeEncodeProfileIndex].BitrateMode = "VBR";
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
			CheckTwitchMobileCompatibility();
		}

		private void WidthBox_KeyPress(object sender, KeyPressEventArgs e) // Restricts input to 0-9, the back key and enter.
		{
			var number = e.KeyChar;
			// Char 8 is backspace and 13 is Enter. Setting Handled discards every other non-digit
			// key before it reaches the box.
			if(char.IsDigit(number) || number == 8 || number == 13)
			{
			}
			else
			{
				e.Handled = true;
			}
		}

		private void HeightBox_KeyPress(object sender, KeyPressEventArgs e) // Restricts input to 0-9, the back key and enter.
		{
			var number = e.KeyChar;
			if(char.IsDigit(number) || number == 8 || number == 13)
			{
			}
			else
			{
				e.Handled = true;
			}
		}

		private void VideoBitrateBox_KeyPress(object sender, KeyPressEventArgs e) // Restricts input to 0-9, the back key and enter.
		{
			var number = e.KeyChar;
			if(char.IsDigit(number) || number == 8 || number == 13)
			{
			}
			else
			{
				e.Handled = true;
			}
		}

		private void WidthBox_Enter(object sender, EventArgs e)
		{
			// Stores the value to restore if WidthBox_Leave rejects the edit.
			_oldWidth = Convert.ToInt32(WidthBox.Text);
		}

		private void HeightBox_Enter(object sender, EventArgs e)
		{
			_oldHeight = Convert.ToInt32(HeightBox.Text);
		}

		private void VideoBitrateBox_Enter(object sender, EventArgs e)
		{
			_oldBitrate = Convert.ToInt32(VideoBitrateBox.Text);
		}

		private void WidthBox_Leave(object sender, EventArgs e)
		{
			int newWidth;
			// Empty, non-numeric or out-of-range int text becomes -1 and is restored without a
			// message.
			if(!int.TryParse(WidthBox.Text, out newWidth))
				newWidth = -1;
			// Zero is rejected here, and odd numbers are rejected below, so the smallest accepted
			// width is 2. For example, 1281 is restored and 1280 is kept.
			if(newWidth == 0 || newWidth > 8192)
			{
				MessageBox.Show("Invalid Width value.\nValid values are between 2-8192.", "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				WidthBox.Text = _oldWidth.ToString();
			}
			else if(newWidth < 0)
			{
				WidthBox.Text = _oldWidth.ToString();
			}
			else if(newWidth % 2 != 0) //if it's not divisble by 2
			{
				MessageBox.Show("Width must be divisible by 2.", "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				WidthBox.Text = _oldWidth.ToString();
			}
		}

		private void HeightBox_Leave(object sender, EventArgs e)
		{
			int newHeight;
			if(!int.TryParse(HeightBox.Text, out newHeight))
				newHeight = -1;
			// Same rules as the width: 0 or above 8192 shows an error, text that does not parse is
			// restored without a message, and odd values such as 721 are rejected.
			if(newHeight == 0 || newHeight > 8192)
			{
				MessageBox.Show("Invalid Height value.\nValid values are between 2-8192.", "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				HeightBox.Text = _oldHeight.ToString();
			}
			else if(newHeight < 0)
			{
				HeightBox.Text = _oldHeight.ToString();
			}
			else if(newHeight % 2 != 0) //if it's not divisble by 2
			{
				MessageBox.Show("Height must be divisible by 2.", "FFsplit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				HeightBox.Text = _oldHeight.ToString();
			}
		}

		private void VideoBitrateBox_Leave(object sender, EventArgs e)
		{
			int newBitrate;
			if(!int.TryParse(VideoBitrateBox.Text, out newBitrate))
				newBitrate = -1;
			// Only text that does not parse is restored. Any non-negative number, including 0, is
			// kept.
			if(newBitrate < 0)
				VideoBitrateBox.Text = _oldBitrate.ToString();
		}

		private void WidthBox_TextChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			// Stores the raw text on every change, so the profile briefly holds values that
			// WidthBox_Leave may reject. Restoring the text raises this handler again and stores
			// the old value.
			_encodeProfileList[_activeEncodeProfileIndex].Width = WidthBox.Text;
		}

		private void HeightBox_TextChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].Height = HeightBox.Text;
		}

		private void VideoBitrateBox_TextChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].VideoBitrate = VideoBitrateBox.Text;
		}

		private void FrameRateBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].Framerate = FrameRateBox.Text;
		}

		private void QualityBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].Quality = QualityBox2.SelectedItem.ToString();
		}

		private void DropFramesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].DropFrames = DropFramesCheckBox.Checked;
		}

		private void EnableOpenCLCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].OpenCLAcceleration = EnableOpenCLCheckBox.Checked;
		}

		private void AudioFormatBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			// Stores the format string, then adjusts which bitrates the bitrate list offers.
			_encodeProfileList[_activeEncodeProfileIndex].AudioFormat = AudioFormatBox.SelectedItem.ToString();

			if(AudioFormatBox.SelectedItem.ToString() == "AAC") //320 is not offered when using AAC
			{
				// When "320" is the current selection, it is first replaced by "256". That change
				// raises AudioBitrateBox_SelectedIndexChanged, which stores "256" in the profile.
				if(AudioBitrateBox.SelectedItem != null && AudioBitrateBox.SelectedItem.ToString() == "320")
					AudioBitrateBox.SelectedItem = "256";

				AudioBitrateBox.Items.Remove("320");
			}
			else if(!AudioBitrateBox.Items.Contains("320"))
				AudioBitrateBox.Items.Add("320");

			CheckTwitchMobileCompatibility();
		}

		private void AudioBitrateBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].AudioBitrate = AudioBitrateBox.SelectedItem.ToString();
			CheckTwitchMobileCompatibility();
		}

		private void AudioChannelBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].Channels = AudioChannelBox.SelectedItem.ToString();
			CheckTwitchMobileCompatibility();
		}

		private void ExpertToggle_CheckedChanged(object sender, EventArgs e)
		{
			// Enabling and disabling happen even when no profile is active, so the controls always
			// match the checkbox state.
			label8.Enabled = ExpertToggle.Checked;
			label12.Enabled = ExpertToggle.Checked;
			EncodeBox.Enabled = ExpertToggle.Checked;
			FFmpegBox.Enabled = ExpertToggle.Checked;
			DropFramesCheckBox.Enabled = ExpertToggle.Checked;
			EnableOpenCLCheckBox.Enabled = ExpertToggle.Checked;
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].ExpertMode = ExpertToggle.Checked;
		}

		private void EncodeBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].EncodePreset = EncodeBox.SelectedItem.ToString();
		}

		private void FFmpegBox_TextChanged(object sender, EventArgs e)
		{
			if(_activeEncodeProfileIndex == -1) return;
			_encodeProfileList[_activeEncodeProfileIndex].FFmpegOptions = FFmpegBox.Text;
		}

		private void CheckTwitchMobileCompatibility()
		{
			// Null only while the constructor runs, before _configForm is assigned.
			if(_configForm == null)
				return;

			if(_configForm.TwitchServiceActive)
			{
				// Compatibility is judged on the profile currently being edited. Each flag marks a
				// setting that fails, and each flag is shown against its own label.
				var flags = StreamService.IsTwitchMobileCompatible(_encodeProfileList[_activeEncodeProfileIndex]);
				if(flags == StreamService.TwitchCompatibilityFlags.None)
				{
					twitchMobileLinkLabel.Text = "mobile compatible(?)";
					// No flags means compatible: green text, and both labels restored to the
					// normal color and regular style.
					twitchMobileLabel.ForeColor = Color.LimeGreen;

					bitrateModeLabel.ForeColor = Style.ForeColor;
					bitrateModeLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Regular);
					audioBitrateLabel.ForeColor = Style.ForeColor;
					audioBitrateLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Regular);
				}
				else
				{
					var color = Color.FromArgb(147, 23, 23);
					twitchMobileLinkLabel.Text = "not mobile compatible(?)";
					twitchMobileLabel.ForeColor = color;

					// The CBR flag marks the bitrate mode label in dark red and bold.
					if(flags.HasFlag(StreamService.TwitchCompatibilityFlags.CBR))
					{
						bitrateModeLabel.ForeColor = color;
						bitrateModeLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Bold);
					}
					else
					{
						bitrateModeLabel.ForeColor = Style.ForeColor;
						bitrateModeLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Regular);
					}

					// Either audio flag marks the audio bitrate label. Its font is built from
					// bitrateModeLabel's font, with only the style replaced.
					if(flags.HasFlag(StreamService.TwitchCompatibilityFlags.AAC_160) || flags.HasFlag(StreamService.TwitchCompatibilityFlags.MP3_128))
					{
						audioBitrateLabel.ForeColor = color;
						audioBitrateLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Bold);
					}
					else
					{
						audioBitrateLabel.ForeColor = Style.ForeColor;
						audioBitrateLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Regular);
					}
				}

				twitchMobileLabel.Show();
				twitchMobileLinkLabel.Show();
			}
			else
			{
				// With the Twitch service inactive, both notices are hidden and both labels are
				// returned to their normal style.
				twitchMobileLabel.Hide();
				twitchMobileLinkLabel.Hide();

				bitrateModeLabel.ForeColor = Style.ForeColor;
				bitrateModeLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Regular);
				audioBitrateLabel.ForeColor = Style.ForeColor;
				audioBitrateLabel.Font = new Font(bitrateModeLabel.Font, FontStyle.Regular);
			}
		}

		private void twitchMobileLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Url.Open("http://help.twitch.tv/customer/portal/articles/1253460-broadcast-requirements");
		}

		internal async void SessionAddNewProfile()
		{
			// The await lets the caller return before the click runs. The method then resumes on
			// the calling context and clicks New only if the control's window handle exists.
			await Task.Delay(1);

			if(IsHandleCreated)
				NewEncodeButton.PerformClick();
		}
	}
}
