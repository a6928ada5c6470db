using System;
using System.Collections.Generic;
using System.Drawing;

namespace WindowSwitcher.Layout
{
    /// <summary>
    /// Lays the zones out in a spiral: each zone in turn takes a slice of the remaining rectangle
    /// from its top, right, bottom and left side, sized by its share of the remaining weight; the
    /// last zone takes what remains.
    /// </summary>
    public class ZoneLayoutStrategySpiral : ZoneLayoutStrategy
    {
        /// <summary>
        /// Sets the Bounds of the zones, then of the desktop zone if not null, as a spiral that
        /// tiles (0, 0, width, height) exactly.
        /// </summary>
        public override void Layout(List<Zone> zones, int width, int height, DesktopZone desktopZone)
        {
            List<Zone> items = GetItems(zones, desktopZone);
            long remainingWeight = 0;
            foreach (Zone item in items)
            {
                remainingWeight += GetWeight(item);
            }

            int x = 0;
            int y = 0;
            int w = width;
            int h = height;
            for (int i = 0; i < items.Count; i++)
            {
                int weight = GetWeight(items[i]);
                if (i == items.Count - 1)
                {
                    items[i].Bounds = new Rectangle(x, y, w, h);
                    break;
                }

                double share = (double)weight / remainingWeight;
                remainingWeight -= weight;
                int sliceWidth = (int)Math.Round(w * share);
                int sliceHeight = (int)Math.Round(h * share);
                switch (i % 4)
                {
                    case 0: // top
                        items[i].Bounds = new Rectangle(x, y, w, sliceHeight);
                        y += sliceHeight;
                        h -= sliceHeight;
                        break;
                    case 1: // right
                        items[i].Bounds = new Rectangle(x + w - sliceWidth, y, sliceWidth, h);
                        w -= sliceWidth;
                        break;
                    case 2: // bottom
                        items[i].Bounds = new Rectangle(x, y + h - sliceHeight, w, sliceHeight);
                        h -= sliceHeight;
                        break;
                    default: // left
                        items[i].Bounds = new Rectangle(x, y, sliceWidth, h);
                        x += sliceWidth;
                        w -= sliceWidth;
                        break;
                }
            }
        }
    }
}
