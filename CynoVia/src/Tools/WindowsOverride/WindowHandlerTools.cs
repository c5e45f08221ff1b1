using System;

using CynoVia.Tools.WindowsOverride.Win32;
using System.Text;
using System.Windows.Forms;

namespace CynoVia.Tools.WindowsOverride
{
    public class WindowHandlerTools
    {

        public enum ControlEventType
        {
            MOUSE_CLICK,
            CLOSE_WINDOW
        }
        /// <summary>
        /// Handles the window event, to perform an event onto a sub element.
        /// </summary>
        /// <param name="mainApplicationHandle">
        /// hwnd
        /// -- Handle of the main Window of the Application
        /// </param>
        /// <param name="formTitle">
        /// char* caption
        /// -- Title of the form, obtain by checking spy++ window handlers
        /// </param>
        /// <param name="controlType">
        /// char* controlType
        /// -- Clasification of the control type ej. ("button")
        /// </param>
        /// <param name="controlTitle">
        /// char* controlTitle
        /// -- Text/Title of the control
        /// </param>
        /// <param name="eventType">
        /// eventType
        /// -- Perfom parameter either close the form or click the control on our behalf
        /// </param>
        /// <returns></returns>

        public static bool HandleWindowEvent(IntPtr mainApplicationHandle, string formTitle, string controlType, string controlTitle, WindowHandlerTools.ControlEventType eventType)
        {

            bool perfomed = false;

            StringBuilder windowTitle = new StringBuilder(255);
            // Window titles are read into at most 255 characters, so longer titles are cut off and
            // never match.
            Win32.Functions.GetWindowText(mainApplicationHandle, windowTitle, 255);

            if (string.IsNullOrEmpty(windowTitle.ToString()))
            {
                return false;
            }

            // The title must match exactly, including case.
            if (windowTitle.ToString().Equals(formTitle))
            {
                if(eventType == ControlEventType.CLOSE_WINDOW)
                {
                    // Close is sent first, and the child controls are still searched afterwards.
                    Win32.Functions.SendMessage(mainApplicationHandle, (int)WindowsMessageTypes.WM_CLOSE, 0, 0);
                }
                
                // With CLOSE_WINDOW the search only reports whether a match exists; nothing is
                // clicked.
                perfomed = CheckAllSubControl(mainApplicationHandle, controlType, controlTitle, eventType);

            }


            return perfomed;
        }

        private static bool CheckAllSubControl(IntPtr hdwCtrlParent, string controlType, string controlTitle, ControlEventType eventType)
        {
            bool perfomed = false;

            // FindWindowEx with null class and title walks every child in z-order.
            IntPtr hdwCtrl = (IntPtr)Functions.FindWindowEx(hdwCtrlParent, IntPtr.Zero, null, null);
            while (hdwCtrl != IntPtr.Zero)
            {

                // The result of the first recursion is overwritten on the next pass, so a match
                // found in a child's subtree there is lost.
                perfomed = IsWantedControl(hdwCtrl, controlType, controlTitle, eventType);

                if (perfomed)
                {
                    break;
                }

                perfomed = CheckAllSubControl(hdwCtrl, controlType, controlTitle, eventType);
                // The loop moves two siblings at a time, recursing into each.
                hdwCtrl = (IntPtr)Functions.FindWindowEx(hdwCtrlParent, hdwCtrl, null, null);

                if (hdwCtrl == IntPtr.Zero)
                {
                    break;
                }

                perfomed = CheckAllSubControl(hdwCtrl, controlType, controlTitle, eventType);
                if (perfomed)
                {
                    break;
                }
            }

            return perfomed;
        }

        private static bool IsWantedControl(IntPtr hdwCtrl, string controlType, string controlTitle, ControlEventType eventType)
        {
            bool perfomed = false;

            StringBuilder className = new StringBuilder(255);
            StringBuilder itemText = new StringBuilder(255);

            Win32.Functions.GetClassName(hdwCtrl, className, 255);
            Win32.Functions.GetWindowText(hdwCtrl, itemText, 255);

            // Both class name and text must match exactly, so "&OK" and "OK" are different.
            if (className.ToString().Equals(controlType) && itemText.ToString().Equals(controlTitle))
            {
                perfomed = true;

                if (eventType == ControlEventType.MOUSE_CLICK)
                {
                    // Sending down then up imitates a left click at coordinates 0,0 inside the
                    // control.
                    Win32.Functions.SendMessage(hdwCtrl, (Int32)WindowsMessageTypes.WM_LBUTTONDOWN, 0, 0);
                    Win32.Functions.SendMessage(hdwCtrl, (Int32)WindowsMessageTypes.WM_LBUTTONUP, 0, 0);
                }
            }

            return perfomed;
        }
    }
}
