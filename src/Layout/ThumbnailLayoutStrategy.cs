using System.Collections.Generic;
using System.Drawing;

namespace WindowSwitcher.Layout
{
    /// <summary>
    /// Places the thumbnails of a zone: sets each thumbnail's layout slot inside an area.
    /// </summary>
    public abstract class ThumbnailLayoutStrategy
    {
        /// <summary>
        /// Sets the slot (Left, Top, Width, Height) of each thumbnail inside area, then calls its
        /// RefreshImage.
        /// </summary>
        /// <param name="thumbnails">The thumbnails, in display order.</param>
        /// <param name="area">The part of the zone to fill.</param>
        public abstract void Layout(List<Thumbnail> thumbnails, Rectangle area);
    }
}
