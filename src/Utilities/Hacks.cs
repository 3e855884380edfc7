/*
 * Small helpers for tray icon text set through private fields, full process names, and reducing a
 * resolution to its aspect ratio.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace FFsplit.Utilities
{
    static class Hacks
    {
        // http://stackoverflow.com/a/580264
        public static void SetNotifyIconText(NotifyIcon ni, string text)
        {
            // Text is cut to 127 characters and written into the private text field, skipping the
            // public setter; if the private added flag is true, the private UpdateIcon(true)
            // refreshes the shown icon.
            if (text.Length >= 128)
                text = text.Substring(0, 127);

            Type t = typeof(NotifyIcon);
            BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            FieldInfo textField = t.GetField("text", hidden);
            if (textField != null)
                textField.SetValue(ni, text);

            FieldInfo fieldInfo = t.GetField("added", hidden);
            if (fieldInfo != null && (bool)fieldInfo.GetValue(ni))
                t.GetMethod("UpdateIcon", hidden).Invoke(ni, new object[] { true });
        }

        /// <summary>
        /// A name containing "~" is replaced by the main module's file name without extension; if
        /// reading the module throws, the original name is kept.
        /// </summary>
        public static string GetRealProcessName(Process process)
        {
            string trucName = process.ProcessName;

            // http://stackoverflow.com/a/8800210
            if (trucName.Contains("~"))
            {
                try
                {
                    var x = process.MainModule.ModuleName;
                    trucName = x;

                    var index = trucName.LastIndexOf(".");
                    if (index != -1) trucName = trucName.Substring(0, index);
                }
                catch { }
            }
            return trucName;
        }

        /// <summary>
        /// Euclid's algorithm, e.g. (1920, 1080) to (1080, 840) to (840, 240) to (240, 120) to
        /// (120, 0) gives 120.
        /// </summary>
        public static int GetGCD(int a, int b)
        {
            return b == 0 ? a : GetGCD(b, a % b);
        }

        public static void GetAspectRatio(int width, int height, out int aspectWidth, out int aspectHeight)
        {
            // Dividing both sides by their GCD turns 1920x1080 into 16:9; both being zero gives a
            // divisor of 0, so the division throws.
            var n = GetGCD(width, height);
            aspectWidth = width / n;
            aspectHeight = height / n;
        }
    }
}
