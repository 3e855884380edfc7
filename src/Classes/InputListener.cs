/*
 * Polls the keyboard through GetAsyncKeyState every 50 ms while enabled and raises the down and up
 * events whenever a watched key changes between released and pressed. In normal mode only
 * registered keys are checked, and each event carries the current Shift, Control, Alt and left Win
 * flags. GrabKey switches the loop to scan every key code so the user can bind a hotkey. While it
 * does, the existing event subscribers are detached and then restored when the first non-mouse key
 * is released. Start must be called for any polling to happen, and KeyStates is shared by both
 * modes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FFsplit.Forms;
using System.Windows.Forms;

namespace FFsplit.Classes
{
    public static class InputListener
    {
        /// <summary>
        /// Duplicates are never added, so each registered code is polled once per cycle.
        /// </summary>
        private static readonly List<int> RegisteredKeys = new List<int>();
        /// <summary>
        /// Holds the pressed state last seen for each key code, indexed by that code. Comparing it
        /// with the live state turns polling into single down and up edges.
        /// </summary>
        private static readonly bool[] KeyStates = new bool[261];

        private static bool _enabled;
        private static bool _grabKeyMode;
        private static string _grabbedKey;
        private static string _grabbedModKey;
        private static Hotkey _grabbedhotkey;
        private static EventHandler<EventArgs> _olddownevent;
        private static EventHandler<EventArgs> _oldupevent;

        public static bool Enabled => _enabled;

        public static event EventHandler<EventArgs> HotkeyDownEvent;

        public static event EventHandler<EventArgs> HotkeyUpEvent;

        public static void Start()
        {
            _grabKeyMode = false;
            _enabled = true;
            Listener();
        }

        public static void Stop()
        {
            _enabled = false;
        }

        public static void RegisterKey(int key)
        {
            if (!RegisteredKeys.Contains(key)) RegisteredKeys.Add(key);
        }

        public static void UnregisterAllKeys()
        {
            RegisteredKeys.Clear();
        }

        public class KeyState
        {
            public readonly bool AltKey;
            public readonly bool ControlKey;
            public readonly int Key;
            public readonly bool ShiftKey;
            public readonly bool WinKey;

            public KeyState(int key, bool shiftKey, bool controlKey, bool altKey, bool winKey)
            {
                Key = key;
                ShiftKey = shiftKey;
                ControlKey = controlKey;
                AltKey = altKey;
                WinKey = winKey;
            }
        }

        private static void ResetStates()
        {
            // Reads and discards the async state of each code from 0 to 255 and clears the stored
            // flags. As a result, the next poll reports any key still held as a fresh press.
            for (var i = 0; i < 256; i++)
            {
                NativeMethods.GetAsyncKeyState(i);
                KeyStates[i] = false;
            }
        }

        public static async Task<Hotkey> GrabKey()
        {
            _grabKeyMode = true;

            _grabbedhotkey = null;

            _grabbedKey = "";
            _grabbedModKey = "";
            // The current subscriber lists are saved and removed so bound hotkeys do not fire
            // while a new one is being captured. GrabKeyUp adds them back.
            _olddownevent = HotkeyDownEvent;
            _oldupevent = HotkeyUpEvent;
            HotkeyDownEvent -= _olddownevent;
            HotkeyUpEvent -= _oldupevent;
            ResetStates();

            HotkeyDownEvent += GrabKeyDown;
            HotkeyUpEvent += GrabKeyUp;
            var box = new DialogBox("Hotkey", "Press any key to bind a hotkey.\nPress escape to cancel.");
            box.Show(Global.Main);
            while (_grabKeyMode) await Task.Delay(100);
            box.Dispose();
            // Stays null when Escape was the last key pressed, which cancels the binding.
            return _grabbedhotkey;
        }

        private static void GrabKeyDown(object sender, EventArgs e)
        {
            // Each press clears the main key, so only the last non-modifier key pressed counts.
            // Pressing a modifier after a key leaves no main key.
            _grabbedKey = "";
            var keyState = (KeyState) sender;
            if (keyState.Key == (int) Keys.LButton || keyState.Key == (int) Keys.RButton) return;
            // Codes from LShiftKey to RMenu are the left and right Shift, Control and Alt keys.
            // They are kept as the modifier name rather than the key.
            if (keyState.Key >= (int) Keys.LShiftKey && keyState.Key <= (int) Keys.RMenu)
            {
                var grabbedKey = (Keys) keyState.Key;
                if (grabbedKey != Keys.None) _grabbedModKey = grabbedKey.ToString();
                return;
            }
            if (keyState.Key !=(int) Keys.None) _grabbedKey = ((Keys) keyState.Key).ToString();
        }

        private static void GrabKeyUp(object sender, EventArgs e)
        {
            var keyState = (KeyState) sender;
            // The first release of any key other than a mouse button ends the capture, even if it
            // is a modifier released before the main key.
            if (keyState.Key == (int) Keys.LButton || keyState.Key == (int) Keys.RButton) return;
            if (_grabbedKey != Keys.Escape.ToString())
            {
                _grabbedhotkey = new Hotkey
                {
                    Key = _grabbedKey,
                    ModKey = _grabbedModKey
                };
                // When only a modifier was pressed, it becomes the key itself. For example,
                // pressing only LShiftKey gives Key "LShiftKey" with an empty ModKey, while
                // LControlKey then F5 gives Key "F5" with ModKey "LControlKey".
                if (_grabbedhotkey.Key == "" && _grabbedhotkey.ModKey != "")
                {
                    _grabbedhotkey.Key = _grabbedhotkey.ModKey;
                    _grabbedhotkey.ModKey = "";
                }
                Keys result;
                var code = 0;
                // Turns the stored name back into its key code so the normal loop will poll it. If
                // the name does not parse, code 0 is registered.
                if (Enum.TryParse(_grabbedhotkey.Key, out result)) code = (int) result;
                RegisterKey(code);
            }
            _grabKeyMode = false;
            HotkeyDownEvent -= GrabKeyDown;
            HotkeyUpEvent -= GrabKeyUp;
            // State is cleared before the old handlers return, so a key still held from the
            // capture reaches them as a new press.
            ResetStates();
            HotkeyDownEvent += _olddownevent;
            HotkeyUpEvent += _oldupevent;
        }

        /// <summary>
        /// Runs as a fire-and-forget loop that resumes on the caller's context after each delay. It
        /// ends on the first pass after Stop sets Enabled to false.
        /// </summary>
        private static async void Listener()
        {
            while (_enabled)
            {
                if (!_grabKeyMode)
                {
                    // If grab hotkey mode is off, check shift, control, alt, and win key.
                    var shift = NativeMethods.GetAsyncKeyState((int) Keys.ShiftKey);
                    var ctrl = NativeMethods.GetAsyncKeyState((int) Keys.ControlKey);
                    var alt = NativeMethods.GetAsyncKeyState((int) Keys.Menu);
                    var win = NativeMethods.GetAsyncKeyState((int) Keys.LWin);

                    // Loop over registered keys.
                    foreach (var key in RegisteredKeys)
                    {
                        var state = NativeMethods.GetAsyncKeyState(key);

                        // The 32768 mask tests the top bit of the returned value, which
                        // GetAsyncKeyState sets while the key is down.
                        if ((state & 32768) != 0 && !KeyStates[key]) // Key down
                        {
                            KeyStates[key] = true;
                            var ks = new KeyState(key, (shift & 32768) != 0, (ctrl & 32768) != 0, (alt & 32768) != 0,
                                (win & 32768) != 0);
                            HotkeyDownEvent?.Invoke(ks, new EventArgs());
                        }
                        else if ((state & 32768) == 0 && KeyStates[key]) // Key up
                        {
                            KeyStates[key] = false;
                            var ks = new KeyState(key, (shift & 32768) != 0, (ctrl & 32768) != 0, (alt & 32768) != 0,
                                (win & 32768) != 0);
                            HotkeyUpEvent?.Invoke(ks, new EventArgs());
                        }
                    }
                }
                else
                {
                    // Grab hotkey mode is on. Check all keys.
                    for (var key = 1; key < 256; key++)
                    {
                        var state = NativeMethods.GetAsyncKeyState(key);

                        if ((state & 32768) != 0 && !KeyStates[key]) // Key down
                        {
                            KeyStates[key] = true;
                            var ks = new KeyState(key, false, false, false, false);
                            HotkeyDownEvent?.Invoke(ks, new EventArgs());
                        }
                        else if ((state & 32768) == 0 && KeyStates[key]) // Key up
                        {
                            KeyStates[key] = false;
                            var ks = new KeyState(key, false, false, false, false);
                            HotkeyUpEvent?.Invoke(ks, new EventArgs());
                        }
                    }
                }
                await Task.Delay(50);
            }
        }
    }
}
