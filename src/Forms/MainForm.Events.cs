/*
 * Handles main window events. It builds the status bar text, shows short toast messages over it,
 * refreshes the layer and canvas list boxes while keeping the selected row, and reacts to the
 * push-to-talk timer and scene switcher clicks. Toast and StatusMouseLeave share _toast and
 * _toastmsg, so leaving the status bar during a toast brings back the toast text instead of the
 * summary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using FFsplit.Controls;
using FFsplit.Core;
using Debug = System.Diagnostics.Debug;

namespace FFsplit.Forms
{
    public partial class MainForm : Form
    {
        #region Events

        private void StatusMouseLeave(object sender, EventArgs e)
        {
            // While a toast is active, the pointer leaving the status bar restores the toast text,
            // not the summary.
            if (_toast)
            {
                StatusBarInfoLabel.Text = _toastmsg;
            }
            else
            {
                StatusBarInfoLabel.Text = _backgroundUpdaterStatus + "FFsplit " + Global.Version + " - Encode Profile: " +
                                          Settings.GetEncodeProfile().Name + " - Outputs(s): ";

                // Concat all outputs right here.
                string output = Settings.GetActiveOutputProfiles().Aggregate("",
                    (current, profile) => current + profile.ProfileName + ", ");

                // Crop out the last comma and space.
                if (output.Length != 0)
                {
                    // With profiles A and B, output is "A, B, ", and cutting at the last ", "
                    // leaves "A, B".
                    StatusBarInfoLabel.Text += ", " + output.Remove(output.LastIndexOf(", ", StringComparison.Ordinal));
                }
            }
        }

        private void OverstretchChanged(object sender, EventArgs e)
        {
            MaintainAspectRatio();
        }

        private async void Toast(string msg)
        {
            _toast = true;
            _toastmsg = msg;

            // For a null message, the current label text is kept as the toast text.
            if(msg == null)
                _toastmsg = StatusBarInfoLabel.Text;

            StatusBarInfoLabel.Text = msg;
            
            // The toast lasts 3 seconds. Afterwards, _toastmsg takes whatever the label shows at
            // that moment.
            await Task.Delay(3000);
            _toast = false;
            _toastmsg = StatusBarInfoLabel.Text;
        }

        private void PopulateLayerListBox(object sender, EventArgs e)
        {
            if (Core.Renderer.Layer.LayerList == null) return;
                    // Add, but we must save the state of the selected layer properly
            int selection = LayerListBox.SelectedIndex;
            LayerListBox.Items.Clear();
            LayerListBox.Items.AddRange(Core.Renderer.Layer.LayerList.ToArray());
            // The old selection is restored only if that index still exists. For example,
            // selection 3 with two layers left is dropped. An unselected -1 always passes this
            // check.
            if (LayerListBox.Items.Count > selection)
            {
                LayerListBox.SelectedIndex = selection;
            }
            // Settings are saved after every refresh so the list contents persist.
            SaveSettings();
        }

        private void PopulateCanvasListBox(object sender, EventArgs e)
        {
            // Add, but we must save the state of the selected layer properly
            int selection = CanvasListBox.SelectedIndex;
            CanvasListBox.Items.Clear();
            var names = Core.Renderer.GetSceneNames;
            CanvasListBox.Items.AddRange(names);
            if (selection < CanvasListBox.Items.Count)
            {
                CanvasListBox.SelectedIndex = selection;
            }
            SaveSettings();
        }

        #endregion

        #region Form / User Control Events

        /// <summary>
        /// Fires after the push-to-talk delay and mutes the mic, but only when push-to-talk is
        /// enabled.
        /// </summary>
        private void PTTdelaytimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!Settings.Current.Capture.PushToTalk) return;
            Settings.Current.Capture.MicMute = true;
            muteMicButton.Checked = false;
            muteMicButton.Text = "OFF";
            SetMicVolume();
        }

        #endregion

        private void SwitcherCheckBox_MouseUp(object sender, MouseEventArgs e)
        {
            // A left click opens the switcher dialog modally and disposes it. A right click
            // toggles the switcher setting.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    var ssf = new SceneSwitcherForm();
                    ssf.ShowDialog(Global.Main);
                    ssf.Dispose();
                    break;
                case MouseButtons.Right:
                    Settings.Current.Main.SwitcherEnabled = !Settings.Current.Main.SwitcherEnabled;
                    break;
            }

            // After either button, the renderer and the checkbox are synced to the stored setting.
            Core.Renderer.Switcher = Settings.Current.Main.SwitcherEnabled;
            SwitcherCheckBox.Checked = Settings.Current.Main.SwitcherEnabled;
        }

        private void SelectedEditIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the scene's edit index into the canvas list selection.
            CanvasListBox.SelectedIndex = Core.Renderer.Scene.SelectedEditIndex;
        }

        private void SelectedOutputIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
