using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CynoVia.Tools.WindowsOverride.Win32
{
    /// <summary>
    /// The user32 and kernel32 functions the window hooks and handlers call (Windows only).
    /// </summary>
    public static class Functions
    {
        public delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetWindowsHookEx(HookType hookType, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentThreadId();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }

    /// <summary>
    /// Window messages a hook procedure reacts to (Win32 WM_ values).
    /// </summary>
    public enum HookMessage : uint
    {
        WM_INITDIALOG = 0x0110
    }

    /// <summary>
    /// Window messages sent to other windows (Win32 WM_ values).
    /// </summary>
    public enum WindowsMessageTypes
    {
        WM_CLOSE = 0x0010,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202
    }
}
