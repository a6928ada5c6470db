using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WindowSwitcher.Tests
{
    /// <summary>The rules inside the classes: file formats, frequencies, lists, recency, resizing.</summary>
    [Collection("Desktop")]
    public class RuleTests
    {
        private static TaskMonitor Monitor
        {
            get { return TaskMonitor.Instance; }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a reset desktop and
        /// fresh static settings.
        /// </summary>
        public RuleTests()
        {
            Desktop.Reset();
        }

        /// <summary>Key-value settings: what SaveSettings writes, Load reads back (enums, fonts, colours, keys).</summary>
        [Fact]
        public void KeyValueSettingsRoundTrip()
        {
            Settings.ZoneArrangement = ZoneArrangement.Grid;
            Settings.IconDisplayFormat = IconDisplayFormat.TopLeftSmall;
            Settings.Font = new Font(FontFamily.GenericSerif, 9, FontStyle.Italic | FontStyle.Underline);
            Settings.LineColor = Color.FromArgb(128, 1, 2, 3);
            Settings.IconOpacity = 0.7;
            Settings.ZoneMorphEnabled = false;
            Settings.CustomBinding = Keys.Control | Keys.F5;

            Settings.SaveSettings();
            // The asserts test the file only if Init has replaced the values set above before Load
            // reads them back.
            Settings.Init();
            Settings.Load();

            Assert.Equal(ZoneArrangement.Grid, Settings.ZoneArrangement);
            Assert.Equal(IconDisplayFormat.TopLeftSmall, Settings.IconDisplayFormat);
            Assert.Equal(FontFamily.GenericSerif.Name, Settings.Font.FontFamily.Name);
            Assert.Equal(9, Settings.Font.SizeInPoints);
            Assert.Equal(FontStyle.Italic | FontStyle.Underline, Settings.Font.Style);
            Assert.Equal(Color.FromArgb(128, 1, 2, 3).ToArgb(), Settings.LineColor.ToArgb());
            Assert.Equal(0.7, Settings.IconOpacity);
            Assert.False(Settings.ZoneMorphEnabled);
            Assert.Equal(Keys.Control | Keys.F5, Settings.CustomBinding);
        }

        /// <summary>Key-value lines: each type is read; a line with too few fields is skipped and the rest still load.</summary>
        [Theory]
        [InlineData("Enum ZoomType ZoomType None", "ZoomType", "None")]
        [InlineData("Enum InternalArrangement InternalArrangement Recency", "InternalArrangement", "Recency")]
        [InlineData("Font Font {0}|14|3", "Font", "{0}|14|Bold, Italic")]
        [InlineData("Color BgColor -16776961", "BackgroundColor", "-16776961")]
        [InlineData("Double FormOpacity 0.5", "FormOpacity", "0.5")]
        [InlineData("Boolean DesktopZone 1", "DesktopZone", "True")]
        [InlineData("Int32 MajorZones", "MajorZones", "15")]
        [InlineData("Enum ZoneArrangement ZoneArrangement", "ZoneArrangement", "Spiral")]
        public void KeyValueSettingLines(string line, string property, string expected)
        {
            // The generic sans-serif family name depends on the installed fonts, so it is filled
            // into both the line and the expected text at run time.
            string family = FontFamily.GenericSansSerif.Name;
            // The header line marks the file as key-value; the positional test writes none. The
            // trailing CursorModeWidth line shows that a skipped line does not stop the lines
            // after it from loading.
            File.WriteAllLines(Settings.SettingsFile, new[] { "## saved ##", string.Format(line, family), "Int32 CursorModeWidth 640" });
            Settings.Load();
            Assert.Equal(string.Format(expected, family), Show(typeof(Settings).GetProperty(property).GetValue(null)));
            Assert.Equal(640, Settings.CursorModeWidth);
        }

        /// <summary>
        /// Fonts become family|points|style and colours become ARGB integers, so values are
        /// compared by content and culture never affects the text.
        /// </summary>
        private static string Show(object value)
        {
            if (value is Font)
            {
                Font font = (Font)value;
                return font.FontFamily.Name + "|" + font.SizeInPoints + "|" + font.Style;
            }
            if (value is Color)
            {
                return ((Color)value).ToArgb().ToString(CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Old positional settings: values by line number; a short file keeps the defaults after its last line.</summary>
        [Fact]
        public void PositionalSettings()
        {
            string[] all =
            {
                "12", "6", "7", "2", "Serif|8|2", "-1", "-16777216", "2", "0.4", "0",
                "80", "30", "2", "150", "160", "0.8", "1", "0", "2", "1",
                "0", "0", "640", "480", "0", "1", "8", "1", "1", "-65536",
                "-16711936", "0", "5", "1", "2", "3", "0", "x", "x", "0", "x", "0"
            };
            // The file has no header line, so values are read by their line position; Load must
            // not throw on the lines holding x.
            File.WriteAllLines(Settings.SettingsFile, all);
            Settings.Load();
            Assert.Equal(12, Settings.AppFreqInit);
            Assert.Equal(IconDisplayFormat.TopLeftSmall, Settings.IconDisplayFormat);
            Assert.Equal(FontStyle.Italic, Settings.Font.Style);
            Assert.Equal(Color.Black.ToArgb(), Settings.BackgroundColor.ToArgb());
            Assert.Equal(InternalArrangement.Frecency, Settings.InternalArrangement);
            Assert.Equal(ZoneArrangement.Squarified, Settings.ZoneArrangement);
            Assert.Equal(AppRegisterMode.ManualInclude, Settings.AppRegisterMode);
            Assert.Equal(Color.Lime.ToArgb(), Settings.HighlightColor.ToArgb());
            Assert.Equal(3, Settings.AppDecrementFrequency);
            Assert.False(Settings.CentreStretchedIcon);
            Assert.False(Settings.UploadBubble);

            // Only the first eight lines remain, so IconOpacity and ZoneArrangement must return to
            // their defaults rather than keep the values loaded just before.
            File.WriteAllLines(Settings.SettingsFile, all.Take(8).ToArray());
            Settings.Load();
            Assert.Equal(InternalArrangement.Frecency, Settings.InternalArrangement);
            Assert.Equal(0.2, Settings.IconOpacity);
            Assert.Equal(ZoneArrangement.Spiral, Settings.ZoneArrangement);
        }

        /// <summary>App lines: name|path|frequency|dd-MM-yyyy; a missing file, a bad number or too few fields make Exists false.</summary>
        [Theory]
        [InlineData("Logo|/usr/bin/xlogo|42|05-03-2014", true, 42, "2014-03-05")]
        [InlineData("Logo|/usr/bin/xlogo|42", true, 42, null)]
        [InlineData("Gone|/usr/bin/no-such-program|42|05-03-2014", false, 0, null)]
        [InlineData("Logo|/usr/bin/xlogo|many|05-03-2014", false, 0, null)]
        [InlineData("Logo|/usr/bin/xlogo", false, 0, null)]
        public void AppLines(string line, bool exists, int frequency, string date)
        {
            App app = new App(line);
            Assert.Equal(exists, app.Exists);
            if (exists)
            {
                // When the line has no date, the app's last-used date is today.
                DateTime used = date == null ? DateTime.Today : DateTime.Parse(date, CultureInfo.InvariantCulture);
                Assert.Equal("Logo|/usr/bin/xlogo|" + frequency + "|" + used.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture), app.ToString());
            }
        }

        /// <summary>Settings.GetApps drops lines whose app does not exist and repeated paths.</summary>
        [Fact]
        public void GetAppsSkipsMissingAndRepeated()
        {
            File.WriteAllLines(Settings.AppsFile, new[] { "Gone|/usr/bin/gone|20", "Eyes|/usr/bin/xeyes|20", "Again|/usr/bin/xeyes|30", "Bad|/usr/bin/xclock|x" });
            // Gone has no file, Again repeats a path that is already listed so the first entry
            // wins, and Bad has a frequency that is not a number.
            Assert.Equal(new[] { "Eyes" }, Settings.GetApps().Select(a => a.Name));
        }

        /// <summary>IncrementFrequency adds AppFreqIncrement up to AppFreqMax.</summary>
        [Theory]
        [InlineData(50, 1, 51)]
        [InlineData(88, 5, 90)]
        [InlineData(90, 1, 90)]
        public void IncrementIsCappedAtMax(int start, int increment, int expected)
        {
            // IncrementFrequency can also apply the decay; a zero decrement keeps the expected
            // sums exact.
            Settings.AppDecrement = 0;
            Settings.AppFreqIncrement = increment;
            App app = new App(Desktop.Logo, "Logo");
            // With the cap at 90, 88 + 5 gives 90, not 93.
            app.Frequency = start;
            app.IncrementFrequency();
            Assert.Equal(expected, app.Frequency);
        }

        /// <summary>
        /// Frequencies fall by AppDecrement on every (AppDecrementFrequency + 1)th increment, never
        /// below AppFreqInit, also right after the period was shortened.
        /// </summary>
        [Fact]
        public void FrequenciesDecayEachPeriodDownToInit()
        {
            Monitor.AddApp(Desktop.Eyes, "Eyes");
            App app = (App)Monitor.Apps[Desktop.Eyes];
            app.Frequency = 50;
            Settings.AppDecrementFrequency = 20;
            // Earlier calls leave the decay counter at an unknown phase, so this loops until the
            // first drop instead of counting calls; 21 calls cover one whole period of
            // AppDecrementFrequency + 1.
            for (int i = 0; i < 21 && app.Frequency == 50; i++)
            {
                Monitor.DecrementAllFrequencies();
            }
            Assert.Equal(49, app.Frequency);
            for (int i = 0; i < 10; i++)
            {
                Monitor.DecrementAllFrequencies();
            }

            // The counter is already past the new, shorter period here, and the decay must still
            // fire within the next three calls instead of waiting for a wrap.
            Settings.AppDecrementFrequency = 2;
            Settings.AppDecrement = 5;
            int[] seen = new int[9];
            for (int i = 0; i < seen.Length; i++)
            {
                Monitor.DecrementAllFrequencies();
                seen[i] = app.Frequency;
            }
            int first = Array.IndexOf(seen, 44);
            Assert.InRange(first, 0, 2);
            // With a period of 3 calls and a step of 5, the frequency goes 49, then 44, 44, 44,
            // 39, 39, 39, 34, so each value holds for three readings.
            Assert.Equal(new[] { 44, 44, 39, 39, 39, 34 }, seen.Skip(first + 1).Take(6));
            // 12 minus 5 would fall below AppFreqInit, so the result is held at AppFreqInit; three
            // calls are enough for one drop.
            app.Frequency = 12;
            for (int i = 0; i < 3; i++)
            {
                Monitor.DecrementAllFrequencies();
            }
            Assert.Equal(Settings.AppFreqInit, app.Frequency);
        }

        /// <summary>Unused apps (at AppFreqInit, not used for ZoneDisappearanceRate days) disappear, only in auto-detect mode.</summary>
        [Theory]
        [InlineData(7, 10, "01-01-2000", AppRegisterMode.AutoDetect, true)]
        [InlineData(0, 10, "01-01-2000", AppRegisterMode.AutoDetect, false)]
        [InlineData(7, 11, "01-01-2000", AppRegisterMode.AutoDetect, false)]
        [InlineData(7, 10, null, AppRegisterMode.AutoDetect, false)]
        [InlineData(7, 10, "01-01-2000", AppRegisterMode.ManualInclude, false)]
        public void UnusedAppsDisappear(int rate, int frequency, string lastUsed, AppRegisterMode mode, bool removed)
        {
            Settings.ZoneDisappearanceRate = rate;
            Settings.AppRegisterMode = mode;
            // The app is removed before and after so that one row's Clock entry never carries over
            // into the next row.
            Monitor.RemoveApp(Desktop.Clock);
            // With no date given the app counts as used today, so it is never old enough to
            // disappear.
            string date = lastUsed ?? DateTime.Today.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture);
            Monitor.InsertApp(0, new App("Clock|" + Desktop.Clock + "|" + frequency + "|" + date));

            Assert.Equal(removed, Monitor.RemoveInvalidItems());
            Assert.Equal(removed, !Monitor.Apps.Contains(Desktop.Clock));
            Monitor.RemoveApp(Desktop.Clock);
        }

        /// <summary>
        /// A window is tracked in auto-detect mode unless its app is excluded, and in manual mode
        /// only when its app is included, whatever the exclude list says.
        /// </summary>
        [Theory]
        [InlineData(AppRegisterMode.AutoDetect, false, false, true)]
        [InlineData(AppRegisterMode.AutoDetect, true, false, false)]
        [InlineData(AppRegisterMode.AutoDetect, true, true, false)]
        [InlineData(AppRegisterMode.ManualInclude, false, false, false)]
        [InlineData(AppRegisterMode.ManualInclude, false, true, true)]
        [InlineData(AppRegisterMode.ManualInclude, true, true, true)]
        public void ExcludeAndIncludeLists(AppRegisterMode mode, bool excluded, bool included, bool tracked)
        {
            Settings.AppRegisterMode = mode;
            using (TestWindow window = Desktop.Open(Desktop.Logo))
            {
                if (excluded)
                {
                    Monitor.BlacklistApp(Desktop.Logo);
                }
                if (included)
                {
                    Monitor.WhitelistApp(Desktop.Logo);
                }
                // Initialise runs after the lists are changed so the open window is classified
                // under them.
                Monitor.Initialise();
                Assert.Equal(tracked, Monitor.Apps.Values.Cast<App>().Any(a => a.Windows.Any(w => w.Handle == window.Handle)));
                Assert.Equal(tracked, Desktop.ThumbnailOf(window) != null);
            }
        }

        /// <summary>MoveApp(old, new) takes the app out, then inserts it at new, counted after the removal.</summary>
        [Theory]
        [InlineData(0, 2, "BCAD")]
        [InlineData(3, 0, "DABC")]
        [InlineData(1, 2, "ACBD")]
        [InlineData(2, 1, "ACBD")]
        [InlineData(0, 3, "BCDA")]
        public void MoveAppIndices(int from, int to, string expected)
        {
            string[] paths = { Desktop.Logo, Desktop.Clock, Desktop.Eyes, "/usr/bin/xcalc" };
            // The keys are copied first because RemoveApp changes the collection being enumerated.
            foreach (string path in Monitor.Apps.Keys.Cast<string>().ToList())
            {
                Monitor.RemoveApp(path);
            }
            foreach (string path in paths)
            {
                Monitor.AddApp(path, "");
            }
            // Moving from 0 to 2 removes A to give B C D, then inserts it at index 2 of that list,
            // giving B C A D.
            Monitor.MoveApp(from, to);
            Assert.Equal(expected.Select(c => paths[c - 'A']), Monitor.Apps.Keys.Cast<string>());
        }

        /// <summary>RecencyList: Hit makes the most recent; GetNext and GetPrevious wrap around, and start at First and Last for an absent item.</summary>
        [Fact]
        public void RecencyListWrapsAround()
        {
            RecencyList<string> list = new RecencyList<string>();
            list.Add("a");
            list.Add("b");
            list.Add("c");
            // Adding "a" again moves it to the front without a second copy, giving a c b; Hit then
            // gives c a b.
            list.Add("a");
            list.Hit("c");
            Assert.Equal("c", list.First);
            Assert.Equal("b", list.Last);
            Assert.Equal("a", list.GetNext("c"));
            Assert.Equal("c", list.GetNext("b"));
            Assert.Equal("b", list.GetPrevious("c"));
            // An item that is not in the list is treated as sitting before First for GetNext and
            // after Last for GetPrevious.
            Assert.Equal("c", list.GetNext("x"));
            Assert.Equal("b", list.GetPrevious("x"));
            list.Remove("b");
            // After removing b the list is c a, so the next after a wraps round to c.
            Assert.Equal("c", list.GetNext("a"));
        }

        /// <summary>Thumbnail: a new picture of its window is shown even at the same size; in groups mode the control holds the title line above the image, and paints before it has an image.</summary>
        [Fact]
        public void ThumbnailFollowsWindowPictureAndTitleLine()
        {
            Thumbnail thumb = Desktop.ThumbnailOf(Desktop.First);
            Window window = thumb.Window;
            using (TestWindow eyes = Desktop.Open(Desktop.Eyes))
            {
                Desktop.WaitFor(() => Desktop.ThumbnailOf(eyes) != null, "thumbnail");
                Desktop.Focus(Desktop.First);
                window.CaptureImage();
                Bitmap before = window.Image;
                thumb.Width = before.Width + 2;
                thumb.Height = before.Height + 2;
                thumb.RefreshImage();
                Desktop.Focus(eyes);
                // Focus moves to another window, and the pump gives the first window time to
                // repaint, so its captured picture changes while its size stays the same.
                Desktop.Pump(() => false, 300);
                window.CaptureImage();
                // This guards the next assert, which would pass trivially if the picture had not
                // changed.
                Assert.False(SamePixels(before, window.Image), "the window's picture changed");
                using (Bitmap expected = Util.ResizeImage(window.Image, before.Size, InterpolationMode.HighQualityBicubic, false))
                {
                    Assert.True(SamePixels(expected, thumb.Image), "the thumbnail shows the new picture");
                }

                Settings.DisplayMode = DisplayMode.Groups;
                thumb.RefreshImage();
                // In groups mode the title line is counted in the control's height, above the
                // image.
                Assert.Equal(thumb.Image.Height + thumb.GetTextHeight(), thumb.BaseRectangle.Height);
                using (Thumbnail fresh = new Thumbnail(Desktop.ThumbnailOf(eyes).Window, thumb.Zone))
                using (Bitmap canvas = new Bitmap(10, 10))
                using (Graphics g = Graphics.FromImage(canvas))
                {
                    // OnPaint is protected, so it is called through reflection; the test passes as
                    // long as painting a thumbnail that has no image yet does not throw.
                    typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(fresh, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 10, 10)) });
                }
            }
        }

        private static bool SamePixels(Bitmap a, Bitmap b)
        {
            // Pixels are compared as exact ARGB values, so images of different sizes are never
            // equal.
            if (a.Size != b.Size)
            {
                return false;
            }
            for (int x = 0; x < a.Width; x++)
            {
                for (int y = 0; y < a.Height; y++)
                {
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>ResizeImage keeps the aspect ratio inside the box unless told to stretch.</summary>
        [Theory]
        [InlineData(400, 300, 200, 200, false, 200, 150)]
        [InlineData(100, 400, 200, 200, false, 50, 200)]
        [InlineData(50, 50, 200, 100, false, 100, 100)]
        [InlineData(400, 300, 200, 200, true, 200, 200)]
        public void ResizeImageKeepsAspect(int width, int height, int boxWidth, int boxHeight, bool stretch, int expectedWidth, int expectedHeight)
        {
            using (Bitmap image = new Bitmap(width, height))
            using (Bitmap resized = Util.ResizeImage(image, new Size(boxWidth, boxHeight), InterpolationMode.High, stretch))
            {
                Assert.Equal(new Size(expectedWidth, expectedHeight), resized.Size);
            }
        }
    }
}
