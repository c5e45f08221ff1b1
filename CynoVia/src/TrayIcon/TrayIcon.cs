using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using CynoVia.Properties;
using LANROTROBlackpointGeneral.Tools;
using LANROTROBlackpointGeneral.ErrorControls;

namespace CynoVia.TrayIcon
{
    /// <summary>
    /// Class TrayIcon.
    /// </summary>
    public static class TrayIcon
    {
        /// <summary>
        /// The tray icon
        /// </summary>
        private static NotifyIcon _notifyIcon;
        /// <summary>
        /// The context menu
        /// </summary>
        private static ContextMenu _contextMenu;
        /// <summary>
        /// The menu item
        /// </summary>
        private static MenuItem _menuItem;
        /// <summary>
        /// The components
        /// </summary>
        private static IContainer _components;
        
        /// <summary>
        /// The timeout (amount of time to display ballon tip)
        /// </summary>
        private const int _timeout = 10 * 1000;

        /// <summary>
        /// The last event (allows us to remove the event later.)
        /// </summary>
        private static EventHandler _lastEvent;

        /// <summary>
        /// Create Tray Icon.
        /// </summary>
        public static void Create()
        {
            // Create is idempotent: a second call keeps the existing icon and menu.
            if (_notifyIcon == null)
            {
                _components = new Container();
                _contextMenu = new ContextMenu();
                _menuItem = new MenuItem();
                _contextMenu.MenuItems.AddRange(new MenuItem[] { _menuItem });

                #region Tray Icon Initialization
                // Initialize contextMenu1
                _menuItem.Index = 0;
                // The menu item has only text; no click handler is attached here.
                _menuItem.Text = "About Sapphire Build";

                // Create the NotifyIcon.
                _notifyIcon = new NotifyIcon(_components);
                // The icon must exist before Visible is set, or nothing shows in the tray.
                _notifyIcon.Icon = CreateIconFromImage();
                // The ContextMenu property sets the menu that will
                // appear when the user right clicks the tray icon
                _notifyIcon.ContextMenu = _contextMenu;
                _notifyIcon.Text = "Sapphire Build";

                // The Visible property controls the visibility of the tray icon. 
                // It is set to true so that the icon appears right away.
                _notifyIcon.Visible = true;
                #endregion
            }
        }

        /// <summary>
        /// Creates an icon from an image
        /// </summary>
        /// <returns>The Icon Created</returns>
        private static Icon CreateIconFromImage()
        {
            Bitmap bmp = Resources.Icon;
            // White pixels of the bitmap become transparent in the tray icon.
            bmp.MakeTransparent(Color.White);
            // The icon wraps a native handle from GetHicon; its lifetime follows that handle.
            return Icon.FromHandle(bmp.GetHicon());
        }

        /// <summary>
        /// Dispose Tray Icon.
        /// </summary>
        public static void Dispose()
        {
            // Calling Dispose before Create does nothing.
            if (_notifyIcon != null)
            {
                // Hiding first removes the icon from the tray straight away.
                _notifyIcon.Visible = false;

                _contextMenu.Dispose();
                _menuItem.Dispose();
                _components.Dispose();
                _notifyIcon.Dispose();
            }
        }

        /// <summary>
        /// Sets the click event.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public static void SetClickEvent(EventHandler handler)
        {
            // Only one balloon click handler is attached at a time; the previous one is removed
            // before the new one is stored.
            if (_lastEvent != null)
            {
                // SetClickEvent needs Create to have run first, since _notifyIcon is used without
                // a null check.
                _notifyIcon.BalloonTipClicked -= _lastEvent;
            }

            _lastEvent = handler;
            // A null handler just clears the slot, because adding null to an event does nothing.
            _notifyIcon.BalloonTipClicked += handler;
        }

        /// <summary>
        /// Clears the click event.
        /// </summary>
        private static void ClearClickEvent()
        {
            if (_lastEvent != null)
            {
                _notifyIcon.BalloonTipClicked -= _lastEvent;
                _lastEvent = null;
            }
        }

