using System;

using CynoVia.Tools.WindowsOverride.Win32;

namespace CynoVia.Tools.WindowsOverride
{
    public class WindowInterceptor
    {
        #region
        private String _windowCaption;

        public delegate void ProcessWindow(IntPtr hwnd);

        private IntPtr _hookId = IntPtr.Zero;

        private IntPtr _ownerWindow = IntPtr.Zero;

        /// <summary>
        /// The delegate is kept in a field so the GC does not collect it while native code still
        /// holds the hook.
        /// </summary>
        private Functions.HookProc _hookProcedure;
        private ProcessWindow _processWindow;

        public WindowInterceptor(IntPtr owner_window, ProcessWindow process_window, string windowCaption)
        {
            if (process_window == null)
            {
                throw new ArgumentNullException("process_window cannot be null!");
            }


            this._windowCaption = windowCaption;

            _processWindow = process_window;
            _ownerWindow = owner_window;

            _hookProcedure = dlg_box_hook_proc;
            // The hook covers only the calling thread, so it sees dialogs created on that thread
            // alone.
            _hookId = Functions.SetWindowsHookEx(HookType.WH_CALLWNDPROCRET, _hookProcedure, IntPtr.Zero, Functions.GetCurrentThreadId());

        }

        /// <summary>
        /// The finaliser is a backstop if Stop was never called; the unhook should come from the
        /// owning thread.
        /// </summary>
        ~WindowInterceptor()
        {
            if (_hookId != IntPtr.Zero)
            {
                Functions.UnhookWindowsHookEx(_hookId);
            }
        }

        public void Stop()
        {
            if (_hookId != IntPtr.Zero)
            {
                Functions.UnhookWindowsHookEx(_hookId);
            }
            // Clearing the id makes Stop safe to call again and stops the finaliser from unhooking
            // twice.
            _hookId = IntPtr.Zero;

        }

        /// <summary>
        ///   <para>Hook procedure to track the creation of a windows with a given caption</para>
        /// </summary>
        /// <param name="nCode"> This end specified a behaviour code (either move out or stay in the hook)</param>
        /// <param name="wParam"> The message's wParam.</param>
        /// <param name="lParam"> Pointer to the message's CWPRETSTRUCT.</param>
        /// <returns>
        ///   <para>Another statement to continue the windows' loop</para>
        /// </returns>
        private IntPtr dlg_box_hook_proc(Int32 nCode, IntPtr wParam, IntPtr lParam)
        {
            // A negative code must go straight to the next hook without being processed.
            if (nCode < 0)
            {
                return Functions.CallNextHookEx(_hookId, nCode, wParam, lParam);
            }

            CWPRETSTRUCT msg = (CWPRETSTRUCT)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(CWPRETSTRUCT));

            switch ((HookMessage)msg.message)
            {
                case HookMessage.WM_INITDIALOG:
                    // The caption is passed as the window-name argument of FindWindow.
                    int handle = Functions.FindWindow(null, _windowCaption);
                    // A zero owner accepts every dialog; otherwise the window found must be the
                    // given owner.
                    if ((_ownerWindow == IntPtr.Zero) || (_ownerWindow == new IntPtr(handle)))
                    {
                        if (_processWindow != null)
                        {
                            _processWindow(msg.hwnd);
                        }
                    }
                    break;
            }

            // Every message goes on down the hook chain.
            return Functions.CallNextHookEx(_hookId, nCode, wParam, lParam);
        }
        #endregion
    }
}
