using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FFsplit.Controls;
using FFsplit.Core;
using FFsplit.Forms;
using Xunit;

namespace FFsplit.Tests
{
    public class MainFormTests
    {
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Saves settings that need no dialog at start: ffmpeg found, no update check, no exit prompt.
        /// </summary>
        internal static SettingClass SaveQuietSettings(Presentation presentation)
        {
            var settings = Settings.DefaultSettings(presentation);
            settings.Main.FfmpegLocation = "/usr/bin/ffmpeg";
            settings.Main.CheckUpdateOnStartup = false;
            settings.Main.ShowExitDialog = false;
            Settings.Current = settings;
            Settings.SaveSettings();
            return settings;
        }

        [Fact]
        public void StartShowsTheSavedCanvasesAndLayers()
        {
            var presentation = Settings.DefaultPresentation();
            presentation.CanvasList.Add(new Canvas { CanvasName = "Second", LayerList = new List<BaseLayer>(), Hotkey = new Hotkey(), WindowList = new List<Window>() });
            presentation.CanvasList[0].LayerList.Add(new LayerText { LayerName = "Title", Text = "Hello", FontName = "Arial" });
            presentation.CanvasList[0].LayerList.Add(new LayerScreen { LayerName = "Region", CaptureType = 2, RegionRight = 320, RegionBottom = 200 });
            SaveQuietSettings(presentation);

            var form = new MainForm();
            try
            {
                form.Show();
                Application.DoEvents();

                var canvases = Field<ListBoxExtended>(form, "CanvasListBox").Items.Cast<object>().Select(item => item.ToString());
                var layers = Field<ListBoxExtended>(form, "LayerListBox").Items.Cast<object>().Select(item => item.ToString());
                Assert.Equal(new[] { "Canvas 1", "Second" }, canvases);
                Assert.Equal(new[] { "Title", "Region" }, layers);
                Assert.True(Renderer.IsRunning);

                // The region layer was added with no size; the renderer gave it the region's.
                int x, y, width, height;
                FFsource.GetLayerOptions(1, out x, out y, out width, out height);
                Assert.Equal(320, width);
                Assert.Equal(200, height);
            }
            finally
            {
                form.Close();
                Application.DoEvents();
            }
        }
    }
}