        /// <summary>
        /// Displays a ballon tip for a default time.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void Notify(string message)
        {
            // Uses the default 10 000 ms timeout and an empty title.
            Notify(message, string.Empty, _timeout);
        }

        /// <summary>
        /// Displays a ballon tip for a specified time.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        public static void Notify(string message, string title)
        {
            Notify(message, title, _timeout);
        }
        /// <summary>
        /// Displays a ballon tip.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <param name="timeout">The timeout.</param>
        public static void Notify(string message, string title, int timeout)
        {
            // A plain notice drops any handler left by an earlier error notice, so clicking it
            // does not run an old action.
            ClearClickEvent();
            if (_notifyIcon == null)
            {
                Create();
            }
            _notifyIcon.BalloonTipText = message;
            _notifyIcon.BalloonTipTitle = title;
            _notifyIcon.ShowBalloonTip(timeout);
        }

        /// <summary>
        /// Displays a ballon message with an error event
        /// </summary>
        /// <param name="clickEvent">The click event.</param>
        /// <param name="errorType">An error message type</param>
        /// <param name="description">The error message</param>
        public static void Notify(EventHandler clickEvent, eErrorType errorType, string description)
        {
            Notify(clickEvent, errorType, string.Empty, string.Empty, string.Empty, description);
        }

        /// <summary>
        /// Displays a ballon message with an error event
        /// </summary>
        /// <param name="clickEvent">The click event.</param>
        /// <param name="errorType">An error message type</param>
        /// <param name="description">The error message</param>
        /// <param name="timeout">Amount of time in milliseconds for the message to be displayed.</param>
        public static void Notify(EventHandler clickEvent, eErrorType errorType, string description, int timeout)
        {
            Notify(clickEvent, errorType, string.Empty, string.Empty, string.Empty, description, timeout);
        }

        /// <summary>
        /// Displays a ballon tip with an error event.
        /// </summary>
        /// <param name="clickEvent">The click event.</param>
        /// <param name="errorType">Type of the error.</param>
        /// <param name="file">The file.</param>
        /// <param name="mainFunction">The main function.</param>
        /// <param name="subFunction">The sub function.</param>
        /// <param name="description">The description.</param>
        public static void Notify(EventHandler clickEvent, eErrorType errorType, string file, string mainFunction, string subFunction, string description)
        {
            Notify(clickEvent, errorType, file, mainFunction, subFunction, description, _timeout);
        }

        /// <summary>
        /// Displays a ballon tip with an error event.
        /// </summary>
        /// <param name="clickEvent">The click event.</param>
        /// <param name="errorType">Type of the error.</param>
        /// <param name="file">The file.</param>
        /// <param name="mainFunction">The main function.</param>
        /// <param name="subFunction">The sub function.</param>
        /// <param name="description">The description.</param>
        /// <param name="timeout">The timeout.</param>
        public static void Notify(EventHandler clickEvent, eErrorType errorType, string file, string mainFunction, string subFunction, string description, int timeout)
        {
            // An empty or whitespace description shows nothing and leaves the current click
            // handler in place.
            if (string.IsNullOrWhiteSpace(description))
            {
                return;
            }

            if (_notifyIcon == null)
            {
                Create();
            }

            _notifyIcon.BalloonTipText = description;
            // The file argument is never shown. The title gets its function details only when one
            // of them is non-empty; for example "Error : Save - Write".
            if (mainFunction != string.Empty || subFunction != string.Empty)
            {
                _notifyIcon.BalloonTipTitle = string.Format("{0} : {1} - {2}", errorType, mainFunction, subFunction);
            }
            else
            {
                _notifyIcon.BalloonTipTitle = errorType.ToString();
            }

            // This replaces any earlier handler, so only the latest error balloon reacts to a
            // click.
            SetClickEvent(clickEvent);
            _notifyIcon.ShowBalloonTip(timeout);
        }
    }
}
