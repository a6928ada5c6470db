using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WindowSwitcher.Tests
{
    [CollectionDefinition("Desktop")]
    public class DesktopCollection : ICollectionFixture<Desktop>
    {
    }

    /// <summary>
    /// The program started once by Program.Start, as Program.Main starts it, without its message
    /// loop: the tests run on the thread that made the forms and pump its messages in WaitFor. One
    /// window (First) is open before the start.
    /// </summary>
    public sealed class Desktop : IDisposable
    {
        public const string Logo = "/usr/bin/xlogo", Clock = "/usr/bin/xclock", Eyes = "/usr/bin/xeyes";
        public static SwitchingForm Form;
        public static TestWindow First;
        private static int s_Thread;

        public Desktop()
        {
            s_Thread = Thread.CurrentThread.ManagedThreadId;
            First = Open(Logo);
            Form = Program.Start();
            // The first activation after the start saves every file: have it now, not mid-test.
            Util.ShowWindow(First.Handle);
            Pump(() => TaskMonitor.Instance.ForegroundWindowHandle == First.Handle, 5000);
        }

        public void Dispose()
        {
            First.Dispose();
            WindowSpy.closeRequested = true;
            foreach (SwitchingForm form in SwitchingForm.Instances.ToList())
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Defaults, empty include and exclude lists but for the test runner (the switcher keeps
        /// its own exe out by name), zones rebuilt, no fade running.
        /// </summary>
        public static void Reset()
        {
            Assert.Equal(s_Thread, Thread.CurrentThread.ManagedThreadId);
            Settings.Init();
            TaskMonitor.Instance.Blacklist.Clear();
            TaskMonitor.Instance.Whitelist.Clear();
            TaskMonitor.Instance.BlacklistApp(Application.ExecutablePath);
            TaskMonitor.Instance.Initialise();
            WaitFor(() => !Form.FadingIn && !Form.FadingOut, "fades to end");
        }

        /// <summary>Pumps this thread's messages until the condition holds or time runs out.</summary>
        public static bool Pump(Func<bool> condition, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Pumps messages until the condition holds, failing after 10 s.</summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            Assert.True(Pump(condition, 10000), "timed out waiting: " + what);
        }

        /// <summary>Starts an X program (xlogo, xclock, xeyes) and waits for its window.</summary>
        public static TestWindow Open(string path)
        {
            HashSet<IntPtr> before = new HashSet<IntPtr>(Util.GetOpenWindows());
            Process.Start(new ProcessStartInfo(path, "-geometry 160x120+100+100") { UseShellExecute = false });
            return Await(path, before);
        }

        /// <summary>Waits for a window of the program at path that is not among before.</summary>
        public static TestWindow Await(string path, HashSet<IntPtr> before)
        {
            // A window is named by its only child, which a window just made or being destroyed
            // (whose id may come back) lacks for a moment: take a handle seen twice running.
            IntPtr handle = IntPtr.Zero, seen;
            WaitFor(() =>
            {
                seen = handle;
                handle = Util.GetOpenWindows().FirstOrDefault(h => !before.Contains(h) && Util.GetAppPath(h) == path);
                return handle != IntPtr.Zero && handle == seen;
            }, "a window of " + path);
            uint pid;
            GetWindowThreadProcessId(handle, out pid);
            return new TestWindow(Process.GetProcessById((int)pid), path, handle);
        }

        /// <summary>Brings the window to the front and waits until the task monitor sees it.</summary>
        public static void Focus(TestWindow window)
        {
            Util.ShowWindow(window.Handle);
            WaitFor(() => TaskMonitor.Instance.ForegroundWindowHandle == window.Handle, "focus on " + window.Path);
        }

        /// <summary>The primary form's zone for the app with this path, or null.</summary>
        public static Zone ZoneOf(string path)
        {
            return Form.Zones.FirstOrDefault(z => z.App.Path == path);
        }

        /// <summary>The primary form's thumbnail of the window, or null.</summary>
        public static Thumbnail ThumbnailOf(TestWindow window)
        {
            Zone zone = ZoneOf(window.Path);
            Thumbnail thumbnail = null;
            return zone != null && zone.ThumbnailsByHandle.TryGetValue(window.Handle, out thumbnail) ? thumbnail : null;
        }

        /// <summary>
        /// Answers the next modal dialog (MessageBox, InputBox, file dialog) when it shows: types
        /// text into its first editable box, if given, and clicks the button with that caption.
        /// </summary>
        public static void Answer(string button, string text = null)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                {
                    return;
                }
                timer.Dispose();
                if (text != null)
                {
                    dialog.Controls.Cast<Control>().First(c => c is TextBox || c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = text;
                }
                dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
            timer.Start();
        }

        /// <summary>A private field of an object, by name.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Clicks the control as the mouse would.</summary>
        public static void Click(Control control, MouseButtons button)
        {
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, 2, 2, 0) });
        }

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr handle);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr handle, out uint pid);
    }

    /// <summary>
    /// A window of a started X program; disposing ends the program and waits until the window
    /// is gone and the task monitor has dropped it.
    /// </summary>
    public sealed class TestWindow : IDisposable
    {
        public readonly Process Process;
        public readonly string Path;
        public readonly IntPtr Handle;

        public TestWindow(Process process, string path, IntPtr handle)
        {
            Process = process;
            Path = path;
            Handle = handle;
        }

        public void Dispose()
        {
            if (!Process.HasExited)
            {
                Process.Kill();
                Process.WaitForExit();
            }
            App app = TaskMonitor.Instance.Apps[Path] as App;
            Desktop.WaitFor(() => !Util.IsWindow(Handle) && (app == null || app.Windows.All(w => w.Handle != Handle)), "window closed: " + Path);
        }
    }

    /// <summary>The settings dialog opened from the tray menu; its controls reached by field name.</summary>
    public sealed class SettingsDialog : IDisposable
    {
        public readonly SettingsForm Form;

        public SettingsDialog()
        {
            Desktop.Field<ToolStripMenuItem>(Desktop.Form, "miSettings").PerformClick();
            Form = SwitchingForm.settingsForm;
            Desktop.WaitFor(() => Form.Visible, "settings dialog");
        }

        public T Get<T>(string name)
        {
            return Desktop.Field<T>(Form, name);
        }

        /// <summary>Clicks the button, answering the dialog it opens when answer is given.</summary>
        public void Click(string button, string answer = null, string text = null)
        {
            Button b = Get<Button>(button);
            for (Control c = b; c != null; c = c.Parent)
            {
                if (c is TabPage)
                {
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
                }
            }
            Desktop.WaitFor(() => b.CanSelect, button + " can be clicked");
            if (answer != null)
            {
                Desktop.Answer(answer, text);
            }
            b.PerformClick();
        }

        /// <summary>Selects the rows of the list whose path (Tag, or text) is given, as a click does.</summary>
        public void Select(string list, params string[] paths)
        {
            ListView view = Get<ListView>(list);
            view.SelectedItems.Clear();
            foreach (ListViewItem row in view.Items)
            {
                row.Selected = paths.Contains((string)(row.Tag ?? row.Text));
            }
        }

        /// <summary>The paths (Tag, or text) of the list's rows, in order.</summary>
        public string[] Rows(string list)
        {
            return Get<ListView>(list).Items.Cast<ListViewItem>().Select(row => (string)(row.Tag ?? row.Text)).ToArray();
        }

        /// <summary>Closes the dialog with Done, without hiding a failure of the test.</summary>
        public void Dispose()
        {
            Button done = Get<Button>("bDone");
            if (!Form.IsDisposed && Desktop.Pump(() => done.CanSelect, 5000))
            {
                done.PerformClick();
            }
            else if (!Form.IsDisposed)
            {
                Form.Close();
            }
        }
    }
}
