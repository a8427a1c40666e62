/*
 * A tabbed settings dialog that copies the stored settings into its controls and writes them back
 * when any tab's OK button, or Enter in two download-tab controls, triggers a save. The
 * constructor builds the controls, fills the two combo boxes and then calls LoadSettings, which
 * reads SiteSettings and the shared config and sets the `loaded` flag last. Many check-box
 * handlers refuse to stay checked unless LicenseManager reports the app unlocked, and they only
 * prompt once `loaded` is true. SaveSettings writes every value to config, then reloads
 * SiteSettings, raises SettingsChanged and closes, but only when the download folder exists.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed class SettingsForm2 : Form
{
    #region designer assigned fields
    /// <summary>
    /// Owns the tool tip; Dispose releases it with the form.
    /// </summary>
    private IContainer components;
    private FolderBrowserDialog folderBrowserDialog;
    private ToolTip toolTip;
    private CheckBox spareTimeoutCheck;
    private Label spareTimeoutUnitLabel;
    private NumericUpDown spareTimeoutValue;
    private Label spareTimeoutLabel;
    private TabPage siteTab;
    private TabPage outputTab;
    private Label imageModeLabel;
    /// <summary>
    /// Its five items are added in the constructor, not the designer code; the selected index is
    /// what gets stored, so item order must match the values SiteSettings.ShutdownWhenDone
    /// produces.
    /// </summary>
    private ComboBox shutdownModeCombo;
    private PictureBox outputInfoPicture;
    private RadioButton formatCbzRadio;
    private RadioButton formatZipRadio;
    private Label maxConnectionsHintLabel;
    /// <summary>
    /// Limited to 1–16; LoadSettings clamps larger stored values down to 16.
    /// </summary>
    private NumericUpDown maxConnections;
    private GroupBox timeoutGroup;
    private CheckBox retryForeverCheck;
    private Label timeoutUnitLabel;
    /// <summary>
    /// Enabled only while retryForeverCheck is clear; SaveSettings uses this Enabled state, not the
    /// check box, to decide between a count and the fixed retry-forever text.
    /// </summary>
    private NumericUpDown retryAttemptsValue;
    private Label timeoutLabel;
    private Label maxConnectionsLabel;
    private Button outputOkButton;
    private TabPage advancedTab;
    private GroupBox extraGroup;
    private CheckBox fetchListsFromServiceCheck;
    private CheckBox checkAllSitesOnStartCheck;
    private CheckBox checkBookmarksOnStartCheck;
    private Button advancedOkButton;
    private CheckBox checkForUpdatesOnStartCheck;
    private TabPage downloadTab;
    private GroupBox downloadGroup;
    private CheckBox logToFileCheck;
    private CheckBox verboseOutputCheck;
    private CheckBox prefixFileNamesWithChapterCheck;
    private CheckBox noChapterFoldersCheck;
    private CheckBox mangaSubfolderCheck;
    private Label downloadFolderLabel;
    private Button downloadOkButton;
    private Button browseButton;
    private TextBox downloadFolder;
    private TabPage proxyTab;
    private Button proxyOkButton;
    private TabPage generalTab;
    private CheckBox useBuiltInReaderCheck;
    private CheckBox markDownloadedChaptersCheck;
    private Button generalOkButton;
    private CheckBox minimizeToTrayCheck;
    private TabControl tabMain;
    private CheckBox siteCheck0_11;
    private CheckBox siteCheck0_14;
    private Button sitesOkButton;
    private CheckBox numberFileNamesCheck;
    private CheckBox highlightNewEntriesCheck;
    private Label downloadHintLabel;
    private CheckBox normalizeTextCheck;
    private TabPage startupTab;
    private Label startupLabel;
    private Button startupOkButton;
    private CheckBox dontAskOnCloseCheck;
    private CheckBox dontAskOnReaderCloseCheck;
    private RadioButton formatPdfRadio;
    private CheckBox siteCheck0_12;
    private CheckBox dontAskOnRemoveCheck;
    /// <summary>
    /// Each siteGroupN holds one page of site check boxes, all placed at the same spot on siteTab;
    /// siteGroupCombo index N shows siteGroupN and hides the rest, and load and save walk every
    /// group whether visible or not.
    /// </summary>
    private GroupBox siteGroup0;
    private ComboBox siteGroupCombo;
    private Label siteGroupLabel;
    private GroupBox siteGroup16;
    private CheckBox siteCheck16_2;
    private GroupBox siteGroup11;
    private CheckBox siteCheck11_1;
    private GroupBox siteGroup8;
    private GroupBox generalGroup;
    private CheckBox startMaximizedCheck;
    private GroupBox logGroup;
    private GroupBox siteGroup13;
    private CheckBox siteCheck13_2;
    private GroupBox formatGroup;
    private RadioButton formatFolderRadio;
    private RadioButton formatHtmlRadio;
    private GroupBox siteGroup4;
    private CheckBox siteCheck4_3;
    /// <summary>
    /// Enables the four proxy text boxes; its stored flag is separate from the one saved from
    /// proxyEnabledRadio.
    /// </summary>
    private CheckBox useProxy;
    private GroupBox proxyGroup;
    private TextBox proxyPassword;
    private TextBox proxyUser;
    private TextBox proxyPort;
    private TextBox proxyHost;
    private Label proxyPasswordLabel;
    private Label proxyUserLabel;
    private Label proxyPortLabel;
    private Label proxyHostLabel;
    private CheckBox siteCheck0_10;
    private GroupBox siteGroup5;
    private CheckBox siteCheck5_3;
    private GroupBox siteGroup14;
    private CheckBox siteCheck14_2;
    private GroupBox siteGroup15;
    private CheckBox siteCheck15_1;
    private CheckBox siteCheck4_2;
    private CheckBox prefixChapterWithMangaTitleCheck;
    private GroupBox siteGroup12;
    private CheckBox siteCheck12_1;
    private GroupBox advancedGroup;
    private CheckBox showHiddenCheck;
    private GroupBox siteGroup17;
    private CheckBox siteCheck17_3;
    private CheckBox siteCheck0_9;
    private CheckBox removeReadOnlineBookmarksCheck;
    private CheckBox siteCheck13_1;
    private CheckBox siteCheck0_8;
    private GroupBox siteGroup9;
    private CheckBox siteCheck9_1;
    private CheckBox siteCheck17_2;
    private CheckBox siteCheck0_7;
    private CheckBox siteCheck8_3;
    private CheckBox autoCheckBookmarksCheck;
    private Label threadCountLabel;
    /// <summary>
    /// Range 1 to 1,000,000; enabled only while autoCheckBookmarksCheck is checked.
    /// </summary>
    private NumericUpDown bookmarkCheckMinutes;
    private CheckBox hideBookmarkCheckErrorsCheck;
    private GroupBox siteGroup7;
    private CheckBox siteCheck7_1;
    private TabPage rememberTab;
    private CheckBox cropArtSiteImagesCheck;
    private PictureBox rememberHelpPicture;
    private Button rememberOkButton;
    private CheckBox useCacheCheck;
    private GroupBox siteGroup1;
    private CheckBox siteCheck1_6;
    private CheckBox siteCheck1_7;
    private CheckBox siteCheck1_5;
    private TabPage windowTab;
    /// <summary>
    /// Range 0–10000, disabled until resizeCheck is checked; together with resizeHeight it becomes
    /// the width and height of SiteSettings.ImageResize.
    /// </summary>
    private NumericUpDown resizeWidth;
    private Label sizeSeparatorLabel;
    private NumericUpDown resizeHeight;
    private CheckBox resizeCheck;
    private Label sizeUnitLabel;
    private Label windowSizeHintLabel;
    private Button windowOkButton;
    private CheckBox convertToRgb24Check;
    private PictureBox windowHelpPicture;
    private CheckBox siteCheck0_6;
    private CheckBox siteCheck1_4;
    private CheckBox siteCheck0_5;
    private CheckBox siteCheck0_4;
    private CheckBox siteCheck0_3;
    private RadioButton preloadOffRadio;
    private RadioButton preloadOnRadio;
    private Label preloadLabel;
    private Button deleteLogButton;
    /// <summary>
    /// Hidden unless LoadSettings finds the new-entries file over 512,000 bytes; the size in KB is
    /// then appended to its text.
    /// </summary>
    private Label logSizeLabel;
    private CheckBox siteCheck16_1;
    private CheckBox siteCheck4_1;
    private CheckBox siteCheck1_2;
    private GroupBox locationGroup;
    private Label locationUnitLabel;
    /// <summary>
    /// Designer default 1100, max 10000; LoadSettings replaces it with ImageCropBottom.Y, and it is
    /// enabled only while cropBottomCheck is checked.
    /// </summary>
    private NumericUpDown cropBottomValue;
    private PictureBox locationHelpPicture;
    private CheckBox cropBottomCheck;
    private Label locationModeLabel;
    /// <summary>
    /// Despite the name this pair sits in locationGroup, is enabled by cropBottomCheck, and loads
    /// from and saves to the proxy-enabled setting.
    /// </summary>
    private RadioButton proxyDisabledRadio;
    private RadioButton proxyEnabledRadio;
    private CheckBox siteCheck17_1;
    private GroupBox siteGroup6;
    private CheckBox siteCheck6_1;
    private CheckBox siteCheck0_2;
    private GroupBox siteGroup2;
    private CheckBox siteCheck2_5;
    private CheckBox siteCheck2_4;
    private CheckBox siteCheck0_1;
    private CheckBox siteCheck8_2;
    private CheckBox siteCheck1_3;
    private CheckBox siteCheck0_13;
    private TabPage notifyTab;
    private CheckBox soundCheck;
    private CheckBox skipDuplicateLinksCheck;
    private Button notifyOkButton;
    private CheckBox siteCheck2_3;
    private CheckBox siteCheck5_2;
    private GroupBox siteGroup3;
    private CheckBox siteCheck3_1;
    private CheckBox siteCheck2_2;
    private GroupBox siteGroup10;
    private CheckBox siteCheck10_1;
    private CheckBox siteCheck8_1;
    private CheckBox siteCheck5_1;
    private CheckBox siteCheck1_1;
    private CheckBox compactViewCheck;
    private CheckBox showThumbnailsCheck;
    private CheckBox siteCheck14_1;
    private CheckBox siteCheck2_1;
    #endregion

    /// <summary>
    /// Invoked once per successful save: false when the enabled-site list changed, true when only
    /// the highlight-new-entries option changed.
    /// </summary>
    public SettingsChangedHandler SettingsChanged;
    /// <summary>
    /// Invoked with true from the Shown handler.
    /// </summary>
    public FormOpenedHandler Opened;
    /// <summary>
    /// Stays false while LoadSettings runs so the license-gated handlers silently uncheck stored
    /// values instead of prompting; set true at the end of LoadSettings.
    /// </summary>
    private bool loaded;
    /// <summary>
    /// The key/value store every save writes to; LoadSettings reads only the proxy values from it,
    /// the rest come from SiteSettings.
    /// </summary>
    private ConfigStore config = AppDefaults.Config;

    /// <summary>
    /// The order matters: combo items must exist before LoadSettings sets their indices, and
    /// FillSiteGroups selects index 0, which runs the group-visibility handler before any stored
    /// site is checked.
    /// </summary>
    public SettingsForm2(StartTab e)
    {
        InitializeComponent();
        shutdownModeCombo.Items.Add(StringResolver.GetString(-128690138));
        shutdownModeCombo.Items.Add(StringResolver.GetString(-128690153));
        shutdownModeCombo.Items.Add(StringResolver.GetString(-128690169));
        shutdownModeCombo.Items.Add(StringResolver.GetString(-128690063));
        shutdownModeCombo.Items.Add(StringResolver.GetString(-128690077));
        // A placeholder selection; LoadSettings overwrites it with the stored shutdown mode.
        shutdownModeCombo.SelectedIndex = 0;
        FillSiteGroups();
        LoadSettings();
        // Only HIDE_ENTRY opens on the sites tab; any other value leaves the designer's first tab,
        // generalTab, selected.
        if (e == StartTab.HIDE_ENTRY)
        {
            tabMain.SelectTab(siteTab);
        }
    }

    /// <summary>
    /// Standard form disposal: the component container is released only on an explicit dispose,
    /// then the base class cleans up the controls.
    /// </summary>
    protected override void Dispose(bool e)
    {
        if (e && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(e);
    }

    /// <summary>
    /// Builds every control, sets its layout and resolved texts, nests groups into tabs and tabs
    /// into tabMain, and wires the event handlers; all visible strings come from StringResolver or
    /// the resource manager, and layout is suspended until every child is added.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm2));
        folderBrowserDialog = new FolderBrowserDialog();
        toolTip = new ToolTip(components);
        checkAllSitesOnStartCheck = new CheckBox();
        fetchListsFromServiceCheck = new CheckBox();
        prefixFileNamesWithChapterCheck = new CheckBox();
        verboseOutputCheck = new CheckBox();
        logToFileCheck = new CheckBox();
        markDownloadedChaptersCheck = new CheckBox();
        useBuiltInReaderCheck = new CheckBox();
        siteCheck0_14 = new CheckBox();
        siteCheck0_11 = new CheckBox();
        numberFileNamesCheck = new CheckBox();
        highlightNewEntriesCheck = new CheckBox();
        normalizeTextCheck = new CheckBox();
        prefixChapterWithMangaTitleCheck = new CheckBox();
        showHiddenCheck = new CheckBox();
        siteCheck0_9 = new CheckBox();
        siteCheck0_8 = new CheckBox();
        siteCheck0_7 = new CheckBox();
        autoCheckBookmarksCheck = new CheckBox();
        outputInfoPicture = new PictureBox();
        rememberHelpPicture = new PictureBox();
        useCacheCheck = new CheckBox();
        siteCheck1_6 = new CheckBox();
        siteCheck1_7 = new CheckBox();
        siteCheck1_5 = new CheckBox();
        resizeWidth = new NumericUpDown();
        resizeHeight = new NumericUpDown();
        windowSizeHintLabel = new Label();
        windowHelpPicture = new PictureBox();
        siteCheck0_6 = new CheckBox();
        siteCheck1_4 = new CheckBox();
        siteCheck0_5 = new CheckBox();
        siteCheck0_4 = new CheckBox();
        siteCheck0_3 = new CheckBox();
        deleteLogButton = new Button();
        siteCheck1_2 = new CheckBox();
        proxyDisabledRadio = new RadioButton();
        proxyEnabledRadio = new RadioButton();
        cropBottomValue = new NumericUpDown();
        locationHelpPicture = new PictureBox();
        siteCheck8_3 = new CheckBox();
        siteCheck0_2 = new CheckBox();
        siteCheck2_5 = new CheckBox();
        siteCheck2_4 = new CheckBox();
        siteCheck0_1 = new CheckBox();
        siteCheck1_3 = new CheckBox();
        siteCheck2_3 = new CheckBox();
        siteCheck2_2 = new CheckBox();
        siteCheck1_1 = new CheckBox();
        spareTimeoutCheck = new CheckBox();
        spareTimeoutUnitLabel = new Label();
        spareTimeoutValue = new NumericUpDown();
        spareTimeoutLabel = new Label();
        siteTab = new TabPage();
        siteGroupLabel = new Label();
        siteGroupCombo = new ComboBox();
        sitesOkButton = new Button();
        siteGroup0 = new GroupBox();
        siteCheck0_10 = new CheckBox();
        siteCheck0_12 = new CheckBox();
        siteCheck0_13 = new CheckBox();
        siteGroup2 = new GroupBox();
        siteGroup10 = new GroupBox();
        siteCheck10_1 = new CheckBox();
        siteGroup3 = new GroupBox();
        siteCheck3_1 = new CheckBox();
        siteGroup6 = new GroupBox();
        siteCheck6_1 = new CheckBox();
        siteGroup7 = new GroupBox();
        siteCheck7_1 = new CheckBox();
        siteGroup9 = new GroupBox();
        siteCheck9_1 = new CheckBox();
        siteGroup12 = new GroupBox();
        siteCheck12_1 = new CheckBox();
        siteGroup17 = new GroupBox();
        siteCheck17_1 = new CheckBox();
        siteCheck17_2 = new CheckBox();
        siteCheck17_3 = new CheckBox();
        siteGroup15 = new GroupBox();
        siteCheck15_1 = new CheckBox();
        siteGroup14 = new GroupBox();
        siteCheck14_1 = new CheckBox();
        siteCheck14_2 = new CheckBox();
        siteGroup5 = new GroupBox();
        siteCheck5_1 = new CheckBox();
        siteCheck5_2 = new CheckBox();
        siteCheck5_3 = new CheckBox();
        siteGroup11 = new GroupBox();
        siteCheck11_1 = new CheckBox();
        siteGroup4 = new GroupBox();
        siteCheck4_1 = new CheckBox();
        siteCheck4_2 = new CheckBox();
        siteCheck4_3 = new CheckBox();
        siteGroup16 = new GroupBox();
        siteCheck16_1 = new CheckBox();
        siteCheck16_2 = new CheckBox();
        siteGroup13 = new GroupBox();
        siteCheck13_1 = new CheckBox();
        siteCheck13_2 = new CheckBox();
        siteGroup8 = new GroupBox();
        siteCheck8_1 = new CheckBox();
        siteCheck8_2 = new CheckBox();
        siteGroup1 = new GroupBox();
        outputTab = new TabPage();
        formatGroup = new GroupBox();
        formatHtmlRadio = new RadioButton();
        formatFolderRadio = new RadioButton();
        formatZipRadio = new RadioButton();
        formatPdfRadio = new RadioButton();
        formatCbzRadio = new RadioButton();
        imageModeLabel = new Label();
        shutdownModeCombo = new ComboBox();
        maxConnectionsHintLabel = new Label();
        maxConnections = new NumericUpDown();
        timeoutGroup = new GroupBox();
        retryForeverCheck = new CheckBox();
        timeoutUnitLabel = new Label();
        retryAttemptsValue = new NumericUpDown();
        timeoutLabel = new Label();
        maxConnectionsLabel = new Label();
        outputOkButton = new Button();
        advancedTab = new TabPage();
        advancedGroup = new GroupBox();
        hideBookmarkCheckErrorsCheck = new CheckBox();
        threadCountLabel = new Label();
        bookmarkCheckMinutes = new NumericUpDown();
        removeReadOnlineBookmarksCheck = new CheckBox();
        checkBookmarksOnStartCheck = new CheckBox();
        extraGroup = new GroupBox();
        advancedOkButton = new Button();
        checkForUpdatesOnStartCheck = new CheckBox();
        downloadTab = new TabPage();
        downloadGroup = new GroupBox();
        downloadHintLabel = new Label();
        noChapterFoldersCheck = new CheckBox();
        mangaSubfolderCheck = new CheckBox();
        downloadFolderLabel = new Label();
        downloadOkButton = new Button();
        browseButton = new Button();
        downloadFolder = new TextBox();
        proxyTab = new TabPage();
        proxyGroup = new GroupBox();
        proxyPassword = new TextBox();
        proxyUser = new TextBox();
        proxyPort = new TextBox();
        proxyHost = new TextBox();
        proxyPasswordLabel = new Label();
        proxyUserLabel = new Label();
        proxyPortLabel = new Label();
        proxyHostLabel = new Label();
        useProxy = new CheckBox();
        proxyOkButton = new Button();
        generalTab = new TabPage();
        logGroup = new GroupBox();
        logSizeLabel = new Label();
        generalGroup = new GroupBox();
        preloadLabel = new Label();
        preloadOffRadio = new RadioButton();
        preloadOnRadio = new RadioButton();
        startMaximizedCheck = new CheckBox();
        minimizeToTrayCheck = new CheckBox();
        generalOkButton = new Button();
        tabMain = new TabControl();
        windowTab = new TabPage();
        locationGroup = new GroupBox();
        locationUnitLabel = new Label();
        cropBottomCheck = new CheckBox();
        locationModeLabel = new Label();
        convertToRgb24Check = new CheckBox();
        windowOkButton = new Button();
        sizeUnitLabel = new Label();
        resizeCheck = new CheckBox();
        sizeSeparatorLabel = new Label();
        rememberTab = new TabPage();
        rememberOkButton = new Button();
        cropArtSiteImagesCheck = new CheckBox();
        startupTab = new TabPage();
        dontAskOnRemoveCheck = new CheckBox();
        dontAskOnReaderCloseCheck = new CheckBox();
        dontAskOnCloseCheck = new CheckBox();
        startupOkButton = new Button();
        startupLabel = new Label();
        notifyTab = new TabPage();
        showThumbnailsCheck = new CheckBox();
        compactViewCheck = new CheckBox();
        notifyOkButton = new Button();
        skipDuplicateLinksCheck = new CheckBox();
        soundCheck = new CheckBox();
        siteCheck2_1 = new CheckBox();
        ((ISupportInitialize)outputInfoPicture).BeginInit();
        ((ISupportInitialize)rememberHelpPicture).BeginInit();
        ((ISupportInitialize)resizeWidth).BeginInit();
        ((ISupportInitialize)resizeHeight).BeginInit();
        ((ISupportInitialize)windowHelpPicture).BeginInit();
        ((ISupportInitialize)cropBottomValue).BeginInit();
        ((ISupportInitialize)locationHelpPicture).BeginInit();
        ((ISupportInitialize)spareTimeoutValue).BeginInit();
        siteTab.SuspendLayout();
        siteGroup0.SuspendLayout();
        siteGroup2.SuspendLayout();
        siteGroup10.SuspendLayout();
        siteGroup3.SuspendLayout();
        siteGroup6.SuspendLayout();
        siteGroup7.SuspendLayout();
        siteGroup9.SuspendLayout();
        siteGroup12.SuspendLayout();
        siteGroup17.SuspendLayout();
        siteGroup15.SuspendLayout();
        siteGroup14.SuspendLayout();
        siteGroup5.SuspendLayout();
        siteGroup11.SuspendLayout();
        siteGroup4.SuspendLayout();
        siteGroup16.SuspendLayout();
        siteGroup13.SuspendLayout();
        siteGroup8.SuspendLayout();
        siteGroup1.SuspendLayout();
        outputTab.SuspendLayout();
        formatGroup.SuspendLayout();
        ((ISupportInitialize)maxConnections).BeginInit();
        timeoutGroup.SuspendLayout();
        ((ISupportInitialize)retryAttemptsValue).BeginInit();
        advancedTab.SuspendLayout();
        advancedGroup.SuspendLayout();
        ((ISupportInitialize)bookmarkCheckMinutes).BeginInit();
        extraGroup.SuspendLayout();
        downloadTab.SuspendLayout();
        downloadGroup.SuspendLayout();
        proxyTab.SuspendLayout();
        proxyGroup.SuspendLayout();
        generalTab.SuspendLayout();
        logGroup.SuspendLayout();
        generalGroup.SuspendLayout();
        tabMain.SuspendLayout();
        windowTab.SuspendLayout();
        locationGroup.SuspendLayout();
        rememberTab.SuspendLayout();
        startupTab.SuspendLayout();
        notifyTab.SuspendLayout();
        SuspendLayout();
        // toolTip
        toolTip.AutoPopDelay = 10000;
        toolTip.InitialDelay = 500;
        toolTip.IsBalloon = true;
        toolTip.ReshowDelay = 100;
        // checkAllSitesOnStartCheck
        checkAllSitesOnStartCheck.AutoSize = true;
        checkAllSitesOnStartCheck.ForeColor = SystemColors.ControlText;
        checkAllSitesOnStartCheck.Location = new Point(13, 23);
        checkAllSitesOnStartCheck.Name = StringResolver.GetString(-128683172);
        checkAllSitesOnStartCheck.Size = new Size(211, 17);
        checkAllSitesOnStartCheck.TabIndex = 8;
        checkAllSitesOnStartCheck.Text = StringResolver.GetString(-128683102);
        toolTip.SetToolTip(checkAllSitesOnStartCheck, StringResolver.GetString(-128683124));
        checkAllSitesOnStartCheck.UseVisualStyleBackColor = true;
        checkAllSitesOnStartCheck.CheckStateChanged += new EventHandler(checkAllSitesOnStartCheck_CheckStateChanged);
        // fetchListsFromServiceCheck
        fetchListsFromServiceCheck.AutoSize = true;
        fetchListsFromServiceCheck.ForeColor = SystemColors.ControlText;
        fetchListsFromServiceCheck.Location = new Point(13, 46);
        fetchListsFromServiceCheck.Name = StringResolver.GetString(-128682946);
        fetchListsFromServiceCheck.Size = new Size(240, 17);
        fetchListsFromServiceCheck.TabIndex = 9;
        fetchListsFromServiceCheck.Text = StringResolver.GetString(-128682984);
        toolTip.SetToolTip(fetchListsFromServiceCheck, StringResolver.GetString(-128682903));
        fetchListsFromServiceCheck.UseVisualStyleBackColor = true;
        // prefixFileNamesWithChapterCheck
        prefixFileNamesWithChapterCheck.AutoSize = true;
        prefixFileNamesWithChapterCheck.ForeColor = SystemColors.ControlText;
        prefixFileNamesWithChapterCheck.Location = new Point(11, 21);
        prefixFileNamesWithChapterCheck.Name = StringResolver.GetString(-128682690);
        prefixFileNamesWithChapterCheck.Size = new Size(178, 17);
        prefixFileNamesWithChapterCheck.TabIndex = 8;
        prefixFileNamesWithChapterCheck.Text = StringResolver.GetString(-128682724);
        toolTip.SetToolTip(prefixFileNamesWithChapterCheck, StringResolver.GetString(-128682652));
        prefixFileNamesWithChapterCheck.UseVisualStyleBackColor = true;
        // verboseOutputCheck
        verboseOutputCheck.AutoSize = true;
        verboseOutputCheck.ForeColor = SystemColors.ControlText;
        verboseOutputCheck.Location = new Point(183, 129);
        verboseOutputCheck.Name = StringResolver.GetString(-128682334);
        verboseOutputCheck.Size = new Size(42, 17);
        verboseOutputCheck.TabIndex = 9;
        verboseOutputCheck.Text = StringResolver.GetString(-128682347);
        toolTip.SetToolTip(verboseOutputCheck, StringResolver.GetString(-128682368));
        verboseOutputCheck.UseVisualStyleBackColor = true;
        // logToFileCheck
        logToFileCheck.AutoSize = true;
        logToFileCheck.ForeColor = SystemColors.ControlText;
        logToFileCheck.Location = new Point(231, 129);
        logToFileCheck.Name = StringResolver.GetString(-128682267);
        logToFileCheck.Size = new Size(63, 17);
        logToFileCheck.TabIndex = 10;
        logToFileCheck.Text = StringResolver.GetString(-128682304);
        toolTip.SetToolTip(logToFileCheck, StringResolver.GetString(-128682190));
        logToFileCheck.UseVisualStyleBackColor = true;
        // markDownloadedChaptersCheck
        markDownloadedChaptersCheck.AutoSize = true;
        markDownloadedChaptersCheck.ForeColor = SystemColors.ControlText;
        markDownloadedChaptersCheck.Location = new Point(18, 20);
        markDownloadedChaptersCheck.Name = StringResolver.GetString(-128682215);
        markDownloadedChaptersCheck.Size = new Size(172, 17);
        markDownloadedChaptersCheck.TabIndex = 10;
        markDownloadedChaptersCheck.Text = StringResolver.GetString(-128682118);
        toolTip.SetToolTip(markDownloadedChaptersCheck, StringResolver.GetString(-128682146));
        markDownloadedChaptersCheck.UseVisualStyleBackColor = true;
        markDownloadedChaptersCheck.CheckedChanged += new EventHandler(markDownloadedChaptersCheck_CheckedChanged);
        // useBuiltInReaderCheck
        useBuiltInReaderCheck.AutoSize = true;
        useBuiltInReaderCheck.Location = new Point(14, 19);
        useBuiltInReaderCheck.Name = StringResolver.GetString(-128682110);
        useBuiltInReaderCheck.Size = new Size(152, 17);
        useBuiltInReaderCheck.TabIndex = 11;
        useBuiltInReaderCheck.Text = StringResolver.GetString(-128681989);
        toolTip.SetToolTip(useBuiltInReaderCheck, StringResolver.GetString(-128682027));
        useBuiltInReaderCheck.UseVisualStyleBackColor = true;
        // siteCheck0_14
        siteCheck0_14.AutoSize = true;
        siteCheck0_14.ForeColor = SystemColors.ControlText;
        siteCheck0_14.Location = new Point(199, 23);
        siteCheck0_14.Name = StringResolver.GetString(-128681979);
        siteCheck0_14.Size = new Size(76, 17);
        siteCheck0_14.TabIndex = 20;
        siteCheck0_14.Text = StringResolver.GetString(-128681857);
        toolTip.SetToolTip(siteCheck0_14, StringResolver.GetString(-128681874));
        siteCheck0_14.UseVisualStyleBackColor = true;
        // siteCheck0_11
        siteCheck0_11.AutoSize = true;
        siteCheck0_11.ForeColor = SystemColors.ControlText;
        siteCheck0_11.Location = new Point(27, 92);
        siteCheck0_11.Name = StringResolver.GetString(-128681913);
        siteCheck0_11.Size = new Size(62, 17);
        siteCheck0_11.TabIndex = 18;
        siteCheck0_11.Text = StringResolver.GetString(-128681797);
        toolTip.SetToolTip(siteCheck0_11, StringResolver.GetString(-128681820));
        siteCheck0_11.UseVisualStyleBackColor = true;
        // numberFileNamesCheck
        numberFileNamesCheck.AutoSize = true;
        numberFileNamesCheck.ForeColor = SystemColors.ControlText;
        numberFileNamesCheck.Location = new Point(11, 84);
        numberFileNamesCheck.Name = StringResolver.GetString(-128681855);
        numberFileNamesCheck.Size = new Size(172, 17);
        numberFileNamesCheck.TabIndex = 11;
        numberFileNamesCheck.Text = StringResolver.GetString(-128681736);
        toolTip.SetToolTip(numberFileNamesCheck, StringResolver.GetString(-128681764));
        numberFileNamesCheck.UseVisualStyleBackColor = true;
        // highlightNewEntriesCheck
        highlightNewEntriesCheck.AutoSize = true;
        highlightNewEntriesCheck.ForeColor = SystemColors.ControlText;
        highlightNewEntriesCheck.Location = new Point(18, 43);
        highlightNewEntriesCheck.Name = StringResolver.GetString(-128681664);
        highlightNewEntriesCheck.Size = new Size(190, 17);
        highlightNewEntriesCheck.TabIndex = 12;
        highlightNewEntriesCheck.Text = StringResolver.GetString(-128681542);
        toolTip.SetToolTip(highlightNewEntriesCheck, StringResolver.GetString(-128681598));
        highlightNewEntriesCheck.UseVisualStyleBackColor = true;
        // normalizeTextCheck
        normalizeTextCheck.AutoSize = true;
        normalizeTextCheck.ForeColor = SystemColors.ControlText;
        normalizeTextCheck.Location = new Point(11, 105);
        normalizeTextCheck.Name = StringResolver.GetString(-128681380);
        normalizeTextCheck.Size = new Size(177, 17);
        normalizeTextCheck.TabIndex = 13;
        normalizeTextCheck.Text = StringResolver.GetString(-128681283);
        toolTip.SetToolTip(normalizeTextCheck, StringResolver.GetString(-128681343));
        normalizeTextCheck.UseVisualStyleBackColor = true;
        // prefixChapterWithMangaTitleCheck
        prefixChapterWithMangaTitleCheck.AutoSize = true;
        prefixChapterWithMangaTitleCheck.ForeColor = SystemColors.ControlText;
        prefixChapterWithMangaTitleCheck.Location = new Point(11, 42);
        prefixChapterWithMangaTitleCheck.Name = StringResolver.GetString(-128681261);
        prefixChapterWithMangaTitleCheck.Size = new Size(198, 17);
        prefixChapterWithMangaTitleCheck.TabIndex = 14;
        prefixChapterWithMangaTitleCheck.Text = StringResolver.GetString(-128681158);
        toolTip.SetToolTip(prefixChapterWithMangaTitleCheck, resources.GetString(StringResolver.GetString(-128681213)));
        prefixChapterWithMangaTitleCheck.UseVisualStyleBackColor = true;
        // showHiddenCheck
        showHiddenCheck.AutoSize = true;
        showHiddenCheck.ForeColor = SystemColors.ControlText;
        showHiddenCheck.Location = new Point(13, 115);
        showHiddenCheck.Name = StringResolver.GetString(-128681134);
        showHiddenCheck.Size = new Size(193, 17);
        showHiddenCheck.TabIndex = 10;
        showHiddenCheck.Text = StringResolver.GetString(-128681142);
        toolTip.SetToolTip(showHiddenCheck, StringResolver.GetString(-128681070));
        showHiddenCheck.UseVisualStyleBackColor = true;
        showHiddenCheck.CheckedChanged += new EventHandler(showHiddenCheck_CheckedChanged);
        // siteCheck0_9
        siteCheck0_9.AutoSize = true;
        siteCheck0_9.ForeColor = SystemColors.ControlText;
        siteCheck0_9.Location = new Point(199, 115);
        siteCheck0_9.Name = StringResolver.GetString(-128680977);
        siteCheck0_9.Size = new Size(69, 17);
        siteCheck0_9.TabIndex = 36;
        siteCheck0_9.Text = StringResolver.GetString(-128681023);
        toolTip.SetToolTip(siteCheck0_9, StringResolver.GetString(-128680912));
        siteCheck0_9.UseVisualStyleBackColor = true;
        // siteCheck0_8
        siteCheck0_8.AutoSize = true;
        siteCheck0_8.ForeColor = SystemColors.ControlText;
        siteCheck0_8.Location = new Point(27, 46);
        siteCheck0_8.Name = StringResolver.GetString(-128680935);
        siteCheck0_8.Size = new Size(81, 17);
        siteCheck0_8.TabIndex = 37;
        siteCheck0_8.Text = StringResolver.GetString(-128680848);
        toolTip.SetToolTip(siteCheck0_8, StringResolver.GetString(-128681874));
        siteCheck0_8.UseVisualStyleBackColor = true;
        // siteCheck0_7
        siteCheck0_7.AutoSize = true;
        siteCheck0_7.ForeColor = SystemColors.ControlText;
        siteCheck0_7.Location = new Point(199, 92);
        siteCheck0_7.Name = StringResolver.GetString(-128680864);
        siteCheck0_7.Size = new Size(82, 17);
        siteCheck0_7.TabIndex = 38;
        siteCheck0_7.Text = StringResolver.GetString(-128680869);
        toolTip.SetToolTip(siteCheck0_7, StringResolver.GetString(-128681874));
        siteCheck0_7.UseVisualStyleBackColor = true;
        // autoCheckBookmarksCheck
        autoCheckBookmarksCheck.AutoSize = true;
        autoCheckBookmarksCheck.ForeColor = SystemColors.ControlText;
        autoCheckBookmarksCheck.Location = new Point(13, 46);
        autoCheckBookmarksCheck.Name = StringResolver.GetString(-128680885);
        autoCheckBookmarksCheck.Size = new Size(165, 17);
        autoCheckBookmarksCheck.TabIndex = 12;
        autoCheckBookmarksCheck.Text = StringResolver.GetString(-128680794);
        toolTip.SetToolTip(autoCheckBookmarksCheck, StringResolver.GetString(-128681070));
        autoCheckBookmarksCheck.UseVisualStyleBackColor = true;
        autoCheckBookmarksCheck.CheckedChanged += new EventHandler(autoCheckBookmarksCheck_CheckedChanged);
        // outputInfoPicture
        outputInfoPicture.Image = ImageResources.GetBitmap68();
        outputInfoPicture.Location = new Point(224, 46);
        outputInfoPicture.Name = StringResolver.GetString(-128680825);
        outputInfoPicture.Size = new Size(24, 24);
        outputInfoPicture.SizeMode = PictureBoxSizeMode.StretchImage;
        outputInfoPicture.TabIndex = 35;
        outputInfoPicture.TabStop = false;
        toolTip.SetToolTip(outputInfoPicture, StringResolver.GetString(-128680716));
        // rememberHelpPicture
        rememberHelpPicture.Cursor = Cursors.Hand;
        rememberHelpPicture.Image = ImageResources.GetBitmap22();
        rememberHelpPicture.Location = new Point(189, 21);
        rememberHelpPicture.Name = StringResolver.GetString(-128680646);
        rememberHelpPicture.Size = new Size(16, 16);
        rememberHelpPicture.TabIndex = 2;
        rememberHelpPicture.TabStop = false;
        toolTip.SetToolTip(rememberHelpPicture, StringResolver.GetString(-128680677));
        rememberHelpPicture.Click += new EventHandler(rememberHelpPicture_Click);
        // useCacheCheck
        useCacheCheck.AutoSize = true;
        useCacheCheck.ForeColor = SystemColors.ControlText;
        useCacheCheck.Location = new Point(11, 63);
        useCacheCheck.Name = StringResolver.GetString(-128680586);
        useCacheCheck.Size = new Size(271, 17);
        useCacheCheck.TabIndex = 15;
        useCacheCheck.Text = StringResolver.GetString(-128680595);
        toolTip.SetToolTip(useCacheCheck, StringResolver.GetString(-128680537));
        useCacheCheck.UseVisualStyleBackColor = true;
        // siteCheck1_6
        siteCheck1_6.AutoSize = true;
        siteCheck1_6.ForeColor = SystemColors.ControlText;
        siteCheck1_6.Location = new Point(199, 23);
        siteCheck1_6.Name = StringResolver.GetString(-128680456);
        siteCheck1_6.Size = new Size(56, 17);
        siteCheck1_6.TabIndex = 38;
        siteCheck1_6.Text = StringResolver.GetString(-128680465);
        toolTip.SetToolTip(siteCheck1_6, StringResolver.GetString(-128680485));
        siteCheck1_6.UseVisualStyleBackColor = true;
        siteCheck1_6.CheckedChanged += new EventHandler(siteCheck1_6_CheckedChanged);
        // siteCheck1_7
        siteCheck1_7.AutoSize = true;
        siteCheck1_7.ForeColor = SystemColors.ControlText;
        siteCheck1_7.Location = new Point(199, 46);
        siteCheck1_7.Name = StringResolver.GetString(-128680432);
        siteCheck1_7.Size = new Size(47, 17);
        siteCheck1_7.TabIndex = 35;
        siteCheck1_7.Text = StringResolver.GetString(-128680442);
        toolTip.SetToolTip(siteCheck1_7, StringResolver.GetString(-128680485));
        siteCheck1_7.UseVisualStyleBackColor = true;
        siteCheck1_7.CheckedChanged += new EventHandler(siteCheck1_7_CheckedChanged);
        // siteCheck1_5
        siteCheck1_5.AutoSize = true;
        siteCheck1_5.ForeColor = SystemColors.ControlText;
        siteCheck1_5.Location = new Point(27, 46);
        siteCheck1_5.Name = StringResolver.GetString(-128680435);
        siteCheck1_5.Size = new Size(112, 17);
        siteCheck1_5.TabIndex = 39;
        siteCheck1_5.Text = StringResolver.GetString(-128680337);
        toolTip.SetToolTip(siteCheck1_5, StringResolver.GetString(-128680485));
        siteCheck1_5.UseVisualStyleBackColor = true;
        siteCheck1_5.CheckedChanged += new EventHandler(siteCheck1_5_CheckedChanged);
        // resizeWidth
        resizeWidth.Enabled = false;
        resizeWidth.Location = new Point(126, 18);
        resizeWidth.Maximum = 10000;
        resizeWidth.Name = StringResolver.GetString(-128680378);
        resizeWidth.Size = new Size(45, 20);
        resizeWidth.TabIndex = 17;
        toolTip.SetToolTip(resizeWidth, StringResolver.GetString(-128680262));
        // resizeHeight
        resizeHeight.Enabled = false;
        resizeHeight.Location = new Point(191, 18);
        resizeHeight.Maximum = 10000;
        resizeHeight.Name = StringResolver.GetString(-128680282);
        resizeHeight.Size = new Size(45, 20);
        resizeHeight.TabIndex = 18;
        toolTip.SetToolTip(resizeHeight, StringResolver.GetString(-128680293));
        // windowSizeHintLabel
        windowSizeHintLabel.AutoSize = true;
        windowSizeHintLabel.Font = new Font(StringResolver.GetString(-128680316), 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
        windowSizeHintLabel.Location = new Point(13, 40);
        windowSizeHintLabel.Name = StringResolver.GetString(-128680221);
        windowSizeHintLabel.Size = new Size(111, 13);
        windowSizeHintLabel.TabIndex = 22;
        windowSizeHintLabel.Text = StringResolver.GetString(-128680211);
        toolTip.SetToolTip(windowSizeHintLabel, StringResolver.GetString(-128680242));
        // windowHelpPicture
        windowHelpPicture.Cursor = Cursors.Hand;
        windowHelpPicture.Image = ImageResources.GetBitmap22();
        windowHelpPicture.Location = new Point(211, 68);
        windowHelpPicture.Name = StringResolver.GetString(-128680182);
        windowHelpPicture.Size = new Size(16, 16);
        windowHelpPicture.TabIndex = 25;
        windowHelpPicture.TabStop = false;
        toolTip.SetToolTip(windowHelpPicture, StringResolver.GetString(-128680677));
        windowHelpPicture.Click += new EventHandler(windowHelpPicture_Click);
        // siteCheck0_6
        siteCheck0_6.AutoSize = true;
        siteCheck0_6.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        siteCheck0_6.ForeColor = SystemColors.ControlText;
        siteCheck0_6.Location = new Point(27, 184);
        siteCheck0_6.Name = StringResolver.GetString(-128680076);
        siteCheck0_6.Size = new Size(83, 17);
        siteCheck0_6.TabIndex = 40;
        siteCheck0_6.Text = StringResolver.GetString(-128680082);
        toolTip.SetToolTip(siteCheck0_6, StringResolver.GetString(-128680912));
        siteCheck0_6.UseVisualStyleBackColor = true;
        siteCheck0_6.CheckedChanged += new EventHandler(siteCheck0_6_CheckedChanged);
        // siteCheck1_4
        siteCheck1_4.AutoSize = true;
        siteCheck1_4.ForeColor = SystemColors.ControlText;
        siteCheck1_4.Location = new Point(27, 69);
        siteCheck1_4.Name = StringResolver.GetString(-128680103);
        siteCheck1_4.Size = new Size(73, 17);
        siteCheck1_4.TabIndex = 40;
        siteCheck1_4.Text = StringResolver.GetString(-128680013);
        toolTip.SetToolTip(siteCheck1_4, StringResolver.GetString(-128680485));
        siteCheck1_4.UseVisualStyleBackColor = true;
        siteCheck1_4.CheckedChanged += new EventHandler(siteCheck1_4_CheckedChanged);
        // siteCheck0_5
        siteCheck0_5.AutoSize = true;
        siteCheck0_5.ForeColor = SystemColors.ControlText;
        siteCheck0_5.Location = new Point(27, 138);
        siteCheck0_5.Name = StringResolver.GetString(-128680030);
        siteCheck0_5.Size = new Size(85, 17);
        siteCheck0_5.TabIndex = 41;
        siteCheck0_5.Text = StringResolver.GetString(-128680043);
        toolTip.SetToolTip(siteCheck0_5, StringResolver.GetString(-128680059));
        siteCheck0_5.UseVisualStyleBackColor = true;
        // siteCheck0_4
        siteCheck0_4.AutoSize = true;
        siteCheck0_4.ForeColor = SystemColors.ControlText;
        siteCheck0_4.Location = new Point(199, 69);
        siteCheck0_4.Name = StringResolver.GetString(-128679971);
        siteCheck0_4.Size = new Size(73, 17);
        siteCheck0_4.TabIndex = 42;
        siteCheck0_4.Text = StringResolver.GetString(-128696266);
        toolTip.SetToolTip(siteCheck0_4, StringResolver.GetString(-128696288));
        siteCheck0_4.UseVisualStyleBackColor = true;
        // siteCheck0_3
        siteCheck0_3.AutoSize = true;
        siteCheck0_3.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        siteCheck0_3.ForeColor = SystemColors.ControlText;
        siteCheck0_3.Location = new Point(27, 69);
        siteCheck0_3.Name = StringResolver.GetString(-128696229);
        siteCheck0_3.Size = new Size(63, 17);
        siteCheck0_3.TabIndex = 43;
        siteCheck0_3.Text = StringResolver.GetString(-128696241);
        toolTip.SetToolTip(siteCheck0_3, StringResolver.GetString(-128680912));
        siteCheck0_3.UseVisualStyleBackColor = true;
        siteCheck0_3.CheckedChanged += new EventHandler(siteCheck0_3_CheckedChanged);
        // deleteLogButton
        deleteLogButton.ForeColor = Color.Black;
        deleteLogButton.Location = new Point(223, 60);
        deleteLogButton.Name = StringResolver.GetString(-128696136);
        deleteLogButton.Size = new Size(75, 23);
        deleteLogButton.TabIndex = 13;
        deleteLogButton.Text = StringResolver.GetString(-128696146);
        toolTip.SetToolTip(deleteLogButton, StringResolver.GetString(-128696162));
        deleteLogButton.UseVisualStyleBackColor = true;
        deleteLogButton.Visible = false;
        deleteLogButton.Click += new EventHandler(deleteLogButton_Click);
        // siteCheck1_2
        siteCheck1_2.AutoSize = true;
        siteCheck1_2.ForeColor = SystemColors.ControlText;
        siteCheck1_2.Location = new Point(27, 23);
        siteCheck1_2.Name = StringResolver.GetString(-128696042);
        siteCheck1_2.Size = new Size(77, 17);
        siteCheck1_2.TabIndex = 41;
        siteCheck1_2.Text = StringResolver.GetString(-128696055);
        toolTip.SetToolTip(siteCheck1_2, StringResolver.GetString(-128680485));
        siteCheck1_2.UseVisualStyleBackColor = true;
        siteCheck1_2.CheckedChanged += new EventHandler(siteCheck1_2_CheckedChanged);
        // proxyDisabledRadio
        proxyDisabledRadio.AutoSize = true;
        proxyDisabledRadio.ForeColor = SystemColors.ControlText;
        proxyDisabledRadio.Location = new Point(79, 47);
        proxyDisabledRadio.Name = StringResolver.GetString(-128695943);
        proxyDisabledRadio.Size = new Size(78, 17);
        proxyDisabledRadio.TabIndex = 41;
        proxyDisabledRadio.Text = StringResolver.GetString(-128695974);
        toolTip.SetToolTip(proxyDisabledRadio, StringResolver.GetString(-128695986));
        proxyDisabledRadio.UseVisualStyleBackColor = true;
        // proxyEnabledRadio
        proxyEnabledRadio.AutoSize = true;
        proxyEnabledRadio.ForeColor = SystemColors.ControlText;
        proxyEnabledRadio.Location = new Point(168, 47);
        proxyEnabledRadio.Name = StringResolver.GetString(-128695773);
        proxyEnabledRadio.Size = new Size(79, 17);
        proxyEnabledRadio.TabIndex = 40;
        proxyEnabledRadio.Text = StringResolver.GetString(-128695780);
        toolTip.SetToolTip(proxyEnabledRadio, StringResolver.GetString(-128695696));
        proxyEnabledRadio.UseVisualStyleBackColor = true;
        // cropBottomValue
        cropBottomValue.Enabled = false;
        cropBottomValue.Location = new Point(217, 17);
        cropBottomValue.Maximum = 10000;
        cropBottomValue.Name = StringResolver.GetString(-128695571);
        cropBottomValue.Size = new Size(45, 20);
        cropBottomValue.TabIndex = 45;
        toolTip.SetToolTip(cropBottomValue, StringResolver.GetString(-128680262));
        cropBottomValue.Value = 1100;
        // locationHelpPicture
        locationHelpPicture.Cursor = Cursors.Hand;
        locationHelpPicture.Image = ImageResources.GetBitmap22();
        locationHelpPicture.Location = new Point(298, 19);
        locationHelpPicture.Name = StringResolver.GetString(-128695585);
        locationHelpPicture.Size = new Size(16, 16);
        locationHelpPicture.TabIndex = 44;
        locationHelpPicture.TabStop = false;
        toolTip.SetToolTip(locationHelpPicture, StringResolver.GetString(-128680677));
        // siteCheck8_3
        siteCheck8_3.AutoSize = true;
        siteCheck8_3.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        siteCheck8_3.ForeColor = SystemColors.ControlText;
        siteCheck8_3.Location = new Point(199, 23);
        siteCheck8_3.Name = StringResolver.GetString(-128695607);
        siteCheck8_3.Size = new Size(93, 17);
        siteCheck8_3.TabIndex = 19;
        siteCheck8_3.Text = StringResolver.GetString(-128695520);
        toolTip.SetToolTip(siteCheck8_3, StringResolver.GetString(-128695536));
        siteCheck8_3.UseVisualStyleBackColor = true;
        siteCheck8_3.CheckedChanged += new EventHandler(siteCheck8_3_CheckedChanged);
        // siteCheck0_2
        siteCheck0_2.AutoSize = true;
        siteCheck0_2.ForeColor = SystemColors.ControlText;
        siteCheck0_2.Location = new Point(199, 138);
        siteCheck0_2.Name = StringResolver.GetString(-128695545);
        siteCheck0_2.Size = new Size(75, 17);
        siteCheck0_2.TabIndex = 44;
        siteCheck0_2.Text = StringResolver.GetString(-128695431);
        toolTip.SetToolTip(siteCheck0_2, StringResolver.GetString(-128695448));
        siteCheck0_2.UseVisualStyleBackColor = true;
        // siteCheck2_5
        siteCheck2_5.AutoSize = true;
        siteCheck2_5.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        siteCheck2_5.ForeColor = SystemColors.ControlText;
        siteCheck2_5.Location = new Point(199, 23);
        siteCheck2_5.Name = StringResolver.GetString(-128695467);
        siteCheck2_5.Size = new Size(103, 17);
        siteCheck2_5.TabIndex = 36;
        siteCheck2_5.Text = StringResolver.GetString(-128695374);
        toolTip.SetToolTip(siteCheck2_5, StringResolver.GetString(-128695392));
        siteCheck2_5.UseVisualStyleBackColor = true;
        siteCheck2_5.CheckedChanged += new EventHandler(siteCheck2_5_CheckedChanged);
        // siteCheck2_4
        siteCheck2_4.AutoSize = true;
        siteCheck2_4.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        siteCheck2_4.ForeColor = SystemColors.ControlText;
        siteCheck2_4.Location = new Point(27, 23);
        siteCheck2_4.Name = StringResolver.GetString(-128695413);
        siteCheck2_4.Size = new Size(116, 17);
        siteCheck2_4.TabIndex = 37;
        siteCheck2_4.Text = StringResolver.GetString(-128685231);
        toolTip.SetToolTip(siteCheck2_4, StringResolver.GetString(-128695392));
        siteCheck2_4.UseVisualStyleBackColor = true;
        siteCheck2_4.CheckedChanged += new EventHandler(siteCheck2_4_CheckedChanged);
        // siteCheck0_1
        siteCheck0_1.AutoSize = true;
        siteCheck0_1.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        siteCheck0_1.ForeColor = SystemColors.ControlText;
        siteCheck0_1.Location = new Point(27, 161);
        siteCheck0_1.Name = StringResolver.GetString(-128695327);
        siteCheck0_1.Size = new Size(78, 17);
        siteCheck0_1.TabIndex = 45;
        siteCheck0_1.Text = StringResolver.GetString(-128695336);
        toolTip.SetToolTip(siteCheck0_1, StringResolver.GetString(-128680912));
        siteCheck0_1.UseVisualStyleBackColor = true;
        // siteCheck1_3
        siteCheck1_3.AutoSize = true;
        siteCheck1_3.ForeColor = SystemColors.ControlText;
        siteCheck1_3.Location = new Point(199, 69);
        siteCheck1_3.Name = StringResolver.GetString(-128695352);
        siteCheck1_3.Size = new Size(89, 17);
        siteCheck1_3.TabIndex = 40;
        siteCheck1_3.Text = StringResolver.GetString(-128695263);
        toolTip.SetToolTip(siteCheck1_3, StringResolver.GetString(-128680485));
        siteCheck1_3.UseVisualStyleBackColor = true;
        siteCheck1_3.CheckedChanged += new EventHandler(siteCheck1_3_CheckedChanged);
        // siteCheck2_3
        siteCheck2_3.AutoSize = true;
        siteCheck2_3.ForeColor = SystemColors.ControlText;
        siteCheck2_3.Location = new Point(27, 46);
        siteCheck2_3.Name = StringResolver.GetString(-128695273);
        siteCheck2_3.Size = new Size(86, 17);
        siteCheck2_3.TabIndex = 38;
        siteCheck2_3.Text = StringResolver.GetString(-128695281);
        toolTip.SetToolTip(siteCheck2_3, StringResolver.GetString(-128695392));
        siteCheck2_3.UseVisualStyleBackColor = true;
        // siteCheck2_2
        siteCheck2_2.AutoSize = true;
        siteCheck2_2.ForeColor = SystemColors.ControlText;
        siteCheck2_2.Location = new Point(199, 46);
        siteCheck2_2.Name = StringResolver.GetString(-128695172);
        siteCheck2_2.Size = new Size(90, 17);
        siteCheck2_2.TabIndex = 39;
        siteCheck2_2.Text = StringResolver.GetString(-128683452);
        toolTip.SetToolTip(siteCheck2_2, StringResolver.GetString(-128695392));
        siteCheck2_2.UseVisualStyleBackColor = true;
        // siteCheck1_1
        siteCheck1_1.AutoSize = true;
        siteCheck1_1.ForeColor = SystemColors.ControlText;
        siteCheck1_1.Location = new Point(27, 92);
        siteCheck1_1.Name = StringResolver.GetString(-128695212);
        siteCheck1_1.Size = new Size(59, 17);
        siteCheck1_1.TabIndex = 42;
        siteCheck1_1.Text = StringResolver.GetString(-128695223);
        toolTip.SetToolTip(siteCheck1_1, StringResolver.GetString(-128680485));
        siteCheck1_1.UseVisualStyleBackColor = true;
        siteCheck1_1.CheckedChanged += new EventHandler(siteCheck1_1_CheckedChanged);
        // spareTimeoutCheck
        spareTimeoutCheck.AutoSize = true;
        spareTimeoutCheck.ForeColor = SystemColors.ControlText;
        spareTimeoutCheck.Location = new Point(9, 23);
        spareTimeoutCheck.Name = StringResolver.GetString(-128695109);
        spareTimeoutCheck.Size = new Size(239, 17);
        spareTimeoutCheck.TabIndex = 15;
        spareTimeoutCheck.Text = StringResolver.GetString(-128695125);
        spareTimeoutCheck.UseVisualStyleBackColor = true;
        // spareTimeoutUnitLabel
        spareTimeoutUnitLabel.AutoSize = true;
        spareTimeoutUnitLabel.ForeColor = SystemColors.ControlText;
        spareTimeoutUnitLabel.Location = new Point(78, 52);
        spareTimeoutUnitLabel.Name = StringResolver.GetString(-128695042);
        spareTimeoutUnitLabel.Size = new Size(194, 13);
        spareTimeoutUnitLabel.TabIndex = 14;
        spareTimeoutUnitLabel.Text = StringResolver.GetString(-128695064);
        // spareTimeoutValue
        spareTimeoutValue.Location = new Point(38, 50);
        spareTimeoutValue.Name = StringResolver.GetString(-128694982);
        spareTimeoutValue.Size = new Size(38, 20);
        spareTimeoutValue.TabIndex = 12;
        // spareTimeoutLabel
        spareTimeoutLabel.AutoSize = true;
        spareTimeoutLabel.ForeColor = SystemColors.ControlText;
        spareTimeoutLabel.Location = new Point(6, 52);
        spareTimeoutLabel.Name = StringResolver.GetString(-128694993);
        spareTimeoutLabel.Size = new Size(32, 13);
        spareTimeoutLabel.TabIndex = 13;
        spareTimeoutLabel.Text = StringResolver.GetString(-128695015);
        // siteTab
        siteTab.Controls.Add(siteGroupLabel);
        siteTab.Controls.Add(siteGroupCombo);
        siteTab.Controls.Add(sitesOkButton);
        siteTab.Controls.Add(siteGroup2);
        siteTab.Controls.Add(siteGroup10);
        siteTab.Controls.Add(siteGroup3);
        siteTab.Controls.Add(siteGroup6);
        siteTab.Controls.Add(siteGroup7);
        siteTab.Controls.Add(siteGroup9);
        siteTab.Controls.Add(siteGroup12);
        siteTab.Controls.Add(siteGroup17);
        siteTab.Controls.Add(siteGroup15);
        siteTab.Controls.Add(siteGroup14);
        siteTab.Controls.Add(siteGroup5);
        siteTab.Controls.Add(siteGroup11);
        siteTab.Controls.Add(siteGroup4);
        siteTab.Controls.Add(siteGroup16);
        siteTab.Controls.Add(siteGroup13);
        siteTab.Controls.Add(siteGroup8);
        siteTab.Controls.Add(siteGroup1);
        siteTab.Controls.Add(siteGroup0);
        siteTab.Location = new Point(4, 40);
        siteTab.Name = StringResolver.GetString(-128695035);
        siteTab.Padding = new Padding(3);
        siteTab.Size = new Size(327, 319);
        siteTab.TabIndex = 5;
        siteTab.Text = StringResolver.GetString(-128694919);
        siteTab.UseVisualStyleBackColor = true;
        // siteGroupLabel
        siteGroupLabel.AutoSize = true;
        siteGroupLabel.Font = new Font(StringResolver.GetString(-128680316), 8.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        siteGroupLabel.ForeColor = SystemColors.ControlText;
        siteGroupLabel.Location = new Point(8, 12);
        siteGroupLabel.Name = StringResolver.GetString(-128694929);
        siteGroupLabel.Size = new Size(106, 15);
        siteGroupLabel.TabIndex = 40;
        siteGroupLabel.Text = StringResolver.GetString(-128694951);
        // siteGroupCombo
        siteGroupCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        siteGroupCombo.FormattingEnabled = true;
        siteGroupCombo.Location = new Point(121, 9);
        siteGroupCombo.Name = StringResolver.GetString(-128694864);
        siteGroupCombo.Size = new Size(133, 21);
        siteGroupCombo.TabIndex = 38;
        siteGroupCombo.SelectedIndexChanged += new EventHandler(siteGroupCombo_SelectedIndexChanged);
        // sitesOkButton
        sitesOkButton.Location = new Point(126, 291);
        sitesOkButton.Name = StringResolver.GetString(-128694869);
        sitesOkButton.Size = new Size(75, 23);
        sitesOkButton.TabIndex = 21;
        sitesOkButton.Text = StringResolver.GetString(-128694883);
        sitesOkButton.UseVisualStyleBackColor = true;
        sitesOkButton.Click += new EventHandler(sitesOkButton_Click);
        // siteGroup0
        siteGroup0.Controls.Add(siteCheck0_1);
        siteGroup0.Controls.Add(siteCheck0_2);
        siteGroup0.Controls.Add(siteCheck0_3);
        siteGroup0.Controls.Add(siteCheck0_4);
        siteGroup0.Controls.Add(siteCheck0_5);
        siteGroup0.Controls.Add(siteCheck0_6);
        siteGroup0.Controls.Add(siteCheck0_7);
        siteGroup0.Controls.Add(siteCheck0_8);
        siteGroup0.Controls.Add(siteCheck0_9);
        siteGroup0.Controls.Add(siteCheck0_10);
        siteGroup0.Controls.Add(siteCheck0_11);
        siteGroup0.Controls.Add(siteCheck0_12);
        siteGroup0.Controls.Add(siteCheck0_13);
        siteGroup0.Controls.Add(siteCheck0_14);
        siteGroup0.ForeColor = Color.RoyalBlue;
        siteGroup0.Location = new Point(8, 41);
        siteGroup0.Name = StringResolver.GetString(-128694902);
        siteGroup0.Size = new Size(311, 243);
        siteGroup0.TabIndex = 39;
        siteGroup0.TabStop = false;
        siteGroup0.Text = StringResolver.GetString(-128694788);
        // siteCheck0_10
        siteCheck0_10.AutoSize = true;
        siteCheck0_10.ForeColor = SystemColors.ControlText;
        siteCheck0_10.Location = new Point(27, 23);
        siteCheck0_10.Name = StringResolver.GetString(-128694820);
        siteCheck0_10.Size = new Size(78, 17);
        siteCheck0_10.TabIndex = 32;
        siteCheck0_10.Text = StringResolver.GetString(-128686378);
        siteCheck0_10.UseVisualStyleBackColor = true;
        // siteCheck0_12
        siteCheck0_12.AutoSize = true;
        siteCheck0_12.ForeColor = SystemColors.ControlText;
        siteCheck0_12.Location = new Point(27, 115);
        siteCheck0_12.Name = StringResolver.GetString(-128694730);
        siteCheck0_12.Size = new Size(94, 17);
        siteCheck0_12.TabIndex = 29;
        siteCheck0_12.Text = StringResolver.GetString(-128684793);
        siteCheck0_12.UseVisualStyleBackColor = true;
        // siteCheck0_13
        siteCheck0_13.AutoSize = true;
        siteCheck0_13.ForeColor = SystemColors.ControlText;
        siteCheck0_13.Location = new Point(199, 46);
        siteCheck0_13.Name = StringResolver.GetString(-128694737);
        siteCheck0_13.Size = new Size(74, 17);
        siteCheck0_13.TabIndex = 20;
        siteCheck0_13.Text = StringResolver.GetString(-128694783);
        siteCheck0_13.UseVisualStyleBackColor = true;
        // siteGroup2
        siteGroup2.Controls.Add(siteCheck2_1);
        siteGroup2.Controls.Add(siteCheck2_2);
        siteGroup2.Controls.Add(siteCheck2_3);
        siteGroup2.Controls.Add(siteCheck2_4);
        siteGroup2.Controls.Add(siteCheck2_5);
        siteGroup2.ForeColor = Color.RoyalBlue;
        siteGroup2.Location = new Point(8, 41);
        siteGroup2.Name = StringResolver.GetString(-128694672);
        siteGroup2.Size = new Size(311, 243);
        siteGroup2.TabIndex = 52;
        siteGroup2.TabStop = false;
        siteGroup2.Text = StringResolver.GetString(-128694788);
        // siteGroup10
        siteGroup10.Controls.Add(siteCheck10_1);
        siteGroup10.ForeColor = Color.RoyalBlue;
        siteGroup10.Location = new Point(8, 41);
        siteGroup10.Name = StringResolver.GetString(-128694681);
        siteGroup10.Size = new Size(311, 243);
        siteGroup10.TabIndex = 54;
        siteGroup10.TabStop = false;
        siteGroup10.Text = StringResolver.GetString(-128694788);
        // siteCheck10_1
        siteCheck10_1.AutoSize = true;
        siteCheck10_1.ForeColor = SystemColors.ControlText;
        siteCheck10_1.Location = new Point(27, 23);
        siteCheck10_1.Name = StringResolver.GetString(-128694693);
        siteCheck10_1.Size = new Size(58, 17);
        siteCheck10_1.TabIndex = 17;
        siteCheck10_1.Text = StringResolver.GetString(-128694705);
        siteCheck10_1.UseVisualStyleBackColor = true;
        // siteGroup3
        siteGroup3.Controls.Add(siteCheck3_1);
        siteGroup3.ForeColor = Color.RoyalBlue;
        siteGroup3.Location = new Point(8, 41);
        siteGroup3.Name = StringResolver.GetString(-128694600);
        siteGroup3.Size = new Size(311, 243);
        siteGroup3.TabIndex = 53;
        siteGroup3.TabStop = false;
        siteGroup3.Text = StringResolver.GetString(-128694788);
        // siteCheck3_1
        siteCheck3_1.AutoSize = true;
        siteCheck3_1.ForeColor = SystemColors.ControlText;
        siteCheck3_1.Location = new Point(27, 23);
        siteCheck3_1.Name = StringResolver.GetString(-128694610);
        siteCheck3_1.Size = new Size(78, 17);
        siteCheck3_1.TabIndex = 17;
        siteCheck3_1.Text = StringResolver.GetString(-128694656);
        siteCheck3_1.UseVisualStyleBackColor = true;
        // siteGroup6
        siteGroup6.Controls.Add(siteCheck6_1);
        siteGroup6.ForeColor = Color.RoyalBlue;
        siteGroup6.Location = new Point(8, 41);
        siteGroup6.Name = StringResolver.GetString(-128694541);
        siteGroup6.Size = new Size(311, 243);
        siteGroup6.TabIndex = 51;
        siteGroup6.TabStop = false;
        siteGroup6.Text = StringResolver.GetString(-128694788);
        // siteCheck6_1
        siteCheck6_1.AutoSize = true;
        siteCheck6_1.ForeColor = SystemColors.ControlText;
        siteCheck6_1.Location = new Point(27, 23);
        siteCheck6_1.Name = StringResolver.GetString(-128694556);
        siteCheck6_1.Size = new Size(79, 17);
        siteCheck6_1.TabIndex = 17;
        siteCheck6_1.Text = StringResolver.GetString(-128694564);
        siteCheck6_1.UseVisualStyleBackColor = true;
        // siteGroup7
        siteGroup7.Controls.Add(siteCheck7_1);
        siteGroup7.ForeColor = Color.RoyalBlue;
        siteGroup7.Location = new Point(8, 41);
        siteGroup7.Name = StringResolver.GetString(-128694579);
        siteGroup7.Size = new Size(311, 243);
        siteGroup7.TabIndex = 49;
        siteGroup7.TabStop = false;
        siteGroup7.Text = StringResolver.GetString(-128694788);
        // siteCheck7_1
        siteCheck7_1.AutoSize = true;
        siteCheck7_1.ForeColor = SystemColors.ControlText;
        siteCheck7_1.Location = new Point(27, 23);
        siteCheck7_1.Name = StringResolver.GetString(-128694490);
        siteCheck7_1.Size = new Size(82, 17);
        siteCheck7_1.TabIndex = 17;
        siteCheck7_1.Text = StringResolver.GetString(-128694503);
        siteCheck7_1.UseVisualStyleBackColor = true;
        // siteGroup9
        siteGroup9.Controls.Add(siteCheck9_1);
        siteGroup9.ForeColor = Color.RoyalBlue;
        siteGroup9.Location = new Point(8, 41);
        siteGroup9.Name = StringResolver.GetString(-128694519);
        siteGroup9.Size = new Size(311, 243);
        siteGroup9.TabIndex = 48;
        siteGroup9.TabStop = false;
        siteGroup9.Text = StringResolver.GetString(-128694788);
        // siteCheck9_1
        siteCheck9_1.AutoSize = true;
        siteCheck9_1.ForeColor = SystemColors.ControlText;
        siteCheck9_1.Location = new Point(27, 23);
        siteCheck9_1.Name = StringResolver.GetString(-128694429);
        siteCheck9_1.Size = new Size(84, 17);
        siteCheck9_1.TabIndex = 17;
        siteCheck9_1.Text = StringResolver.GetString(-128694438);
        siteCheck9_1.UseVisualStyleBackColor = true;
        // siteGroup12
        siteGroup12.Controls.Add(siteCheck12_1);
        siteGroup12.ForeColor = Color.RoyalBlue;
        siteGroup12.Location = new Point(8, 41);
        siteGroup12.Name = StringResolver.GetString(-128694454);
        siteGroup12.Size = new Size(311, 243);
        siteGroup12.TabIndex = 46;
        siteGroup12.TabStop = false;
        siteGroup12.Text = StringResolver.GetString(-128694788);
        // siteCheck12_1
        siteCheck12_1.AutoSize = true;
        siteCheck12_1.ForeColor = SystemColors.ControlText;
        siteCheck12_1.Location = new Point(27, 23);
        siteCheck12_1.Name = StringResolver.GetString(-128694365);
        siteCheck12_1.Size = new Size(111, 17);
        siteCheck12_1.TabIndex = 17;
        siteCheck12_1.Text = StringResolver.GetString(-128694372);
        siteCheck12_1.UseVisualStyleBackColor = true;
        // siteGroup17
        siteGroup17.Controls.Add(siteCheck17_1);
        siteGroup17.Controls.Add(siteCheck17_2);
        siteGroup17.Controls.Add(siteCheck17_3);
        siteGroup17.ForeColor = Color.RoyalBlue;
        siteGroup17.Location = new Point(8, 41);
        siteGroup17.Name = StringResolver.GetString(-128694282);
        siteGroup17.Size = new Size(311, 243);
        siteGroup17.TabIndex = 47;
        siteGroup17.TabStop = false;
        siteGroup17.Text = StringResolver.GetString(-128694788);
        // siteCheck17_1
        siteCheck17_1.AutoSize = true;
        siteCheck17_1.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        siteCheck17_1.ForeColor = SystemColors.ControlText;
        siteCheck17_1.Location = new Point(27, 46);
        siteCheck17_1.Name = StringResolver.GetString(-128694289);
        siteCheck17_1.Size = new Size(84, 17);
        siteCheck17_1.TabIndex = 20;
        siteCheck17_1.Text = StringResolver.GetString(-128688108);
        siteCheck17_1.UseVisualStyleBackColor = true;
        siteCheck17_1.CheckedChanged += new EventHandler(siteCheck17_1_CheckedChanged);
        // siteCheck17_2
        siteCheck17_2.AutoSize = true;
        siteCheck17_2.ForeColor = SystemColors.ControlText;
        siteCheck17_2.Location = new Point(199, 23);
        siteCheck17_2.Name = StringResolver.GetString(-128694330);
        siteCheck17_2.Size = new Size(77, 17);
        siteCheck17_2.TabIndex = 18;
        siteCheck17_2.Text = StringResolver.GetString(-128694216);
        siteCheck17_2.UseVisualStyleBackColor = true;
        // siteCheck17_3
        siteCheck17_3.AutoSize = true;
        siteCheck17_3.ForeColor = SystemColors.ControlText;
        siteCheck17_3.Location = new Point(27, 23);
        siteCheck17_3.Name = StringResolver.GetString(-128694229);
        siteCheck17_3.Size = new Size(112, 17);
        siteCheck17_3.TabIndex = 17;
        siteCheck17_3.Text = StringResolver.GetString(-128694268);
        siteCheck17_3.UseVisualStyleBackColor = true;
        // siteGroup15
        siteGroup15.Controls.Add(siteCheck15_1);
        siteGroup15.ForeColor = Color.RoyalBlue;
        siteGroup15.Location = new Point(8, 41);
        siteGroup15.Name = StringResolver.GetString(-128694146);
        siteGroup15.Size = new Size(311, 243);
        siteGroup15.TabIndex = 45;
        siteGroup15.TabStop = false;
        siteGroup15.Text = StringResolver.GetString(-128694788);
        // siteCheck15_1
        siteCheck15_1.AutoSize = true;
        siteCheck15_1.ForeColor = SystemColors.ControlText;
        siteCheck15_1.Location = new Point(27, 23);
        siteCheck15_1.Name = StringResolver.GetString(-128694192);
        siteCheck15_1.Size = new Size(85, 17);
        siteCheck15_1.TabIndex = 17;
        siteCheck15_1.Text = StringResolver.GetString(-128694197);
        siteCheck15_1.UseVisualStyleBackColor = true;
        // siteGroup14
        siteGroup14.Controls.Add(siteCheck14_1);
        siteGroup14.Controls.Add(siteCheck14_2);
        siteGroup14.ForeColor = Color.RoyalBlue;
        siteGroup14.Location = new Point(8, 41);
        siteGroup14.Name = StringResolver.GetString(-128694085);
        siteGroup14.Size = new Size(311, 243);
        siteGroup14.TabIndex = 44;
        siteGroup14.TabStop = false;
        siteGroup14.Text = StringResolver.GetString(-128694788);
        // siteCheck14_1
        siteCheck14_1.AutoSize = true;
        siteCheck14_1.ForeColor = SystemColors.ControlText;
        siteCheck14_1.Location = new Point(199, 23);
        siteCheck14_1.Name = StringResolver.GetString(-128694099);
        siteCheck14_1.Size = new Size(79, 17);
        siteCheck14_1.TabIndex = 18;
        siteCheck14_1.Text = StringResolver.GetString(-128686722);
        siteCheck14_1.UseVisualStyleBackColor = true;
        // siteCheck14_2
        siteCheck14_2.AutoSize = true;
        siteCheck14_2.ForeColor = SystemColors.ControlText;
        siteCheck14_2.Location = new Point(27, 23);
        siteCheck14_2.Name = StringResolver.GetString(-128694137);
        siteCheck14_2.Size = new Size(87, 17);
        siteCheck14_2.TabIndex = 17;
        siteCheck14_2.Text = StringResolver.GetString(-128694020);
        siteCheck14_2.UseVisualStyleBackColor = true;
        // siteGroup5
        siteGroup5.Controls.Add(siteCheck5_1);
        siteGroup5.Controls.Add(siteCheck5_2);
        siteGroup5.Controls.Add(siteCheck5_3);
        siteGroup5.ForeColor = Color.RoyalBlue;
        siteGroup5.Location = new Point(8, 41);
        siteGroup5.Name = StringResolver.GetString(-128694062);
        siteGroup5.Size = new Size(311, 243);
        siteGroup5.TabIndex = 43;
        siteGroup5.TabStop = false;
        siteGroup5.Text = StringResolver.GetString(-128694788);
        // siteCheck5_1
        siteCheck5_1.AutoSize = true;
        siteCheck5_1.ForeColor = SystemColors.ControlText;
        siteCheck5_1.Location = new Point(27, 46);
        siteCheck5_1.Name = StringResolver.GetString(-128694076);
        siteCheck5_1.Size = new Size(58, 17);
        siteCheck5_1.TabIndex = 20;
        siteCheck5_1.Text = StringResolver.GetString(-128693957);
        siteCheck5_1.UseVisualStyleBackColor = true;
        // siteCheck5_2
        siteCheck5_2.AutoSize = true;
        siteCheck5_2.ForeColor = SystemColors.ControlText;
        siteCheck5_2.Location = new Point(199, 23);
        siteCheck5_2.Name = StringResolver.GetString(-128693977);
        siteCheck5_2.Size = new Size(49, 17);
        siteCheck5_2.TabIndex = 19;
        siteCheck5_2.Text = StringResolver.GetString(-128693996);
        siteCheck5_2.UseVisualStyleBackColor = true;
        // siteCheck5_3
        siteCheck5_3.AutoSize = true;
        siteCheck5_3.ForeColor = SystemColors.ControlText;
        siteCheck5_3.Location = new Point(27, 23);
        siteCheck5_3.Name = StringResolver.GetString(-128694014);
        siteCheck5_3.Size = new Size(73, 17);
        siteCheck5_3.TabIndex = 17;
        siteCheck5_3.Text = StringResolver.GetString(-128693903);
        siteCheck5_3.UseVisualStyleBackColor = true;
        // siteGroup11
        siteGroup11.Controls.Add(siteCheck11_1);
        siteGroup11.ForeColor = Color.RoyalBlue;
        siteGroup11.Location = new Point(8, 41);
        siteGroup11.Name = StringResolver.GetString(-128693917);
        siteGroup11.Size = new Size(311, 243);
        siteGroup11.TabIndex = 41;
        siteGroup11.TabStop = false;
        siteGroup11.Text = StringResolver.GetString(-128694788);
        // siteCheck11_1
        siteCheck11_1.AutoSize = true;
        siteCheck11_1.ForeColor = SystemColors.ControlText;
        siteCheck11_1.Location = new Point(27, 23);
        siteCheck11_1.Name = StringResolver.GetString(-128693932);
        siteCheck11_1.Size = new Size(73, 17);
        siteCheck11_1.TabIndex = 17;
        siteCheck11_1.Text = StringResolver.GetString(-128693938);
        siteCheck11_1.UseVisualStyleBackColor = true;
        // siteGroup4
        siteGroup4.Controls.Add(siteCheck4_1);
        siteGroup4.Controls.Add(siteCheck4_2);
        siteGroup4.Controls.Add(siteCheck4_3);
        siteGroup4.ForeColor = Color.RoyalBlue;
        siteGroup4.Location = new Point(8, 41);
        siteGroup4.Name = StringResolver.GetString(-128693831);
        siteGroup4.Size = new Size(311, 243);
        siteGroup4.TabIndex = 41;
        siteGroup4.TabStop = false;
        siteGroup4.Text = StringResolver.GetString(-128694788);
        siteGroup4.Visible = false;
        // siteCheck4_1
        siteCheck4_1.AutoSize = true;
        siteCheck4_1.ForeColor = SystemColors.ControlText;
        siteCheck4_1.Location = new Point(27, 46);
        siteCheck4_1.Name = StringResolver.GetString(-128693870);
        siteCheck4_1.Size = new Size(83, 17);
        siteCheck4_1.TabIndex = 19;
        siteCheck4_1.Text = StringResolver.GetString(-128693878);
        siteCheck4_1.UseVisualStyleBackColor = true;
        // siteCheck4_2
        siteCheck4_2.AutoSize = true;
        siteCheck4_2.ForeColor = SystemColors.ControlText;
        siteCheck4_2.Location = new Point(199, 23);
        siteCheck4_2.Name = StringResolver.GetString(-128693765);
        siteCheck4_2.Size = new Size(69, 17);
        siteCheck4_2.TabIndex = 18;
        siteCheck4_2.Text = StringResolver.GetString(-128693780);
        siteCheck4_2.UseVisualStyleBackColor = true;
        // siteCheck4_3
        siteCheck4_3.AutoSize = true;
        siteCheck4_3.ForeColor = SystemColors.ControlText;
        siteCheck4_3.Location = new Point(27, 23);
        siteCheck4_3.Name = StringResolver.GetString(-128693794);
        siteCheck4_3.Size = new Size(67, 17);
        siteCheck4_3.TabIndex = 17;
        siteCheck4_3.Text = StringResolver.GetString(-128693712);
        siteCheck4_3.UseVisualStyleBackColor = true;
        // siteGroup16
        siteGroup16.Controls.Add(siteCheck16_1);
        siteGroup16.Controls.Add(siteCheck16_2);
        siteGroup16.ForeColor = Color.RoyalBlue;
        siteGroup16.Location = new Point(8, 41);
        siteGroup16.Name = StringResolver.GetString(-128693725);
        siteGroup16.Size = new Size(311, 243);
        siteGroup16.TabIndex = 40;
        siteGroup16.TabStop = false;
        siteGroup16.Text = StringResolver.GetString(-128694788);
        siteGroup16.Visible = false;
        // siteCheck16_1
        siteCheck16_1.AutoSize = true;
        siteCheck16_1.ForeColor = SystemColors.ControlText;
        siteCheck16_1.Location = new Point(199, 23);
        siteCheck16_1.Name = StringResolver.GetString(-128693739);
        siteCheck16_1.Size = new Size(91, 17);
        siteCheck16_1.TabIndex = 18;
        siteCheck16_1.Text = StringResolver.GetString(-128693648);
        siteCheck16_1.UseVisualStyleBackColor = true;
        // siteCheck16_2
        siteCheck16_2.AutoSize = true;
        siteCheck16_2.ForeColor = SystemColors.ControlText;
        siteCheck16_2.Location = new Point(27, 23);
        siteCheck16_2.Name = StringResolver.GetString(-128693660);
        siteCheck16_2.Size = new Size(78, 17);
        siteCheck16_2.TabIndex = 17;
        siteCheck16_2.Text = StringResolver.GetString(-128693666);
        siteCheck16_2.UseVisualStyleBackColor = true;
        // siteGroup13
        siteGroup13.Controls.Add(siteCheck13_1);
        siteGroup13.Controls.Add(siteCheck13_2);
        siteGroup13.ForeColor = Color.RoyalBlue;
        siteGroup13.Location = new Point(8, 41);
        siteGroup13.Name = StringResolver.GetString(-128693687);
        siteGroup13.Size = new Size(311, 243);
        siteGroup13.TabIndex = 42;
        siteGroup13.TabStop = false;
        siteGroup13.Text = StringResolver.GetString(-128694788);
        siteGroup13.Visible = false;
        // siteCheck13_1
        siteCheck13_1.AutoSize = true;
        siteCheck13_1.ForeColor = SystemColors.ControlText;
        siteCheck13_1.Location = new Point(199, 23);
        siteCheck13_1.Name = StringResolver.GetString(-128693572);
        siteCheck13_1.Size = new Size(49, 17);
        siteCheck13_1.TabIndex = 18;
        siteCheck13_1.Text = StringResolver.GetString(-128693613);
        siteCheck13_1.UseVisualStyleBackColor = true;
        // siteCheck13_2
        siteCheck13_2.AutoSize = true;
        siteCheck13_2.ForeColor = SystemColors.ControlText;
        siteCheck13_2.Location = new Point(27, 23);
        siteCheck13_2.Name = StringResolver.GetString(-128693601);
        siteCheck13_2.Size = new Size(72, 17);
        siteCheck13_2.TabIndex = 17;
        siteCheck13_2.Text = StringResolver.GetString(-128693519);
        siteCheck13_2.UseVisualStyleBackColor = true;
        // siteGroup8
        siteGroup8.Controls.Add(siteCheck8_1);
        siteGroup8.Controls.Add(siteCheck8_2);
        siteGroup8.Controls.Add(siteCheck8_3);
        siteGroup8.ForeColor = Color.RoyalBlue;
        siteGroup8.Location = new Point(8, 41);
        siteGroup8.Name = StringResolver.GetString(-128693536);
        siteGroup8.Size = new Size(311, 243);
        siteGroup8.TabIndex = 41;
        siteGroup8.TabStop = false;
        siteGroup8.Text = StringResolver.GetString(-128694788);
        siteGroup8.Visible = false;
        // siteCheck8_1
        siteCheck8_1.AutoSize = true;
        siteCheck8_1.ForeColor = SystemColors.ControlText;
        siteCheck8_1.Location = new Point(27, 23);
        siteCheck8_1.Name = StringResolver.GetString(-128693543);
        siteCheck8_1.Size = new Size(91, 17);
        siteCheck8_1.TabIndex = 22;
        siteCheck8_1.Text = StringResolver.GetString(-128684020);
        siteCheck8_1.UseVisualStyleBackColor = true;
        // siteCheck8_2
        siteCheck8_2.AutoSize = true;
        siteCheck8_2.ForeColor = SystemColors.ControlText;
        siteCheck8_2.Location = new Point(27, 46);
        siteCheck8_2.Name = StringResolver.GetString(-128693449);
        siteCheck8_2.Size = new Size(76, 17);
        siteCheck8_2.TabIndex = 21;
        siteCheck8_2.Text = StringResolver.GetString(-128693458);
        siteCheck8_2.UseVisualStyleBackColor = true;
        // siteGroup1
        siteGroup1.Controls.Add(siteCheck1_1);
        siteGroup1.Controls.Add(siteCheck1_2);
        siteGroup1.Controls.Add(siteCheck1_3);
        siteGroup1.Controls.Add(siteCheck1_4);
        siteGroup1.Controls.Add(siteCheck1_5);
        siteGroup1.Controls.Add(siteCheck1_6);
        siteGroup1.Controls.Add(siteCheck1_7);
        siteGroup1.ForeColor = Color.RoyalBlue;
        siteGroup1.Location = new Point(8, 41);
        siteGroup1.Name = StringResolver.GetString(-128693474);
        siteGroup1.Size = new Size(311, 243);
        siteGroup1.TabIndex = 50;
        siteGroup1.TabStop = false;
        siteGroup1.Text = StringResolver.GetString(-128694788);
        // outputTab
        outputTab.Controls.Add(formatGroup);
        outputTab.Controls.Add(imageModeLabel);
        outputTab.Controls.Add(shutdownModeCombo);
        outputTab.Controls.Add(maxConnectionsHintLabel);
        outputTab.Controls.Add(maxConnections);
        outputTab.Controls.Add(timeoutGroup);
        outputTab.Controls.Add(maxConnectionsLabel);
        outputTab.Controls.Add(outputOkButton);
        outputTab.Controls.Add(outputInfoPicture);
        outputTab.Location = new Point(4, 40);
        outputTab.Name = StringResolver.GetString(-128693490);
        outputTab.Padding = new Padding(3);
        outputTab.Size = new Size(327, 319);
        outputTab.TabIndex = 3;
        outputTab.Text = StringResolver.GetString(-128693408);
        outputTab.UseVisualStyleBackColor = true;
        // formatGroup
        formatGroup.Controls.Add(formatHtmlRadio);
        formatGroup.Controls.Add(formatFolderRadio);
        formatGroup.Controls.Add(formatZipRadio);
        formatGroup.Controls.Add(formatPdfRadio);
        formatGroup.Controls.Add(formatCbzRadio);
        formatGroup.ForeColor = Color.RoyalBlue;
        formatGroup.Location = new Point(9, 85);
        formatGroup.Name = StringResolver.GetString(-128693421);
        formatGroup.Size = new Size(309, 53);
        formatGroup.TabIndex = 39;
        formatGroup.TabStop = false;
        formatGroup.Text = StringResolver.GetString(-128693439);
        // formatHtmlRadio
        formatHtmlRadio.AutoSize = true;
        formatHtmlRadio.ForeColor = SystemColors.ControlText;
        formatHtmlRadio.Location = new Point(234, 23);
        formatHtmlRadio.Name = StringResolver.GetString(-128693330);
        formatHtmlRadio.Size = new Size(55, 17);
        formatHtmlRadio.TabIndex = 40;
        formatHtmlRadio.Text = StringResolver.GetString(-128693352);
        formatHtmlRadio.UseVisualStyleBackColor = true;
        formatHtmlRadio.CheckedChanged += new EventHandler(formatHtmlRadio_CheckedChanged);
        // formatFolderRadio
        formatFolderRadio.AutoSize = true;
        formatFolderRadio.ForeColor = SystemColors.ControlText;
        formatFolderRadio.Location = new Point(20, 23);
        formatFolderRadio.Name = StringResolver.GetString(-128693369);
        formatFolderRadio.Size = new Size(56, 17);
        formatFolderRadio.TabIndex = 39;
        formatFolderRadio.Text = StringResolver.GetString(-128693255);
        formatFolderRadio.UseVisualStyleBackColor = true;
        // formatZipRadio
        formatZipRadio.AutoSize = true;
        formatZipRadio.ForeColor = SystemColors.ControlText;
        formatZipRadio.Location = new Point(82, 23);
        formatZipRadio.Name = StringResolver.GetString(-128693276);
        formatZipRadio.Size = new Size(42, 17);
        formatZipRadio.TabIndex = 19;
        formatZipRadio.Text = StringResolver.GetString(-128693295);
        formatZipRadio.UseVisualStyleBackColor = true;
        formatZipRadio.CheckedChanged += new EventHandler(formatZipRadio_CheckedChanged);
        // formatPdfRadio
        formatPdfRadio.AutoSize = true;
        formatPdfRadio.ForeColor = SystemColors.ControlText;
        formatPdfRadio.Location = new Point(182, 23);
        formatPdfRadio.Name = StringResolver.GetString(-128693281);
        formatPdfRadio.Size = new Size(46, 17);
        formatPdfRadio.TabIndex = 38;
        formatPdfRadio.Text = StringResolver.GetString(-128693304);
        formatPdfRadio.UseVisualStyleBackColor = true;
        formatPdfRadio.CheckedChanged += new EventHandler(formatPdfRadio_CheckedChanged);
        // formatCbzRadio
        formatCbzRadio.AutoSize = true;
        formatCbzRadio.ForeColor = SystemColors.ControlText;
        formatCbzRadio.Location = new Point(130, 23);
        formatCbzRadio.Name = StringResolver.GetString(-128693194);
        formatCbzRadio.Size = new Size(46, 17);
        formatCbzRadio.TabIndex = 20;
        formatCbzRadio.Text = StringResolver.GetString(-128693213);
        formatCbzRadio.UseVisualStyleBackColor = true;
        formatCbzRadio.CheckedChanged += new EventHandler(formatCbzRadio_CheckedChanged);
        // imageModeLabel
        imageModeLabel.AutoSize = true;
        imageModeLabel.ForeColor = SystemColors.ControlText;
        imageModeLabel.Location = new Point(108, 20);
        imageModeLabel.Name = StringResolver.GetString(-128693207);
        imageModeLabel.Size = new Size(101, 13);
        imageModeLabel.TabIndex = 37;
        imageModeLabel.Text = StringResolver.GetString(-128693221);
        // shutdownModeCombo
        shutdownModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        shutdownModeCombo.FormattingEnabled = true;
        shutdownModeCombo.Location = new Point(13, 16);
        shutdownModeCombo.Name = StringResolver.GetString(-128693135);
        shutdownModeCombo.Size = new Size(92, 21);
        shutdownModeCombo.TabIndex = 36;
        // maxConnectionsHintLabel
        maxConnectionsHintLabel.AutoSize = true;
        maxConnectionsHintLabel.ForeColor = SystemColors.ControlText;
        maxConnectionsHintLabel.Location = new Point(108, 53);
        maxConnectionsHintLabel.Name = StringResolver.GetString(-128693141);
        maxConnectionsHintLabel.Size = new Size(111, 13);
        maxConnectionsHintLabel.TabIndex = 18;
        maxConnectionsHintLabel.Text = StringResolver.GetString(-128693164);
        // maxConnections
        maxConnections.Location = new Point(67, 51);
        maxConnections.Maximum = 16;
        maxConnections.Minimum = 1;
        maxConnections.Name = StringResolver.GetString(-128693065);
        maxConnections.Size = new Size(38, 20);
        maxConnections.TabIndex = 16;
        maxConnections.Value = 1;
        // timeoutGroup
        timeoutGroup.Controls.Add(retryForeverCheck);
        timeoutGroup.Controls.Add(timeoutUnitLabel);
        timeoutGroup.Controls.Add(retryAttemptsValue);
        timeoutGroup.Controls.Add(timeoutLabel);
        timeoutGroup.ForeColor = Color.RoyalBlue;
        timeoutGroup.Location = new Point(10, 143);
        timeoutGroup.Name = StringResolver.GetString(-128693080);
        timeoutGroup.Size = new Size(307, 83);
        timeoutGroup.TabIndex = 13;
        timeoutGroup.TabStop = false;
        timeoutGroup.Text = StringResolver.GetString(-128693093);
        // retryForeverCheck
        retryForeverCheck.AutoSize = true;
        retryForeverCheck.ForeColor = SystemColors.ControlText;
        retryForeverCheck.Location = new Point(9, 23);
        retryForeverCheck.Name = StringResolver.GetString(-128693106);
        retryForeverCheck.Size = new Size(239, 17);
        retryForeverCheck.TabIndex = 15;
        retryForeverCheck.Text = StringResolver.GetString(-128695125);
        retryForeverCheck.UseVisualStyleBackColor = true;
        retryForeverCheck.CheckedChanged += new EventHandler(retryForeverCheck_CheckedChanged);
        // timeoutUnitLabel
        timeoutUnitLabel.AutoSize = true;
        timeoutUnitLabel.ForeColor = SystemColors.ControlText;
        timeoutUnitLabel.Location = new Point(78, 52);
        timeoutUnitLabel.Name = StringResolver.GetString(-128693019);
        timeoutUnitLabel.Size = new Size(194, 13);
        timeoutUnitLabel.TabIndex = 14;
        timeoutUnitLabel.Text = StringResolver.GetString(-128695064);
        // retryAttemptsValue
        retryAttemptsValue.Location = new Point(38, 50);
        retryAttemptsValue.Name = StringResolver.GetString(-128693034);
        retryAttemptsValue.Size = new Size(38, 20);
        retryAttemptsValue.TabIndex = 12;
        // timeoutLabel
        timeoutLabel.AutoSize = true;
        timeoutLabel.ForeColor = SystemColors.ControlText;
        timeoutLabel.Location = new Point(6, 52);
        timeoutLabel.Name = StringResolver.GetString(-128693046);
        timeoutLabel.Size = new Size(32, 13);
        timeoutLabel.TabIndex = 13;
        timeoutLabel.Text = StringResolver.GetString(-128695015);
        // maxConnectionsLabel
        maxConnectionsLabel.AutoSize = true;
        maxConnectionsLabel.ForeColor = SystemColors.ControlText;
        maxConnectionsLabel.Location = new Point(10, 53);
        maxConnectionsLabel.Name = StringResolver.GetString(-128692937);
        maxConnectionsLabel.Size = new Size(55, 13);
        maxConnectionsLabel.TabIndex = 17;
        maxConnectionsLabel.Text = StringResolver.GetString(-128693408);
        // outputOkButton
        outputOkButton.Location = new Point(126, 239);
        outputOkButton.Name = StringResolver.GetString(-128692960);
        outputOkButton.Size = new Size(75, 23);
        outputOkButton.TabIndex = 8;
        outputOkButton.Text = StringResolver.GetString(-128694883);
        outputOkButton.UseVisualStyleBackColor = true;
        outputOkButton.Click += new EventHandler(outputOkButton_Click);
        // advancedTab
        advancedTab.Controls.Add(advancedGroup);
        advancedTab.Controls.Add(extraGroup);
        advancedTab.Controls.Add(advancedOkButton);
        advancedTab.Controls.Add(checkForUpdatesOnStartCheck);
        advancedTab.Location = new Point(4, 40);
        advancedTab.Name = StringResolver.GetString(-128692965);
        advancedTab.Padding = new Padding(3);
        advancedTab.Size = new Size(327, 319);
        advancedTab.TabIndex = 2;
        advancedTab.Text = StringResolver.GetString(-128692977);
        advancedTab.UseVisualStyleBackColor = true;
        // advancedGroup
        advancedGroup.Controls.Add(hideBookmarkCheckErrorsCheck);
        advancedGroup.Controls.Add(threadCountLabel);
        advancedGroup.Controls.Add(bookmarkCheckMinutes);
        advancedGroup.Controls.Add(autoCheckBookmarksCheck);
        advancedGroup.Controls.Add(removeReadOnlineBookmarksCheck);
        advancedGroup.Controls.Add(showHiddenCheck);
        advancedGroup.Controls.Add(checkBookmarksOnStartCheck);
        advancedGroup.ForeColor = Color.RoyalBlue;
        advancedGroup.Location = new Point(14, 48);
        advancedGroup.Name = StringResolver.GetString(-128692872);
        advancedGroup.Size = new Size(305, 144);
        advancedGroup.TabIndex = 15;
        advancedGroup.TabStop = false;
        advancedGroup.Text = StringResolver.GetString(-128692911);
        // hideBookmarkCheckErrorsCheck
        hideBookmarkCheckErrorsCheck.AutoSize = true;
        hideBookmarkCheckErrorsCheck.ForeColor = SystemColors.ControlText;
        hideBookmarkCheckErrorsCheck.Location = new Point(13, 69);
        hideBookmarkCheckErrorsCheck.Name = StringResolver.GetString(-128692927);
        hideBookmarkCheckErrorsCheck.Size = new Size(170, 17);
        hideBookmarkCheckErrorsCheck.TabIndex = 19;
        hideBookmarkCheckErrorsCheck.Text = StringResolver.GetString(-128692832);
        hideBookmarkCheckErrorsCheck.UseVisualStyleBackColor = true;
        hideBookmarkCheckErrorsCheck.CheckedChanged += new EventHandler(hideBookmarkCheckErrorsCheck_CheckedChanged);
        // threadCountLabel
        threadCountLabel.AutoSize = true;
        threadCountLabel.ForeColor = Color.Black;
        threadCountLabel.Location = new Point(225, 47);
        threadCountLabel.Name = StringResolver.GetString(-128692857);
        threadCountLabel.Size = new Size(49, 13);
        threadCountLabel.TabIndex = 18;
        threadCountLabel.Text = StringResolver.GetString(-128692751);
        // bookmarkCheckMinutes
        bookmarkCheckMinutes.Location = new Point(176, 45);
        bookmarkCheckMinutes.Maximum = 1000000;
        bookmarkCheckMinutes.Minimum = 1;
        bookmarkCheckMinutes.Name = StringResolver.GetString(-128692767);
        bookmarkCheckMinutes.Size = new Size(45, 20);
        bookmarkCheckMinutes.TabIndex = 17;
        bookmarkCheckMinutes.Value = 1;
        // removeReadOnlineBookmarksCheck
        removeReadOnlineBookmarksCheck.AutoSize = true;
        removeReadOnlineBookmarksCheck.ForeColor = SystemColors.ControlText;
        removeReadOnlineBookmarksCheck.Location = new Point(13, 92);
        removeReadOnlineBookmarksCheck.Name = StringResolver.GetString(-128692772);
        removeReadOnlineBookmarksCheck.Size = new Size(235, 17);
        removeReadOnlineBookmarksCheck.TabIndex = 11;
        removeReadOnlineBookmarksCheck.Text = StringResolver.GetString(-128692702);
        removeReadOnlineBookmarksCheck.UseVisualStyleBackColor = true;
        removeReadOnlineBookmarksCheck.CheckedChanged += new EventHandler(removeReadOnlineBookmarksCheck_CheckedChanged);
        // checkBookmarksOnStartCheck
        checkBookmarksOnStartCheck.AutoSize = true;
        checkBookmarksOnStartCheck.ForeColor = SystemColors.ControlText;
        checkBookmarksOnStartCheck.Location = new Point(13, 23);
        checkBookmarksOnStartCheck.Name = StringResolver.GetString(-128692622);
        checkBookmarksOnStartCheck.Size = new Size(183, 17);
        checkBookmarksOnStartCheck.TabIndex = 9;
        checkBookmarksOnStartCheck.Text = StringResolver.GetString(-128692626);
        checkBookmarksOnStartCheck.UseVisualStyleBackColor = true;
        checkBookmarksOnStartCheck.CheckStateChanged += new EventHandler(checkBookmarksOnStartCheck_CheckStateChanged);
        // extraGroup
        extraGroup.Controls.Add(fetchListsFromServiceCheck);
        extraGroup.Controls.Add(checkAllSitesOnStartCheck);
        extraGroup.ForeColor = Color.RoyalBlue;
        extraGroup.Location = new Point(14, 200);
        extraGroup.Name = StringResolver.GetString(-128692560);
        extraGroup.Size = new Size(305, 74);
        extraGroup.TabIndex = 14;
        extraGroup.TabStop = false;
        extraGroup.Text = StringResolver.GetString(-128692576);
        // advancedOkButton
        advancedOkButton.Location = new Point(126, 284);
        advancedOkButton.Name = StringResolver.GetString(-128692578);
        advancedOkButton.Size = new Size(75, 23);
        advancedOkButton.TabIndex = 7;
        advancedOkButton.Text = StringResolver.GetString(-128694883);
        advancedOkButton.UseVisualStyleBackColor = true;
        advancedOkButton.Click += new EventHandler(advancedOkButton_Click);
        // checkForUpdatesOnStartCheck
        checkForUpdatesOnStartCheck.AutoSize = true;
        checkForUpdatesOnStartCheck.Checked = true;
        checkForUpdatesOnStartCheck.CheckState = CheckState.Checked;
        checkForUpdatesOnStartCheck.Location = new Point(16, 22);
        checkForUpdatesOnStartCheck.Name = StringResolver.GetString(-128692494);
        checkForUpdatesOnStartCheck.Size = new Size(210, 17);
        checkForUpdatesOnStartCheck.TabIndex = 5;
        checkForUpdatesOnStartCheck.Text = StringResolver.GetString(-128692502);
        checkForUpdatesOnStartCheck.UseVisualStyleBackColor = true;
        // downloadTab
        downloadTab.Controls.Add(downloadGroup);
        downloadTab.Controls.Add(noChapterFoldersCheck);
        downloadTab.Controls.Add(mangaSubfolderCheck);
        downloadTab.Controls.Add(downloadFolderLabel);
        downloadTab.Controls.Add(downloadOkButton);
        downloadTab.Controls.Add(browseButton);
        downloadTab.Controls.Add(downloadFolder);
        downloadTab.Location = new Point(4, 40);
        downloadTab.Name = StringResolver.GetString(-128692426);
        downloadTab.Padding = new Padding(3);
        downloadTab.Size = new Size(327, 319);
        downloadTab.TabIndex = 1;
        downloadTab.Text = StringResolver.GetString(-128692436);
        downloadTab.UseVisualStyleBackColor = true;
        // downloadGroup
        downloadGroup.Controls.Add(useCacheCheck);
        downloadGroup.Controls.Add(prefixChapterWithMangaTitleCheck);
        downloadGroup.Controls.Add(normalizeTextCheck);
        downloadGroup.Controls.Add(downloadHintLabel);
        downloadGroup.Controls.Add(numberFileNamesCheck);
        downloadGroup.Controls.Add(logToFileCheck);
        downloadGroup.Controls.Add(verboseOutputCheck);
        downloadGroup.Controls.Add(prefixFileNamesWithChapterCheck);
        downloadGroup.ForeColor = Color.RoyalBlue;
        downloadGroup.Location = new Point(10, 113);
        downloadGroup.Name = StringResolver.GetString(-128692450);
        downloadGroup.Size = new Size(303, 158);
        downloadGroup.TabIndex = 14;
        downloadGroup.TabStop = false;
        downloadGroup.Text = StringResolver.GetString(-128692466);
        // downloadHintLabel
        downloadHintLabel.AutoSize = true;
        downloadHintLabel.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        downloadHintLabel.ForeColor = SystemColors.ControlText;
        downloadHintLabel.Location = new Point(9, 130);
        downloadHintLabel.Name = StringResolver.GetString(-128692359);
        downloadHintLabel.Size = new Size(165, 13);
        downloadHintLabel.TabIndex = 12;
        downloadHintLabel.Text = StringResolver.GetString(-128692373);
        // noChapterFoldersCheck
        noChapterFoldersCheck.AutoSize = true;
        noChapterFoldersCheck.Location = new Point(21, 88);
        noChapterFoldersCheck.Name = StringResolver.GetString(-128692303);
        noChapterFoldersCheck.Size = new Size(214, 17);
        noChapterFoldersCheck.TabIndex = 5;
        noChapterFoldersCheck.Text = StringResolver.GetString(-128692332);
        noChapterFoldersCheck.UseVisualStyleBackColor = true;
        noChapterFoldersCheck.CheckedChanged += new EventHandler(noChapterFoldersCheck_CheckedChanged);
        // mangaSubfolderCheck
        mangaSubfolderCheck.AutoSize = true;
        mangaSubfolderCheck.Location = new Point(21, 65);
        mangaSubfolderCheck.Name = StringResolver.GetString(-128692250);
        mangaSubfolderCheck.Size = new Size(202, 17);
        mangaSubfolderCheck.TabIndex = 4;
        mangaSubfolderCheck.Text = StringResolver.GetString(-128692286);
        mangaSubfolderCheck.UseVisualStyleBackColor = true;
        mangaSubfolderCheck.KeyDown += new KeyEventHandler(mangaSubfolderCheck_KeyDown);
        // downloadFolderLabel
        downloadFolderLabel.AutoSize = true;
        downloadFolderLabel.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        downloadFolderLabel.Location = new Point(20, 12);
        downloadFolderLabel.Name = StringResolver.GetString(-128692182);
        downloadFolderLabel.Size = new Size(173, 13);
        downloadFolderLabel.TabIndex = 3;
        downloadFolderLabel.Text = StringResolver.GetString(-128692201);
        // downloadOkButton
        downloadOkButton.Location = new Point(126, 281);
        downloadOkButton.Name = StringResolver.GetString(-128692100);
        downloadOkButton.Size = new Size(75, 23);
        downloadOkButton.TabIndex = 2;
        downloadOkButton.Text = StringResolver.GetString(-128694883);
        downloadOkButton.UseVisualStyleBackColor = true;
        downloadOkButton.Click += new EventHandler(downloadOkButton_Click);
        // browseButton
        browseButton.Font = new Font(StringResolver.GetString(-128680316), 8.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        browseButton.ForeColor = SystemColors.ControlText;
        browseButton.Location = new Point(255, 29);
        browseButton.Name = StringResolver.GetString(-128692142);
        browseButton.Size = new Size(58, 23);
        browseButton.TabIndex = 1;
        browseButton.Text = StringResolver.GetString(-128692048);
        browseButton.UseVisualStyleBackColor = true;
        browseButton.Click += new EventHandler(browseButton_Click);
        // downloadFolder
        downloadFolder.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        downloadFolder.Location = new Point(21, 31);
        downloadFolder.Name = StringResolver.GetString(-128692035);
        downloadFolder.Size = new Size(226, 21);
        downloadFolder.TabIndex = 0;
        downloadFolder.KeyDown += new KeyEventHandler(downloadFolder_KeyDown);
        // proxyTab
        proxyTab.Controls.Add(proxyGroup);
        proxyTab.Controls.Add(useProxy);
        proxyTab.Controls.Add(proxyOkButton);
        proxyTab.Location = new Point(4, 40);
        proxyTab.Name = StringResolver.GetString(-128692071);
        proxyTab.Padding = new Padding(3);
        proxyTab.Size = new Size(327, 319);
        proxyTab.TabIndex = 0;
        proxyTab.Text = StringResolver.GetString(-128692084);
        proxyTab.UseVisualStyleBackColor = true;
        // proxyGroup
        proxyGroup.Controls.Add(proxyPassword);
        proxyGroup.Controls.Add(proxyUser);
        proxyGroup.Controls.Add(proxyPort);
        proxyGroup.Controls.Add(proxyHost);
        proxyGroup.Controls.Add(proxyPasswordLabel);
        proxyGroup.Controls.Add(proxyUserLabel);
        proxyGroup.Controls.Add(proxyPortLabel);
        proxyGroup.Controls.Add(proxyHostLabel);
        proxyGroup.ForeColor = Color.RoyalBlue;
        proxyGroup.Location = new Point(9, 47);
        proxyGroup.Name = StringResolver.GetString(-128691976);
        proxyGroup.Size = new Size(309, 146);
        proxyGroup.TabIndex = 40;
        proxyGroup.TabStop = false;
        proxyGroup.Text = StringResolver.GetString(-128691992);
        // proxyPassword
        proxyPassword.Location = new Point(88, 109);
        proxyPassword.Name = StringResolver.GetString(-128692001);
        proxyPassword.Size = new Size(196, 20);
        proxyPassword.TabIndex = 12;
        proxyPassword.UseSystemPasswordChar = true;
        // proxyUser
        proxyUser.Location = new Point(88, 81);
        proxyUser.Name = StringResolver.GetString(-128691914);
        proxyUser.Size = new Size(196, 20);
        proxyUser.TabIndex = 11;
        // proxyPort
        proxyPort.Location = new Point(88, 55);
        proxyPort.Name = StringResolver.GetString(-128691927);
        proxyPort.Size = new Size(196, 20);
        proxyPort.TabIndex = 10;
        // proxyHost
        proxyHost.Location = new Point(88, 27);
        proxyHost.Name = StringResolver.GetString(-128691940);
        proxyHost.Size = new Size(196, 20);
        proxyHost.TabIndex = 9;
        // proxyPasswordLabel
        proxyPasswordLabel.AutoSize = true;
        proxyPasswordLabel.ForeColor = SystemColors.ControlText;
        proxyPasswordLabel.Location = new Point(24, 110);
        proxyPasswordLabel.Name = StringResolver.GetString(-128691853);
        proxyPasswordLabel.Size = new Size(53, 13);
        proxyPasswordLabel.TabIndex = 13;
        proxyPasswordLabel.Text = StringResolver.GetString(-128691844);
        // proxyUserLabel
        proxyUserLabel.AutoSize = true;
        proxyUserLabel.ForeColor = SystemColors.ControlText;
        proxyUserLabel.Location = new Point(24, 83);
        proxyUserLabel.Name = StringResolver.GetString(-128691857);
        proxyUserLabel.Size = new Size(55, 13);
        proxyUserLabel.TabIndex = 16;
        proxyUserLabel.Text = StringResolver.GetString(-128691880);
        // proxyPortLabel
        proxyPortLabel.AutoSize = true;
        proxyPortLabel.ForeColor = SystemColors.ControlText;
        proxyPortLabel.Location = new Point(24, 55);
        proxyPortLabel.Name = StringResolver.GetString(-128691893);
        proxyPortLabel.Size = new Size(26, 13);
        proxyPortLabel.TabIndex = 15;
        proxyPortLabel.Text = StringResolver.GetString(-128691788);
        // proxyHostLabel
        proxyHostLabel.AutoSize = true;
        proxyHostLabel.ForeColor = SystemColors.ControlText;
        proxyHostLabel.Location = new Point(24, 27);
        proxyHostLabel.Name = StringResolver.GetString(-128691805);
        proxyHostLabel.Size = new Size(29, 13);
        proxyHostLabel.TabIndex = 14;
        proxyHostLabel.Text = StringResolver.GetString(-128691796);
        // useProxy
        useProxy.AutoSize = true;
        useProxy.Location = new Point(13, 18);
        useProxy.Name = StringResolver.GetString(-128691813);
        useProxy.Size = new Size(73, 17);
        useProxy.TabIndex = 9;
        useProxy.Text = StringResolver.GetString(-128691831);
        useProxy.UseVisualStyleBackColor = true;
        useProxy.CheckedChanged += new EventHandler(useProxy_CheckedChanged);
        // proxyOkButton
        proxyOkButton.Location = new Point(126, 217);
        proxyOkButton.Name = StringResolver.GetString(-128691719);
        proxyOkButton.Size = new Size(75, 23);
        proxyOkButton.TabIndex = 4;
        proxyOkButton.Text = StringResolver.GetString(-128694883);
        proxyOkButton.UseVisualStyleBackColor = true;
        proxyOkButton.Click += new EventHandler(proxyOkButton_Click);
        // generalTab
        generalTab.Controls.Add(logGroup);
        generalTab.Controls.Add(generalGroup);
        generalTab.Controls.Add(useBuiltInReaderCheck);
        generalTab.Controls.Add(generalOkButton);
        generalTab.Location = new Point(4, 40);
        generalTab.Name = StringResolver.GetString(-128691730);
        generalTab.Padding = new Padding(3);
        generalTab.Size = new Size(327, 319);
        generalTab.TabIndex = 4;
        generalTab.Text = StringResolver.GetString(-128691745);
        generalTab.UseVisualStyleBackColor = true;
        // logGroup
        logGroup.Controls.Add(logSizeLabel);
        logGroup.Controls.Add(deleteLogButton);
        logGroup.Controls.Add(markDownloadedChaptersCheck);
        logGroup.Controls.Add(highlightNewEntriesCheck);
        logGroup.ForeColor = Color.RoyalBlue;
        logGroup.Location = new Point(10, 159);
        logGroup.Name = StringResolver.GetString(-128691767);
        logGroup.Size = new Size(307, 68);
        logGroup.TabIndex = 15;
        logGroup.TabStop = false;
        logGroup.Text = StringResolver.GetString(-128691650);
        // logSizeLabel
        logSizeLabel.AutoSize = true;
        logSizeLabel.ForeColor = Color.Red;
        logSizeLabel.Location = new Point(15, 65);
        logSizeLabel.Name = StringResolver.GetString(-128691672);
        logSizeLabel.Size = new Size(153, 13);
        logSizeLabel.TabIndex = 14;
        logSizeLabel.Text = StringResolver.GetString(-128691705);
        logSizeLabel.Visible = false;
        // generalGroup
        generalGroup.Controls.Add(preloadLabel);
        generalGroup.Controls.Add(preloadOffRadio);
        generalGroup.Controls.Add(preloadOnRadio);
        generalGroup.Controls.Add(startMaximizedCheck);
        generalGroup.Controls.Add(minimizeToTrayCheck);
        generalGroup.ForeColor = Color.RoyalBlue;
        generalGroup.Location = new Point(10, 49);
        generalGroup.Name = StringResolver.GetString(-128691607);
        generalGroup.Size = new Size(307, 95);
        generalGroup.TabIndex = 14;
        generalGroup.TabStop = false;
        generalGroup.Text = StringResolver.GetString(-128691623);
        // preloadLabel
        preloadLabel.AutoSize = true;
        preloadLabel.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        preloadLabel.ForeColor = Color.Black;
        preloadLabel.Location = new Point(15, 73);
        preloadLabel.Name = StringResolver.GetString(-128691637);
        preloadLabel.Size = new Size(76, 13);
        preloadLabel.TabIndex = 42;
        preloadLabel.Text = StringResolver.GetString(-128691531);
        // preloadOffRadio
        preloadOffRadio.AutoSize = true;
        preloadOffRadio.ForeColor = SystemColors.ControlText;
        preloadOffRadio.Location = new Point(97, 71);
        preloadOffRadio.Name = StringResolver.GetString(-128691538);
        preloadOffRadio.Size = new Size(75, 17);
        preloadOffRadio.TabIndex = 41;
        preloadOffRadio.Text = StringResolver.GetString(-128691555);
        preloadOffRadio.UseVisualStyleBackColor = true;
        // preloadOnRadio
        preloadOnRadio.AutoSize = true;
        preloadOnRadio.ForeColor = SystemColors.ControlText;
        preloadOnRadio.Location = new Point(178, 71);
        preloadOnRadio.Name = StringResolver.GetString(-128691571);
        preloadOnRadio.Size = new Size(82, 17);
        preloadOnRadio.TabIndex = 40;
        preloadOnRadio.Text = StringResolver.GetString(-128691487);
        preloadOnRadio.UseVisualStyleBackColor = true;
        // startMaximizedCheck
        startMaximizedCheck.AutoSize = true;
        startMaximizedCheck.ForeColor = SystemColors.ControlText;
        startMaximizedCheck.Location = new Point(18, 46);
        startMaximizedCheck.Name = StringResolver.GetString(-128691498);
        startMaximizedCheck.Size = new Size(119, 17);
        startMaximizedCheck.TabIndex = 9;
        startMaximizedCheck.Text = StringResolver.GetString(-128691505);
        startMaximizedCheck.UseVisualStyleBackColor = true;
        // minimizeToTrayCheck
        minimizeToTrayCheck.AutoSize = true;
        minimizeToTrayCheck.ForeColor = SystemColors.ControlText;
        minimizeToTrayCheck.Location = new Point(18, 23);
        minimizeToTrayCheck.Name = StringResolver.GetString(-128691419);
        minimizeToTrayCheck.Size = new Size(98, 17);
        minimizeToTrayCheck.TabIndex = 8;
        minimizeToTrayCheck.Text = StringResolver.GetString(-128691427);
        minimizeToTrayCheck.UseVisualStyleBackColor = true;
        // generalOkButton
        generalOkButton.Location = new Point(126, 269);
        generalOkButton.Name = StringResolver.GetString(-128691340);
        generalOkButton.Size = new Size(75, 23);
        generalOkButton.TabIndex = 9;
        generalOkButton.Text = StringResolver.GetString(-128694883);
        generalOkButton.UseVisualStyleBackColor = true;
        generalOkButton.Click += new EventHandler(generalOkButton_Click);
        // tabMain
        tabMain.Controls.Add(generalTab);
        tabMain.Controls.Add(siteTab);
        tabMain.Controls.Add(downloadTab);
        tabMain.Controls.Add(advancedTab);
        tabMain.Controls.Add(outputTab);
        tabMain.Controls.Add(windowTab);
        tabMain.Controls.Add(rememberTab);
        tabMain.Controls.Add(startupTab);
        tabMain.Controls.Add(proxyTab);
        tabMain.Controls.Add(notifyTab);
        tabMain.Dock = DockStyle.Fill;
        tabMain.Location = new Point(0, 0);
        tabMain.Multiline = true;
        tabMain.Name = StringResolver.GetString(-128691354);
        tabMain.SelectedIndex = 0;
        tabMain.Size = new Size(335, 363);
        tabMain.TabIndex = 0;
        // windowTab
        windowTab.Controls.Add(locationGroup);
        windowTab.Controls.Add(windowHelpPicture);
        windowTab.Controls.Add(convertToRgb24Check);
        windowTab.Controls.Add(windowOkButton);
        windowTab.Controls.Add(windowSizeHintLabel);
        windowTab.Controls.Add(sizeUnitLabel);
        windowTab.Controls.Add(resizeCheck);
        windowTab.Controls.Add(sizeSeparatorLabel);
        windowTab.Controls.Add(resizeHeight);
        windowTab.Controls.Add(resizeWidth);
        windowTab.Location = new Point(4, 40);
        windowTab.Name = StringResolver.GetString(-128691362);
        windowTab.Padding = new Padding(3);
        windowTab.Size = new Size(327, 319);
        windowTab.TabIndex = 8;
        windowTab.Text = StringResolver.GetString(-128691378);
        windowTab.UseVisualStyleBackColor = true;
        // locationGroup
        locationGroup.Controls.Add(locationUnitLabel);
        locationGroup.Controls.Add(cropBottomValue);
        locationGroup.Controls.Add(locationHelpPicture);
        locationGroup.Controls.Add(cropBottomCheck);
        locationGroup.Controls.Add(locationModeLabel);
        locationGroup.Controls.Add(proxyDisabledRadio);
        locationGroup.Controls.Add(proxyEnabledRadio);
        locationGroup.ForeColor = Color.RoyalBlue;
        locationGroup.Location = new Point(4, 105);
        locationGroup.Name = StringResolver.GetString(-128691269);
        locationGroup.Size = new Size(318, 76);
        locationGroup.TabIndex = 30;
        locationGroup.TabStop = false;
        locationGroup.Text = StringResolver.GetString(-128691285);
        // locationUnitLabel
        locationUnitLabel.AutoSize = true;
        locationUnitLabel.ForeColor = Color.Black;
        locationUnitLabel.Location = new Point(264, 20);
        locationUnitLabel.Name = StringResolver.GetString(-128691306);
        locationUnitLabel.Size = new Size(33, 13);
        locationUnitLabel.TabIndex = 46;
        locationUnitLabel.Text = StringResolver.GetString(-128691328);
        // cropBottomCheck
        cropBottomCheck.AutoSize = true;
        cropBottomCheck.ForeColor = SystemColors.ControlText;
        cropBottomCheck.Location = new Point(8, 19);
        cropBottomCheck.Name = StringResolver.GetString(-128691315);
        cropBottomCheck.Size = new Size(213, 17);
        cropBottomCheck.TabIndex = 43;
        cropBottomCheck.Text = StringResolver.GetString(-128691225);
        cropBottomCheck.UseVisualStyleBackColor = true;
        cropBottomCheck.CheckedChanged += new EventHandler(cropBottomCheck_CheckedChanged);
        // locationModeLabel
        locationModeLabel.AutoSize = true;
        locationModeLabel.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        locationModeLabel.ForeColor = Color.Black;
        locationModeLabel.Location = new Point(5, 49);
        locationModeLabel.Name = StringResolver.GetString(-128691151);
        locationModeLabel.Size = new Size(68, 13);
        locationModeLabel.TabIndex = 42;
        locationModeLabel.Text = StringResolver.GetString(-128691165);
        // convertToRgb24Check
        convertToRgb24Check.AutoSize = true;
        convertToRgb24Check.ForeColor = SystemColors.ControlText;
        convertToRgb24Check.Location = new Point(16, 69);
        convertToRgb24Check.Name = StringResolver.GetString(-128691178);
        convertToRgb24Check.Size = new Size(191, 17);
        convertToRgb24Check.TabIndex = 24;
        convertToRgb24Check.Text = StringResolver.GetString(-128691186);
        convertToRgb24Check.UseVisualStyleBackColor = true;
        // windowOkButton
        windowOkButton.Location = new Point(126, 209);
        windowOkButton.Name = StringResolver.GetString(-128691116);
        windowOkButton.Size = new Size(75, 23);
        windowOkButton.TabIndex = 23;
        windowOkButton.Text = StringResolver.GetString(-128694883);
        windowOkButton.UseVisualStyleBackColor = true;
        windowOkButton.Click += new EventHandler(windowOkButton_Click);
        // sizeUnitLabel
        sizeUnitLabel.AutoSize = true;
        sizeUnitLabel.Location = new Point(242, 20);
        sizeUnitLabel.Name = StringResolver.GetString(-128691126);
        sizeUnitLabel.Size = new Size(45, 13);
        sizeUnitLabel.TabIndex = 21;
        sizeUnitLabel.Text = StringResolver.GetString(-128691020);
        // resizeCheck
        resizeCheck.AutoSize = true;
        resizeCheck.ForeColor = SystemColors.ControlText;
        resizeCheck.Location = new Point(16, 19);
        resizeCheck.Name = StringResolver.GetString(-128691035);
        resizeCheck.Size = new Size(106, 17);
        resizeCheck.TabIndex = 20;
        resizeCheck.Text = StringResolver.GetString(-128691042);
        resizeCheck.UseVisualStyleBackColor = true;
        resizeCheck.CheckedChanged += new EventHandler(resizeCheck_CheckedChanged);
        // sizeSeparatorLabel
        sizeSeparatorLabel.AutoSize = true;
        sizeSeparatorLabel.Location = new Point(176, 20);
        sizeSeparatorLabel.Name = StringResolver.GetString(-128690959);
        sizeSeparatorLabel.Size = new Size(12, 13);
        sizeSeparatorLabel.TabIndex = 19;
        sizeSeparatorLabel.Text = StringResolver.GetString(-128690973);
        // rememberTab
        rememberTab.Controls.Add(rememberOkButton);
        rememberTab.Controls.Add(rememberHelpPicture);
        rememberTab.Controls.Add(cropArtSiteImagesCheck);
        rememberTab.Location = new Point(4, 40);
        rememberTab.Name = StringResolver.GetString(-128690965);
        rememberTab.Padding = new Padding(3);
        rememberTab.Size = new Size(327, 319);
        rememberTab.TabIndex = 7;
        rememberTab.Text = StringResolver.GetString(-128690978);
        rememberTab.UseVisualStyleBackColor = true;
        // rememberOkButton
        rememberOkButton.Location = new Point(126, 94);
        rememberOkButton.Name = StringResolver.GetString(-128690994);
        rememberOkButton.Size = new Size(75, 23);
        rememberOkButton.TabIndex = 10;
        rememberOkButton.Text = StringResolver.GetString(-128694883);
        rememberOkButton.UseVisualStyleBackColor = true;
        rememberOkButton.Click += new EventHandler(rememberOkButton_Click);
        // cropArtSiteImagesCheck
        cropArtSiteImagesCheck.AutoSize = true;
        cropArtSiteImagesCheck.Location = new Point(16, 22);
        cropArtSiteImagesCheck.Name = StringResolver.GetString(-128690909);
        cropArtSiteImagesCheck.Size = new Size(171, 17);
        cropArtSiteImagesCheck.TabIndex = 1;
        cropArtSiteImagesCheck.Text = StringResolver.GetString(-128690944);
        cropArtSiteImagesCheck.UseVisualStyleBackColor = true;
        cropArtSiteImagesCheck.CheckedChanged += new EventHandler(cropArtSiteImagesCheck_CheckedChanged);
        // startupTab
        startupTab.Controls.Add(dontAskOnRemoveCheck);
        startupTab.Controls.Add(dontAskOnReaderCloseCheck);
        startupTab.Controls.Add(dontAskOnCloseCheck);
        startupTab.Controls.Add(startupOkButton);
        startupTab.Controls.Add(startupLabel);
        startupTab.Location = new Point(4, 40);
        startupTab.Name = StringResolver.GetString(-128690848);
        startupTab.Padding = new Padding(3);
        startupTab.Size = new Size(327, 319);
        startupTab.TabIndex = 6;
        startupTab.Text = StringResolver.GetString(-128690852);
        startupTab.UseVisualStyleBackColor = true;
        // dontAskOnRemoveCheck
        dontAskOnRemoveCheck.AutoSize = true;
        dontAskOnRemoveCheck.Location = new Point(23, 88);
        dontAskOnRemoveCheck.Name = StringResolver.GetString(-128690866);
        dontAskOnRemoveCheck.Size = new Size(100, 17);
        dontAskOnRemoveCheck.TabIndex = 12;
        dontAskOnRemoveCheck.Text = StringResolver.GetString(-128690779);
        dontAskOnRemoveCheck.UseVisualStyleBackColor = true;
        // dontAskOnReaderCloseCheck
        dontAskOnReaderCloseCheck.AutoSize = true;
        dontAskOnReaderCloseCheck.Location = new Point(23, 65);
        dontAskOnReaderCloseCheck.Name = StringResolver.GetString(-128690786);
        dontAskOnReaderCloseCheck.Size = new Size(150, 17);
        dontAskOnReaderCloseCheck.TabIndex = 11;
        dontAskOnReaderCloseCheck.Text = StringResolver.GetString(-128690689);
        dontAskOnReaderCloseCheck.UseVisualStyleBackColor = true;
        // dontAskOnCloseCheck
        dontAskOnCloseCheck.AutoSize = true;
        dontAskOnCloseCheck.Location = new Point(23, 42);
        dontAskOnCloseCheck.Name = StringResolver.GetString(-128690722);
        dontAskOnCloseCheck.Size = new Size(205, 17);
        dontAskOnCloseCheck.TabIndex = 10;
        dontAskOnCloseCheck.Text = StringResolver.GetString(-128690639);
        dontAskOnCloseCheck.UseVisualStyleBackColor = true;
        // startupOkButton
        startupOkButton.Location = new Point(126, 134);
        startupOkButton.Name = StringResolver.GetString(-128690664);
        startupOkButton.Size = new Size(75, 23);
        startupOkButton.TabIndex = 9;
        startupOkButton.Text = StringResolver.GetString(-128694883);
        startupOkButton.UseVisualStyleBackColor = true;
        startupOkButton.Click += new EventHandler(startupOkButton_Click);
        // startupLabel
        startupLabel.AutoSize = true;
        startupLabel.Location = new Point(8, 17);
        startupLabel.Name = StringResolver.GetString(-128690673);
        startupLabel.Size = new Size(186, 13);
        startupLabel.TabIndex = 7;
        startupLabel.Text = StringResolver.GetString(-128690567);
        // notifyTab
        notifyTab.Controls.Add(showThumbnailsCheck);
        notifyTab.Controls.Add(compactViewCheck);
        notifyTab.Controls.Add(notifyOkButton);
        notifyTab.Controls.Add(skipDuplicateLinksCheck);
        notifyTab.Controls.Add(soundCheck);
        notifyTab.Location = new Point(4, 40);
        notifyTab.Name = StringResolver.GetString(-128690618);
        notifyTab.Padding = new Padding(3);
        notifyTab.Size = new Size(327, 319);
        notifyTab.TabIndex = 9;
        notifyTab.Text = StringResolver.GetString(-128690512);
        notifyTab.UseVisualStyleBackColor = true;
        // showThumbnailsCheck
        showThumbnailsCheck.AutoSize = true;
        showThumbnailsCheck.Location = new Point(16, 45);
        showThumbnailsCheck.Name = StringResolver.GetString(-128690497);
        showThumbnailsCheck.Size = new Size(225, 17);
        showThumbnailsCheck.TabIndex = 7;
        showThumbnailsCheck.Text = StringResolver.GetString(-128690529);
        showThumbnailsCheck.UseVisualStyleBackColor = true;
        // compactViewCheck
        compactViewCheck.AutoSize = true;
        compactViewCheck.Location = new Point(16, 68);
        compactViewCheck.Name = StringResolver.GetString(-128690449);
        compactViewCheck.Size = new Size(196, 17);
        compactViewCheck.TabIndex = 6;
        compactViewCheck.Text = StringResolver.GetString(-128690489);
        compactViewCheck.UseVisualStyleBackColor = true;
        // notifyOkButton
        notifyOkButton.Location = new Point(118, 135);
        notifyOkButton.Name = StringResolver.GetString(-128690386);
        notifyOkButton.Size = new Size(75, 23);
        notifyOkButton.TabIndex = 5;
        notifyOkButton.Text = StringResolver.GetString(-128694883);
        notifyOkButton.UseVisualStyleBackColor = true;
        notifyOkButton.Click += new EventHandler(notifyOkButton_Click);
        // skipDuplicateLinksCheck
        skipDuplicateLinksCheck.AutoSize = true;
        skipDuplicateLinksCheck.Location = new Point(16, 22);
        skipDuplicateLinksCheck.Name = StringResolver.GetString(-128690402);
        skipDuplicateLinksCheck.Size = new Size(239, 17);
        skipDuplicateLinksCheck.TabIndex = 3;
        skipDuplicateLinksCheck.Text = StringResolver.GetString(-128690315);
        skipDuplicateLinksCheck.UseVisualStyleBackColor = true;
        // soundCheck
        soundCheck.AutoSize = true;
        soundCheck.Location = new Point(127, 216);
        soundCheck.Name = StringResolver.GetString(-128690360);
        soundCheck.Size = new Size(204, 17);
        soundCheck.TabIndex = 2;
        soundCheck.Text = StringResolver.GetString(-128690265);
        soundCheck.UseVisualStyleBackColor = true;
        soundCheck.Visible = false;
        // siteCheck2_1
        siteCheck2_1.AutoSize = true;
        siteCheck2_1.ForeColor = SystemColors.ControlText;
        siteCheck2_1.Location = new Point(27, 69);
        siteCheck2_1.Name = StringResolver.GetString(-128690291);
        siteCheck2_1.Size = new Size(80, 17);
        siteCheck2_1.TabIndex = 40;
        siteCheck2_1.Text = StringResolver.GetString(-128690201);
        toolTip.SetToolTip(siteCheck2_1, StringResolver.GetString(-128695448));
        siteCheck2_1.UseVisualStyleBackColor = true;
        // SettingsForm2
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(335, 363);
        Controls.Add(tabMain);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon)resources.GetObject(StringResolver.GetString(-128690218));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringResolver.GetString(-128690233);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = StringResolver.GetString(-128690124);
        Shown += new EventHandler(SettingsForm2_Shown);
        ((ISupportInitialize)outputInfoPicture).EndInit();
        ((ISupportInitialize)rememberHelpPicture).EndInit();
        ((ISupportInitialize)resizeWidth).EndInit();
        ((ISupportInitialize)resizeHeight).EndInit();
        ((ISupportInitialize)windowHelpPicture).EndInit();
        ((ISupportInitialize)cropBottomValue).EndInit();
        ((ISupportInitialize)locationHelpPicture).EndInit();
        ((ISupportInitialize)spareTimeoutValue).EndInit();
        siteTab.ResumeLayout(false);
        siteTab.PerformLayout();
        siteGroup0.ResumeLayout(false);
        siteGroup0.PerformLayout();
        siteGroup2.ResumeLayout(false);
        siteGroup2.PerformLayout();
        siteGroup10.ResumeLayout(false);
        siteGroup10.PerformLayout();
        siteGroup3.ResumeLayout(false);
        siteGroup3.PerformLayout();
        siteGroup6.ResumeLayout(false);
        siteGroup6.PerformLayout();
        siteGroup7.ResumeLayout(false);
        siteGroup7.PerformLayout();
        siteGroup9.ResumeLayout(false);
        siteGroup9.PerformLayout();
        siteGroup12.ResumeLayout(false);
        siteGroup12.PerformLayout();
        siteGroup17.ResumeLayout(false);
        siteGroup17.PerformLayout();
        siteGroup15.ResumeLayout(false);
        siteGroup15.PerformLayout();
        siteGroup14.ResumeLayout(false);
        siteGroup14.PerformLayout();
        siteGroup5.ResumeLayout(false);
        siteGroup5.PerformLayout();
        siteGroup11.ResumeLayout(false);
        siteGroup11.PerformLayout();
        siteGroup4.ResumeLayout(false);
        siteGroup4.PerformLayout();
        siteGroup16.ResumeLayout(false);
        siteGroup16.PerformLayout();
        siteGroup13.ResumeLayout(false);
        siteGroup13.PerformLayout();
        siteGroup8.ResumeLayout(false);
        siteGroup8.PerformLayout();
        siteGroup1.ResumeLayout(false);
        siteGroup1.PerformLayout();
        outputTab.ResumeLayout(false);
        outputTab.PerformLayout();
        formatGroup.ResumeLayout(false);
        formatGroup.PerformLayout();
        ((ISupportInitialize)maxConnections).EndInit();
        timeoutGroup.ResumeLayout(false);
        timeoutGroup.PerformLayout();
        ((ISupportInitialize)retryAttemptsValue).EndInit();
        advancedTab.ResumeLayout(false);
        advancedTab.PerformLayout();
        advancedGroup.ResumeLayout(false);
        advancedGroup.PerformLayout();
        ((ISupportInitialize)bookmarkCheckMinutes).EndInit();
        extraGroup.ResumeLayout(false);
        extraGroup.PerformLayout();
        downloadTab.ResumeLayout(false);
        downloadTab.PerformLayout();
        downloadGroup.ResumeLayout(false);
        downloadGroup.PerformLayout();
        proxyTab.ResumeLayout(false);
        proxyTab.PerformLayout();
        proxyGroup.ResumeLayout(false);
        proxyGroup.PerformLayout();
        generalTab.ResumeLayout(false);
        generalTab.PerformLayout();
        logGroup.ResumeLayout(false);
        logGroup.PerformLayout();
        generalGroup.ResumeLayout(false);
        generalGroup.PerformLayout();
        tabMain.ResumeLayout(false);
        windowTab.ResumeLayout(false);
        windowTab.PerformLayout();
        locationGroup.ResumeLayout(false);
        locationGroup.PerformLayout();
        rememberTab.ResumeLayout(false);
        rememberTab.PerformLayout();
        startupTab.ResumeLayout(false);
        startupTab.PerformLayout();
        notifyTab.ResumeLayout(false);
        notifyTab.PerformLayout();
        ResumeLayout(false);
    }

    private void LoadSettings()
    {
        // The new-entries file sits next to the executable; deleteLogButton_Click deletes the same
        // path.
        FileInfo info = new FileInfo(Path.Combine(Application.StartupPath, Constants.NewEntriesFile));
        // Over 512,000 bytes the group grows 22 px to fit the warning and delete button. For
        // example, a 600,000-byte file appends 600000 / 1024 = 585 plus a resolved suffix to the
        // label.
        if (info.Exists && (info.Length > 512000L))
        {
            logGroup.Height += 22;
            logSizeLabel.Visible = true;
            deleteLogButton.Visible = true;
            Label label = logSizeLabel;
            label.Text = label.Text + (info.Length / 1024L).ToString() + StringResolver.GetString(-128690093);
        }
        minimizeToTrayCheck.Checked = SiteSettings.IsMinimizeToTray;
        startMaximizedCheck.Checked = SiteSettings.IsStartMaximized;
        markDownloadedChaptersCheck.Checked = SiteSettings.IsMarkDownloadedChapters;
        highlightNewEntriesCheck.Checked = SiteSettings.IsHighlightNewEntries;
        useBuiltInReaderCheck.Checked = SiteSettings.IsUseBuiltInReader;
        // The two radios are one exclusive pair, so each branch sets both explicitly to leave
        // exactly one checked.
        if (SiteSettings.IsKeepSiteChapterOrder)
        {
            preloadOnRadio.Checked = true;
            preloadOffRadio.Checked = false;
        }
        else
        {
            preloadOnRadio.Checked = false;
            preloadOffRadio.Checked = true;
        }
        // Visits every check box in every group on the sites tab, visible or not, and checks it
        // when its Text appears exactly in the separator-split EnabledSiteNames list. Boxes that
        // LicenseManager gates are unchecked again by their own handlers while the app is locked.
        foreach (Control control in siteTab.Controls)
        {
            if (control is GroupBox)
            {
                foreach (Control control2 in control.Controls)
                {
                    CheckBox box = control2 as CheckBox;
                    // Matching is on the display text, so a box's Text and the stored names must
                    // be spelled identically; the list is split again for each box.
                    if ((box != null) && (Array.IndexOf(SiteSettings.EnabledSiteNames.Split(new string[] { StringResolver.GetString(-128689859) }, StringSplitOptions.None), box.Text) >= 0))
                    {
                        box.Checked = true;
                    }
                }
            }
        }
        proxyHost.Text = config.GetValue(StringResolver.GetString(-128691796));
        proxyPort.Text = config.GetValue(StringResolver.GetString(-128691788));
        proxyUser.Text = config.GetValue(StringResolver.GetString(-128691880));
        proxyPassword.Text = config.GetValue(StringResolver.GetString(-128691844));
        // The proxy box is checked only when the stored value equals the same resolved text
        // FlagText returns for true; any other value, including an absent one, counts as off.
        if (config.GetValue(StringResolver.GetString(-128690088)) != StringResolver.GetString(-128688041))
        {
            useProxy.Checked = false;
            // Checked is already false from the designer, so no CheckedChanged fires; calling the
            // handler directly disables the four proxy text boxes.
            useProxy_CheckedChanged(null, null);
        }
        else
        {
            useProxy.Checked = true;
        }
        downloadFolder.Text = SiteSettings.DownloadFolder;
        mangaSubfolderCheck.Checked = SiteSettings.IsMangaSubfolder;
        // Runs before any format radio is set here, so its handler sees no archive format checked
        // and may force the prefix box on; the next line then overwrites that box with its stored
        // value.
        noChapterFoldersCheck.Checked = SiteSettings.IsNoChapterFolders;
        prefixFileNamesWithChapterCheck.Checked = SiteSettings.IsPrefixFileNamesWithChapter;
        prefixChapterWithMangaTitleCheck.Checked = SiteSettings.IsPrefixChapterWithMangaTitle;
        verboseOutputCheck.Checked = SiteSettings.IsVerboseOutput;
        logToFileCheck.Checked = SiteSettings.IsLoggingToFile;
        numberFileNamesCheck.Checked = SiteSettings.IsNumberFileNames;
        normalizeTextCheck.Checked = SiteSettings.IsNormalizeText;
        useCacheCheck.Checked = SiteSettings.IsUseCache;
        checkForUpdatesOnStartCheck.Checked = SiteSettings.IsCheckForUpdatesOnStart;
        checkAllSitesOnStartCheck.Checked = SiteSettings.IsCheckAllSitesOnStart;
        fetchListsFromServiceCheck.Checked = SiteSettings.IsFetchListsFromService;
        checkBookmarksOnStartCheck.Checked = SiteSettings.IsCheckBookmarksOnStart;
        showHiddenCheck.Checked = SiteSettings.IsShowHidden;
        removeReadOnlineBookmarksCheck.Checked = SiteSettings.IsRemoveReadOnlineBookmarks;
        // The value must lie within 1–1,000,000 or NumericUpDown rejects it; Enabled is then set
        // to match the auto-check option below.
        bookmarkCheckMinutes.Value = (decimal)SiteSettings.BookmarkCheckMinutes;
        if (SiteSettings.IsAutoCheckBookmarks)
        {
            autoCheckBookmarksCheck.Checked = true;
            bookmarkCheckMinutes.Enabled = true;
        }
        else
        {
            autoCheckBookmarksCheck.Checked = false;
            bookmarkCheckMinutes.Enabled = false;
        }
        hideBookmarkCheckErrorsCheck.Checked = SiteSettings.IsHideBookmarkCheckErrors;
        dontAskOnCloseCheck.Checked = SiteSettings.IsDontAskOnClose;
        dontAskOnReaderCloseCheck.Checked = SiteSettings.IsDontAskOnReaderClose;
        dontAskOnRemoveCheck.Checked = SiteSettings.IsDontAskOnRemove;
        // A negative stored count means retry forever: the box is checked and the count controls
        // are greyed out, leaving the count at its designer value.
        if (SiteSettings.RetryAttempts >= 0)
        {
            retryAttemptsValue.Value = (decimal)SiteSettings.RetryAttempts;
            retryForeverCheck.Checked = false;
        }
        else
        {
            retryForeverCheck.Checked = true;
            retryAttemptsValue.Enabled = false;
            timeoutLabel.Enabled = false;
            timeoutUnitLabel.Enabled = false;
        }
        // Clamps only from above: a stored 20 shows as 16.
        if (maxConnections.Maximum < (decimal)SiteSettings.MaxConnections)
        {
            maxConnections.Value = maxConnections.Maximum;
        }
        else
        {
            maxConnections.Value = (decimal)SiteSettings.MaxConnections;
        }
        // The enum value is used directly as the combo index, so it must be 0–4 for the five
        // items.
        shutdownModeCombo.SelectedIndex = (int)SiteSettings.ShutdownWhenDone;
        // Only one radio is set; if the stored type matches none of the five, no format stays
        // checked and SaveSettings writes no format key.
        if (SiteSettings.ArchiveType == OutputFormat.NONE)
        {
            formatFolderRadio.Checked = true;
        }
        else if (SiteSettings.ArchiveType == OutputFormat.ZIP)
        {
            formatZipRadio.Checked = true;
        }
        else if (SiteSettings.ArchiveType == OutputFormat.CBZ)
        {
            formatCbzRadio.Checked = true;
        }
        else if (SiteSettings.ArchiveType == OutputFormat.PDF)
        {
            formatPdfRadio.Checked = true;
        }
        else if (SiteSettings.ArchiveType == OutputFormat.HTML)
        {
            formatHtmlRadio.Checked = true;
        }
        cropArtSiteImagesCheck.Checked = SiteSettings.IsCropArtSiteImages;
        skipDuplicateLinksCheck.Checked = SiteSettings.IsSkipDuplicateLinks;
        showThumbnailsCheck.Checked = SiteSettings.IsShowThumbnails;
        soundCheck.Checked = SiteSettings.IsSoundEnabled;
        compactViewCheck.Checked = SiteSettings.IsCompactView;
        // The rectangle stores a flag and a size: X == 1 means resizing is on, Width and Height
        // are the target size, and the Y field is ignored here.
        Rectangle bounds = SiteSettings.ImageResize;
        resizeWidth.Value = bounds.Width;
        resizeHeight.Value = bounds.Height;
        resizeCheck.Checked = (bounds.X == 1);
        convertToRgb24Check.Checked = SiteSettings.IsConvertToRgb24;
        // Same pattern as the resize setting: X == 1 means the crop is on and Y is the value
        // shown.
        Point point = SiteSettings.ImageCropBottom;
        cropBottomValue.Value = point.Y;
        cropBottomCheck.Checked = (point.X == 1);
        if (SiteSettings.IsProxyEnabled)
        {
            proxyEnabledRadio.Checked = true;
        }
        else
        {
            proxyDisabledRadio.Checked = true;
        }
        // From here on the license-gated handlers prompt the user instead of silently unchecking.
        loaded = true;
    }

    /// <summary>
    /// Maps a bool to the two resolved strings used for every on/off value in config; LoadSettings
    /// tests the proxy flag against the same true-text.
    /// </summary>
    private static string FlagText(bool value)
    {
        return value ? StringResolver.GetString(-128688041) : StringResolver.GetString(-128689988);
    }

    /// <summary>
    /// Resolves keyId to the config key and stores the flag text for value.
    /// </summary>
    private void SaveFlag(int keyId, bool value)
    {
        config.SetValue(StringResolver.GetString(keyId), FlagText(value));
    }

    /// <summary>
    /// Writes every control's value to config in one pass; the tab whose OK button triggered it
    /// does not matter.
    /// </summary>
    private void SaveSettings()
    {
        SaveFlag(-128690101, minimizeToTrayCheck.Checked);
        SaveFlag(-128690012, startMaximizedCheck.Checked);
        SaveFlag(-128690020, markDownloadedChaptersCheck.Checked);
        SaveFlag(-128689928, useBuiltInReaderCheck.Checked);
        SaveFlag(-128689968, highlightNewEntriesCheck.Checked);
        // Captured by comparing the box with SiteSettings before ReloadSettings runs further down,
        // so it reflects the user's change in this dialog.
        bool highlightNewEntriesChanged = SiteSettings.IsHighlightNewEntries != highlightNewEntriesCheck.Checked;
        SaveFlag(-128689979, preloadOnRadio.Checked);
        string sites = string.Empty;
        // Walks the same controls in the same order as LoadSettings and joins the text of every
        // checked site box with the separator. For checked boxes A, B, C the loop builds A, sep,
        // B, sep, C, sep, and the final character is then dropped.
        foreach (Control control in siteTab.Controls)
        {
            if (control is GroupBox)
            {
                foreach (Control control2 in control.Controls)
                {
                    CheckBox box = control2 as CheckBox;
                    if ((box != null) && box.Checked)
                    {
                        sites = sites + box.Text + StringResolver.GetString(-128689859);
                    }
                }
            }
        }
        if (sites.Length > 0)
        {
            sites = sites.Remove(sites.Length - 1, 1);
        }
        // Both sides are plain strings, so a difference in order alone also counts as a change;
        // the key is written only when they differ.
        bool sitesChanged = false;
        if (sites != SiteSettings.EnabledSiteNames)
        {
            config.SetValue(StringResolver.GetString(-128689883), sites);
            sitesChanged = true;
        }
        config.SetValue(StringResolver.GetString(-128691796), proxyHost.Text);
        config.SetValue(StringResolver.GetString(-128691788), proxyPort.Text);
        config.SetValue(StringResolver.GetString(-128691880), proxyUser.Text);
        config.SetValue(StringResolver.GetString(-128691844), proxyPassword.Text);
        SaveFlag(-128690088, useProxy.Checked);
        SaveFlag(-128689895, mangaSubfolderCheck.Checked);
        SaveFlag(-128689796, noChapterFoldersCheck.Checked);
        SaveFlag(-128689828, prefixFileNamesWithChapterCheck.Checked);
        SaveFlag(-128689729, prefixChapterWithMangaTitleCheck.Checked);
        SaveFlag(-128689768, verboseOutputCheck.Checked);
        SaveFlag(-128689779, logToFileCheck.Checked);
        SaveFlag(-128689686, numberFileNamesCheck.Checked);
        SaveFlag(-128689700, normalizeTextCheck.Checked);
        SaveFlag(-128689611, useCacheCheck.Checked);
        SaveFlag(-128689641, checkForUpdatesOnStartCheck.Checked);
        SaveFlag(-128689652, checkAllSitesOnStartCheck.Checked);
        SaveFlag(-128689553, fetchListsFromServiceCheck.Checked);
        SaveFlag(-128689592, checkBookmarksOnStartCheck.Checked);
        SaveFlag(-128689498, showHiddenCheck.Checked);
        SaveFlag(-128689512, removeReadOnlineBookmarksCheck.Checked);
        SaveFlag(-128689415, hideBookmarkCheckErrorsCheck.Checked);
        config.SetValue(StringResolver.GetString(-128689445), bookmarkCheckMinutes.Value.ToString());
        SaveFlag(-128689357, autoCheckBookmarksCheck.Checked);
        config.SetValue(StringResolver.GetString(-128689367), shutdownModeCombo.SelectedIndex.ToString());
        // Folder output is stored with the same text FlagText uses for false and ZIP with the one
        // for true, so readers of this key must accept those values alongside the other three.
        string formatKey = StringResolver.GetString(-128689408);
        if (formatFolderRadio.Checked)
        {
            config.SetValue(formatKey, StringResolver.GetString(-128689988));
        }
        else if (formatZipRadio.Checked)
        {
            config.SetValue(formatKey, StringResolver.GetString(-128688041));
        }
        else if (formatCbzRadio.Checked)
        {
            config.SetValue(formatKey, StringResolver.GetString(-128689293));
        }
        else if (formatPdfRadio.Checked)
        {
            config.SetValue(formatKey, StringResolver.GetString(-128689285));
        }
        else if (formatHtmlRadio.Checked)
        {
            config.SetValue(formatKey, StringResolver.GetString(-128689309));
        }
        // Enabled mirrors the inverse of retryForeverCheck, so a greyed-out count stores the fixed
        // forever text in place of a number.
        if (retryAttemptsValue.Enabled)
        {
            config.SetValue(StringResolver.GetString(-128689301), retryAttemptsValue.Value.ToString());
        }
        else
        {
            config.SetValue(StringResolver.GetString(-128689301), StringResolver.GetString(-128689320));
        }
        config.SetValue(StringResolver.GetString(-128689343), maxConnections.Value.ToString());
        SiteSettings.SetIsDontAskOnClose(dontAskOnCloseCheck.Checked, false);
        SiteSettings.SetIsDontAskOnReaderClose(dontAskOnReaderCloseCheck.Checked, false);
        SiteSettings.SetIsDontAskOnRemove(dontAskOnRemoveCheck.Checked, false);
        SaveFlag(-128689225, cropArtSiteImagesCheck.Checked);
        SaveFlag(-128689257, skipDuplicateLinksCheck.Checked);
        SaveFlag(-128689166, showThumbnailsCheck.Checked);
        SaveFlag(-128689171, soundCheck.Checked);
        SaveFlag(-128689205, compactViewCheck.Checked);
        // Composite values are joined with one resolved separator. For example, resize on at 800
        // by 1200 gives the true-text, sep, 800, sep, 1200.
        string separator = StringResolver.GetString(-128689114);
        string size = FlagText(resizeCheck.Checked);
        size = size + separator + resizeWidth.Value.ToString();
        size = size + separator + resizeHeight.Value.ToString();
        config.SetValue(StringResolver.GetString(-128689106), size);
        SaveFlag(-128689125, convertToRgb24Check.Checked);
        string location = FlagText(cropBottomCheck.Checked);
        location = location + separator + cropBottomValue.Value.ToString();
        config.SetValue(StringResolver.GetString(-128689038), location);
        SaveFlag(-128689027, proxyEnabledRadio.Checked);
        // Every value above is already written whatever the result; only the folder key, the
        // reload, the change notice and closing wait on the folder existing, and otherwise a
        // message box appears and the dialog stays open.
        if (FolderExists(downloadFolder.Text))
        {
            config.SetValue(StringResolver.GetString(-128689067), downloadFolder.Text);
            SiteSettings.ReloadSettings();
            // A site-list change takes priority; the highlight change is reported only when the
            // sites did not change.
            if (sitesChanged)
            {
                SettingsChanged.Invoke(false);
            }
            else if (highlightNewEntriesChanged)
            {
                SettingsChanged.Invoke(true);
            }
            Close();
            return;
        }
        MessageBox.Show(StringResolver.GetString(-128689082));
    }

    private bool FolderExists(string e)
    {
        return Directory.Exists(e);
    }

    private void browseButton_Click(object sender, EventArgs e)
    {
        // The folder is only copied into the text box; nothing is saved until a save runs.
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            downloadFolder.Text = folderBrowserDialog.SelectedPath;
        }
    }

    /// <summary>
    /// Enter in the download folder box or the manga-subfolder box saves like an OK button; any
    /// exception from SaveSettings is caught and discarded here.
    /// </summary>
    private void HandleEnterKey(KeyEventArgs eventArgs)
    {
        try
        {
            if (eventArgs.KeyCode == Keys.Return)
            {
                SaveSettings();
            }
        }
        catch
        {
        }
    }

    private void downloadFolder_KeyDown(object sender, KeyEventArgs eventArgs)
    {
        HandleEnterKey(eventArgs);
    }

    private void mangaSubfolderCheck_KeyDown(object sender, KeyEventArgs eventArgs)
    {
        HandleEnterKey(eventArgs);
    }

    private void notifyOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    private void rememberOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    private void advancedOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    private void proxyOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    private void downloadOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    private void outputOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    private void generalOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    private void sitesOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    private void startupOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    private void windowOkButton_Click(object sender, EventArgs eventArgs)
    {
        SaveSettings();
    }

    /// <summary>
    /// Same gate as the handlers that follow: while locked, a checked state is reverted at once,
    /// and setting CheckState re-raises the event, which then finds the box unchecked and does
    /// nothing; the website prompt appears only after loading.
    /// </summary>
    private void checkAllSitesOnStartCheck_CheckStateChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (checkAllSitesOnStartCheck.CheckState == CheckState.Checked))
        {
            checkAllSitesOnStartCheck.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void checkBookmarksOnStartCheck_CheckStateChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (checkBookmarksOnStartCheck.CheckState == CheckState.Checked))
        {
            checkBookmarksOnStartCheck.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void showHiddenCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (showHiddenCheck.CheckState == CheckState.Checked))
        {
            showHiddenCheck.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void removeReadOnlineBookmarksCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (removeReadOnlineBookmarksCheck.CheckState == CheckState.Checked))
        {
            removeReadOnlineBookmarksCheck.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    /// <summary>
    /// Besides the license gate, this keeps the minutes box in step. When the gate reverts a check,
    /// the re-raised event takes the else branch and disables the minutes box.
    /// </summary>
    private void autoCheckBookmarksCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (autoCheckBookmarksCheck.CheckState == CheckState.Checked))
        {
            autoCheckBookmarksCheck.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
        else
        {
            bookmarkCheckMinutes.Enabled = autoCheckBookmarksCheck.Checked;
        }
    }

    private void hideBookmarkCheckErrorsCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (hideBookmarkCheckErrorsCheck.CheckState == CheckState.Checked))
        {
            hideBookmarkCheckErrorsCheck.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void markDownloadedChaptersCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (markDownloadedChaptersCheck.CheckState == CheckState.Checked))
        {
            markDownloadedChaptersCheck.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    /// <summary>
    /// Site boxes with a handler like this one are the gated sites; LoadSettings can check them
    /// from the stored list, and they are reverted again while locked.
    /// </summary>
    private void siteCheck1_7_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck1_7.CheckState == CheckState.Checked))
        {
            siteCheck1_7.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck1_3_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck1_3.CheckState == CheckState.Checked))
        {
            siteCheck1_3.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck1_6_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck1_6.CheckState == CheckState.Checked))
        {
            siteCheck1_6.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck1_5_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck1_5.CheckState == CheckState.Checked))
        {
            siteCheck1_5.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck2_4_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck2_4.CheckState == CheckState.Checked))
        {
            siteCheck2_4.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck2_5_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck2_5.CheckState == CheckState.Checked))
        {
            siteCheck2_5.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck1_4_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck1_4.CheckState == CheckState.Checked))
        {
            siteCheck1_4.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck1_2_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck1_2.CheckState == CheckState.Checked))
        {
            siteCheck1_2.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck8_3_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck8_3.CheckState == CheckState.Checked))
        {
            siteCheck8_3.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck0_6_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck0_6.CheckState == CheckState.Checked))
        {
            siteCheck0_6.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck0_3_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck0_3.CheckState == CheckState.Checked))
        {
            siteCheck0_3.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck17_1_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck17_1.CheckState == CheckState.Checked))
        {
            siteCheck17_1.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void siteCheck1_1_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (siteCheck1_1.CheckState == CheckState.Checked))
        {
            siteCheck1_1.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    private void cropArtSiteImagesCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (!LicenseManager.IsUnlocked && (cropArtSiteImagesCheck.CheckState == CheckState.Checked))
        {
            cropArtSiteImagesCheck.CheckState = CheckState.Unchecked;
            if (loaded)
            {
                LicenseManager.ConfirmOpenWebsite();
            }
        }
    }

    /// <summary>
    /// No-chapter-folders works only with folder output. With any archive format selected it shows
    /// a message and reverts itself, which re-raises this handler with the box clear; otherwise it
    /// forces prefixing file names with the chapter.
    /// </summary>
    private void noChapterFoldersCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        if (noChapterFoldersCheck.Checked)
        {
            if (formatCbzRadio.Checked || formatHtmlRadio.Checked || formatPdfRadio.Checked || formatZipRadio.Checked)
            {
                MessageBox.Show(StringResolver.GetString(-128688989), StringResolver.GetString(-128688938));
                noChapterFoldersCheck.Checked = false;
                return;
            }
            prefixFileNamesWithChapterCheck.Checked = true;
        }
    }

    private void useProxy_CheckedChanged(object sender, EventArgs eventArgs)
    {
        bool enabled = useProxy.Checked;
        proxyHost.Enabled = enabled;
        proxyPort.Enabled = enabled;
        proxyUser.Enabled = enabled;
        proxyPassword.Enabled = enabled;
    }

    /// <summary>
    /// The count and its labels are usable only when retrying is limited; SaveSettings relies on
    /// this Enabled state.
    /// </summary>
    private void retryForeverCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        bool enabled = !retryForeverCheck.Checked;
        retryAttemptsValue.Enabled = enabled;
        timeoutLabel.Enabled = enabled;
        timeoutUnitLabel.Enabled = enabled;
    }

    /// <summary>
    /// Item N of the combo corresponds to siteGroupN; selecting index 0 here raises
    /// SelectedIndexChanged, which hides every other group set up by the designer.
    /// </summary>
    private void FillSiteGroups()
    {
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688957));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688947));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688860));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688896));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688779));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688794));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688816));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688803));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688818));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688705));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688727));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688747));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688762));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688649));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688670));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688660));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688674));
        siteGroupCombo.Items.Add(StringResolver.GetString(-128688696));
        siteGroupCombo.SelectedIndex = 0;
    }

    /// <summary>
    /// Hides every GroupBox on the sites tab, then shows the one whose item text matches the
    /// selection. Each comparison uses the same resolved string FillSiteGroups added, so combo
    /// index N shows siteGroupN.
    /// </summary>
    private void siteGroupCombo_SelectedIndexChanged(object sender, EventArgs eventArgs)
    {
        foreach (Control control in siteTab.Controls)
        {
            if (control is GroupBox)
            {
                control.Visible = false;
            }
        }
        string selected = siteGroupCombo.SelectedItem.ToString();
        if (selected == StringResolver.GetString(-128688957))
        {
            siteGroup0.Visible = true;
        }
        if (selected == StringResolver.GetString(-128688947))
        {
            siteGroup1.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688674))
        {
            siteGroup16.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688747))
        {
            siteGroup11.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688818))
        {
            siteGroup8.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688649))
        {
            siteGroup13.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688779))
        {
            siteGroup4.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688794))
        {
            siteGroup5.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688670))
        {
            siteGroup14.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688660))
        {
            siteGroup15.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688762))
        {
            siteGroup12.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688696))
        {
            siteGroup17.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688705))
        {
            siteGroup9.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688803))
        {
            siteGroup7.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688816))
        {
            siteGroup6.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688860))
        {
            siteGroup2.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688896))
        {
            siteGroup3.Visible = true;
            return;
        }
        if (selected == StringResolver.GetString(-128688727))
        {
            siteGroup10.Visible = true;
        }
    }

    private void SettingsForm2_Shown(object sender, EventArgs eventArgs)
    {
        // Notifies the owner first, then calls the shared dialog-shown helper.
        Opened.Invoke(true);
        AppHelpers.OnDialogShown();
    }

    /// <summary>
    /// Keeps folder output selected while no-chapter-folders is on. This runs for both the radio
    /// that becomes checked and the one that becomes unchecked: picking ZIP shows the message and
    /// checks the folder radio, and the ZIP radio's uncheck event then finds the folder already
    /// selected and stays silent.
    /// </summary>
    private void CheckFormatAgainstKeepOriginal()
    {
        if (noChapterFoldersCheck.Checked)
        {
            if (!formatFolderRadio.Checked)
            {
                MessageBox.Show(StringResolver.GetString(-128688583), StringResolver.GetString(-128688938));
            }
            formatFolderRadio.Checked = true;
        }
    }

    private void formatZipRadio_CheckedChanged(object sender, EventArgs eventArgs)
    {
        CheckFormatAgainstKeepOriginal();
    }

    private void formatCbzRadio_CheckedChanged(object sender, EventArgs eventArgs)
    {
        CheckFormatAgainstKeepOriginal();
    }

    private void formatPdfRadio_CheckedChanged(object sender, EventArgs eventArgs)
    {
        CheckFormatAgainstKeepOriginal();
    }

    private void formatHtmlRadio_CheckedChanged(object sender, EventArgs eventArgs)
    {
        CheckFormatAgainstKeepOriginal();
    }

    private void rememberHelpPicture_Click(object sender, EventArgs eventArgs)
    {
        // Opens the resolved target with the shell's default handler.
        Process.Start(StringResolver.GetString(-128688553));
    }

    private void resizeCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        resizeHeight.Enabled = resizeCheck.Checked;
        resizeWidth.Enabled = resizeCheck.Checked;
    }

    private void windowHelpPicture_Click(object sender, EventArgs eventArgs)
    {
        Process.Start(StringResolver.GetString(-128688471));
    }

    /// <summary>
    /// The crop box also governs the two location radios in the same group, not only the crop
    /// value.
    /// </summary>
    private void cropBottomCheck_CheckedChanged(object sender, EventArgs eventArgs)
    {
        bool enabled = cropBottomCheck.Checked;
        cropBottomValue.Enabled = enabled;
        proxyDisabledRadio.Enabled = enabled;
        proxyEnabledRadio.Enabled = enabled;
    }

    /// <summary>
    /// Deletes the same file LoadSettings measured and reverses its layout changes, shrinking the
    /// group by the same 22 px.
    /// </summary>
    private void deleteLogButton_Click(object sender, EventArgs eventArgs)
    {
        FileInfo info = new FileInfo(Path.Combine(Application.StartupPath, Constants.NewEntriesFile));
        if (info.Exists)
        {
            info.Delete();
        }
        logGroup.Height -= 22;
        logSizeLabel.Visible = false;
        deleteLogButton.Visible = false;
        MessageBox.Show(this, StringResolver.GetString(-128688436));
    }

    public delegate void SettingsChangedHandler(bool value);

    public delegate void FormOpenedHandler(bool value);
}
