using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.IO;

namespace WindowSwitcher
{
    /// <summary>
    /// A program known to the switcher, identified by its lowercased executable path, with its
    /// usage frequency, icons and the open windows that belong to it.
    /// </summary>
    public class App
    {
        private int m_Frequency;
        private string m_Name;
        private string m_Path;
        private Icon m_IconMedium;
        private Icon m_IconSmall;
        private List<Window> m_Windows;
        private DateTime m_LastUsageDate;
        private bool m_ConstructorCrashed = false;

        public List<Window> Windows
        {
            get { return m_Windows; }
        }

        public DateTime LastUsageDate
        {
            get { return m_LastUsageDate; }
        }

        public string Path
        {
            get { return m_Path; }
        }

        public int Frequency
        {
            get { return m_Frequency; }
            set
            {
                m_Frequency = value;
                OnFrequencyEdited();
            }
        }

        public Icon IconMedium
        {
            get { return m_IconMedium; }
        }

        public Icon IconSmall
        {
            get { return m_IconSmall; }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = (value == null) ? "" : value.Trim();    
            }
        }

        #region Events
        public event FrequencyChangedEventHandler FrequencyEdited;
        public event FrequencyChangedEventHandler FrequencyIncremented;
        public event FrequencyChangedEventHandler FrequencyDecremented;
        public event WindowChangedEventHandler WindowAdded;
        public event WindowChangedEventHandler WindowRemoved;

        protected void OnFrequencyEdited()
        {
            if (FrequencyEdited != null)
                FrequencyEdited(this);
        }

        protected void OnFrequencyIncremented()
        {
            if (FrequencyIncremented != null)
                FrequencyIncremented(this);
        }

        protected void OnFrequencyDecremented()
        {
            if (FrequencyDecremented != null)
                FrequencyDecremented(this);
        }

        #endregion

        public void IncrementFrequency()
        {
            m_LastUsageDate = DateTime.Now;
            // Frequency is capped at Settings.AppFreqMax; then every app's frequency is
            // decremented, so frequently used apps rise while idle ones decay.
            m_Frequency = Math.Min(m_Frequency + Settings.AppFreqIncrement, Settings.AppFreqMax);
            TaskMonitor.Instance.DecrementAllFrequencies();
            OnFrequencyIncremented();
        }

        public void DecrementFrequency()
        {
            // The usage date is refreshed only on the step that brings the frequency down to
            // AppFreqInit, so the date marks when the app fell back to its initial rank.
            if (m_Frequency > Settings.AppFreqInit &&
                m_Frequency - Settings.AppDecrement <= Settings.AppFreqInit)
            {
                m_LastUsageDate = DateTime.Now;
            }
            // Frequency never drops below AppFreqInit.
            m_Frequency = Math.Max(m_Frequency - Settings.AppDecrement,	Settings.AppFreqInit);            
            OnFrequencyDecremented();
        }

        public void ResetFrequency()
        {
            m_LastUsageDate = DateTime.Now;
            // Assigning through the property raises FrequencyEdited rather than the increment or
            // decrement events.
            Frequency = Settings.AppFreqInit;
        }

        public App(string path, string altName)
        {
            try
            {
                // Only the date part is kept, matching the day-level precision of the saved
                // "dd-MM-yyyy" format.
                m_LastUsageDate = DateTime.Now.Date;

                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(path);
                if (myFileVersionInfo != null)
                {
                    this.Name = myFileVersionInfo.FileDescription;
                }

                // When the file has no description, altName is used, and a null altName becomes an
                // empty name.
                if (string.IsNullOrEmpty(this.Name))
                {
                    this.Name = altName ?? "";
                }

                // Paths are trimmed and lowercased so that comparisons of the same file written in
                // different case match.
                m_Path = (path.Trim()).ToLower();
                m_IconMedium = Util.ExtractIcon(path, false);
                m_IconSmall = Util.ExtractIcon(path, true);
                m_Frequency = Settings.AppFreqInit;
                m_Windows = new List<Window>();
            }
            catch (Exception ex)
            {
                // Any failure is recorded and makes Exists return false, so callers can drop this
                // instance.
                m_ConstructorCrashed = true;
                Log.LogException(ex);
            }
        }

        /// <summary>
        /// Reads one line written by ToString: name|path|frequency, plus an optional dd-MM-yyyy
        /// date. Fewer than three fields or a bad number sets the crash flag.
        /// </summary>
        public App(string data)
        {
            try
            {
                string[] DataArray = data.Split('|');
                this.Name = DataArray[0];
                this.m_Path = (DataArray[1].Trim()).ToLower();

                // Entries whose file is gone stop here, leaving frequency, icons and the window
                // list unset; Exists is false for them.
                if (!this.Exists)
                {
                    return;
                }

                this.m_Frequency = int.Parse(DataArray[2], NumberFormatInfo.InvariantInfo);
                this.m_IconMedium = Util.ExtractIcon(this.m_Path, false);
                this.m_IconSmall = Util.ExtractIcon(this.m_Path, true);
                this.m_Windows = new List<Window>();
                this.m_LastUsageDate = DateTime.Now.Date;

                if (DataArray.Length > 3)
                {
                    this.m_LastUsageDate = DateTime.ParseExact(DataArray[3], "dd-MM-yyyy", CultureInfo.InvariantCulture.DateTimeFormat);
                }

            }
            catch (Exception ex)
            {
                this.m_ConstructorCrashed = true;
                Log.LogException(ex);
            }
        }

        /// <summary>
        /// Writes the same pipe-separated form the string constructor reads, for example
        /// "Editor|c:\tools\ed.exe|40|05-03-2014". A name that contains '|' would shift the fields
        /// on reading.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(m_Name);
            sb.Append("|");
            sb.Append(m_Path.ToLower());
            sb.Append("|");
            sb.Append(m_Frequency);
            sb.Append("|");
            sb.Append(m_LastUsageDate.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture.DateTimeFormat));

            return sb.ToString();
        }

        public bool Exists
        {
            get
            {
                if (this.m_ConstructorCrashed == true)
                {
                    return false;
                }

                // Network (UNC) paths are treated as missing without touching the file system.
                if (this.Path.StartsWith("\\\\") || this.Path.StartsWith("//"))
                    return false;

                return File.Exists(this.Path);
            }
        }

        public void AddWindow(Window w)
        {
            m_Windows.Add(w);
            if (WindowAdded != null)
                WindowAdded(this, w);
        }

        /// <summary>
        /// The loop breaks right after removing, because continuing to enumerate a modified List
        /// would throw. Only the first window with the handle is removed.
        /// </summary>
        public void RemoveWindow(IntPtr handle)
        {
            foreach (Window w in Windows)
            {
                if (w.Handle == handle)
                {
                    Windows.Remove(w);
                    if (this.WindowRemoved != null)
                        WindowRemoved(this, w);
                    break;
                }
            }
        }

        /// <summary>
        /// Frequency is counted even when starting the process fails, since failures are swallowed.
        /// </summary>
        public void Run()
        {
            IncrementFrequency();
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(this.Path);
                // The program starts in its own folder so that relative paths it uses resolve
                // there.
                info.WorkingDirectory = System.IO.Path.GetDirectoryName(this.Path);
                Process.Start(info);
            }
            catch (Exception)
            {
            }
        }
    }
}
