/*
 * Polls the live key state on a loop and turns changes into hotkey down and up events, or, while
 * grabbing, captures one key combination for binding. Start runs the Listener loop, which checks
 * either only the registered key codes, with modifier flags, or every code from 1 to 255. GrabKey
 * swaps the subscribed handlers for its own pair and waits until GrabKeyUp ends grab mode and puts
 * them back. KeyStates is shared by both modes and remembers whether each code was last seen down,
 * so a press fires one down and one up event.
 */
using FFsplit.Forms;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FFsplit.Core
{
    public static class InputListener
    {
        /// <summary>
        /// Virtual-key codes polled outside grab mode; RegisterKey keeps them unique, and each code
        /// must be below 261 because it indexes KeyStates.
        /// </summary>
        private static readonly List<Int32> RegisteredKeys = new List<Int32>();
        /// <summary>
        /// Last seen pressed state per key code; an event fires only when the live state differs
        /// from this entry.
        /// </summary>
        private static readonly Boolean[] KeyStates = new Boolean[261];

        private static Boolean _enabled;
        public static Boolean Enabled { get { return _enabled; } }

        private static Boolean _grabKeyMode = false;
        private static String _grabbedKey;
        private static String _grabbedModKey;
        private static Hotkey _grabbedhotkey;
        /// <summary>
        /// Combined delegates of every handler subscribed when GrabKey started, reattached by
        /// GrabKeyUp.
        /// </summary>
        private static EventHandler<EventArgs> _olddownevent, _oldupevent;

        public static event EventHandler<EventArgs> HotkeyDownEvent;
        public static event EventHandler<EventArgs> HotkeyUpEvent;

        /// <summary>
        /// Listener keeps looping until Stop clears _enabled, which it checks once per 50 ms pass.
        /// </summary>
        public static void Start() { _grabKeyMode = false; _enabled = true; Listener(); }
        public static void Stop() { _enabled = false; }
        public static void RegisterKey(Int32 key) { if (!RegisteredKeys.Contains(key)) RegisteredKeys.Add(key); }
        public static void UnregisterAllKeys() { RegisteredKeys.Clear(); }

        private static void ResetStates()
        {
            // Reads each code once and marks it up, so a key still held afterwards gives a fresh
            // down event on the next poll.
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
            // Removing the stored multicast delegates detaches all existing subscribers at once,
            // so only the grab handlers see keys until they are restored.
            _olddownevent = HotkeyDownEvent;
            _oldupevent = HotkeyUpEvent;
            HotkeyDownEvent -= _olddownevent;
            HotkeyUpEvent -= _oldupevent;
            ResetStates();
            HotkeyDownEvent += GrabKeyDown;
            HotkeyUpEvent += GrabKeyUp;

            // The dialog is modeless; the loop below yields every 100 ms until GrabKeyUp clears
            // _grabKeyMode, and the result stays null when escape cancels.
            var dialog = new DialogBox("Hotkey", "Press any key to bind a hotkey.\nPress escape to cancel.", MessageBoxButtons.OK, false);
            dialog.Show(Global.Main);

            while (_grabKeyMode) await Task.Delay(100);
            dialog.Dispose();
            return _grabbedhotkey;
        }

        private static void GrabKeyDown(Object sender, EventArgs e)
        {
            _grabbedKey = "";
            KeyState keySate = (KeyState)sender;
            // Codes 1 and 2 are the left and right mouse buttons in Keys, so clicks are ignored.
            if (keySate.Key == 1 || keySate.Key == 2) return;
            // Codes 160 to 165 are the left and right Shift, Control and Menu keys and become the
            // modifier; any other code replaces the main key. Each down clears the main key first,
            // so a modifier pressed after a key leaves only the modifier.
            if (keySate.Key > 159 && keySate.Key < 166)
            {
                Keys key = (Keys)keySate.Key;
                if (key != Keys.None) _grabbedModKey = key.ToString();
            }
            else if (keySate.Key != 0) _grabbedKey = ((Keys)keySate.Key).ToString();
        }

        private static void GrabKeyUp(Object sender, EventArgs e)
        {
            KeyState keySate = (KeyState)sender;
            if (keySate.Key == 1 || keySate.Key == 2) return;
            // The first release of any non-mouse key ends the grab; releasing escape leaves
            // _grabbedhotkey null.
            if (_grabbedKey != Keys.Escape.ToString())
            {
                _grabbedhotkey = new Hotkey
                {
                    Key = _grabbedKey,
                    ModKey = _grabbedModKey
                };

                // A lone modifier becomes the key itself, e.g. pressing only LShiftKey gives Key
                // "LShiftKey" and ModKey "".
                if (_grabbedhotkey.Key == "" && _grabbedhotkey.ModKey != "")
                {
                    _grabbedhotkey.Key = _grabbedhotkey.ModKey;
                    _grabbedhotkey.ModKey = "";
                }
                Keys ekey;
                var iekey = 0;
                // The name is parsed back into its Keys code so the listener polls it; when
                // parsing fails, code 0 is registered.
                if (Enum.TryParse(_grabbedhotkey.Key, out ekey)) iekey = (int)ekey;
                RegisterKey(iekey);
            }

            _grabKeyMode = false;
            HotkeyDownEvent -= GrabKeyDown;
            HotkeyUpEvent -= GrabKeyUp;
            ResetStates();
            HotkeyDownEvent += _olddownevent;
            HotkeyUpEvent += _oldupevent;
        }

        private static async void Listener()
        {
            while (_enabled)
            {
                if (!_grabKeyMode)
                {
                    var shift = NativeMethods.GetAsyncKeyState(16);
                    var ctrl = NativeMethods.GetAsyncKeyState(17);
                    var alt = NativeMethods.GetAsyncKeyState(18);
                    var lwin = NativeMethods.GetAsyncKeyState(91);

                    // ToArray takes a snapshot so handlers can call RegisterKey or
                    // UnregisterAllKeys without breaking the enumeration. Modifiers are read once
                    // per pass, so every event in a pass carries the same flags.
                    foreach (var key in RegisteredKeys.ToArray())
                    {
                        var keyState = NativeMethods.GetAsyncKeyState(key);
                        // The high bit 0x8000 means the key is down right now; comparing with
                        // KeyStates limits events to transitions.
                        if ((keyState & 0x8000) != 0 && !KeyStates[key])
                        {
                            KeyStates[key] = true;
                            KeyState ks = new KeyState(key, (shift & 0x8000) != 0, (ctrl & 0x8000) != 0, (alt & 0x8000) != 0, (lwin & 0x8000) != 0);
                            if (HotkeyDownEvent != null) HotkeyDownEvent(ks, new EventArgs());
                        }
                        else if ((keyState & 0x8000) == 0 && KeyStates[key])
                        {
                            KeyStates[key] = false;
                            KeyState ks = new KeyState(key, (shift & 0x8000) != 0, (ctrl & 0x8000) != 0, (alt & 0x8000) != 0, (lwin & 0x8000) != 0);
                            if (HotkeyUpEvent != null) HotkeyUpEvent(ks, new EventArgs());
                        }
                    }
                }
                else
                {
                    // Grab mode scans every code and reports no modifier flags, since GrabKeyDown
                    // spots modifier keys by their own codes.
                    for (var key = 0x1; key < 0x100; key++)
                    {
                        var keyState = NativeMethods.GetAsyncKeyState(key);
                        if ((keyState & 0x8000) != 0 && !KeyStates[key])
                        {
                            KeyStates[key] = true;
                            KeyState ks = new KeyState(key, false, false, false, false);
                            if (HotkeyDownEvent != null) HotkeyDownEvent(ks, new EventArgs());
                        }
                        else if ((keyState & 0x8000) == 0 && KeyStates[key])
                        {
                            KeyStates[key] = false;
                            KeyState ks = new KeyState(key, false, false, false, false);
                            if (HotkeyUpEvent != null) HotkeyUpEvent(ks, new EventArgs());
                        }
                    }
                }
                await Task.Delay(50);
            }
        }
    }

    /// <summary>
    /// Snapshot of one transition, passed as the event sender rather than in EventArgs, so handlers
    /// cast sender to read it.
    /// </summary>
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
}
