using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using FFsplit.Controls;
using FFsplit.Controls.Config;
using FFsplit.Core;
using FFsplit.Forms;
using Xunit;
using static FFsplit.Tests.MainFormTests;

namespace FFsplit.Tests
{
    public class ConfigFormTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly List<string> Messages = new List<string>();
        private static readonly string SettingsFile = Settings.WorkLocation + "settings.xml";

        private static void Call(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, Any).Invoke(owner, new[] { owner, EventArgs.Empty });
        }

        private static void Ok(ConfigForm form) { ((Button)form.AcceptButton).PerformClick(); }

        private static void ClearKey(HotkeyConfig hotkeys, int column, int row)
        {
            var grid = Field<DataGridView>(hotkeys, "HotKeyGrid");
            typeof(DataGridView).GetMethod("OnCellClick", Any).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
            Field<Button>(hotkeys, "ClearHotkeyButton").PerformClick();
        }

        private static T Panel<T>(ConfigForm form, int page) where T : Control
        {
            Field<ListBox>(form, "_panelListBox").SelectedIndex = page;
            return (T)Field<TabControl>(form, "_pages").TabPages[page].Controls[0];
        }

        // Checks attributes of the index-th such element in settings.xml: "Name=value|...".
        private static void Saved(string element, int index, string expected)
        {
            var saved = XDocument.Load(SettingsFile).Descendants(element).ElementAt(index);
            foreach (var pair in expected.Split('|').Select(p => p.Split('=')))
                Assert.Equal(pair[1], (string)saved.Attribute(pair[0]) ?? "null");
        }

        // Starts the main window on saved settings that arrange changed, runs act, closes it.
        private static void Run(Action<MainForm> act, Action<SettingClass> arrange = null, Presentation presentation = null)
        {
            var settings = SaveQuietSettings(presentation ?? Settings.DefaultPresentation());
            if (arrange != null) arrange(settings);
            Settings.SaveSettings();
            Messages.Clear();
            var main = new MainForm();
            try { main.Show(); Application.DoEvents(); act(main); }
            finally { Settings.Current.Main.ShowExitDialog = false; main.Close(); Application.DoEvents(); }
        }

        private static void Options(MainForm main, ConfigForm.StartPanel panel, params Action<ConfigForm>[] actions)
        {
            Options(() => typeof(MainForm).GetMethod("OpenOptions", Any).Invoke(main, new object[] { panel }), actions);
        }

        // Runs open, hands each options dialog that shows to the next action, and answers every
        // message box with its default button (on a timer of its own, as actions wait for them).
        private static void Options(Action open, params Action<ConfigForm>[] actions)
        {
            var queue = new Queue<Action<ConfigForm>>(actions);
            var done = new List<Form>();
            Exception failure = null;
            Timer answer = new Timer { Interval = 50 }, act = new Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is ConfigForm) && !(f is MainForm)).ToList())
                {
                    var dialog = box as DialogBox;
                    if (dialog == null) { box.Close(); continue; }
                    Messages.Add(dialog.Message);
                    box.DialogResult = box.AcceptButton.DialogResult;
                }
            };
            act.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<ConfigForm>().LastOrDefault(f => f.Visible && !done.Contains(f));
                if (form == null || queue.Count == 0) return;
                done.Add(form);
                try { queue.Dequeue()(form); }
                catch (Exception ex) { failure = ex; form.Close(); }
            };
            answer.Start();
            act.Start();
            try { open(); } finally { answer.Dispose(); act.Dispose(); }
            if (failure != null) throw failure;
        }

        [Fact]
        public void SessionPanelSavesItsValuesAndRefusesADuplicateKey()
        {
            Run(main => Options(main, ConfigForm.StartPanel.Session, form =>
            {
                var session = Panel<SessionConfig>(form, 0);
                var outputs = Field<CheckedListBox>(session, "checkedListBox1");
                for (var i = 1; i < 3; i++)
                {
                    outputs.SelectedIndex = i;
                    outputs.SetItemChecked(i, true);
                }
                Assert.False(outputs.GetItemChecked(2));
                Field<ComboBox>(session, "sessionEncoderBox").SelectedIndex = 1;
                Assert.Contains("6128 Kbps", Field<Label>(session, "totalBitrateLabel").Text);
                Field<NumericUpDown>(session, "delayBox").UpButton();
                Field<CheckBox>(session, "AutoReconnectCheckBox").Checked = true;
                Field<NumericUpDown>(session, "RetryCounter").Value = 3;
                Ok(form);
            }), settings =>
            {
                settings.EncodeProfileList.Add(Settings.DefaultEncodeProfile());
                settings.EncodeProfileList[1].VideoBitrate = "6000";
                foreach (var name in new[] { "A", "B" })
                    settings.ServiceProfileList.Add(new ServiceProfile { ProfileName = name, Service = "Twitch.tv", StreamKey = "k1" });
                settings.Session.Delay = 30;
            });

            Assert.Equal(new[] { "Identical output locations detected, deactivating last selected profile." }, Messages);
            Saved("SessionSettings", 0, "PrimaryEncodeProfile=1|Delay=31|AutoReconnect=true|Retry=3");
            Saved("Service", 1, "Active=true");
            Saved("Service", 2, "Active=null");
        }

        [Fact]
        public void OutputPanelDeletesAddsAndRetypesProfiles()
        {
            Run(main => Options(main, ConfigForm.StartPanel.Service, form =>
            {
                var output = Field<OutputConfig>(form, "_outputConfig");
                var profiles = Field<ComboBox>(output, "OutputProfileBox");
                var format = Field<ComboBox>(output, "LocalRecordFileFormatComboBox");
                profiles.SelectedIndex = 1;
                Field<Button>(output, "DeleteOutputButton").PerformClick();
                Field<Button>(output, "NewOutputButton").PerformClick();
                format.SelectedItem = "MKV";
                profiles.SelectedIndex = 0;
                Assert.Equal("FLV", format.Text);
                Field<ComboBox>(output, "OutputTypeComboBox").SelectedItem = "VaughnLive.tv";
                Ok(form);
            }), settings =>
            {
                settings.ServiceProfileList[0].FileFormat = "FLV";
                settings.ServiceProfileList.Add(Settings.DefaultOutputProfile());
            });

            Saved("Service", 0, "Service=VaughnLive.tv|Server=Vaughn Live");
            Assert.Equal("rtmp://live.vaughnlive.tv:443/live/", typeof(Settings).Assembly.GetType("FFsplit.Core.StreamService").GetMethod("BuildUrl").Invoke(null, new object[] { Settings.Current.ServiceProfileList[0] }));
            Saved("Service", 1, "ProfileName=New Output Profile|FileFormat=MKV");
        }

        [Fact]
        public void EncoderPanelNewProfileRestartsTheRendererAtItsSize()
        {
            var presentation = Settings.DefaultPresentation();
            presentation.CanvasList[0].LayerList.Add(new LayerScreen { LayerName = "Region", CaptureType = 2, RegionRight = 1280, RegionBottom = 720 });
            Run(main =>
            {
                Options(main, ConfigForm.StartPanel.Encoder, form =>
                {
                    var encoder = Field<EncoderConfig>(form, "_encoderConfig");
                    Field<Button>(encoder, "NewEncodeButton").PerformClick();
                    Assert.Equal("New Encode Profile 1", Field<ComboBox>(encoder, "EncodeProfileBox").Text);
                    var width = Field<TextBox>(encoder, "WidthBox");
                    width.Text = "640";
                    Field<TextBox>(encoder, "HeightBox").Text = "360";
                    Call(encoder, "WidthBox_Enter");
                    width.Text = "641";
                    Call(encoder, "WidthBox_Leave");
                    Assert.Equal("640", width.Text);

                    Field<ComboBox>(Panel<SessionConfig>(form, 0), "sessionEncoderBox").SelectedIndex = 1;
                    Ok(form);
                });
                int x, y, width2, height;
                FFsource.LayerFitToCanvas(0);
                FFsource.GetLayerOptions(0, out x, out y, out width2, out height);
                Assert.Equal(new[] { 640, 360 }, new[] { width2, height });
            }, null, presentation);

            Saved("Encode", 1, "Name=New Encode Profile 1|Width=640|Height=360");
        }

        [Fact]
        public void CapturePanelSavesDeviceAndBoostThatWidensTheSlider()
        {
            Run(main =>
            {
                Options(main, ConfigForm.StartPanel.Capture, form =>
                {
                    var capture = Field<CaptureConfig>(form, "_captureConfig");
                    Field<ComboBox>(capture, "playbackCaptureComboBox").SelectedItem = "Stand-in Speakers";
                    Field<TrackBar>(capture, "playbackBoostTrackBar").Value = 2;
                    Call(capture, "playbackBoostTrackBar_Scroll");
                    Ok(form);
                });
                Assert.Equal(40, Field<VolumeControl>(main, "MainVolumeControl").Maximum);
            });

            Saved("CaptureSettings", 0, "AudioInput=Stand-in Speakers|AudioBoost=2");
        }

        [Fact]
        public void HotkeyPanelClearsActionAndCanvasKeys()
        {
            var presentation = Settings.DefaultPresentation();
            presentation.CanvasList.Add(new Canvas { CanvasName = "Second", LayerList = new List<BaseLayer>(), WindowList = new List<Window>(),
                Hotkey = new Hotkey { Id = 101, Name = "Second", Key = "F9", AltKey = "F10" } });
            Run(main => Options(main, ConfigForm.StartPanel.Session, form =>
            {
                var hotkeys = Panel<HotkeyConfig>(form, 4);
                Assert.Equal("Second", Field<DataGridView>(hotkeys, "HotKeyGrid").Rows[6].Cells[0].Value);
                ClearKey(hotkeys, 1, 6);
                ClearKey(hotkeys, 2, 1);
                Ok(form);
            }), settings => settings.HotKeyList[1].AltKey = "F6", presentation);

            Saved("Hotkey", 1, "AltKey=");
            Saved("Hotkey", 7, "Key=|AltKey=F10");
        }

        [Fact]
        public void OtherPanelSavesOptionsAndResetKeepsThePresentation()
        {
            var presentation = Settings.DefaultPresentation();
            presentation.CanvasList[0].CanvasName = "Kept";
            Run(main =>
            {
                Options(main, ConfigForm.StartPanel.Other, form =>
                {
                    var other = Panel<OtherConfig>(form, 5);
                    Field<CheckBox>(other, "MinimizeToTrayCheckBox").Checked = true;
                    Field<CheckBox>(other, "ShowDeleteDialogsBox").CheckState = CheckState.Indeterminate;
                    Ok(form);
                });
                Saved("MainSettings", 0, "MinimizeToTray=true|ShowDeleteLayerDialogs=false|ShowDeleteCanvasDialogs=true");

                Options(main, ConfigForm.StartPanel.Other,
                    form => form.BeginInvoke((Action)Field<Button>(Panel<OtherConfig>(form, 5), "ResetSettingsButton").PerformClick), Ok);
            }, settings => settings.Session.Delay = 30, presentation);

            Saved("SessionSettings", 0, "Delay=0");
            Saved("MainSettings", 0, "MinimizeToTray=false");
            Saved("Canvas", 0, "CanvasName=Kept");
        }

        [Fact]
        public void CancelKeepsTheSettingsAndOkWarnsOfARestartInASession()
        {
            var presentation = Settings.DefaultPresentation();
            presentation.CanvasList[0].Hotkey = new Hotkey { Id = 100, Name = "Canvas 1", Key = "F9" };
            Run(main =>
            {
                var before = File.ReadAllText(SettingsFile);
                Func<bool, Action<ConfigForm>> changeDelay = ok => form =>
                {
                    if (!ok) ClearKey(Panel<HotkeyConfig>(form, 4), 1, 6);
                    Field<NumericUpDown>(Panel<SessionConfig>(form, 0), "delayBox").Value += 5;
                    ((Button)(ok ? form.AcceptButton : form.CancelButton)).PerformClick();
                };
                Options(main, ConfigForm.StartPanel.Session, changeDelay(false));
                Assert.Equal(before, File.ReadAllText(SettingsFile));
                Assert.Equal("F9", Renderer.Scene.Hotkey.Get(0).Key);
                Options(main, ConfigForm.StartPanel.Session, changeDelay(true));
                Assert.Empty(Messages);

                typeof(MainForm).GetField("_sessionRecording", Any).SetValue(main, true);
                Options(main, ConfigForm.StartPanel.Session, changeDelay(true));
                typeof(MainForm).GetField("_sessionRecording", Any).SetValue(main, false);
            }, null, presentation);

            Assert.Equal(new[] { "Stream restart is required before these settings will take effect!" }, Messages);
            Saved("SessionSettings", 0, "Delay=10");
        }

        [Fact]
        public void StartOpensTheSessionOrCapturePanel()
        {
            var shown = new List<int>();
            Run(main =>
            {
                Action<ConfigForm> note = form =>
                {
                    shown.Add(Field<ListBox>(form, "_panelListBox").SelectedIndex);
                    ((Button)form.CancelButton).PerformClick();
                };
                Action start = () => Field<Button>(main, "StartButton").PerformClick();
                Options(start, note);
                Settings.Current.Capture.AudioInput = "Gone Speakers";
                Options(start, note);
            });

            Assert.Equal(new[] { 0, 3 }, shown);
            Assert.StartsWith("Selected playback device (Gone Speakers) is missing", Messages[1]);
        }
    }
}
