/*
 * Keeps the program's settings as named values in one static dictionary and persists them,
 * together with several plain-text lists, under a TaskSwitcher folder in local application data.
 * Init fills the dictionary with defaults. Load first creates any missing folder or file, then
 * calls Init, then overwrites the defaults from the settings file, using either the "##"-headed
 * key-value format or an older format with one value per line in a fixed order. SaveSettings
 * writes every dictionary entry back as a "type name value" line, and ParseSetting reverses that
 * per line. The typed static properties just cast the stored objects, so Init or Load must run
 * before any of them is read. Each file has its own lock object, so readers and writers of the
 * same file in this process take turns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace WindowSwitcher
{
	/// <summary>
	/// Every member is static, so all callers share one set of values and one set of file paths.
	/// </summary>
	public class Settings
	{

		// Properties
		private static string m_SettingsDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\TaskSwitcher\\";
		/// <summary>
		/// Static initializers run in textual order, so the directory string already exists when
		/// these paths are built; only this one is ever reassigned (by UseTestSettingsFile).
		/// </summary>
		private static string m_SettingsFile = m_SettingsDirectory + "settings.txt";
		/// <summary>
		/// Each lock serializes access to its own file between threads of this process only; it
		/// does nothing about other processes touching the same file.
		/// </summary>
		private static object settingsFileLock = new object();
		private static string m_AppsFile = m_SettingsDirectory + "apps.txt";
		private static object appsFileLock = new object();
		private static string m_LogFile = m_SettingsDirectory + "log.txt";
		private static object logFileLock = new object();
		private static string m_ExcludeList = m_SettingsDirectory + "exclude.txt";
		private static object excludeFileLock = new object();
		private static string m_IncludeList = m_SettingsDirectory + "include.txt";
		private static object includeFileLock = new object();
		/// <summary>
		/// Null until Init runs, and Init replaces it with a new empty dictionary. Its keys are
		/// what the settings file stores, and some differ from the property names, for example
		/// "BgColor" and "IconDisplay".
		/// </summary>
		private static Dictionary<string, object> m_properties;

		/// <summary>
		/// Convenient method to set a property by name.
		/// </summary>
		private static void SetProperty(string name, object value)
		{
			// The indexer adds or replaces without any type check, so the property getters' casts
			// are what enforce each key's type.
			m_properties[name] = value;
		}

		/// <summary>
		/// Convenient method to get a property by name.
		/// </summary>
		private static object GetProperty(string name)
		{
			// Throws KeyNotFoundException for a key never set; it throws NullReferenceException if
			// Init has not run yet.
			return m_properties[name];
		}

		/// <summary>
		/// Used when saving settings. Detects the type of a setting
		/// and redirects it to an appropriate saving method.
		/// </summary>
		/// <param name="setting">The setting to save</param>
		/// <param name="sw">StreamWriter for the settings file</param>
		private static void SaveSetting(KeyValuePair<string, object> setting, StreamWriter sw)
		{
			// First we get the underlying type, to let the program know how
			// to store this value, and how to parse it in the ReadSetting method.
			string type = setting.Value.GetType().Name;
			// The key is written as one space-delimited field, so ParseSetting can only read it
			// back if the key contains no spaces.
			string name = setting.Key;
			// Stays null for an unsupported type, and then the setting is skipped rather than
			// written.
			string data = null;
			// The implicitly typed properties can be saved immediately:
			if (setting.Value is bool)
			{
				// A boxed enum does not match "is int", so enum values fall through to the IsEnum
				// branch; CustomBinding is stored as an int and therefore saved as Int32.
				data = SaveBool((bool)setting.Value);
			}
			else if (setting.Value is int)
			{
				data = SaveInt32((int)setting.Value);
			}
			else if (setting.Value is double)
			{
				data = SaveDouble((double)setting.Value);
			}
			else if (setting.Value is DateTime)
			{
				data = SaveDateTime((DateTime)setting.Value);
			}
			else if (setting.Value is Font)
			{
				data = SaveFont((Font)setting.Value);
			}
			else if (setting.Value is Color)
			{
				data = SaveColor((Color)setting.Value);
			}
			// The enumerable types can be saved as strings:
			else if (setting.Value.GetType().IsEnum)
			{
				// We save the type as the enum type, this will be handled when reading
				type = "Enum " + type;
				// Writes the member name, for example "FullScreen", producing a line such as "Enum
				// DisplayMode DisplayMode FullScreen" that ReadEnum parses back by name.
				data = setting.Value.ToString();
			}
			// Default fallback if type not found
			else
			{
				// Only logs; the loop in SaveSettings goes on with the next setting.
				Log.LogException(new Exception("Tried to save unknown setting type " + type + "."));
			}

			// Example: AppFreqInit = 10 becomes the line "Int32 AppFreqInit 10", whose first field
			// matches a case in ParseSetting.
			if (data != null)
			{
				// After the value has been converted to text, we insert the type (and maybe enum
				// class) at the beginning of the line, and put the key and value in the middle.
				sw.WriteLine(type + " " + name + " " + data);
			}
		}

		// These methods are used to convert different types into string that 
		// are then later written to the settings file:

		private static string SaveColor(Color color)
		{
			// Stores the signed 32-bit ARGB value, so Color.White is written as -1 and ReadColor
			// restores it with Color.FromArgb.
			return color.ToArgb().ToString(CultureInfo.InvariantCulture.NumberFormat);
		}

		private static string SaveFont(Font font)
		{
			// Example: the default Font becomes "Trebuchet MS|11|1", where 1 is FontStyle.Bold;
			// ReadFont splits on '|', so a family name containing '|' would not read back
			// correctly.
			return font.FontFamily.Name + "|" +
				font.SizeInPoints.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" +
				((int)font.Style).ToString(CultureInfo.InvariantCulture.NumberFormat);
		}

		private static string SaveDouble(double p)
		{
			// The invariant culture always uses '.' as the decimal point, so ReadDouble parses the
			// same text regardless of the user's locale.
			return p.ToString(CultureInfo.InvariantCulture.NumberFormat);
		}

		private static string SaveDateTime(DateTime p)
		{
			// Keeps only the date; any time of day is lost, and ReadDateTime expects exactly this
			// pattern.
			return p.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture.DateTimeFormat);
		}

		private static string SaveInt32(int p)
		{
			return p.ToString(CultureInfo.InvariantCulture.NumberFormat);
		}

		private static string SaveBool(bool p)
		{
			// ReadBool treats only "1" as true, so any other text reads back as false.
			return p ? "1" : "0";
		}

		// These standalone settings have public accessors

		public static string SettingsFile
		{
			// These paths are fixed by the static initializers, except SettingsFile, which
			// UseTestSettingsFile can redirect.
			get { return m_SettingsFile; }
		}

		public static string AppsFile
		{
			get { return m_AppsFile; }
		}

		public static string LogFile
		{
			get { return m_LogFile; }
		}

		public static string ExcludeList
		{
			get { return m_ExcludeList; }
		}

		public static string IncludeList
		{
			get { return m_IncludeList; }
		}

		public static int AppFreqInit
		{
			get
			{
				// The cast requires the stored value to be an int; a value of another type read
				// from the file would throw InvalidCastException here.
				return (int)GetProperty("AppFreqInit");
			}
			set
			{
				// Non-positive values are ignored, keeping the previous value; for example,
				// setting 0 after Init leaves 10.
				if (value > 0)
				{
					SetProperty("AppFreqInit", value);
				}
			}
		}

		public static int AppFreqIncrement
		{
			get
			{
				return (int)GetProperty("AppFreqIncrement");
			}
			set
			{
				// Unlike the other frequency setters this accepts zero, so increments may be
				// switched off but not made negative.
				if (value >= 0)
				{
					SetProperty("AppFreqIncrement", value);
				}
			}
		}

		public static int AppFreqMax
		{
			get
			{
				return (int)GetProperty("AppFreqMax");
			}
			set
			{
				// A value of 0 or less is silently dropped, as with AppFreqInit.
				if (value > 0)
				{
					SetProperty("AppFreqMax", value);
				}
			}
		}

		public static int WindowFreqInit
		{
			get
			{
				return (int)GetProperty("WindowFreqInit");
			}
			set
			{
				// Same guard as AppFreqInit: only positive values are stored.
				if (value > 0)
				{
					SetProperty("WindowFreqInit", value);
				}
			}
		}

		public static int InnerThumbnailMargin
		{
			get
			{
				return (int)GetProperty("InnerThumbnailMargin");
			}
			set
			{
				SetProperty("InnerThumbnailMargin", value);
			}
		}

		public static int TopThumbnailMargin
		{
			get
			{
				return (int)GetProperty("TopThumbnailMargin");
			}
			set
			{
				SetProperty("TopThumbnailMargin", value);
			}
		}

		public static Font Font
		{
			get
			{
				return (Font)GetProperty("Font");
			}
			set
			{
				SetProperty("Font", value);
			}
		}

		public static Font ThumbnailFont
		{
			get
			{
				return (Font)GetProperty("ThumbnailFont");
			}
			set
			{
				SetProperty("ThumbnailFont", value);
			}
		}

		public static Color BackgroundColor
		{
			get
			{
				// The file key is "BgColor", so renaming the key string would leave lines from
				// existing files stored under the old key, where this property no longer finds
				// them.
				return (Color)GetProperty("BgColor");
			}
			set
			{
				SetProperty("BgColor", value);
			}
		}

		public static Color FontColor
		{
			get
			{
				return (Color)GetProperty("FontColor");
			}
			set
			{
				SetProperty("FontColor", value);
			}
		}

		public static Color LineColor
		{
			get
			{
				return (Color)GetProperty("LineColor");
			}
			set
			{
				SetProperty("LineColor", value);
			}
		}

		public static IconDisplayFormat IconDisplayFormat
		{
			get
			{
				// Stored under "IconDisplay", not the property name, which is the key that appears
				// in saved files.
				return (IconDisplayFormat)GetProperty("IconDisplay");
			}
			set
			{
				SetProperty("IconDisplay", value);
			}
		}

		public static double IconOpacity
		{
			get
			{
				return (double)GetProperty("IconOpacity");
			}
			set
			{
				SetProperty("IconOpacity", value);
			}
		}

		public static InternalArrangement InternalArrangement
		{
			get
			{
				return (InternalArrangement)GetProperty("InternalArrangement");
			}
			set
			{
				SetProperty("InternalArrangement", value);
			}
		}

		public static bool ZoneMorphEnabled
		{
			get
			{
				return (bool)GetProperty("ZoneMorphEnabled");
			}
			set
			{
				SetProperty("ZoneMorphEnabled", value);
			}
		}

		public static int FadeInDelay
		{
			get
			{
				return (int)GetProperty("FadeInDelay");
			}
			set
			{
				SetProperty("FadeInDelay", value);
			}
		}

		public static int FadeOutDelay
		{
			get
			{
				return (int)GetProperty("FadeOutDelay");
			}
			set
			{
				SetProperty("FadeOutDelay", value);
			}
		}

		public static double FormOpacity
		{
			get
			{
				return (double)GetProperty("FormOpacity");
			}
			set
			{
				// Caps the value at 0.99 with no lower bound, so the default 1.0 is stored as
				// 0.99; ParseSetting writes the dictionary directly and skips this cap.
				SetProperty("FormOpacity", Math.Min(value, 0.99));
			}
		}


		public static DisplayMode DisplayMode
		{
			get
			{
				return (DisplayMode)GetProperty("DisplayMode");
			}
			set
			{
				SetProperty("DisplayMode", value);
			}
		}

		public static ZoomType ZoomType
		{
			get
			{
				return (ZoomType)GetProperty("ZoomType");
			}
			set
			{
				SetProperty("ZoomType", value);
			}
		}

		public static ZoneArrangement ZoneArrangement
		{
			get
			{
				return (ZoneArrangement)GetProperty("ZoneArrangement");
			}
			set
			{
				SetProperty("ZoneArrangement", value);
			}
		}

		public static ZoneClickAction ZoneClickAction
		{
			get
			{
				return (ZoneClickAction)GetProperty("ZoneClickAction");
			}
			set
			{
				SetProperty("ZoneClickAction", value);
			}
		}

		public static bool RunAppOnZoneClick
		{
			get
			{
				return (bool)GetProperty("RunAppOnZoneClick");
			}
			set
			{
				SetProperty("RunAppOnZoneClick", value);
			}
		}

		public static bool HideOnRightClick
		{
			get
			{
				return (bool)GetProperty("HideOnRightClick");
			}
			set
			{
				SetProperty("HideOnRightClick", value);
			}
		}

		public static int CursorModeWidth
		{
			get
			{
				return (int)GetProperty("CursorModeWidth");
			}
			set
			{
				SetProperty("CursorModeWidth", value);
			}
		}

		public static int CursorModeHeight
		{
			get
			{
				return (int)GetProperty("CursorModeHeight");
			}
			set
			{
				SetProperty("CursorModeHeight", value);
			}
		}

		public static bool ExternIncFreq
		{
			get
			{
				return (bool)GetProperty("ExternIncFreq");
			}
			set
			{
				SetProperty("ExternIncFreq", value);
			}
		}

		public static AppRegisterMode AppRegisterMode
		{
			get
			{
				return (AppRegisterMode)GetProperty("AppRegisterMode");
			}
			set
			{
				SetProperty("AppRegisterMode", value);
			}
		}

		public static int MajorZones
		{
			get
			{
				return (int)GetProperty("MajorZones");
			}
			set
			{
				SetProperty("MajorZones", value);
			}
		}


		public static WindowHighlightMode WindowHighlightMode
		{
			get
			{
				return (WindowHighlightMode)GetProperty("WindowHighlightMode");
			}
			set
			{
				SetProperty("WindowHighlightMode", value);
			}
		}

		public static bool MiddleClickEnabled
		{
			get
			{
				return (bool)GetProperty("MiddleClickEnabled");
			}
			set
			{
				SetProperty("MiddleClickEnabled", value);
			}
		}

		public static bool SmootherFadingEnabled
		{
			get
			{
				return (bool)GetProperty("SmootherFadingEnabled");
			}
			set
			{
				SetProperty("SmootherFadingEnabled", value);
			}
		}

		public static Color HighlightColor
		{
			get
			{
				return (Color)GetProperty("HighlightColor");
			}
			set
			{
				SetProperty("HighlightColor", value);
			}
		}

		public static bool HighQualityThumbnails
		{
			get
			{
				return (bool)GetProperty("HighQualityThumbnails");
			}
			set
			{
				SetProperty("HighQualityThumbnails", value);
			}
		}

		public static int MorphFrequency
		{
			get
			{
				return (int)GetProperty("MorphFrequency");
			}
			set
			{
				SetProperty("MorphFrequency", value);
			}
		}

		public static bool DesktopZone
		{
			get
			{
				return (bool)GetProperty("DesktopZone");
			}
			set
			{
				SetProperty("DesktopZone", value);
			}
		}

		public static int AppDecrement
		{
			get
			{
				return (int)GetProperty("AppDecrement");
			}
			set
			{
				SetProperty("AppDecrement", value);
			}
		}

		public static int AppDecrementFrequency
		{
			get
			{
				return (int)GetProperty("AppDecrementFrequency");
			}
			set
			{
				SetProperty("AppDecrementFrequency", value);
			}
		}

		public static bool AltTabEnabled
		{
			get
			{
				return (bool)GetProperty("AltTabEnabled");
			}
			set
			{
				SetProperty("AltTabEnabled", value);
			}
		}

		public static bool LeftRightClickEnabled
		{
			get
			{
				return (bool)GetProperty("LeftRightClickEnabled");
			}
			set
			{
				SetProperty("LeftRightClickEnabled", value);
			}
		}

		public static bool CustomBindingEnabled
		{
			get
			{
				return (bool)GetProperty("CustomBindingEnabled");
			}
			set
			{
				SetProperty("CustomBindingEnabled", value);
			}
		}

		public static Keys CustomBinding
		{
			get
			{
				// The value is kept as a plain int and turned back into Keys here, because the
				// setter below stores only the numeric value.
				return (Keys)(Enum.ToObject(typeof(Keys), (int)GetProperty("CustomBinding")));
			}
			set
			{
				// Storing the int lets SaveSetting write it as Int32; ReadEnum only resolves types
				// prefixed with "WindowSwitcher.", which would not find Keys.
				SetProperty("CustomBinding", (int)value);
			}
		}

		public static bool CentreStretchedIcon
		{
			get
			{
				return (bool)GetProperty("CentreStretchedIcon");
			}
			set
			{
				SetProperty("CentreStretchedIcon", value);
			}
		}

		public static bool UploadBubble
		{
			get
			{
				return (bool)GetProperty("UploadBubble");
			}
			set
			{
				SetProperty("UploadBubble", value);
			}
		}

		public static bool LogWindowTitles
		{
			get
			{
				return (bool)GetProperty("LogWindowTitles");
			}
			set
			{
				SetProperty("LogWindowTitles", value);
			}
		}
		
		public static int ZoneDisappearanceRate
		{
			get
			{
				return (int)GetProperty("ZoneDisappearanceRate");
			}
			set
			{
				SetProperty("ZoneDisappearanceRate", value);
			}
		}

		public static bool DisplayWindowTitles
		{
			get
			{
				return (bool)GetProperty("DisplayWindowTitles");
			}
			set
			{
				SetProperty("DisplayWindowTitles", value);
			}
		}

		public static bool ShowEmptyZones
		{
			get
			{
				return (bool)GetProperty("ShowEmptyZones");
			}
			set
			{
				SetProperty("ShowEmptyZones", value);
			}
		}

		public static bool VolatileThumbnailLayout
		{
			get
			{
				// Returns false only for Alphabetical and CreationTime; Frecency, Frequency,
				// Recency and any undefined value return true.
				switch (InternalArrangement)
				{
					case WindowSwitcher.InternalArrangement.Alphabetical: return false;
					case WindowSwitcher.InternalArrangement.CreationTime: return false;
					case WindowSwitcher.InternalArrangement.Frecency: return true;
					case WindowSwitcher.InternalArrangement.Frequency: return true;
					case WindowSwitcher.InternalArrangement.Recency: return true;
					default: return true;
				}
			}
		}

		/// <summary>
		/// Returns the current strategy for laying out the thumbnails inside the main
		/// zone. (Currently the only implemented and available strategy is Tiled.)
		/// </summary>
		public static Layout.ThumbnailLayoutStrategy GetThumbnailLayoutStrategy()
		{
			// Each call builds a new Tiled strategy, whatever the settings say.
			return new Layout.ThumbnailLayoutStrategyTiled();
		}

		/// <summary>
		/// Returns the current strategy for laying out the main zones on
		/// the screen.
		/// </summary>
		public static Layout.ZoneLayoutStrategy GetZoneLayoutStrategy()
		{
			// Each call returns a new strategy object. Grid is given a Spiral strategy to wrap,
			// and any value not listed falls back to that same Grid-over-Spiral pair.
			switch (Settings.ZoneArrangement)
			{
				case ZoneArrangement.Grid:
					return new Layout.ZoneLayoutStrategyGrid(new Layout.ZoneLayoutStrategySpiral());
				case ZoneArrangement.Spiral:
					return new Layout.ZoneLayoutStrategySpiral();
				case ZoneArrangement.Squarified:
					return new Layout.ZoneLayoutStrategySquarified();
				default:
					return new Layout.ZoneLayoutStrategyGrid(new Layout.ZoneLayoutStrategySpiral());
			}
		}



		/// <summary>
		/// Initialises all the settings to their default values.
		/// </summary>
		public static void Init()
		{
			// Replacing the dictionary discards every current value, so calling Init after Load
			// resets all settings to the defaults below.
			m_properties = new Dictionary<string, object>();

			Log.LogLoading("Initialise Default Settings");
			// These assignments go through the property setters, so the guarded ones (AppFreqInit,
			// AppFreqMax, WindowFreqInit) only take effect because each default passes its check.
			AppFreqInit = 10; // Default: 10
			AppFreqIncrement = 1; // Default: 1
			AppFreqMax = 90;

			WindowFreqInit = 5;

			InnerThumbnailMargin = 5; // Default: 5
			TopThumbnailMargin = 25; // Default: 25 (Another of these things that depends on theme)
			Font = new Font("Trebuchet MS", 11, FontStyle.Bold);
			ThumbnailFont = new Font("Trebuchet MS", 10, FontStyle.Regular);
			BackgroundColor = Color.FromArgb(unchecked((int)0xFF272727));
			FontColor = Color.White;
			LineColor = Color.FromArgb(unchecked((int)0xFF494949));
			IconDisplayFormat = IconDisplayFormat.TopLeftMedium;
			IconOpacity = 0.2;
			InternalArrangement = InternalArrangement.CreationTime;
			ZoneMorphEnabled = true;
			FadeInDelay = 100; // Default = 100
			FadeOutDelay = 100; // Default = 100
			// The FormOpacity setter caps this at 0.99, so the stored default is 0.99, not 1.0.
			FormOpacity = 1.0; // Default = 1.0
			DisplayMode = DisplayMode.FullScreen;
			ZoomType = ZoomType.Caption;
			ZoneArrangement = ZoneArrangement.Spiral;
			ZoneClickAction = ZoneClickAction.OpenWindow;
			RunAppOnZoneClick = true;
			HideOnRightClick = true;
			CursorModeWidth = 320;
			CursorModeHeight = 240;
			ExternIncFreq = true;
			AppRegisterMode = AppRegisterMode.AutoDetect;
			MajorZones = 15;
			WindowHighlightMode = WindowHighlightMode.Pulse;
			MiddleClickEnabled = false;
			SmootherFadingEnabled = true;
			HighlightColor = Color.Red;
			HighQualityThumbnails = true;
			MorphFrequency = 10;
			DesktopZone = false;
			AppDecrement = 1;
			AppDecrementFrequency = 20;
			AltTabEnabled = true;
			CustomBindingEnabled = false;
			// Stored as the int value of Keys.F12 by the CustomBinding setter.
			CustomBinding = Keys.F12;
			LeftRightClickEnabled = false;
			CentreStretchedIcon = true;
			UploadBubble = true;
			LogWindowTitles = true;
			ZoneDisappearanceRate = 7;
			DisplayWindowTitles = true;
			ShowEmptyZones = true;
		}

		/// <summary>
		/// Loads the settings from the settings file.
		/// </summary>
		public static void Load()
		{
			// The directory must exist before the File.Create and File.Copy calls below, which do
			// not create missing folders.
			if (!Directory.Exists(m_SettingsDirectory))
			{
				Directory.CreateDirectory(m_SettingsDirectory);
			}
			lock (settingsFileLock)
			{
				if (!File.Exists(SettingsFile))
				{
					// File.Create returns an open stream; closing it at once releases the handle
					// so the readers below can open the empty file.
					FileStream f = File.Create(SettingsFile);
					f.Close();
				}
			}
			lock (appsFileLock)
			{
				if (!File.Exists(AppsFile))
				{
					FileStream f = File.Create(AppsFile);
					f.Close();
				}
			}

			lock (logFileLock)
			{
				if (!File.Exists(LogFile))
				{
					FileStream f = File.Create(LogFile);
					f.Close();
				}
			}
			lock (includeFileLock)
			{
				if (!File.Exists(IncludeList))
				{
					// This must run after the apps file is created, because the include list is
					// seeded as a copy of it.
					File.Copy(AppsFile, IncludeList, true);
				}
			}
			lock (excludeFileLock)
			{
				if (!File.Exists(ExcludeList))
				{
					FileStream f = File.Create(ExcludeList);
					f.Close();
					// Writes the Windows system folder's rundll32.exe path as the first and only
					// entry of the new exclude list.
					StreamWriter ews = new StreamWriter(ExcludeList);
					ews.WriteLine(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\rundll32.exe");
					ews.Close();
				}
			}



			// Init runs before the file is read, so any setting missing from the file keeps its
			// default, and values found in the file replace it.
			Init();

			List<String> lines = new List<string>();

			lock (settingsFileLock)
			{
				StreamReader f = new StreamReader(SettingsFile);
				String line = f.ReadLine();
				// Reading stops at the end of the file or at the first empty line; any lines after
				// a blank one are ignored.
				while (line != null && line != "")
				{
					lines.Add(line);
					line = f.ReadLine();
				}
				f.Close();
			}
			Log.LogLoading("Begin Loading Settings");
			// A first line starting with "##" is the header SaveSettings writes, so it selects the
			// key-value parser. An empty file also takes this branch and leaves every default in
			// place. Any other first line means the older positional format.
			if (lines.Count == 0 || lines[0].StartsWith("##"))
			{
				foreach (string line in lines)
				{
					ParseSetting(line);
				}
			}
			else
			{
				// =================
				//  OLD SETTINGS
				//  Settings before the "X = Y" conversion.
				// =================

				try
				{
					// In the older format each setting sits at a fixed line index, and it is
					// assigned through its setter, so the setter guards and the opacity cap apply.
					// A malformed number throws FormatException, which this catch does not handle.
					AppFreqInit = Int32.Parse(lines[0], CultureInfo.InvariantCulture.NumberFormat);
					WindowFreqInit = Int32.Parse(lines[1], CultureInfo.InvariantCulture.NumberFormat);
					InnerThumbnailMargin = Int32.Parse(lines[2], CultureInfo.InvariantCulture.NumberFormat);
					IconDisplayFormat = (IconDisplayFormat)Int32.Parse(lines[3], CultureInfo.InvariantCulture.NumberFormat);
					Font = ReadFont(lines[4]);
					FontColor = Color.FromArgb(Int32.Parse(lines[5], CultureInfo.InvariantCulture.NumberFormat));
					BackgroundColor = Color.FromArgb(Int32.Parse(lines[6], CultureInfo.InvariantCulture.NumberFormat));
					InternalArrangement = (InternalArrangement)Int32.Parse(lines[7], CultureInfo.InvariantCulture.NumberFormat);
					IconOpacity = Double.Parse(lines[8], CultureInfo.InvariantCulture.NumberFormat);
					ZoneMorphEnabled = lines[9] == "1";
					AppFreqMax = Int32.Parse(lines[10], CultureInfo.InvariantCulture.NumberFormat);
					TopThumbnailMargin = Int32.Parse(lines[11], CultureInfo.InvariantCulture.NumberFormat); // New
					AppFreqIncrement = Int32.Parse(lines[12], CultureInfo.InvariantCulture.NumberFormat); // New
					FadeInDelay = Int32.Parse(lines[13], CultureInfo.InvariantCulture.NumberFormat); // New
					FadeOutDelay = Int32.Parse(lines[14], CultureInfo.InvariantCulture.NumberFormat); // New
					FormOpacity = Double.Parse(lines[15], CultureInfo.InvariantCulture.NumberFormat); // New
					DisplayMode = (DisplayMode)Int32.Parse(lines[16], CultureInfo.InvariantCulture.NumberFormat); // New
					ZoomType = (ZoomType)Int32.Parse(lines[17], CultureInfo.InvariantCulture.NumberFormat); // New
					ZoneArrangement = (ZoneArrangement)Int32.Parse(lines[18], CultureInfo.InvariantCulture.NumberFormat); // New
					ZoneClickAction = (ZoneClickAction)Int32.Parse(lines[19], CultureInfo.InvariantCulture.NumberFormat); // New
					RunAppOnZoneClick = lines[20] == "1"; // New
					HideOnRightClick = lines[21] == "1"; // New
					CursorModeWidth = Int32.Parse(lines[22], CultureInfo.InvariantCulture.NumberFormat);
					CursorModeHeight = Int32.Parse(lines[23], CultureInfo.InvariantCulture.NumberFormat);
					ExternIncFreq = lines[24] == "1";
					AppRegisterMode = (AppRegisterMode)Int32.Parse(lines[25], CultureInfo.InvariantCulture.NumberFormat);
					MajorZones = Int32.Parse(lines[26], CultureInfo.InvariantCulture.NumberFormat);
					WindowHighlightMode = (WindowHighlightMode)Int32.Parse(lines[27], CultureInfo.InvariantCulture.NumberFormat);
					MiddleClickEnabled = lines[28] == "1";
					LineColor = Color.FromArgb(Int32.Parse(lines[29], CultureInfo.InvariantCulture.NumberFormat));
					HighlightColor = Color.FromArgb(Int32.Parse(lines[30], CultureInfo.InvariantCulture.NumberFormat));
					HighQualityThumbnails = lines[31] == "1";
					MorphFrequency = Int32.Parse(lines[32], CultureInfo.InvariantCulture.NumberFormat);
					DesktopZone = lines[33] == "1";
					AppDecrement = Int32.Parse(lines[34], CultureInfo.InvariantCulture.NumberFormat);
					AppDecrementFrequency = Int32.Parse(lines[35], CultureInfo.InvariantCulture.NumberFormat);
					// Indexes 37, 38 and 40 are skipped, so CentreStretchedIcon comes from line
					// index 39 and UploadBubble from index 41.
					AltTabEnabled = lines[36] == "1";
					// Line 37, 38 are not in the settings file
					CentreStretchedIcon = lines[39] == "1";
					// Line 40 is not in the settings file
					UploadBubble = lines[41] == "1";
				}
				catch (ArgumentOutOfRangeException)
				{
					// The settings file didn't have enough lines to load all settings
				}
			}
			// When the file has too few lines, list indexing throws ArgumentOutOfRangeException
			// and the catch above ends parsing. Example: with 20 lines, indexes 0 to 19 are
			// applied and every later setting keeps its default.
			Log.LogLoading("End Loading Settings");
		}

		/// <summary>
		/// Retrieves the black list from the exclude file, returning as a HashSet
		/// </summary>
		/// <returns>The black list as a HashSet</returns>
		public static HashSet<String> GetBlacklist()
		{
			// HashSet drops duplicate lines and compares them with case sensitivity;
			// SaveExcludedApps writes entries in lower case.
			HashSet<String> excluded = new HashSet<String>();
			StreamReader excludeFile;
			String line;
			lock (excludeFileLock)
			{
				excludeFile = new StreamReader(ExcludeList);
				line = excludeFile.ReadLine();
				// As in Load, an empty line ends the list, so entries after it are not returned.
				while (line != null && line != "")
				{
					excluded.Add(line);
					line = excludeFile.ReadLine();
				}
				excludeFile.Close();
			}
			return excluded;
		}

		/// <summary>
		/// Retrieves the white list from the include file, returning as a HashSet
		/// </summary>
		/// <returns>The white list as a HashSet</returns>
		public static HashSet<String> GetWhitelist()
		{
			HashSet<String> included = new HashSet<String>();
			StreamReader includeFile;
			String line;
			lock (includeFileLock)
			{
				// Only the first line is inspected to decide the format; a '|' in it selects the
				// older per-app format for the whole file.
				includeFile = new StreamReader(IncludeList);
				line = includeFile.ReadLine();
				// Need to convert to new system:
				if (line != null && line.Contains("|"))
				{
					// The reader is closed before GetIncludedAppsOld opens its own reader on the
					// same file.
					includeFile.Close();
					// We're using the old format
					List<App> apps = GetIncludedAppsOld();
					foreach (App app in apps)
					{
						// The conversion happens only in memory; the file keeps the old format
						// until SaveIncludedApps rewrites it.
						included.Add(app.Path);
					}
				}
				else
				{
					while (line != null && line != "")
					{
						included.Add(line);
						line = includeFile.ReadLine();
					}
					includeFile.Close();
				}
			}
			return included;
		}

		// Used in Window Switcher 1.0.4 build
		private static List<App> GetIncludedAppsOld()
		{
			// This method takes no lock itself; GetWhitelist calls it while already holding
			// includeFileLock.
			List<App> includedApps = new List<App>();
			StreamReader includeFile = new StreamReader(IncludeList);
			String line = includeFile.ReadLine();
			while (line != null && line != "")
			{
				// Each line is handed to the App constructor, and only entries whose Exists is
				// true are kept.
				App newApp = new App(line);
				if (newApp.Exists)
				{
					includedApps.Add(newApp);
				}
				line = includeFile.ReadLine();
			}
			includeFile.Close();
			return includedApps;
		}

		public static List<App> GetApps()
		{
			List<App> appsList = new List<App>();
			// Used as a set of paths already added, so the first line for a given path wins and
			// later duplicates are dropped (case-sensitive).
			Dictionary<string, bool> dic = new Dictionary<string, bool>();
			StreamReader appsFile;
			String line;
			App newApp;
			lock (appsFileLock)
			{
				// The same empty-line stop applies, so apps listed after a blank line are not
				// loaded.
				appsFile = new StreamReader(AppsFile);
				line = appsFile.ReadLine();
				while (line != null && line != "")
				{
					newApp = new App(line);
					if (newApp.Exists && !dic.ContainsKey(newApp.Path))
					{
						appsList.Add(newApp);
						dic.Add(newApp.Path, true);
					}
					line = appsFile.ReadLine();
				}
				appsFile.Close();
			}
			return appsList;
		}

		/// <summary>
		/// Writes a collection of apps to a file, replacing its previous contents.
		/// </summary> 
		/// <param name="apps">ArrayList of apps to save to the app file</param>
		public static void SaveApps(ArrayList apps)
		{
			StreamWriter appsFile;
			lock (appsFileLock)
			{
				// The false argument truncates the file, so its old contents are replaced, not
				// appended to.
				appsFile = new StreamWriter(AppsFile, false);
				foreach (App app in apps)
				{
					// WriteLine(object) writes app.ToString(), and GetApps later passes each such
					// line to the App constructor, so those two must agree on the line format.
					appsFile.WriteLine(app);
				}
				appsFile.Close();
			}
		}

		/// <summary>
		/// Replaces the included apps file with the given set of app paths.
		/// </summary>
		public static void SaveIncludedApps(HashSet<string> apps)
		{
			StreamWriter includedAppsFile;
			lock (includeFileLock)
			{
				includedAppsFile = new StreamWriter(IncludeList, false);
				foreach (String path in apps)
				{
					// Paths are lowercased on save, so reading the list back yields lower-case
					// entries even though HashSet lookups are case-sensitive.
					includedAppsFile.WriteLine(path.ToLower());
				}
				includedAppsFile.Close();
			}
		}

		/// <summary>
		/// Replaces the excluded apps file with the given set of app paths.
		/// </summary>
		public static void SaveExcludedApps(HashSet<string> apps)
		{
			StreamWriter excludedAppsFile;
			lock (excludeFileLock)
			{
				excludedAppsFile = new StreamWriter(ExcludeList, false);
				foreach (String path in apps)
				{
					excludedAppsFile.WriteLine(path.ToLower());
				}
				excludedAppsFile.Close();
			}
		}

		/// <summary>
		/// Saves all settings to the settings file.
		/// </summary> 
		public static void SaveSettings()
		{
			Log.LogSaving("Saving Settings");
			StreamWriter settingsFile;
			lock (settingsFileLock)
			{
				// Opening the writer truncates the file, so if an exception interrupts the loop
				// below, only the lines written so far remain.
				settingsFile = new StreamWriter(SettingsFile, false);
				// The "##" prefix is what Load checks to choose the key-value parser, and
				// ParseSetting skips this line; the timestamp uses the current culture and is
				// never parsed.
				settingsFile.WriteLine("## SCOTZ {0} Settings Last Saved {1} ##", Application.ProductVersion, DateTime.Now);

				try
				{
					// This will save all the properties set in the Init() method
					// using a key-value type standard. The reading methods are designed
					// to be backwards compabible, but the reverse is not true.
					foreach (KeyValuePair<string, object> setting in m_properties)
					{
						// Lines come out in the dictionary's enumeration order; since each line
						// carries its key, the reader does not depend on that order.
						SaveSetting(setting, settingsFile);
					}
				}
				catch (Exception e)
				{
					Log.LogException(e);
				}
				finally
				{
					// The finally block closes the file even after a logged failure, so the handle
					// is never left open.
					settingsFile.Close();
				}
			}
		}

		/// <summary>
		/// When testing settings, we want to read from some test settings file. This makes that 
		/// happen.
		/// </summary>
		public static void UseTestSettingsFile()
		{
			// Only the settings file moves; the apps, log, include and exclude paths stay the
			// same. Call this before Load or SaveSettings for it to take effect.
			m_SettingsFile = m_SettingsDirectory + "settings_test.txt";
		}

		/// <summary>
		/// Takes one line from the settings file, and figures out
		/// how to parse it in order to adjust his setting.
		/// </summary>
		/// <param name="line">A single line from the settings file</param>
		private static void ParseSetting(string line)
		{
			// Skips the header line, so a file saved by SaveSettings can be parsed line by line
			// unchanged.
			if (line.StartsWith("##"))
				return;

			// Example: "Int32 AppFreqInit 10" gives s = 5 and e = 17, so type is "Int32", name is
			// Substring(6, 11) = "AppFreqInit", and value is Substring(18) = "10".
			int s = line.IndexOf(" ");
			int e = line.IndexOf(" ", s + 1);
			// A line with fewer than two spaces is dropped silently, keeping that setting's
			// default.
			if (s < 0 || e < 0)
				return;
			bool isEnum = false;

			string type = line.Substring(0, s);
			if (type == "Enum")
			{
				// Example: "Enum DisplayMode DisplayMode FullScreen" gives s = 4 and e = 16, so
				// type is "DisplayMode"; s and e then move on to 16 and 28, so name is
				// "DisplayMode" and value is "FullScreen".
				type = line.Substring(s + 1, (e - s) - 1);
				isEnum = true;
				s = line.IndexOf(" ", s + 1);
				e = line.IndexOf(" ", s + 1);
				if (s < 0 || e < 0)
					return;
			}
			string name = line.Substring(s + 1, (e - s) - 1);

			// The value is everything after the third space, so it may itself contain spaces, as a
			// font name such as "Trebuchet MS" does.
			string value = line.Substring(e + 1);

			object obj = null;
			switch (type)
			{
				case "Boolean":
					obj = ReadBool(value);
					break;
				case "Int32":
					// A malformed number throws FormatException; nothing in Load catches it, so
					// loading stops at that line.
					obj = ReadInt32(value);
					break;
				case "Double":
					obj = ReadDouble(value);
					break;
				case "Font":
					obj = ReadFont(value);
					break;
				case "DateTime":
					obj = ReadDateTime(value);
					break;
				case "Color":
					obj = ReadColor(value);
					break;
				default:
					if (isEnum)
						obj = ReadEnum(type, value);
					else
						Log.LogException(new Exception("Tried to read unknown setting type " + type + "."));
					break;
			}

			// If the typecast succeeded and obj is no longer null
			if (obj != null)
			{
				// Writes the dictionary directly, bypassing the setters' guards and caps. A key
				// that Init never set is added and later saved back, and the type named in the
				// file decides the stored type, which the matching getter then casts.
				m_properties[name] = obj;
			}
		}

		private static object ReadEnum(string type, string value)
		{
			// The type is resolved only as "WindowSwitcher." plus the name; if Type.GetType finds
			// nothing it returns null, and Enum.Parse throws. Name matching is case-sensitive.
			return Enum.Parse(Type.GetType("WindowSwitcher." + type), value);
		}

		private static Color ReadColor(string value)
		{
			return Color.FromArgb(Int32.Parse(value, CultureInfo.InvariantCulture.NumberFormat));
		}

		private static bool ReadBool(string value)
		{
			return value == "1";
		}

		private static int ReadInt32(string value)
		{
			return Int32.Parse(value, CultureInfo.InvariantCulture.NumberFormat);
		}

		private static DateTime ReadDateTime(string value)
		{
			// Uses the same exact "yyyy-MM-dd" pattern as SaveDateTime, and any other text throws
			// FormatException.
			return DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture.DateTimeFormat);
		}

		private static double ReadDouble(string value)
		{
			return Double.Parse(value, CultureInfo.InvariantCulture.NumberFormat);
		}

		private static Font ReadFont(string data)
		{
			// Expects exactly family|size|style; fewer than three parts makes the split indexing
			// below throw IndexOutOfRangeException. The older positional format uses this same
			// layout.
			string[] split = data.Split('|');
			return new Font(split[0],
				Single.Parse(split[1], CultureInfo.InvariantCulture.NumberFormat),
				(FontStyle)Int32.Parse(split[2], CultureInfo.InvariantCulture.NumberFormat));
		}

	}
}
