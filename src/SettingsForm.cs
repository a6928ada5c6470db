/*
 * Runs the settings dialog: on Load it copies every value from the static Settings store into the
 * controls, and on FormClosing it writes them all back and calls Settings.SaveSettings. Style
 * edits are mirrored live into previewZone, which also serves as the holding place for most style
 * values read back on close. App-list actions on the Recognised Apps tab act on
 * TaskMonitor.Instance at once rather than waiting for close. Reordering or importing apps sets
 * reinitTaskMonitor, and FormClosing then reinitialises the monitor. Each LoadX/SaveX pair maps
 * one Settings enum to a group of radio buttons, and the two halves of each pair must be kept in
 * step.
 */
namespace WindowSwitcher {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;
	using System.Text;
	using System.Diagnostics;
    using System.Globalization;

	/// <summary>
	/// Because every setting is saved in FormClosing, closing by the Done button, the title bar or
	/// Enter (bDone is the AcceptButton) all save. No path cancels the edits.
	/// </summary>
	public class SettingsForm : Form {
        //if this becomes true make sure to reinitialize apps
        bool reinitTaskMonitor;

        private System.ComponentModel.IContainer components;
        private Button bDone;
        private TabControl tabControl1;
        private TabPage tabZoneStyle;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private Label lFontStyle;
        private Label lFontSize;
        private Label lFontFace;
        private Label label9;
        private Label label8;
        private Label label7;
        private FontDialog fontDialog;
        private Button bChangeFont;
        /// <summary>
        /// Holds the pending style values between Load and close. FormClosing reads the font
        /// colour, line colour, back colour, icon format, background-icon flag and icon opacity
        /// from here, not from the colour dialogs.
        /// </summary>
        private PreviewZone previewZone;
        private RadioButton rbTopLeftMedium;
        private RadioButton rbTopLeftSmall;
        private GroupBox groupBox5;
        private Button bBackgroundColor;
        private Button bFontColor;
        private Label label11;
        private Label label10;
        private ColorDialog fontColorDialog;
        private ColorDialog bgColorDialog;
        private ComboBox comboIconOpacity;
        private Label lOpacity;
        private Button bDefaults;
        private TabPage tabApps;
        private ListView lvApps;
        private ColumnHeader colName;
        private ColumnHeader colFreq;
        private Button bRemoveSelected;
        private Button bReset;
        private Button bRename;
        private TabPage tabGeneral;
        private GroupBox groupBox6;
        private Label label16;
        private GroupBox groupBox7;
        private RadioButton rbCursor;
        private RadioButton rbFullScreen;
        private CheckBox cbRunApp;
        private RadioButton rbZCSwitch;
        private RadioButton rbZCHide;
        private RadioButton rbZCNone;
        private GroupBox groupBox8;
        private CheckBox cbHideOnRightClick;
        private Button bSetFrequency;
        private CheckBox cbThumbnailZoom;
        private ToolTip toolTips;
        private RadioButton rbHighlightRectangle;
        private RadioButton rbHighlightPulse;
        private RadioButton rbHighlightNone;
        private Label label2;
        private GroupBox groupBox10;
        private RadioButton rbAppAutoDetect;
        private GroupBox gbAppAutoDetect;
        private Button bExclude;
        private RadioButton rbAppManual;
        private ListView lvExclude;
        private ColumnHeader columnHeader1;
        private GroupBox gbAppManual;
        private ListView lvIncludedApps;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button bAllow;
        private Button bAddIncluded;
        private Button bRemoveIncluded;
        private OpenFileDialog openFileDialog;
        private CheckBox cbMiddleClick;
        private Label label6;
        private Button bLineColor;
        private ColorDialog lineColorDialog;
        private Label lHighlightColor;
        private Button bHighlightColor;
        /// <summary>
        /// The colour picked here is kept only in bHighlightColor.BackColor, which is what
        /// FormClosing stores as Settings.HighlightColor.
        /// </summary>
        private ColorDialog highlightColorDialog;
        private RadioButton rbCentre;
        private Button bMoveUp;
        private Button bMoveDown;
        private RadioButton rb800600;
        private RadioButton rb640480;
        private RadioButton rb320240;
        private CheckBox cbAltTab;
        private Label label12;
        private Panel panel1;
        private CheckBox cbCentreStretched;
        private RadioButton rbNoIcon;
        private TabPage tabAdvanced;
        private GroupBox gbThumbnailMorphing;
        private Label label15;
        private NumericUpDown topMarginCounter;
        private Label label5;
        private NumericUpDown internalMarginCounter;
        private NumericUpDown windowValueCounter;
        private Label label4;
        private GroupBox gbZoneMorphing;
        private RadioButton rbMorphEvery;
        private RadioButton rbMorphInstantly;
        private Label label25;
        private NumericUpDown morphFrequencyCounter;
        private Label label24;
        private Label label23;
        private Label label22;
        private NumericUpDown appDecrementFrequencyCounter;
        private Label label21;
        private Label label20;
        private NumericUpDown appDecrementCounter;
        private CheckBox cbExternIncFreq;
        private Label label14;
        private NumericUpDown appIncrementCounter;
        private Label label13;
        private NumericUpDown maxAppValueCounter;
        private Label label3;
        private NumericUpDown initAppValueCounter;
        private GroupBox gbAdvancedEffects;
        private CheckBox cbEnableAdvanced;
        private CheckBox cbHighQualityThumbnails;
        private CheckBox cbSmootherFade;
        private Label label19;
        private NumericUpDown fadeOutCounter;
        private Label label18;
        private NumericUpDown fadeInCounter;
        private Label label17;
        private ComboBox comboWindowOpacity;
        private GroupBox gbZoneLayout;
        private RadioButton rbGridView;
        private RadioButton rbSquarified;
        private RadioButton rbSpiral;
        private CheckBox cbDesktopZone;
        private ComboBox comboMajorZones;
        private Label lMajorAppZones;
        private CheckBox cbZoneMorphEnabled;
        private GroupBox gbThumbnailLayout;
        private RadioButton rbFrecency;
        private RadioButton rbCreationTime;
        private Button bImportFromAutoDetect;
        private CheckBox cbUploadBubble;
        private GroupBox gbLogging;
        private CheckBox cbLogWindowTitles;
        private Panel panel2;
        private RadioButton rbDisappearNever;
        private Label label1;
        private RadioButton rbDisappearAfter;
        private NumericUpDown disappearCounter;
        private Label lDisappear;
        private CheckBox cbLeftRightClick;
        /// <summary>
        /// The Tag holds the bound Keys value and is the source of truth. Text is only a rendering
        /// of it made by DisplayKeyBinding.
        /// </summary>
        private TextBox tbCustomBinding;
        private CheckBox cbCustomBinding;
        private Button bMoveDownIncluded;
        private Button bMoveUpIncluded;
        private Button bRenameIncluded;
        private Button bSetFrequencyIncluded;
        private Button bResetFrequencyIncluded;
        private RadioButton rbAlphabetical;
        private CheckBox cbShowEmptyZones;

        private GroupBox groupBox1;
        private Button bChangeThumbnailFont;
        private Label lTFontStyle;
        private Label lTFontSize;
        private Label lTFontFace;
        private Label label29;
        private Label label30;
        private Label label31;
        private FontDialog thumbnailFontDialog;
        #region Form initialization

        public SettingsForm() {
            InitializeComponent();
        }

		/// <summary>
		/// Also re-run by bDefaults_Click after the settings file is reset. Every control must
		/// therefore be set from Settings here, or it would keep an edited value after a reset.
		/// Middle-click on the switcher is turned off while the dialog is open; closing turns on
		/// each SwitchingForm's tmrEnableMiddleClick.
		/// </summary>
		private void SettingsForm_Load(object sender, EventArgs e) { 
            reinitTaskMonitor = false;
            SwitchingForm.SetMiddleClickEnabled(false);
            Log.LogSettingsDialogOpen();
            // The designer starts this box checked, so setting it false raises CheckedChanged and
            // hides the three advanced group boxes. The Advanced tab therefore opens collapsed
            // each time.
            cbEnableAdvanced.Checked = false;


            //GENERAL_________________________________________________________
            cbUploadBubble.Checked = Settings.UploadBubble;
            cbLogWindowTitles.Checked = Settings.LogWindowTitles;

            // A rate of 0 stands for "never" and is shown by the radio button, because
            // disappearCounter has a minimum of 1 and cannot hold 0.
            if (Settings.ZoneDisappearanceRate == 0) {
                rbDisappearNever.Checked = true;
                disappearCounter.Enabled = false;
            } else {
                rbDisappearAfter.Checked = true;
                disappearCounter.Enabled = true;
                disappearCounter.Value = Settings.ZoneDisappearanceRate;
            }
            

            // NumericUpDown throws when Value is set outside Minimum..Maximum. These counters have
            // no explicit limits, so the default 0–100 range applies, and a stored value such as
            // 150 would throw here.
            initAppValueCounter.Value = Settings.AppFreqInit;
            maxAppValueCounter.Value = Settings.AppFreqMax;
            appIncrementCounter.Value = Settings.AppFreqIncrement;
            windowValueCounter.Value = Settings.WindowFreqInit;
            topMarginCounter.Value = Settings.TopThumbnailMargin;
            internalMarginCounter.Value = Settings.InnerThumbnailMargin;
            LoadInternalArrangement();

                //STYLES_________________________________________________________
            UpdateFontDetails(Settings.Font);
            UpdateThumbnailFontDetails(Settings.ThumbnailFont);
            // One chained assignment puts the same colour into the dialog, the swatch button and
            // the preview, so all three start in sync. The same pattern is used for the background
            // and line colours.
            fontColorDialog.Color = bFontColor.BackColor = previewZone.FontColor = Settings.FontColor;
            bgColorDialog.Color = bBackgroundColor.BackColor = previewZone.BackColor = Settings.BackgroundColor;
            lineColorDialog.Color = bLineColor.BackColor = previewZone.LineColor = Settings.LineColor;
            LoadIconStyle();
            previewZone.IconOpacity = Settings.IconOpacity;
            // Formats with one decimal place so the value can match the combo's entries "1.0" to
            // "0.1", e.g. 0.6 becomes "0.6". A change of selection runs
            // comboIconOpacity_SelectedIndexChanged, which parses the entry back into the preview.
            comboIconOpacity.SelectedItem = Settings.IconOpacity.ToString("0.0");

            //ADVANCED EFFECTS_________________________________________________________
            maxAppValueCounter.Enabled = appIncrementCounter.Enabled = initAppValueCounter.Enabled = Settings.ZoneMorphEnabled;
            cbZoneMorphEnabled.Checked = Settings.ZoneMorphEnabled;
            cbShowEmptyZones.Checked = Settings.ShowEmptyZones;

            //ZONE LAYOUT_____________________________________________________________
            LoadDisplayMode();

            //EFFECTS_________________________________________________________
            comboWindowOpacity.SelectedItem = Settings.FormOpacity.ToString("0.0", CultureInfo.InvariantCulture);
            fadeInCounter.Value = Settings.FadeInDelay;
            fadeOutCounter.Value = Settings.FadeOutDelay;

            cbHideOnRightClick.Checked = Settings.HideOnRightClick;
            cbRunApp.Checked = Settings.RunAppOnZoneClick;
            LoadZoomType();
            LoadZoneClickBehaviour();
            cbExternIncFreq.Checked = Settings.ExternIncFreq;
            LoadZoneArrangement();
            // Selects an entry only if the stored count matches one of the combo's strings "3",
            // "8", "15" or "24".
            comboMajorZones.SelectedItem = Settings.MajorZones.ToString();
            LoadWindowHighlightMode();
            bHighlightColor.BackColor = Settings.HighlightColor;

            //APPS_________________________________________________________
            LoadAppRegisterMode();
            cbMiddleClick.Checked = Settings.MiddleClickEnabled;
            cbAltTab.Checked = Settings.AltTabEnabled;
            cbCustomBinding.Checked = Settings.CustomBindingEnabled;
            // The key is kept in the Tag before DisplayKeyBinding runs, because that method
            // renders from the Tag.
            tbCustomBinding.Tag = Settings.CustomBinding;
            DisplayKeyBinding();
            cbLeftRightClick.Checked = Settings.LeftRightClickEnabled;

            //ADVANCED_______________________________________________________________
            cbSmootherFade.Checked = Settings.SmootherFadingEnabled;
            cbHighQualityThumbnails.Checked = Settings.HighQualityThumbnails;
            cbDesktopZone.Checked = Settings.DesktopZone;
            appDecrementCounter.Value = Settings.AppDecrement;
            appDecrementFrequencyCounter.Value = Settings.AppDecrementFrequency;
            // A frequency of 0 stands for "morph instantly". morphFrequencyCounter has a minimum
            // of 1, so 0 is shown by the radio button and the counter is left at its previous
            // value and disabled.
            if (Settings.MorphFrequency == 0) {
                rbMorphInstantly.Checked = true;
                morphFrequencyCounter.Enabled = false;
            } else {
                rbMorphEvery.Checked = true;
                morphFrequencyCounter.Enabled = true;
                morphFrequencyCounter.Value = Settings.MorphFrequency;
            }
        }

        /// <summary>
        /// Rebuilds all three lists from TaskMonitor.Instance. The lvApps rows follow the
        /// enumeration order of Apps.Values, and the move buttons rely on that order matching
        /// TaskMonitor's indices. Each row's Tag is the app path, used as the key into Apps by
        /// rename and set-frequency. Exclude rows carry only the path as text and have no Tag.
        /// </summary>
        private void LoadApps() {
            lvApps.Items.Clear();
            ListViewItem lvi;
            foreach (App app in TaskMonitor.Instance.Apps.Values) {
                lvi = new ListViewItem(new string[] { app.Name, app.Frequency.ToString() });
                lvi.Tag = app.Path;
                lvApps.Items.Add(lvi);
            }

            lvExclude.Items.Clear();
            ListViewItem lvi1;
            foreach (string exclude in TaskMonitor.Instance.Blacklist) {
                lvi1 = new ListViewItem(new string[] { exclude });
                lvExclude.Items.Add(lvi1);
            }

            // The included list is the subset of Apps whose path is in the whitelist, kept in Apps
            // order. A whitelisted path with no entry in Apps is not listed.
            lvIncludedApps.Items.Clear();
            ListViewItem lvi2;
            foreach (App include in TaskMonitor.Instance.Apps.Values) {
                if (TaskMonitor.Instance.Whitelist.Contains(include.Path)) {
                    lvi2 = new ListViewItem( new string[] { include.Name, include.Frequency.ToString() });
                    lvi2.Tag = include.Path;
                    lvIncludedApps.Items.Add(lvi2);
                }
            }  
        }

        /// <summary>
        /// Hidden first so the dialog disappears while the settings are written back and the
        /// switcher forms are refreshed. Every Settings assignment must come before SaveSettings,
        /// or that value would not be persisted.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e) {
            Hide();
            //GENERAL____________________________________
            Settings.UploadBubble = cbUploadBubble.Checked;
            Settings.LogWindowTitles = cbLogWindowTitles.Checked;
            SwitchingForm.SetMiddleClickEnabled(false);
            // The counters hold decimals, and the casts truncate any fraction; the designer sets
            // no decimal places, so values are whole already.
            Settings.AppFreqInit = (int)initAppValueCounter.Value;
            Settings.AppFreqIncrement = (int)appIncrementCounter.Value;
            Settings.AppFreqMax = (int)maxAppValueCounter.Value;
            Settings.WindowFreqInit = (int)windowValueCounter.Value;
            Settings.TopThumbnailMargin = (int)topMarginCounter.Value;
            Settings.InnerThumbnailMargin = (int)internalMarginCounter.Value;
            SaveInternalArrangement();

            //STYLE________________________________________
            Settings.Font = fontDialog.Font;
            Settings.ThumbnailFont = thumbnailFontDialog.Font;
            Settings.FontColor = previewZone.FontColor;
            Settings.LineColor = previewZone.LineColor;
            Settings.BackgroundColor = previewZone.BackColor;
            Settings.IconDisplayFormat = previewZone.IconDisplayFormat;
            Settings.CentreStretchedIcon = previewZone.BackgroundIcon;
            Settings.IconOpacity = previewZone.IconOpacity;
            Settings.ZoneMorphEnabled = cbZoneMorphEnabled.Checked;
            Settings.ShowEmptyZones = cbShowEmptyZones.Checked;

            //ZONE LAYOUT__________________________________
            SaveDisplayMode();

            //EFFECTS______________________________________
            Settings.FormOpacity = (comboWindowOpacity.SelectedItem == null ? 1.0 : Double.Parse((string) comboWindowOpacity.SelectedItem, CultureInfo.InvariantCulture.NumberFormat));
            Settings.FadeInDelay = (int) fadeInCounter.Value;
            Settings.FadeOutDelay = (int) fadeOutCounter.Value;
            Settings.HideOnRightClick = cbHideOnRightClick.Checked;
            Settings.RunAppOnZoneClick = cbRunApp.Checked;
            SaveZoneClickBehaviour();
            SaveZoomType();
            Settings.ExternIncFreq = cbExternIncFreq.Checked;
            SaveZoneArrangement();
            Settings.MajorZones = Int32.Parse((string)comboMajorZones.SelectedItem, CultureInfo.InvariantCulture.NumberFormat);
            SaveWindowHighlightMode();
            Settings.HighlightColor = bHighlightColor.BackColor;

