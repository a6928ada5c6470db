using System;
using System.Collections.Generic;

namespace WindowSwitcher.Layout
{
    /// <summary>
    /// Places the zones of the switching form: sets the Bounds of every zone, and of the desktop
    /// zone when there is one, so that together they cover the form's client area.
    /// </summary>
    public abstract class ZoneLayoutStrategy
    {
        /// <summary>
        /// Sets the Bounds of each zone, in list order, and of desktopZone when it is not null,
        /// inside the rectangle (0, 0, width, height).
        /// </summary>
        /// <param name="zones">The App zones; the desktop zone is not among them.</param>
        /// <param name="width">The width of the area to fill.</param>
        /// <param name="height">The height of the area to fill.</param>
        /// <param name="desktopZone">The desktop zone, or null when it is not shown.</param>
        public abstract void Layout(List<Zone> zones, int width, int height, DesktopZone desktopZone);

        /// <summary>
        /// Returns the weight of a zone: its App's frequency when zone morphing is enabled, else
        /// Settings.AppFreqInit; the desktop zone (which has no App) weighs Settings.AppFreqInit.
        /// The weight is at least 1, so that every zone gets some room.
        /// </summary>
        protected static int GetWeight(Zone zone)
        {
            int weight = Settings.AppFreqInit;
            if (Settings.ZoneMorphEnabled && zone.App != null)
            {
                weight = zone.App.Frequency;
            }
            return Math.Max(weight, 1);
        }

        /// <summary>
        /// Returns the zones to lay out: the given zones in order, then desktopZone if not null.
        /// </summary>
        protected static List<Zone> GetItems(List<Zone> zones, DesktopZone desktopZone)
        {
            List<Zone> items = new List<Zone>(zones);
            if (desktopZone != null)
            {
                items.Add(desktopZone);
            }
            return items;
        }
    }
}
