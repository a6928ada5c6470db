using System;
using System.Collections.Generic;
using System.Drawing;

namespace WindowSwitcher.Layout
{
    /// <summary>
    /// Lays the thumbnails out in a grid of equal cells, row by row, with the number of columns
    /// that makes the largest 4:3 box fitting a cell biggest.
    /// </summary>
    public class ThumbnailLayoutStrategyTiled : ThumbnailLayoutStrategy
    {
        /// <summary>
        /// Sets the slot of each thumbnail to its cell of the grid over area, in order, and
        /// refreshes its image.
        /// </summary>
        public override void Layout(List<Thumbnail> thumbnails, Rectangle area)
        {
            int count = thumbnails.Count;
            if (count == 0)
            {
                return;
            }

            int columns = GetBestColumns(count, area);
            int rows = (count + columns - 1) / columns;
            double cellWidth = (double)area.Width / columns;
            double cellHeight = (double)area.Height / rows;
            for (int i = 0; i < count; i++)
            {
                Thumbnail thumbnail = thumbnails[i];
                thumbnail.Left = area.X + (i % columns) * cellWidth;
                thumbnail.Top = area.Y + (i / columns) * cellHeight;
                thumbnail.Width = cellWidth;
                thumbnail.Height = cellHeight;
                thumbnail.RefreshImage();
            }
        }

        /// <summary>
        /// Returns the number of columns, from 1 to count, whose cells hold the widest 4:3 box;
        /// on a tie, the smaller number.
        /// </summary>
        private static int GetBestColumns(int count, Rectangle area)
        {
            int bestColumns = 1;
            double bestBoxWidth = -1;
            for (int columns = 1; columns <= count; columns++)
            {
                int rows = (count + columns - 1) / columns;
                double cellWidth = (double)area.Width / columns;
                double cellHeight = (double)area.Height / rows;
                double boxWidth = Math.Min(cellWidth, cellHeight * 4 / 3);
                if (boxWidth > bestBoxWidth)
                {
                    bestColumns = columns;
                    bestBoxWidth = boxWidth;
                }
            }
            return bestColumns;
        }
    }
}
