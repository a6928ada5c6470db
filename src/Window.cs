using System;
using System.Drawing;

namespace WindowSwitcher
{
    /// <summary>
    /// One open top-level window of an App, with its usage counts and the latest picture of it.
    /// </summary>
    public class Window
    {
        private IntPtr m_Handle;
        private App m_App;
        private Bitmap m_Image;
        private DateTime m_CreationTime;
        private DateTime m_LastUsed;
        private int m_Frequency;

        public event ImageChangedEventHandler ImageChanged;

        public Window(IntPtr handle, App app)
        {
            m_Handle = handle;
            m_App = app;
            m_CreationTime = DateTime.Now;
            m_LastUsed = m_CreationTime;
            m_Frequency = Settings.WindowFreqInit;
            CaptureImage();
        }

        public IntPtr Handle
        {
            get { return m_Handle; }
        }

        public App App
        {
            get { return m_App; }
        }

        /// <summary>The window's current title.</summary>
        public string Name
        {
            get { return Util.GetWindowName(m_Handle); }
        }

        public Bitmap Image
        {
            get { return m_Image; }
        }

        public DateTime CreationTime
        {
            get { return m_CreationTime; }
        }

        public DateTime LastUsed
        {
            get { return m_LastUsed; }
        }

        public int Frequency
        {
            get { return m_Frequency; }
        }

        /// <summary>
        /// Switches to this window for the user; false when the window no longer exists.
        /// </summary>
        public bool Focus()
        {
            SwitchingForm.StartSwitching();
            try
            {
                if (!Util.IsWindow(m_Handle))
                {
                    return false;
                }
                Util.ShowWindow(m_Handle);
                OnActivation(false);
                return true;
            }
            finally
            {
                SwitchingForm.FinishSwitching();
            }
        }

        /// <summary>
        /// The window was brought to the front, by the switcher or, when external, by other means;
        /// the App's frequency rises unless external activations are not counted.
        /// </summary>
        public void OnActivation(bool external)
        {
            m_Frequency++;
            m_LastUsed = DateTime.Now;
            if (!external || Settings.ExternIncFreq)
            {
                m_App.IncrementFrequency();
            }
        }

        public void OnDeactivation()
        {
            m_LastUsed = DateTime.Now;
        }

        /// <summary>
        /// Copies the window's picture from the screen. A window that does not show keeps its last
        /// picture, or gets a blank one.
        /// </summary>
        public void CaptureImage()
        {
            Bitmap image = Util.CaptureWindow(m_Handle);
            if (image == null)
            {
                if (m_Image != null) return;
                image = new Bitmap(4, 3);
            }
            m_Image = image;
            if (ImageChanged != null)
            {
                ImageChanged(m_Image);
            }
        }
    }
}
