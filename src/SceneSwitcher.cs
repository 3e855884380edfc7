/*
 * Switches the main window's selected canvas to follow whichever application is in the foreground.
 * Canvases in the first presentation list the windows they watch, and WatchList flattens them into
 * process-name and canvas-index pairs, rebuilt on every access. Turning Enabled on starts a
 * polling loop that stops when switching is turned off or nothing is watched. GenerateWindowList
 * gathers the choices from running processes with a main window, plus a "NONE" entry that matches
 * when no watched application is in front.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using FFsplit.Objects;
using FFsplit.Forms;
using FFsplit.Classes;

namespace FFsplit
{
    static class SceneSwitcher
    {
        public static List<Window> WindowList;

        public static bool Enabled
        {
            get => Settings.Current.Main.SwitcherEnabled;
            set
            {
                Settings.Current.Main.SwitcherEnabled = value;
                // Only turning it on starts a loop, so setting false just lets the running loop
                // end on its next check.
                if ( value )
                    StateChecker();
            }
        }

        private static int UpdateInterval
        {
            get
            {
                // A stored interval of 0 falls back to 50 ms.
                return Settings.Current.Main.SwitcherUpdateInterval == 0
                    ? 50
                    : Settings.Current.Main.SwitcherUpdateInterval;
            }
        }

        static Process ActiveProcess
        {
            get
            {
                uint id;
                // Resolves the foreground window to its owning process id, then to the process
                // object.
                NativeMethods.GetWindowThreadProcessId(NativeMethods.GetForegroundWindow(), out id);
                return Process.GetProcessById((int)id);
            }
        }

        public static List<WatchItem> WatchList
        {
            get
            {
                var result = new List<WatchItem>();
                var p = Settings.Current.PresentationList[0];
                // For example, canvas 0 watching A and B and canvas 2 watching C gives the items
                // (A,0), (B,0) and (C,2). Canvases with no windows add nothing.
                for (var c = 0; c < p.CanvasList.Count; c++)
                    if ( p.CanvasList[c].WindowList != null &&
                                p.CanvasList[c].WindowList.Any() )
                    {
                        var i = c;
                        result.AddRange(
                            p.CanvasList[c].WindowList.Select(window => new WatchItem {CanvasIndex = i, Process = window}));
                    }
                return result;
            }
        }

        public static string[] CanvasNames()
        {
            return Settings.Current.PresentationList[0].CanvasList.Select(canvas => canvas.CanvasName).ToArray();
        }

        public static string[] WindowNames()
        {
            return WindowList.Select(window => !string.IsNullOrWhiteSpace(window.Name)
                                                ? window.Name
                                                : "[" + window.ProcessName + "]").ToArray();
        }

        public static void GenerateWindowList()
        {
            var swlist = Process.GetProcesses()
                .Where(process => process.MainWindowHandle != IntPtr.Zero)
                .Select(process => new Window {Name = process.MainWindowTitle, ProcessName = Utilities.Hacks.GetRealProcessName(process)})
                .ToList();

            // Add None
            swlist.Add(new Window {ProcessName = "NONE", Name = "No active window"});
            // Because the NONE entry is always appended, the list is never empty at this point.
            WindowList = (swlist.Any() ? swlist : null);
        }

        internal class WatchItem
        {
            public Window Process { get; set; }
            public int CanvasIndex { get; set; }
        }

        private static async void StateChecker()
        {
            while (Settings.Current.Main.SwitcherEnabled)
            {
                if (!WatchList.Any())
                {
                    Settings.Current.Main.SwitcherEnabled = false;
                    // This goes through the setter with false, so no second loop is started.
                    Enabled = false;
                    break;
                }

                var canvasindex = await CheckWatchList();

                // A result of -1 means nothing matched, and the current selection is left as it
                // is.
                if (canvasindex != -1)
                    Global.Main.CanvasListBox.SelectedIndex = canvasindex;

                await Task.Delay(UpdateInterval);
            }
        }

        private static async Task<int> CheckWatchList()
        {
            // The first watch item whose process name equals the foreground process's real name
            // wins, so the lowest canvas index wins when a process appears under several canvases.
            // The foreground process is looked up again for each item tested.
            foreach (var watchitem in WatchList.Where(watchitem => watchitem.Process.ProcessName == Utilities.Hacks.GetRealProcessName(ActiveProcess)))
            {
                // A match returns only after a 250 ms pause, which adds to the loop's own
                // interval.
                await Task.Delay(250);
                return watchitem.CanvasIndex;
            }
            // If no watched process is in front, the canvas of the first "NONE" item is used, if
            // one exists.
            foreach ( var watchitem in WatchList.Where(watchitem => watchitem.Process.ProcessName == "NONE") )
            {
                return watchitem.CanvasIndex;
            }
            return -1;
        }
    }
}
