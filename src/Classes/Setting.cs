/*
 * Holds the application's settings as an XML-serializable object tree. The root `SettingClass`
 * holds general, capture and session sections, service and encode profile lists, hotkeys and
 * presentations; each presentation holds canvases, and each canvas holds a polymorphic list of
 * layers. A layer stores its position and size as fractions and converts them to pixels on every
 * access, using the width and height of the profile returned by `Settings.GetEncodeProfile()`.
 * Each layer subclass passes its fields to a matching `FFsource.AddLayer*` call from `Render` and
 * to an `EditLayer*` call from `Edit`. The `RestartRequired` attribute marks properties, and two
 * objects compare equal when all their marked properties match.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace FFsplit.Classes
{
    /// <summary>
    /// Root of the settings document, serialized as a `&lt;Settings&gt;` element. Sections become
    /// child elements, and each list is written inside a named wrapper element, for example
    /// `&lt;Services&gt;&lt;Service .../&gt;&lt;/Services&gt;`.
    /// </summary>
    [Serializable]
    [XmlRoot("Settings")]
    public class SettingClass
    {
        [XmlElement("MainSettings")]
        public MainSettings Main { get; set; }
        [XmlElement("CaptureSettings")]
        public CaptureSettings Capture { get; set; }
		[XmlElement("SessionSettings")]
        public SessionSettings Session { get; set; }

        [XmlArray("Services"), XmlArrayItem("Service", typeof(ServiceProfile))]
        public List<ServiceProfile> ServiceProfileList { get; set; }

        [XmlArray("Encodes"), XmlArrayItem("Encode", typeof(EncodeProfile))]
        public List<EncodeProfile> EncodeProfileList { get; set; }

        [XmlArray("Hotkeys"), XmlArrayItem("Hotkey", typeof(Hotkey))]
        public List<Hotkey> HotKeyList { get; set; }

        [XmlArray("Presentations"), XmlArrayItem("Presentation", typeof(Presentation))]
        public List<Presentation> PresentationList { get; set; }

        /// <summary>
        /// Written as an attribute on the root `&lt;Settings&gt;` element rather than as a child
        /// element.
        /// </summary>
        [XmlAttribute("SettingsVersion")]
        public string SettingsVersion { get; set; }
    }

    /// <summary>
    /// A named group of canvases with preview and snapping options. `EditorCanvas` and
    /// `OutputCanvas` are stored as plain strings; nothing in this class ties them to entries in
    /// `CanvasList`.
    /// </summary>
    [Serializable]
    public class Presentation
    {
        [XmlAttribute("PresentationName")]
        public string PresentationName { get; set; }
        [XmlAttribute("EditorCanvas")]
        public string EditorCanvas { get; set; }
        [XmlAttribute("OutputCanvas")]
        public string OutputCanvas { get; set; }
        [XmlAttribute("EnablePreview")]
        public bool EnablePreview { get; set; }
        [XmlAttribute("EnablePreviewOverstretching")]
        public bool EnablePreviewOverstretching { get; set; }
        [XmlAttribute("EnableSnapping")]
        public bool EnableSnapping { get; set; }
        /// <summary>
        /// `XmlElement` on a list writes each `&lt;Canvas&gt;` directly under
        /// `&lt;Presentation&gt;`, with no wrapper element around them.
        /// </summary>
        [XmlElement("Canvas", typeof(Canvas))]
        public List<Canvas> CanvasList { get; set; }
    }

    [Serializable]
    public class Canvas
    {
        [XmlAttribute("CanvasName")]
        public string CanvasName { get; set; }
        /// <summary>
        /// Each `XmlArrayItem` pairs an element name with a concrete layer type, so the serializer
        /// writes each subclass under its own name and recreates the right type on load. A new
        /// layer subclass must be listed here too, or `XmlSerializer` throws
        /// `InvalidOperationException` when it meets that type in the list.
        /// </summary>
        [XmlArray("LayerList"), XmlArrayItem("Layer", typeof(BaseLayer)), XmlArrayItem("LayerDirectShow", typeof(LayerDirectShow)), XmlArrayItem("LayerImage", typeof(LayerImage)), XmlArrayItem("LayerText", typeof(LayerText)), XmlArrayItem("LayerTextNowPlaying", typeof(LayerTextNowPlaying)), XmlArrayItem("LayerScreen", typeof(LayerScreen))]
        public List<BaseLayer> LayerList { get; set; }
        [XmlElement("Hotkey")]
        public Hotkey Hotkey { get; set; }
        [XmlArray("WindowList"), XmlArrayItem("Window", typeof(global::FFsplit.Objects.Window))]
        public List<global::FFsplit.Objects.Window> WindowList { get; set; }
    }

    /// <summary>
    /// Shared base of all layers. Geometry is kept as fractions (`LayerX`, `LayerY`, `LayerW`,
    /// `LayerH`), so the same saved layout fits any output resolution. The integer `X`, `Y`,
    /// `Width` and `Height` views are computed, never stored.
    /// </summary>
    [Serializable]
    public class BaseLayer : ICloneable
    {
        /// <summary>
        /// `XmlSerializer` calls this parameterless constructor before it applies attributes, so a
        /// layer whose XML lacks `Visible` or `Alpha` loads as visible with full opacity.
        /// </summary>
        public BaseLayer()
        {
            Visible = true;
            Locked = false;
            Alpha = 1f;
        }
        [XmlAttribute("LayerName")]
        public string LayerName { get; set; }

        [XmlAttribute("Visible")]
        public bool Visible { get; set; }

        [XmlAttribute("Locked")]
        public bool Locked { get; set; }

        [XmlAttribute("Alpha")]
        public float Alpha { get; set; }

        /// <summary>
        /// Pixel view of `LayerX`, not serialized. The encode profile's `Width` string is parsed on
        /// every get and set, so a profile with non-numeric width text throws `FormatException`
        /// here. Example: `LayerX` 0.25 at width "1280" gives 320, and setting 320 stores 320/1280
        /// = 0.25 again.
        /// </summary>
        [XmlIgnore]
        public int X
        {
            get
            {
                // The profile is looked up on each access, so changing the encode resolution
                // rescales every layer without touching the stored fractions.
                int w = Convert.ToInt32(Settings.GetEncodeProfile().Width);
                // `Math.Round` uses banker's rounding by default: 2.5 gives 2 and 3.5 gives 4, so
                // a pixel value can differ by one from rounding half up.
                return (Int32)Math.Round(LayerX * w);
            }
            set
            {
                int w = Convert.ToInt32(Settings.GetEncodeProfile().Width);
                LayerX = (float)value / (float)w;
            }
        }

        /// <summary>
        /// Same scheme as `X`, but against the encode height. Example: `LayerY` 0.5 at height "720"
        /// gives 360.
        /// </summary>
        [XmlIgnore]
        public int Y
        {
            get
            {
                int h = Convert.ToInt32(Settings.GetEncodeProfile().Height);
                return (Int32)Math.Round(LayerY * h);
            }
            set
            {
                int h = Convert.ToInt32(Settings.GetEncodeProfile().Height);
                LayerY = (float)value / (float)h;
            }
        }

        /// <summary>
        /// Layer width as a fraction of the encode width. Example: `LayerW` 0.5 at width "1280"
        /// gives 640.
        /// </summary>
        [XmlIgnore]
        public int Width
        {
            get
            {
                int w = Convert.ToInt32(Settings.GetEncodeProfile().Width);
                return (Int32)Math.Round(LayerW * w);
            }
            set
            {
                int w = Convert.ToInt32(Settings.GetEncodeProfile().Width);
                LayerW = (float)value / (float)w;
            }
        }

        /// <summary>
        /// `LayerH` is a ratio to this layer's own pixel `Width`, not to the encode height.
        /// Example: `Width` 640 with `LayerH` 0.5625 gives 360. Because the setter divides by the
        /// current `Width`, set `Width` before `Height`; changing `Width` later rescales `Height`
        /// with it.
        /// </summary>
        [XmlIgnore]
        public int Height
        {
            get
            {
                return (Int32)Math.Round(LayerH * Width);
            }
            set
            {
                LayerH = (float)value / (float)Width;
            }
        }

        [XmlAttribute("LayerX")]
        public float LayerX { get; set; }

        [XmlAttribute("LayerY")]
        public float LayerY { get; set; }

        [XmlAttribute("LayerW")]
        public float LayerW { get; set; }

        [XmlAttribute("LayerH")]
        public float LayerH { get; set; }

        /// <summary>
        /// Stored and serialized, but none of the pixel conversions above read it.
        /// </summary>
        [XmlAttribute("LayerAspectRatio")]
        public float LayerAspectRatio { get; set; }

        /// <summary>
        /// `MemberwiseClone` copies the full runtime type, so subclass fields are copied as well.
        /// The copy is shallow: reference-typed properties point to the same objects as the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// The base implementations do nothing and return 0. Subclasses override `Render` to create
        /// the native layer at `index`, and `Edit` to update one that already exists, returning
        /// whatever `FFsource` returns.
        /// </summary>
        public virtual int Render(int index)
        {
            return 0;
        }

        public virtual int Edit(int index)
        {
            return 0;
        }
    }

    /// <summary>
    /// Image layer whose source is either a path used as given or a file fetched by
    /// `RemoteFileFetcher`, depending on `ImageType`.
    /// </summary>
    [Serializable]
    public class LayerImage : BaseLayer
    {
        public const string LayerDisplayName = "Image";
        
        /// <summary>
        /// The code tests the values 1 and 2. Any value other than 1, including 0, sets the last
        /// argument to the `FFsource` calls to true.
        /// </summary>
        [XmlAttribute("ImageType")]
        public int ImageType { get; set; }
        
        [XmlAttribute("FileLocation")]
        public string FileLocation { get; set; }
        
        /// <summary>
        /// Not serialized and has no public getter; it only holds the most recent result of
        /// `RemoteFileLoad`.
        /// </summary>
        [XmlIgnore]
        public string RemoteFileLocation { private get; set; }
        
        [XmlAttribute("ReloadInterval")]
        public int ReloadInterval { get; set; }
        
        [XmlAttribute("IgnoreAlpha")]
        public bool IgnoreAlpha { get; set; }

        public override int Render(int index)
        {
            // `fx` starts as `FileLocation`; only `ImageType` 2 replaces it with a fetched
            // location.
            string fx = FileLocation;

            if (ImageType == 1)
            {
                if (!string.IsNullOrEmpty(FileLocation))
                {
                    fx = FileLocation;
                }
            }

            if (ImageType == 2)
            {
                // Runs on every `Render` and `Edit`, passing the stored location and reload
                // interval; its return value becomes the path handed to the native call.
                RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, ReloadInterval);
                fx = RemoteFileLocation;
            }

            // Pixel geometry is computed at this moment from the current encode profile, along
            // with the resolved path and the flag derived from `ImageType`.
            return FFsource.AddLayerImage(
                index,
                X,
                Y,
                Width,
                Height,
                fx,
                IgnoreAlpha,
                ReloadInterval,
                ImageType != 1); //check for url flag
        }

        /// <summary>
        /// Resolves the source exactly as `Render` does, but `EditLayerImage` receives no position
        /// or size, so geometry changes do not reach the native layer through this call.
        /// </summary>
        public override int Edit(int index)
        {
            string fx = FileLocation;

            if (ImageType == 1)
            {
                if (!string.IsNullOrEmpty(FileLocation))
                {
                    fx = FileLocation;
                }
            }

            if (ImageType == 2)
            {
                RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, ReloadInterval);
                fx = RemoteFileLocation;
            }

            return FFsource.EditLayerImage(
                index,
                fx,
                IgnoreAlpha,
                ReloadInterval,
                ImageType != 1); //check for url flag
        }
    }

    /// <summary>
    /// Screen capture layer described by a capture type, a region rectangle and a target window
    /// identified by name and process name.
    /// </summary>
    [Serializable]
    public class LayerScreen : BaseLayer
    {
        public const string LayerDisplayName = "Screen";
        
        [XmlAttribute("CaptureType")]
        public int CaptureType { get; set; }
        
        [XmlAttribute("RegionLeft")]
        public int RegionLeft { get; set; }
        
        [XmlAttribute("RegionTop")]
        public int RegionTop { get; set; }
        
        [XmlAttribute("RegionRight")]
        public int RegionRight { get; set; }
        
        [XmlAttribute("RegionBottom")]
        public int RegionBottom { get; set; }
        
        [XmlAttribute("WindowName")]
        public string WindowName { get; set; }
        
        [XmlAttribute("WindowProcessName")]
        public string WindowProcessName { get; set; }
        
        [XmlAttribute("WindowClientArea")]
        public bool WindowClientArea { get; set; }
        
        [XmlAttribute("WindowAsRegion")]
        public bool WindowAsRegion { get; set; }
        
        [XmlAttribute("CaptureCursor")]
        public bool CaptureCursor { get; set; }
        
        [XmlAttribute("CaptureLayered")]
        public bool CaptureLayered { get; set; }

        /// <summary>
        /// The constant -1 after `CaptureType` is passed the same way by `Edit`. The four trailing
        /// booleans go in the order cursor, client area, layered, as-region, which differs from the
        /// order the properties are declared in.
        /// </summary>
        public override int Render(int index)
        {
            return FFsource.AddLayerScreen(
                index,
                X,
                Y,
                Width,
                Height,
                CaptureType,
                -1,
                RegionLeft,
                RegionTop,
                RegionRight,
                RegionBottom,
                WindowName,
                WindowProcessName,
                CaptureCursor,
                WindowClientArea,
                CaptureLayered,
                WindowAsRegion);
        }

        /// <summary>
        /// Same arguments as `Render` without the geometry.
        /// </summary>
        public override int Edit(int index)
        {
            return FFsource.EditLayerScreen(
                index,
                CaptureType,
                -1,
                RegionLeft,
                RegionTop,
                RegionRight,
                RegionBottom,
                WindowName,
                WindowProcessName,
                CaptureCursor,
                WindowClientArea,
                CaptureLayered,
                WindowAsRegion);
        }
    }

    /// <summary>
    /// Video capture device layer that records the device name together with the requested size,
    /// frame rate, pixel format, pins and flips.
    /// </summary>
    [Serializable]
    public class LayerDirectShow : BaseLayer
    {
        public const string LayerDisplayName = "Video Capture Device";
        
        [XmlAttribute("SourceName")]
        public string SourceName { get; set; }

        [XmlAttribute("SourceWidth")]
        public int SourceWidth { get; set; }

        [XmlAttribute("SourceHeight")]
        public int SourceHeight { get; set; }

        /// <summary>
        /// Kept as `decimal` in XML and narrowed through `double` to `float` for the native call,
        /// so a value such as 29.97 reaches `FFsource` only approximately.
        /// </summary>
        [XmlAttribute("SourceFramerate")]
        public decimal SourceFramerate { get; set; }
        
        [XmlAttribute("SourcePixelFormat")]
        public string SourcePixelFormat { get; set; }

        [XmlAttribute("SourceInputPin")]
        public int SourceInputPin { get; set; }

        [XmlAttribute("SourceOutputPin")]
        public int SourceOutputPin { get; set; }

        [XmlAttribute("SourceFlipHorizontal")]
        public bool SourceFlipHorizontal { get; set; }

        [XmlAttribute("SourceFlipVertical")]
        public bool SourceFlipVertical { get; set; }

        /// <summary>
        /// `SourceInputPin` and `SourceOutputPin` are saved but not passed here or in `Edit`.
        /// </summary>
        public override int Render(int index)
        {
            return FFsource.AddLayerDirectShow(
                index,
                X,
                Y,
                Width,
                Height,
                SourceName,
                SourceWidth,
                SourceHeight,
                (float)Convert.ToDouble(SourceFramerate),
                SourcePixelFormat,
                SourceFlipHorizontal,
                SourceFlipVertical);
        }

        public override int Edit(int index)
        {
            return FFsource.EditLayerDirectShow(
                index,
                SourceName,
                SourceWidth,
                SourceHeight,
                (float)Convert.ToDouble(SourceFramerate),
                SourcePixelFormat,
                SourceFlipHorizontal,
                SourceFlipVertical);
        }
    }

    /// <summary>
    /// Text layer whose content is literal text, a file path or a fetched remote file, depending on
    /// `TextType`, with optional scrolling.
    /// </summary>
    [Serializable]
    public class LayerText : BaseLayer
    {
        public const string LayerDisplayName = "Text";
        
        [XmlAttribute("FontName")]
        public string FontName { get; set; }

        [XmlAttribute("TextType")]
        public int TextType { get; set; }

        [XmlAttribute("FontColor")]
        public int FontColor { get; set; }

        [XmlAttribute("OutlineColor")]
        public int OutlineColor { get; set; }

        [XmlAttribute("OutlineSize")]
        public double OutlineSize { get; set; }

        [XmlAttribute("ScrollBackAndForth")]
        public bool ScrollBackAndForth { get; set; }

        [XmlAttribute("FontBold")]
        public bool FontBold { get; set; }

        [XmlAttribute("FontItalic")]
        public bool FontItalic { get; set; }

        [XmlAttribute("ScrollHoldTime")]
        public int ScrollHoldTime { get; set; }
        
        [XmlAttribute("Text")]
        public string Text { get; set; }
        
        [XmlAttribute("ScrollSpeedX")]
        public double ScrollSpeedX { get; set; }
        
        [XmlAttribute("ScrollSpeedY")]
        public double ScrollSpeedY { get; set; }
        
        /// <summary>
        /// The property is `Wrap` but its XML attribute is named "Warp"; renaming the attribute
        /// would stop existing settings files from loading this value.
        /// </summary>
        [XmlAttribute("Warp")]
        public bool Wrap { get; set; }
        
        [XmlAttribute("CropW")]
        public int CropW { get; set; }

        [XmlAttribute("CropH")]
        public int CropH { get; set; }
        
        [XmlAttribute("FileLocation")]
        public string FileLocation { get; set; }

        [XmlIgnore]
        public string RemoteFileLocation { private get; set; }

        [XmlAttribute("ReloadInterval")]
        public int ReloadInterval { get; set; }

        public override int Render(int index)
        {

            // rebuild flags
            int scrollFlags = 0;
            // Worked example: back-and-forth on, `ScrollSpeedX` 1.5 and `ScrollSpeedY` -2 give
            // flags 4+1+2 = 7 and speed -2. If both speeds are 0, the flags are 0 or 4 and the
            // speed sent is 0.
            double scrollSpd = ScrollSpeedX;

            if (ScrollBackAndForth)
				scrollFlags += 4;

            // 1 = horizontal
            if (ScrollSpeedX != 0)
                scrollFlags += 1;

            // 2 = vertical - overrides 1
            if (ScrollSpeedY != 0)
            {
                scrollFlags += 2;
                scrollSpd = ScrollSpeedY;
            }

            // By default the literal `Text` is sent, with -1 as the refresh delay.
            string textToRender = Text;
            int refreshFileDelay = -1;

            // With `TextType` 1 and a non-empty `FileLocation`, the path is sent in place of the
            // text along with `ReloadInterval`. An empty path falls back to the literal text.
            if (TextType == 1)
            {
                if (!string.IsNullOrEmpty(FileLocation))
                {
                    textToRender = FileLocation;
                    refreshFileDelay = ReloadInterval;
                }
            }
            
            if (TextType == 2)
            {
                // `TextType` 2 always fetches, even when `FileLocation` is empty, and sends the
                // fetched location together with `ReloadInterval`.
                RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, ReloadInterval);
                textToRender = RemoteFileLocation;                
                refreshFileDelay = ReloadInterval;
            }

            // The casts from `int` to `UInt32` keep the bit pattern in C#'s default unchecked
            // context, so a colour stored as -1 arrives as 0xFFFFFFFF.
            return FFsource.AddLayerText(
                index,
                X,
                Y,
                Width,
                Height,
                scrollFlags,
                (float)scrollSpd,
                ScrollHoldTime,
                textToRender,
                FontName,
                (UInt32)FontColor,
                (float)OutlineSize,
                (UInt32)OutlineColor,
                FontBold,
                FontItalic,
                Wrap,
                CropW,
                CropH,
                refreshFileDelay);
        }

        /// <summary>
        /// Builds the same scroll flags and text source as `Render` and sends them without position
        /// or size.
        /// </summary>
        public override int Edit(int index)
        {
            // rebuild flags
            int scrollFlags = 0;
            double scrollSpd = ScrollSpeedX;

            if (ScrollBackAndForth)
				scrollFlags += 4;

            // 1 = horizontal
            if (ScrollSpeedX != 0)
                scrollFlags += 1;

            // 2 = vertical - overrides 1
            if (ScrollSpeedY != 0)
            {
                scrollFlags += 2;
                scrollSpd = ScrollSpeedY;
            }

			string textToRender = Text;
			int refreshFileDelay = -1;

            if (TextType == 1)
            {
                if (!string.IsNullOrEmpty(FileLocation))
                {
                    textToRender = FileLocation;
                    refreshFileDelay = ReloadInterval;
                }
            }

            if (TextType == 2)
            {
                RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, ReloadInterval);
                textToRender = RemoteFileLocation;
                refreshFileDelay = ReloadInterval;
            }

			return FFsource.EditLayerText(
				index,
				scrollFlags,
				(float)scrollSpd,
				ScrollHoldTime,
				textToRender,
				FontName,
				(UInt32)FontColor,
				(float)OutlineSize,
				(UInt32)OutlineColor,
				FontBold,
				FontItalic,
				Wrap,
				CropW,
				CropH,
				refreshFileDelay);
        }
    }
    /// <summary>
    /// Text layer whose content comes from the media player chosen by the `MediaPlayer` number. It
    /// uses the same scroll flag scheme as `LayerText`.
    /// </summary>
    [Serializable]
    public class LayerTextNowPlaying : BaseLayer
    {

        public const string LayerDisplayName = "Text - Now Playing";

        [XmlAttribute("FontName")]
        public string FontName { get; set; }

        /// <summary>
        /// Saved in XML but not passed to either `FFsource` call below.
        /// </summary>
        [XmlAttribute("FontSize")]
        public int FontSize { get; set; }

        [XmlAttribute("FontColor")]
        public int FontColor { get; set; }

        [XmlAttribute("OutlineColor")]
        public int OutlineColor { get; set; }

        [XmlAttribute("OutlineSize")]
        public double OutlineSize { get; set; }

        [XmlAttribute("ScrollBackAndForth")]
        public bool ScrollBackAndForth { get; set; }

        [XmlAttribute("FontBold")]
        public bool FontBold { get; set; }

        [XmlAttribute("FontItalic")]
        public bool FontItalic { get; set; }

        [XmlAttribute("ScrollHoldTime")]
        public int ScrollHoldTime { get; set; }

        [XmlAttribute("MediaPlayer")]
        public int MediaPlayer { get; set; }

        [XmlAttribute("ScrollSpeedX")]
        public double ScrollSpeedX { get; set; }

        [XmlAttribute("ScrollSpeedY")]
        public double ScrollSpeedY { get; set; }

        /// <summary>
        /// Serialized as "Warp", the same attribute name `LayerText` uses for its `Wrap` property.
        /// </summary>
        [XmlAttribute("Warp")]
        public bool Wrap { get; set; }

        [XmlAttribute("CropW")]
        public int CropW { get; set; }

        [XmlAttribute("CropH")]
        public int CropH { get; set; }

        [XmlAttribute("UseTextFormatting")]
        public bool UseTextFormatting { get; set; }

        [XmlAttribute("TextFormatting")]
        public string TextFormatting { get; set; }

        public override int Render(int index)
        {
            // rebuild flags
            int scrollFlags = 0;
            double scrollSpd = ScrollSpeedX;

            if (ScrollBackAndForth)
                scrollFlags += 4;

            // 1 = horizontal
            if (ScrollSpeedX != 0)
                scrollFlags += 1;

            // 2 = vertical - overrides 1
            if (ScrollSpeedY != 0)
            {
                scrollFlags += 2;
                scrollSpd = ScrollSpeedY;
            }

            // `TextFormatting` is sent only when `UseTextFormatting` is set; otherwise an empty
            // string goes instead, while the stored format text is kept in the settings.
            return FFsource.AddLayerTextNowPlaying(
                index,
                X,
                Y,
                Width,
                Height,
                scrollFlags,
                (float)scrollSpd,
                ScrollHoldTime,
                MediaPlayer,
                FontName,
                (UInt32)FontColor,
                (float)OutlineSize,
                (UInt32)OutlineColor,
                FontBold,
                FontItalic,
                Wrap,
                CropW,
                CropH,
                UseTextFormatting ? TextFormatting : "");
        }

        /// <summary>
        /// Same flags and arguments as `Render` without the geometry.
        /// </summary>
        public override int Edit(int index)
        {
            // rebuild flags
            int scrollFlags = 0;
            double scrollSpd = ScrollSpeedX;

            if (ScrollBackAndForth)
                scrollFlags += 4;

            // 1 = horizontal
            if (ScrollSpeedX != 0)
                scrollFlags += 1;

            // 2 = vertical - overrides 1
            if (ScrollSpeedY != 0)
            {
                scrollFlags += 2;
                scrollSpd = ScrollSpeedY;
            }

            return FFsource.EditLayerTextNowPlaying(
                index,
                scrollFlags,
                (float)scrollSpd,
                ScrollHoldTime,
                MediaPlayer,
                FontName,
                (UInt32)FontColor,
                (float)OutlineSize,
                (UInt32)OutlineColor,
                FontBold,
                FontItalic,
                Wrap,
                CropW,
                CropH,
                UseTextFormatting ? TextFormatting : "");
        }
    }
    /// <summary>
    /// Marks the properties whose values decide equality here; going by the name, a change to one
    /// of them would call for a restart. Its static `Equals` compares only marked public
    /// properties, so two `EncodeProfile` objects that differ only in `Name` are equal, while
    /// `Width` "1280" versus "1920" makes them unequal. Both arguments must be non-null, because
    /// `GetType` is called on each.
    /// </summary>
    public class RestartRequired : Attribute
    {
        public static bool Equals(object obj1, object obj2)
        {
            // Objects of different runtime types are never equal, even when they share the marked
            // properties.
            if (obj1.GetType() != obj2.GetType())
            {
                return false;
            }

            // The attribute is looked up with inherit set to true, so marked properties declared
            // on a base class count as well. Unmarked properties are ignored entirely.
            foreach (var prop in obj1.GetType().GetProperties().Where(prop => prop.GetCustomAttributes(typeof(RestartRequired), true).Any()))
            {
                object value1 = prop.GetValue(obj1);
                object value2 = prop.GetValue(obj2);
                // Values arrive boxed, so `Equals` compares by content for strings and value
                // types. Two nulls pass, and a null on either side alone fails, through this check
                // or the next one.
                if (value1 != null && !value1.Equals(value2))
                {
                    return false;
                }
                if (value1 == null && value2 != null)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Wraps `RestartRequired.Equals` as an `IEqualityComparer&lt;object&gt;` and handles nulls
    /// itself: two nulls are equal, and one null is unequal to anything.
    /// </summary>
    public class RestartRequiredEqualityComparer : IEqualityComparer<object>
    {
        public new bool Equals(object obj1, object obj2)
        {
            if (obj1 == null && obj2 == null)
            {
                return true;
            }
            if (obj1 == null || obj2 == null)
            {
                return false;
            }
            return RestartRequired.Equals(obj1, obj2);
        }

        /// <summary>
        /// Every object hashes to 0, which keeps hashing consistent with an `Equals` that ignores
        /// unmarked properties. In hash-based containers, however, all entries share one bucket and
        /// every lookup compares against each entry.
        /// </summary>
        public int GetHashCode(object obj)
        {
            return 0;
        }
    }
    /// <summary>
    /// General application options. Only the recording folder, naming, file format and ffmpeg
    /// location properties carry `RestartRequired`; the dialog, tray, update and switcher options
    /// do not.
    /// </summary>
    [Serializable]
    public class MainSettings
    {
        [XmlAttribute("Aero")]
        public bool AeroOn { get; set; }
        [XmlAttribute("CheckUpdateOnStartup")]
        public bool CheckUpdateOnStartup { get; set; }
        [XmlAttribute("CheckForBetaUpdate")]
        public bool CheckForBetaUpdate { get; set; }
        [XmlAttribute("ShowExitDialog")]
        public bool ShowExitDialog { get; set; }
        [XmlAttribute("ShowDeleteDialogs")]
        public bool ShowDeleteDialogs { get; set; }
        [XmlAttribute("ShowHardwareSupportWarningDialog")]
        public bool ShowHardwareSupportWarningDialog { get; set; }
        [XmlAttribute("MinimizeToTray")]
        public bool MinimizeToTray { get; set; }
        [XmlAttribute("LocalRecordingFolder"), RestartRequired]
        public string LocalRecordingFolder { get; set; }
        [XmlAttribute("RecordByDate"), RestartRequired]
        public bool RecordByDate { get; set; }
        [XmlAttribute("RecordDateFormat"), RestartRequired]
        public string RecordDateFormat { get; set; }
        [XmlAttribute("RecordByProfile"), RestartRequired]
        public bool RecordByProfile { get; set; }
        [XmlAttribute("RecordProfileName"), RestartRequired]
        public string RecordProfileName { get; set; }
        [XmlAttribute("FileFormat"), RestartRequired]
        public string FileFormat { get; set; }
        [XmlAttribute("ffmpegLocation"), RestartRequired]
        public string FfmpegLocation { get; set; }
        [XmlAttribute("ShowTwitchCompliancyDialogs")]
        public bool ShowTwitchCompliancyDialogs { get; set; }
        [XmlAttribute("SwitcherEnabled")]
        public bool SwitcherEnabled { get; set; }
        [XmlAttribute("SwitcherUpdateInterval")]
        public int SwitcherUpdateInterval { get; set; }
    }

    /// <summary>
    /// One streaming destination. `Service`, `Server`, `StreamKey`, `UserName` and `Password` are
    /// marked, so editing only `ProfileName`, `Verified`, `OutputType`, `Active` or `TwitchCode`
    /// leaves two profiles comparing equal.
    /// </summary>
    [Serializable]
    public class ServiceProfile
    {
        [XmlAttribute("ProfileName")]
        public string ProfileName { get; set; }
        [XmlAttribute("Service"), RestartRequired]
        public string Service { get; set; }
        [XmlAttribute("Server"), RestartRequired]
        public string Server { get; set; }
        [XmlAttribute("StreamKey"), RestartRequired]
        public string StreamKey { get; set; }
        [XmlAttribute("Verified")]
        public bool Verified { get; set; }
        [XmlAttribute("UserName"), RestartRequired]
        public string UserName { get; set; }
        [XmlAttribute("Password"), RestartRequired]
        public string Password { get; set; }
        [XmlAttribute("OutputType")]
        public int OutputType { get; set; }
        [XmlAttribute("Active")]
        public bool Active { get; set; }
        [XmlAttribute("TwitchCode")]
        public string TwitchCode { get; set; }
    }

    /// <summary>
    /// Encoding parameters, all stored as text. `Width` and `Height` are parsed with
    /// `Convert.ToInt32` by every layer coordinate access, so they must hold integer text. `Name`
    /// is the only unmarked property.
    /// </summary>
    [Serializable]
    public class EncodeProfile
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("BitrateMode"), RestartRequired]
        public string BitrateMode { get; set; }
        [XmlAttribute("Width"), RestartRequired]
        public string Width { get; set; }
        [XmlAttribute("Height"), RestartRequired]
        public string Height { get; set; }
        [XmlAttribute("VideoBitrate"), RestartRequired]
        public string VideoBitrate { get; set; }
        [XmlAttribute("Framerate"), RestartRequired]
        public string Framerate { get; set; }
        [XmlAttribute("Quality"), RestartRequired]
        public string Quality { get; set; }
        [XmlAttribute("AudioFormat"), RestartRequired]
        public string AudioFormat { get; set; }
        [XmlAttribute("AudioBitrate"), RestartRequired]
        public string AudioBitrate{ get; set; }
        [XmlAttribute("Channels"), RestartRequired]
        public string Channels { get; set; }
        [XmlAttribute("ExpertMode"), RestartRequired]
        public bool ExpertMode { get; set; }
        [XmlAttribute("EncodePreset"), RestartRequired]
        public string EncodePreset { get; set; }
        [XmlAttribute("FFmpegOptions"), RestartRequired]
        public string FFmpegOptions { get; set; }
        [XmlAttribute("DropFrames"), RestartRequired]
        public bool DropFrames { get; set; }
        [XmlAttribute("OpenCLAcceleration"), RestartRequired]
        public bool OpenCLAcceleration { get; set; }
    }

    /// <summary>
    /// Capture device choices and sync shifts are marked, while boost, level, mute and push-to-talk
    /// options are not, so adjusting those alone compares equal.
    /// </summary>
    [Serializable]
    public class CaptureSettings
    {
        [XmlAttribute("VideoAdapter"), RestartRequired]
        public string VideoAdapter { get; set; }
        [XmlAttribute("VideoInput"), RestartRequired]
        public string VideoInput { get; set; }
        [XmlAttribute("VideoShift"), RestartRequired]
        public int VideoShift { get; set; }
        [XmlAttribute("AudioInput"), RestartRequired]
        public string AudioInput { get; set; }
        [XmlAttribute("AudioShift"), RestartRequired]
        public int AudioShift { get; set; }
        [XmlAttribute("AudioBoost")]
        public int AudioBoost { get; set; }
        [XmlAttribute("AudioLevel")]
        public int AudioLevel { get; set; }
        [XmlAttribute("AudioMute")]
        public bool AudioMute { get; set; }
        [XmlAttribute("MicInput"), RestartRequired]
        public string MicInput { get; set; }
        [XmlAttribute("MicId"), RestartRequired]
        public int MicId { get; set; }
        [XmlAttribute("Id"), RestartRequired]
        public int Id { get; set; }
        [XmlAttribute("MicShift"), RestartRequired]
        public int MicShift { get; set; }
        [XmlAttribute("MicBoost")]
        public int MicBoost { get; set; }
        [XmlAttribute("MicLevel")]
        public int MicLevel { get; set; }
        [XmlAttribute("MicMute")]
        public bool MicMute { get; set; }
        [XmlAttribute("PushToTalk")]
        public bool PushToTalk { get; set; }
        [XmlAttribute("PushToTalkDelay")]
        public int PushToTalkDelay { get; set; }
    }

    /// <summary>
    /// A key binding stored as strings for the main and alternate keys and their modifiers. It
    /// appears in the root hotkey list and as each canvas's own `Hotkey` element.
    /// </summary>
    [Serializable]
    public class Hotkey
    {
        [XmlAttribute("ID")]
        public int Id { get; set; }
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("Description")]
        public string Description { get; set; }
        [XmlAttribute("Key")]
        public string Key { get; set; }
        [XmlAttribute("ModKey")]
        public string ModKey { get; set; }
        [XmlAttribute("AltKey")]
        public string AltKey { get; set; }
        [XmlAttribute("AltModKey")]
        public string AltModKey { get; set; }
    }
}
