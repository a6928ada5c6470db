using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace WindowSwitcher.Tests
{
    /// <summary>One short test for each job, through the program's classes as Program joins them.</summary>
    [Collection("Desktop")]
    public class JobTests
    {
        private static TaskMonitor Monitor
        {
            get { return TaskMonitor.Instance; }
        }

        /// <summary>
        /// Each test starts from Desktop.Reset, and the Desktop collection keeps these tests from
        /// running alongside the others that share the monitor and static Settings.
        /// </summary>
        public JobTests()
        {
            Desktop.Reset();
        }

        private static App AppAt(string path)
        {
            return (App)Monitor.Apps[path];
        }

        /// <summary>Start: Load on an empty settings folder makes every file and puts the defaults back; the task monitor finds the window that is open.</summary>
        [Fact]
        public void StartMakesSettingsFilesAndFindsOpenWindow()
        {
            string[] files = { Settings.SettingsFile, Settings.AppsFile, Settings.IncludeList, Settings.ExcludeList, Settings.LogFile };
            // The log is flushed first, so pending lines are written out before its file is
            // deleted.
            Log.Flush(false);
            foreach (string file in files)
            {
                File.Delete(file);
            }
            // A value other than the default, so the check below shows Load put 15 back.
            Settings.MajorZones = 3;

            Settings.Load();
            Monitor.Initialise();

            Assert.All(files, file => Assert.True(File.Exists(file), file));
            // On a fresh start the apps and include files are empty, and joining them checks both
            // in one assert.
            Assert.Equal("", File.ReadAllText(Settings.AppsFile) + File.ReadAllText(Settings.IncludeList));
            Assert.EndsWith("rundll32.exe", File.ReadAllText(Settings.ExcludeList).Trim());
            Assert.Equal(15, Settings.MajorZones);
            Assert.NotNull(Desktop.ThumbnailOf(Desktop.First));
        }

        /// <summary>A window opened after the start gains a thumbnail, and loses it when closed; without empty zones its zone goes and comes back with the app's next window.</summary>
        [Fact]
        public void WindowOpenedAndClosedGainsAndLosesThumbnail()
        {
            Settings.ShowEmptyZones = false;
            using (TestWindow eyes = Desktop.Open(Desktop.Eyes))
            {
                Desktop.WaitFor(() => Desktop.ThumbnailOf(eyes) != null, "thumbnail of a new window");
                // Killing the process closes the window without going through the app.
                eyes.Process.Kill();
                // With ShowEmptyZones off, the zone goes with its last window.
                Desktop.WaitFor(() => Desktop.ThumbnailOf(eyes) == null && Desktop.ZoneOf(Desktop.Eyes) == null, "thumbnail and zone of a closed window gone");
            }
            // The app's next window has to bring back a zone of its own.
            using (TestWindow eyes = Desktop.Open(Desktop.Eyes))
            {
                Desktop.WaitFor(() => Desktop.ThumbnailOf(eyes) != null, "thumbnail in the app's new zone");
            }
        }

        /// <summary>Alt+Tab: stepping goes through the thumbnails in recency order; choosing one switches to it.</summary>
        [Fact]
        public void AltTabSteppingFollowsRecencyAndChoosingFocuses()
        {
            using (TestWindow logo = Desktop.Open(Desktop.Logo))
            using (TestWindow eyes = Desktop.Open(Desktop.Eyes))
            using (TestWindow clock = Desktop.Open(Desktop.Clock))
            {
                SwitchingForm form = Desktop.Form;
                // Focus order sets recency, so clock is used last and starts highlighted.
                Desktop.Focus(logo);
                Desktop.Focus(eyes);
                Desktop.Focus(clock);
                Assert.Same(Desktop.ThumbnailOf(clock), form.Highlight.Current);

                // StepBack moves to less recently used windows, and StepForward moves back toward
                // the most recent.
                form.StepBack();
                Assert.Same(Desktop.ThumbnailOf(eyes), form.Highlight.Current);
                form.StepBack();
                Assert.Same(Desktop.ThumbnailOf(logo), form.Highlight.Current);
                form.StepForward();
                Assert.Same(Desktop.ThumbnailOf(eyes), form.Highlight.Current);

                form.Highlight.Current.OnClick("alt+tab", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // Switching is not immediate, so the foreground window is polled.
                Desktop.WaitFor(() => Monitor.ForegroundWindowHandle == eyes.Handle, "switch to the chosen window");
            }
        }

        /// <summary>Zone clicks: None does nothing, Hide and a right click hide, OpenWindow switches to the app's window or runs the app when it has none.</summary>
        [Fact]
        public void ZoneClickActions()
        {
            SwitchingForm form = Desktop.Form;
            using (TestWindow eyes = Desktop.Open(Desktop.Eyes))
            {
                Desktop.WaitFor(() => Desktop.ThumbnailOf(eyes) != null, "thumbnail");
                // Another window is focused first, so the OpenWindow switch to eyes can be seen.
                Desktop.Focus(Desktop.First);
                Zone zone = Desktop.ZoneOf(Desktop.Eyes);

                Settings.ZoneClickAction = ZoneClickAction.None;
                Desktop.Click(zone, MouseButtons.Left);
                Assert.False(form.FadingOut);

                Settings.ZoneClickAction = ZoneClickAction.Hide;
                Desktop.Click(zone, MouseButtons.Left);
                Assert.True(form.FadingOut);
                // Hiding must finish before the next click, because Zone ignores clicks while
                // fading out.
                Desktop.WaitFor(() => !form.FadingOut, "hidden");

                Desktop.Click(zone, MouseButtons.Right);
                Assert.True(form.FadingOut);
                Desktop.WaitFor(() => !form.FadingOut, "hidden");
                // Hiding leaves the foreground window as it was.
                Assert.Equal(Desktop.First.Handle, Monitor.ForegroundWindowHandle);

                Settings.ZoneClickAction = ZoneClickAction.OpenWindow;
                Desktop.Click(zone, MouseButtons.Left);
                Desktop.WaitFor(() => Monitor.ForegroundWindowHandle == eyes.Handle, "switch to the zone's window");
            }

            // Closing eyes leaves its zone without windows, so OpenWindow runs the app; the
            // snapshot lets Await tell the new window from the ones already open.
            HashSet<IntPtr> before = new HashSet<IntPtr>(Util.GetOpenWindows());
            Desktop.Click(Desktop.ZoneOf(Desktop.Eyes), MouseButtons.Left);
            using (TestWindow started = Desktop.Await(Desktop.Eyes, before))
            {
                Desktop.WaitFor(() => Desktop.ThumbnailOf(started) != null, "thumbnail of the app run from its zone");
            }
        }

        /// <summary>The desktop zone's click minimises every window.</summary>
        [Fact]
        public void DesktopZoneMinimisesAll()
        {
            using (TestWindow eyes = Desktop.Open(Desktop.Eyes))
            {
                Settings.DesktopZone = true;
                // The desktop zone only appears after a rearrange, and Single checks that there is
                // exactly one.
                Desktop.Form.ArrangeAll();
                DesktopZone desktop = Desktop.Form.Controls.OfType<DesktopZone>().Single();
                try
                {
                    Desktop.Click(desktop, MouseButtons.Left);
                    Desktop.WaitFor(() => Desktop.IsIconic(eyes.Handle) && Desktop.IsIconic(Desktop.First.Handle), "every window minimised");
                }
                finally
                {
                    // Refocusing in finally means later tests do not start with every window
                    // minimised.
                    Desktop.Focus(Desktop.First);
                }
            }
        }

        /// <summary>The settings dialog shows the settings when opened and writes them to settings.txt when closed.</summary>
        [Fact]
        public void SettingsDialogLoadsAndSavesSettings()
        {
            Settings.FormOpacity = 0.5;
            Settings.ZoneArrangement = ZoneArrangement.Squarified;
            Settings.AppDecrement = 3;
            // A rate of 0 is shown as Never in the dialog.
            Settings.ZoneDisappearanceRate = 0;
            using (SettingsDialog dialog = new SettingsDialog())
            {
                Assert.True(dialog.Get<RadioButton>("rbSquarified").Checked);
                Assert.Equal(3, dialog.Get<NumericUpDown>("appDecrementCounter").Value);
                Assert.True(dialog.Get<RadioButton>("rbDisappearNever").Checked);
                Assert.Equal("0.5", dialog.Get<ComboBox>("comboWindowOpacity").SelectedItem);

                dialog.Get<RadioButton>("rbGridView").Checked = true;
                dialog.Get<NumericUpDown>("appDecrementCounter").Value = 4;
                dialog.Get<RadioButton>("rbDisappearAfter").Checked = true;
                dialog.Get<NumericUpDown>("disappearCounter").Value = 9;
            }

            // Reloading from the file shows that the values checked below are the ones closing the
            // dialog wrote.
            Settings.Init();
            Settings.Load();
            Assert.Equal(ZoneArrangement.Grid, Settings.ZoneArrangement);
            Assert.Equal(4, Settings.AppDecrement);
            Assert.Equal(9, Settings.ZoneDisappearanceRate);
            Assert.Equal(0.5, Settings.FormOpacity);
        }

        /// <summary>App list: rename, and set frequency clamped to AppFreqInit..AppFreqMax.</summary>
        [Fact]
        public void AppListRenameAndSetFrequency()
        {
            Monitor.AddApp(Desktop.Eyes, "Eyes");
            App app = AppAt(Desktop.Eyes);
            using (SettingsDialog dialog = new SettingsDialog())
            {
                dialog.Select("lvApps", Desktop.Eyes);
                dialog.Click("bRename", "OK", "Big eyes");
                Assert.Equal("Big eyes", app.Name);

                // 500 clamps down to AppFreqMax, 1 clamps up to AppFreqInit, and 42 is kept; the
                // list row must show the same value.
                foreach (var entry in new[] { ("500", Settings.AppFreqMax), ("1", Settings.AppFreqInit), ("42", 42) })
                {
                    dialog.Click("bSetFrequency", "OK", entry.Item1);
                    Assert.Equal(entry.Item2, app.Frequency);
                    Assert.Equal(entry.Item2.ToString(), dialog.Get<ListView>("lvApps").SelectedItems[0].SubItems[1].Text);
                }
            }
        }

        /// <summary>App list: reset brings the frequency back to AppFreqInit; remove forgets the app.</summary>
        [Fact]
        public void AppListResetAndRemove()
        {
            Monitor.AddApp(Desktop.Eyes, "Eyes");
            Monitor.AddApp(Desktop.Clock, "Clock");
            AppAt(Desktop.Eyes).Frequency = 50;
            using (SettingsDialog dialog = new SettingsDialog())
            {
                dialog.Select("lvApps", Desktop.Eyes);
                dialog.Click("bReset", "Yes");
                Assert.Equal(Settings.AppFreqInit, AppAt(Desktop.Eyes).Frequency);

                dialog.Select("lvApps", Desktop.Clock);
                dialog.Click("bRemoveSelected", "Yes");
                // Removing takes the app out of both the monitor and the dialog's list.
                Assert.False(Monitor.Apps.Contains(Desktop.Clock));
                Assert.DoesNotContain(Desktop.Clock, dialog.Rows("lvApps"));
            }
        }

        /// <summary>App list: exclude blacklists and forgets the app; allow takes it off the blacklist.</summary>
        [Fact]
        public void AppListExcludeAndAllow()
        {
            Monitor.AddApp(Desktop.Clock, "Clock");
            using (SettingsDialog dialog = new SettingsDialog())
            {
                dialog.Select("lvApps", Desktop.Clock);
                dialog.Click("bExclude", "Yes");
                Assert.Contains(Desktop.Clock, Monitor.Blacklist);
                Assert.False(Monitor.Apps.Contains(Desktop.Clock));
                Assert.Contains(Desktop.Clock, dialog.Rows("lvExclude"));

                dialog.Select("lvExclude", Desktop.Clock);
                dialog.Click("bAllow");
                Assert.DoesNotContain(Desktop.Clock, Monitor.Blacklist);
                Assert.DoesNotContain(Desktop.Clock, dialog.Rows("lvExclude"));
            }
        }

        /// <summary>Manual include list: add from the file dialog, move up and down, remove.</summary>
        [Fact]
        public void IncludedAppsAddMoveRemove()
        {
            // Clock is removed first, so adding it from the file dialog is a fresh include.
            Monitor.RemoveApp(Desktop.Clock);
            Monitor.WhitelistApp(Desktop.Logo);
            using (SettingsDialog dialog = new SettingsDialog())
            {
                dialog.Get<RadioButton>("rbAppManual").Checked = true;
                dialog.Select("lvIncludedApps");
                dialog.Click("bAddIncluded", "Open", Desktop.Clock);
                Assert.Contains(Desktop.Clock, Monitor.Whitelist);
                string[] rows = dialog.Rows("lvIncludedApps");
                // A new include goes after the existing ones.
                Assert.True(Array.IndexOf(rows, Desktop.Logo) < Array.IndexOf(rows, Desktop.Clock));

                dialog.Select("lvIncludedApps", Desktop.Clock);
                dialog.Click("bMoveUpIncluded");
                // In manual mode the monitor's apps follow the include list order, so moving rows
                // reorders them.
                Func<string[]> order = () => Monitor.Apps.Keys.Cast<string>().Where(p => p == Desktop.Logo || p == Desktop.Clock).ToArray();
                Assert.Equal(new[] { Desktop.Clock, Desktop.Logo }, order());
                Assert.Equal(new[] { Desktop.Clock, Desktop.Logo }, dialog.Rows("lvIncludedApps"));
                dialog.Select("lvIncludedApps", Desktop.Clock);
                dialog.Click("bMoveDownIncluded");
                Assert.Equal(new[] { Desktop.Logo, Desktop.Clock }, order());

                dialog.Select("lvIncludedApps", Desktop.Clock);
                dialog.Click("bRemoveIncluded", "Yes");
                Assert.DoesNotContain(Desktop.Clock, Monitor.Whitelist);
                Assert.Equal(new[] { Desktop.Logo }, dialog.Rows("lvIncludedApps"));
            }
        }

        /// <summary>Import from auto-detect replaces the include list with every known app; closing reinitialises in manual mode.</summary>
        [Fact]
        public void ImportFromAutoDetect()
        {
            Monitor.AddApp(Desktop.Eyes, "Eyes");
            Monitor.WhitelistApp(Desktop.Clock);
            string[] known = Monitor.Apps.Keys.Cast<string>().ToArray();
            using (SettingsDialog dialog = new SettingsDialog())
            {
                dialog.Get<RadioButton>("rbAppManual").Checked = true;
                dialog.Click("bImportFromAutoDetect", "Yes");
                // The whitelist is compared sorted, while the rows must keep the monitor's order.
                Assert.Equal(known.OrderBy(p => p), Monitor.Whitelist.OrderBy(p => p));
                Assert.Equal(known, dialog.Rows("lvIncludedApps"));
            }
            // Closing the dialog keeps manual mode and reinitialises, and the open window keeps
            // its thumbnail.
            Assert.Equal(AppRegisterMode.ManualInclude, Settings.AppRegisterMode);
            Assert.NotNull(Desktop.ThumbnailOf(Desktop.First));
        }

        /// <summary>Saving writes apps, include and exclude files that load back; Flush appends the log lines.</summary>
        [Fact]
        public void SaveAndLoadAppsListsAndLog()
        {
            Monitor.AddApp(Desktop.Eyes, "Eyes");
            AppAt(Desktop.Eyes).Frequency = 33;
            Monitor.WhitelistApp(Desktop.Clock);
            // A mixed-case path that is stored lowercase, as the check below expects.
            Monitor.BlacklistApp("/usr/bin/Gone");

            Monitor.SaveData();

            List<App> apps = Settings.GetApps();
            // GetApps returns the apps in the monitor's order.
            Assert.Equal(Monitor.Apps.Keys.Cast<string>(), apps.Select(a => a.Path));
            App eyes = apps.Single(a => a.Path == Desktop.Eyes);
            Assert.Equal("Eyes", eyes.Name);
            Assert.Equal(33, eyes.Frequency);
            Assert.Equal(new[] { Desktop.Clock }, Settings.GetWhitelist());
            Assert.Contains("/usr/bin/gone", Settings.GetBlacklist());

            // The 1.0.4 include file held whole app lines; only their existing paths are kept.
            File.WriteAllLines(Settings.IncludeList, new[] { "Clock|/usr/bin/xclock|12", "Gone|/usr/bin/gone|12" });
            // The Gone path does not exist, so only Clock's path survives.
            Assert.Equal(new[] { Desktop.Clock }, Settings.GetWhitelist());

            Log.LogStartupEvent("flush me");
            Log.Flush(false);
            // A log line is a date and time, a tab, the event kind, a tab and the message.
            Assert.Matches(new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\tStartup\tflush me$"), File.ReadAllLines(Settings.LogFile).Last());
        }
    }
}
