using System.Drawing;
using System.Windows.Forms;

namespace WindowSwitcher
{
    /// <summary>
    /// A sample zone for the settings dialog, painted as the switcher's zones are but from its own
    /// properties, so the dialog can show a style before it is saved.
    /// </summary>
    public class PreviewZone : Control
    {
        private Color m_FontColor = Color.Black;
        private Color m_LineColor = Color.Black;
        private IconDisplayFormat m_IconDisplayFormat = IconDisplayFormat.TopLeftMedium;
        private bool m_BackgroundIcon;
        private double m_IconOpacity = 0.6;
        private Icon m_IconMedium;
        private Icon m_IconSmall;

        public PreviewZone()
        {
            // These are the same paint styles Zone uses, so the preview redraws on resize just as
            // the real zones do.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            // If the icons cannot be extracted, the preview still paints without them, because
            // PaintZone skips a null icon.
            try
            {
                m_IconMedium = Util.ExtractIcon(Application.ExecutablePath, false);
                m_IconSmall = Util.ExtractIcon(Application.ExecutablePath, true);
            }
            catch (System.Exception e)
            {
                Log.LogException(e);
            }
        }

        #region Property Accessors
        /// <summary>
        /// The setters do not invalidate, so the dialog must refresh the control before a changed
        /// value shows.
        /// </summary>
        public Color FontColor
        {
            get { return m_FontColor; }
            set { m_FontColor = value; }
        }

        public Color LineColor
        {
            get { return m_LineColor; }
            set { m_LineColor = value; }
        }

        public IconDisplayFormat IconDisplayFormat
        {
            get { return m_IconDisplayFormat; }
            set { m_IconDisplayFormat = value; }
        }

        public bool BackgroundIcon
        {
            get { return m_BackgroundIcon; }
            set { m_BackgroundIcon = value; }
        }

        public double IconOpacity
        {
            get { return m_IconOpacity; }
            set { m_IconOpacity = value; }
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            // BackgroundIcon goes in as the stretched-icon flag, and the title is fixed sample
            // text.
            Zone.PaintZone(e.Graphics, ClientRectangle, "Application", m_IconMedium, m_IconSmall,
                Font, m_FontColor, m_LineColor, m_IconDisplayFormat, m_BackgroundIcon, m_IconOpacity);
        }
    }
}
