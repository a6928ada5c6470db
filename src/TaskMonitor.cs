/*
 * Tracks which top-level windows belong to which registered applications and reports changes
 * through events. The constructor loads the saved block and allow lists and the saved
 * applications, minus blocked paths, into an ordered map keyed by executable path. Initialise then
 * rebuilds the window maps from the open windows and raises AppListReset once. After that, the
 * window hooks feed OnWindowOpen, OnWindowClose and OnWindowActivate. Periodic calls to
 * DecrementAllFrequencies and RemoveInvalidItems age out stale entries. m_Resetting is shared
 * state: while it is set, WindowAdded, AppAdded and the AppRemoved raised by RemoveApp are held
 * back, so a bulk rebuild reports itself through one reset event.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WindowSwitcher
{
    public class TaskMonitor
    {
        private static TaskMonitor m_Instance = null;
        /// <summary>
        /// Lazily creates an instance, but the constructor also overwrites m_Instance, so this
        /// returns whichever TaskMonitor was constructed last.
        /// </summary>
        public static TaskMonitor Instance
        {
            get
            {
                if (m_Instance == null) { m_Instance = new TaskMonitor(); }
                return m_Instance;
            }
        }

        /// <summary>
        /// True during Initialise and RemoveInvalidItems. InsertApp, RemoveAppAt, WindowRemoved and
        /// WindowUnfocused ignore it.
        /// </summary>
        private bool m_Resetting = false;
        /// <summary>
        /// Keyed by application path with App values. Insertion order is the display order, which
        /// InsertApp and MoveApp change by index.
        /// </summary>
        private OrderedDictionary m_Apps;
        public OrderedDictionary Apps
        {
            get { return m_Apps; }
        }

        private HashSet<String> m_Whitelist;
        public HashSet<String> Blacklist
        {
            get { return m_Blacklist; }
        }

        private HashSet<String> m_Blacklist;
        public HashSet<String> Whitelist
        {
            get { return m_Whitelist; }
        }

        /// <summary>
        /// This map and windowsByHandle are always added to and removed from together, so both hold
        /// the same handle keys.
        /// </summary>
        private Dictionary<IntPtr, App> appsByWindowHandle;
        private Dictionary<IntPtr, Window> windowsByHandle;

        /// <summary>
        /// The handle last passed to OnWindowActivate, used there as the previous window on the
        /// next activation.
        /// </summary>
        public IntPtr ForegroundWindowHandle = IntPtr.Zero;

        public void SaveData()
        {
            Settings.SaveApps(new System.Collections.ArrayList(Apps.Values));
            Settings.SaveIncludedApps(Whitelist);
            Settings.SaveExcludedApps(Blacklist);
            Settings.SaveSettings();
        }
        /// <summary>
        /// Starts far in the past, so the first activation that reaches the timer check saves at
        /// once.
        /// </summary>
        DateTime lastSavedDate = new DateTime(2007, 1, 1);
        public TaskMonitor()
        {
            TaskMonitor.m_Instance = this;
            Log.LogStartupEvent("Retrieving Saved Apps");
            m_Blacklist = Settings.GetBlacklist();
            m_Whitelist = Settings.GetWhitelist();

            List<App> savedApps = Settings.GetApps();
            m_Apps = new OrderedDictionary();
            appsByWindowHandle = new Dictionary<IntPtr, App>();
            windowsByHandle = new Dictionary<IntPtr, Window>();
            foreach (App app in savedApps)
            {
                // Blocked paths are dropped even if they were saved earlier. Keying by path means
                // a duplicate path in the saved list would make Add throw.
                if (!Blacklist.Contains(app.Path))
                {
                    m_Apps.Add(app.Path, app);
                }
            }
        }

        public void Initialise()
        {
            m_Resetting = true;

            Log.LogStartupEvent("Detecting Currently Open Windows");
            // Raises WindowRemoved for every tracked window before the maps are rebuilt, even
            // though the reset flag is set.
            RemoveAllHandles();
            IntPtr[] handles = Util.GetOpenWindows();
            foreach (IntPtr h in handles)
            {
                AddHandle(h);
            }

            List<App> outlist = new List<App>();

            // In auto-detect mode every application is reported in its stored order. Otherwise
            // only allow-listed paths that have an App entry are reported, in the set's
            // enumeration order.
            if (Settings.AppRegisterMode == AppRegisterMode.AutoDetect)
            {
                foreach (App outapp in Apps.Values)
                {
                    outlist.Add(outapp);
                }
            }
            else
            {
                foreach (string outpath in Whitelist)
                {
                    App outapp = Apps[outpath] as App;
                    if (outapp != null)
                    {
                        outlist.Add(outapp);
                    }
                }
            }
            // The flag is cleared before the event, so handlers that add apps or windows get
            // normal notifications.
            m_Resetting = false;
            if (AppListReset != null)
            {
                AppListReset(outlist);
            }
        }

        public void OnWindowOpen(System.IntPtr handle)
        {
            // Windows belonging to the switcher form itself, and windows that do not qualify as
            // taskbar windows, are never tracked.
            if (SwitchingForm.Handles.Contains(handle) == false && Util.IsTaskbarWindow(handle))
            {
                AddHandle(handle);
            }
        }
        public void OnWindowClose(IntPtr Handle)
        {
            RemoveHandle(Handle);
        }

        #region Event Handling
        public event WindowChangedHandler WindowAdded;
        public event WindowChangedHandler WindowRemoved;
        public event WindowChangedHandler WindowFocused;
        public event WindowChangedHandler WindowUnfocused;

        public event AppChangedHandler AppAdded;
        public event AppChangedHandler AppRemoved;

        public event AppListResetHandler AppListReset;

        #endregion

        public void OnWindowActivate(System.IntPtr handle)
        {
            try
            {
                // Input hooks are turned off while a full-screen window is in front and turned
                // back on for any other window.
                if (Util.IsFullScreen(handle)) { SwitchingForm.DisableInputHooks(); }
                else { SwitchingForm.EnableHooks(); }
                IntPtr prev = ForegroundWindowHandle;
                ForegroundWindowHandle = handle;

                if (SwitchingForm.Handles.Contains(prev))
                {
                    SwitchingForm.ActiveInstance.HideMe();
                }
                // The unfocus event is withheld while the switching form is being built, but the
                // window still becomes the previous foreground.
                if (windowsByHandle.ContainsKey(prev) && !SwitchingForm.Constructing)
                {
                    if (this.WindowUnfocused != null)
                    {
                        this.WindowUnfocused(windowsByHandle[prev]);
                    }
                    windowsByHandle[prev].OnDeactivation();
                }
                if (windowsByHandle.ContainsKey(ForegroundWindowHandle))
                {
                    if (this.WindowFocused != null)
                    {
                        this.WindowFocused(windowsByHandle[ForegroundWindowHandle]);
                    }
                }
                // When this activation is the one the switcher requested, the pending target is
                // cleared and OnActivation is not called for it.
                if (SwitchingForm.SwitchingTo == handle) { SwitchingForm.ResetSwitchingTo(); }
                else if (windowsByHandle.ContainsKey(handle)) { windowsByHandle[handle].OnActivation(true); }
            }
            catch (Exception e)
            {
                Log.LogException(e);
            }
            // Sits outside the try, so saving happens at most every 30 minutes of activations even
            // when the handling above threw.
            if (lastSavedDate.AddMinutes(30) < DateTime.Now)
            {
                SaveData();
                lastSavedDate = DateTime.Now;
            }
        }

        private void AddHandle(IntPtr h)
        {
            try
            {
                String path = Util.GetAppPath(h);
                if (String.IsNullOrEmpty(path)) return;
                // In manual mode a window is only tracked if its path is allow-listed and already
                // has an App entry, because nothing here creates one.
                if (Settings.AppRegisterMode == AppRegisterMode.ManualInclude)
                {
                    // If we are explicitly searching for whitelisted apps...
                    if (!Whitelist.Contains(path))
                    {
                        return;
                    }
                }
                else
                {
                    // We are automatically detecting anything not blacklisted and explicitly
                    // apps can be added to blacklist while running
                    AddApp(path, Util.GetWindowName(h));
                }
                // AddApp may have declined the path because it is blocked or is the switcher
                // itself, so membership is checked again.
                if (Apps.Contains(path))
                {
                    App app = (App)Apps[path];
                    Window w = new Window(h, app);

                    // A handle that is already registered makes Add throw. The catch logs it and
                    // the window is not attached a second time.
                    appsByWindowHandle.Add(h, app);
                    windowsByHandle.Add(h, w);

                    app.AddWindow(w);
                    if (!m_Resetting)
                    {
                        if (WindowAdded != null) WindowAdded(w);
                    }
                }
            }
            catch (Exception e)
            {
                Log.LogException(e);
            }
        }

        public void AddApp(String path, String altName)
        {
            if (String.IsNullOrEmpty(path)) return;
            // Any path whose file name contains this text, in any case, is never registered.
            if (Path.GetFileName(path).ToLower().Contains("windowswitcher")) return;
            // In manual mode the block list is ignored, so an allow-listed path is added even if
            // it is also blocked.
            if (!Blacklist.Contains(path) || Settings.AppRegisterMode == AppRegisterMode.ManualInclude)
            {
                // Check for an entry with the same path
                // Only add app if there are no other Apps with this path
                if (!Apps.Contains(path))
                {
                    App app = new App(path, altName);
                    Apps.Add(path, app);
                    // Manual-mode additions raise no AppAdded. Only AppListReset or an explicit
                    // InsertApp announces them.
                    if (Settings.AppRegisterMode != AppRegisterMode.ManualInclude)
                    {
                        if (!m_Resetting && AppAdded != null) AppAdded(app);
                    }
                }
            }
        }

        public void RemoveWindowsForApp(App app)
        {
            // Loops over a copy, because RemoveHandle calls app.RemoveWindow on the same app while
            // the loop runs.
            List<Window> windows = new List<Window>(app.Windows);
            foreach (Window w in windows)
            {
                RemoveHandle(w.Handle);
            }
        }

        public void RemoveApp(String path)
        {
            if (m_Apps.Contains(path))
            {
                // AppRemoved fires before any windows are detached, so handlers still see the app
                // with its windows. The window events follow afterwards.
                if (!m_Resetting && AppRemoved != null)
                    AppRemoved((App)m_Apps[path]);

                RemoveWindowsForApp((App)m_Apps[path]);
                m_Apps.Remove(path);
            }
        }

        public void InsertApp(int index, App app)
        {
            // OrderedDictionary.Insert throws if the path is already present or the index is past
            // the end.
            m_Apps.Insert(index, app.Path, app);
            if (this.AppAdded != null)
                AppAdded(app);
        }

        /// <summary>
        /// newIndex counts positions after the removal. For example, with [A, B, C], MoveApp(0, 2)
        /// gives [B, C] and then [B, C, A]. This raises AppRemoved and then AppAdded, and the app
        /// keeps its windows and handle mappings throughout.
        /// </summary>
        public void MoveApp(int oldIndex, int newIndex)
        {
            App temp = (App)this.Apps[oldIndex];
            this.RemoveAppAt(oldIndex);
            this.InsertApp(newIndex, temp);
        }

        private void RemoveAppAt(int index)
        {
            // An out-of-range index is silently ignored. MoveApp has already indexed Apps by then,
            // so there it would have thrown first.
            if (index >= 0 && index < m_Apps.Count)
            {
                if (this.AppRemoved != null)
                    AppRemoved((App)m_Apps[index]);
                m_Apps.RemoveAt(index);
            }
        }

        public void BlacklistApp(String path)
        {
            if (!Blacklist.Contains(path)) { Blacklist.Add(path); }
            // Removing the app also detaches its tracked windows.
            RemoveApp(path);
        }

        public void UnBlacklistApp(string path)
        {
            // Does not restore the app. In auto-detect mode it comes back when one of its windows
            // is next seen.
            if (Blacklist.Contains(path)) { Blacklist.Remove(path); }
        }

        public void WhitelistApp(String path)
        {
            if (!Whitelist.Contains(path)) { Whitelist.Add(path); }
            // The empty string goes to AddApp as the alternative name, because no window is
            // available to supply one.
            AddApp(path, "");
        }

        public void ClearWhitelist()
        {
            Whitelist.Clear();
        }

        public void UnWhitelistApp(string path)
        {
            if (Whitelist.Contains(path)) { Whitelist.Remove(path); }
            RemoveApp(path);
        }

        public void RemoveHandle(IntPtr h)
        {
            App app;
            // Handles that were never tracked, such as filtered or non-registered windows, are
            // ignored.
            if (!appsByWindowHandle.TryGetValue(h, out app)) return;
            // Both events fire before the maps are cleared, so handlers can still look the window
            // up by its handle.
            if (this.WindowUnfocused != null) this.WindowUnfocused(windowsByHandle[h]);
            if (this.WindowRemoved != null) this.WindowRemoved(windowsByHandle[h]);
            appsByWindowHandle.Remove(h);
            windowsByHandle.Remove(h);
            app.RemoveWindow(h);
        }
        public void RemoveAllHandles()
        {
            // The loop only reads the maps. The Clear calls come after it, because changing a
            // dictionary while enumerating its keys would throw.
            foreach (IntPtr h in appsByWindowHandle.Keys)
            {
                App app = appsByWindowHandle[h];
                if (this.WindowRemoved != null) this.WindowRemoved(windowsByHandle[h]);
                app.RemoveWindow(h);
            }
            appsByWindowHandle.Clear();
            windowsByHandle.Clear();
        }

        int decrementCount = 0;
        /// <summary>
        /// Counts calls and ages every app once the count reaches the setting. With a setting of 3,
        /// calls one to three raise the count to 3 and the fourth decrements and resets it, so
        /// aging happens every fourth call. A setting of zero or less ages on every call.
        /// </summary>
        public void DecrementAllFrequencies()
        {
            // How often do we decrement the frequency value?
            if (decrementCount >= Settings.AppDecrementFrequency)
            {
                decrementCount = 0;
                foreach (App a in Apps.Values)
                {
                    a.DecrementFrequency();
                }
            }
            else
            {
                decrementCount++;
            }
        }

        private bool RemoveInvalidWindows()
        {
            bool changed = false;
            // Dead handles are collected first, because RemoveHandle changes windowsByHandle and
            // cannot run inside its enumeration.
            List<IntPtr> removeHandles = new List<IntPtr>();
            foreach (IntPtr h in windowsByHandle.Keys)
            {
                if (!Util.IsWindow(h))
                {
                    removeHandles.Add(h);
                    changed = true;
                }
            }
            foreach (IntPtr h in removeHandles)
            {
                RemoveHandle(h);
            }
            return changed;
        }

        private bool RemoveInvalidApps()
        {
            bool changed = false;
            if (Settings.AppRegisterMode == AppRegisterMode.AutoDetect)
            {
                List<string> removePaths = new List<string>();
                foreach (App app in m_Apps.Values)
                {
                    // An app is dropped only in auto-detect mode, when the disappearance rate is
                    // positive and its frequency is at or below the initial value. For example,
                    // with a rate of 7, an app last used 10 days ago at the initial frequency is
                    // removed.
                    if (app.Frequency <= Settings.AppFreqInit
                        && Settings.ZoneDisappearanceRate > 0)
                    {
                        if (app.LastUsageDate < DateTime.Now.AddDays(-Settings.ZoneDisappearanceRate))
                        {
                            removePaths.Add(app.Path);
                            changed = true;
                        }
                    }
                }
                foreach (String path in removePaths)
                {
                    RemoveApp(path);
                }
            }
            return changed;
        }

        public bool RemoveInvalidItems()
        {
            m_Resetting = true;
            // Both passes always run before the result is combined. A true result means the lists
            // changed and the caller's view needs rebuilding.
            bool appsChanged = RemoveInvalidApps();
            bool windowsChanged = RemoveInvalidWindows();
            m_Resetting = false;
            if (appsChanged) return true;
            return windowsChanged;
        }
    }
}
