/*
 * Keeps an in-memory presentation (a list of canvases, each holding an ordered list of layers) in
 * step with the native FFsource renderer, and raises events so the UI can refresh. Each edit
 * changes the managed list and then makes the matching FFsource call at the same index, so both
 * sides must keep identical ordering. Start brings up the native renderer, and PopulateFFsource
 * replays every canvas and layer into it and sets IsRunning; until then several setters do
 * nothing. Scene tracks the edit and output canvases, and choosing an edit canvas reloads Layer's
 * list. Layer's selection lives in the native renderer, and SceneSwitcher polls the foreground
 * window to change the edit canvas.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using FFsplit.Forms;
using FFsplit.Utilities;

namespace FFsplit.Core
{
	/// <summary>
	/// Static state shared by the whole application: there is one presentation, one native renderer
	/// and one selection at a time.
	/// </summary>
	public static class Renderer
	{
		/// <summary>
		/// Clipboard for Scene.Copy/Cut/Paste; it holds a clone, so later edits to the source
		/// canvas do not change what gets pasted.
		/// </summary>
		public static Canvas CanvasCopyBuffer;
		/// <summary>
		/// Clipboard for Layer.Copy/Cut/Paste, also holding a clone of the layer.
		/// </summary>
		public static BaseLayer LayerCopyBuffer;

		/// <summary>
		/// Start hands OutputDisplayPanel's window handle to the native renderer as its drawing
		/// target; the Preview setter shows or hides it.
		/// </summary>
		public static Panel OutputDisplayPanel, OutputDisplayPanelSecondary;

		/// <summary>
		/// Set to true only at the end of a successful Start (inside PopulateFFsource) and cleared
		/// by Stop or a failed start. Many members check it before calling into FFsource.
		/// </summary>
		public static bool IsRunning;

		public static Presentation Presentation;

		public enum PreviewModeEnum { Single, Double }

		/// <summary>
		/// Lets the hardware-support warning appear on the first Start only, not on later Restart
		/// calls.
		/// </summary>
		private static bool _firstRun = true;

		#region Events

		/// <summary>
		/// Each event is raised through Trigger.Event after the matching change has been applied to
		/// the model and, where applicable, to FFsource.
		/// </summary>
		public static event EventHandler SelectedLayerIndexChanged;
		public static event EventHandler SelectedEditCanvasIndexChanged;
		public static event EventHandler SelectedOutputCanvasIndexChanged;

		public static event EventHandler LayerListChanged;
		public static event EventHandler LayerDataChanged;
		public static event EventHandler LayerVisibilityChanged;
		public static event EventHandler LayerLockedChanged;

		public static event EventHandler CanvasListChanged;
		public static event EventHandler CanvasNameChanged;
		public static event EventHandler CanvasHotkeyChanged;

		public static event EventHandler RendererStarted;
		public static event EventHandler RendererStopped;

		public static event EventHandler PresentationLoaded;

		public static event EventHandler PreviewChanged;
		public static event EventHandler SnapChanged;
		public static event EventHandler OverstretchChanged;
		#endregion

		#region Render extras

		/// <summary>
		/// With no presentation loaded the getter reports true. The setter is ignored while the
		/// renderer is stopped, so the stored flag, the native state and the panel's visibility
		/// always change together.
		/// </summary>
		public static bool Preview
		{
			get { return (Presentation == null ? true : Presentation.EnablePreview); }
			set
			{
				if (!IsRunning) { return; }
				FFsource.SetEditPreview(value);
				Presentation.EnablePreview = value;
				OutputDisplayPanel.Visible = value;
				Trigger.Event(PreviewChanged);
			}
		}

		/// <summary>
		/// Same pattern as Preview: read from the presentation (true when none is loaded), and
		/// written only while running.
		/// </summary>
		public static bool Snapping
		{
			get { return (Presentation == null ? true : Presentation.EnableSnapping); }
			set
			{
				if (!IsRunning) { return; }
				FFsource.SetEditSnapping(value);
				Presentation.EnableSnapping = value;
				Trigger.Event(SnapChanged);
			}
		}

		/// <summary>
		/// Only stored on the presentation; unlike Preview and Snapping, no native call is made
		/// here. Defaults to false when no presentation is loaded.
		/// </summary>
		public static bool Overstretch
		{
			get { return (Presentation == null ? false : Presentation.EnablePreviewOverstretching); }
			set
			{
				if (!IsRunning) { return; }
				Presentation.EnablePreviewOverstretching = value;
				Trigger.Event(OverstretchChanged);
			}
		}

		/// <summary>
		/// In Single mode the output canvas follows the edit canvas (see SelectedEditIndex). In
		/// Double mode the two are chosen independently.
		/// </summary>
		public static PreviewModeEnum PreviewMode = PreviewModeEnum.Single;
		#endregion

		#region Start/Stop
		/// <summary>
		/// These wrappers do nothing while stopped, which is why PopulateFFsource calls
		/// FFsource.RendererLock directly before IsRunning is set.
		/// </summary>
		public static void RendererLock()
		{
			if(IsRunning) FFsource.RendererLock();
		}

		public static void RendererUnlock()
		{
			if(IsRunning) FFsource.RendererUnlock();
		}

		/// <summary>
		/// Removes native canvas 0 Scene.Count times, so index 0 always refers to the next
		/// remaining canvas. The managed SceneList is left in place until the next presentation
		/// replaces it.
		/// </summary>
		public static void ClearPresentation()
		{
			RendererLock();
			for(int i = 0; i < Scene.Count; i++)
			{
				FFsource.ClearCanvas(0);
				FFsource.RemoveCanvas(0);
			}
			RendererUnlock();
			Presentation = null;
		}

		/// <summary>
		/// Order matters: the canvas list must be loaded before SelectEdit can resolve a name to an
		/// index, and selecting the edit canvas supplies the layer list. Preview and Snapping are
		/// reapplied at the end, which only reaches FFsource if the renderer is running.
		/// </summary>
		public static void LoadPresentation(Presentation presentation)
		{
			if(Presentation != null) { ClearPresentation(); }
			Presentation = presentation;

			Scene.LoadSceneList(Presentation.CanvasList);
			Scene.SelectEdit(Presentation.EditorCanvas);
			Layer.LoadLayerList(Scene.LayerList);
			Layer.Select(-1);

			if(PreviewMode == PreviewModeEnum.Double)
			{
				Scene.SelectOutput(Presentation.OutputCanvas);
			}

			Preview = Presentation.EnablePreview;
			Snapping = Presentation.EnableSnapping;
			Trigger.Event(PresentationLoaded);
		}

		#region Scene Switcher
		/// <summary>
		/// Automatic scene switching: canvases carry a list of windows, and whichever window's
		/// process is in the foreground decides the edit canvas.
		/// </summary>
		internal static class SceneSwitcher
		{
			public static List<Window> WindowList;
			
			/// <summary>
			/// Uses the window title, or the process name in square brackets when the title is
			/// blank or whitespace.
			/// </summary>
			public static string[] WindowNames()
			{
				return WindowList.Select(window => !string.IsNullOrWhiteSpace(window.Name) ? window.Name : "[" + window.ProcessName + "]").ToArray();
			}

			/// <summary>
			/// Poll period in milliseconds for StateChecker; a setting of 0 falls back to 50.
			/// </summary>
			private static int UpdateInterval
			{
				get { return Settings.Current.Main.SwitcherUpdateInterval != 0 ? Settings.Current.Main.SwitcherUpdateInterval : 50; }
			}

			private static Process ActiveProcess
			{
				// Resolves the foreground window to its owning process through Win32 calls.
				get
				{
					uint pid;
					NativeMethods.GetWindowThreadProcessId(NativeMethods.GetForegroundWindow(), out pid);
					return Process.GetProcessById((int)pid);
				}
			}

			/// <summary>
			/// Rebuilt on every read from the current scenes. AddRange enumerates the Select at
			/// once, so each item captures the current value of i as its canvas index.
			/// </summary>
			public static List<WatchItem> WatchList
			{
				get
				{
					List<WatchItem> _watchlist = new List<WatchItem>();

					for(int i = 0; i < Scene.Count; i++)
					{
						if(Scene.SceneList[i].WindowList != null && Scene.SceneList[i].WindowList.Any())
						{
							_watchlist.AddRange(Scene.SceneList[i].WindowList.Select(window => new WatchItem() {CanvasIndex = i, Process = window}));
						}
					}

					return _watchlist;
				}
			}

			/// <summary>
			/// Lists processes that have a main window, then appends a sentinel entry with process
			/// name "NONE". CheckWatchList uses that sentinel as a fallback match, which lets a
			/// canvas be tied to "no active window".
			/// </summary>
			public static void GenerateWindowList()
			{
				List<Window> _windowlist = Process.GetProcesses().Where(process => process.MainWindowHandle != IntPtr.Zero).Select(process => new Window() {Name = process.MainWindowTitle, ProcessName = Hacks.GetRealProcessName(process)}).ToList();
				_windowlist.Add(new Window() {ProcessName = "NONE", Name = "No active window"});
				WindowList = _windowlist.Any() ? _windowlist : null;
			}

			/// <summary>
			/// A polling loop that runs until SwitcherEnabled turns false. If no canvas has any
			/// watched window, it turns the switcher off itself and exits. The await runs on the
			/// calling context, so SelectEdit runs on the same thread that started the loop.
			/// </summary>
			public static async void StateChecker()
			{
				while(Settings.Current.Main.SwitcherEnabled)
				{
					if(!WatchList.Any())
					{
						Settings.Current.Main.SwitcherEnabled = false;
						Renderer.Switcher = false;
						break;
					}

					// SelectEdit is called only when a match was found and it differs from the
					// current edit canvas, so events are not raised every tick.
					int index = CheckWatchList();
					if(index != -1 && index != Renderer.Scene.SelectedEditIndex)
					{
						Renderer.Scene.SelectEdit(index);
					}

					await Task.Delay(UpdateInterval);
				}
			}

			/// <summary>
			/// Takes the first watch item, in canvas order, whose process name matches the
			/// foreground process. If none match, it takes the first "NONE" entry, and otherwise
			/// returns -1. If two canvases watch the same process, the lower index wins.
			/// </summary>
			private static int CheckWatchList()
			{
				foreach(WatchItem watchitem in WatchList.Where(watchitem => watchitem.Process.ProcessName == Hacks.GetRealProcessName(ActiveProcess)))
				{
					return watchitem.CanvasIndex;
				}

				foreach(WatchItem watchitem in WatchList.Where(watchitem => watchitem.Process.ProcessName == "NONE"))
				{
					return watchitem.CanvasIndex;
				}

				return -1;
			}

			internal class WatchItem
			{
				public Window Process { get; set; }
				public int CanvasIndex { get; set; }
			}
		}
		#endregion

		/// <summary>
		/// Writes the setting first, because StateChecker's loop condition reads it. Setting true
		/// starts a polling loop; setting false ends the loop on its next check.
		/// </summary>
		public static bool Switcher
		{
			get { return Settings.Current.Main.SwitcherEnabled; }
			set
			{
				Settings.Current.Main.SwitcherEnabled = value;
				if(value)
				{
					SceneSwitcher.StateChecker();
				}
			}
		}

		/// <summary>
		/// The native start result 1 means success, and any other code is turned into a message,
		/// followed by an error dialog and application exit. On success, IsRunning becomes true
		/// only inside PopulateFFsource, after the start event has been raised.
		/// </summary>
		public static void Start()
		{
			Console.WriteLine("Starting Renderer");
			if(OutputDisplayPanel != null)
			{
				OutputDisplayPanel.Enabled = true;
			}

			EncodeProfile profile = Settings.GetEncodeProfile();
			int status = FFsource.RendererStart(OutputDisplayPanel.Handle, Convert.ToInt32(profile.Width), Convert.ToInt32(profile.Height), Convert.ToInt32(profile.Framerate), Settings.Current.Capture.VideoAdapter);
			if(status != 1)
			{
				IsRunning = false;
				string message;
				switch(status)
				{
					case -1:
						message = "Could not find required DirectX runtime files, please install latest DirectX runtime libraries.";
						break;
					case -2:
						message = "Failed to initialize renderer, see %APPDATA%\\FFsplit\\FFsourcelog.txt for more information.";
						break;
					case -3:
						message = "Could not create text surfaces, see %APPDATA%\\FFsplit\\FFsourcelog.txt for more information.";
						break;
					default:
						message = "Unknown error while initializing renderer, see %APPDATA%\\FFsplit\\FFsourcelog.txt for more information.";
						break;
				}

				DialogBox errorbox = new DialogBox("FFsplit Error", message, MessageBoxButtons.OK);
				errorbox.ShowDialog(Global.Main);
				errorbox.Dispose();

				Application.Exit();
				return;
			}

			// Shown at most once per process run. If the dialog returns Ignore, the warning is
			// switched off in the settings for good.
			if(Settings.Current.Main.ShowHardwareSupportWarningDialog && _firstRun)
			{
				bool supported = FFsource.IsSupportedHardware();
				if(!supported)
				{
					DialogBox hardwarewarningbox = new DialogBox("FFsplit Warning", "Detected video card might not support all required features to work properly with FFsplit. FFsplit requires DirectX 10+ runtime support from drivers to fully work (some very olde (laptop) intel chipsets does not provide support for this).\n\nPlease make sure you have installed latest video card drivers from your video card manufacturer's site.", MessageBoxButtons.OK, allowInvisible: true);
					DialogResult result = hardwarewarningbox.ShowDialog(Global.Main);
					if(result == DialogResult.Ignore)
					{
						Settings.Current.Main.ShowHardwareSupportWarningDialog = false;
					}
					hardwarewarningbox.Dispose();
				}
			}

			Trigger.Event(RendererStarted);
			Console.WriteLine("Started Renderer");
			_firstRun = false;
			PopulateFFsource();
		}

		/// <summary>
		/// The native stop is skipped when not running. The panel is disabled and the event fires
		/// either way.
		/// </summary>
		public static void Stop()
		{
			if(IsRunning) FFsource.RendererStop();

			if(OutputDisplayPanel != null)
			{
				OutputDisplayPanel.Enabled = false;
			}
			IsRunning = false;
			Trigger.Event(RendererStopped);
		}

		/// <summary>
		/// Start ends by repopulating FFsource from the model, so a restart rebuilds the native
		/// scene from scratch.
		/// </summary>
		public static void Restart()
		{
			Stop();
			Start();
		}

		/// <summary>
		/// Replays the whole model into the freshly started native renderer while it is locked.
		/// Each canvas is added and made the edit canvas, and then its layers are rendered. Layers
		/// that fail are collected and removed only after the loop, because removing them inside
		/// the foreach would change the list being enumerated.
		/// </summary>
		private static void PopulateFFsource()
		{
			Console.WriteLine("Populating FFsource");
			List<FailedLayer> failedlayerlist = new List<FailedLayer>();
			FFsource.RendererLock();
			IsRunning = true;
			FFsource.RendererShowStats(Settings.ShowRendererStats);
			// Saved before the replay because SetEditCanvas changes the native edit canvas. The
			// saved indices are restored afterward.
			int selectededitindex = Scene.SelectedEditIndex;
			int selectedlayerindex = Layer.SelectedIndex;

			int canvasindex = 0;
			foreach(Canvas canvas in Scene.SceneList)
			{
				FFsource.AddCanvas(canvasindex);
				FFsource.SetEditCanvas(canvasindex);
				// Layers are walked last to first, and the options are applied to index 0 right
				// after each render, so the code treats each newly rendered layer as sitting at
				// index 0. Adding in reverse leaves the native order matching LayerList, because
				// the first list item is added last.
				foreach(BaseLayer layer in canvas.LayerList.AsEnumerable().Reverse())
				{
					int addresult = layer.Render(0);
					// Render returns 1 on success here and in every other caller in this file.
					if(addresult == 1)
					{
						FFsource.SetLayerOptions(0, layer.X, layer.Y, layer.Width, layer.Height, layer.LayerAspectRatio, layer.Visible, layer.Locked, layer.Alpha);
					}
					else
					{
						failedlayerlist.Add(new FailedLayer(canvasindex, layer));
					}
				}
				canvasindex++;
			}

			// IsRunning is true by now, so this wrapper does release the lock taken above.
			RendererUnlock();
			Console.WriteLine("FFsource Populated");

			if(failedlayerlist.Any())
			{
				string errors = "";
				foreach(var failedlayer in failedlayerlist)
				{
					Scene.SceneList[failedlayer.CanvasIndex].LayerList.Remove(failedlayer.LayerObject);
					errors += string.Format("Layer {0} on Canvas {1} produced an error and has been removed!\n", failedlayer.LayerObject.LayerName, failedlayer.CanvasIndex);
				}

				DialogBox errorsbox = new DialogBox("FFsplit Error", errors + "See %APPDATA%\\FFsplit\\FFsourcelog.txt for more information.", MessageBoxButtons.OK);
				errorsbox.ShowDialog(Global.Main);
				errorsbox.Dispose();
			}

			// The saved indices are clamped because failed layers may have been removed. If the
			// list is now empty, Count - 1 gives -1, which SelectEdit maps to 0 and Layer.Select
			// passes on to FFsource.
			if(selectededitindex >= Scene.Count) selectededitindex = Scene.Count - 1;
			if(selectedlayerindex >= Layer.Count) selectedlayerindex = Layer.Count - 1;

			Console.WriteLine("Renderer Started");
			Scene.SelectEdit(selectededitindex);
			Layer.Select(selectedlayerindex);
		}
		#endregion

		public static string[] GetSceneNames
		{
			get
			{
				return Scene.SceneList.Select(canvas => canvas.CanvasName).ToArray();
			}
		}

		#region Scene
		/// <summary>
		/// The canvas list, plus which canvas is being edited and which one is sent to output.
		/// </summary>
		public static class Scene
		{
			public static Canvas SelectedEdit
			{
				get { return SceneList[SelectedEditIndex]; }
			}

			public static Canvas SelectedOutput
			{
				get { return SceneList[SelectedOutputIndex]; }
			}

			private static int _newCanvasCount = 1;
			private static List<Canvas> _sceneList = new List<Canvas>();
			public static List<Canvas> SceneList
			{
				get { return _sceneList; }
				set
				{
					_sceneList = value;
					Trigger.Event(CanvasListChanged);
				}
			}

			/// <summary>
			/// The layers of the current edit canvas; this is the list that Layer.LoadLayerList
			/// receives.
			/// </summary>
			public static List<BaseLayer> LayerList
			{
				get { return _sceneList[SelectedEditIndex].LayerList; }
			}

            public static string Name
            {
                get { return SelectedEdit.CanvasName; }
                set
                {
                    SelectedEdit.CanvasName = value;
                    Trigger.Event(CanvasNameChanged);
                }
            }

			public static int Count
			{
				get { return SceneList.Count; }
			}

			private static int _editindex;
			/// <summary>
			/// Negative values are ignored. The setter moves the native edit canvas while running,
			/// stores the canvas name on the presentation (so Presentation must be loaded) and
			/// reloads Layer's list, which clears the layer selection. In Single mode it also moves
			/// the output canvas.
			/// </summary>
			public static int SelectedEditIndex
			{
				get { return _editindex; }
				set
				{
					if(value < 0) return;
					_editindex = value;
					if(IsRunning) FFsource.SetEditCanvas(value);
					Presentation.EditorCanvas = SceneList[value].CanvasName;
					Layer.LoadLayerList(LayerList);

					if(PreviewMode == PreviewModeEnum.Single)
					{
						SelectOutput(value);
					}

					Trigger.Event(SelectedEditCanvasIndexChanged);
				}
			}

			private static int _outputindex;
			/// <summary>
			/// Like SelectedEditIndex, but it only changes the output canvas and stores that
			/// canvas's name.
			/// </summary>
			public static int SelectedOutputIndex
			{
				get { return _outputindex; }
				set
				{
					if(value < 0) return;
					_outputindex = value;
					if(IsRunning) FFsource.SetOutputCanvas(value);
					Presentation.OutputCanvas = SceneList[value].CanvasName;
					Trigger.Event(SelectedOutputCanvasIndexChanged);
				}
			}

			public static Canvas GetCanvasAt(int index)
			{
				return SceneList[index];
			}

			public static void LoadSceneList(List<Canvas> list)
			{
				SceneList = list;
			}

			public static new string ToString()
			{
				return Name;
			}

			/// <summary>
			/// Maps -1 to 0 and exactly Count to Count - 1, so a move one step past either end
			/// lands on the nearest canvas. Other out-of-range values go straight to the setter.
			/// </summary>
			public static void SelectEdit(int index)
			{
				if(index == -1) { index = 0; }
				if(index == Count) { index = Count - 1; }
				SelectedEditIndex = index;
				Trigger.Event(SelectedEditCanvasIndexChanged);
			}

			/// <summary>
			/// Silently does nothing if no canvas has that name; when names repeat, the first match
			/// wins.
			/// </summary>
			public static void SelectEdit(string canvasname)
			{
				for(int i = 0; i < Count; i++)
				{
					if(SceneList[i].CanvasName == canvasname)
					{
						SelectEdit(i);
						return;
					}
				}
			}

			public static void SelectOutput(int index)
			{
				if(index == -1) { index = 0; }
				if(index == Count) { index = Count - 1; }
				SelectedOutputIndex = index;
				Trigger.Event(SelectedOutputCanvasIndexChanged);
			}

			public static void SelectOutput(string canvasname)
			{
				for(int i = 0; i < Count; i++)
				{
					if(SceneList[i].CanvasName == canvasname)
					{
						SelectOutput(i);
						return;
					}
				}
			}

			/// <summary>
			/// Looks for an unused "Canvas N" name. On a clash it increments the counter and
			/// restarts the scan by setting i to -1. For example, with "Canvas 1" and "Canvas 2"
			/// present and the counter at 1, it goes to 2, then 3, and settles on "Canvas 3". The
			/// counter never goes back down.
			/// </summary>
			public static void New()
			{
				for(int i = 0; i < SceneList.Count; i++)
				{
					if(SceneList[i].CanvasName == ("Canvas " + _newCanvasCount))
					{
						_newCanvasCount++;
						i = -1;
						continue;
					}
				}

				string name = "Canvas " + _newCanvasCount;
				List<BaseLayer> layerlist = new List<BaseLayer>();
				Canvas canvas = new Canvas {CanvasName = name, LayerList = layerlist, Hotkey = new Core.Hotkey(), WindowList = new List<Window>()};
				int nextselected = Count;
				Add(canvas);
				SelectEdit(nextselected);
			}

			/// <summary>
			/// Always appends, so the managed and native canvases share the same new position,
			/// which is returned for callers that render into it.
			/// </summary>
			public static int Add(Canvas canvas)
			{
				int position = Count;
				SceneList.Add(canvas);
				FFsource.AddCanvas(position);
				Trigger.Event(CanvasListChanged);
				return position;
			}

			public static void Rename(string name)
			{
				Rename(name, SelectedEditIndex);
			}

			public static void Rename(string name, int index)
			{
				SceneList[index].CanvasName = name;
				Trigger.Event(CanvasListChanged);
			}

			public static void DeleteSelected()
			{
				Delete(SelectedEditIndex);
			}

			public static void Copy()
			{
                Renderer.CanvasCopyBuffer = Settings.Clone(SelectedEdit);
			}

			public static void Cut()
			{
                Renderer.CanvasCopyBuffer = Settings.Clone(SelectedEdit);
				Delete(SelectedEditIndex);
			}

			/// <summary>
			/// The clone is appended at the end and its layers are rendered there. The native edit
			/// canvas is then set back to the one selected before the paste. Finally the clone is
			/// moved to just after that canvas without selecting it. Example: with canvas 1 of four
			/// selected, the clone is added at 4 and then moved to 2.
			/// </summary>
			public static void Paste()
			{
				int insertpos = SelectedEditIndex + 1;

				int canvasindex = Add(Settings.Clone(Renderer.CanvasCopyBuffer));

				RendererLock();
				FFsource.SetEditCanvas(canvasindex);
				foreach(BaseLayer layer in Renderer.CanvasCopyBuffer.LayerList.AsEnumerable().Reverse())
				{
					int addresult = layer.Render(0);
					if(addresult != 1) continue;
					FFsource.SetLayerOptions(0, layer.X, layer.Y, layer.Width, layer.Height, layer.LayerAspectRatio, layer.Visible, layer.Locked, layer.Alpha);
				}
				FFsource.SetEditCanvas(insertpos - 1);
				RendererUnlock();
				Sort.ToIndex(canvasindex, insertpos, false);
			}

			/// <summary>
			/// The last remaining canvas can never be deleted. After the removal, the same index is
			/// selected, or the new last canvas if the deleted one was at the end.
			/// </summary>
			public static void Delete(int index)
			{
				if(Count <= 1) return;
				SceneList.RemoveAt(index);
				FFsource.RemoveCanvas(index);
				int nextindex = index;
				if(nextindex >= Count) { nextindex = Count - 1; }
				SelectEdit(nextindex);

				Trigger.Event(CanvasListChanged);
			}

			public static void Duplicate()
			{
				Duplicate(SelectedEditIndex, SelectedEditIndex + 1);
			}

			/// <summary>
			/// Works like Paste: append a clone, render its layers into the new native canvas, then
			/// move it to the destination. The move does not select anything itself, so
			/// SelectEdit(destination) is called explicitly afterward.
			/// </summary>
			public static void Duplicate(int source, int destination)
			{
				int newcanvasindex = Count;
                Canvas duplicate03 = Settings.Clone(SceneList[source]);
				Add(duplicate03);

				FFsource.SetEditCanvas(newcanvasindex);
				foreach(BaseLayer layer in duplicate03.LayerList.AsEnumerable().Reverse())
				{
					int addresult = layer.Render(0);
					if(addresult != 1) continue;
					FFsource.SetLayerOptions(0, layer.X, layer.Y, layer.Width, layer.Height, layer.LayerAspectRatio, layer.Visible, layer.Locked, layer.Alpha);
				}

				Scene.Sort.ToIndex(newcanvasindex, destination, false);
				SelectEdit(destination);

				Trigger.Event(CanvasListChanged);
			}

			#region Hotkeys
			/// <summary>
			/// Each canvas holds at most one hotkey object, and clearing it stores null.
			/// </summary>
			public static class Hotkey
			{
				public static void Set(Core.Hotkey hotkey)
				{
					Set(hotkey, SelectedEditIndex);
					Trigger.Event(CanvasHotkeyChanged);
				}

				public static void Set(Core.Hotkey hotkey, int index)
				{
					hotkey.Name = Scene.Name;
					hotkey.Id = SelectedEditIndex + 100;
					SceneList[index].Hotkey = hotkey;
					Trigger.Event(CanvasHotkeyChanged);
				}

				public static void Clear()
				{
					Clear(SelectedEditIndex);
				}

				public static void Clear(int index)
				{
					SceneList[index].Hotkey = null;
					Trigger.Event(CanvasHotkeyChanged);
				}

				public static Core.Hotkey Get()
				{
					return Get(SelectedEditIndex);
				}

				public static Core.Hotkey Get(int index)
				{
					return SceneList[index].Hotkey;
				}

				/// <summary>
				/// Returns only hotkeys whose Key is non-empty, in canvas order. The result is null
				/// when there is no scene list.
				/// </summary>
				public static List<Core.Hotkey> All()
				{
					if(_sceneList != null) return SceneList.Where(canvas => (canvas.Hotkey != null && !string.IsNullOrEmpty(canvas.Hotkey.Key))).Select(canvas => canvas.Hotkey).ToList();
					return default(List<Core.Hotkey>);
				}
			}
			#endregion

			#region Sorting
			public static class Sort
			{
				public static void Top()
				{
					ToIndex(0);
				}

				public static void Up()
				{
					ToIndex(SelectedEditIndex - 1);
				}

				public static void Down()
				{
					ToIndex(SelectedEditIndex + 1);
				}

				public static void Bottom()
				{
					ToIndex(SceneList.Count - 1);
				}

				/// <summary>
				/// The list move is done as insert-then-remove. Example: source 3 to destination 1
				/// inserts at 1, which pushes the original to 4, and then removes index 4. Source 1
				/// to destination 3 inserts at 4 and removes 1, so the item lands at 3. A target
				/// outside the list, or equal to the source, is ignored, which makes Up at 0 and
				/// Down at the end do nothing.
				/// </summary>
				public static void ToIndex(int sourceindex, int destinationindex, bool selectnewcanvas = true)
				{
					if(destinationindex < 0 || destinationindex >= SceneList.Count || sourceindex == destinationindex) return;

					Canvas canvas = SceneList[sourceindex];
					if(sourceindex > destinationindex)
					{
						SceneList.Insert(destinationindex, canvas);
						SceneList.RemoveAt(sourceindex + 1);
					}
					else
					{
						SceneList.Insert(destinationindex + 1, canvas);
						SceneList.RemoveAt(sourceindex);
					}
					// "stepped" tells the native swap whether the move spans more than one
					// position, so it is false for moves between neighbours.
					bool stepped = Math.Abs(sourceindex - destinationindex) > 1;
					FFsource.SwapCanvas(sourceindex, destinationindex, stepped);

					if(selectnewcanvas) SelectEdit(destinationindex);
					Trigger.Event(CanvasListChanged);
				}

				public static void ToIndex(int index)
				{
					ToIndex(SelectedEditIndex, index);
				}
			}
			#endregion
		}
		#endregion

		#region Layer
		/// <summary>
		/// Layer operations on the current edit canvas's layer list. The selected index lives in
		/// FFsource, and most helpers act on whichever layer it points to.
		/// </summary>
		public static class Layer
		{
			private static List<BaseLayer> _layerList = new List<BaseLayer>();
			public static List<BaseLayer> LayerList
			{
				get { return _layerList; }
				set
				{
					_layerList = value;
					Trigger.Event(LayerListChanged);
				}
			}
			
			/// <summary>
			/// The getter returns null for -1 or an out-of-range selection. The setter replaces the
			/// list entry at the selected index.
			/// </summary>
			public static BaseLayer Selected
			{
				get
				{
					return (SelectedIndex != -1 && SelectedIndex < LayerList.Count) ? LayerList[SelectedIndex] : null;
				}
				set
				{
					LayerList[SelectedIndex] = value;
					Trigger.Event(LayerListChanged);
				}
			}

			/// <summary>
			/// The getter always asks FFsource, even while stopped. The setter does nothing while
			/// stopped, so selection changes made before Start are dropped.
			/// </summary>
			public static int SelectedIndex
			{
				get { return FFsource.GetSelectedLayer(); }
				set
				{
					if(!IsRunning) return;
					FFsource.SelectLayer(value);
					Trigger.Event(SelectedLayerIndexChanged);
				}
			}

            public static void GetSelectedLayer()
            {
                Select(FFsource.GetSelectedLayer());
            }

			public static int Count
			{
				get { return LayerList.Count; }
			}

			/// <summary>
			/// Replacing the list always clears the layer selection, since the old index means
			/// nothing in another canvas.
			/// </summary>
			public static void LoadLayerList(List<BaseLayer> list)
			{
				LayerList = list;
				Select(-1);
			}

			public static void DeleteSelected()
			{
				if(Selected != null && Selected.Locked) return;
				if(SelectedIndex != -1)
				{
					DeleteAt(SelectedIndex);
				}
			}

			/// <summary>
			/// Removes the layer from the model and the native canvas at the same index. It then
			/// selects the layer just above it (index - 1), or index 0 when the first layer was
			/// removed; on an emptied list Select turns that 0 into -1.
			/// </summary>
			public static void DeleteAt(int index)
			{
				if(Selected.Locked) return;
				LayerList.RemoveAt(index);
				FFsource.RemoveLayer(index);
				if(index - 1 >= 0)
				{
					Select(index - 1);
				}
				else
				{
					Select(0);
				}
				Trigger.Event(LayerListChanged);
			}

			public static void Delete(BaseLayer layer)
			{
				if(Selected.Locked) return;
				int index = LayerList.IndexOf(layer);
				DeleteAt(index);
			}

			/// <summary>
			/// Only exactly Count is clamped down to Count - 1; every other value, including -1, is
			/// passed to FFsource unchanged.
			/// </summary>
			public static void Select(int index)
			{
				if(index == Count)
				{
					index = Count - 1;
				}

				SelectedIndex = index;
			}

			public static void UpdateAllLayerData()
			{
				if(!IsRunning) return;
				for(int i = 0; i < _layerList.Count; i++)
				{
					GetLayerData(i);
				}
			}

			/// <summary>
			/// Copies the native layer's current geometry and flags back into the model after
			/// FFsource has changed it. A crop size of -1 on both axes means there is no crop;
			/// otherwise it is stored only on text and now-playing text layers.
			/// </summary>
			public static void GetLayerData(int index)
			{
				int x, y, width, height;
				bool visible, locked;
				float aspectratio, alpha;
				FFsource.GetLayerOptions(index, out x, out y, out width, out height, out aspectratio, out visible, out locked, out alpha);
				int cropw, croph;
				FFsource.GetLayerBoundaries(index, out cropw, out croph);

				BaseLayer layer = LayerList[index];
				layer.X = x;
				layer.Y = y;
				layer.Width = width;
				layer.Height = height;
				layer.LayerAspectRatio = aspectratio;
				layer.Visible = visible;
				layer.Locked = locked;
				layer.Alpha = alpha;

				if(cropw != -1 || croph != -1)
				{
					LayerText ltext = layer as LayerText;
					if(ltext != null)
					{
						ltext.CropW = cropw;
						ltext.CropH = croph;
						return;
					}
					else
					{
						LayerTextNowPlaying lnp = layer as LayerTextNowPlaying;
						if(lnp != null)
						{
							lnp.CropW = cropw;
							lnp.CropH = croph;
						}
					}
				}
                Trigger.Event(LayerDataChanged);
			}

			/// <summary>
			/// New layers always go to index 0 and 0 is returned, so Render(Add(x)) renders the
			/// layer that was just added.
			/// </summary>
			public static int Add(BaseLayer layer)
			{
				LayerList.Insert(0, layer); 
				Trigger.Event(LayerListChanged);
				return 0;
			}

			/// <summary>
			/// On success (state 1) the model's options are pushed to the native layer. The values
			/// are then read back, so the model holds whatever FFsource actually applied.
			/// </summary>
			public static int Render(int index)
			{
				BaseLayer layer = LayerList[index];
				int state = layer.Render(index);
				if(state == 1)
				{
					FFsource.SetLayerOptions(index, layer.X, layer.Y, layer.Width, layer.Height, layer.LayerAspectRatio, layer.Visible, layer.Locked, layer.Alpha);
					GetLayerData(index);
				}

				return state;
			}

			public static void Cut()
			{
                LayerCopyBuffer = Settings.Clone(Selected);
				DeleteSelected();
				Trigger.Event(LayerListChanged);
			}

			public static void Copy()
			{
                LayerCopyBuffer = Settings.Clone(Selected);
			}

			/// <summary>
			/// The clone is added at index 0 and rendered there. It is then moved to one past the
			/// currently selected index, without changing the selection.
			/// </summary>
			public static void Paste()
			{
				Render(Add(Settings.Clone(LayerCopyBuffer)));
				Sort.ToIndex(0, SelectedIndex + 1, false);
                Trigger.Event(LayerListChanged);
			}

			/// <summary>
			/// Render and Add work on the current edit canvas, so the destination is selected
			/// temporarily and the original edit canvas is restored afterward. Each switch reloads
			/// the layer list and clears the layer selection.
			/// </summary>
			public static void DuplicateLayer(int sourcecanvas, int sourcelayer, int destinationcanvas)
			{
				int editstore = Scene.SelectedEditIndex;
				BaseLayer source = Scene.SceneList[sourcecanvas].LayerList[sourcelayer];
				Scene.SelectEdit(destinationcanvas);
				Render(Add(Settings.Clone(source)));
				Scene.SelectEdit(editstore);
                Trigger.Event(LayerListChanged);
			}

			/// <summary>
			/// Captures the source canvas and layer first, because each DuplicateLayer call changes
			/// the edit canvas and resets the selection. The selected layer is then copied to every
			/// other canvas.
			/// </summary>
			public static void DuplicateLayer()
			{
				int sourcecanvas = Scene.SelectedEditIndex, sourcelayer = SelectedIndex;
				for(int i = 0; i < Scene.Count; i++)
				{
					if(i != sourcecanvas) DuplicateLayer(sourcecanvas, sourcelayer, i);
				}
			}

			public static new string ToString()
			{
				return Base.Name;
			}

			public static void SetLock(bool state)
			{
				Selected.Locked = state;
				FFsource.SetLayerLocked(SelectedIndex, state);
				Trigger.Event(LayerLockedChanged);
			}

			/// <summary>
			/// The flag is flipped on the model first; SetLock then writes the same value again and
			/// sends it to FFsource.
			/// </summary>
			public static void ToggleLock()
			{
				Selected.Locked = !Selected.Locked;
				SetLock(Selected.Locked);
			}

            public static void Rename(string newname)
            {
                Layer.Base.Name = newname;
            }

			public static void ToggleVisibility()
			{
				if(Selected.Locked) return;
				Selected.Visible = !Selected.Visible;
				SetVisibility(Selected.Visible);
			}

			public static void SetVisibility(bool state)
			{
				if(Selected.Locked) return;
				Selected.Visible = state;
				FFsource.SetLayerVisibility(SelectedIndex, state);
				Trigger.Event(LayerVisibilityChanged);
			}

			/// <summary>
			/// FFsource computes the new position, or for the next two methods the size, and
			/// GetLayerData pulls the result back into the model.
			/// </summary>
			public static void Center()
			{
				if(Selected.Locked) return;
				FFsource.LayerMoveToCenter(SelectedIndex);
				GetLayerData(SelectedIndex);
				Trigger.Event(LayerDataChanged);
			}

			public static void FitToCanvas()
			{
				if(Selected.Locked) return;
				FFsource.LayerFitToCanvas(SelectedIndex);
				GetLayerData(SelectedIndex);
				Trigger.Event(LayerDataChanged);
			}

			public static void Reset()
			{
				if(Selected.Locked) return;
				FFsource.LayerResetSize(SelectedIndex);
				GetLayerData(SelectedIndex);
				Trigger.Event(LayerDataChanged);
			}

			/// <summary>
			/// Pushes all of the selected layer's model values to FFsource in a single call; the
			/// Location and Size setters rely on this after changing one field.
			/// </summary>
			public static void SetLayerOptions()
			{
				FFsource.SetLayerOptions(SelectedIndex, Selected.X, Selected.Y, Selected.Width, Selected.Height, Selected.LayerAspectRatio, Selected.Visible, Selected.Locked, Selected.Alpha);
			}

			#region Layer Base
			/// <summary>
			/// Property-style access to the selected layer. Every setter returns early on a locked
			/// layer, and Selected must be non-null.
			/// </summary>
			public static class Base
			{
				public static string Name
				{
					get { return Layer.Selected.LayerName; }
					set
					{
						if(Layer.Selected.Locked) return;
						Layer.Selected.LayerName = value;
						Trigger.Event(LayerDataChanged);
					}
				}

				public static float Alpha
				{
					get { return Layer.Selected.Alpha; }
					set
					{
						if(Layer.Selected.Locked) return;
						Layer.Selected.Alpha = value;
						FFsource.SetLayerTransparency(SelectedIndex, value);
						Trigger.Event(LayerDataChanged);
					}
				}

				public static bool Locked
				{
					get { return Layer.Selected.Locked; }
				}

                public static bool Visible
                {
                    get { return Layer.Selected.Visible; }
                }

				public static class Location
				{
					public static int X
					{
						get { return Layer.Selected.X; }
						set
						{
							if(Layer.Selected.Locked) return;
							Layer.Selected.X = value;
							Layer.SetLayerOptions();
							Trigger.Event(LayerDataChanged);
						}
					}

					public static int Y
					{
						get { return Layer.Selected.Y; }
						set
						{
							if(Layer.Selected.Locked) return;
							Layer.Selected.Y = value;
							Layer.SetLayerOptions();
							Trigger.Event(LayerDataChanged);
						}
					}
				}

				public static class Size
				{
					public static int Width
					{
						get { return Layer.Selected.Width; }
						set
						{
							if(Layer.Selected.Locked) return;
							Layer.Selected.Width = value;
							Layer.SetLayerOptions();
							Trigger.Event(LayerDataChanged);
						}
					}

					public static int Height
					{
						get { return Layer.Selected.Height; }
						set
						{
							if(Layer.Selected.Locked) return;
							Layer.Selected.Height = value;
							Layer.SetLayerOptions();
							Trigger.Event(LayerDataChanged);
						}
					}

					public static float AspectRatio
					{
						get { return Layer.Selected.LayerAspectRatio; }
						set
						{
							if(Layer.Selected.Locked) return;
							Layer.Selected.LayerAspectRatio = value;
							Layer.SetLayerOptions();
							Trigger.Event(LayerDataChanged);
						}
					}
				}
			}
			#endregion

			#region Sorting
			public static class Sort
			{
				public static void Top()
				{
					ToIndex(0);
				}

				public static void Up()
				{
					ToIndex(SelectedIndex - 1);
				}

				public static void Down()
				{
					ToIndex(SelectedIndex + 1);
				}

				public static void Bottom()
				{
					ToIndex(LayerList.Count - 1);
				}

				public static void ToIndex(int index)
				{
					ToIndex(SelectedIndex, index);
				}

				/// <summary>
				/// Uses the same insert-then-remove move and "stepped" flag as Scene.Sort.ToIndex,
				/// applied to the layer list and FFsource.SwapLayer.
				/// </summary>
				public static void ToIndex(int source, int target, bool selectnewlayer = true)
				{
					if(target < 0 || target >= LayerList.Count || source == target) return;

					BaseLayer layer = LayerList[source];
					if(source > target)
					{
						LayerList.Insert(target, layer);
						LayerList.RemoveAt(source + 1);
					}
					else
					{
						LayerList.Insert(target + 1, layer);
						LayerList.RemoveAt(source);
					}
					bool stepped = Math.Abs(source - target) > 1;
					FFsource.SwapLayer(source, target, stepped);

					if(selectnewlayer) Select(target);
					Trigger.Event(LayerListChanged);
				}
			}
			#endregion
		}
		#endregion

		/// <summary>
		/// Records a layer that failed to render during PopulateFFsource, so it can be removed from
		/// its canvas after the enumeration finishes.
		/// </summary>
		private struct FailedLayer
		{
			public readonly int CanvasIndex;
			public readonly BaseLayer LayerObject;

			public FailedLayer(int canvasIndex, BaseLayer layerObject)
			{
                CanvasIndex = canvasIndex;
                LayerObject = layerObject;
            }
		}
	}
}
