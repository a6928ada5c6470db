using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace WindowSwitcher
{
    /// <summary>
    /// Records what the switcher does as lines "yyyy-MM-dd HH:mm:ss&lt;TAB&gt;Event&lt;TAB&gt;details"
    /// in a buffer that Flush appends to Settings.LogFile; a full buffer of 100 lines is flushed
    /// in the background.
    /// </summary>
    public static class Log
    {
        private const int m_FlushThreshold = 100;
        private static List<string> m_Buffer = new List<string>();
        private static object m_FileLock = new object();

        public static void LogStartupEvent(string message) { Write("Startup", message); }
        public static void LogLoading(string message) { Write("Loading", message); }
        public static void LogSaving(string message) { Write("Saving", message); }
        public static void LogException(Exception e) { Write("Exception", e.ToString().Replace(Environment.NewLine, " | ")); }
        public static void LogCrash(Exception e) { Write("Crash", e.ToString().Replace(Environment.NewLine, " | ")); }
        public static void LogExit() { Write("Exit", ""); }
        public static void LogActivate() { Write("Activate", ""); }
        public static void LogDeactivate() { Write("Deactivate", ""); }
        public static void LogSettingsDialogOpen() { Write("SettingsDialogOpen", ""); }
        public static void LogSettingsDialogClose() { Write("SettingsDialogClose", ""); }

        /// <summary>
        /// A switch to a window: its program, the zone's index in its form and the number of
        /// zones; the window title only when Settings.LogWindowTitles is on.
        /// </summary>
        public static void LogSwitch(Window window, string switchType, Zone zone, int zoneCount)
        {
            string title = Settings.LogWindowTitles ? window.Name : "";
            Write("Switch", switchType + "\t" + window.App.Name + "\t" + ZoneIndex(zone) + "\t" + zoneCount + "\t" + title);
        }

        public static void LogRunApp(App app, Zone zone, int zoneCount)
        {
            Write("RunApp", app.Name + "\t" + ZoneIndex(zone) + "\t" + zoneCount);
        }

        private static int ZoneIndex(Zone zone)
        {
            return (zone == null || zone.Form == null) ? -1 : zone.Form.Zones.IndexOf(zone);
        }

        private static void Write(string eventName, string details)
        {
            bool full;
            lock (m_Buffer)
            {
                m_Buffer.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "\t" + eventName + "\t" + details);
                full = m_Buffer.Count >= m_FlushThreshold;
            }
            if (full)
            {
                Flush(true);
            }
        }

        /// <summary>
        /// Appends the buffered lines to the log file, now on this thread, or on a pool thread
        /// when async.
        /// </summary>
        public static void Flush(bool async)
        {
            List<string> lines;
            lock (m_Buffer)
            {
                lines = new List<string>(m_Buffer);
                m_Buffer.Clear();
            }
            if (async)
            {
                ThreadPool.QueueUserWorkItem(delegate { Append(lines); });
            }
            else
            {
                Append(lines);
            }
        }

        private static void Append(List<string> lines)
        {
            if (lines.Count == 0) return;
            try
            {
                lock (m_FileLock)
                {
                    File.AppendAllLines(Settings.LogFile, lines);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
