using System;
using System.Collections.Generic;
using System.Drawing;

namespace WindowSwitcher.Layout
{
    /// <summary>
    /// Lays the zones out as a squarified treemap (Bruls, Huizing and van Wijk): the zones, in
    /// order, are put in rows along the shorter side of the remaining rectangle, a zone joining the
    /// current row as long as that does not make the row's worst aspect ratio worse.
    /// </summary>
    public class ZoneLayoutStrategySquarified : ZoneLayoutStrategy
    {
        /// <summary>
        /// Sets the Bounds of the zones, then of the desktop zone if not null, as a squarified
        /// treemap that tiles (0, 0, width, height) exactly, with areas proportional to weights.
        /// </summary>
        public override void Layout(List<Zone> zones, int width, int height, DesktopZone desktopZone)
        {
            List<Zone> items = GetItems(zones, desktopZone);
            int[] weights = new int[items.Count];
            long remainingWeight = 0;
            for (int i = 0; i < items.Count; i++)
            {
                weights[i] = GetWeight(items[i]);
                remainingWeight += weights[i];
            }

            Rectangle remaining = new Rectangle(0, 0, width, height);
            int start = 0;
            while (start < items.Count)
            {
                // Areas are scaled so the remaining weight fills the remaining rectangle.
                double scale = (double)remaining.Width * remaining.Height / remainingWeight;
                double side = Math.Min(remaining.Width, remaining.Height);
                int end = start + 1;
                double worst = WorstRatio(weights, start, end, side, scale);
                while (end < items.Count)
                {
                    double next = WorstRatio(weights, start, end + 1, side, scale);
                    if (next > worst)
                    {
                        break;
                    }
                    worst = next;
                    end++;
                }

                long rowWeight = 0;
                for (int i = start; i < end; i++)
                {
                    rowWeight += weights[i];
                }
                remaining = LayoutRow(items, weights, start, end, rowWeight, remainingWeight, remaining);
                remainingWeight -= rowWeight;
                start = end;
            }
        }

        /// <summary>
        /// Returns the worst (largest) aspect ratio of the items start..end-1 laid in a row along
        /// a side of the given length, with areas of weight times scale.
        /// </summary>
        private static double WorstRatio(int[] weights, int start, int end, double side, double scale)
        {
            double sum = 0;
            double max = 0;
            double min = double.MaxValue;
            for (int i = start; i < end; i++)
            {
                double area = weights[i] * scale;
                sum += area;
                max = Math.Max(max, area);
                min = Math.Min(min, area);
            }
            if (sum <= 0 || side <= 0 || min <= 0)
            {
                return double.PositiveInfinity;
            }
            double side2 = side * side;
            double sum2 = sum * sum;
            return Math.Max(side2 * max / sum2, sum2 / (side2 * min));
        }

        /// <summary>
        /// Sets the Bounds of the items start..end-1 as a row along the shorter side of the
        /// remaining rectangle and returns the rectangle left over. The row's last item and the
        /// last row take the remainder, so the rounding leaves neither gaps nor overlaps.
        /// </summary>
        private static Rectangle LayoutRow(List<Zone> items, int[] weights, int start, int end,
            long rowWeight, long remainingWeight, Rectangle remaining)
        {
            bool lastRow = end == items.Count;
            bool vertical = remaining.Width >= remaining.Height;
            int across = vertical ? remaining.Width : remaining.Height;
            int along = vertical ? remaining.Height : remaining.Width;
            int thickness = lastRow ? across : (int)Math.Round((double)across * rowWeight / remainingWeight);

            long weightSoFar = 0;
            int position = 0;
            for (int i = start; i < end; i++)
            {
                weightSoFar += weights[i];
                int next = (i == end - 1) ? along : (int)Math.Round((double)along * weightSoFar / rowWeight);
                if (vertical)
                {
                    items[i].Bounds = new Rectangle(remaining.X, remaining.Y + position, thickness, next - position);
                }
                else
                {
                    items[i].Bounds = new Rectangle(remaining.X + position, remaining.Y, next - position, thickness);
                }
                position = next;
            }

            if (vertical)
            {
                return new Rectangle(remaining.X + thickness, remaining.Y, remaining.Width - thickness, remaining.Height);
            }
            return new Rectangle(remaining.X, remaining.Y + thickness, remaining.Width, remaining.Height - thickness);
        }
    }
}
