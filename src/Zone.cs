using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace WindowSwitcher
{
    /// <summary>
    /// The area of the switcher that belongs to one App: a title strip with its name and icon, and
    /// a thumbnail for each of its open windows.
    /// </summary>
    public class Zone : Control
    {
        private SwitchingForm m_Form;
        private App m_App;
        /// <summary>
        /// The handle lookup and the ordered list must hold the same thumbnails; AddThumbnail and
        /// App_WindowRemoved update both.
        /// </summary>
        private Dictionary<IntPtr, Thumbnail> m_ThumbnailsByHandle = new Dictionary<IntPtr, Thumbnail>();
        private List<Thumbnail> m_Thumbnails = new List<Thumbnail>();
        /// <summary>
        /// It starts true, so the first ArrangeThumbs sorts even when called with sort false.
        /// </summary>
        private bool m_ThumbnailsChanged = true;
        private Thumbnail m_HoverThumbnail;

        public Zone(SwitchingForm form, App app)
        {
            m_Form = form;
            m_App = app;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.MouseClick += new MouseEventHandler(Zone_MouseClick);
            // With no App the zone has no thumbnails, no subscriptions and an empty title.
            if (m_App != null)
            {
                foreach (Window window in m_App.Windows)
                {
                    AddThumbnail(window);
                }
                m_App.WindowAdded += new WindowChangedEventHandler(App_WindowAdded);
                m_App.WindowRemoved += new WindowChangedEventHandler(App_WindowRemoved);
            }
        }

        #region Property Accessors
        public SwitchingForm Form
        {
            get { return m_Form; }
        }

        public App App
        {
            get { return m_App; }
        }

        public Dictionary<IntPtr, Thumbnail> ThumbnailsByHandle
        {
            get { return m_ThumbnailsByHandle; }
        }

        /// <summary>The name shown in the title strip.</summary>
        protected virtual string Title
        {
            get { return m_App == null ? "" : m_App.Name; }
        }
        #endregion

        #region Thumbnails
        private void AddThumbnail(Window window)
        {
            Thumbnail thumbnail = new Thumbnail(window, this);
            thumbnail.MouseEnter += new EventHandler(Thumbnail_MouseEnter);
            thumbnail.MouseLeave += new EventHandler(Thumbnail_MouseLeave);
            // The indexer overwrites an entry with the same handle; App_WindowAdded checks for one
            // before calling here.
            m_ThumbnailsByHandle[window.Handle] = thumbnail;
            m_Thumbnails.Add(thumbnail);
            this.Controls.Add(thumbnail);
            // The constructor adds without arranging, so this flag makes the next ArrangeThumbs
            // put new thumbnails in order.
            m_ThumbnailsChanged = true;
        }

        private void App_WindowAdded(App app, Window window)
        {
            // A repeated WindowAdded for a window already shown adds no second thumbnail.
            if (!m_ThumbnailsByHandle.ContainsKey(window.Handle))
            {
                AddThumbnail(window);
                ArrangeThumbs(true);
            }
        }

        private void App_WindowRemoved(App app, Window window)
        {
            Thumbnail thumbnail;
            if (m_ThumbnailsByHandle.TryGetValue(window.Handle, out thumbnail))
            {
                m_ThumbnailsByHandle.Remove(window.Handle);
                m_Thumbnails.Remove(thumbnail);
                this.Controls.Remove(thumbnail);
                // Clearing the hover stops Caption zoom from painting the name of a window that is
                // gone.
                if (m_HoverThumbnail == thumbnail) m_HoverThumbnail = null;
                ArrangeThumbs(true);
            }
        }

        /// <summary>
        /// A zone taken off its form follows its App no more, so a replaced zone gets no thumbnails.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Only removal from a form unsubscribes; moving to another parent keeps following the
            // App.
            if (Parent == null && m_App != null)
            {
                // A new delegate removes the old one because delegates over the same method and
                // target compare equal.
                m_App.WindowAdded -= new WindowChangedEventHandler(App_WindowAdded);
                m_App.WindowRemoved -= new WindowChangedEventHandler(App_WindowRemoved);
            }
        }

        /// <summary>
        /// Lays the thumbnails out below the title strip, first putting them in the order of
        /// Settings.InternalArrangement when sort is set or the set of thumbnails changed.
        /// </summary>
        public void ArrangeThumbs(bool sort)
        {
            if (sort || m_ThumbnailsChanged)
            {
                // Sort returns a new list, so only the layout order changes and the Controls order
                // stays as added.
                m_Thumbnails = Sort(m_Thumbnails);
                m_ThumbnailsChanged = false;
            }
            int margin = Settings.InnerThumbnailMargin;
            // With a width of 200, a height of 150, an inner margin of 4 and a top margin of 20,
            // the area is (4, 20, 192, 126); the Max with 1 keeps a tiny zone's area positive.
            Rectangle area = new Rectangle(margin, Settings.TopThumbnailMargin,
                Math.Max(Width - 2 * margin, 1), Math.Max(Height - Settings.TopThumbnailMargin - margin, 1));
            Settings.GetThumbnailLayoutStrategy().Layout(m_Thumbnails, area);
            Invalidate();
        }

        private static List<Thumbnail> Sort(List<Thumbnail> thumbnails)
        {
            switch (Settings.InternalArrangement)
            {
                case InternalArrangement.Alphabetical:
                    return thumbnails.OrderBy(t => t.Window.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
                case InternalArrangement.Frequency:
                    return thumbnails.OrderByDescending(t => t.Window.Frequency).ToList();
                case InternalArrangement.Recency:
                    return thumbnails.OrderByDescending(t => t.Window.LastUsed).ToList();
                case InternalArrangement.Frecency:
                    // A frequency of 10 used 4 hours ago scores 10 / 5 = 2, which ranks below a
                    // frequency of 3 used just now.
                    return thumbnails.OrderByDescending(t => t.Window.Frequency / (1 + (DateTime.Now - t.Window.LastUsed).TotalHours)).ToList();
                default:
                    // OrderBy is stable, so windows created at the same time keep their current
                    // order.
                    return thumbnails.OrderBy(t => t.Window.CreationTime).ToList();
            }
        }

        private void Thumbnail_MouseEnter(object sender, EventArgs e)
        {
            m_HoverThumbnail = (Thumbnail)sender;
            // Only Caption zoom shows the hovered window in the title, so other modes need no
            // repaint.
            if (Settings.ZoomType == ZoomType.Caption) Invalidate();
        }

        private void Thumbnail_MouseLeave(object sender, EventArgs e)
        {
            // A leave that arrives after another thumbnail's enter must not clear that thumbnail's
            // hover.
            if (m_HoverThumbnail == sender) m_HoverThumbnail = null;
            if (Settings.ZoomType == ZoomType.Caption) Invalidate();
        }
        #endregion

        protected override bool IsInputKey(Keys keyData)
        {
            // Left and Right reach the form's key handling instead of moving focus.
            if ((keyData & Keys.KeyCode) == Keys.Left || (keyData & Keys.KeyCode) == Keys.Right)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        #region Clicks
        private void Zone_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks are ignored while fading out, so a second click neither hides again nor
            // switches.
            if (m_Form.FadingOut) return;
            if (e.Button == MouseButtons.Left)
            {
                OnBackgroundClick();
            }
            else if (e.Button == MouseButtons.Right && Settings.HideOnRightClick)
            {
                m_Form.HideMe();
            }
        }

        /// <summary>
        /// A left click on the background does what Settings.ZoneClickAction says: nothing, hide,
        /// or open the App's most recently used window (or run the App when it has none).
        /// </summary>
        protected virtual void OnBackgroundClick()
        {
            // None, and any value without a case, does nothing.
            switch (Settings.ZoneClickAction)
            {
                case ZoneClickAction.Hide:
                    m_Form.HideMe();
                    break;
                case ZoneClickAction.OpenWindow:
                    // This is null when the zone has no thumbnails.
                    Thumbnail recent = m_Thumbnails.OrderByDescending(t => t.Window.LastUsed).FirstOrDefault();
                    if (recent != null)
                    {
                        SwitchingForm.SetWindowToFocus(recent, "zone");
                        m_Form.HideMe();
                    }
                    else if (Settings.RunAppOnZoneClick && m_App != null)
                    {
                        // The App is run only with RunAppOnZoneClick set; otherwise a click on an
                        // empty zone does nothing.
                        SwitchingForm.SetAppToRun(this);
                        m_Form.HideMe();
                    }
                    break;
            }
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            string title = Title;
            if (Settings.ZoomType == ZoomType.Caption && m_HoverThumbnail != null)
            {
                title = m_HoverThumbnail.Window.Name;
            }
            PaintZone(e.Graphics, ClientRectangle, title, m_App == null ? null : m_App.IconMedium, m_App == null ? null : m_App.IconSmall,
                Settings.Font, Settings.FontColor, Settings.LineColor, Settings.IconDisplayFormat,
                Settings.CentreStretchedIcon, Settings.IconOpacity);
        }

        /// <summary>
        /// Paints a zone: the stretched background icon, the border, the icon and the title in the
        /// title strip. Shared by the switcher's zones and the settings dialog's preview.
        /// </summary>
        public static void PaintZone(Graphics g, Rectangle bounds, string title, Icon iconMedium, Icon iconSmall,
            Font font, Color fontColor, Color lineColor, IconDisplayFormat iconFormat, bool stretchedIcon, double iconOpacity)
        {
            // The title strip is TopThumbnailMargin high in both the zones and the preview.
            int strip = Settings.TopThumbnailMargin;
            if (stretchedIcon && iconMedium != null)
            {
                // In 300 by 200 bounds with a 20 strip, side is min(300, 180) = 180, so target is
                // (60, 20, 180, 180).
                int side = Math.Min(bounds.Width, bounds.Height - strip);
                if (side > 0)
                {
                    Rectangle target = new Rectangle(bounds.Left + (bounds.Width - side) / 2, bounds.Top + strip + (bounds.Height - strip - side) / 2, side, side);
                    ColorMatrix matrix = new ColorMatrix();
                    // Matrix33 scales alpha, so an opacity of 0.6 draws the icon at 60% of its own
                    // alpha.
                    matrix.Matrix33 = (float)iconOpacity;
                    using (ImageAttributes attributes = new ImageAttributes())
                    using (Bitmap bitmap = iconMedium.ToBitmap())
                    {
                        attributes.SetColorMatrix(matrix);
                        g.DrawImage(bitmap, target, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
            }

            using (Pen pen = new Pen(lineColor))
            {
                // A one-pixel pen draws one pixel past width and height, so subtracting 1 keeps
                // the border inside bounds.
                g.DrawRectangle(pen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
            }

            int textLeft = bounds.Left + 4;
            Icon icon = iconFormat == IconDisplayFormat.TopLeftMedium ? iconMedium
                : iconFormat == IconDisplayFormat.TopLeftSmall ? iconSmall : null;
            if (icon != null)
            {
                // A 32-pixel icon in a 20-pixel strip is drawn at 16 pixels, 2 from the top, and
                // the side never drops below 1.
                int side = Math.Max(Math.Min(icon.Width, strip - 4), 1);
                g.DrawIcon(icon, new Rectangle(textLeft, bounds.Top + (strip - side) / 2, side, side));
                textLeft += side + 4;
            }

            // In a narrow zone the width clamps to 0; NoPrefix shows an & in a name as written,
            // and EndEllipsis trims long names.
            Rectangle textArea = new Rectangle(textLeft, bounds.Top, Math.Max(bounds.Right - textLeft - 4, 0), strip);
            TextRenderer.DrawText(g, title, font, textArea, fontColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
        #endregion
    }
}
