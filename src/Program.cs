using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace WindowSwitcher
{
    /// <summary>
    /// The start: loads the settings, makes one switcher form a screen, starts the hooks, the task
    /// monitor and the window spy, and runs the primary form's message loop.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(Start());
        }

        /// <summary>Starts everything but the message loop; returns the primary form.</summary>
        public static SwitchingForm Start()
        {
            Settings.Load();

            SwitchingForm primary = null;
            foreach (Screen screen in Screen.AllScreens)
            {
                SwitchingForm form = new SwitchingForm(screen);
                SwitchingForm.Handles.Add(form.Handle);
                if (screen.Primary)
                {
                    primary = form;
                }
            }

            // Under Mono a tray icon still showing at exit is removed again by its finalizer after
            // the display has closed, which hangs the exit; so it is hidden while the loop runs.
            primary.FormClosing += delegate
            {
                if (primary.sysTrayIcon != null) primary.sysTrayIcon.Visible = false;
            };
            primary.InitializeHooks();
            TaskMonitor.Instance.Initialise();

            Thread spy = new Thread(WindowSpy.Run);
            spy.IsBackground = true;
            spy.Start();

            // Opacity 0 does not hide a window on X11 without a compositor, so each form is sent
            // off-screen before the loop starts, as a finished fade-out leaves it.
            foreach (SwitchingForm form in SwitchingForm.Instances)
            {
                form.HideMe();
            }
            return primary;
        }
    }
}
