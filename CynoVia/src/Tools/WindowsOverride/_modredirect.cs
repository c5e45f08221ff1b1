/*
 * Defines a repath timing choice and Win32 hook interop types: the hook kind codes passed to
 * SetWindowsHookEx, and the message records that call-window-procedure hooks receive through
 * lParam.
 */
using System;

namespace CynoVia.Tools.WindowsOverride
{
    public enum REPATH_PROJECT_EVENT
    {
        REPATH_NOW,
        REPATH_LATER,
    }
}

namespace CynoVia.Tools.WindowsOverride.Win32
{
    public enum HookType : int
    {
        WH_JOURNALRECORD = 0,
        WH_JOURNALPLAYBACK = 1,
        WH_KEYBOARD = 2,
        WH_GETMESSAGE = 3,
        WH_CALLWNDPROC = 4,
        WH_CBT = 5,
        WH_SYSMSGFILTER = 6,
        WH_MOUSE = 7,
        WH_HARDWARE = 8,
        WH_DEBUG = 9,
        WH_SHELL = 10,
        WH_FOREGROUNDIDLE = 11,
        WH_CALLWNDPROCRET = 12,
        WH_KEYBOARD_LL = 13,
        WH_MOUSE_LL = 14,
    }

    /// <summary>
    /// Field order matches the native CWPSTRUCT layout, which marshaling depends on.
    /// </summary>
    public struct CWPSTRUCT
    {
        public IntPtr lparam;
        public IntPtr wparam;
        public int message;
        public IntPtr hwnd;
    }

    /// <summary>
    /// Field order matches the native CWPRETSTRUCT, where lResult comes first.
    /// </summary>
    public struct CWPRETSTRUCT
    {
        public IntPtr lResult;
        public IntPtr lParam;
        public IntPtr wParam;
        public uint message;
        public IntPtr hwnd;
    }
}
