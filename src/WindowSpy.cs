using System;
using System.Threading;

namespace WindowSwitcher
{
    /// <summary>
    /// Keeps the foreground window's picture fresh: about once a second, while no switcher shows,
    /// it captures the tracked foreground window on the UI thread.
    /// </summary>
    public static class WindowSpy
    {
        /// <summary>Set when the switcher closes; the loop ends.</summary>
        public static bool closeRequested = false;

        /// <summary>The loop run on a background thread by the start.</summary>
        public static void Run()
        {
            while (!closeRequested)
            {
                Thread.Sleep(1000);
                try
                {
                    SwitchingForm form = SwitchingForm.ActiveInstance;
                    if (closeRequested || form == null || !form.IsHandleCreated) continue;
                    bool showing = false;
                    foreach (SwitchingForm f in SwitchingForm.Instances)
                    {
                        showing |= f.Opacity > 0;
                    }
                    if (showing) continue;
                    form.BeginInvoke((Action)delegate
                    {
                        IntPtr foreground = TaskMonitor.Instance.ForegroundWindowHandle;
                        foreach (App app in TaskMonitor.Instance.Apps.Values)
                        {
                            foreach (Window window in app.Windows)
                            {
                                if (window.Handle == foreground)
                                {
                                    window.CaptureImage();
                                    return;
                                }
                            }
                        }
                    });
                }
                catch (Exception e)
                {
                    Log.LogException(e);
                }
            }
        }
    }
}
