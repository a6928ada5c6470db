/*
 * Runs one borderless, topmost switcher form per screen that fades in to show a zone for each
 * application and a thumbnail for each window, then fades out and focuses, launches or minimises
 * whatever was picked. TaskMonitor events keep each form's zones and the shared static recency
 * list in sync, and global keyboard, mouse and shell hooks decide when to show or hide. Hooks, the
 * active instance and the pending switch target are static, so all per-screen forms share them.
 * InitializeHooks must run after construction, because it needs the form's handle and EnableHooks
 * does nothing until it has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Management;
using Gma.UserActivityMonitor;

namespace WindowSwitcher {
	/// <summary>
	/// The core switching form.
	/// </summary>
	public class SwitchingForm : Form {

		public const int WM_USER = 0x0400;
        /// <summary>
        /// A WM_USER message whose WParam equals this value toggles the switcher in WndProc, just
        /// as a tray click does.
        /// </summary>
        public const int ACTIVATE_CODE = 987654321;

		/// <summary>
		/// Guards EnableHooks and DisableInputHooks so keyboard handlers are added or removed at
		/// most once.
		/// </summary>
		private static bool m_HooksEnabled = false;

		private static bool m_MiddleClickEnabled = false;

		/// <summary>
		/// True only while a constructor runs; the finally block resets it even when construction
		/// throws.
		/// </summary>
		private static bool m_Constructing = false;
		public bool PrimaryForm { get; private set; }

		/// <summary>
		/// Set when construction fails; the Shown handler then closes the form, and closing skips
		/// saving task data.
		/// </summary>
		private bool m_Crashed = false;

		/// <summary>
		/// While true, ShowMe returns at once; StartSwitching and FinishSwitching set and clear it.
		/// </summary>
		private static bool m_Switching = false;
		/// <summary>
		/// Set by the custom key binding and by the form's Alt key-up; ShowMe clears it, and a set
		/// flag makes the fade-in tick act as if Alt went up.
		/// </summary>
		private static bool m_AltReleased = false;
		/// <summary>
		/// True when the form was opened by Alt+Tab and false for mouse, tray or custom-key
		/// activation; this decides whether releasing Alt commits the highlighted window.
		/// </summary>
		private static bool m_AltTabMode = false;
		/// <summary>
		/// Handle of the window being focused at the end of a fade-out; it stays set until
		/// ResetSwitchingTo clears it.
		/// </summary>
		private static IntPtr m_SwitchingTo = IntPtr.Zero;

		/// <summary>
		/// Set whenever an app's frequency changes; the next fade-out rearranges zones only if this
		/// is set and the morph interval has passed.
		/// </summary>
		private static bool m_LayoutChangesPending = false;

		private static GlobalHooks m_GlobalHooks;

		/// <summary>
		/// The far-past starting value lets the first morph-interval check in the fade-out pass.
		/// </summary>
		public DateTime lastArrange = new DateTime(1990, 1, 1);

		private Highlight m_Highlight;

		private DesktopZone m_DesktopZone;
		private Screen m_Screen;

		private List<Zone> m_Zones = new List<Zone>();

		public static IEnumerable<SwitchingForm> Instances { get { return m_Instances.Values; } }
		public static SwitchingForm ActiveInstance { get { return m_ActiveInstance; } }

		/// <summary>
		/// One form per screen; the constructor registers itself here, and SetActiveInstance looks
		/// up the form for the screen under the mouse.
		/// </summary>
		private static Dictionary<Screen, SwitchingForm> m_Instances = new Dictionary<Screen, SwitchingForm>();
		private static SwitchingForm m_ActiveInstance;
		private static HashSet<IntPtr> m_Handles = new HashSet<IntPtr>();
		public static HashSet<IntPtr> Handles { get { return m_Handles; } }

		/// <summary>
		/// Zones keyed by App.Path, used to find a window's zone and thumbnail and to avoid
		/// creating a second zone for the same path.
		/// </summary>
		private Dictionary<String, Zone> m_ZonesByAppPath = new Dictionary<String, Zone>();

		private ToolStripMenuItem miViewLog;
		/// <summary>
		/// Input to OpacityFunction for smooth fading; ShowMe resets it to 1, fade-in raises it and
		/// fade-out lowers it.
		/// </summary>
		private double time;

		internal UploadNotificationDelegate uploadNotificationDelegate;

		/// <summary>
		/// Disposes this form.
		/// </summary>
		protected override void Dispose(Boolean disposing) {
			// Managed cleanup happens only on explicit disposal: the shell hook is stopped, timers
			// and tray items go with components, and the log records the exit and is flushed.
			if (disposing) {
				if (m_GlobalHooks != null) {
					m_GlobalHooks.Shell.Stop();
				}

				if (components != null) {
					components.Dispose();
				}

				Log.LogExit();
				Log.Flush(false);
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SwitchingForm(Screen screen) {
			try {
				// Exposed through Constructing so other code can tell that a form is still being
				// built.
				m_Constructing = true;
				Log.LogStartupEvent("Initialising Switching Form");
				InitializeComponent();

				// Only the primary screen's form gets a tray icon, so one icon exists however many
				// screens there are.
				if (screen.Primary) {
					SetUpTrayIcon();
				}


				m_Screen = screen;
				// Registering as the active instance means the last constructed form is active
				// until SetActiveInstance picks one by mouse position.
				m_Instances[screen] = this;
				m_ActiveInstance = this;

				PrimaryForm = m_Screen.Primary;

				uploadNotificationDelegate = new UploadNotificationDelegate(UploadNotification);

				m_Highlight = new Highlight();

				this.BackColor = Settings.BackgroundColor;
				this.ShowInTaskbar = false;
				// Every fade starts from zero, so the form stays invisible until ShowMe starts the
				// fade-in timer.
				this.Opacity = 0; // To avoid flash at start
				this.TopMost = true;
				// Set pos - regardless of settings. SetPos() will be called in showMe too if settings change.
				SetPos();

				Log.LogStartupEvent("Initialising Task Monitor");
				// The desktop zone needs to be created before initialising the task monitor.
				m_DesktopZone = new DesktopZone(this);

				// Each per-screen form subscribes on its own, so each one builds its own zones for
				// the same apps and windows.
				TaskMonitor.Instance.AppAdded += new AppChangedHandler(TaskMonitor_AppAdded);
				TaskMonitor.Instance.AppRemoved += new AppChangedHandler(TaskMonitor_AppRemoved);
				TaskMonitor.Instance.AppListReset += new AppListResetHandler(TaskMonitor_AppListReset);

				TaskMonitor.Instance.WindowAdded += new WindowChangedHandler(TaskMonitor_WindowAdded);
				TaskMonitor.Instance.WindowRemoved += new WindowChangedHandler(TaskMonitor_WindowRemoved);
				TaskMonitor.Instance.WindowFocused += new WindowChangedHandler(TaskMonitor_WindowFocused);
				TaskMonitor.Instance.WindowUnfocused += new WindowChangedHandler(TaskMonitor_WindowUnfocused);

				FormClosing += new FormClosingEventHandler(OnFormClosing);

				Util.ShowWindow(Util.GetDesktopWindow());
			} catch (Exception e) {
				Log.LogCrash(e);
				MessageBox.Show("Error: " + e.Message, "Error", MessageBoxButtons.OK);
				m_Crashed = true;
			} finally {
				m_Constructing = false;
			}
		}

		private void SetUpTrayIcon() {
			// Tray items belong to components, so Dispose frees them along with the timers.
			this.sysTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.sysTrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miShow = new System.Windows.Forms.ToolStripMenuItem();
			this.miSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miClose = new System.Windows.Forms.ToolStripMenuItem();
			this.sysTrayMenu.SuspendLayout();
			this.SuspendLayout();

            sysTrayIcon.ContextMenuStrip = sysTrayMenu;
			// 
			// sysTrayIcon
			// 
			this.sysTrayIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			this.sysTrayIcon.Text = "WindowSwitcher";
			this.sysTrayIcon.Visible = true;
			this.sysTrayIcon.MouseClick += new MouseEventHandler(this.sysTrayIcon_MouseClick);
			// 
			// sysTrayMenu
			// 
			this.sysTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShow,
            this.miSettings,
            this.toolStripSeparator1,
            this.miClose});
			this.sysTrayMenu.Name = "sysTrayMenu";
			this.sysTrayMenu.Size = new System.Drawing.Size(159, 76);
			// 
			// miShow
			// 
			this.miShow.Name = "miShow";
			this.miShow.Size = new System.Drawing.Size(158, 22);
			this.miShow.Text = "Show";
			this.miShow.Click += new System.EventHandler(this.miShow_Click);
			// 
			// miSettings
			// 
			this.miSettings.Name = "miSettings";
			this.miSettings.Size = new System.Drawing.Size(158, 22);
			this.miSettings.Text = "Settings...";
			this.miSettings.Click += new System.EventHandler(this.miSettings_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
			// 
			// miClose
			// 
			this.miClose.Name = "miClose";
			this.miClose.Size = new System.Drawing.Size(158, 22);
			this.miClose.Text = "Exit WindowSwitcher";
			this.miClose.Click += new System.EventHandler(this.miClose_Click);

			miViewLog = new System.Windows.Forms.ToolStripMenuItem();
			miViewLog.Name = "miViewLog";
			miViewLog.Size = new System.Drawing.Size(158, 22);
			miViewLog.Text = "View Log";
			miViewLog.Click += new System.EventHandler(this.miViewLog_Click);
			// Index 2 puts View Log after Show and Settings and before the separator.
			sysTrayMenu.Items.Insert(2, miViewLog);

			this.sysTrayMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public void InitializeHooks() {
			Log.LogStartupEvent("Initialising Hooks");
			// Reading Handle creates the window handle if needed; GlobalHooks gets it so that
			// shell messages arriving in WndProc can be passed to ProcessWindowMessage.
			m_GlobalHooks = new GlobalHooks(Handle);
			// Shell window events go straight to TaskMonitor, which in turn raises the Window and
			// App events this form handles.
			m_GlobalHooks.Shell.WindowCreated += new GlobalHooks.WindowEventHandler(TaskMonitor.Instance.OnWindowOpen);
			m_GlobalHooks.Shell.WindowDestroyed += new GlobalHooks.WindowEventHandler(TaskMonitor.Instance.OnWindowClose);
			m_GlobalHooks.Shell.WindowActivated += new GlobalHooks.WindowEventHandler(TaskMonitor.Instance.OnWindowActivate);
			EnableHooks();
		} 

		public static Boolean Constructing {
			get { return m_Constructing; }
		}

		public static void SetMinimiseAll() {
			// Makes the next completed fade-out minimise all windows, unless a clicked window or
			// an app to run was set, since those take priority.
			m_MinimiseAll = true;
		}

		public static IntPtr SwitchingTo {
			get { return m_SwitchingTo; }
		}

		/// <summary>
		/// Clears the target that was set when the fade-out focused a window.
		/// </summary>
		public static void ResetSwitchingTo() {
			m_SwitchingTo = IntPtr.Zero;
		}


		#region Task Monitor events
		private void TaskMonitor_AppListReset(List<App> apps) {
			SetApps(apps);
		}

		private void TaskMonitor_AppAdded(App app) {
			// With ShowEmptyZones off, an app with no windows gets no zone; AddWindow creates the
			// zone once a window arrives.
			if (Settings.ShowEmptyZones || app.Windows.Count > 0) {
				AddZone(app);
				ArrangeAll();
			}
		}

		private void TaskMonitor_AppRemoved(App app) {
			RemoveZone(app);
			ArrangeAll();
		}

		/// <summary>
		/// Records the thumbnail picked by the user; the fade-out tick focuses it and then clears
		/// these fields, so a pick only takes effect after HideMe.
		/// </summary>
		public static void SetWindowToFocus(Thumbnail thumbnail, String switchType) {
			m_ClickedZone = thumbnail.Zone;
			m_WindowToFocus = thumbnail.Window;
			m_SwitchType = switchType;
		}

		private static Zone m_ClickedZone;
		private static Window m_WindowToFocus;
		private static String m_SwitchType;

		/// <summary>
		/// Marks an app to start when the fade-out ends; m_WindowToFocus is checked first, so a
		/// pending window pick wins.
		/// </summary>
		public static void SetAppToRun(Zone zone) {
			m_ClickedZone = zone;
			m_AppToRun = zone.App;
		}

		public Highlight Highlight {
			get { return m_Highlight; }
		}

		private static App m_AppToRun;

		private static Boolean m_MinimiseAll;

		#endregion

		/// <summary>
		/// Does nothing before InitializeHooks has created m_GlobalHooks, and does nothing on
		/// repeat calls while hooks are enabled.
		/// </summary>
		public static void EnableHooks() {
			if (m_GlobalHooks != null) {
				if (!m_HooksEnabled) {
					m_HooksEnabled = true;
					m_GlobalHooks.Shell.Start();
					HookManager.KeyDown += OnKeyDownEvent;
					HookManager.KeyUp += OnKeyUpEvent;

					// Mouse handlers are only attached if a mouse activation setting is on;
					// SetMiddleClickEnabled checks that.
					SetMiddleClickEnabled(true);
				}
			}
				
			
		}

		/// <summary>
		/// Removes keyboard and mouse handlers only; the shell hook keeps running, so window
		/// tracking goes on.
		/// </summary>
		public static void DisableInputHooks() {
			if (m_GlobalHooks != null) {
				if (m_HooksEnabled) {
					m_HooksEnabled = false;
					HookManager.KeyDown -= OnKeyDownEvent;
					HookManager.KeyUp -= OnKeyUpEvent;
					HookManager.MouseDown -= OnMouseDownEvent;
					HookManager.MouseUp -= OnMouseUpEvent;
					m_MiddleClickEnabled = false;
				}
			}
		}

		public static void SetMiddleClickEnabled(Boolean enabled) {
			// Attaches mouse handlers only if middle-click or left-right chord activation is on,
			// and the flag stops a second subscription; any other call removes them.
			if ((Settings.MiddleClickEnabled || Settings.LeftRightClickEnabled) && enabled) {
				if (!m_MiddleClickEnabled) {
					m_MiddleClickEnabled = true;
					HookManager.MouseDown += OnMouseDownEvent;
					HookManager.MouseUp += OnMouseUpEvent;
				}
			} else {
				m_MiddleClickEnabled = false;
				HookManager.MouseDown -= OnMouseDownEvent;
				HookManager.MouseUp -= OnMouseUpEvent;
			}
			
		}

		private static void OnMouseDownEvent(object sender, MouseEventArgs args) {
			// Middle click, or pressing one of left or right while the other is held, toggles the
			// switcher, and marking the hook event handled keeps the click from reaching the
			// window below. Button state is updated after this check, so a press only counts as
			// held for later presses.
			if (Settings.MiddleClickEnabled && args.Button == MouseButtons.Middle || Settings.LeftRightClickEnabled && (args.Button == MouseButtons.Left && rDown || args.Button == MouseButtons.Right && lDown)) {
				((Gma.UserActivityMonitor.MouseEventExtArgs)args).Handled = true;
				OnOtherActivation();
			}
			if(args.Button == MouseButtons.Left){
				lDown = true;
			}
			if(args.Button == MouseButtons.Right){
				rDown = true;
			}
        }

        private static void OnMouseUpEvent(object sender, MouseEventArgs args) {
			if(args.Button == MouseButtons.Left){
				lDown = false;
			}
			if(args.Button == MouseButtons.Right){
				rDown = false;
			}
        }

		private static bool lDown = false;
		private static bool rDown = false;

		private static void OnKeyDownEvent(object sender, KeyEventArgs args) {
			// Alt+Tab is handled and swallowed only when enabled, so the normal Alt+Tab switcher
			// does not also react.
			if (Settings.AltTabEnabled && args.Alt && args.KeyCode == Keys.Tab) {
				Console.WriteLine("Alt+Tab Down");
				args.Handled = true;

				OnAltTab();
			} else if (Settings.CustomBindingEnabled && args.KeyData == Settings.CustomBinding) {
                Console.WriteLine("Custom Down");
                args.Handled = true;
                // Setting the released flag makes this keyboard-opened session behave like a
                // non-Alt one.
                m_AltReleased = true;
                OnOtherActivation();
            }
		}

        private static void OnKeyUpEvent(object sender, KeyEventArgs args) {
            if (Settings.AltTabEnabled) {
                // On any Alt release while visible, the highlighted thumbnail is clicked with the
                // "alt+tab" switch type; with nothing highlighted the form just fades out.
                if (args.KeyCode == Keys.Menu || args.KeyCode == Keys.RMenu || args.KeyCode == Keys.LMenu) {
                    Console.WriteLine("Alt Up");
                    if (ActiveInstance.Opacity > 0.0) {
                        if (ActiveInstance.m_Highlight.Current != null) {
                            ActiveInstance.m_Highlight.Current.OnClick("alt+tab", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        } else {
                            ActiveInstance.HideMe();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Toggles the switcher: hides it if any part is visible, otherwise shows it on the screen
		/// under the mouse.
		/// </summary>
		private static void OnOtherActivation() {
			m_AltTabMode = false;
			if (ActiveInstance.Opacity > 0.0) {
				ActiveInstance.HideMe();
			} else {
				SetActiveInstance();
				// ShowMe is invoked from a separate thread so the hook callback returns without
				// waiting for the form to show; Invoke runs it on the form's UI thread.
				Thread thread = new Thread(delegate() {
					try {
						ActiveInstance.Invoke(new Action(ActiveInstance.ShowMe));
					} catch (Exception e) {
						Log.LogException(e);
					}
				});
				thread.Start();
			}
		}

		private static void SetActiveInstance() {
			// Falls back to the primary screen's form when no form is registered for the screen
			// under the mouse.
			Screen screen = Screen.FromPoint(Control.MousePosition);
			if (m_Instances.ContainsKey(screen)) {
				m_ActiveInstance = m_Instances[screen];
			} else {
				m_ActiveInstance = m_Instances[Screen.PrimaryScreen];
			}
		}
		

		private static void OnAltTab() {
			m_AltTabMode = true;
			// While visible, each further Tab press moves the highlight: back through the recency
			// list by default, forward with Shift held. Once Alt has been released, a Tab press
			// hides the form instead.
			if (ActiveInstance.Opacity > 0) {
				if (m_AltReleased) {
					ActiveInstance.HideMe();
				} else {
					if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
						ActiveInstance.StepForward();
					} else {
						ActiveInstance.StepBack();
					}
				}
			} else {
				SetActiveInstance();
				// On the first press the highlight steps before showing; usually the focused
				// window is already highlighted, so this lands on the next most recent window.
				ActiveInstance.StepBack();
				Thread thread = new Thread(delegate() {
					try {
						ActiveInstance.Invoke(new Action(ActiveInstance.ShowMe));
					} catch (Exception e) {
						Log.LogException(e);
					}
				});
				thread.Start();
				
			}
		}
		public static void StartSwitching() {
			m_Switching = true;
		}

		public static void FinishSwitching() {
			m_Switching = false;
		}

		/// <summary>
		/// Special override: monitor for window messages (i.e. messages to our window)
		/// </summary>
		protected override void WndProc(ref Message m) {
            // The activation message is acted on, but it still goes to the hooks and the base
            // handler below.
            if (m.Msg == WM_USER && m.WParam == new IntPtr(ACTIVATE_CODE)) {
                OnOtherActivation();
            }

			if (m_GlobalHooks != null) {
				m_GlobalHooks.ProcessWindowMessage(ref m);
			}

			base.WndProc(ref m);	
        }

		/// <summary>
		/// Refresh, with layout arrange.
		/// </summary>
		public override void Refresh() {
			// Position is refreshed before arranging, because the layout uses the form's current
			// Width and Height.
			SetPos();
			ArrangeAll();
			base.Refresh();
		}

		/// <summary>
		/// Set the position of the form, based on the mode set in settings.
		/// </summary>
		public void SetPos() {
			// FullScreen covers the form's own screen, and bounds are only reassigned when left
			// edge or width differ. Cursor mode centres a fixed-size form on the cursor, e.g.
			// cursor (800,600) with size 600x400 gives Left 500 and Top 400. ScreenCenter centres
			// it on the screen under the cursor, e.g. a 1920x1080 screen at the origin gives
			// centre (960,540), so Left 660 and Top 340.
			if (Settings.DisplayMode == DisplayMode.FullScreen) {
				Screen screen = m_Screen;
				if( this.Left != screen.Bounds.Left || this.Width != screen.Bounds.Width ) {
					this.Top = screen.Bounds.Top;
					this.Left = screen.Bounds.Left;
					this.Width = screen.Bounds.Width;
					this.Height = screen.Bounds.Height;
				}
			} else if (Settings.DisplayMode == DisplayMode.Cursor) {
				this.Top =  Cursor.Position.Y - Settings.CursorModeHeight / 2;
				this.Left = Cursor.Position.X - Settings.CursorModeWidth / 2;
				this.Width = Settings.CursorModeWidth;
				this.Height = Settings.CursorModeHeight;
			} else if (Settings.DisplayMode == DisplayMode.ScreenCenter) {
				Screen screen = Screen.FromPoint(Cursor.Position);
				Rectangle bounds = screen.Bounds;
				Point centerPoint = new Point(bounds.Left + screen.Bounds.Width / 2, screen.Bounds.Top + screen.Bounds.Height / 2);
				this.Top =  centerPoint.Y - Settings.CursorModeHeight / 2;
				this.Left = centerPoint.X - Settings.CursorModeWidth / 2;
				this.Width = Settings.CursorModeWidth;
				this.Height = Settings.CursorModeHeight;
			}
		}

		private void ShowMe() {
			// No new session opens while a switch is in progress.
			if (m_Switching) {
				return;
			}
			Log.LogActivate();
			this.Opacity = 0;
			// Starting at 1 makes OpacityFunction begin near 0.057 (atan(-2)/2.5 + 0.5).
			time = 1;
			m_AltReleased = false;
			SetPos();
			tmrFadeIn.Enabled = true;
			Show();
			Util.ShowWindow(this.Handle);
		}

		public void HideMe() {
			// Stopping the fade-in first keeps both timers from changing Opacity at the same
			// moment.
			CancelFadeIn();
			tmrFadeOut.Enabled = true;
		}

		public void CancelFadeOut() {
			this.tmrFadeOut.Enabled = false;
		}

		public void CancelFadeIn() {
			this.tmrFadeIn.Enabled = false;
		}

		public Boolean FadingOut {
			get { return tmrFadeOut.Enabled; }
		}

		public Boolean FadingIn {
			get { return tmrFadeIn.Enabled; }
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e) {
			// Tells WindowSpy to stop before task data is saved.
			WindowSpy.closeRequested = true;

			// Skipping SaveData after a failed construction keeps a half-built state from being
			// written.
			if (!m_Crashed) {
				TaskMonitor.Instance.SaveData();
			}
		}

        private void miClose_Click(object sender, EventArgs e) {
            Close();
        }

        private void miShow_Click(object sender, EventArgs e) {
            ShowMe();
        }

        public static SettingsForm settingsForm = null;

        private void miSettings_Click(object sender, EventArgs e) {
        	// One SettingsForm is created on first use and shown again on later clicks.
        	if (settingsForm == null) {
        		settingsForm = new SettingsForm();
            }
            settingsForm.Show();
            Util.ShowWindow(settingsForm.Handle);
        }

        /// <summary>
		/// Work around bug: Form is shown on show form, so i.e. Close() doesn't work.
		/// </summary>
		private void SwitchingForm_Shown(object sender, EventArgs e) {
			// Closing during construction does not work, so a failed form closes itself here once
			// it is first shown.
			if(m_Crashed) {
				Close();
			}
		}

		private void sysTrayIcon_MouseClick(object sender, MouseEventArgs e) {
			if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                OnOtherActivation();
			}
		}

		private void miViewLog_Click(object sender, EventArgs e) {
			// Flushing first makes the opened file show the latest entries; the file then opens
			// with the shell's default handler.
			Log.Flush(false);
			if (File.Exists(Settings.LogFile)) {
				System.Diagnostics.Process.Start(Settings.LogFile);
			} else {
				MessageBox.Show("Log file does not exist.", "Error");
			}
		}
        
		private void SwitchingForm_KeyDown(object sender, KeyEventArgs e) {
            Console.WriteLine("Switcher received key: " + e.KeyCode);
			// KeyPreview lets the form see these keys before any child control; arrows move the
			// highlight, Return or Space commits it, and Escape fades out.
			if(e.KeyCode == Keys.Left) {
				StepBack();
			} else if(e.KeyCode == Keys.Right) {
				StepForward();
			}else if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Space) {
				if (m_Highlight.Current != null) {
					m_Highlight.Current.OnClick("enter", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				}
			} else if(e.KeyCode == Keys.Escape) {
				HideMe();
			}
		}

		protected override Boolean IsInputKey(Keys keyData) {
			// Treating Left and Right as input keys makes them reach KeyDown instead of being used
			// for focus navigation.
			if ((keyData & Keys.KeyCode) == Keys.Left || (keyData & Keys.KeyCode) == Keys.Right) {
				return true;
			} else {
				return base.IsInputKey(keyData);
			}
		}


		/// <summary>
		/// Moves the highlight to the window after the highlighted one in the shared recency list,
		/// or to the first entry when nothing is highlighted; a window with no thumbnail on this
		/// form clears the highlight.
		/// </summary>
		public void StepBack() {
			Window window;
			if (m_Highlight.Current == null) {
				window = m_GlobalRecencyList.First;
			} else {
				window = m_GlobalRecencyList.GetNext(m_Highlight.Current.Window);
			}
			m_Highlight.Current = GetThumbnailForWindow(window);
		}

		/// <summary>
		/// Mirror of StepBack: moves toward the previous entry, or starts from the last entry when
		/// nothing is highlighted.
		/// </summary>
		public void StepForward() {
			Window window;
			if (m_Highlight.Current == null) {
				window = m_GlobalRecencyList.Last;
			} else {
				window = m_GlobalRecencyList.GetPrevious(m_Highlight.Current.Window);
			}
			m_Highlight.Current = GetThumbnailForWindow(window);
		}

		public void HighlightMostRecent() {
			m_Highlight.Current = GetThumbnailForWindow(m_GlobalRecencyList.First);
		}

		/// <summary>
		/// An arctangent S-curve centred on t = 3, e.g. t=1 gives about 0.057, t=3 gives 0.5 and
		/// t=7 gives about 1.03, which callers cap at 1. Below t of about 0 it turns negative.
		/// </summary>
		private double OpacityFunction(double t) {
			double b = Math.Atan(t - 3) / 2.5;
			b = b + 0.5;
			return b;
		}


		private void tmrFadeIn_Tick(object sender, EventArgs e) {
			if (this.Opacity < Settings.FormOpacity) {
				if (Settings.SmootherFadingEnabled) {
					// Each tick moves time by 6 times the share of the fade delay that one
					// interval covers; with the 10 ms interval and a 200 ms delay that is 0.3 per
					// tick, so about 20 ticks take t from 1 to 7.
					time += ((double)tmrFadeIn.Interval) / ((double)Settings.FadeInDelay) * 6;
					this.Opacity = Math.Min(OpacityFunction(time), 1) * Settings.FormOpacity;
				} else {
					// Linear fallback: a step of FormOpacity divided by the delay in tens of
					// milliseconds, e.g. 0.9 over 200 ms gives 0.045 per tick, with the result
					// capped at FormOpacity.
					this.Opacity = Math.Min(this.Opacity + Settings.FormOpacity / (Settings.FadeInDelay / 10), Settings.FormOpacity);
				}
			} else {
				tmrFadeIn.Enabled = false;
				Util.ShowWindow(this.Handle);
			}
			// An Alt release can come while Opacity is still 0, when OnKeyUpEvent ignores it, so
			// every tick checks again and replays the key-up once Alt is found released.
			if (m_AltReleased ||
				m_AltTabMode && ((Control.ModifierKeys & Keys.Alt) != Keys.Alt)) {
				OnKeyUpEvent(null, new KeyEventArgs(Keys.Menu));
			}
		}

		private void tmrFadeOut_Tick(object sender, EventArgs e) {
			if (Opacity > 0) {
				if (Settings.SmootherFadingEnabled) {
					// Reverses the fade-in curve; once time drops below about zero the function
					// goes negative, Form.Opacity clamps to 0, and the next tick takes the
					// completion branch.
					time -= ((double)tmrFadeOut.Interval) / ((double)Settings.FadeOutDelay) * 6;
					this.Opacity = Math.Min(OpacityFunction(time), 1) * Settings.FormOpacity;
				} else {
					Opacity -= Settings.FormOpacity / (Settings.FadeOutDelay / 10);
				}
			} else {
				// Completion: mouse hooks pause, the form is parked off-screen by its own size
				// plus 1000 pixels, and then one pending action runs in priority order: clicked
				// window, app to run, minimise all, then the highlighted thumbnail.
				SetMiddleClickEnabled(false);
				Opacity = 0;
				tmrFadeOut.Enabled = false;
				this.Top = -1000 - this.Height;
				this.Left = -1000 - this.Width;

				if (m_WindowToFocus != null) {
					Log.LogSwitch(m_WindowToFocus, m_SwitchType, m_ClickedZone, Zones.Count);
					m_SwitchingTo = m_WindowToFocus.Handle;
					Boolean focused = m_WindowToFocus.Focus();
					// A window that cannot be focused is treated as gone and its handle is removed
					// from TaskMonitor.
					if (!focused) {
						TaskMonitor.Instance.RemoveHandle(m_SwitchingTo);
					}
				} else if (m_AppToRun != null) {
					Log.LogRunApp(m_AppToRun, m_ClickedZone, Zones.Count);
					m_AppToRun.Run();
				} else if (m_MinimiseAll) {
					Util.MinimiseAllWindows();
				} else if (m_Highlight != null && m_Highlight.Current != null) {
					Log.LogSwitch(m_Highlight.Current.Window, m_SwitchType, m_Highlight.Current.Zone, Zones.Count);
					m_SwitchingTo = m_Highlight.Current.Window.Handle;
					Boolean focused = m_Highlight.Current.Window.Focus();
					if (!focused) {
						TaskMonitor.Instance.RemoveHandle(m_SwitchingTo);
					}
				}

				Log.LogDeactivate();

				// Zones rearrange only after a frequency change, with morphing on and a positive
				// frequency increment, once MorphFrequency minutes have passed since the last
				// arrangement. ArrangeAll runs here only when RemoveInvalidItems returns false.
				if (m_LayoutChangesPending && Settings.ZoneMorphEnabled && Settings.AppFreqIncrement > 0 &&
					DateTime.Now > lastArrange.AddMinutes(Settings.MorphFrequency)) {
					if (!TaskMonitor.Instance.RemoveInvalidItems()) {
						ArrangeAll();
					}
					m_LayoutChangesPending = false;
				} else {
					// Update Thumbnail Layout
					if (Settings.VolatileThumbnailLayout) {
						// Otherwise only the thumbnails of the focused window's zone are
						// rearranged, with true passed to ArrangeThumbs, unlike the false that
						// ArrangeAll uses.
						Thumbnail thumb = GetThumbnailForWindow(m_WindowToFocus);
						if (thumb != null) {
							thumb.Zone.ArrangeThumbs(true);
						}
					}
				}
				// Pending choices are cleared so the next session starts with none.
				m_WindowToFocus = null;
				m_SwitchType = "";
				m_AppToRun = null;
				m_MinimiseAll = false;

				SetMiddleClickEnabled(true);
			}
		}

		private void UploadNotification(Boolean success) {
			if (success) {
				// Balloon tips stay up for 5000 ms.
				sysTrayIcon.ShowBalloonTip(5000, "Upload succeeded", "SCOTZ log upload succeeded.", ToolTipIcon.Info);
			} else {
				sysTrayIcon.ShowBalloonTip(5000, "Upload failed", "SCOTZ log upload failed. Are you connected to the internet? Please notify the researchers if this problem persists.", ToolTipIcon.Info);
			}
		}

		private void tmrEnableMiddleClick_Tick(object sender, EventArgs e) {
			// One-shot: after its 1000 ms interval it turns mouse activation back on and stops
			// itself.
			SetMiddleClickEnabled(true);
			tmrEnableMiddleClick.Enabled = false;
		}

		private void SwitchingForm_KeyUp(object sender, KeyEventArgs e) {
			// Releasing Alt on the form in Alt+Tab mode commits the highlight, and the released
			// flag makes the next Tab press hide the form.
			if (e.KeyCode == Keys.Alt || e.KeyCode == Keys.Menu) { // alt
				if (m_AltTabMode) {
					m_Highlight.Current.OnClick("alt+tab", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				}
				m_AltReleased = true;
			}
		}

		private void SwitchingForm_Click(object sender, EventArgs e) {
			// The mouseclick hook isn't always enough; so we'll add a form linstener too.
			if (!FadingOut && Settings.HideOnRightClick && ((MouseEventArgs)e).Button == MouseButtons.Right) {
				HideMe();
			}
		}
		private void tmrValidator_Tick(object sender, EventArgs e) {
			// Runs every 120000 ms (two minutes) from startup to drop items TaskMonitor considers
			// invalid.
			TaskMonitor.Instance.RemoveInvalidItems();
		}

		public void ArrangeAll() {
			// Mouse activation hooks are removed while the layout changes and restored afterwards.
			SetMiddleClickEnabled(false);
			if (m_DesktopZone != null) {
				// The desktop zone stays at the back so app zones draw over it.
				m_DesktopZone.SendToBack();
			}
			ArrangeZones();
			foreach (Zone zone in this.Controls) {
				zone.ArrangeThumbs(false);
			}

			this.lastArrange = DateTime.Now;
			SetMiddleClickEnabled(true);
		}

		public void ArrangeZones() {
			m_DesktopZone.Visible = Settings.DesktopZone;

			// The strategy from Settings places all zones inside the form's current size; the
			// desktop zone is passed only when enabled, otherwise null.
			Settings.GetZoneLayoutStrategy().Layout(m_Zones, this.Width, this.Height, Settings.DesktopZone ? m_DesktopZone : null);
			this.Invalidate();
		}

		public List<Zone> Zones {
			get { return m_Zones; }
		}

		public void AddZone(App app) {
			// The same handler serves all three frequency events; it only flags that a layout
			// change is pending.
			app.FrequencyIncremented += new FrequencyChangedEventHandler(app_FrequencyChanged);
			app.FrequencyEdited += new FrequencyChangedEventHandler(app_FrequencyChanged);
			app.FrequencyDecremented += new FrequencyChangedEventHandler(app_FrequencyChanged);

			Zone zone = new Zone(this, app);
			m_ZonesByAppPath[app.Path] = zone;
			this.Controls.Add(zone);
			m_Zones.Add(zone);
		}

		private void RemoveZone(App app) {
			if (app != null && m_ZonesByAppPath.ContainsKey(app.Path)) {
				// Fresh delegates with the same target and method compare equal, so these lines
				// detach the handlers added in AddZone.
				app.FrequencyIncremented -= new FrequencyChangedEventHandler(app_FrequencyChanged);
				app.FrequencyEdited -= new FrequencyChangedEventHandler(app_FrequencyChanged);
				app.FrequencyDecremented -= new FrequencyChangedEventHandler(app_FrequencyChanged);

				Zone zone = m_ZonesByAppPath[app.Path];
				m_ZonesByAppPath.Remove(app.Path);
				m_Zones.Remove(zone);
				this.Controls.Remove(zone);
				// The highlight is kept out of the zone's disposal.
				if (m_Highlight.Parent == zone) {
					m_Highlight.Current = null;
					zone.Controls.Remove(m_Highlight);
				}
				zone.Dispose();
			}
		}

		private void app_FrequencyChanged(App app) {
			m_LayoutChangesPending = true;
		}


		private void TaskMonitor_WindowAdded(Window window) {
			AddWindow(window, true);
		}

		private void AddWindow(Window window, Boolean rearrange) {
			// Every window goes into the shared recency list, and a zone is created the first time
			// its app path appears.
			m_GlobalRecencyList.Add(window);

			if (!m_ZonesByAppPath.ContainsKey(window.App.Path)) {
				AddZone(window.App);
				if (rearrange) {
					ArrangeAll();
				}
			}
		}

		private void TaskMonitor_WindowRemoved(Window window) {
			m_GlobalRecencyList.Remove(window);
			// With ShowEmptyZones off, the zone is removed when this is the app's last window;
			// either way the highlight then moves to the most recent window.
			if (!Settings.ShowEmptyZones && window.App.Windows.Count <= 1) {
				// This means there will be no more windows once the open
				// window is closed. So remove zone.
				RemoveZone(window.App);
				ArrangeAll();
			}
			this.HighlightMostRecent();
		}

		private void TaskMonitor_WindowFocused(Window window) {
			// The recency list is static and every per-screen form gets this event, so only the
			// primary form records the hit, keeping it to once per focus.
			if (window != null && this.PrimaryForm) {
			    m_GlobalRecencyList.Hit(window);
			}

			// Invoke runs the highlight change on this form's UI thread, whichever thread raised
			// the event.
			this.Invoke((Action)delegate() {
				m_Highlight.Current = GetThumbnailForWindow(window);
			});
		}

		private void TaskMonitor_WindowUnfocused(Window window) {
			Thumbnail thumb = GetThumbnailForWindow(window);
			this.Invoke((Action)delegate() {
				// Clears the highlight only if it still shows the unfocused window, so a highlight
				// that has already moved stays put.
				if (m_Highlight.Current == thumb) {
					m_Highlight.Current = null;
				}
			});
		}

		private Thumbnail GetThumbnailForWindow(Window window) {
			// Returns null for a null window, an app path with no zone here, or a handle with no
			// thumbnail in that zone.
			if (window != null && m_ZonesByAppPath.ContainsKey(window.App.Path)) {
				Zone zone = m_ZonesByAppPath[window.App.Path];
				if (zone.ThumbnailsByHandle.ContainsKey(window.Handle)) {
					return zone.ThumbnailsByHandle[window.Handle];
				}
			}
			return null;
		}

		private static RecencyList<Window> m_GlobalRecencyList = new RecencyList<Window>();

		public void SetApps(List<App> apps) {
			// Rebuilds everything from the full app list, then arranges once at the end instead of
			// after each added window.
			this.Controls.Clear();
			m_Zones.Clear();
			m_ZonesByAppPath.Clear();
			m_GlobalRecencyList.Clear();

			// The desktop zone must always be in the controls list.
			this.Controls.Add(m_DesktopZone);
			m_DesktopZone.SendToBack(); // However, it should be at the back, so other zones draw over it.
			foreach (App app in apps) {
				if (Settings.ShowEmptyZones || app.Windows.Count > 0) {
					AddZone(app);
					foreach (Window window in app.Windows) {
						AddWindow(window, false);
					}
				}
			}

			ArrangeAll();
		}

		#region Initialisation

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip sysTrayMenu;
		private System.Windows.Forms.ToolStripMenuItem miSettings;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem miClose;
		private System.Windows.Forms.ToolStripMenuItem miShow;
		private System.Windows.Forms.Timer tmrFadeIn;
		private System.Windows.Forms.Timer tmrFadeOut;
		internal System.Windows.Forms.NotifyIcon sysTrayIcon;
		public System.Windows.Forms.Timer tmrEnableMiddleClick;
		private System.Windows.Forms.Timer tmrValidator;

		/// <summary>
		/// Fade timers tick every 10 ms, the middle-click timer waits 1000 ms, and the validator
		/// starts enabled with a 120000 ms interval; KeyPreview sends key events to the form before
		/// its child controls.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.tmrFadeIn = new System.Windows.Forms.Timer(this.components);
			this.tmrFadeOut = new System.Windows.Forms.Timer(this.components);
			this.tmrEnableMiddleClick = new System.Windows.Forms.Timer(this.components);
			this.tmrValidator = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// tmrFadeIn
			// 
			this.tmrFadeIn.Interval = 10;
			this.tmrFadeIn.Tick += new System.EventHandler(this.tmrFadeIn_Tick);
			// 
			// tmrFadeOut
			// 
			this.tmrFadeOut.Interval = 10;
			this.tmrFadeOut.Tick += new System.EventHandler(this.tmrFadeOut_Tick);
			// 
			// tmrEnableMiddleClick
			// 
			this.tmrEnableMiddleClick.Interval = 1000;
			this.tmrEnableMiddleClick.Tick += new System.EventHandler(this.tmrEnableMiddleClick_Tick);
			// 
			// tmrValidator
			// 
			this.tmrValidator.Enabled = true;
			this.tmrValidator.Interval = 120000;
			this.tmrValidator.Tick += new System.EventHandler(this.tmrValidator_Tick);
			// 
			// SwitchingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "SwitchingForm";
			this.Text = "WindowSwitcher";
			this.Shown += new System.EventHandler(this.SwitchingForm_Shown);
			this.Click += new System.EventHandler(this.SwitchingForm_Click);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SwitchingForm_KeyDown);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