            //APPS_________________________________________
            AppRegisterMode appRegMode = Settings.AppRegisterMode;
            SaveAppRegisterMode();
            // TaskMonitor is reinitialised when the mode changed or when the app order or
            // whitelist was rebuilt in this session (reinitTaskMonitor).
            if (Settings.AppRegisterMode != appRegMode || reinitTaskMonitor) {
                TaskMonitor.Instance.Initialise();
            }
            Settings.MiddleClickEnabled = cbMiddleClick.Checked;
            Settings.AltTabEnabled = cbAltTab.Checked;
            Settings.CustomBindingEnabled = cbCustomBinding.Checked;
            // The Tag always holds a Keys value here, since Load stores Settings.CustomBinding in
            // it and KeyDown stores e.KeyData.
            Settings.CustomBinding = (Keys) tbCustomBinding.Tag;
            Settings.LeftRightClickEnabled = cbLeftRightClick.Checked;

            //ADVANCED________________________________________
            Settings.SmootherFadingEnabled = cbSmootherFade.Checked;
            Settings.HighQualityThumbnails = cbHighQualityThumbnails.Checked;
            Settings.DesktopZone = cbDesktopZone.Checked;
            Settings.AppDecrement = (int) appDecrementCounter.Value;
            Settings.AppDecrementFrequency = (int) appDecrementFrequencyCounter.Value;
            // Mirrors Load: the "never" radio is saved as 0, and otherwise the counter's value, at
            // least 1, is saved.
            if (rbDisappearAfter.Checked) {
                Settings.ZoneDisappearanceRate = (int)disappearCounter.Value;
            } else {
                Settings.ZoneDisappearanceRate = 0;
            }
            if (rbMorphEvery.Checked) {
                Settings.MorphFrequency = (int) morphFrequencyCounter.Value;
            } else {
                Settings.MorphFrequency = 0;
            }

            //UPDATE SETTINGS FILE_____________________________________________________
            Settings.SaveSettings();

            Log.LogSettingsDialogClose();
            // Clears the static reference SwitchingForm keeps to this dialog.
            SwitchingForm.settingsForm = null;

            //FORCE UPDATE BACKGROUND COLOUR_______________________________________________________
            foreach (SwitchingForm sf in SwitchingForm.Instances) {
                sf.BackColor = Settings.BackgroundColor;
                sf.Refresh();
                sf.tmrEnableMiddleClick.Enabled = true;
            }
        }

