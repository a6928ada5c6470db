using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace WindowSwitcher.Tests
{
    /// <summary>The zone layouts and the tiled thumbnail layout.</summary>
    [Collection("Desktop")]
    public class LayoutTests
    {
        /// <summary>
        /// These are the form size that every zone layout is run on.
        /// </summary>
        private const int W = 1280, H = 1024;

        public LayoutTests()
        {
            Desktop.Reset();
        }

        private static List<Zone> Zones(int[] frequencies)
        {
            // Every zone shares the Logo path; only the names and frequencies differ.
            return frequencies.Select((f, i) => new Zone(Desktop.Form, new App(Desktop.Logo, "zone " + i) { Frequency = f })).ToList();
        }

        /// <summary>The rectangles lie inside area, do not overlap, and cover it when cover is set.</summary>
        private static void AssertTiles(List<Rectangle> tiles, Rectangle area, bool cover)
        {
            for (int i = 0; i < tiles.Count; i++)
            {
                Assert.True(area.Contains(tiles[i]) && tiles[i].Width > 0 && tiles[i].Height > 0, tiles[i] + " inside " + area);
                for (int j = 0; j < i; j++)
                {
                    Assert.False(tiles[i].IntersectsWith(tiles[j]), tiles[i] + " overlaps " + tiles[j]);
                }
            }
            if (cover)
            {
                // Since the tiles lie inside the area and do not overlap, an equal total area
                // means they cover it.
                Assert.Equal(area.Width * area.Height, tiles.Sum(t => t.Width * t.Height));
            }
        }

        /// <summary>The tiles' areas share the area's in proportion to the weights, up to rounding.</summary>
        private static void AssertShares(List<Rectangle> tiles, int[] weights, Rectangle area)
        {
            double total = weights.Sum();
            for (int i = 0; i < tiles.Count; i++)
            {
                double expected = area.Width * area.Height * weights[i] / total;
                // The tolerance is one row plus one column of pixels; half of 1280 by 1024 expects
                // 655360, plus or minus 2304.
                Assert.InRange(tiles[i].Width * tiles[i].Height, expected - area.Width - area.Height, expected + area.Width + area.Height);
            }
        }

        /// <summary>Spiral and squarified: areas follow the weights (frequencies when morphing, AppFreqInit for the desktop zone), covering the form without overlaps; squarified zones stay near square.</summary>
        [Theory]
        [InlineData(ZoneArrangement.Spiral, new[] { 50, 30, 15, 5 }, false, true)]
        [InlineData(ZoneArrangement.Spiral, new[] { 20, 10, 40, 10, 30 }, true, true)]
        [InlineData(ZoneArrangement.Spiral, new[] { 80, 10, 10 }, false, false)]
        [InlineData(ZoneArrangement.Squarified, new[] { 6, 6, 4, 3, 2, 2, 1 }, false, true)]
        [InlineData(ZoneArrangement.Squarified, new[] { 40, 25, 10 }, true, true)]
        public void WeightedZoneLayouts(ZoneArrangement arrangement, int[] frequencies, bool desktop, bool morph)
        {
            Settings.ZoneArrangement = arrangement;
            Settings.ZoneMorphEnabled = morph;
            List<Zone> zones = Zones(frequencies);
            DesktopZone desktopZone = desktop ? new DesktopZone(Desktop.Form) : null;

            Settings.GetZoneLayoutStrategy().Layout(zones, W, H, desktopZone);

            // Without morphing, every zone weighs AppFreqInit, so their areas come out equal.
            List<int> weights = frequencies.Select(f => morph ? f : Settings.AppFreqInit).ToList();
            List<Rectangle> tiles = zones.Select(z => z.Bounds).ToList();
            if (desktop)
            {
                weights.Add(Settings.AppFreqInit);
                tiles.Add(desktopZone.Bounds);
            }
            Rectangle form = new Rectangle(0, 0, W, H);
            AssertTiles(tiles, form, true);
            AssertShares(tiles, weights.ToArray(), form);
            if (arrangement == ZoneArrangement.Squarified)
            {
                // Rows grow only while they keep the zones near square.
                Assert.InRange(tiles.Max(t => Math.Max((double)t.Width / t.Height, (double)t.Height / t.Width)), 1, 2);
            }
        }

        /// <summary>Grid: equal cells row by row; beyond MajorZones the rest share the last major cell by weight; the desktop zone takes the next cell.</summary>
        [Theory]
        [InlineData(5, 15, false)]
        [InlineData(5, 15, true)]
        [InlineData(7, 3, true)]
        public void GridZoneLayout(int count, int majorZones, bool desktop)
        {
            Settings.ZoneArrangement = ZoneArrangement.Grid;
            Settings.MajorZones = majorZones;
            int[] frequencies = Enumerable.Range(1, count).Select(i => 10 * i).ToArray();
            List<Zone> zones = Zones(frequencies);
            DesktopZone desktopZone = desktop ? new DesktopZone(Desktop.Form) : null;

            Settings.GetZoneLayoutStrategy().Layout(zones, W, H, desktopZone);

            // With 7 zones and a MajorZones of 3, two zones own cells and the other five share the
            // third cell.
            int owners = count <= majorZones ? count : majorZones - 1;
            int cells = Math.Min(count, majorZones) + (desktop ? 1 : 0);
            // Four cells on 1280 by 1024 give ceil(sqrt(4 × 1.25)) = 3 columns and 2 rows.
            int columns = (int)Math.Ceiling(Math.Sqrt(cells * (double)W / H));
            int rows = (cells + columns - 1) / columns;
            // Cells are numbered row by row from the top left.
            Func<int, Rectangle> cell = k => new Rectangle(k % columns * W / columns, k / columns * H / rows, W / columns, H / rows);

            List<Rectangle> tiles = zones.Take(owners).Select(z => z.Bounds).ToList();
            if (owners < count)
            {
                List<Rectangle> shared = zones.Skip(owners).Select(z => z.Bounds).ToList();
                Rectangle union = shared.Aggregate(Rectangle.Union);
                AssertTiles(shared, union, true);
                AssertShares(shared, frequencies.Skip(owners).ToArray(), union);
                tiles.Add(union);
            }
            if (desktop)
            {
                tiles.Add(desktopZone.Bounds);
            }
            Assert.Equal(cells, tiles.Count);
            for (int k = 0; k < cells; k++)
            {
                Rectangle expected = cell(k);
                // Integer division in the layout can shift a cell by one pixel.
                Assert.True(Math.Abs(tiles[k].X - expected.X) <= 1 && Math.Abs(tiles[k].Y - expected.Y) <= 1
                    && Math.Abs(tiles[k].Width - expected.Width) <= 1 && Math.Abs(tiles[k].Height - expected.Height) <= 1,
                    "cell " + k + ": " + tiles[k] + " is not " + expected);
            }
            // Cover is not checked, because the last row may be only partly filled.
            AssertTiles(tiles, new Rectangle(0, 0, W, H), false);
        }

        /// <summary>Tiled thumbnails: equal cells row by row over the area, with the column count whose cells hold the biggest 4:3 box; each picture fits its cell with its own aspect.</summary>
        [Theory]
        [InlineData(1, 500, 100, 1)]
        [InlineData(4, 800, 600, 2)]
        [InlineData(3, 1200, 300, 3)]
        [InlineData(3, 300, 900, 1)]
        [InlineData(5, 1000, 600, 3)]
        public void TiledThumbnailLayout(int count, int width, int height, int columns)
        {
            App app = new App(Desktop.Logo, "Logo");
            Zone zone = new Zone(Desktop.Form, app);
            // All the thumbnails show one window, so every picture has the same aspect.
            List<Thumbnail> thumbnails = Enumerable.Range(0, count)
                .Select(i => new Thumbnail(new Window(Desktop.First.Handle, app), zone)).ToList();
            Rectangle area = new Rectangle(5, 25, width, height);

            Settings.GetThumbnailLayoutStrategy().Layout(thumbnails, area);

            // With 5 thumbnails in 3 columns over 1000 by 600, there are 2 rows of 333.333 by 300
            // cells.
            int rows = (count + columns - 1) / columns;
            double cellWidth = (double)width / columns, cellHeight = (double)height / rows;
            for (int i = 0; i < count; i++)
            {
                Thumbnail t = thumbnails[i];
                Assert.Equal(area.X + i % columns * cellWidth, t.Left, 3);
                Assert.Equal(area.Y + i / columns * cellHeight, t.Top, 3);
                Assert.Equal(cellWidth, t.Width, 3);
                Assert.Equal(cellHeight, t.Height, 3);
                Rectangle picture = t.BaseRectangle;
                Size image = t.Window.Image.Size;
                Assert.True(new RectangleF((float)t.Left, (float)t.Top, (float)t.Width, (float)t.Height).Contains(picture), picture + " inside its cell");
                // Cross-multiplying checks the picture's aspect against the image's, allowing one
                // pixel of rounding scaled by the image's longer side.
                Assert.InRange(Math.Abs(picture.Width * image.Height - picture.Height * image.Width), 0, Math.Max(image.Width, image.Height));
            }
        }
    }
}
