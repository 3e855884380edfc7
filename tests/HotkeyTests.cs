using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;
using Xunit;

namespace FFsplit.Tests
{
    public class HotkeyTests
    {
        /// <summary>
        /// Raises InputListener's key-down event as its listener loop does for a polled key.
        /// </summary>
        private static void Press(Keys key, bool control = false)
        {
            var handlers = (EventHandler<EventArgs>)typeof(InputListener).GetField("HotkeyDownEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            handlers(new KeyState((int)key, false, control, false, false), EventArgs.Empty);
        }

        [Fact]
        public void HotkeyPressReachesHotKeyDownWithItsId()
        {
            var presentation = Settings.DefaultPresentation();
            presentation.CanvasList.Add(new Canvas { CanvasName = "Second", LayerList = new List<BaseLayer>(), Hotkey = new Hotkey { Key = "F2" }, WindowList = new List<Window>() });
            var settings = MainFormTests.SaveQuietSettings(presentation);
            settings.HotKeyList[2].Key = "F7";
            settings.HotKeyList[2].AltKey = "F9";
            settings.HotKeyList[3].Key = "F8";
            settings.HotKeyList[3].ModKey = "LControlKey";
            Settings.SaveSettings();
            // Main windows of earlier tests are still subscribed to the static listener.
            typeof(InputListener).GetField("HotkeyDownEvent", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

            var form = new MainForm();
            try
            {
                form.Show();
                Application.DoEvents();

                Press(Keys.F7);
                Assert.True(Settings.Current.Capture.AudioMute);
                Press(Keys.F9);
                Assert.False(Settings.Current.Capture.AudioMute);

                // Id 3 needs its modifier.
                Press(Keys.F8);
                Assert.False(Settings.Current.Capture.MicMute);
                Press(Keys.F8, true);
                Assert.True(Settings.Current.Capture.MicMute);

                // A canvas hotkey does nothing while the layer dialog is open.
                typeof(MainForm).GetMethod("NewLayer", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Press(Keys.F2);
                Assert.Equal(0, Renderer.Scene.SelectedEditIndex);
                MainFormTests.Field<Control>(form, "_layerControl").Dispose();
                Press(Keys.F2);
                Assert.Equal(1, Renderer.Scene.SelectedEditIndex);

                // The hotkey panel lists the scene hotkey (of the second canvas only) after the six.
                using (var config = new ConfigForm(ConfigForm.StartPanel.Session))
                {
                    MainFormTests.Field<ListBox>(config, "_panelListBox").SelectedIndex = 4;
                    var grid = MainFormTests.Field<DataGridView>(MainFormTests.Field<Control>(config, "_hotkeyConfig"), "HotKeyGrid");
                    Assert.Equal(7, grid.Rows.Count);
                    Assert.Equal("F2", grid.Rows[6].Cells[1].Value);
                }
            }
            finally
            {
                form.Close();
                Application.DoEvents();
            }
        }

        [Fact]
        public void SwitcherSelectsTheBoundCanvasElseTheNoActiveWindowCanvas()
        {
            var presentation = Settings.DefaultPresentation();
            presentation.CanvasList[0].LayerList.Add(new LayerText { LayerName = "Title", Text = "Hello", FontName = "Arial" });
            presentation.CanvasList[0].WindowList.Add(new Window { ProcessName = "NONE", Name = "No active window" });
            // No window of this process has a pid on it, so the stand-in reports this process
            // as the foreground one.
            var bound = new Window { ProcessName = Process.GetCurrentProcess().ProcessName };
            presentation.CanvasList.Add(new Canvas { CanvasName = "Bound", LayerList = new List<BaseLayer>(), Hotkey = new Hotkey(), WindowList = new List<Window> { bound } });
            MainFormTests.SaveQuietSettings(presentation);

            var form = new MainForm();
            try
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal(0, Renderer.Scene.SelectedEditIndex);

                // Enabling from off switches at once.
                Renderer.Switcher = true;
                Assert.Equal(1, Renderer.Scene.SelectedEditIndex);

                Renderer.Switcher = false;
                Renderer.Scene.SceneList[1].WindowList[0].ProcessName = "not-running";
                Renderer.Scene.SelectEdit(0);
                Renderer.Layer.Select(0);
                Renderer.Switcher = true;
                Assert.Equal(0, Renderer.Scene.SelectedEditIndex);
                // The canvas was already selected, so its layer selection stays.
                Assert.Equal(0, Renderer.Layer.SelectedIndex);
            }
            finally
            {
                Renderer.Switcher = false;
                form.Close();
                Application.DoEvents();
            }
        }
    }
}
