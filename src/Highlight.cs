using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowSwitcher
{
    /// <summary>
    /// Frame drawn behind the selected thumbnail, 6 pixels larger on each side, pulsing or solid
    /// depending on settings.
    /// </summary>
    public class Highlight : Control
    {
        public Highlight()
            : this(null)
        { }

        public Highlight(Thumbnail t)
            : base()
        {
            // Kept at the back so the thumbnail is drawn on top and only the frame border shows.
            SendToBack();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            pulseTimer = new System.Windows.Forms.Timer();
            pulseTimer.Enabled = false;
            pulseTimer.Interval = 100;
            pulseTimer.Tick += new EventHandler(this.pulseTimer_Tick);

            Current = t;
            this.Paint += new PaintEventHandler(Highlight_Paint);
        }


        private System.Windows.Forms.Timer pulseTimer;
        private Thumbnail m_current;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                pulseTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        public Thumbnail Current
        {
            get { return m_current; }
            set { SwitchTo(value); }
        }

        private void SwitchTo(Thumbnail t)
        {
            // The old parent is captured before reparenting so the area left behind can be
            // repainted.
            Control parent = Parent;

            m_current = t;

            if (m_current == null)
            {
                Visible = false;
                if (parent != null)
                    parent.Invalidate();
                return;
            }
            
            Visible = true;

            // Moves into the new thumbnail's container, because its coordinates are relative to
            // that parent.
            Parent = m_current.Parent;
            UpdateSize();

            // The timer runs only in Pulse mode; in any other mode it is switched off so a stale
            // pulse stops.
            pulseTimer.Enabled = (Settings.WindowHighlightMode == WindowHighlightMode.Pulse);

            if (parent != null)
                parent.Invalidate();

            Parent.Invalidate();
            Refresh();
        }

        public void UpdateSize()
        {
            SendToBack();
            // For example, a 100x80 thumbnail at (20,30) gives a 112x92 frame at (14,24).
            Width = m_current.BaseRectangle.Width + 12;
            Height = m_current.BaseRectangle.Height + 12;
            Top = m_current.BaseRectangle.Top - 6;
            Left = m_current.BaseRectangle.Left - 6;

            Parent.Invalidate();
        }


        private void Highlight_Paint(object sender, PaintEventArgs e)
        {
            // Outside full screen the rectangle is always used, even when Pulse is chosen; the
            // timer may still tick there but has no visible effect.
            if (Settings.WindowHighlightMode == WindowHighlightMode.Rectangle
                || Settings.DisplayMode != DisplayMode.FullScreen)
            {
                this.RectanglePaint(sender, e);
            }
            else if (Settings.WindowHighlightMode == WindowHighlightMode.Pulse)
            {
                this.PulsePaint(sender, e);
            }
        }

        private void RectanglePaint(object sender, PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(Settings.HighlightColor))
            {
                if (Settings.DisplayMode == DisplayMode.Cursor)
                {
                    // Cursor mode uses an inset of 5 instead of 4, which leaves a thinner frame.
                    e.Graphics.FillRectangle(brush,
                    5, 5, Width - 10, Height - 10);
                }
                else
                {
                    e.Graphics.FillRectangle(brush,
                    4, 4, Width - 8, Height - 8);
                }
            }
        }

        private int delta = 5;

        /// <summary>
        /// Delta moves between 0 and 5 in steps of one every 100 ms, so one full pulse takes about
        /// a second.
        /// </summary>
        private void pulseTimer_Tick(object sender, EventArgs e)
        {
            // Just a little delta algorithm
            if (up)
            {
                delta++;
                if (delta >= 5)
                {
                    up = false;
                }
            }
            else
            {
                delta--;
                if (delta == 0)
                {
                    up = true;
                }
            }

            Invalidate();
        }

        private void PulsePaint(object sender, PaintEventArgs e)
        {
            // Delta insets the fill: 0 fills the whole control and 5 leaves a 1-pixel frame around
            // the thumbnail area.
            using (SolidBrush brush = new SolidBrush(Settings.HighlightColor))
            {
                e.Graphics.FillRectangle(brush,
                    delta, delta, Width - delta * 2, Height - delta * 2);
            }
        }

        // Delta starts at the top of its range, so the first tick counts down.
        private bool up = false;

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys are treated as input so that they reach this control's key handling
            // instead of moving focus.
            if ((keyData & Keys.KeyCode) == Keys.Left || (keyData & Keys.KeyCode) == Keys.Right)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }
    }
}
