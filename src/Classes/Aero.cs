using System;
using System.Runtime.InteropServices;

namespace FFsplit.Classes
{
    public static class Aero
    {
        #region Private DWM methods for composition state

        // Use DwmIsCompositionEnabled to check if Aero is enabled in the OS
        [DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
        private static extern int DwmIsCompositionEnabled(ref bool isEnabled);

        // Use DwmEnableComposition to Enable/Disable Aero
        [DllImport("dwmapi.dll", EntryPoint = "DwmEnableComposition")]
        private static extern int DwmEnableComposition(bool enable);

        #endregion Private DWM methods for composition state

        #region Public properties

        /// <value>
        /// Returns true if the OS is older than Windows 8. Returns false for Windows 8 or later
        /// </value>
        public static bool Supported
        {
            // For example, 6.1 (Windows 7) counts as supported, while 6.2, 6.3 or any major
            // version from 7 up does not.
            get
            {
                // Check that we are running a version below Windows 8.
                // Win98/95 == 4
                // XP/2000  == 5
                // Vista/7  == 6.0/6.1
                // Win 8    == 6.2

                return !((Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 2) || Environment.OSVersion.Version.Major >= 7);
            }
        }

        public static bool Enabled
        {
            get
            {
                var res = false; // Assume "failure"
                // The returned HRESULT is ignored, so a failed call leaves res false and reads as
                // disabled.
                DwmIsCompositionEnabled(ref res);
                return res;
            }
            set
            {
                // The HRESULT is discarded, so the setter gives no sign of failure.
                DwmEnableComposition(value);
            }
        }

        #endregion Public properties
    }
}
