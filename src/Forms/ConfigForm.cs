using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FFsplit.Controls;
using FFsplit.Controls.Config;
using FFsplit.Core;

namespace FFsplit.Forms
{
    /// <summary>
    /// The options dialog. Its panels edit a copy of the settings; OK puts the copy in use and
    /// saves it, Cancel drops it. A reset, or a start with no settings, edits defaults instead.
    /// </summary>
    public class ConfigForm : Form
    {
        public enum StartPanel
        {
            Session,
            Service,
            Encoder,
            Capture,
            Other
        }

        private const int SessionPage = 0, OutputPage = 1, EncoderPage = 2, CapturePage = 3, HotkeyPage = 4, OtherPage = 5;

        private readonly SettingClass _settings;
        private readonly bool _reset;
        private readonly ListBox _panelListBox = new ListBox { Dock = DockStyle.Left, Width = 120, IntegralHeight = false };
        private readonly TablessControl _pages = new TablessControl { Dock = DockStyle.Fill };
        private readonly SessionConfig _sessionConfig;
        private readonly OutputConfig _outputConfig;
        private readonly EncoderConfig _encoderConfig;
        private readonly HotkeyConfig _hotkeyConfig;
        private CaptureConfig _captureConfig;
        // The hotkey panel edits the canvas hotkeys in use, not the copy; these are their keys before.
        private readonly Dictionary<Hotkey, Hotkey> _canvasHotkeys;

        public bool TwitchServiceActive { get; set; }

        public ConfigForm(StartPanel startPanel, bool reset = false, Presentation keepPresentation = null)
        {
            _reset = reset || Settings.Current == null;
            _settings = _reset ? Settings.DefaultSettings(keepPresentation) : Settings.Clone(Settings.Current);
            TwitchServiceActive = _settings.ServiceProfileList.Any(profile => profile.Active && profile.Service == "Twitch.tv");
            _canvasHotkeys = (Renderer.Scene.Hotkey.All() ?? new List<Hotkey>()).ToDictionary(hotkey => hotkey, Settings.Clone);

            Text = "Options";
            Icon = Global.Icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(720, 460);

            _sessionConfig = new SessionConfig(_settings, this);
            _outputConfig = new OutputConfig(_settings, this);
            _encoderConfig = new EncoderConfig(_settings, this);
            _hotkeyConfig = new HotkeyConfig(_settings, this);
            // The capture panel asks the renderer for its devices, so it is made when first shown.
            AddPage("Session", _sessionConfig);
            AddPage("Output", _outputConfig);
            AddPage("Encoder", _encoderConfig);
            AddPage("Capture", null);
            AddPage("Hotkeys", _hotkeyConfig);
            AddPage("Other", new OtherConfig(_settings, this));

            var okButton = new Button { Text = "OK" };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            okButton.Click += OkButton_Click;
            var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Controls.Add(_pages);
            Controls.Add(_panelListBox);
            Controls.Add(buttonPanel);

            _panelListBox.SelectedIndexChanged += PanelListBox_SelectedIndexChanged;
            _panelListBox.SelectedIndex = new Dictionary<StartPanel, int>
            {
                { StartPanel.Session, SessionPage },
                { StartPanel.Service, OutputPage },
                { StartPanel.Encoder, EncoderPage },
                { StartPanel.Capture, CapturePage },
                { StartPanel.Other, OtherPage }
            }[startPanel];

            Style.ApplyDpiCorrection(this);
            Style.ApplyColorScheme(this);
        }

        private void AddPage(string name, Control panel)
        {
            var page = new TabPage(name);
            if (panel != null)
            {
                panel.Dock = DockStyle.Fill;
                page.Controls.Add(panel);
            }
            _pages.TabPages.Add(page);
            _panelListBox.Items.Add(name);
        }

        private void PanelListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = _panelListBox.SelectedIndex;
            if (index < 0) return;

            if (index == CapturePage && _captureConfig == null)
            {
                _captureConfig = new CaptureConfig(_settings, this) { Dock = DockStyle.Fill };
                _pages.TabPages[CapturePage].Controls.Add(_captureConfig);
                Style.ApplyDpiCorrection(_captureConfig);
                Style.ApplyColorScheme(_captureConfig);
            }
            _pages.SelectedIndex = index;

            // Profiles may have been added or renamed on the other panels.
            if (index == SessionPage) _sessionConfig.Populate();
            if (index == EncoderPage) _encoderConfig.SelectEncodeProfileIndex(_settings.Session.PrimaryEncodeProfile);
            if (index == HotkeyPage) _hotkeyConfig.Populate();
        }

        public void SessionAddNewEncodeProfile()
        {
            _panelListBox.SelectedIndex = EncoderPage;
            _encoderConfig.SessionAddNewProfile();
        }

        public void SessionAddNewServiceProfile()
        {
            _panelListBox.SelectedIndex = OutputPage;
            _outputConfig.SessionAddNewProfile();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            var current = Settings.Current;
            if (!_reset && Global.Main != null && Global.Main.IsSessionActive() && RestartNeeded(current))
            {
                new DialogBox("Warning!", "Stream restart is required before these settings will take effect!", MessageBoxButtons.OK).ShowDialog(this);
            }

            // The presentation stays: the renderer works on the one in use.
            if (_reset)
            {
                Settings.Current = _settings;
            }
            else
            {
                current.Main = _settings.Main;
                current.Capture = _settings.Capture;
                current.Session = _settings.Session;
                current.ServiceProfileList = _settings.ServiceProfileList;
                current.EncodeProfileList = _settings.EncodeProfileList;
                current.HotKeyList = _settings.HotKeyList;
            }
            Settings.SaveSettings();

            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Cancel also drops the canvas hotkey edits.
            if (DialogResult != DialogResult.OK)
            {
                foreach (var hotkey in _canvasHotkeys)
                {
                    hotkey.Key.Key = hotkey.Value.Key;
                    hotkey.Key.ModKey = hotkey.Value.ModKey;
                    hotkey.Key.AltKey = hotkey.Value.AltKey;
                    hotkey.Key.AltModKey = hotkey.Value.AltModKey;
                }
            }
            base.OnFormClosed(e);
        }

        private bool RestartNeeded(SettingClass current)
        {
            var activeBefore = current.ServiceProfileList.Where(profile => profile.Active).ToList();
            var activeAfter = _settings.ServiceProfileList.Where(profile => profile.Active).ToList();
            return !RestartRequired.Equals(current.Main, _settings.Main) ||
                   !RestartRequired.Equals(current.Capture, _settings.Capture) ||
                   !RestartRequired.Equals(current.Session, _settings.Session) ||
                   !RestartRequired.Equals(Settings.GetEncodeProfile(), _settings.EncodeProfileList[_settings.Session.PrimaryEncodeProfile]) ||
                   activeBefore.Count != activeAfter.Count ||
                   activeBefore.Where((profile, i) => !RestartRequired.Equals(profile, activeAfter[i])).Any();
        }
    }
}
