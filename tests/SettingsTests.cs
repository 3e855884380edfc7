using System.Collections.Generic;
using System.IO;
using FFsplit.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FFsplit.Tests
{
    public class SettingsTests
    {
        private static string SettingsFile { get { return Settings.WorkLocation + "settings.xml"; } }

        [Fact]
        public void SavedSettingsLoadBackWithEveryLayerType()
        {
            var settings = Settings.DefaultSettings(null);
            var second = new Canvas { CanvasName = "Second", LayerList = new List<BaseLayer>(), Hotkey = new Hotkey(), WindowList = new List<Window>() };
            settings.PresentationList[0].CanvasList.Add(second);
            second.LayerList.Add(new LayerScreen { LayerName = "screen", CaptureType = 2, RegionRight = 640, RegionBottom = 480 });
            second.LayerList.Add(new LayerImage { LayerName = "image", FileLocation = "/tmp/a.png", ImageType = 1 });
            second.LayerList.Add(new LayerText { LayerName = "text", Text = "hello" });
            second.LayerList.Add(new LayerTextNowPlaying { LayerName = "playing", TextFormatting = "Now Playing: %np%" });
            second.LayerList.Add(new LayerDirectShow { LayerName = "camera", SourceName = "Stand-in Camera" });
            settings.Capture.MicForceMono = true;
            Settings.Current = settings;

            Settings.SaveSettings();
            Settings.Current = null;

            Assert.True(Settings.LoadSettings());
            var canvases = Settings.Current.PresentationList[0].CanvasList;
            Assert.Equal(new[] { "Canvas 1", "Second" }, canvases.ConvertAll(canvas => canvas.CanvasName));
            var layers = canvases[1].LayerList;
            Assert.IsType<LayerScreen>(layers[0]);
            Assert.Equal(640, ((LayerScreen)layers[0]).RegionRight);
            Assert.Equal("/tmp/a.png", Assert.IsType<LayerImage>(layers[1]).FileLocation);
            Assert.Equal("hello", Assert.IsType<LayerText>(layers[2]).Text);
            Assert.Equal("Now Playing: %np%", Assert.IsType<LayerTextNowPlaying>(layers[3]).TextFormatting);
            Assert.Equal("Stand-in Camera", Assert.IsType<LayerDirectShow>(layers[4]).SourceName);
            Assert.True(Settings.Current.Capture.MicForceMono);
        }

        [Fact]
        public void MissingOrBrokenSettingsFileDoesNotLoad()
        {
            Directory.CreateDirectory(Settings.WorkLocation);
            File.Delete(SettingsFile);
            Assert.False(Settings.LoadSettings());

            File.WriteAllText(SettingsFile, "<Settings><MainSettings");
            Assert.False(Settings.LoadSettings());
            File.Delete(SettingsFile);
        }

        [Fact]
        public void LoadedSettingsAreCompletedWithDefaults()
        {
            Directory.CreateDirectory(Settings.WorkLocation);
            File.WriteAllText(SettingsFile, "<Settings><SessionSettings PrimaryEncodeProfile=\"7\" /></Settings>");

            Assert.True(Settings.LoadSettings());
            Assert.Equal(0, Settings.Current.Session.PrimaryEncodeProfile);
            Assert.Equal("1280", Settings.GetEncodeProfile().Width);
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, Settings.Current.HotKeyList.ConvertAll(hotkey => hotkey.Id));
            File.Delete(SettingsFile);
        }
    }
}
