/*
 * Shows status-bar text, saves capture settings to the registry, fills the layer and canvas list
 * boxes and drives the volume meters for the main form. SetStatusMessages pairs controls with help
 * text and hooks the shared mouse enter and leave handlers, which show that text or rebuild the
 * default line of version, encode profile and services. While Toast is in its two-second window, a
 * flag makes those handlers show the toast message instead. VolumeUpdater polls FFMPEGWrapper on a
 * worker loop until the encoder is killed, feeding the volume controls and, while live, the
 * capture settings that UpdateRegistry later writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FFsplit.Classes;
using FFsplit.Controls;
using Ionic.Zip;
using Microsoft.Win32;

namespace FFsplit
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Writes the current session values to the registry.
        /// </summary>
        private void UpdateRegistry()
        {
            // Returns without writing anything when no registry key is held; otherwise each value
            // is stored as a DWord under its fixed name.
            if (KeyName == null) return;
            KeyName.SetValue("FPS", Settings.GetEncodeProfile().Framerate, RegistryValueKind.DWord);
            KeyName.SetValue("Width", Settings.GetEncodeProfile().Width, RegistryValueKind.DWord);
            KeyName.SetValue("Height", Settings.GetEncodeProfile().Height, RegistryValueKind.DWord);
            KeyName.SetValue("Id", Settings.Current.Capture.Id, RegistryValueKind.DWord);
            KeyName.SetValue("MicId", Settings.Current.Capture.MicId, RegistryValueKind.DWord);
            KeyName.SetValue("Mute", Settings.Current.Capture.AudioMute, RegistryValueKind.DWord);
            KeyName.SetValue("MicMute", Settings.Current.Capture.MicMute, RegistryValueKind.DWord);
            KeyName.SetValue("Volume", Settings.Current.Capture.AudioLevel, RegistryValueKind.DWord);
            KeyName.SetValue("MicVolume", Settings.Current.Capture.MicLevel, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Reads the control fields directly, so it has to run after the form's controls exist;
        /// each call builds a new list and attaches the handlers again.
        /// </summary>
        private void SetStatusMessages()
        {
            _statusBarMessageList = new List<StatusBarMessage>
            {
                new StatusBarMessage(CanvasListBox, "Left Click on a canvas to display it in the viewport - Right Click for Canvas Options - Home, Up, Down and End keys to move Canvas - Delete key to delete - Insert to create new Canvas"),
                new StatusBarMessage(NewCanvasButton, "Create a new Canvas"),
                new StatusBarMessage(DelCanvasButton, "Delete the currently selected Canvas"),
                new StatusBarMessage(OtherCanvasButton, "Additional Canvas Options"),
                new StatusBarMessage(LayerListBox, "Left Click to select - Right Click for Layer Options - Home, Up, Down and End keys to move Layer - Delete key to delete - Insert to create new Layer"),
                new StatusBarMessage(NewLayerButton, "Create a new Layer"),
                new StatusBarMessage(EditLayerButton, "Edit the currently selected Layer"),
                new StatusBarMessage(DelLayerButton, "Delete the currently selected Layer"),
                new StatusBarMessage(LayerHideButton, "Hide the currently selected Layer"),
                new StatusBarMessage(LayerLockButton, "Lock the currently selected Layer"),
                new StatusBarMessage(OtherLayerButton, "Additional layer options..."),
                new StatusBarMessage(LayerRadioButton, "Click to show layer information"),
                new StatusBarMessage(StreamStatsRadioButton, "Show Stream information"),
                new StatusBarMessage(OtherStatsButton, "Additional stats options..."),
                new StatusBarMessage(sessionTextBox, "Stream information"),
                new StatusBarMessage(muteOutButton, "Mute the main audio"),
                new StatusBarMessage(muteMicButton, "Mute the microphone"),
                new StatusBarMessage(MainVolumeControl, "Adjust main playback volume"),
                new StatusBarMessage(MicVolumeControl, "Adjust microphone volume"),
                new StatusBarMessage(QuickRegionButton, "Quickly select region to capture. Select the region you wish to capture and click the checkmark to add."),
                new StatusBarMessage(QuickWindowButton, "Quickly add a window layer. Click on a window to add."),
                new StatusBarMessage(QuickTextButton, "Quickly add default text layer. Type a message and press OK to add."),
                new StatusBarMessage(StartButton, "Start/Stop/Kill stream"),
                new StatusBarMessage(OptionsButton, "FFsplit Options"),
                new StatusBarMessage(LayerPanel, "Layer information"),
                new StatusBarMessage(LayerInfoPanelLabel, "Layer information"),
                new StatusBarMessage(XBox, "X coordinate of the selected layer"),
                new StatusBarMessage(YBox, "Y coordinate of the selected layer"),
                new StatusBarMessage(WBox, "Width of the selected layer"),
                new StatusBarMessage(HBox, "Height of the selected layer"),
                new StatusBarMessage(AlphaSlider, "Adjust Transparency of the selected layer"),
                new StatusBarMessage(StatusBar, "This is a statusbar displaying status message about a statusbar displaying a status message S#($#&($(#& DIVIDE BY ZERO AAAAH MEIN LEBEN"),
                new StatusBarMessage(previewPanel, "Hold CTRL to only move the layer. Hold Shift to stretch layers. Hold Alt to crop text layers. Double-Click layer while holding Shift to fit it to canvas."),
            };

            // Every listed control shares the same two handlers, which find the right text by
            // matching the sender against each entry's Control.
            foreach (var message in _statusBarMessageList)
            {
                message.Control.MouseEnter += StatusMouseEnter;
                message.Control.MouseLeave += StatusMouseLeave;
            }
        }

        private void SetWindowState()
        {
            // Defaults to true, so before any settings are loaded the layer and canvas UI depends
            // only on LayerFlag.
            bool isFFsource = true;
            if (Settings.Current != null)
            {
                isFFsource = Settings.Current.Capture.VideoInput == "FFsource";
            }
            // The layer buttons also need the panel to be at least 356 pixels wide, so a narrower
            // panel disables them even for FFsource input.
            LayerButtonPanel.Enabled = isFFsource && LayerButtonPanel.Width >= 356 && LayerFlag;
            CanvasButtonPanel.Enabled = isFFsource && LayerFlag;
            LayerListBox.Enabled = isFFsource && LayerFlag;
            CanvasListBox.Enabled = isFFsource && LayerFlag;
            QuickTopPanel.Enabled = isFFsource && LayerFlag;
            LayerRadioButton.Enabled = isFFsource;
            // Checks stream stats only when input is not FFsource and the layer view was showing;
            // with FFsource input it is always set unchecked.
            StreamStatsRadioButton.Checked = !isFFsource && LayerRadioButton.Checked;
            ImportPresentationItem.Enabled = isFFsource;
            ExportPresentationItem.Enabled = isFFsource;
            ViewportSnapItem.Enabled = isFFsource;
        }

        private void StatusMouseEnter(object sender, EventArgs e)
        {
            // During a toast the toast text wins over any control's help text.
            if (_toast)
            {
                StatusBarInfoLabel.Text = _toastmsg;
                return;
            }
            // The first matching entry is used; a control with no entry leaves the label as it
            // was.
            foreach (var message in _statusBarMessageList.Where(message => message.Control == sender))
            {
                StatusBarInfoLabel.Text = message.Message;
                break;
            }
        }

        private void StatusMouseLeave(object sender, EventArgs e)
        {
            if (_toast)
            {
                StatusBarInfoLabel.Text = _toastmsg;
                return;
            }
            // Same default line that Toast restores, so changes here must be mirrored there.
            StatusBarInfoLabel.Text = "FFsplit " + Global.Version + " - Encode Profile: " + Settings.GetEncodeProfile().Name + " - Service(s): ";
            if (Settings.Current.Session.RecordLocal)
                StatusBarInfoLabel.Text += "Local Recording";
            // For active profiles A and B this builds "A, B, ", and with no profiles it stays
            // empty.
            string tmp =
                Settings.GetActiveServiceProfiles()
                    .Aggregate("", (current, profile) => $"{current}{profile.ProfileName}, ");

            if (tmp.Length > 0)
            {
                // Cuts the text at the last ", " to drop the trailing separator. With local
                // recording on, "A, B, " becomes "A, B" and the label ends "Service(s): Local
                // Recording, A, B".
                StatusBarInfoLabel.Text += ", " + tmp.Remove(tmp.LastIndexOf(", "));
            }
        }

        /// <summary>
        /// Fire-and-forget: the flag keeps the mouse handlers from overwriting the message until
        /// the two-second delay ends, then the default line is rebuilt.
        /// </summary>
        private async void Toast(string msg)
        {
            _toast = true;
            _toastmsg = msg;
            StatusBarInfoLabel.Text = msg;
            await System.Threading.Tasks.Task.Delay(2000);
            _toast = false;
            StatusBarInfoLabel.Text = "FFsplit " + Global.Version + " - Encode Profile: " + Settings.GetEncodeProfile().Name + " - Service(s): ";
            if(Settings.Current.Session.RecordLocal)
                StatusBarInfoLabel.Text += "Local Recording";
            string tmp =
                Settings.GetActiveServiceProfiles()
                    .Aggregate("", (current, profile) => $"{current}{profile.ProfileName}, ");

            if (tmp.Length > 0)
            {
                StatusBarInfoLabel.Text += ", " + tmp.Remove(tmp.LastIndexOf(", "));
            }
        }

        private void PopulateLayerListBox()
        {
            // With no layer list the box keeps its current items.
            if (_layerListInstance == null) return;            
            // Saves the selection first because clearing the items resets it.
            int index = LayerListBox.SelectedIndex;
            LayerListBox.Items.Clear();
            foreach (var layer in _layerListInstance)
            {
                LayerListBox.Items.Add(layer.LayerName);
            }
            // Restores the old index only if it still fits. For example, index 2 stays cleared if
            // the list shrinks to two items. An index of -1 passes the check and keeps nothing
            // selected.
            if (LayerListBox.Items.Count > index)
                LayerListBox.SelectedIndex = index;
        }

        /// <summary>
        /// Unlike PopulateLayerListBox there is no null check, so _canvasListInstance must be set
        /// before this is called.
        /// </summary>
        private void PopulateCanvasListBox()
        {
            int index = CanvasListBox.SelectedIndex;
            CanvasListBox.Items.Clear();
            foreach (var canvas in _canvasListInstance)
            {
                CanvasListBox.Items.Add(canvas.CanvasName);
            }
            if (index < CanvasListBox.Items.Count)
                CanvasListBox.SelectedIndex = index;
        }

        private async void VolumeUpdater()
        {
            var volMeter = new AudioMeterWrapper();
            // Set to -1 so the first live reading always counts as a change and gets stored.
            int oldMainVol = -1;
            int oldMicVol = -1;
            await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {

                // The meter is set up on the worker thread, bound to CanvasListBox.
                volMeter.SetupAudioMeter(CanvasListBox);
                // Polls about every 50 ms until the encoder reaches Killed; any other status,
                // including not live, keeps the meters updating.
                while (FFMPEGWrapper.Status != EncoderStatus.Killed)
                {
                    float vol = 0;

                    try
                    {
                        // A muted channel shows 0. An OverflowException while reading also leaves
                        // 0.
                        if (Settings.Current.Capture.AudioMute == 0)
                            vol = FFMPEGWrapper.MainVolume;
                    }
                    catch (OverflowException)
                    {

                    }

                    try
                    {
                        // Set from the worker thread; an InvalidOperationException here is ignored
                        // so the loop keeps running.
                        MainVolumeControl.Volume = vol;
                    }
                    catch (InvalidOperationException)
                    {
                    }

                    // Stores ten times the volume only when live, unmuted and the truncated value
                    // changed. For example, 0.57 gives 5.7, tracked as 5, so 0.59 is skipped but
                    // 0.61 (6) is stored. The stored level keeps the unrounded product.
                    if (FFMPEGWrapper.Status == EncoderStatus.Live 
                        && Settings.Current.Capture.AudioMute == 0
                        && oldMainVol != (int)(FFMPEGWrapper.MainVolume * 10))
                    {
                        Settings.Current.Capture.AudioLevel = FFMPEGWrapper.MainVolume * 10;
                        oldMainVol = (int)(FFMPEGWrapper.MainVolume * 10);
                    }

                    // Reset so a muted mic shows 0 rather than the main reading.
                    vol = 0;

                    try
                    {
                        if (Settings.Current.Capture.MicMute == 0)
                            vol = FFMPEGWrapper.MicVolume;
                    }
                    catch (OverflowException)
                    {

                    }

                    try
                    {
                        MicVolumeControl.Volume = vol;
                    }
                    catch (InvalidOperationException)
                    {
                    }

                    // Same live, unmuted and changed test as the main channel, applied to the mic
                    // level.
                    if (FFMPEGWrapper.Status == EncoderStatus.Live 
                        && Settings.Current.Capture.MicMute == 0
                        && oldMicVol != (int)(FFMPEGWrapper.MicVolume * 10))
                    {
                        Settings.Current.Capture.MicLevel = FFMPEGWrapper.MicVolume * 10;
                        oldMicVol = (int)(FFMPEGWrapper.MicVolume * 10);
                    }

                    // The blocking sleep is why the task is created LongRunning, which asks for a
                    // dedicated thread rather than tying up a pool thread.
                    Thread.Sleep(50);
                }
            }, System.Threading.Tasks.TaskCreationOptions.LongRunning);

        }

        /// <summary>
        /// Releases the designer's component container before the base form cleans up its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
