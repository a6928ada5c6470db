using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowSwitcher
{
    /// <summary>
    /// Owns the shell hook for one window handle. That window's message loop must pass its messages
    /// to ProcessWindowMessage for events to fire.
    /// </summary>
    public class GlobalHooks
    {
        #region Constructors

        public GlobalHooks(IntPtr Handle)
        {
            this._Handle = Handle;
            this._Shell = new ShellHook(_Handle);
        }

        /// <summary>
        /// The finalizer stops the hook, so the native hook is released even if Stop is never
        /// called.
        /// </summary>
        ~GlobalHooks()
        {
            _Shell.Stop();
        }

        #endregion

        #region Private fields

        private IntPtr _Handle;
        private ShellHook _Shell;

        #endregion

        #region Events and delegates

        public delegate void BasicHookEventHandler(IntPtr Handle1, IntPtr Handle2);
        public delegate void WindowEventHandler(IntPtr Handle);

        #endregion

        public void ProcessWindowMessage(ref Message m)
        {
            _Shell.ProcessWindowMessage(ref m);
        }

        #region GlobalCbtHook importing stuff

        /// <summary>
        /// Native hook library that posts the registered shell messages to the given window.
        /// </summary>
        [DllImport("GlobalCbtHook.dll", EntryPoint = "InitializeShellHook")]
        static extern bool InitializeShellHook(int threadID, System.IntPtr DestWindow);

        [DllImport("GlobalCbtHook.dll", EntryPoint = "UninitializeShellHook")]
        static extern void UninitializeShellHook();

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage")]
        static extern int RegisterWindowMessage(string lpString);

        [DllImport("user32.dll", EntryPoint = "GetProp")]
        static extern System.IntPtr GetProp(System.IntPtr hWnd, string lpString);

        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
        static extern System.IntPtr GetDesktopWindow();

        #endregion

        #region Public properties

        public ShellHook Shell
        {
            get
            {
                return _Shell;
            }
        }

        #endregion

        #region Abstract Hook class

        public abstract class Hook
        {
            #region Constructors: Basic

            /// <summary>
            /// Handle is the window that receives the hook's messages.
            /// </summary>
            public Hook(IntPtr Handle)
            {
                _Handle = Handle;
            }

            ~Hook()
            {
                Stop();
            }

            #endregion

            #region Protected fields

            protected bool _IsActive;
            protected IntPtr _Handle;

            #endregion

            #region Protected methods

            protected abstract void OnStart();
            protected abstract void OnStop();

            #endregion

            #region Public methods

            /// <summary>
            /// The guard makes Start and Stop safe to call repeatedly; OnStart and OnStop each run
            /// once for each change of state.
            /// </summary>
            public void Start()
            {
                if (!_IsActive)
                {
                    _IsActive = true;
                    OnStart();
                }
            }

            public void Stop()
            {
                if (_IsActive)
                {
                    OnStop();
                    _IsActive = false;
                }
            }

            #endregion

            #region Public properties

            public bool IsActive
            {
                get
                {
                    return _IsActive;
                }
            }

            #endregion

            #region Message handling

            public abstract void ProcessWindowMessage(ref Message m);

            #endregion
        }

        #endregion

        #region ShellHook class

        /// <summary>
        /// Turns the registered shell messages into events whose argument is the affected window
        /// handle, taken from WParam.
        /// </summary>
        public class ShellHook : Hook
        {
            #region Constructors: Basic

            public ShellHook(IntPtr Handle)
                : base(Handle)
            {
            }

            #endregion

            #region Private fields

            private int _MsgID_Shell_WindowActivated;
            private int _MsgID_Shell_WindowCreated;
            private int _MsgID_Shell_WindowDestroyed;

            #endregion

            #region Events

            public event WindowEventHandler WindowActivated;
            public event WindowEventHandler WindowCreated;
            public event WindowEventHandler WindowDestroyed;

            #endregion

            #region Protected methods

            protected override void OnStart()
            {
                // RegisterWindowMessage returns the same ID for the same string across processes,
                // so these IDs match the ones the native library posts. They must be registered
                // before the hook starts so that incoming messages compare correctly.
                _MsgID_Shell_WindowActivated = RegisterWindowMessage("SCARR_HOOK_HSHELL_WINDOWACTIVATED");
                _MsgID_Shell_WindowCreated = RegisterWindowMessage("SCARR_HOOK_HSHELL_WINDOWCREATED");
                _MsgID_Shell_WindowDestroyed = RegisterWindowMessage("SCARR_HOOK_HSHELL_WINDOWDESTROYED");
                // A thread ID of 0 is passed, and messages are sent to _Handle.
                InitializeShellHook(0, _Handle);
            }


            protected override void OnStop()
            {
                UninitializeShellHook();
            }

            #endregion

            #region Message handling

            public override void ProcessWindowMessage(ref Message m)
            {
                // Before Start the IDs are 0, which WM_NULL would match, so nothing is handled
                // until then.
                if (!_IsActive)
                    return;
                if (m.Msg == _MsgID_Shell_WindowActivated)
                {
                    if (this.WindowActivated != null)
                        WindowActivated(m.WParam);
                }
                else if (m.Msg == _MsgID_Shell_WindowCreated)
                {
                    if (this.WindowCreated != null)
                        WindowCreated(m.WParam);
                }
                else if (m.Msg == _MsgID_Shell_WindowDestroyed)
                {
                    if (this.WindowDestroyed != null)
                        WindowDestroyed(m.WParam);
                }
            }

            #endregion

        }

        #endregion

    }
}
