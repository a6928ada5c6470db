using System;
using System.Collections.Generic;
using System.Drawing;

namespace WindowSwitcher.Layout
{
    /// <summary>
    /// Lays the zones out in a grid of equal cells, row by row. At most Settings.MajorZones cells
    /// go to App zones: when there are more zones, the last of those cells is shared by the rest,
    /// which the minor strategy lays out inside it. The desktop zone takes the next cell.
    /// </summary>
    public class ZoneLayoutStrategyGrid : ZoneLayoutStrategy
    {
        private ZoneLayoutStrategy m_Minor;

        /// <summary>
        /// Creates a grid layout whose shared last cell is laid out by the given strategy.
        /// </summary>
        public ZoneLayoutStrategyGrid(ZoneLayoutStrategy minor)
        {
            m_Minor = minor;
        }

        /// <summary>
        /// Sets the Bounds of the zones, then of the desktop zone if not null, in a grid of cells
        /// that covers (0, 0, width, height) exactly.
        /// </summary>
        public override void Layout(List<Zone> zones, int width, int height, DesktopZone desktopZone)
        {
            int majorZones = Math.Max(Settings.MajorZones, 1);
            int cells = Math.Min(zones.Count, majorZones) + (desktopZone != null ? 1 : 0);
            if (cells == 0)
            {
                return;
            }

            int columns = cells;
            if (height > 0)
            {
                columns = (int)Math.Ceiling(Math.Sqrt((double)cells * width / height));
            }
            columns = Math.Max(Math.Min(columns, cells), 1);
            int rows = Math.Max((int)Math.Ceiling((double)cells / columns), 1);

            int cell = 0;
            if (zones.Count <= majorZones)
            {
                foreach (Zone zone in zones)
                {
                    zone.Bounds = GetCell(cell++, columns, rows, width, height);
                }
            }
            else
            {
                for (int i = 0; i < majorZones - 1; i++)
                {
                    zones[i].Bounds = GetCell(cell++, columns, rows, width, height);
                }
                Rectangle shared = GetCell(cell++, columns, rows, width, height);
                List<Zone> rest = zones.GetRange(majorZones - 1, zones.Count - (majorZones - 1));
                m_Minor.Layout(rest, shared.Width, shared.Height, null);
                foreach (Zone zone in rest)
                {
                    Rectangle bounds = zone.Bounds;
                    bounds.Offset(shared.Location);
                    zone.Bounds = bounds;
                }
            }

            if (desktopZone != null)
            {
                desktopZone.Bounds = GetCell(cell, columns, rows, width, height);
            }
        }

        /// <summary>
        /// Returns the rectangle of cell number index, counted row by row; cell edges are at
        /// col * width / columns and row * height / rows, so the cells cover the area exactly.
        /// </summary>
        private static Rectangle GetCell(int index, int columns, int rows, int width, int height)
        {
            int column = index % columns;
            int row = index / columns;
            int left = column * width / columns;
            int right = (column + 1) * width / columns;
            int top = row * height / rows;
            int bottom = (row + 1) * height / rows;
            return new Rectangle(left, top, right - left, bottom - top);
        }
    }
}
