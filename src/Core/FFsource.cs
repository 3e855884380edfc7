/*
 * Declares the managed entry points into the native FFsource.dll and exposes them as static
 * members, so every call below crosses into unmanaged code using the cdecl convention. Any
 * renderer, canvas, layer, preview or pipe state lives on the native side and not in this class.
 * Layer indices passed to the add, edit, get and set calls all use the same numbering. A few
 * managed helpers sit on top of the imports. Some are overloads that drop trailing out values or a
 * device name. Others are list builders that have the native side fill a 2048-character buffer
 * with newline-separated names and split it into a List.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FFsplit.Core
{
    /// <summary>
    /// Static holder only; it has no fields, so nothing here caches native state between calls.
    /// </summary>
    public static class FFsource
    {
        /// <summary>
        /// Result codes: 1 for success, 0 for a plain failure and negative values for specific
        /// failures. None of the imports here is declared to return this type, so a caller has to
        /// compare or cast an int result itself.
        /// </summary>
        public enum LAYER_ERROR
        {
            SUCCESS = 1,
            FAILED = 0,
            NOT_SUPPORTED = -1,
            INVALID_REGION = -2,
            FILE_NOT_FOUND = -3,
            UNSUPPORTED_CAPS = -4,
            DEVICE_NOT_FOUND = -5,
            DEVICE_IN_USE = -6
        }

        /// <summary>
        /// Audio endpoint types of GetAudioEndpointLevels.
        /// </summary>
        public static class Device
        {
            /// <summary>
            /// Passed as the deviceType argument; the two helper overloads forward it unchanged.
            /// </summary>
            public const int Playback = 0;
            public const int Capture = 1;
        }

        // Renderer
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int RendererStart(IntPtr handle, int width, int height, int framerate, string adapter);
        /// <summary>
        /// Takes no arguments and returns nothing, so the managed side gets no result from
        /// stopping.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RendererStop();
        /// <summary>
        /// Parameter bools in these imports carry no MarshalAs attribute, so they use the default
        /// P/Invoke bool marshaling as a four-byte value, unlike the one-byte returns declared with
        /// UnmanagedType.I1 elsewhere.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RendererShowStats(bool enabled);

	    [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
	    public static extern void RendererRestartPipe();

        /// <summary>
        /// CharSet.Unicode marshals the path as a UTF-16 string.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void RendererInitLogger(string logFilepath);

        /// <summary>
        /// Takes a window handle as an IntPtr, like the first argument of RendererStart.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RendererInitSecondaryPreview(IntPtr handle);

        /// <summary>
        /// RendererLock and RendererUnlock are separate exports and nothing in this class pairs
        /// them, so any pairing has to be done by the caller, including on exception paths.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RendererLock();
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RendererUnlock();

        /// <summary>
        /// The MarshalAs I1 return reads a single byte as the bool rather than the four-byte
        /// default.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IsSupportedHardware();

        /// <summary>
        /// EntryPoint maps the managed name LogOutput to the exported LogOutputExternal symbol, so
        /// renaming this method does not change which native function is called.
        /// </summary>
        [DllImport("FFsource.dll", EntryPoint = "LogOutputExternal", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void LogOutput([MarshalAs(UnmanagedType.LPWStr)] string line);

        /// <summary>
        /// The native side writes UTF-16 text into the StringBuilder, and no length argument is
        /// passed, so the caller must allocate the capacity up front; GetVideoAdapterList uses
        /// 2048.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetGPUAdapterNames(StringBuilder names);

        // Input head device
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMouseLeft(bool state);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMouseRight(bool state);
        /// <summary>
        /// Sends only a position; SetMouseStates below sends the position and both button states in
        /// one call.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMousePosition(int x, int y);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMouseStates(int x, int y, bool leftButton, bool rightButton);
        
	// Layer Controls
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectLayer(int index);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSelectedLayer();

	    [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetHoveredLayer();

        /// <summary>
        /// These edit switches take no layer index, unlike the Layer* calls below, which act on the
        /// index given.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEditKeepAspectRatio(bool keepAspectRatio);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEditSnapping(bool enableSnapping);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEditForceMove(bool forceMove);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEditKeyModifierAlt(bool altPressed);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEditPreview(bool enable);
        /// <summary>
        /// These layer helpers take an index and return nothing, so an index without a layer cannot
        /// be reported back to the caller.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerResetSize(int index);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerMoveToCenter(int index);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerFitToCanvas(int index);

        /// <summary>
        /// Both sizes come back through out parameters; the return type is void, so there is no
        /// success flag to check.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetLayerBoundaries(int index, out int boundaryWidth, out int boundaryHeight);

        /// <summary>
        /// The nine-output native getter; its out bools also use four-byte default marshaling, and
        /// each overload below forwards to it with throwaway locals.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetLayerOptions(int index, out int x, out int y, out int width, out int height, out float aspectRatio, out bool visible, out bool locked, out float alpha);
        /// <summary>
        /// Discards only alpha, passing a throwaway float in the last slot.
        /// </summary>
        public static void GetLayerOptions(int index, out int x, out int y, out int width, out int height, out float aspectRatio, out bool visible, out bool locked)
        {
            float _;
            GetLayerOptions(index, out x, out y, out width, out height, out aspectRatio, out visible, out locked, out _);
        }
        /// <summary>
        /// Discards locked and alpha.
        /// </summary>
        public static void GetLayerOptions(int index, out int x, out int y, out int width, out int height, out float aspectRatio, out bool visible)
        {
            float _;
            bool _2;
            GetLayerOptions(index, out x, out y, out width, out height, out aspectRatio, out visible, out _2, out _);
        }
        /// <summary>
        /// Discards visible, locked and alpha; _3 fills the visible slot and _2 the locked slot,
        /// and both are ignored.
        /// </summary>
        public static void GetLayerOptions(int index, out int x, out int y, out int width, out int height, out float aspectRatio)
        {
            float _;
            bool _2, _3;
            GetLayerOptions(index, out x, out y, out width, out height, out aspectRatio, out _3, out _2, out _);
        }
        /// <summary>
        /// Exposes position and size only; aspect ratio, visible, locked and alpha go to locals
        /// that are dropped after the native call fills them.
        /// </summary>
        public static void GetLayerOptions(int index, out int x, out int y, out int width, out int height)
        {
            float _, _2;
            bool _3, _4;
            GetLayerOptions(index, out x, out y, out width, out height, out _2, out _4, out _3, out _);
        }

        /// <summary>
        /// Writes every option at once, so changing one field through it means supplying current
        /// values for all the others, for example read back via GetLayerOptions. The single-field
        /// setters below avoid that.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLayerOptions(int index, int x, int y, int width, int height, float aspectRatio, bool visible, bool locked, float alpha);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLayerVisibility(int index, bool visible);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLayerLocked(int index, bool locked);

	    [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
	    public static extern void SetLayerTransparency(int index, float alpha);

        // Layer Management
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayer(int index, int x, int y, int width, int height);

        /// <summary>
        /// The strings use an explicit MarshalAs LPWStr rather than a CharSet, which marshals them
        /// as UTF-16 all the same. The status comes back as an int, not a bool.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerScreen(int index, int x, int y, int width, int height,
            int capType, int monitorNum, int screenLeft, int screenTop, int screenRight, int screenBottom, [MarshalAs(UnmanagedType.LPWStr)] string windowName, [MarshalAs(UnmanagedType.LPWStr)] string windowProcessName,
            bool captureCursor, bool captureClient, bool captureLayered, bool captureRegion);

        /// <summary>
        /// EditLayerImage below takes the same source arguments without the position and size,
        /// naming the interval reloadTime.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerImage(int index, int x, int y, int width, int height, [MarshalAs(UnmanagedType.LPWStr)] string filename, bool ignoreAlpha, int reloadInterval, bool remoteFile);

        /// <summary>
        /// fontColor and outlineColor are passed as raw uint values with no managed conversion, so
        /// their packing is whatever the native side expects.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerText(int index, int x, int y, int width, int height,
			int scrollMode,	float scrollSpeed, int scrollHoldTime, 
			[MarshalAs(UnmanagedType.LPWStr)] string text, [MarshalAs(UnmanagedType.LPWStr)] string fontName, uint fontColor, float outlineSize, uint outlineColor, bool bold, bool italic, bool fit2Text, int clipX, int clipY, int reloadInterval);

        /// <summary>
        /// Same layout as AddLayerText, except that mediaPlayerType is added after the scroll
        /// arguments and a trailing formatting string replaces the text and reloadInterval
        /// arguments.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerTextNowPlaying(int index, int x, int y, int width, int height,
			int scrollMode,	float scrollSpeed, int scrollHoldTime, int mediaPlayerType,
			[MarshalAs(UnmanagedType.LPWStr)] string fontName, uint fontColor, float outlineSize, uint outlineColor, bool bold, bool italic, bool fit2Text, int clipX, int clipY,
			[MarshalAs(UnmanagedType.LPWStr)] string formatting);

        /// <summary>
        /// captureWidth and captureHeight are arguments separate from the layer's width and height,
        /// and framerate is a float rather than an int.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerDirectShow(int index, int x, int y, int width, int height,
                [MarshalAs(UnmanagedType.LPWStr)] string deviceName, int captureWidth, int captureHeight, float framerate, [MarshalAs(UnmanagedType.LPWStr)] string pixelFormat, bool flipHorizontal, bool flipVertical);

        /// <summary>
        /// Each Edit* call takes the same source arguments as its Add* counterpart, minus position
        /// and size, and returns an int status.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditLayerScreen(int index, int capType, int monitorNum, int screenLeft, int screenTop, int screenRight, int screenBottom, [MarshalAs(UnmanagedType.LPWStr)] string windowName, [MarshalAs(UnmanagedType.LPWStr)] string windowProcessName, 
            bool captureCursor, bool captureClient, bool captureLayered, bool captureRegion);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditLayerImage(int index, [MarshalAs(UnmanagedType.LPWStr)] string filename, bool ignoreAlpha, int reloadTime, bool remoteFile);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditLayerText(int index, int scrollMode, float scrollSpeed, int scrollHoldTime,
			[MarshalAs(UnmanagedType.LPWStr)] string text, [MarshalAs(UnmanagedType.LPWStr)] string fontName, uint fontColor, float outlineSize, uint outlineColor, bool bold, bool italic, bool fit2Text, int clipX, int clipY, int reloadInterval);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditLayerTextNowPlaying(int index, int scrollMode, float scrollSpeed, int scrollHoldTime, int mediaPlayerType,
			[MarshalAs(UnmanagedType.LPWStr)] string fontName, uint fontColor, float outlineSize, uint outlineColor, bool bold, bool italic, bool fit2Text, int clipX, int clipY,
			[MarshalAs(UnmanagedType.LPWStr)] string formatting);

	    [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int EditLayerDirectShow(int index, 
			[MarshalAs(UnmanagedType.LPWStr)] string deviceName, int captureWidth, int captureHeight, float framerate, [MarshalAs(UnmanagedType.LPWStr)] string pixelFormat, bool flipHorizontal, bool flipVertical);

        /// <summary>
        /// One-byte bool result, like the other I1 returns.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool LayerTextForceReload(int index);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool LayerDirectShowHasCrossbar(int index);
        /// <summary>
        /// Fills the caller's StringBuilder with no length argument, so its capacity must be set
        /// before the call.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetLayerDirectShowCrossbarPins(int index, StringBuilder pinlist);
        /// <summary>
        /// The pins are plain ints, so a caller working from the list returned by
        /// GetLayerDirectShowCrossbarPins has to turn its entries into numbers itself.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SetLayerDirectShowCrossbarRouting(int index, int inPin, int outPin);

        /// <summary>
        /// Each canvas call reports success as a one-byte bool.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AddCanvas(int index);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RemoveCanvas(int index);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ClearCanvas(int index);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SetEditCanvas(int index);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SetOutputCanvas(int index);
        /// <summary>
        /// SwapLayer below has the same signature, including the shiftAll flag.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SwapCanvas(int index1, int index2, bool shiftAll);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RemoveLayer(int index);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SwapLayer(int index1, int index2, bool shiftAll);

        /// <summary>
        /// Returns the rectangle through four out ints and fills three caller-supplied
        /// StringBuilders. Each needs enough capacity, since no lengths are passed. ignoreHandle is
        /// a window handle passed as an IntPtr.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetWindowRectFromPoint(IntPtr ignoreHandle, bool fullwindow, int x, int y, out int left, out int top, out int right, out int bottom, StringBuilder name, StringBuilder processname, StringBuilder classname);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IsSupportedPixelFormat([MarshalAs(UnmanagedType.LPWStr)] string pixelFormat);

        /// <summary>
        /// Returns an int that GetDirectShowVideoDeviceList only tests for being greater than zero.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetDirectShowVideoDeviceNames(StringBuilder names);

        /// <summary>
        /// Takes a device name in and writes the resolution text into the caller's StringBuilder.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetDirectShowDeviceResolutions([MarshalAs(UnmanagedType.LPWStr)] string deviceName, StringBuilder names);

        /// <summary>
        /// With ignoreInternalDevices true (the default), names equal to one fixed entry or
        /// starting with a fixed prefix are skipped; with false, every split entry is kept.
        /// </summary>
        public static List<string> GetDirectShowVideoDeviceList(bool ignoreInternalDevices = true)
        {
            var list = new List<string>();
            // 2048 characters is all the room offered to the native call.
            StringBuilder nameList = new StringBuilder(2048);
            var actual = GetDirectShowVideoDeviceNames(nameList);
            // A zero or negative result leaves the list empty, so on failure callers get an empty
            // list rather than null.
            if (actual > 0)
            {
                // Entries are separated by '\n' only, so a '\r' before it would stay part of the
                // name.
                var names = nameList.ToString().Split('\n');
                foreach (var name in names)
                {
                    // Example: with the default flag, a name equal to the excluded literal makes
                    // the right-hand test false, so it is skipped. With the flag false, the left
                    // side is already true, so every name is added.
                    if (!ignoreInternalDevices || (name != "FFsource" && !name.StartsWith("FFsplit Overlay")))
				        list.Add(name);
                }
            }
            return list;
        }

        /// <summary>
        /// GetAudioCaptureDeviceList passes true and GetAudioRenderDeviceList passes false for
        /// capture.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetAudioEndpointNames(bool capture, StringBuilder names);

        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetDirectShowAudioDeviceNames(StringBuilder names);

        /// <summary>
        /// showDevice goes out as a four-byte bool and the result is read back as one byte.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetDirectShowVideoDeviceConfig([MarshalAs(UnmanagedType.LPWStr)] string deviceName, bool showDevice);

        /// <summary>
        /// The level comes back through an out float and success through the one-byte bool result.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetAudioEndpointLevels(int deviceType, [MarshalAs(UnmanagedType.LPWStr)] string deviceName, out float audioLevel);
          /// <summary>
          /// Passes an empty device name and discards the level, so only the bool result reaches
          /// the caller.
          /// </summary>
          public static bool GetAudioEndpointLevels(int deviceType)
        {
            float _;
            return GetAudioEndpointLevels(deviceType, "", out _);
        }
        /// <summary>
        /// Keeps the caller's device name but still discards the level.
        /// </summary>
        public static bool GetAudioEndpointLevels(int deviceType, string deviceName)
        {
            float _;
            return GetAudioEndpointLevels(deviceType, deviceName, out _);
        }

		/// <summary>
		/// Returns a raw int; no enum for its values is declared in this class.
		/// </summary>
		[DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetEditorMouseState();
        /// <summary>
        /// Sizes are passed as ints with no range checks on the managed side.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetPreviewSize(int width, int height);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSecondaryPreviewSize(int width, int height);
        /// <summary>
        /// EditorMouseDown and EditorMouseUp take no coordinates, so in this class position reaches
        /// the native editor only through EditorMouseMove.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void EditorMouseMove(int mouseX, int mouseY);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void EditorMouseLeave();
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void EditorMouseDown();
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void EditorMouseUp();

        /// <summary>
        /// PipeStart takes a width and height, while PipeThrottle, PipeStop and PipeKill take at
        /// most a flag.
        /// </summary>
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PipeStart(int w, int h);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PipeThrottle(bool value);
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PipeStop();
        [DllImport("FFsource.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PipeKill();

	    /// <summary>
	    /// Same buffer-and-split steps as the device lists but with no filter, so every split entry
	    /// is returned.
	    /// </summary>
	    public static List<string> GetVideoAdapterList()
        {
            var list = new List<string>();
            StringBuilder nameList = new StringBuilder(2048);
            var actual = GetGPUAdapterNames(nameList);
            if (actual > 0)
            {
                var names = nameList.ToString().Split('\n');
                foreach (var name in names)
                {
                    list.Add(name);
                }
            }
            return list;
        }

        /// <summary>
        /// With ignoreInternalDevices true, two exact names are dropped; unlike the video list
        /// there is no prefix test.
        /// </summary>
        public static List<string> GetDirectShowAudioDeviceList(bool ignoreInternalDevices = true)
        {
            var list = new List<string>();
            StringBuilder nameList = new StringBuilder(2048);
            var actual = GetDirectShowAudioDeviceNames(nameList);
            if (actual > 0)
            {
                var names = nameList.ToString().Split('\n');
                foreach (var name in names)
                {
                    // Example: a name that differs from both literals passes both inequalities and
                    // is added, while a match on either one is skipped.
                    if (!ignoreInternalDevices || (name != "FFsplit Playback Mixer" && name != "FFsplit Microphone Mixer"))
                        list.Add(name);
                }
            }
            return list;
        }

        /// <summary>
        /// Passes true to GetAudioEndpointNames; GetAudioRenderDeviceList is identical except that
        /// it passes false.
        /// </summary>
        public static List<string> GetAudioCaptureDeviceList()
        {
            var list = new List<string>();
            StringBuilder nameList = new StringBuilder(2048);
            var actual = GetAudioEndpointNames(true, nameList);
            if (actual > 0)
            {
                var names = nameList.ToString().Split('\n');
                foreach (var name in names)
                {
                    list.Add(name);
                }
            }
            return list;
        }

        public static List<string> GetAudioRenderDeviceList()
        {
            var list = new List<string>();
            StringBuilder nameList = new StringBuilder(2048);
            var actual = GetAudioEndpointNames(false, nameList);
            if (actual > 0)
            {
                var names = nameList.ToString().Split('\n');
                foreach (var name in names)
                {
                    list.Add(name);
                }
            }
            return list;
        }
    }
}