        /// <summary>
        /// Grid is checked first as a fallback, so an arrangement value not named in the switch
        /// still leaves one radio selected.
        /// </summary>
        private void LoadZoneArrangement() {
            rbGridView.Checked = true;
            switch (Settings.ZoneArrangement) {
                case ZoneArrangement.Spiral:
                    rbSpiral.Checked = true;
                    break;
                case ZoneArrangement.Squarified:
                    rbSquarified.Checked = true;
                    break;
                case ZoneArrangement.Grid:
                    rbGridView.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Any state other than Grid or Squarified is saved as Spiral.
        /// </summary>
        private void SaveZoneArrangement() {
            if (rbGridView.Checked) {
                Settings.ZoneArrangement = ZoneArrangement.Grid;
            } else if (rbSquarified.Checked) {
                Settings.ZoneArrangement = ZoneArrangement.Squarified;
            } else {
                Settings.ZoneArrangement = ZoneArrangement.Spiral;
            }
        }

        /// <summary>
        /// The handler is called directly with null arguments because it uses neither. If the radio
        /// was already in the required state, no CheckedChanged fires, and without this call the
        /// panels would not be toggled and the lists would not load.
        /// </summary>
        private void LoadAppRegisterMode() {
            switch (Settings.AppRegisterMode) {
                case AppRegisterMode.AutoDetect:
                    rbAppAutoDetect.Checked = true;
                    break;
                case AppRegisterMode.ManualInclude:
                    rbAppManual.Checked = true;
                    break;
            }
            rbAppAutoDetect_CheckedChanged(null, null);         
        }

        /// <summary>
        /// With neither radio checked, Settings.AppRegisterMode is left unchanged.
        /// </summary>
        private void SaveAppRegisterMode() {
            if (rbAppAutoDetect.Checked) {
                Settings.AppRegisterMode = AppRegisterMode.AutoDetect;
            } else if (rbAppManual.Checked) {
                Settings.AppRegisterMode = AppRegisterMode.ManualInclude;
            }
        }

        private void LoadWindowHighlightMode() {
            switch (Settings.WindowHighlightMode) {
                case WindowHighlightMode.None:
                    rbHighlightNone.Checked = true;
                    break;
                case WindowHighlightMode.Rectangle:
                    rbHighlightRectangle.Checked = true;
                    break;
                case WindowHighlightMode.Pulse:
                    rbHighlightPulse.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Pulse is the fallback for any state other than None or Rectangle.
        /// </summary>
        private void SaveWindowHighlightMode() {
            if (rbHighlightNone.Checked) {
                Settings.WindowHighlightMode = WindowHighlightMode.None;
            } else if (rbHighlightRectangle.Checked) {
                Settings.WindowHighlightMode = WindowHighlightMode.Rectangle;
            } else {
                Settings.WindowHighlightMode = WindowHighlightMode.Pulse;
            }
        }

        private void LoadZoneClickBehaviour() {
            switch (Settings.ZoneClickAction) {
                case ZoneClickAction.None:
                    rbZCNone.Checked = true;
                    break;
                case ZoneClickAction.Hide:
                    rbZCHide.Checked = true;
                    break;
                case ZoneClickAction.OpenWindow:
                    rbZCSwitch.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// With no radio checked, the stored action is left as it was.
        /// </summary>
        private void SaveZoneClickBehaviour() {
            if (rbZCNone.Checked) {
                Settings.ZoneClickAction = ZoneClickAction.None;
            } else if (rbZCHide.Checked) {
                Settings.ZoneClickAction = ZoneClickAction.Hide;
            } else if (rbZCSwitch.Checked) {
                Settings.ZoneClickAction = ZoneClickAction.OpenWindow;
            }
        }

        /// <summary>
        /// Every ZoomType other than None shows as checked, but SaveZoomType writes back only
        /// Caption or None. So any other non-None value becomes Caption after the dialog is closed.
        /// </summary>
        private void LoadZoomType() {
            switch (Settings.ZoomType) {
                case ZoomType.None:
                    cbThumbnailZoom.Checked = false;
                    break;
               default:
                    cbThumbnailZoom.Checked = true;
                    break;
            }
        }

        private void SaveZoomType() {
            if (cbThumbnailZoom.Checked) {
                Settings.ZoomType = ZoomType.Caption;
            } else {
                Settings.ZoomType = ZoomType.None;
            }
        }

        /// <summary>
        /// Only the width picks the preset: 640 -&gt; 640x480, 800 -&gt; 800x600, and any other
        /// width, 320 included, -&gt; 320x240. The stored height is not read here.
        /// </summary>
        private void LoadDisplayMode() {
            switch (Settings.CursorModeWidth) {
                case 640:
                    rb640480.Checked = true;
                    break;
                case 800:
                    rb800600.Checked = true;
                    break;
                default:
                    rb320240.Checked = true;
                    break;
            }
            switch (Settings.DisplayMode) {
                case DisplayMode.Cursor:
                    rbCursor.Checked = true;
                    break;
                case DisplayMode.FullScreen:
                    rbFullScreen.Checked = true;
                    break;
                case DisplayMode.ScreenCenter:
                    rbCentre.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The width and height are both written from the chosen preset, e.g. 640x480 stores 640
        /// and 480. With no display-mode radio checked, DisplayMode keeps its old value.
        /// </summary>
        private void SaveDisplayMode() {
            if (rbCursor.Checked) {
                Settings.DisplayMode = DisplayMode.Cursor;
            } else if (rbFullScreen.Checked) {
                Settings.DisplayMode = DisplayMode.FullScreen;
            } else if (rbCentre.Checked) {
                Settings.DisplayMode = DisplayMode.ScreenCenter;
            }
            if (rb320240.Checked) {
                Settings.CursorModeWidth = 320;
                Settings.CursorModeHeight = 240;
            } else if (rb640480.Checked) {
                Settings.CursorModeWidth = 640;
                Settings.CursorModeHeight = 480;
            } else if (rb800600.Checked) {
                Settings.CursorModeWidth = 800;
                Settings.CursorModeHeight = 600;
            }         
        }

        private void LoadInternalArrangement() {
            switch (Settings.InternalArrangement) {
                case InternalArrangement.CreationTime:
                    rbCreationTime.Checked = true;
                    break;
                case InternalArrangement.Frecency:
                    rbFrecency.Checked = true;
                    break;
                case InternalArrangement.Alphabetical:
                    rbAlphabetical.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Alphabetical is the fallback when neither CreationTime nor Frecency is checked.
        /// </summary>
        private void SaveInternalArrangement() {
            if (rbCreationTime.Checked) {
                Settings.InternalArrangement = InternalArrangement.CreationTime;
            } else if (rbFrecency.Checked) {
                Settings.InternalArrangement = InternalArrangement.Frecency;
            } else {
                Settings.InternalArrangement = InternalArrangement.Alphabetical;
            }
        }

        /// <summary>
        /// Closing raises FormClosing, which is where all settings are saved.
        /// </summary>
        private void bDone_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// A cancelled dialog changes nothing. On OK, the labels, the dialog's own Font and the
        /// preview are all updated through UpdateFontDetails.
        /// </summary>
        private void bChangeFont_Click(object sender, EventArgs e) {
            if (fontDialog.ShowDialog(this) == DialogResult.OK) {
                UpdateFontDetails(fontDialog.Font);
                previewZone.Refresh();
            }
        }

        private void bChangeThumbnailFont_Click ( object sender, EventArgs e ) {
            if ( thumbnailFontDialog.ShowDialog ( this ) == DialogResult.OK ) {
                UpdateThumbnailFontDetails ( thumbnailFontDialog.Font );
                previewZone.Refresh ();
            }
        }

        /// <summary>
        /// Writing f back into fontDialog.Font matters because FormClosing saves fontDialog.Font.
        /// SizeInPoints is a float, so e.g. 8.25 is shown as "8.25pt".
        /// </summary>
        private void UpdateFontDetails(Font f) {
            fontDialog.Font = f;
            previewZone.Font = f;
            lFontFace.Text = f.FontFamily.Name;
            lFontSize.Text = f.SizeInPoints + "pt";
            lFontStyle.Text = f.Style.ToString();
        }

        /// <summary>
        /// The thumbnail font is kept only in thumbnailFontDialog.Font and these labels;
        /// previewZone is not given this font.
        /// </summary>
        private void UpdateThumbnailFontDetails ( Font f ) {
            thumbnailFontDialog.Font = f;
            lTFontFace.Text = f.FontFamily.Name;
            lTFontSize.Text = f.SizeInPoints + "pt";
            lTFontStyle.Text = f.Style.ToString();
        }

        /// <summary>
        /// Only the swatch and the preview change here; Settings.BackgroundColor is written from
        /// previewZone.BackColor on close.
        /// </summary>
        private void bBackgroundColor_Click(object sender, EventArgs e) {
            if (bgColorDialog.ShowDialog(this) == DialogResult.OK) {
                bBackgroundColor.BackColor = previewZone.BackColor = bgColorDialog.Color;
                previewZone.Refresh();
            }
        }

        private void bFontColor_Click(object sender, EventArgs e) {
            if (fontColorDialog.ShowDialog(this) == DialogResult.OK) {
                bFontColor.BackColor = previewZone.FontColor = fontColorDialog.Color;
                previewZone.Refresh();
            }
        }

        /// <summary>
        /// The colour controls are shown for both rectangle modes and hidden for None. All three
        /// highlight radios call this method.
        /// </summary>
        private void UpdateHighlightMode() {
            lHighlightColor.Visible = bHighlightColor.Visible = !rbHighlightNone.Checked;
        }

        private void bLineColor_Click(object sender, EventArgs e) {
            if (lineColorDialog.ShowDialog(this) == DialogResult.OK) {
                bLineColor.BackColor = previewZone.LineColor = lineColorDialog.Color;
                previewZone.Refresh();
            }
        }

        /// <summary>
        /// The preview format is set directly because a radio that is already checked raises no
        /// CheckedChanged, so its handler would not update the preview.
        /// </summary>
        private void LoadIconStyle() {
            previewZone.IconDisplayFormat = Settings.IconDisplayFormat;
            switch (Settings.IconDisplayFormat) {
                case IconDisplayFormat.None:
                    rbNoIcon.Checked = true;
                    break;
                case IconDisplayFormat.TopLeftSmall:
                    rbTopLeftSmall.Checked = true;
                    break;
                case IconDisplayFormat.TopLeftMedium:
                    rbTopLeftMedium.Checked = true;
                    break;
            }
            cbCentreStretched.Checked = Settings.CentreStretchedIcon;
        }

        /// <summary>
        /// CheckedChanged also fires on the radio being unchecked, so each icon handler acts only
        /// when its own radio became checked. This avoids a second, stale preview update.
        /// </summary>
        private void rbNoIcon_CheckedChanged(object sender, EventArgs e) {
            if (rbNoIcon.Checked) {
                previewZone.IconDisplayFormat = IconDisplayFormat.None;
                previewZone.Refresh();
            }
        }

        private void rbTopLeftMedium_CheckedChanged(object sender, EventArgs e) {
            if (rbTopLeftMedium.Checked) {
                previewZone.IconDisplayFormat = IconDisplayFormat.TopLeftMedium;
                previewZone.Refresh();
            }
        }

        private void rbTopLeftSmall_CheckedChanged(object sender, EventArgs e) {
            if (rbTopLeftSmall.Checked) {
                previewZone.IconDisplayFormat = IconDisplayFormat.TopLeftSmall;
                previewZone.Refresh();
            }
        }

        /// <summary>
        /// One checkbox drives the preview's background icon and the visibility of the opacity
        /// label and combo, since opacity applies only to the background icon.
        /// </summary>
        private void cbCentreStretched_CheckedChanged(object sender, EventArgs e) {
            previewZone.BackgroundIcon = lOpacity.Visible = comboIconOpacity.Visible = cbCentreStretched.Checked;
            previewZone.Refresh();
        }

        /// <summary>
        /// Parses with the invariant culture to match the "0.6"-style entries; FormClosing later
        /// reads the value from previewZone.IconOpacity.
        /// </summary>
        private void comboIconOpacity_SelectedIndexChanged(object sender, EventArgs e) {
            previewZone.IconOpacity = Double.Parse((string) comboIconOpacity.SelectedItem, CultureInfo.InvariantCulture.NumberFormat);
            previewZone.Refresh();
        }

        /// <summary>
        /// The minimum, maximum and increment counters are editable only while zone morphing is on;
        /// their values are saved whether enabled or not.
        /// </summary>
        private void cbZoneMorphEnabled_CheckedChanged ( object sender, EventArgs e ) {
            maxAppValueCounter.Enabled = appIncrementCounter.Enabled = initAppValueCounter.Enabled = cbZoneMorphEnabled.Checked;
        }

        /// <summary>
        /// "Run app if no windows open" applies only to the Switch to App action, so it is greyed
        /// out for the other two.
        /// </summary>
        private void rbZCSwitch_CheckedChanged ( object sender, EventArgs e ) {
            cbRunApp.Enabled = rbZCSwitch.Checked;
        }

        /// <summary>
        /// The margin counters are editable only in full-screen mode.
        /// </summary>
        private void UpdateFullScreenMargins() {
            topMarginCounter.Enabled = internalMarginCounter.Enabled = rbFullScreen.Checked;
        }

        /// <summary>
        /// The three display-mode handlers are identical. A change of radio raises CheckedChanged
        /// on both the old and the new button, so the enabling is recomputed whichever one the user
        /// picks. The size presets apply only outside full-screen mode.
        /// </summary>
        private void rbCentre_CheckedChanged(object sender, EventArgs e) {
            UpdateFullScreenMargins();
            rb320240.Enabled = rb640480.Enabled = rb800600.Enabled = !rbFullScreen.Checked;
        }

        private void rbCursor_CheckedChanged(object sender, EventArgs e) {
            UpdateFullScreenMargins();
            rb320240.Enabled = rb640480.Enabled = rb800600.Enabled = !rbFullScreen.Checked;
        }

        private void rbFullScreen_CheckedChanged(object sender, EventArgs e) {
            UpdateFullScreenMargins();
            rb320240.Enabled = rb640480.Enabled = rb800600.Enabled = !rbFullScreen.Checked;
        }

        /// <summary>
        /// The two group boxes sit at the same location, so exactly one is shown at a time. The
        /// lists are reloaded on every mode change, and on Load through LoadAppRegisterMode.
        /// </summary>
        private void rbAppAutoDetect_CheckedChanged(object sender, EventArgs e) {
            if (rbAppAutoDetect.Checked) {
                gbAppAutoDetect.Show();
                gbAppManual.Hide();
            } else {
                gbAppAutoDetect.Hide();
                gbAppManual.Show();
            }
            LoadApps();
        }

        /// <summary>
        /// The edit buttons need at least one row selected. Move Up and Move Down need exactly one,
        /// not already at that end: with 5 rows and index 4 selected, Move Down is disabled.
        /// </summary>
        private void lvApps_SelectedIndexChanged(object sender, EventArgs e) {
            bRemoveSelected.Enabled = bRename.Enabled = bReset.Enabled = bSetFrequency.Enabled = bExclude.Enabled = lvApps.SelectedIndices.Count > 0;
            bMoveUp.Enabled = lvApps.SelectedIndices.Count == 1 && lvApps.SelectedIndices[0] > 0;
            bMoveDown.Enabled = lvApps.SelectedIndices.Count == 1 && lvApps.SelectedIndices[0] < lvApps.Items.Count - 1;
        }

        private void lvExclude_SelectedIndexChanged(object sender, EventArgs e) {
            bAllow.Enabled = lvExclude.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// File.Delete raises no error when the file is missing. Settings.Init then rebuilds the
        /// store, and Load is re-run so every control, the app lists and reinitTaskMonitor are
        /// refreshed. The defaults are written to disk again when the dialog closes.
        /// </summary>
        private void bDefaults_Click(object sender, EventArgs e) {
            if (MessageBox.Show(this, "Are you sure you wish to return to the default settings? This is irreversible.", "Return to Defaults", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                File.Delete(Settings.SettingsFile);
                Settings.Init();
                SettingsForm_Load(sender, e);
            }
        }

        /// <summary>
        /// Names the selection as "A, B and C": the first name, then the middle names joined by ",
        /// ", then " and " plus the last name. One item gives just "A?". Each app is removed from
        /// TaskMonitor at once, keyed by the path in its Tag.
        /// </summary>
        private void bRemoveSelected_Click(object sender, EventArgs e) {
            if (lvApps.SelectedItems.Count > 0) {
                StringBuilder sb = new StringBuilder("Are you sure you wish to remove all stored data for ");
                sb.Append(lvApps.SelectedItems[0].SubItems[0].Text);
                for (int i = 1; i < lvApps.SelectedItems.Count - 1; ++i) {
                    sb.Append(", ");
                    sb.Append(lvApps.SelectedItems[i].SubItems[0].Text);
                }
                if (lvApps.SelectedItems.Count > 1) {
                    sb.Append(" and ");
                    sb.Append(lvApps.SelectedItems[lvApps.SelectedItems.Count - 1].SubItems[0].Text);
                }
                sb.Append("?");
                if (MessageBox.Show(this, sb.ToString(), "Unregister Apps", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    foreach (ListViewItem lvi in lvApps.SelectedItems) {
                        TaskMonitor.Instance.RemoveApp((string) lvi.Tag);
                        lvi.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Prompts once per selected row. An empty answer is treated as cancel and stops the loop,
        /// leaving later rows unrenamed, so a name can never be set to empty. Both the row and the
        /// App object are changed at once.
        /// </summary>
        private void bRename_Click(object sender, EventArgs e) {
            if (lvApps.SelectedItems.Count > 0) {
                foreach (ListViewItem lvi in lvApps.SelectedItems) {
                    string newName = InputBox.Show("Please enter a new name for " + lvi.SubItems[0].Text + ":", "Rename " + lvi.SubItems[0].Text, lvi.SubItems[0].Text);
                    //user hit cancel
                    if (newName == "") {
                        return;
                    }
                    lvi.SubItems[0].Text = newName;
                    ((App) TaskMonitor.Instance.Apps[(string)lvi.Tag]).Name = newName;
                }
            }
        }

        /// <summary>
        /// The current counter value is first copied into Settings.AppFreqInit so the shown reset
        /// value matches what is on screen, even before close. Then each App's ResetFrequency runs,
        /// and every switcher form re-arranges its zones.
        /// </summary>
        private void bReset_Click(object sender, EventArgs e) {
            if (lvApps.SelectedItems.Count > 0) {
                StringBuilder sb = new StringBuilder("Are you sure you wish to reset the frequency count for ");
                sb.Append(lvApps.SelectedItems[0].SubItems[0].Text);
                for (int i = 1; i < lvApps.SelectedItems.Count - 1; ++i) {
                    sb.Append(", ");
                    sb.Append(lvApps.SelectedItems[i].SubItems[0].Text);
                }
                if (lvApps.SelectedItems.Count > 1) {
                    sb.Append(" and ");
                    sb.Append(lvApps.SelectedItems[lvApps.SelectedItems.Count - 1].SubItems[0].Text);
                }
                sb.Append("?");
                if (MessageBox.Show(this, sb.ToString(), "Unregister Apps", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    foreach (ListViewItem lvi in lvApps.SelectedItems) {
                        Settings.AppFreqInit = (int)initAppValueCounter.Value;
                        lvi.SubItems[1].Text = Settings.AppFreqInit.ToString();
                        ((App) (TaskMonitor.Instance.Apps[(string) lvi.Tag])).ResetFrequency();
                    }
                    foreach (SwitchingForm sf in SwitchingForm.Instances) {
                        sf.ArrangeAll();
                    }
                }
            }
        }

        /// <summary>
        /// The entry is clamped to the stored AppFreqInit..AppFreqMax range, not to the unsaved
        /// counters. With 10 and 100, "5" becomes 10, "250" becomes 100 and "40" stays 40. Text
        /// that is not a number, or too large for an int, shows a message and the loop goes on to
        /// the next row. An empty entry stops the loop.
        /// </summary>
        private void bSetFrequency_Click (object sender, EventArgs e) {
            if (lvApps.SelectedItems.Count > 0) {
                foreach (ListViewItem lvi in lvApps.SelectedItems) {
                    string newFreq = InputBox.Show("Please enter a new frequency for " + lvi.SubItems[0].Text + ":", "Set frequency for " + lvi.SubItems[0].Text, lvi.SubItems[1].Text);
                    //user hit cancel
                    if (newFreq == "") {
                        return;
                    }
                    try {
                        int newInt = Math.Min(Math.Max(Int32.Parse(newFreq, CultureInfo.InvariantCulture.NumberFormat), Settings.AppFreqInit), Settings.AppFreqMax);
                        ((App) TaskMonitor.Instance.Apps[(string) lvi.Tag]).Frequency = newInt;
                        lvi.SubItems[1].Text = newInt.ToString();
                    }
                    catch (ArgumentException) {
                        MessageBox.Show("Invalid frequency entered.");
                    }
                    catch (FormatException) {
                        MessageBox.Show("Invalid frequency entered.");
                    }
                    catch (OverflowException) {
                        MessageBox.Show("Invalid frequency entered.");
                    }
                }
            }
        }

        /// <summary>
        /// For each selected row, the path is moved into the exclude list and blacklisted in
        /// TaskMonitor, and the row is dropped from lvApps. Per the prompt, the usage data goes
        /// with it.
        /// </summary>
        private void bExclude_Click ( object sender, EventArgs e ) {
            if (lvApps.SelectedItems.Count > 0) {
                StringBuilder sb = new StringBuilder ( "Are you sure you wish to exclude " );
                sb.Append ( lvApps.SelectedItems[0].SubItems[0].Text );
                for (int i = 1; i < lvApps.SelectedItems.Count - 1; ++i ) {
                    sb.Append(", ");
                    sb.Append(lvApps.SelectedItems[i].SubItems[0].Text);
                }
                if (lvApps.SelectedItems.Count > 1) {
                    sb.Append(" and ");
                    sb.Append(lvApps.SelectedItems[lvApps.SelectedItems.Count - 1].SubItems[0].Text);
                }
                sb.Append("? Stored usage data for these apps will be removed - this cannot be undone.");
                if (MessageBox.Show(this, sb.ToString(), "Exclude Apps", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    ListViewItem lvi2;
                    foreach (ListViewItem lvi1 in lvApps.SelectedItems) {
                        lvi2 = new ListViewItem(new string[] { (string)lvi1.Tag });
                        lvExclude.Items.Add(lvi2);
                        TaskMonitor.Instance.BlacklistApp((string) lvi1.Tag);
                        lvi1.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// An exclude row's text is the app path, which is passed to UnBlacklistApp. The app does
        /// not appear in lvApps again until LoadApps next runs.
        /// </summary>
        private void bAllow_Click(object sender, EventArgs e) {
            if (lvExclude.SelectedItems.Count > 0) {
                foreach (ListViewItem lvi in lvExclude.SelectedItems) {
                    TaskMonitor.Instance.UnBlacklistApp(lvi.SubItems[0].Text);
                    lvi.Remove();
                }
            }
        }

        /// <summary>
        /// Only takes the path off the whitelist; the App entry and its frequency remain in
        /// TaskMonitor.
        /// </summary>
        private void bRemoveIncluded_Click ( object sender, EventArgs e ) {
            if (lvIncludedApps.SelectedItems.Count > 0) {
                StringBuilder sb = new StringBuilder ( "Are you sure you wish to remove " );
                sb.Append ( lvIncludedApps.SelectedItems[0].SubItems[0].Text );
                for (int i = 1; i < lvIncludedApps.SelectedItems.Count - 1; ++i ) {
                    sb.Append(", ");
                    sb.Append(lvIncludedApps.SelectedItems[i].SubItems[0].Text);
                }
                if (lvIncludedApps.SelectedItems.Count > 1) {
                    sb.Append(" and ");
                    sb.Append(lvIncludedApps.SelectedItems[lvIncludedApps.SelectedItems.Count - 1].SubItems[0].Text);
                }
                sb.Append("? Stored usage data will not be lost.");
                if (MessageBox.Show(this, sb.ToString(), "Unregister Apps", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    foreach (ListViewItem lvi in lvIncludedApps.SelectedItems) {
                        TaskMonitor.Instance.UnWhitelistApp((string) lvi.Tag);
                        lvi.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// The same enabling rules as lvApps_SelectedIndexChanged, applied to the manual list's
        /// buttons.
        /// </summary>
        private void lvIncludedApps_SelectedIndexChanged ( object sender, EventArgs e ) {
            bRemoveIncluded.Enabled = bRenameIncluded.Enabled = bResetFrequencyIncluded.Enabled = bSetFrequencyIncluded.Enabled = lvIncludedApps.SelectedIndices.Count > 0;
            bMoveUpIncluded.Enabled = lvIncludedApps.SelectedIndices.Count == 1 && lvIncludedApps.SelectedIndices[0] > 0;
            bMoveDownIncluded.Enabled = lvIncludedApps.SelectedIndices.Count == 1 && lvIncludedApps.SelectedIndices[0] < lvIncludedApps.Items.Count - 1;
        }

        /// <summary>
        /// The chosen executable is wrapped in an App with an empty second argument and whitelisted
        /// only if App.Exists reports true. LoadApps then rebuilds the lists, and the included list
        /// shows only whitelisted paths that have an entry in Apps.
        /// </summary>
        private void bAddIncluded_Click ( object sender, EventArgs e ) {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
                App a = new App(openFileDialog.FileName, "");
                if (a.Exists) {
                    TaskMonitor.Instance.WhitelistApp(a.Path);
                    LoadApps();
                }
            }
        }

        private void bHighlightColor_Click ( object sender, EventArgs e ) {
            if (highlightColorDialog.ShowDialog(this) == DialogResult.OK) {
                bHighlightColor.BackColor = highlightColorDialog.Color;
            }
        }

        private void rbHighlightNone_CheckedChanged ( object sender, EventArgs e ) {
            UpdateHighlightMode();
        }

        private void rbHighlightRectangle_CheckedChanged ( object sender, EventArgs e ) {
            UpdateHighlightMode();
        }

        private void rbHighlightPulse_CheckedChanged ( object sender, EventArgs e ) {
            UpdateHighlightMode();      
        }

        /// <summary>
        /// Both morph handlers read rbMorphEvery, so the counter follows that radio whichever of
        /// the pair raised the event.
        /// </summary>
        private void rbMorphEvery_CheckedChanged ( object sender, EventArgs e ) {
            morphFrequencyCounter.Enabled = rbMorphEvery.Checked;
        }

        private void rbMorphInstantly_CheckedChanged ( object sender, EventArgs e ) {
            morphFrequencyCounter.Enabled = rbMorphEvery.Checked;
        }

        /// <summary>
        /// The major-zone count and the desktop zone apply only to the grid arrangement, so they
        /// are hidden for Spiral and Squarified.
        /// </summary>
        private void rbGridView_CheckedChanged(object sender, EventArgs e) {
            lMajorAppZones.Visible = comboMajorZones.Visible = cbDesktopZone.Visible = rbGridView.Checked;
        }

        /// <summary>
        /// A ListViewItem cannot sit in two places at once. So slot sel2 is first filled with a
        /// blank item to detach tmp2, then tmp2 goes to sel1 (detaching tmp1), and then tmp1 goes
        /// to sel2. MoveApp uses the list indices directly, which relies on lvApps being in
        /// TaskMonitor's Apps order, as LoadApps builds it.
        /// </summary>
        private void bMoveUp_Click ( object sender, EventArgs e ) {
            if (lvApps.SelectedIndices.Count == 1) {
                if (lvApps.SelectedIndices[0] > 0) {
                    int sel1 = lvApps.SelectedIndices[0];
                    int sel2 = sel1 - 1;
                    ListViewItem
                        tmp1 = lvApps.Items[sel1],
                        tmp2 = lvApps.Items[sel2];
                    lvApps.Items[sel2] = new ListViewItem();
                    lvApps.Items[sel1] = tmp2;
                    lvApps.Items[sel2] = tmp1;
                    TaskMonitor.Instance.MoveApp(sel1, sel2);
                    lvApps.Refresh();
                    this.reinitTaskMonitor = true;
                } else {
                    MessageBox.Show("Unable to move the first item higher in the list.", "Error");
                }
            } else {
                MessageBox.Show("Please select only one item to move at a time.", "Error");
            }
        }

        /// <summary>
        /// The same three-step swap as bMoveUp_Click, with the neighbour one row below.
        /// </summary>
        private void bMoveDown_Click ( object sender, EventArgs e ) {
            if (lvApps.SelectedIndices.Count == 1) {
                if (lvApps.SelectedIndices[0] < lvApps.Items.Count - 1) {
                    int sel1 = lvApps.SelectedIndices[0];
                    int sel2 = sel1 + 1;
                    ListViewItem
                        tmp1 = lvApps.Items[sel1],
                        tmp2 = lvApps.Items[sel2];
                    lvApps.Items[sel2] = new ListViewItem();
                    lvApps.Items[sel1] = tmp2;
                    lvApps.Items[sel2] = tmp1;
                    TaskMonitor.Instance.MoveApp(sel1, sel2);
                    lvApps.Refresh();
                    this.reinitTaskMonitor = true;
                } else {
                    MessageBox.Show("Unable to move the last item lower in the list.", "Error");
                }
            } else {
                MessageBox.Show("Please select only one item to move at a time.", "Error");
            }
        }

        /// <summary>
        /// Clears both the whitelist and the list, then whitelists and lists every app in Apps
        /// whose Exists is true. The whole Apps collection is used, whether or not an app was shown
        /// in lvApps.
        /// </summary>
        private void bImportFromAutoDetect_Click(object sender, EventArgs e) {
            if (MessageBox.Show(this, "Are you sure you want to clear your included apps and replace them with the apps from the auto-detect list? This cannot be undone.", "Migrate Apps", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                lvIncludedApps.Items.Clear();
                TaskMonitor.Instance.ClearWhitelist();
                foreach (App a in TaskMonitor.Instance.Apps.Values) {
                    if (a.Exists) {
                        TaskMonitor.Instance.WhitelistApp(a.Path);
                        ListViewItem lvi = new ListViewItem(new string[] { a.Name, a.Frequency.ToString() });
                        lvi.Tag = a.Path;
                        lvIncludedApps.Items.Add(lvi);
                    }
                }
                this.reinitTaskMonitor = true;
            }
        }

        /// <summary>
        /// The designer checks this box; Load unchecks it on open, which hides all three advanced
        /// groups until the user opts in.
        /// </summary>
        private void cbEnableAdvanced_CheckedChanged ( object sender, EventArgs e ) {
            gbAdvancedEffects.Visible = gbZoneMorphing.Visible = gbThumbnailMorphing.Visible = cbEnableAdvanced.Checked;
        }

        /// <summary>
        /// Both disappearance handlers read rbDisappearAfter, so the counter is enabled only for
        /// the "after N days" choice.
        /// </summary>
        private void rbDisappearNever_CheckedChanged ( object sender, EventArgs e ) {
            disappearCounter.Enabled = rbDisappearAfter.Checked;
        }

        private void rbDisappearAfter_CheckedChanged ( object sender, EventArgs e ) {
            disappearCounter.Enabled = rbDisappearAfter.Checked;
        }

        /// <summary>
        /// Keys is a flags enum, so a combination is rendered by its parts: Control plus F1 is
        /// shown as "F1, Control".
        /// </summary>
        private void DisplayKeyBinding ( ) {
            tbCustomBinding.Text = ((Keys) tbCustomBinding.Tag).ToString();
        }

        /// <summary>
        /// KeyData includes the modifiers, so Ctrl+F1 is stored as one value. The box is multiline
        /// and accepts Tab and Return, so those keys reach this handler instead of moving focus or
        /// pressing the Done button.
        /// </summary>
        private void tbCustomBinding_KeyDown ( object sender, KeyEventArgs e ) {
            tbCustomBinding.Tag = e.KeyData;
            DisplayKeyBinding();
            e.Handled = true;
        }

        /// <summary>
        /// Suppresses the typed character so the box never shows raw input. Its text comes only
        /// from DisplayKeyBinding.
        /// </summary>
        private void tbCustomBinding_KeyPress ( object sender, KeyPressEventArgs e ) {
            e.Handled = true;
        }

        /// <summary>
        /// Focus moves into the box when binding is switched on, so the next key pressed is
        /// captured straight away.
        /// </summary>
        private void cbCustomBinding_CheckedChanged ( object sender, EventArgs e ) {
            tbCustomBinding.Enabled = cbCustomBinding.Checked;
            if (cbCustomBinding.Checked) {
                tbCustomBinding.Focus();
            }
        }

        /// <summary>
        /// The included list is a subset of Apps, so its row numbers do not match TaskMonitor's
        /// indices. Each moved row's path is searched for by scanning Apps by integer index.
        /// Example: Apps [A,B,C,D] with B and D whitelisted shows B, D; moving D up gives index1 3,
        /// index2 1, and MoveApp(3, 1).
        /// </summary>
        private void bMoveUpIncluded_Click ( object sender, EventArgs e ) {
            if (lvIncludedApps.SelectedIndices.Count == 1) {
                if (lvIncludedApps.SelectedIndices[0] > 0) {
                    int sel1 = lvIncludedApps.SelectedIndices[0];
                    int sel2 = sel1 - 1;
                    ListViewItem
                        tmp1 = lvIncludedApps.Items[sel1],
                        tmp2 = lvIncludedApps.Items[sel2];
                    lvIncludedApps.Items[sel2] = new ListViewItem();
                    lvIncludedApps.Items[sel1] = tmp2;
                    lvIncludedApps.Items[sel2] = tmp1;
                    String
                        file1 = (string)tmp1.Tag,
                        file2 = (string)tmp2.Tag;
                    int
                        index1 = 0,
                        index2 = 0;
                    while (file1 != ((App) TaskMonitor.Instance.Apps[index1]).Path) index1++;
                    while (file2 != ((App) TaskMonitor.Instance.Apps[index2]).Path) index2++;
                    TaskMonitor.Instance.MoveApp(index1, index2);
                    lvIncludedApps.Refresh();
                    this.reinitTaskMonitor = true;
                } else {
                    MessageBox.Show("Unable to move the first item higher in the list.", "Error");
                }
            } else {
                MessageBox.Show("Please select only one item to move at a time.", "Error");
            }
        }

        /// <summary>
        /// The same detach-and-swap and path-to-index lookup as bMoveUpIncluded_Click, with the
        /// neighbour one row below.
        /// </summary>
        private void bMoveDownIncluded_Click ( object sender, EventArgs e ) {
            if (lvIncludedApps.SelectedIndices.Count == 1) {
                if (lvIncludedApps.SelectedIndices[0] < lvIncludedApps.Items.Count - 1) {
                    int sel1 = lvIncludedApps.SelectedIndices[0];
                    int sel2 = sel1 + 1;
                    ListViewItem 
                        tmp1 = lvIncludedApps.Items[sel1], 
                        tmp2 = lvIncludedApps.Items[sel2];
                    lvIncludedApps.Items[sel2] = new ListViewItem();
                    lvIncludedApps.Items[sel1] = tmp2;
                    lvIncludedApps.Items[sel2] = tmp1;
                    string 
                        file1 = (string) tmp1.Tag,
                        file2 = (string) tmp2.Tag;
                    int 
                        index1 = 0, 
                        index2 = 0;
                    while (file1 != ((App) TaskMonitor.Instance.Apps[index1]).Path) index1++;
                    while (file2 != ((App) TaskMonitor.Instance.Apps[index2]).Path) index2++;
                    TaskMonitor.Instance.MoveApp(index1, index2);
                    lvIncludedApps.Refresh();
                    this.reinitTaskMonitor = true;
                } else {
                    MessageBox.Show("Unable to move the last item lower in the list.", "Error");
                }
            } else {
                MessageBox.Show("Please select only one item to move at a time.", "Error");
            }
        }

        /// <summary>
        /// The same rename flow as bRename_Click for the included list: an empty answer stops the
        /// loop, and both the row and the App are updated at once.
        /// </summary>
        private void bRenameIncluded_Click ( object sender, EventArgs e ) {
            if (lvIncludedApps.SelectedItems.Count > 0) {
                foreach (ListViewItem lvi in lvIncludedApps.SelectedItems) {
                    string newName = InputBox.Show("Please enter a new name for " + lvi.SubItems[0].Text + ":", "Rename " + lvi.SubItems[0].Text, lvi.SubItems[0].Text);
                    //user hit cancel
                    if (newName == "") {
                        return;
                    }
                    lvi.SubItems[0].Text = newName;
                    ((App)TaskMonitor.Instance.Apps[(string) lvi.Tag]).Name = newName;
                }
            }
        }

        /// <summary>
        /// Clamps to the stored AppFreqInit..AppFreqMax range exactly as bSetFrequency_Click does,
        /// reporting a bad entry and moving on to the next row.
        /// </summary>
        private void bSetFrequencyIncluded_Click ( object sender, EventArgs e ) {
            if (lvIncludedApps.SelectedItems.Count > 0) {
                foreach (ListViewItem lvi in lvIncludedApps.SelectedItems) {
                    string newFreq = InputBox.Show("Please enter a new frequency for " + lvi.SubItems[0].Text + ":", "Set frequency for " + lvi.SubItems[0].Text, lvi.SubItems[1].Text);
                    //user hit cancel
                    if (newFreq == "") {
                        return;
                    }
                    try {
                        int newInt = Math.Min(Math.Max(Int32.Parse(newFreq, CultureInfo.InvariantCulture.NumberFormat), Settings.AppFreqInit), Settings.AppFreqMax);
                        ((App)TaskMonitor.Instance.Apps[(string) lvi.Tag]).Frequency = newInt;
                        lvi.SubItems[1].Text = newInt.ToString();
                    } catch (ArgumentException) {
                        MessageBox.Show("Invalid frequency entered.");
                    } catch (FormatException) {
                        MessageBox.Show("Invalid frequency entered.");
                    } catch (OverflowException) {
                        MessageBox.Show("Invalid frequency entered.");
                    }
                }
            }
        }

        /// <summary>
        /// Resets like bReset_Click, but unlike it does not call ArrangeAll on the switcher forms
        /// afterwards.
        /// </summary>
        private void bResetFrequencyIncluded_Click ( object sender, EventArgs e ) {
            if (lvIncludedApps.SelectedItems.Count > 0) {
                StringBuilder sb = new StringBuilder("Are you sure you wish to reset the frequency count for ");
                sb.Append(lvIncludedApps.SelectedItems[0].SubItems[0].Text);
                for (int i = 1; i < lvIncludedApps.SelectedItems.Count - 1; ++i) {
                    sb.Append(", ");
                    sb.Append(lvIncludedApps.SelectedItems[i].SubItems[0].Text);
                }
                if (lvIncludedApps.SelectedItems.Count > 1) {
                    sb.Append(" and ");
                    sb.Append(lvIncludedApps.SelectedItems[lvIncludedApps.SelectedItems.Count - 1].SubItems[0].Text);
                }
                sb.Append("?");
                if (MessageBox.Show(this, sb.ToString(), "Unregister Apps", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    foreach (ListViewItem lvi in lvIncludedApps.SelectedItems) {
                        Settings.AppFreqInit = (int)initAppValueCounter.Value;
                        lvi.SubItems[1].Text = Settings.AppFreqInit.ToString();
                        ((App)(TaskMonitor.Instance.Apps[(string) lvi.Tag])).ResetFrequency();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // components holds the toolTips created by InitializeComponent, so they are disposed
            // with the form only on an explicit dispose.
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.bDone = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.gbLogging = new System.Windows.Forms.GroupBox();
            this.cbLogWindowTitles = new System.Windows.Forms.CheckBox();
            this.cbUploadBubble = new System.Windows.Forms.CheckBox();
            this.gbZoneLayout = new System.Windows.Forms.GroupBox();
            this.cbShowEmptyZones = new System.Windows.Forms.CheckBox();
            this.rbGridView = new System.Windows.Forms.RadioButton();
            this.rbSquarified = new System.Windows.Forms.RadioButton();
            this.rbSpiral = new System.Windows.Forms.RadioButton();
            this.cbDesktopZone = new System.Windows.Forms.CheckBox();
            this.comboMajorZones = new System.Windows.Forms.ComboBox();
            this.lMajorAppZones = new System.Windows.Forms.Label();
            this.cbZoneMorphEnabled = new System.Windows.Forms.CheckBox();
            this.gbThumbnailLayout = new System.Windows.Forms.GroupBox();
            this.rbAlphabetical = new System.Windows.Forms.RadioButton();
            this.rbFrecency = new System.Windows.Forms.RadioButton();
            this.rbCreationTime = new System.Windows.Forms.RadioButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.lHighlightColor = new System.Windows.Forms.Label();
            this.bHighlightColor = new System.Windows.Forms.Button();
            this.rbHighlightRectangle = new System.Windows.Forms.RadioButton();
            this.rbHighlightPulse = new System.Windows.Forms.RadioButton();
            this.rbHighlightNone = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cbThumbnailZoom = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rb320240 = new System.Windows.Forms.RadioButton();
            this.rb800600 = new System.Windows.Forms.RadioButton();
            this.rb640480 = new System.Windows.Forms.RadioButton();
            this.rbCentre = new System.Windows.Forms.RadioButton();
            this.rbCursor = new System.Windows.Forms.RadioButton();
            this.rbFullScreen = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbCustomBinding = new System.Windows.Forms.CheckBox();
            this.tbCustomBinding = new System.Windows.Forms.TextBox();
            this.cbLeftRightClick = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbAltTab = new System.Windows.Forms.CheckBox();
            this.cbMiddleClick = new System.Windows.Forms.CheckBox();
            this.cbHideOnRightClick = new System.Windows.Forms.CheckBox();
            this.cbRunApp = new System.Windows.Forms.CheckBox();
            this.rbZCSwitch = new System.Windows.Forms.RadioButton();
            this.rbZCHide = new System.Windows.Forms.RadioButton();
            this.rbZCNone = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.tabZoneStyle = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bChangeThumbnailFont = new System.Windows.Forms.Button();
            this.lTFontStyle = new System.Windows.Forms.Label();
            this.lTFontSize = new System.Windows.Forms.Label();
            this.lTFontFace = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.bLineColor = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.bBackgroundColor = new System.Windows.Forms.Button();
            this.bFontColor = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbNoIcon = new System.Windows.Forms.RadioButton();
            this.cbCentreStretched = new System.Windows.Forms.CheckBox();
            this.lOpacity = new System.Windows.Forms.Label();
            this.comboIconOpacity = new System.Windows.Forms.ComboBox();
            this.rbTopLeftMedium = new System.Windows.Forms.RadioButton();
            this.rbTopLeftSmall = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.previewZone = new WindowSwitcher.PreviewZone();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bChangeFont = new System.Windows.Forms.Button();
            this.lFontStyle = new System.Windows.Forms.Label();
            this.lFontSize = new System.Windows.Forms.Label();
            this.lFontFace = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabApps = new System.Windows.Forms.TabPage();
            this.gbAppManual = new System.Windows.Forms.GroupBox();
            this.bMoveDownIncluded = new System.Windows.Forms.Button();
            this.bMoveUpIncluded = new System.Windows.Forms.Button();
            this.bRenameIncluded = new System.Windows.Forms.Button();
            this.bSetFrequencyIncluded = new System.Windows.Forms.Button();
            this.bResetFrequencyIncluded = new System.Windows.Forms.Button();
            this.bImportFromAutoDetect = new System.Windows.Forms.Button();
            this.bAddIncluded = new System.Windows.Forms.Button();
            this.bRemoveIncluded = new System.Windows.Forms.Button();
            this.lvIncludedApps = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.rbAppManual = new System.Windows.Forms.RadioButton();
            this.rbAppAutoDetect = new System.Windows.Forms.RadioButton();
            this.gbAppAutoDetect = new System.Windows.Forms.GroupBox();
            this.bMoveDown = new System.Windows.Forms.Button();
            this.bMoveUp = new System.Windows.Forms.Button();
            this.bAllow = new System.Windows.Forms.Button();
            this.lvExclude = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.bExclude = new System.Windows.Forms.Button();
            this.bRename = new System.Windows.Forms.Button();
            this.bSetFrequency = new System.Windows.Forms.Button();
            this.lvApps = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colFreq = new System.Windows.Forms.ColumnHeader();
            this.bReset = new System.Windows.Forms.Button();
            this.bRemoveSelected = new System.Windows.Forms.Button();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.cbEnableAdvanced = new System.Windows.Forms.CheckBox();
            this.gbAdvancedEffects = new System.Windows.Forms.GroupBox();
            this.cbHighQualityThumbnails = new System.Windows.Forms.CheckBox();
            this.cbSmootherFade = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.fadeOutCounter = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.fadeInCounter = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.comboWindowOpacity = new System.Windows.Forms.ComboBox();
            this.gbThumbnailMorphing = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.topMarginCounter = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.internalMarginCounter = new System.Windows.Forms.NumericUpDown();
            this.windowValueCounter = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.gbZoneMorphing = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbDisappearNever = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rbDisappearAfter = new System.Windows.Forms.RadioButton();
            this.disappearCounter = new System.Windows.Forms.NumericUpDown();
            this.lDisappear = new System.Windows.Forms.Label();
            this.rbMorphEvery = new System.Windows.Forms.RadioButton();
            this.rbMorphInstantly = new System.Windows.Forms.RadioButton();
            this.label25 = new System.Windows.Forms.Label();
            this.morphFrequencyCounter = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.appDecrementFrequencyCounter = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.appDecrementCounter = new System.Windows.Forms.NumericUpDown();
            this.cbExternIncFreq = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.appIncrementCounter = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.maxAppValueCounter = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.initAppValueCounter = new System.Windows.Forms.NumericUpDown();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.fontColorDialog = new System.Windows.Forms.ColorDialog();
            this.bgColorDialog = new System.Windows.Forms.ColorDialog();
            this.bDefaults = new System.Windows.Forms.Button();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lineColorDialog = new System.Windows.Forms.ColorDialog();
            this.highlightColorDialog = new System.Windows.Forms.ColorDialog();
            this.thumbnailFontDialog = new System.Windows.Forms.FontDialog();
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.gbLogging.SuspendLayout();
            this.gbZoneLayout.SuspendLayout();
            this.gbThumbnailLayout.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabZoneStyle.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabApps.SuspendLayout();
            this.gbAppManual.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.gbAppAutoDetect.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.gbAdvancedEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fadeOutCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fadeInCounter)).BeginInit();
            this.gbThumbnailMorphing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topMarginCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.internalMarginCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowValueCounter)).BeginInit();
            this.gbZoneMorphing.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.disappearCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.morphFrequencyCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appDecrementFrequencyCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appDecrementCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appIncrementCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAppValueCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.initAppValueCounter)).BeginInit();
            this.SuspendLayout();
            // 
            // bDone
            // 
            this.bDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bDone.Location = new System.Drawing.Point(505, 399);
            this.bDone.Name = "bDone";
            this.bDone.Size = new System.Drawing.Size(114, 32);
            this.bDone.TabIndex = 5;
            this.bDone.Text = "Done";
            this.bDone.UseVisualStyleBackColor = true;
            this.bDone.Click += new System.EventHandler(this.bDone_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabZoneStyle);
            this.tabControl1.Controls.Add(this.tabApps);
            this.tabControl1.Controls.Add(this.tabAdvanced);
            this.tabControl1.Location = new System.Drawing.Point(11, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(607, 381);
            this.tabControl1.TabIndex = 8;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.gbLogging);
            this.tabGeneral.Controls.Add(this.gbZoneLayout);
            this.tabGeneral.Controls.Add(this.gbThumbnailLayout);
            this.tabGeneral.Controls.Add(this.groupBox8);
            this.tabGeneral.Controls.Add(this.groupBox7);
            this.tabGeneral.Controls.Add(this.groupBox6);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(599, 355);
            this.tabGeneral.TabIndex = 3;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // gbLogging
            // 
            this.gbLogging.Controls.Add(this.cbLogWindowTitles);
            this.gbLogging.Controls.Add(this.cbUploadBubble);
            this.gbLogging.Location = new System.Drawing.Point(6, 309);
            this.gbLogging.Name = "gbLogging";
            this.gbLogging.Size = new System.Drawing.Size(587, 40);
            this.gbLogging.TabIndex = 10;
            this.gbLogging.TabStop = false;
            this.gbLogging.Text = "Logging";
            // 
            // cbLogWindowTitles
            // 
            this.cbLogWindowTitles.AutoSize = true;
            this.cbLogWindowTitles.Location = new System.Drawing.Point(10, 17);
            this.cbLogWindowTitles.Name = "cbLogWindowTitles";
            this.cbLogWindowTitles.Size = new System.Drawing.Size(107, 17);
            this.cbLogWindowTitles.TabIndex = 24;
            this.cbLogWindowTitles.Text = "Log window titles";
            this.cbLogWindowTitles.UseVisualStyleBackColor = true;
            // 
            // cbUploadBubble
            // 
            this.cbUploadBubble.AutoSize = true;
            this.cbUploadBubble.Location = new System.Drawing.Point(300, 17);
            this.cbUploadBubble.Name = "cbUploadBubble";
            this.cbUploadBubble.Size = new System.Drawing.Size(264, 17);
            this.cbUploadBubble.TabIndex = 23;
            this.cbUploadBubble.Text = "Notify me when log files are uploaded to the server";
            this.cbUploadBubble.UseVisualStyleBackColor = true;
            // 
            // gbZoneLayout
            // 
            this.gbZoneLayout.Controls.Add(this.cbShowEmptyZones);
            this.gbZoneLayout.Controls.Add(this.rbGridView);
            this.gbZoneLayout.Controls.Add(this.rbSquarified);
            this.gbZoneLayout.Controls.Add(this.rbSpiral);
            this.gbZoneLayout.Controls.Add(this.cbDesktopZone);
            this.gbZoneLayout.Controls.Add(this.comboMajorZones);
            this.gbZoneLayout.Controls.Add(this.lMajorAppZones);
            this.gbZoneLayout.Controls.Add(this.cbZoneMorphEnabled);
            this.gbZoneLayout.Location = new System.Drawing.Point(285, 6);
            this.gbZoneLayout.Name = "gbZoneLayout";
            this.gbZoneLayout.Size = new System.Drawing.Size(308, 106);
            this.gbZoneLayout.TabIndex = 9;
            this.gbZoneLayout.TabStop = false;
            this.gbZoneLayout.Text = "Zone Layout";
            // 
            // cbShowEmptyZones
            // 
            this.cbShowEmptyZones.AutoSize = true;
            this.cbShowEmptyZones.Checked = true;
            this.cbShowEmptyZones.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowEmptyZones.Location = new System.Drawing.Point(180, 42);
            this.cbShowEmptyZones.Name = "cbShowEmptyZones";
            this.cbShowEmptyZones.Size = new System.Drawing.Size(118, 17);
            this.cbShowEmptyZones.TabIndex = 9;
            this.cbShowEmptyZones.Text = "Show Empty Zones";
            this.toolTips.SetToolTip(this.cbShowEmptyZones, "When left checked, the application zones will shrink and expand based on how often" +
                    " they are used.");
            this.cbShowEmptyZones.UseVisualStyleBackColor = true;
            // 
            // rbGridView
            // 
            this.rbGridView.AutoSize = true;
            this.rbGridView.Location = new System.Drawing.Point(203, 20);
            this.rbGridView.Name = "rbGridView";
            this.rbGridView.Size = new System.Drawing.Size(44, 17);
            this.rbGridView.TabIndex = 8;
            this.rbGridView.TabStop = true;
            this.rbGridView.Text = "Grid";
            this.rbGridView.UseVisualStyleBackColor = true;
            this.rbGridView.CheckedChanged += new System.EventHandler(this.rbGridView_CheckedChanged);
            // 
            // rbSquarified
            // 
            this.rbSquarified.AutoSize = true;
            this.rbSquarified.Location = new System.Drawing.Point(106, 20);
            this.rbSquarified.Name = "rbSquarified";
            this.rbSquarified.Size = new System.Drawing.Size(72, 17);
            this.rbSquarified.TabIndex = 7;
            this.rbSquarified.TabStop = true;
            this.rbSquarified.Text = "Squarified";
            this.rbSquarified.UseVisualStyleBackColor = true;
            // 
            // rbSpiral
            // 
            this.rbSpiral.AutoSize = true;
            this.rbSpiral.Location = new System.Drawing.Point(11, 20);
            this.rbSpiral.Name = "rbSpiral";
            this.rbSpiral.Size = new System.Drawing.Size(51, 17);
            this.rbSpiral.TabIndex = 6;
            this.rbSpiral.TabStop = true;
            this.rbSpiral.Text = "Spiral";
            this.rbSpiral.UseVisualStyleBackColor = true;
            // 
            // cbDesktopZone
            // 
            this.cbDesktopZone.AutoSize = true;
            this.cbDesktopZone.Location = new System.Drawing.Point(29, 83);
            this.cbDesktopZone.Name = "cbDesktopZone";
            this.cbDesktopZone.Size = new System.Drawing.Size(130, 17);
            this.cbDesktopZone.TabIndex = 5;
            this.cbDesktopZone.Text = "Enable Desktop Zone";
            this.toolTips.SetToolTip(this.cbDesktopZone, "Displays a zone in the top-left that allows you to switch to the desktop.");
            this.cbDesktopZone.UseVisualStyleBackColor = true;
            // 
            // comboMajorZones
            // 
            this.comboMajorZones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMajorZones.FormattingEnabled = true;
            this.comboMajorZones.Items.AddRange(new object[] {
            "3",
            "8",
            "15",
            "24"});
            this.comboMajorZones.Location = new System.Drawing.Point(205, 61);
            this.comboMajorZones.Name = "comboMajorZones";
            this.comboMajorZones.Size = new System.Drawing.Size(53, 21);
            this.comboMajorZones.TabIndex = 4;
            // 
            // lMajorAppZones
            // 
            this.lMajorAppZones.AutoSize = true;
            this.lMajorAppZones.Location = new System.Drawing.Point(26, 64);
            this.lMajorAppZones.Name = "lMajorAppZones";
            this.lMajorAppZones.Size = new System.Drawing.Size(172, 13);
            this.lMajorAppZones.TabIndex = 1;
            this.lMajorAppZones.Text = "Number of major application zones:";
            // 
            // cbZoneMorphEnabled
            // 
            this.cbZoneMorphEnabled.AutoSize = true;
            this.cbZoneMorphEnabled.Checked = true;
            this.cbZoneMorphEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbZoneMorphEnabled.Location = new System.Drawing.Point(11, 42);
            this.cbZoneMorphEnabled.Name = "cbZoneMorphEnabled";
            this.cbZoneMorphEnabled.Size = new System.Drawing.Size(158, 17);
            this.cbZoneMorphEnabled.TabIndex = 2;
            this.cbZoneMorphEnabled.Text = "Allow zones to morph in size";
            this.toolTips.SetToolTip(this.cbZoneMorphEnabled, "When left checked, the application zones will shrink and expand based on how often" +
                    " they are used.");
            this.cbZoneMorphEnabled.UseVisualStyleBackColor = true;
            // 
            // gbThumbnailLayout
            // 
            this.gbThumbnailLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbThumbnailLayout.Controls.Add(this.rbAlphabetical);
            this.gbThumbnailLayout.Controls.Add(this.rbFrecency);
            this.gbThumbnailLayout.Controls.Add(this.rbCreationTime);
            this.gbThumbnailLayout.Location = new System.Drawing.Point(285, 118);
            this.gbThumbnailLayout.Name = "gbThumbnailLayout";
            this.gbThumbnailLayout.Size = new System.Drawing.Size(308, 44);
            this.gbThumbnailLayout.TabIndex = 8;
            this.gbThumbnailLayout.TabStop = false;
            this.gbThumbnailLayout.Text = "Thumbnail Ordering";
            // 
            // rbAlphabetical
            // 
            this.rbAlphabetical.AutoSize = true;
            this.rbAlphabetical.Location = new System.Drawing.Point(11, 19);
            this.rbAlphabetical.Name = "rbAlphabetical";
            this.rbAlphabetical.Size = new System.Drawing.Size(83, 17);
            this.rbAlphabetical.TabIndex = 6;
            this.rbAlphabetical.TabStop = true;
            this.rbAlphabetical.Text = "Alphabetical";
            this.toolTips.SetToolTip(this.rbAlphabetical, "Tile thumbnails in order of \"frecency\" - a combination of frequency and recency.");
            this.rbAlphabetical.UseVisualStyleBackColor = true;
            // 
            // rbFrecency
            // 
            this.rbFrecency.AutoSize = true;
            this.rbFrecency.Location = new System.Drawing.Point(109, 19);
            this.rbFrecency.Name = "rbFrecency";
            this.rbFrecency.Size = new System.Drawing.Size(69, 17);
            this.rbFrecency.TabIndex = 5;
            this.rbFrecency.TabStop = true;
            this.rbFrecency.Text = "Frecency";
            this.toolTips.SetToolTip(this.rbFrecency, "Tile thumbnails in order of \"frecency\" - a combination of frequency and recency.");
            this.rbFrecency.UseVisualStyleBackColor = true;
            // 
            // rbCreationTime
            // 
            this.rbCreationTime.AutoSize = true;
            this.rbCreationTime.Location = new System.Drawing.Point(205, 19);
            this.rbCreationTime.Name = "rbCreationTime";
            this.rbCreationTime.Size = new System.Drawing.Size(90, 17);
            this.rbCreationTime.TabIndex = 4;
            this.rbCreationTime.TabStop = true;
            this.rbCreationTime.Text = "Creation Time";
            this.toolTips.SetToolTip(this.rbCreationTime, "Tile thumbnails in order of frequency of use.");
            this.rbCreationTime.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.lHighlightColor);
            this.groupBox8.Controls.Add(this.bHighlightColor);
            this.groupBox8.Controls.Add(this.rbHighlightRectangle);
            this.groupBox8.Controls.Add(this.rbHighlightPulse);
            this.groupBox8.Controls.Add(this.rbHighlightNone);
            this.groupBox8.Controls.Add(this.label2);
            this.groupBox8.Controls.Add(this.cbThumbnailZoom);
            this.groupBox8.Location = new System.Drawing.Point(285, 167);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(308, 136);
            this.groupBox8.TabIndex = 2;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Effects";
            // 
            // lHighlightColor
            // 
            this.lHighlightColor.AutoSize = true;
            this.lHighlightColor.Location = new System.Drawing.Point(177, 85);
            this.lHighlightColor.Name = "lHighlightColor";
            this.lHighlightColor.Size = new System.Drawing.Size(40, 13);
            this.lHighlightColor.TabIndex = 22;
            this.lHighlightColor.Text = "Colour:";
            // 
            // bHighlightColor
            // 
            this.bHighlightColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bHighlightColor.Location = new System.Drawing.Point(177, 101);
            this.bHighlightColor.Name = "bHighlightColor";
            this.bHighlightColor.Size = new System.Drawing.Size(116, 22);
            this.bHighlightColor.TabIndex = 21;
            this.bHighlightColor.UseVisualStyleBackColor = true;
            this.bHighlightColor.Click += new System.EventHandler(this.bHighlightColor_Click);
            // 
            // rbHighlightRectangle
            // 
            this.rbHighlightRectangle.AutoSize = true;
            this.rbHighlightRectangle.Location = new System.Drawing.Point(21, 83);
            this.rbHighlightRectangle.Name = "rbHighlightRectangle";
            this.rbHighlightRectangle.Size = new System.Drawing.Size(119, 17);
            this.rbHighlightRectangle.TabIndex = 19;
            this.rbHighlightRectangle.TabStop = true;
            this.rbHighlightRectangle.Text = "Coloured Rectangle";
            this.toolTips.SetToolTip(this.rbHighlightRectangle, "Show a static border rectangle around the active thumbnail.");
            this.rbHighlightRectangle.UseVisualStyleBackColor = true;
            this.rbHighlightRectangle.CheckedChanged += new System.EventHandler(this.rbHighlightRectangle_CheckedChanged);
            // 
            // rbHighlightPulse
            // 
            this.rbHighlightPulse.AutoSize = true;
            this.rbHighlightPulse.Location = new System.Drawing.Point(21, 106);
            this.rbHighlightPulse.Name = "rbHighlightPulse";
            this.rbHighlightPulse.Size = new System.Drawing.Size(111, 17);
            this.rbHighlightPulse.TabIndex = 18;
            this.rbHighlightPulse.TabStop = true;
            this.rbHighlightPulse.Text = "Pulsing Rectangle";
            this.toolTips.SetToolTip(this.rbHighlightPulse, "Show a pulsing border rectangle around the active thumbnail.");
            this.rbHighlightPulse.UseVisualStyleBackColor = true;
            this.rbHighlightPulse.CheckedChanged += new System.EventHandler(this.rbHighlightPulse_CheckedChanged);
            // 
            // rbHighlightNone
            // 
            this.rbHighlightNone.AutoSize = true;
            this.rbHighlightNone.Location = new System.Drawing.Point(21, 60);
            this.rbHighlightNone.Name = "rbHighlightNone";
            this.rbHighlightNone.Size = new System.Drawing.Size(51, 17);
            this.rbHighlightNone.TabIndex = 17;
            this.rbHighlightNone.TabStop = true;
            this.rbHighlightNone.Text = "None";
            this.toolTips.SetToolTip(this.rbHighlightNone, "No highlighting for active window");
            this.rbHighlightNone.UseVisualStyleBackColor = true;
            this.rbHighlightNone.CheckedChanged += new System.EventHandler(this.rbHighlightNone_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Active window highlighting:";
            // 
            // cbThumbnailZoom
            // 
            this.cbThumbnailZoom.AutoSize = true;
            this.cbThumbnailZoom.Location = new System.Drawing.Point(6, 19);
            this.cbThumbnailZoom.Name = "cbThumbnailZoom";
            this.cbThumbnailZoom.Size = new System.Drawing.Size(194, 17);
            this.cbThumbnailZoom.TabIndex = 15;
            this.cbThumbnailZoom.Text = "Enable window caption zoom effect";
            this.toolTips.SetToolTip(this.cbThumbnailZoom, "Enable the Windows \"restore window\" caption animation when switching to a window.");
            this.cbThumbnailZoom.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.panel1);
            this.groupBox7.Controls.Add(this.rbCentre);
            this.groupBox7.Controls.Add(this.rbCursor);
            this.groupBox7.Controls.Add(this.rbFullScreen);
            this.groupBox7.Location = new System.Drawing.Point(6, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(273, 69);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Display mode";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rb320240);
            this.panel1.Controls.Add(this.rb800600);
            this.panel1.Controls.Add(this.rb640480);
            this.panel1.Location = new System.Drawing.Point(0, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(273, 24);
            this.panel1.TabIndex = 6;
            // 
            // rb320240
            // 
            this.rb320240.AutoSize = true;
            this.rb320240.Location = new System.Drawing.Point(9, 0);
            this.rb320240.Name = "rb320240";
            this.rb320240.Size = new System.Drawing.Size(66, 17);
            this.rb320240.TabIndex = 3;
            this.rb320240.TabStop = true;
            this.rb320240.Text = "320x240";
            this.rb320240.UseVisualStyleBackColor = true;
            // 
            // rb800600
            // 
            this.rb800600.AutoSize = true;
            this.rb800600.Location = new System.Drawing.Point(178, 0);
            this.rb800600.Name = "rb800600";
            this.rb800600.Size = new System.Drawing.Size(66, 17);
            this.rb800600.TabIndex = 5;
            this.rb800600.TabStop = true;
            this.rb800600.Text = "800x600";
            this.rb800600.UseVisualStyleBackColor = true;
            // 
            // rb640480
            // 
            this.rb640480.AutoSize = true;
            this.rb640480.Location = new System.Drawing.Point(92, 0);
            this.rb640480.Name = "rb640480";
            this.rb640480.Size = new System.Drawing.Size(66, 17);
            this.rb640480.TabIndex = 4;
            this.rb640480.TabStop = true;
            this.rb640480.Text = "640x480";
            this.rb640480.UseVisualStyleBackColor = true;
            // 
            // rbCentre
            // 
            this.rbCentre.AutoSize = true;
            this.rbCentre.Location = new System.Drawing.Point(92, 19);
            this.rbCentre.Name = "rbCentre";
            this.rbCentre.Size = new System.Drawing.Size(56, 17);
            this.rbCentre.TabIndex = 2;
            this.rbCentre.TabStop = true;
            this.rbCentre.Text = "Centre";
            this.toolTips.SetToolTip(this.rbCentre, "Display the switcher at the centre of the screen.");
            this.rbCentre.UseVisualStyleBackColor = true;
            this.rbCentre.CheckedChanged += new System.EventHandler(this.rbCentre_CheckedChanged);
            // 
            // rbCursor
            // 
            this.rbCursor.AutoSize = true;
            this.rbCursor.Location = new System.Drawing.Point(178, 19);
            this.rbCursor.Name = "rbCursor";
            this.rbCursor.Size = new System.Drawing.Size(55, 17);
            this.rbCursor.TabIndex = 1;
            this.rbCursor.TabStop = true;
            this.rbCursor.Text = "Cursor";
            this.toolTips.SetToolTip(this.rbCursor, "Display the switcher at the cursor\'s current location.");
            this.rbCursor.UseVisualStyleBackColor = true;
            this.rbCursor.CheckedChanged += new System.EventHandler(this.rbCursor_CheckedChanged);
            // 
            // rbFullScreen
            // 
            this.rbFullScreen.AutoSize = true;
            this.rbFullScreen.Location = new System.Drawing.Point(9, 19);
            this.rbFullScreen.Name = "rbFullScreen";
            this.rbFullScreen.Size = new System.Drawing.Size(73, 17);
            this.rbFullScreen.TabIndex = 0;
            this.rbFullScreen.TabStop = true;
            this.rbFullScreen.Text = "Fullscreen";
            this.toolTips.SetToolTip(this.rbFullScreen, "Display the switcher in full screen mode.");
            this.rbFullScreen.UseVisualStyleBackColor = true;
            this.rbFullScreen.CheckedChanged += new System.EventHandler(this.rbFullScreen_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.cbCustomBinding);
            this.groupBox6.Controls.Add(this.tbCustomBinding);
            this.groupBox6.Controls.Add(this.cbLeftRightClick);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.cbAltTab);
            this.groupBox6.Controls.Add(this.cbMiddleClick);
            this.groupBox6.Controls.Add(this.cbHideOnRightClick);
            this.groupBox6.Controls.Add(this.cbRunApp);
            this.groupBox6.Controls.Add(this.rbZCSwitch);
            this.groupBox6.Controls.Add(this.rbZCHide);
            this.groupBox6.Controls.Add(this.rbZCNone);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Location = new System.Drawing.Point(6, 83);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(273, 220);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Click Actions";
            // 
            // cbCustomBinding
            // 
            this.cbCustomBinding.AutoSize = true;
            this.cbCustomBinding.Location = new System.Drawing.Point(9, 60);
            this.cbCustomBinding.Name = "cbCustomBinding";
            this.cbCustomBinding.Size = new System.Drawing.Size(101, 17);
            this.cbCustomBinding.TabIndex = 12;
            this.cbCustomBinding.Text = "Custom binding:";
            this.cbCustomBinding.UseVisualStyleBackColor = true;
            this.cbCustomBinding.CheckedChanged += new System.EventHandler(this.cbCustomBinding_CheckedChanged);
            // 
            // tbCustomBinding
            // 
            this.tbCustomBinding.AcceptsReturn = true;
            this.tbCustomBinding.AcceptsTab = true;
            this.tbCustomBinding.Enabled = false;
            this.tbCustomBinding.Location = new System.Drawing.Point(113, 58);
            this.tbCustomBinding.Multiline = true;
            this.tbCustomBinding.Name = "tbCustomBinding";
            this.tbCustomBinding.Size = new System.Drawing.Size(80, 20);
            this.tbCustomBinding.TabIndex = 11;
            this.tbCustomBinding.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCustomBinding_KeyDown);
            this.tbCustomBinding.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCustomBinding_KeyPress);
            // 
            // cbLeftRightClick
            // 
            this.cbLeftRightClick.AutoSize = true;
            this.cbLeftRightClick.Location = new System.Drawing.Point(166, 35);
            this.cbLeftRightClick.Name = "cbLeftRightClick";
            this.cbLeftRightClick.Size = new System.Drawing.Size(100, 17);
            this.cbLeftRightClick.TabIndex = 10;
            this.cbLeftRightClick.Text = "Left+Right-click";
            this.cbLeftRightClick.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 13);
            this.label12.TabIndex = 9;
            this.label12.Text = "Show switcher on:";
            // 
            // cbAltTab
            // 
            this.cbAltTab.AutoSize = true;
            this.cbAltTab.Location = new System.Drawing.Point(9, 35);
            this.cbAltTab.Name = "cbAltTab";
            this.cbAltTab.Size = new System.Drawing.Size(63, 17);
            this.cbAltTab.TabIndex = 8;
            this.cbAltTab.Text = "Alt+Tab";
            this.toolTips.SetToolTip(this.cbAltTab, "Show the task switcher when Alt+Tab is pressed.");
            this.cbAltTab.UseVisualStyleBackColor = true;
            // 
            // cbMiddleClick
            // 
            this.cbMiddleClick.AutoSize = true;
            this.cbMiddleClick.Location = new System.Drawing.Point(78, 35);
            this.cbMiddleClick.Name = "cbMiddleClick";
            this.cbMiddleClick.Size = new System.Drawing.Size(82, 17);
            this.cbMiddleClick.TabIndex = 6;
            this.cbMiddleClick.Text = "Middle-click";
            this.toolTips.SetToolTip(this.cbMiddleClick, "Show the task switcher when the middle mouse button is clicked.");
            this.cbMiddleClick.UseVisualStyleBackColor = true;
            // 
            // cbHideOnRightClick
            // 
            this.cbHideOnRightClick.AutoSize = true;
            this.cbHideOnRightClick.Location = new System.Drawing.Point(9, 84);
            this.cbHideOnRightClick.Name = "cbHideOnRightClick";
            this.cbHideOnRightClick.Size = new System.Drawing.Size(153, 17);
            this.cbHideOnRightClick.TabIndex = 5;
            this.cbHideOnRightClick.Text = "Hide switcher on right-click";
            this.toolTips.SetToolTip(this.cbHideOnRightClick, "Hide the task switcher when the right mouse button is clicked.");
            this.cbHideOnRightClick.UseVisualStyleBackColor = true;
            // 
            // cbRunApp
            // 
            this.cbRunApp.AutoSize = true;
            this.cbRunApp.Location = new System.Drawing.Point(42, 197);
            this.cbRunApp.Name = "cbRunApp";
            this.cbRunApp.Size = new System.Drawing.Size(161, 17);
            this.cbRunApp.TabIndex = 4;
            this.cbRunApp.Text = "Run app if no windows open";
            this.toolTips.SetToolTip(this.cbRunApp, "Run the app if it is not already running.");
            this.cbRunApp.UseVisualStyleBackColor = true;
            // 
            // rbZCSwitch
            // 
            this.rbZCSwitch.AutoSize = true;
            this.rbZCSwitch.Location = new System.Drawing.Point(22, 174);
            this.rbZCSwitch.Name = "rbZCSwitch";
            this.rbZCSwitch.Size = new System.Drawing.Size(91, 17);
            this.rbZCSwitch.TabIndex = 3;
            this.rbZCSwitch.TabStop = true;
            this.rbZCSwitch.Text = "Switch to App";
            this.toolTips.SetToolTip(this.rbZCSwitch, "Switch to the foremost window of the zone when its background is clicked.");
            this.rbZCSwitch.UseVisualStyleBackColor = true;
            this.rbZCSwitch.CheckedChanged += new System.EventHandler(this.rbZCSwitch_CheckedChanged);
            // 
            // rbZCHide
            // 
            this.rbZCHide.AutoSize = true;
            this.rbZCHide.Location = new System.Drawing.Point(22, 151);
            this.rbZCHide.Name = "rbZCHide";
            this.rbZCHide.Size = new System.Drawing.Size(130, 17);
            this.rbZCHide.TabIndex = 2;
            this.rbZCHide.TabStop = true;
            this.rbZCHide.Text = "Hide WindowSwitcher";
            this.toolTips.SetToolTip(this.rbZCHide, "Hide the task switcher when zone background is clicked.");
            this.rbZCHide.UseVisualStyleBackColor = true;
            // 
            // rbZCNone
            // 
            this.rbZCNone.AutoSize = true;
            this.rbZCNone.Location = new System.Drawing.Point(22, 128);
            this.rbZCNone.Name = "rbZCNone";
            this.rbZCNone.Size = new System.Drawing.Size(79, 17);
            this.rbZCNone.TabIndex = 1;
            this.rbZCNone.TabStop = true;
            this.rbZCNone.Text = "Do Nothing";
            this.toolTips.SetToolTip(this.rbZCNone, "Do nothing when zone background is clicked.");
            this.rbZCNone.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 112);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(172, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "When zone background is clicked:";
            // 
            // tabZoneStyle
            // 
            this.tabZoneStyle.Controls.Add(this.groupBox1);
            this.tabZoneStyle.Controls.Add(this.groupBox5);
            this.tabZoneStyle.Controls.Add(this.groupBox3);
            this.tabZoneStyle.Controls.Add(this.groupBox4);
            this.tabZoneStyle.Controls.Add(this.groupBox2);
            this.tabZoneStyle.Location = new System.Drawing.Point(4, 22);
            this.tabZoneStyle.Name = "tabZoneStyle";
            this.tabZoneStyle.Padding = new System.Windows.Forms.Padding(3);
            this.tabZoneStyle.Size = new System.Drawing.Size(599, 355);
            this.tabZoneStyle.TabIndex = 1;
            this.tabZoneStyle.Text = "Zone Style";
            this.tabZoneStyle.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bChangeThumbnailFont);
            this.groupBox1.Controls.Add(this.lTFontStyle);
            this.groupBox1.Controls.Add(this.lTFontSize);
            this.groupBox1.Controls.Add(this.lTFontFace);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Location = new System.Drawing.Point(6, 97);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 80);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Window Title Font";
            // 
            // bChangeThumbnailFont
            // 
            this.bChangeThumbnailFont.Location = new System.Drawing.Point(138, 13);
            this.bChangeThumbnailFont.Name = "bChangeThumbnailFont";
            this.bChangeThumbnailFont.Size = new System.Drawing.Size(104, 59);
            this.bChangeThumbnailFont.TabIndex = 7;
            this.bChangeThumbnailFont.Text = "Change...";
            this.bChangeThumbnailFont.UseVisualStyleBackColor = true;
            this.bChangeThumbnailFont.Click += new System.EventHandler(this.bChangeThumbnailFont_Click);
            // 
            // lTFontStyle
            // 
            this.lTFontStyle.AutoSize = true;
            this.lTFontStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTFontStyle.Location = new System.Drawing.Point(49, 53);
            this.lTFontStyle.Name = "lTFontStyle";
            this.lTFontStyle.Size = new System.Drawing.Size(32, 13);
            this.lTFontStyle.TabIndex = 5;
            this.lTFontStyle.Text = "Bold";
            // 
            // lTFontSize
            // 
            this.lTFontSize.AutoSize = true;
            this.lTFontSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTFontSize.Location = new System.Drawing.Point(49, 36);
            this.lTFontSize.Name = "lTFontSize";
            this.lTFontSize.Size = new System.Drawing.Size(32, 13);
            this.lTFontSize.TabIndex = 4;
            this.lTFontSize.Text = "12pt";
            // 
            // lTFontFace
            // 
            this.lTFontFace.AutoSize = true;
            this.lTFontFace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTFontFace.Location = new System.Drawing.Point(49, 19);
            this.lTFontFace.Name = "lTFontFace";
            this.lTFontFace.Size = new System.Drawing.Size(32, 13);
            this.lTFontFace.TabIndex = 3;
            this.lTFontFace.Text = "Arial";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 53);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(33, 13);
            this.label29.TabIndex = 2;
            this.label29.Text = "Style:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(13, 36);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(30, 13);
            this.label30.TabIndex = 1;
            this.label30.Text = "Size:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(13, 19);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(31, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Font:";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.bLineColor);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.bBackgroundColor);
            this.groupBox5.Controls.Add(this.bFontColor);
            this.groupBox5.Location = new System.Drawing.Point(135, 183);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(119, 166);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Colors";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Border";
            // 
            // bLineColor
            // 
            this.bLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bLineColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bLineColor.Location = new System.Drawing.Point(6, 132);
            this.bLineColor.Name = "bLineColor";
            this.bLineColor.Size = new System.Drawing.Size(107, 22);
            this.bLineColor.TabIndex = 4;
            this.bLineColor.UseVisualStyleBackColor = true;
            this.bLineColor.Click += new System.EventHandler(this.bLineColor_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 69);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "Background";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Font";
            // 
            // bBackgroundColor
            // 
            this.bBackgroundColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bBackgroundColor.Location = new System.Drawing.Point(6, 85);
            this.bBackgroundColor.Name = "bBackgroundColor";
            this.bBackgroundColor.Size = new System.Drawing.Size(107, 22);
            this.bBackgroundColor.TabIndex = 1;
            this.bBackgroundColor.UseVisualStyleBackColor = true;
            this.bBackgroundColor.Click += new System.EventHandler(this.bBackgroundColor_Click);
            // 
            // bFontColor
            // 
            this.bFontColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bFontColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bFontColor.Location = new System.Drawing.Point(6, 37);
            this.bFontColor.Name = "bFontColor";
            this.bFontColor.Size = new System.Drawing.Size(107, 22);
            this.bFontColor.TabIndex = 0;
            this.bFontColor.UseVisualStyleBackColor = true;
            this.bFontColor.Click += new System.EventHandler(this.bFontColor_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.rbNoIcon);
            this.groupBox3.Controls.Add(this.cbCentreStretched);
            this.groupBox3.Controls.Add(this.lOpacity);
            this.groupBox3.Controls.Add(this.comboIconOpacity);
            this.groupBox3.Controls.Add(this.rbTopLeftMedium);
            this.groupBox3.Controls.Add(this.rbTopLeftSmall);
            this.groupBox3.Location = new System.Drawing.Point(6, 183);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(123, 166);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Icon Style";
            // 
            // rbNoIcon
            // 
            this.rbNoIcon.AutoSize = true;
            this.rbNoIcon.Location = new System.Drawing.Point(6, 19);
            this.rbNoIcon.Name = "rbNoIcon";
            this.rbNoIcon.Size = new System.Drawing.Size(51, 17);
            this.rbNoIcon.TabIndex = 6;
            this.rbNoIcon.Text = "None";
            this.toolTips.SetToolTip(this.rbNoIcon, "Displays no icon in the top-left corner.");
            this.rbNoIcon.UseVisualStyleBackColor = true;
            this.rbNoIcon.CheckedChanged += new System.EventHandler(this.rbNoIcon_CheckedChanged);
            // 
            // cbCentreStretched
            // 
            this.cbCentreStretched.AutoSize = true;
            this.cbCentreStretched.Location = new System.Drawing.Point(6, 99);
            this.cbCentreStretched.Name = "cbCentreStretched";
            this.cbCentreStretched.Size = new System.Drawing.Size(108, 17);
            this.cbCentreStretched.TabIndex = 5;
            this.cbCentreStretched.Text = "Background Icon";
            this.toolTips.SetToolTip(this.cbCentreStretched, "Displays the application icon in the background of the zone.");
            this.cbCentreStretched.UseVisualStyleBackColor = true;
            this.cbCentreStretched.CheckedChanged += new System.EventHandler(this.cbCentreStretched_CheckedChanged);
            // 
            // lOpacity
            // 
            this.lOpacity.AutoSize = true;
            this.lOpacity.Location = new System.Drawing.Point(6, 135);
            this.lOpacity.Name = "lOpacity";
            this.lOpacity.Size = new System.Drawing.Size(46, 13);
            this.lOpacity.TabIndex = 4;
            this.lOpacity.Text = "Opacity:";
            // 
            // comboIconOpacity
            // 
            this.comboIconOpacity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIconOpacity.FormattingEnabled = true;
            this.comboIconOpacity.Items.AddRange(new object[] {
            "1.0",
            "0.9",
            "0.8",
            "0.7",
            "0.6",
            "0.5",
            "0.4",
            "0.3",
            "0.2",
            "0.1"});
            this.comboIconOpacity.Location = new System.Drawing.Point(58, 132);
            this.comboIconOpacity.Name = "comboIconOpacity";
            this.comboIconOpacity.Size = new System.Drawing.Size(53, 21);
            this.comboIconOpacity.TabIndex = 3;
            this.comboIconOpacity.SelectedIndexChanged += new System.EventHandler(this.comboIconOpacity_SelectedIndexChanged);
            // 
            // rbTopLeftMedium
            // 
            this.rbTopLeftMedium.AutoSize = true;
            this.rbTopLeftMedium.Location = new System.Drawing.Point(6, 67);
            this.rbTopLeftMedium.Name = "rbTopLeftMedium";
            this.rbTopLeftMedium.Size = new System.Drawing.Size(105, 17);
            this.rbTopLeftMedium.TabIndex = 1;
            this.rbTopLeftMedium.Text = "Top Left Medium";
            this.rbTopLeftMedium.UseVisualStyleBackColor = true;
            this.rbTopLeftMedium.CheckedChanged += new System.EventHandler(this.rbTopLeftMedium_CheckedChanged);
            // 
            // rbTopLeftSmall
            // 
            this.rbTopLeftSmall.AutoSize = true;
            this.rbTopLeftSmall.Checked = true;
            this.rbTopLeftSmall.Location = new System.Drawing.Point(6, 42);
            this.rbTopLeftSmall.Name = "rbTopLeftSmall";
            this.rbTopLeftSmall.Size = new System.Drawing.Size(93, 17);
            this.rbTopLeftSmall.TabIndex = 0;
            this.rbTopLeftSmall.TabStop = true;
            this.rbTopLeftSmall.Text = "Top Left Small";
            this.rbTopLeftSmall.UseVisualStyleBackColor = true;
            this.rbTopLeftSmall.CheckedChanged += new System.EventHandler(this.rbTopLeftSmall_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.previewZone);
            this.groupBox4.Location = new System.Drawing.Point(260, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(333, 343);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Preview";
            // 
            // previewZone
            // 
            this.previewZone.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.previewZone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.previewZone.BackgroundIcon = false;
            this.previewZone.FontColor = System.Drawing.Color.Black;
            this.previewZone.IconDisplayFormat = WindowSwitcher.IconDisplayFormat.TopLeftMedium;
            this.previewZone.IconOpacity = 0.6;
            this.previewZone.LineColor = System.Drawing.Color.Black;
            this.previewZone.Location = new System.Drawing.Point(6, 19);
            this.previewZone.Name = "previewZone";
            this.previewZone.Size = new System.Drawing.Size(321, 318);
            this.previewZone.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bChangeFont);
            this.groupBox2.Controls.Add(this.lFontStyle);
            this.groupBox2.Controls.Add(this.lFontSize);
            this.groupBox2.Controls.Add(this.lFontFace);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(248, 85);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "App Title Font";
            // 
            // bChangeFont
            // 
            this.bChangeFont.Location = new System.Drawing.Point(138, 13);
            this.bChangeFont.Name = "bChangeFont";
            this.bChangeFont.Size = new System.Drawing.Size(104, 59);
            this.bChangeFont.TabIndex = 7;
            this.bChangeFont.Text = "Change...";
            this.bChangeFont.UseVisualStyleBackColor = true;
            this.bChangeFont.Click += new System.EventHandler(this.bChangeFont_Click);
            // 
            // lFontStyle
            // 
            this.lFontStyle.AutoSize = true;
            this.lFontStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFontStyle.Location = new System.Drawing.Point(49, 53);
            this.lFontStyle.Name = "lFontStyle";
            this.lFontStyle.Size = new System.Drawing.Size(32, 13);
            this.lFontStyle.TabIndex = 5;
            this.lFontStyle.Text = "Bold";
            // 
            // lFontSize
            // 
            this.lFontSize.AutoSize = true;
            this.lFontSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFontSize.Location = new System.Drawing.Point(49, 36);
            this.lFontSize.Name = "lFontSize";
            this.lFontSize.Size = new System.Drawing.Size(32, 13);
            this.lFontSize.TabIndex = 4;
            this.lFontSize.Text = "12pt";
            // 
            // lFontFace
            // 
            this.lFontFace.AutoSize = true;
            this.lFontFace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFontFace.Location = new System.Drawing.Point(49, 19);
            this.lFontFace.Name = "lFontFace";
            this.lFontFace.Size = new System.Drawing.Size(32, 13);
            this.lFontFace.TabIndex = 3;
            this.lFontFace.Text = "Arial";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(33, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Style:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Size:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Font:";
            // 
            // tabApps
            // 
            this.tabApps.Controls.Add(this.gbAppManual);
            this.tabApps.Controls.Add(this.groupBox10);
            this.tabApps.Controls.Add(this.gbAppAutoDetect);
            this.tabApps.Location = new System.Drawing.Point(4, 22);
            this.tabApps.Name = "tabApps";
            this.tabApps.Padding = new System.Windows.Forms.Padding(3);
            this.tabApps.Size = new System.Drawing.Size(599, 355);
            this.tabApps.TabIndex = 2;
            this.tabApps.Text = "Recognised Apps";
            this.tabApps.UseVisualStyleBackColor = true;
            // 
            // gbAppManual
            // 
            this.gbAppManual.Controls.Add(this.bMoveDownIncluded);
            this.gbAppManual.Controls.Add(this.bMoveUpIncluded);
            this.gbAppManual.Controls.Add(this.bRenameIncluded);
            this.gbAppManual.Controls.Add(this.bSetFrequencyIncluded);
            this.gbAppManual.Controls.Add(this.bResetFrequencyIncluded);
            this.gbAppManual.Controls.Add(this.bImportFromAutoDetect);
            this.gbAppManual.Controls.Add(this.bAddIncluded);
            this.gbAppManual.Controls.Add(this.bRemoveIncluded);
            this.gbAppManual.Controls.Add(this.lvIncludedApps);
            this.gbAppManual.Location = new System.Drawing.Point(6, 59);
            this.gbAppManual.Name = "gbAppManual";
            this.gbAppManual.Size = new System.Drawing.Size(587, 290);
            this.gbAppManual.TabIndex = 9;
            this.gbAppManual.TabStop = false;
            this.gbAppManual.Text = "Recognised Apps:";
            // 
            // bMoveDownIncluded
            // 
            this.bMoveDownIncluded.Enabled = false;
            this.bMoveDownIncluded.Location = new System.Drawing.Point(237, 111);
            this.bMoveDownIncluded.Name = "bMoveDownIncluded";
            this.bMoveDownIncluded.Size = new System.Drawing.Size(75, 23);
            this.bMoveDownIncluded.TabIndex = 16;
            this.bMoveDownIncluded.Text = "Move Down";
            this.bMoveDownIncluded.UseVisualStyleBackColor = true;
            this.bMoveDownIncluded.Click += new System.EventHandler(this.bMoveDownIncluded_Click);
            // 
            // bMoveUpIncluded
            // 
            this.bMoveUpIncluded.Enabled = false;
            this.bMoveUpIncluded.Location = new System.Drawing.Point(237, 87);
            this.bMoveUpIncluded.Name = "bMoveUpIncluded";
            this.bMoveUpIncluded.Size = new System.Drawing.Size(75, 23);
            this.bMoveUpIncluded.TabIndex = 15;
            this.bMoveUpIncluded.Text = "Move Up";
            this.bMoveUpIncluded.UseVisualStyleBackColor = true;
            this.bMoveUpIncluded.Click += new System.EventHandler(this.bMoveUpIncluded_Click);
            // 
            // bRenameIncluded
            // 
            this.bRenameIncluded.Enabled = false;
            this.bRenameIncluded.Location = new System.Drawing.Point(237, 140);
            this.bRenameIncluded.Name = "bRenameIncluded";
            this.bRenameIncluded.Size = new System.Drawing.Size(115, 25);
            this.bRenameIncluded.TabIndex = 12;
            this.bRenameIncluded.Text = "Rename...";
            this.bRenameIncluded.UseVisualStyleBackColor = true;
            this.bRenameIncluded.Click += new System.EventHandler(this.bRenameIncluded_Click);
            // 
            // bSetFrequencyIncluded
            // 
            this.bSetFrequencyIncluded.Enabled = false;
            this.bSetFrequencyIncluded.Location = new System.Drawing.Point(237, 167);
            this.bSetFrequencyIncluded.Name = "bSetFrequencyIncluded";
            this.bSetFrequencyIncluded.Size = new System.Drawing.Size(115, 25);
            this.bSetFrequencyIncluded.TabIndex = 14;
            this.bSetFrequencyIncluded.Text = "Set Frequency...";
            this.bSetFrequencyIncluded.UseVisualStyleBackColor = true;
            this.bSetFrequencyIncluded.Click += new System.EventHandler(this.bSetFrequencyIncluded_Click);
            // 
            // bResetFrequencyIncluded
            // 
            this.bResetFrequencyIncluded.Enabled = false;
            this.bResetFrequencyIncluded.Location = new System.Drawing.Point(237, 194);
            this.bResetFrequencyIncluded.Name = "bResetFrequencyIncluded";
            this.bResetFrequencyIncluded.Size = new System.Drawing.Size(115, 25);
            this.bResetFrequencyIncluded.TabIndex = 13;
            this.bResetFrequencyIncluded.Text = "Reset Frequency";
            this.bResetFrequencyIncluded.UseVisualStyleBackColor = true;
            this.bResetFrequencyIncluded.Click += new System.EventHandler(this.bResetFrequencyIncluded_Click);
            // 
            // bImportFromAutoDetect
            // 
            this.bImportFromAutoDetect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bImportFromAutoDetect.Location = new System.Drawing.Point(237, 236);
            this.bImportFromAutoDetect.Name = "bImportFromAutoDetect";
            this.bImportFromAutoDetect.Size = new System.Drawing.Size(115, 48);
            this.bImportFromAutoDetect.TabIndex = 6;
            this.bImportFromAutoDetect.Text = "Import from Auto-Detect Mode";
            this.bImportFromAutoDetect.UseVisualStyleBackColor = true;
            this.bImportFromAutoDetect.Click += new System.EventHandler(this.bImportFromAutoDetect_Click);
            // 
            // bAddIncluded
            // 
            this.bAddIncluded.Location = new System.Drawing.Point(237, 19);
            this.bAddIncluded.Name = "bAddIncluded";
            this.bAddIncluded.Size = new System.Drawing.Size(115, 28);
            this.bAddIncluded.TabIndex = 5;
            this.bAddIncluded.Text = "Add...";
            this.bAddIncluded.UseVisualStyleBackColor = true;
            this.bAddIncluded.Click += new System.EventHandler(this.bAddIncluded_Click);
            // 
            // bRemoveIncluded
            // 
            this.bRemoveIncluded.Enabled = false;
            this.bRemoveIncluded.Location = new System.Drawing.Point(237, 53);
            this.bRemoveIncluded.Name = "bRemoveIncluded";
            this.bRemoveIncluded.Size = new System.Drawing.Size(115, 28);
            this.bRemoveIncluded.TabIndex = 4;
            this.bRemoveIncluded.Text = "Remove";
            this.bRemoveIncluded.UseVisualStyleBackColor = true;
            this.bRemoveIncluded.Click += new System.EventHandler(this.bRemoveIncluded_Click);
            // 
            // lvIncludedApps
            // 
            this.lvIncludedApps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvIncludedApps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
            this.lvIncludedApps.FullRowSelect = true;
            this.lvIncludedApps.GridLines = true;
            this.lvIncludedApps.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvIncludedApps.HideSelection = false;
            this.lvIncludedApps.LabelWrap = false;
            this.lvIncludedApps.Location = new System.Drawing.Point(6, 19);
            this.lvIncludedApps.Name = "lvIncludedApps";
            this.lvIncludedApps.Size = new System.Drawing.Size(225, 265);
            this.lvIncludedApps.TabIndex = 3;
            this.lvIncludedApps.UseCompatibleStateImageBehavior = false;
            this.lvIncludedApps.View = System.Windows.Forms.View.Details;
            this.lvIncludedApps.SelectedIndexChanged += new System.EventHandler(this.lvIncludedApps_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Application";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Freq.";
            this.columnHeader3.Width = 50;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.rbAppManual);
            this.groupBox10.Controls.Add(this.rbAppAutoDetect);
            this.groupBox10.Location = new System.Drawing.Point(6, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(587, 47);
            this.groupBox10.TabIndex = 8;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Mode";
            // 
            // rbAppManual
            // 
            this.rbAppManual.AutoSize = true;
            this.rbAppManual.Location = new System.Drawing.Point(298, 19);
            this.rbAppManual.Name = "rbAppManual";
            this.rbAppManual.Size = new System.Drawing.Size(60, 17);
            this.rbAppManual.TabIndex = 1;
            this.rbAppManual.TabStop = true;
            this.rbAppManual.Text = "Manual";
            this.toolTips.SetToolTip(this.rbAppManual, "Include only those applications you specify.");
            this.rbAppManual.UseVisualStyleBackColor = true;
            // 
            // rbAppAutoDetect
            // 
            this.rbAppAutoDetect.AutoSize = true;
            this.rbAppAutoDetect.Location = new System.Drawing.Point(18, 19);
            this.rbAppAutoDetect.Name = "rbAppAutoDetect";
            this.rbAppAutoDetect.Size = new System.Drawing.Size(82, 17);
            this.rbAppAutoDetect.TabIndex = 0;
            this.rbAppAutoDetect.TabStop = true;
            this.rbAppAutoDetect.Text = "Auto-Detect";
            this.toolTips.SetToolTip(this.rbAppAutoDetect, "Automatically detect applications as they are launched.");
            this.rbAppAutoDetect.UseVisualStyleBackColor = true;
            this.rbAppAutoDetect.CheckedChanged += new System.EventHandler(this.rbAppAutoDetect_CheckedChanged);
            // 
            // gbAppAutoDetect
            // 
            this.gbAppAutoDetect.Controls.Add(this.bMoveDown);
            this.gbAppAutoDetect.Controls.Add(this.bMoveUp);
            this.gbAppAutoDetect.Controls.Add(this.bAllow);
            this.gbAppAutoDetect.Controls.Add(this.lvExclude);
            this.gbAppAutoDetect.Controls.Add(this.bExclude);
            this.gbAppAutoDetect.Controls.Add(this.bRename);
            this.gbAppAutoDetect.Controls.Add(this.bSetFrequency);
            this.gbAppAutoDetect.Controls.Add(this.lvApps);
            this.gbAppAutoDetect.Controls.Add(this.bReset);
            this.gbAppAutoDetect.Controls.Add(this.bRemoveSelected);
            this.gbAppAutoDetect.Location = new System.Drawing.Point(6, 59);
            this.gbAppAutoDetect.Name = "gbAppAutoDetect";
            this.gbAppAutoDetect.Size = new System.Drawing.Size(587, 252);
            this.gbAppAutoDetect.TabIndex = 7;
            this.gbAppAutoDetect.TabStop = false;
            this.gbAppAutoDetect.Text = "Recognised Apps:";
            // 
            // bMoveDown
            // 
            this.bMoveDown.Enabled = false;
            this.bMoveDown.Location = new System.Drawing.Point(237, 111);
            this.bMoveDown.Name = "bMoveDown";
            this.bMoveDown.Size = new System.Drawing.Size(75, 23);
            this.bMoveDown.TabIndex = 11;
            this.bMoveDown.Text = "Move Down";
            this.bMoveDown.UseVisualStyleBackColor = true;
            this.bMoveDown.Click += new System.EventHandler(this.bMoveDown_Click);
            // 
            // bMoveUp
            // 
            this.bMoveUp.Enabled = false;
            this.bMoveUp.Location = new System.Drawing.Point(237, 87);
            this.bMoveUp.Name = "bMoveUp";
            this.bMoveUp.Size = new System.Drawing.Size(75, 23);
            this.bMoveUp.TabIndex = 10;
            this.bMoveUp.Text = "Move Up";
            this.bMoveUp.UseVisualStyleBackColor = true;
            this.bMoveUp.Click += new System.EventHandler(this.bMoveUp_Click);
            // 
            // bAllow
            // 
            this.bAllow.Enabled = false;
            this.bAllow.Location = new System.Drawing.Point(237, 53);
            this.bAllow.Name = "bAllow";
            this.bAllow.Size = new System.Drawing.Size(133, 28);
            this.bAllow.TabIndex = 9;
            this.bAllow.Text = "<--- Allow";
            this.bAllow.UseVisualStyleBackColor = true;
            this.bAllow.Click += new System.EventHandler(this.bAllow_Click);
            // 
            // lvExclude
            // 
            this.lvExclude.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvExclude.FullRowSelect = true;
            this.lvExclude.GridLines = true;
            this.lvExclude.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvExclude.HideSelection = false;
            this.lvExclude.LabelWrap = false;
            this.lvExclude.Location = new System.Drawing.Point(376, 19);
            this.lvExclude.Name = "lvExclude";
            this.lvExclude.Size = new System.Drawing.Size(205, 227);
            this.lvExclude.TabIndex = 8;
            this.lvExclude.UseCompatibleStateImageBehavior = false;
            this.lvExclude.View = System.Windows.Forms.View.Details;
            this.lvExclude.SelectedIndexChanged += new System.EventHandler(this.lvExclude_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Excluded Applications";
            this.columnHeader1.Width = 180;
            // 
            // bExclude
            // 
            this.bExclude.Enabled = false;
            this.bExclude.Location = new System.Drawing.Point(237, 19);
            this.bExclude.Name = "bExclude";
            this.bExclude.Size = new System.Drawing.Size(133, 28);
            this.bExclude.TabIndex = 7;
            this.bExclude.Text = "Exclude -->";
            this.bExclude.UseVisualStyleBackColor = true;
            this.bExclude.Click += new System.EventHandler(this.bExclude_Click);
            // 
            // bRename
            // 
            this.bRename.Enabled = false;
            this.bRename.Location = new System.Drawing.Point(237, 140);
            this.bRename.Name = "bRename";
            this.bRename.Size = new System.Drawing.Size(115, 25);
            this.bRename.TabIndex = 4;
            this.bRename.Text = "Rename...";
            this.bRename.UseVisualStyleBackColor = true;
            this.bRename.Click += new System.EventHandler(this.bRename_Click);
            // 
            // bSetFrequency
            // 
            this.bSetFrequency.Enabled = false;
            this.bSetFrequency.Location = new System.Drawing.Point(237, 167);
            this.bSetFrequency.Name = "bSetFrequency";
            this.bSetFrequency.Size = new System.Drawing.Size(115, 25);
            this.bSetFrequency.TabIndex = 6;
            this.bSetFrequency.Text = "Set Frequency...";
            this.bSetFrequency.UseVisualStyleBackColor = true;
            this.bSetFrequency.Click += new System.EventHandler(this.bSetFrequency_Click);
            // 
            // lvApps
            // 
            this.lvApps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colFreq});
            this.lvApps.FullRowSelect = true;
            this.lvApps.GridLines = true;
            this.lvApps.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvApps.HideSelection = false;
            this.lvApps.LabelWrap = false;
            this.lvApps.Location = new System.Drawing.Point(6, 19);
            this.lvApps.Name = "lvApps";
            this.lvApps.Size = new System.Drawing.Size(225, 227);
            this.lvApps.TabIndex = 2;
            this.lvApps.UseCompatibleStateImageBehavior = false;
            this.lvApps.View = System.Windows.Forms.View.Details;
            this.lvApps.SelectedIndexChanged += new System.EventHandler(this.lvApps_SelectedIndexChanged);
            // 
            // colName
            // 
            this.colName.Text = "Application";
            this.colName.Width = 150;
            // 
            // colFreq
            // 
            this.colFreq.Text = "Freq.";
            this.colFreq.Width = 50;
            // 
            // bReset
            // 
            this.bReset.Enabled = false;
            this.bReset.Location = new System.Drawing.Point(237, 194);
            this.bReset.Name = "bReset";
            this.bReset.Size = new System.Drawing.Size(115, 25);
            this.bReset.TabIndex = 5;
            this.bReset.Text = "Reset Frequency";
            this.bReset.UseVisualStyleBackColor = true;
            this.bReset.Click += new System.EventHandler(this.bReset_Click);
            // 
            // bRemoveSelected
            // 
            this.bRemoveSelected.Enabled = false;
            this.bRemoveSelected.Location = new System.Drawing.Point(237, 221);
            this.bRemoveSelected.Name = "bRemoveSelected";
            this.bRemoveSelected.Size = new System.Drawing.Size(115, 25);
            this.bRemoveSelected.TabIndex = 3;
            this.bRemoveSelected.Text = "Remove";
            this.bRemoveSelected.UseVisualStyleBackColor = true;
            this.bRemoveSelected.Click += new System.EventHandler(this.bRemoveSelected_Click);
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Controls.Add(this.cbEnableAdvanced);
            this.tabAdvanced.Controls.Add(this.gbAdvancedEffects);
            this.tabAdvanced.Controls.Add(this.gbThumbnailMorphing);
            this.tabAdvanced.Controls.Add(this.gbZoneMorphing);
            this.tabAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.Size = new System.Drawing.Size(599, 355);
            this.tabAdvanced.TabIndex = 4;
            this.tabAdvanced.Text = "Advanced";
            this.tabAdvanced.UseVisualStyleBackColor = true;
            // 
            // cbEnableAdvanced
            // 
            this.cbEnableAdvanced.AutoSize = true;
            this.cbEnableAdvanced.Checked = true;
            this.cbEnableAdvanced.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEnableAdvanced.Location = new System.Drawing.Point(12, 10);
            this.cbEnableAdvanced.Name = "cbEnableAdvanced";
            this.cbEnableAdvanced.Size = new System.Drawing.Size(167, 17);
            this.cbEnableAdvanced.TabIndex = 9;
            this.cbEnableAdvanced.Text = "I\'m an advanced SCOTZ user";
            this.cbEnableAdvanced.UseVisualStyleBackColor = true;
            this.cbEnableAdvanced.CheckedChanged += new System.EventHandler(this.cbEnableAdvanced_CheckedChanged);
            // 
            // gbAdvancedEffects
            // 
            this.gbAdvancedEffects.Controls.Add(this.cbHighQualityThumbnails);
            this.gbAdvancedEffects.Controls.Add(this.cbSmootherFade);
            this.gbAdvancedEffects.Controls.Add(this.label19);
            this.gbAdvancedEffects.Controls.Add(this.fadeOutCounter);
            this.gbAdvancedEffects.Controls.Add(this.label18);
            this.gbAdvancedEffects.Controls.Add(this.fadeInCounter);
            this.gbAdvancedEffects.Controls.Add(this.label17);
            this.gbAdvancedEffects.Controls.Add(this.comboWindowOpacity);
            this.gbAdvancedEffects.Location = new System.Drawing.Point(6, 33);
            this.gbAdvancedEffects.Name = "gbAdvancedEffects";
            this.gbAdvancedEffects.Size = new System.Drawing.Size(308, 165);
            this.gbAdvancedEffects.TabIndex = 8;
            this.gbAdvancedEffects.TabStop = false;
            this.gbAdvancedEffects.Text = "Effects";
            // 
            // cbHighQualityThumbnails
            // 
            this.cbHighQualityThumbnails.AutoSize = true;
            this.cbHighQualityThumbnails.Location = new System.Drawing.Point(9, 130);
            this.cbHighQualityThumbnails.Name = "cbHighQualityThumbnails";
            this.cbHighQualityThumbnails.Size = new System.Drawing.Size(168, 17);
            this.cbHighQualityThumbnails.TabIndex = 31;
            this.cbHighQualityThumbnails.Text = "Enable high quality thumbnails";
            this.toolTips.SetToolTip(this.cbHighQualityThumbnails, "Enables higher quality thumbnails.");
            this.cbHighQualityThumbnails.UseVisualStyleBackColor = true;
            // 
            // cbSmootherFade
            // 
            this.cbSmootherFade.AutoSize = true;
            this.cbSmootherFade.Location = new System.Drawing.Point(9, 96);
            this.cbSmootherFade.Name = "cbSmootherFade";
            this.cbSmootherFade.Size = new System.Drawing.Size(179, 17);
            this.cbSmootherFade.TabIndex = 30;
            this.cbSmootherFade.Text = "Enable smoother fade transitions";
            this.toolTips.SetToolTip(this.cbSmootherFade, "Enable a fading mode that appears more natural to the eye.");
            this.cbSmootherFade.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 70);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(106, 13);
            this.label19.TabIndex = 29;
            this.label19.Text = "Fade Out Delay (ms):";
            this.toolTips.SetToolTip(this.label19, "The time taken to fade out.");
            // 
            // fadeOutCounter
            // 
            this.fadeOutCounter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fadeOutCounter.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.fadeOutCounter.Location = new System.Drawing.Point(234, 68);
            this.fadeOutCounter.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.fadeOutCounter.Name = "fadeOutCounter";
            this.fadeOutCounter.Size = new System.Drawing.Size(62, 20);
            this.fadeOutCounter.TabIndex = 28;
            this.fadeOutCounter.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 44);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(98, 13);
            this.label18.TabIndex = 27;
            this.label18.Text = "Fade In Delay (ms):";
            this.toolTips.SetToolTip(this.label18, "The time taken to fade in.");
            // 
            // fadeInCounter
            // 
            this.fadeInCounter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fadeInCounter.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.fadeInCounter.Location = new System.Drawing.Point(234, 42);
            this.fadeInCounter.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.fadeInCounter.Name = "fadeInCounter";
            this.fadeInCounter.Size = new System.Drawing.Size(62, 20);
            this.fadeInCounter.TabIndex = 26;
            this.fadeInCounter.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(88, 13);
            this.label17.TabIndex = 25;
            this.label17.Text = "Window Opacity:";
            this.toolTips.SetToolTip(this.label17, "The opacity of the task switcher.");
            // 
            // comboWindowOpacity
            // 
            this.comboWindowOpacity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboWindowOpacity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWindowOpacity.FormattingEnabled = true;
            this.comboWindowOpacity.Items.AddRange(new object[] {
            "1.0",
            "0.9",
            "0.8",
            "0.7",
            "0.6",
            "0.5",
            "0.4",
            "0.3",
            "0.2",
            "0.1"});
            this.comboWindowOpacity.Location = new System.Drawing.Point(234, 15);
            this.comboWindowOpacity.Name = "comboWindowOpacity";
            this.comboWindowOpacity.Size = new System.Drawing.Size(62, 21);
            this.comboWindowOpacity.TabIndex = 24;
            // 
            // gbThumbnailMorphing
            // 
            this.gbThumbnailMorphing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbThumbnailMorphing.Controls.Add(this.label15);
            this.gbThumbnailMorphing.Controls.Add(this.topMarginCounter);
            this.gbThumbnailMorphing.Controls.Add(this.label5);
            this.gbThumbnailMorphing.Controls.Add(this.internalMarginCounter);
            this.gbThumbnailMorphing.Controls.Add(this.windowValueCounter);
            this.gbThumbnailMorphing.Controls.Add(this.label4);
            this.gbThumbnailMorphing.Location = new System.Drawing.Point(6, 201);
            this.gbThumbnailMorphing.Name = "gbThumbnailMorphing";
            this.gbThumbnailMorphing.Size = new System.Drawing.Size(308, 148);
            this.gbThumbnailMorphing.TabIndex = 7;
            this.gbThumbnailMorphing.TabStop = false;
            this.gbThumbnailMorphing.Text = "Thumbnail Morphing";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(61, 13);
            this.label15.TabIndex = 7;
            this.label15.Text = "Top Margin";
            this.toolTips.SetToolTip(this.label15, "The margin that separates thumbnails from the top of their zone.");
            // 
            // topMarginCounter
            // 
            this.topMarginCounter.Location = new System.Drawing.Point(203, 45);
            this.topMarginCounter.Name = "topMarginCounter";
            this.topMarginCounter.Size = new System.Drawing.Size(62, 20);
            this.topMarginCounter.TabIndex = 6;
            this.topMarginCounter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Internal Margin";
            this.toolTips.SetToolTip(this.label5, "The margin between adjacent thumbnails.");
            // 
            // internalMarginCounter
            // 
            this.internalMarginCounter.Location = new System.Drawing.Point(203, 71);
            this.internalMarginCounter.Name = "internalMarginCounter";
            this.internalMarginCounter.Size = new System.Drawing.Size(62, 20);
            this.internalMarginCounter.TabIndex = 4;
            this.internalMarginCounter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // windowValueCounter
            // 
            this.windowValueCounter.Location = new System.Drawing.Point(203, 19);
            this.windowValueCounter.Name = "windowValueCounter";
            this.windowValueCounter.Size = new System.Drawing.Size(62, 20);
            this.windowValueCounter.TabIndex = 2;
            this.windowValueCounter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(156, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Initial Window Frequency Value";
            this.toolTips.SetToolTip(this.label4, "The initial frequency value given to new windows.");
            // 
            // gbZoneMorphing
            // 
            this.gbZoneMorphing.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbZoneMorphing.Controls.Add(this.panel2);
            this.gbZoneMorphing.Controls.Add(this.rbMorphEvery);
            this.gbZoneMorphing.Controls.Add(this.rbMorphInstantly);
            this.gbZoneMorphing.Controls.Add(this.label25);
            this.gbZoneMorphing.Controls.Add(this.morphFrequencyCounter);
            this.gbZoneMorphing.Controls.Add(this.label24);
            this.gbZoneMorphing.Controls.Add(this.label23);
            this.gbZoneMorphing.Controls.Add(this.label22);
            this.gbZoneMorphing.Controls.Add(this.appDecrementFrequencyCounter);
            this.gbZoneMorphing.Controls.Add(this.label21);
            this.gbZoneMorphing.Controls.Add(this.label20);
            this.gbZoneMorphing.Controls.Add(this.appDecrementCounter);
            this.gbZoneMorphing.Controls.Add(this.cbExternIncFreq);
            this.gbZoneMorphing.Controls.Add(this.label14);
            this.gbZoneMorphing.Controls.Add(this.appIncrementCounter);
            this.gbZoneMorphing.Controls.Add(this.label13);
            this.gbZoneMorphing.Controls.Add(this.maxAppValueCounter);
            this.gbZoneMorphing.Controls.Add(this.label3);
            this.gbZoneMorphing.Controls.Add(this.initAppValueCounter);
            this.gbZoneMorphing.Location = new System.Drawing.Point(323, 6);
            this.gbZoneMorphing.Name = "gbZoneMorphing";
            this.gbZoneMorphing.Size = new System.Drawing.Size(273, 343);
            this.gbZoneMorphing.TabIndex = 5;
            this.gbZoneMorphing.TabStop = false;
            this.gbZoneMorphing.Text = "Zone Morphing";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbDisappearNever);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.rbDisappearAfter);
            this.panel2.Controls.Add(this.disappearCounter);
            this.panel2.Controls.Add(this.lDisappear);
            this.panel2.Location = new System.Drawing.Point(6, 290);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(262, 47);
            this.panel2.TabIndex = 19;
            // 
            // rbDisappearNever
            // 
            this.rbDisappearNever.AutoSize = true;
            this.rbDisappearNever.Location = new System.Drawing.Point(123, 26);
            this.rbDisappearNever.Name = "rbDisappearNever";
            this.rbDisappearNever.Size = new System.Drawing.Size(52, 17);
            this.rbDisappearNever.TabIndex = 21;
            this.rbDisappearNever.TabStop = true;
            this.rbDisappearNever.Text = "never";
            this.rbDisappearNever.UseVisualStyleBackColor = true;
            this.rbDisappearNever.CheckedChanged += new System.EventHandler(this.rbDisappearNever_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(224, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "days";
            // 
            // rbDisappearAfter
            // 
            this.rbDisappearAfter.AutoSize = true;
            this.rbDisappearAfter.Location = new System.Drawing.Point(123, 3);
            this.rbDisappearAfter.Name = "rbDisappearAfter";
            this.rbDisappearAfter.Size = new System.Drawing.Size(46, 17);
            this.rbDisappearAfter.TabIndex = 17;
            this.rbDisappearAfter.TabStop = true;
            this.rbDisappearAfter.Text = "after";
            this.rbDisappearAfter.UseVisualStyleBackColor = true;
            this.rbDisappearAfter.CheckedChanged += new System.EventHandler(this.rbDisappearAfter_CheckedChanged);
            // 
            // disappearCounter
            // 
            this.disappearCounter.Location = new System.Drawing.Point(172, 3);
            this.disappearCounter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.disappearCounter.Name = "disappearCounter";
            this.disappearCounter.Size = new System.Drawing.Size(46, 20);
            this.disappearCounter.TabIndex = 16;
            this.disappearCounter.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // lDisappear
            // 
            this.lDisappear.AutoSize = true;
            this.lDisappear.Location = new System.Drawing.Point(3, 7);
            this.lDisappear.Name = "lDisappear";
            this.lDisappear.Size = new System.Drawing.Size(114, 13);
            this.lDisappear.TabIndex = 0;
            this.lDisappear.Text = "Remove unused apps:";
            // 
            // rbMorphEvery
            // 
            this.rbMorphEvery.AutoSize = true;
            this.rbMorphEvery.Location = new System.Drawing.Point(52, 264);
            this.rbMorphEvery.Name = "rbMorphEvery";
            this.rbMorphEvery.Size = new System.Drawing.Size(51, 17);
            this.rbMorphEvery.TabIndex = 18;
            this.rbMorphEvery.TabStop = true;
            this.rbMorphEvery.Text = "every";
            this.toolTips.SetToolTip(this.rbMorphEvery, "Perform morphs periodically.");
            this.rbMorphEvery.UseVisualStyleBackColor = true;
            this.rbMorphEvery.CheckedChanged += new System.EventHandler(this.rbMorphEvery_CheckedChanged);
            // 
            // rbMorphInstantly
            // 
            this.rbMorphInstantly.AutoSize = true;
            this.rbMorphInstantly.Location = new System.Drawing.Point(52, 241);
            this.rbMorphInstantly.Name = "rbMorphInstantly";
            this.rbMorphInstantly.Size = new System.Drawing.Size(214, 17);
            this.rbMorphInstantly.TabIndex = 17;
            this.rbMorphInstantly.TabStop = true;
            this.rbMorphInstantly.Text = "instantly (may decrease responsiveness)";
            this.toolTips.SetToolTip(this.rbMorphInstantly, "Perform a morph on every switch.");
            this.rbMorphInstantly.UseVisualStyleBackColor = true;
            this.rbMorphInstantly.CheckedChanged += new System.EventHandler(this.rbMorphInstantly_CheckedChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(161, 266);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(46, 13);
            this.label25.TabIndex = 16;
            this.label25.Text = "minutes.";
            // 
            // morphFrequencyCounter
            // 
            this.morphFrequencyCounter.Location = new System.Drawing.Point(109, 264);
            this.morphFrequencyCounter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.morphFrequencyCounter.Name = "morphFrequencyCounter";
            this.morphFrequencyCounter.Size = new System.Drawing.Size(46, 20);
            this.morphFrequencyCounter.TabIndex = 15;
            this.morphFrequencyCounter.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 243);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(40, 13);
            this.label24.TabIndex = 14;
            this.label24.Text = "Morph:";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(6, 200);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(261, 29);
            this.label23.TabIndex = 13;
            this.label23.Text = "This will ensure that if an application goes unused for any length of time, its z" +
                "one will shrink.";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(208, 174);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(51, 13);
            this.label22.TabIndex = 12;
            this.label22.Text = "switches.";
            // 
            // appDecrementFrequencyCounter
            // 
            this.appDecrementFrequencyCounter.Location = new System.Drawing.Point(156, 172);
            this.appDecrementFrequencyCounter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.appDecrementFrequencyCounter.Name = "appDecrementFrequencyCounter";
            this.appDecrementFrequencyCounter.Size = new System.Drawing.Size(46, 20);
            this.appDecrementFrequencyCounter.TabIndex = 11;
            this.appDecrementFrequencyCounter.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(117, 174);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(33, 13);
            this.label21.TabIndex = 10;
            this.label21.Text = "every";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 148);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(144, 13);
            this.label20.TabIndex = 9;
            this.label20.Text = "Decrement all frequencies by";
            // 
            // appDecrementCounter
            // 
            this.appDecrementCounter.Location = new System.Drawing.Point(156, 146);
            this.appDecrementCounter.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.appDecrementCounter.Name = "appDecrementCounter";
            this.appDecrementCounter.Size = new System.Drawing.Size(46, 20);
            this.appDecrementCounter.TabIndex = 8;
            this.appDecrementCounter.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // cbExternIncFreq
            // 
            this.cbExternIncFreq.AutoSize = true;
            this.cbExternIncFreq.Location = new System.Drawing.Point(9, 113);
            this.cbExternIncFreq.Name = "cbExternIncFreq";
            this.cbExternIncFreq.Size = new System.Drawing.Size(217, 17);
            this.cbExternIncFreq.TabIndex = 7;
            this.cbExternIncFreq.Text = "Increment Frequency on External Switch";
            this.toolTips.SetToolTip(this.cbExternIncFreq, "When calculating the frequency of use of an application, take into account task s" +
                    "witches performed outside of this application.");
            this.cbExternIncFreq.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 79);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(129, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "App Frequency Increment";
            this.toolTips.SetToolTip(this.label14, "The amount by which zone frequency values are incremented when those zones are ac" +
                    "tivated.");
            // 
            // appIncrementCounter
            // 
            this.appIncrementCounter.Location = new System.Drawing.Point(206, 77);
            this.appIncrementCounter.Name = "appIncrementCounter";
            this.appIncrementCounter.Size = new System.Drawing.Size(62, 20);
            this.appIncrementCounter.TabIndex = 5;
            this.appIncrementCounter.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 53);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(156, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Maximum App Frequency Value";
            this.toolTips.SetToolTip(this.label13, "The maximum frequency value for zones.");
            // 
            // maxAppValueCounter
            // 
            this.maxAppValueCounter.Location = new System.Drawing.Point(206, 51);
            this.maxAppValueCounter.Name = "maxAppValueCounter";
            this.maxAppValueCounter.Size = new System.Drawing.Size(62, 20);
            this.maxAppValueCounter.TabIndex = 3;
            this.maxAppValueCounter.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(153, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Minimum App Frequency Value";
            this.toolTips.SetToolTip(this.label3, "The minimum frequency value, given to new application zones.");
            // 
            // initAppValueCounter
            // 
            this.initAppValueCounter.Location = new System.Drawing.Point(206, 25);
            this.initAppValueCounter.Name = "initAppValueCounter";
            this.initAppValueCounter.Size = new System.Drawing.Size(62, 20);
            this.initAppValueCounter.TabIndex = 0;
            this.initAppValueCounter.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // fontDialog
            // 
            this.fontDialog.AllowVerticalFonts = false;
            this.fontDialog.MaxSize = 28;
            this.fontDialog.MinSize = 8;
            // 
            // bDefaults
            // 
            this.bDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bDefaults.Location = new System.Drawing.Point(11, 399);
            this.bDefaults.Name = "bDefaults";
            this.bDefaults.Size = new System.Drawing.Size(142, 32);
            this.bDefaults.TabIndex = 9;
            this.bDefaults.Text = "Return to defaults...";
            this.toolTips.SetToolTip(this.bDefaults, "Return all settings to their default values.");
            this.bDefaults.UseVisualStyleBackColor = true;
            this.bDefaults.Click += new System.EventHandler(this.bDefaults_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "exe";
            this.openFileDialog.Filter = "Executable files|*.exe";
            this.openFileDialog.InitialDirectory = "C:\\Program Files";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.bDone;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 443);
            this.Controls.Add(this.bDefaults);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.bDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.Text = "WindowSwitcher Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.gbLogging.ResumeLayout(false);
            this.gbLogging.PerformLayout();
            this.gbZoneLayout.ResumeLayout(false);
            this.gbZoneLayout.PerformLayout();
            this.gbThumbnailLayout.ResumeLayout(false);
            this.gbThumbnailLayout.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabZoneStyle.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabApps.ResumeLayout(false);
            this.gbAppManual.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.gbAppAutoDetect.ResumeLayout(false);
            this.tabAdvanced.ResumeLayout(false);
            this.tabAdvanced.PerformLayout();
            this.gbAdvancedEffects.ResumeLayout(false);
            this.gbAdvancedEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fadeOutCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fadeInCounter)).EndInit();
            this.gbThumbnailMorphing.ResumeLayout(false);
            this.gbThumbnailMorphing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topMarginCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.internalMarginCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowValueCounter)).EndInit();
            this.gbZoneMorphing.ResumeLayout(false);
            this.gbZoneMorphing.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.disappearCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.morphFrequencyCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appDecrementFrequencyCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appDecrementCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appIncrementCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAppValueCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.initAppValueCounter)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
