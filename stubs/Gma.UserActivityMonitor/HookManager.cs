// Stand-in for the Gma.UserActivityMonitor global input-hook library, for running under Mono on
// X11. There are no hooks: a timer polls the X server's global keyboard and pointer state
// (XQueryKeymap, XQueryPointer) and raises events for the keys and buttons that changed.
// Setting Handled cannot swallow input on X11: the key or click still reaches the other window.
// Presses shorter than one poll interval can be missed.

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Gma.UserActivityMonitor
{
    /// <summary>
    /// Mouse event arguments with a <see cref="Handled"/> flag. On X11 the flag is ignored.
    /// </summary>
    public class MouseEventExtArgs : MouseEventArgs
    {
        /// <summary>Creates the arguments; see <see cref="MouseEventArgs"/>.</summary>
        public MouseEventExtArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        /// <summary>
        /// Whether the handler wants the click swallowed. Has no effect on X11: the click still
        /// reaches the window under the pointer.
        /// </summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Raises global keyboard and mouse events by polling the X server every
    /// <see cref="PollInterval"/> ms on the UI thread. Polling runs only while a handler is attached.
    /// </summary>
    public static class HookManager
    {
        /// <summary>Poll interval in milliseconds.</summary>
        public const int PollInterval = 15;

        private static KeyEventHandler m_KeyDown;
        private static KeyEventHandler m_KeyUp;
        private static MouseEventHandler m_MouseDown;
        private static MouseEventHandler m_MouseUp;

        private static Timer m_Timer;
        private static IntPtr m_Display;
        private static bool m_DisplayOpened;
        private static byte[] m_PrevKeys = new byte[32];
        private static uint m_PrevButtons;

        private static readonly uint[] m_ButtonMasks = { 1 << 8, 1 << 9, 1 << 10 };
        private static readonly MouseButtons[] m_Buttons = { MouseButtons.Left, MouseButtons.Middle, MouseButtons.Right };

        /// <summary>Raised when any key goes down.</summary>
        public static event KeyEventHandler KeyDown
        {
            add { m_KeyDown += value; UpdateTimer(); }
            remove { m_KeyDown -= value; UpdateTimer(); }
        }

        /// <summary>Raised when any key goes up.</summary>
        public static event KeyEventHandler KeyUp
        {
            add { m_KeyUp += value; UpdateTimer(); }
            remove { m_KeyUp -= value; UpdateTimer(); }
        }

        /// <summary>Raised when a mouse button goes down, with a <see cref="MouseEventExtArgs"/>.</summary>
        public static event MouseEventHandler MouseDown
        {
            add { m_MouseDown += value; UpdateTimer(); }
            remove { m_MouseDown -= value; UpdateTimer(); }
        }

        /// <summary>Raised when a mouse button goes up, with a <see cref="MouseEventExtArgs"/>.</summary>
        public static event MouseEventHandler MouseUp
        {
            add { m_MouseUp += value; UpdateTimer(); }
            remove { m_MouseUp -= value; UpdateTimer(); }
        }

        /// <summary>Starts the timer when the first handler is attached, stops it after the last is removed.</summary>
        private static void UpdateTimer()
        {
            bool any = m_KeyDown != null || m_KeyUp != null || m_MouseDown != null || m_MouseUp != null;
            if (any && (m_Timer == null || !m_Timer.Enabled)) {
                if (m_Timer == null) {
                    m_Timer = new Timer();
                    m_Timer.Interval = PollInterval;
                    m_Timer.Tick += delegate { Poll(); };
                }
                // Keys and buttons already held when polling starts do not raise events.
                int x, y;
                if (Query(m_PrevKeys, out m_PrevButtons, out x, out y)) {
                    m_Timer.Start();
                }
            } else if (!any && m_Timer != null && m_Timer.Enabled) {
                m_Timer.Stop();
            }
        }

        /// <summary>Reads the keymap, button mask and pointer position; false if there is no X display.</summary>
        private static bool Query(byte[] keys, out uint buttons, out int x, out int y)
        {
            buttons = 0;
            x = y = 0;
            if (!m_DisplayOpened) {
                m_DisplayOpened = true;
                m_Display = XOpenDisplay(IntPtr.Zero);
            }
            if (m_Display == IntPtr.Zero) {
                return false;
            }
            XQueryKeymap(m_Display, keys);
            IntPtr root, child;
            int winX, winY;
            XQueryPointer(m_Display, XDefaultRootWindow(m_Display), out root, out child,
                out x, out y, out winX, out winY, out buttons);
            return true;
        }

        /// <summary>Compares the X server's state with the previous poll and raises events.</summary>
        private static void Poll()
        {
            byte[] keys = new byte[32];
            uint buttons;
            int x, y;
            if (!Query(keys, out buttons, out x, out y)) {
                return;
            }
            // The new state becomes the previous one before any handler runs, so a handler that
            // throws or pumps messages does not make the same change fire again.
            byte[] prevKeys = m_PrevKeys;
            uint prevButtons = m_PrevButtons;
            m_PrevKeys = keys;
            m_PrevButtons = buttons;

            Keys modifiers = Keys.None;
            for (int code = 8; code < 256; code++) {
                if (IsSet(keys, code)) {
                    Keys key = ToKeys(code);
                    if (key == Keys.LMenu || key == Keys.RMenu) modifiers |= Keys.Alt;
                    if (key == Keys.LShiftKey || key == Keys.RShiftKey) modifiers |= Keys.Shift;
                    if (key == Keys.LControlKey || key == Keys.RControlKey) modifiers |= Keys.Control;
                }
            }

            // Releases are raised before presses.
            for (int pass = 0; pass < 2; pass++) {
                bool down = pass == 1;
                for (int code = 8; code < 256; code++) {
                    if (IsSet(keys, code) == IsSet(prevKeys, code) || IsSet(keys, code) != down) {
                        continue;
                    }
                    Keys key = ToKeys(code);
                    if (key == Keys.None) {
                        continue;
                    }
                    KeyEventHandler handler = down ? m_KeyDown : m_KeyUp;
                    if (handler != null) {
                        handler(null, new KeyEventArgs(key | modifiers));
                    }
                }
            }

            for (int i = 0; i < m_ButtonMasks.Length; i++) {
                bool now = (buttons & m_ButtonMasks[i]) != 0;
                if (now == ((prevButtons & m_ButtonMasks[i]) != 0)) {
                    continue;
                }
                MouseEventHandler handler = now ? m_MouseDown : m_MouseUp;
                if (handler != null) {
                    handler(null, new MouseEventExtArgs(m_Buttons[i], 1, x, y, 0));
                }
            }
        }

        private static bool IsSet(byte[] keys, int code)
        {
            return (keys[code >> 3] & (1 << (code & 7))) != 0;
        }

        /// <summary>Maps an X keycode to <see cref="Keys"/>; Keys.None for keys not handled.</summary>
        private static Keys ToKeys(int code)
        {
            ulong sym = (ulong)XkbKeycodeToKeysym(m_Display, (uint)code, 0, 0).ToInt64();
            if (sym >= 'a' && sym <= 'z') return Keys.A + (int)(sym - 'a');
            if (sym >= 'A' && sym <= 'Z') return Keys.A + (int)(sym - 'A');
            if (sym >= '0' && sym <= '9') return Keys.D0 + (int)(sym - '0');
            if (sym >= 0xffbe && sym <= 0xffd5) return Keys.F1 + (int)(sym - 0xffbe);
            switch (sym) {
                case 0xffe9: return Keys.LMenu;
                case 0xffea: return Keys.RMenu;
                case 0xffe1: return Keys.LShiftKey;
                case 0xffe2: return Keys.RShiftKey;
                case 0xffe3: return Keys.LControlKey;
                case 0xffe4: return Keys.RControlKey;
                case 0xff09: case 0xfe20: return Keys.Tab;
                case 0xff0d: return Keys.Return;
                case 0xff1b: return Keys.Escape;
                case 0x20: return Keys.Space;
                case 0xff08: return Keys.Back;
                case 0xffff: return Keys.Delete;
                case 0xff50: return Keys.Home;
                case 0xff57: return Keys.End;
                case 0xff51: return Keys.Left;
                case 0xff52: return Keys.Up;
                case 0xff53: return Keys.Right;
                case 0xff54: return Keys.Down;
                default: return Keys.None;
            }
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XQueryKeymap(IntPtr display, byte[] keys);

        [DllImport("libX11.so.6")]
        private static extern bool XQueryPointer(IntPtr display, IntPtr window, out IntPtr root, out IntPtr child,
            out int rootX, out int rootY, out int winX, out int winY, out uint mask);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XkbKeycodeToKeysym(IntPtr display, uint keycode, int group, int level);
    }
}
