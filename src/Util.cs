using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace WindowSwitcher
{
    /// <summary>
    /// The switcher's calls into Windows (user32) and GDI+: finding, describing, picturing and
    /// switching top-level windows.
    /// </summary>
    public static class Util
    {
        #region user32 importing stuff

        private const uint GW_OWNER = 4;
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TOOLWINDOW = 0x80;
        private const int SW_MINIMIZE = 6;
        private const int SW_RESTORE = 9;
        private const uint WM_CLOSE = 0x0010;

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc callback, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "IsWindow")]
        private static extern bool IsWindowNative(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindow(IntPtr hWnd, uint cmd);

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32.dll")]
        private static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
        private static extern IntPtr GetDesktopWindowNative();

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindowNative(IntPtr hWnd, int cmdShow);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        #endregion

        /// <summary>The open windows: every top-level window that Alt+Tab lists.</summary>
        public static IntPtr[] GetOpenWindows()
        {
            List<IntPtr> handles = new List<IntPtr>();
            EnumWindows(delegate(IntPtr h, IntPtr lParam)
            {
                if (IsTaskbarWindow(h)) handles.Add(h);
                return true;
            }, IntPtr.Zero);
            return handles.ToArray();
        }

        /// <summary>
        /// The windows Alt+Tab lists: visible, without owner, not a tool window, with a title.
        /// </summary>
        public static bool IsTaskbarWindow(IntPtr h)
        {
            return IsWindowVisible(h)
                && GetWindow(h, GW_OWNER) == IntPtr.Zero
                && (GetWindowLong(h, GWL_EXSTYLE) & WS_EX_TOOLWINDOW) == 0
                && GetWindowTextLength(h) > 0;
        }

        public static string GetWindowName(IntPtr h)
        {
            StringBuilder sb = new StringBuilder(GetWindowTextLength(h) + 1);
            GetWindowText(h, sb, sb.Capacity);
            return sb.ToString();
        }

        /// <summary>The executable of the window's process, or null when it cannot be read.</summary>
        public static string GetAppPath(IntPtr h)
        {
            try
            {
                uint pid;
                GetWindowThreadProcessId(h, out pid);
                if (pid == 0) return null;
                // A managed program's main module is its runtime, so the switcher names itself by
                // its own executable.
                if (pid == Process.GetCurrentProcess().Id) return Application.ExecutablePath;
                return Process.GetProcessById((int)pid).MainModule.FileName;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool IsWindow(IntPtr h)
        {
            return IsWindowNative(h);
        }

        public static IntPtr GetDesktopWindow()
        {
            return GetDesktopWindowNative();
        }

        /// <summary>The window's rectangle in screen coordinates.</summary>
        private static Rectangle GetWindowBounds(IntPtr h)
        {
            RECT r;
            if (!GetWindowRect(h, out r)) return Rectangle.Empty;
            return Rectangle.FromLTRB(r.Left, r.Top, r.Right, r.Bottom);
        }

        /// <summary>True when the window covers the whole of its screen.</summary>
        public static bool IsFullScreen(IntPtr h)
        {
            Rectangle bounds = GetWindowBounds(h);
            return !bounds.IsEmpty && bounds.Contains(Screen.FromHandle(h).Bounds);
        }

        /// <summary>Brings the window to the front, restoring it when minimised.</summary>
        public static void ShowWindow(IntPtr h)
        {
            if (IsIconic(h))
            {
                ShowWindowNative(h, SW_RESTORE);
            }
            SetForegroundWindow(h);
        }

        public static void CloseWindow(IntPtr h)
        {
            PostMessage(h, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        public static void MinimiseAllWindows()
        {
            foreach (IntPtr h in GetOpenWindows())
            {
                ShowWindowNative(h, SW_MINIMIZE);
            }
        }

        /// <summary>The picture of the window as it shows on screen, or null when it does not show.</summary>
        public static Bitmap CaptureWindow(IntPtr h)
        {
            Rectangle bounds = GetWindowBounds(h);
            Rectangle onScreen = Rectangle.Intersect(bounds, SystemInformation.VirtualScreen);
            if (onScreen.Width <= 0 || onScreen.Height <= 0 || IsIconic(h) || !IsWindowVisible(h)) return null;
            Bitmap image = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.CopyFromScreen(onScreen.Location, new Point(onScreen.X - bounds.X, onScreen.Y - bounds.Y), onScreen.Size);
            }
            return image;
        }

        /// <summary>The file's associated icon, 16x16 when small, else 32x32.</summary>
        public static Icon ExtractIcon(string path, bool small)
        {
            int size = small ? 16 : 32;
            using (Icon icon = Icon.ExtractAssociatedIcon(path))
            {
                return new Icon(icon, size, size);
            }
        }

        /// <summary>
        /// A copy of the image drawn at size when stretch, else at the largest size inside size
        /// that keeps its aspect ratio.
        /// </summary>
        public static Bitmap ResizeImage(Image image, Size size, InterpolationMode mode, bool stretch)
        {
            int width = size.Width;
            int height = size.Height;
            if (!stretch)
            {
                double scale = Math.Min((double)size.Width / image.Width, (double)size.Height / image.Height);
                width = (int)(image.Width * scale);
                height = (int)(image.Height * scale);
            }
            Bitmap result = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = mode;
                g.DrawImage(image, 0, 0, result.Width, result.Height);
            }
            return result;
        }
    }
}
