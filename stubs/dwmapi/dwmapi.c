/*
 * Stand-in for the Windows dwmapi.dll (Desktop Window Manager), for FFsplit under Mono on Linux.
 * Mono loads it as libdwmapi.so from the folder of FFsplit.exe.
 *
 * It holds only the two functions that src/Core/Aero.cs declares. There is no compositor to
 * switch: composition is a flag that starts on and reads back what was last set. A C# bool
 * parameter without MarshalAs is a 4-byte int, and `ref bool` is a pointer to one.
 */

#define S_OK 0

static int composition_enabled = 1;

int DwmIsCompositionEnabled(int *pfEnabled)
{
    if (pfEnabled)
        *pfEnabled = composition_enabled;
    return S_OK;
}

int DwmEnableComposition(int uCompositionAction)
{
    composition_enabled = uCompositionAction != 0;
    return S_OK;
}
