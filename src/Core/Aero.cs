using System;
using System.Runtime.InteropServices;

namespace FFsplit.Core
{
    public static class Aero
    {
        [DllImport("dwmapi.dll")]
        static extern int DwmEnableComposition(bool enable);

        [DllImport("dwmapi.dll")]
        static extern int DwmIsCompositionEnabled(ref bool isEnabled);

        public static bool Enabled
        {
            get
            {
                bool enabled = false;
                DwmIsCompositionEnabled(ref enabled);
                return enabled;
            }
            set
            {
                DwmEnableComposition(value);
            }
        }

        public static bool Supported
        {
            get
            {
                return (Environment.OSVersion.Version.Major != 6 || Environment.OSVersion.Version.Minor < 2) && Environment.OSVersion.Version.Major < 7;
            }
        }
    }
}
