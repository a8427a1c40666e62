/*
 * Holds the application's settings as public static fields, each filled at type initialization by
 * a private reader that pulls one key from AppDefaults.Config. The boolean readers all work the
 * same way: a setting is on only when the stored text equals one shared resolved value exactly,
 * and anything else reads as off. Numeric readers fall back to fixed defaults when parsing fails,
 * and the two composite values are split into parts. ReloadSettings re-runs every reader; the
 * SetIsDontAsk methods write a value to the config and can trigger that reload, since a config
 * write alone does not update these fields.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System;
using System.IO.Compression;

#region Global settings

public static class SiteSettings
{
    #region Properties

    /// <summary>
    /// Static fields initialize in declaration order, but no reader depends on another field, so
    /// that order carries no meaning.
    /// </summary>
    public static WebProxy Proxy = ReadProxy();
    public static bool IsUseBuiltInReader = ReadIsUseBuiltInReader();
    public static bool IsMinimizeToTray = ReadIsMinimizeToTray();
    public static bool IsStartMaximized = ReadIsStartMaximized();
    public static bool IsHighlightNewEntries = ReadIsHighlightNewEntries();
    public static bool IsMarkDownloadedChapters = ReadIsMarkDownloadedChapters();
    public static bool IsKeepSiteChapterOrder = ReadIsKeepSiteChapterOrder();
    public static bool IsCheckAllSitesOnStart = ReadIsCheckAllSitesOnStart();
    public static bool IsFetchListsFromService = ReadIsFetchListsFromService();
    public static bool IsCheckForUpdatesOnStart = ReadIsCheckForUpdatesOnStart();
    public static bool IsCheckBookmarksOnStart = ReadIsCheckBookmarksOnStart();
    public static bool IsShowHidden = ReadIsShowHidden();
    public static bool IsRemoveReadOnlineBookmarks = ReadIsRemoveReadOnlineBookmarks();
    public static bool IsHideBookmarkCheckErrors = ReadIsHideBookmarkCheckErrors();
    public static bool IsAutoCheckBookmarks = ReadIsAutoCheckBookmarks();
    /// <summary>
    /// Falls back to 1 when the stored text is not an integer; any integer that parses, including 0
    /// or a negative, is kept as is.
    /// </summary>
    public static int BookmarkCheckMinutes = ReadBookmarkCheckMinutes();
    public static bool IsCropArtSiteImages = ReadIsCropArtSiteImages();
    /// <summary>
    /// A Rectangle used as a record: X and Y both carry a flag as 1 or 0, and Width and Height hold
    /// the two sizes.
    /// </summary>
    public static Rectangle ImageResize = ReadImageResize();
    public static bool IsConvertToRgb24 = ReadIsConvertToRgb24();
    /// <summary>
    /// A Point used as a record: X is a 1-or-0 flag and Y a number, defaulting to (0, 1100).
    /// </summary>
    public static Point ImageCropBottom = ReadImageCropBottom();
    public static bool IsSoundEnabled = ReadIsSoundEnabled();
    public static bool IsSkipDuplicateLinks = ReadIsSkipDuplicateLinks();
    public static bool IsShowThumbnails = ReadIsShowThumbnails();
    public static bool IsCompactView = ReadIsCompactView();
    /// <summary>
    /// Stored untrimmed, unlike ExternalViewerPath and EnabledSiteNames; it has no reader method
    /// and is read directly here and in ReloadSettings.
    /// </summary>
    public static String DownloadFolder = AppDefaults.Config.GetValue(StringResolver.GetString(-128689067));
    public static int MaxRunningDownloads = ReadMaxRunningDownloads();
    public static bool IsMangaSubfolder = ReadIsMangaSubfolder();
    public static ShutdownMode ShutdownWhenDone = ReadShutdownWhenDone();
    public static bool IsNoChapterFolders = ReadIsNoChapterFolders();
    public static bool IsPrefixFileNamesWithChapter = ReadIsPrefixFileNamesWithChapter();
    public static bool IsPrefixChapterWithMangaTitle = ReadIsPrefixChapterWithMangaTitle();
    public static OutputFormat ArchiveType = ReadArchiveType();
    public static bool IsVerboseOutput = ReadIsVerboseOutput();
    public static bool IsLoggingToFile = ReadIsLoggingToFile();
    public static bool IsNumberFileNames = ReadIsNumberFileNames();
    public static bool IsUseCache = ReadIsUseCache();
    public static bool IsNormalizeText = ReadIsNormalizeText();
    public static String EnabledSiteNames = ReadEnabledSiteNames();
    public static int RetryAttempts = ReadRetryAttempts();
    public static int MaxConnections = ReadMaxConnections();
    /// <summary>
    /// Read from a different key than the one ReadProxy tests, so this flag and whether Proxy is
    /// non-null can disagree.
    /// </summary>
    public static bool IsProxyEnabled = ReadIsProxyEnabled();
    public static String ExternalViewerPath = ReadExternalViewerPath();
    public static bool IsDontAskOnClose = ReadIsDontAskOnClose();
    public static bool IsDontAskOnReaderClose = ReadIsDontAskOnReaderClose();
    public static bool IsDontAskOnRemove = ReadIsDontAskOnRemove();

    #endregion

    /// <summary>
    /// Builds a proxy only when its enabling key holds the shared on value, and returns null
    /// otherwise. A port that does not parse as an integer, or any exception from the config or the
    /// WebProxy constructor, also gives null, so callers see either a complete proxy or none.
    /// </summary>
    private static WebProxy ReadProxy()
    {
        try
        {
            if (AppDefaults.Config.GetValue(StringResolver.GetString(-128690088)) == StringResolver.GetString(-128688041))
            {
                String stHost = AppDefaults.Config.GetValue(StringResolver.GetString(-128691796));
                int port = int.Parse(AppDefaults.Config.GetValue(StringResolver.GetString(-128691788)));
                String userName = AppDefaults.Config.GetValue(StringResolver.GetString(-128691880));
                String passWord = AppDefaults.Config.GetValue(StringResolver.GetString(-128691844));
                var proxy = new WebProxy(stHost, port);
                // Credentials are attached unconditionally, whatever user name and password the
                // config holds.
                proxy.Credentials = new NetworkCredential(userName, passWord);
                return proxy;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// On only for an exact, case-sensitive match with the shared resolved value, because string
    /// equality here is ordinal; every boolean reader below applies this same test to its own key.
    /// </summary>
    private static bool ReadIsMangaSubfolder()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689895)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsCheckForUpdatesOnStart()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689641)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsCheckAllSitesOnStart()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689652)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Compares one key against four resolved values in turn and returns the first mode that
    /// matches; any other value gives NoShutdown. The first comparison uses the same value as the
    /// boolean on test.
    /// </summary>
    private static ShutdownMode ReadShutdownWhenDone()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689367)) == StringResolver.GetString(-128688041))
        {
            return ShutdownMode.ShutDown;
        }
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689367)) == StringResolver.GetString(-128689293))
        {
            return ShutdownMode.Restart;
        }
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689367)) == StringResolver.GetString(-128689285))
        {
            return ShutdownMode.Hibernate;
        }
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689367)) == StringResolver.GetString(-128689309))
        {
            return ShutdownMode.Standby;
        }
        return ShutdownMode.NoShutdown;
    }

    /// <summary>
    /// Falls back to 0 when the value is not an integer.
    /// </summary>
    private static int ReadRetryAttempts()
    {
        try
        {
            return int.Parse(AppDefaults.Config.GetValue(StringResolver.GetString(-128689301)));
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Falls back to 1, while RetryAttempts and MaxRunningDownloads fall back to 0; parsed values
    /// are not range-checked in any of them.
    /// </summary>
    private static int ReadMaxConnections()
    {
        try
        {
            return int.Parse(AppDefaults.Config.GetValue(StringResolver.GetString(-128689343)));
        }
        catch
        {
            return 1;
        }
    }

    private static int ReadMaxRunningDownloads()
    {
        try
        {
            // The only numeric reader that trims before parsing; any failure returns 0.
            return int.Parse(AppDefaults.Config.GetValue(StringResolver.GetString(-128702035)).Trim());
        }
        catch
        {
            return 0;
        }
    }

    private static bool ReadIsMinimizeToTray()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128690101)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsStartMaximized()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128690012)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsNoChapterFolders()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689796)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsPrefixFileNamesWithChapter()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689828)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsPrefixChapterWithMangaTitle()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689729)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same four comparison values, in the same order, as ReadShutdownWhenDone, mapping
    /// them to ZIP, CBZ, PDF and HTML; anything else gives NONE. Changing one of those resolved
    /// values therefore affects both settings.
    /// </summary>
    private static OutputFormat ReadArchiveType()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689408)) == StringResolver.GetString(-128688041))
        {
            return OutputFormat.ZIP;
        }
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689408)) == StringResolver.GetString(-128689293))
        {
            return OutputFormat.CBZ;
        }
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689408)) == StringResolver.GetString(-128689285))
        {
            return OutputFormat.PDF;
        }
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689408)) == StringResolver.GetString(-128689309))
        {
            return OutputFormat.HTML;
        }
        return OutputFormat.NONE;
    }

    private static bool ReadIsMarkDownloadedChapters()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128690020)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsKeepSiteChapterOrder()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689979)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsVerboseOutput()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689768)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsLoggingToFile()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689779)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsUseCache()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689611)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsCheckBookmarksOnStart()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689592)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsShowHidden()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689498)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsHideBookmarkCheckErrors()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689415)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsAutoCheckBookmarks()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689357)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Default of 1 here matches the field comment above: only a parse failure yields it.
    /// </summary>
    private static int ReadBookmarkCheckMinutes()
    {
        try
        {
            return int.Parse(AppDefaults.Config.GetValue(StringResolver.GetString(-128689445)));
        }
        catch
        {
            return 1;
        }
    }

    private static bool ReadIsCropArtSiteImages()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689225)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsSoundEnabled()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689171)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsSkipDuplicateLinks()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689257)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsShowThumbnails()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689166)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsCompactView()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689205)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsRemoveReadOnlineBookmarks()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689512)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsUseBuiltInReader()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689928)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsFetchListsFromService()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689553)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsNumberFileNames()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689686)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsHighlightNewEntries()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689968)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsNormalizeText()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689700)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A blank or whitespace-only value is replaced by a resolved default; any other value is
    /// returned trimmed.
    /// </summary>
    private static String ReadEnabledSiteNames()
    {
        String stExt = AppDefaults.Config.GetValue(StringResolver.GetString(-128689883)).Trim();
        if (stExt == String.Empty)
        {
            stExt = StringResolver.GetString(-128702070);
        }
        return stExt;
    }

    private static bool ReadIsConvertToRgb24()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689125)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Splits on a resolved separator with empty parts dropped, so a blank middle field shifts the
    /// later ones left. A blank value, or fewer than three parts, gives an all-zero rectangle. A
    /// first part equal to the on value sets X and Y to 1; any other first part sets them to 0.
    /// </summary>
    public static Rectangle ReadImageResize()
    {
        String stPos = AppDefaults.Config.GetValue(StringResolver.GetString(-128689106)).Trim();
        if (stPos == String.Empty)
        {
            return new Rectangle(0, 0, 0, 0);
        }
        String[] list = stPos.Split(new String[] { StringResolver.GetString(-128689114) }, StringSplitOptions.RemoveEmptyEntries); Rectangle pos = new Rectangle();
        if (list.Length < 3)
        {
            return new Rectangle(0, 0, 0, 0);
        }
        if (list[0] == StringResolver.GetString(-128688041))
        {
            pos.X = pos.Y = 1;
        }
        else
        {
            pos.X = pos.Y = 0;
        }
        // Width and Height go through NumberParser.ParseInt with 0 as the second argument; parts
        // after the third are ignored.
        pos.Width = NumberParser.ParseInt(list[1], 0);
        pos.Height = NumberParser.ParseInt(list[2], 0);
        return pos;
    }

    /// <summary>
    /// A blank value, or fewer than two parts, gives the default (0, 1100). Otherwise X becomes 1
    /// only when the first part equals the on value, and Y takes whatever NumberParser.ParseInt
    /// returns for the second part.
    /// </summary>
    public static Point ReadImageCropBottom()
    {
        String stPos = AppDefaults.Config.GetValue(StringResolver.GetString(-128689038)).Trim();
        if (stPos.Trim() == String.Empty)
        {
            return new Point(0, 1100);
        }
        // Empty parts are dropped, so consecutive separators count as one.
        String[] list = stPos.Split(new String[] { StringResolver.GetString(-128689114) }, StringSplitOptions.RemoveEmptyEntries); Point pos = new Point(0, 0);
        if (list.Length < 2)
        {
            return new Point(0, 1100);
        }
        if (list[0] == StringResolver.GetString(-128688041))
        {
            pos.X = 1;
        }
        pos.Y = NumberParser.ParseInt(list[1], 0);
        return pos;
    }

    private static bool ReadIsProxyEnabled()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689027)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Public, unlike most readers; the value is trimmed and an empty result is passed through
    /// unchanged.
    /// </summary>
    public static String ReadExternalViewerPath()
    {
        return AppDefaults.Config.GetValue(StringResolver.GetString(-128702016)).Trim();
    }

    /// <summary>
    /// Re-runs the reader for every static field above, in its own order, so callers see values
    /// written to AppDefaults.Config since startup. It only reads: nothing here writes to the
    /// config.
    /// </summary>
    public static void ReloadSettings()
    {
        IsKeepSiteChapterOrder = ReadIsKeepSiteChapterOrder();
        // Proxy is rebuilt as a new object, so code still holding the previous WebProxy keeps the
        // old host and credentials.
        Proxy = ReadProxy();
        DownloadFolder = AppDefaults.Config.GetValue(StringResolver.GetString(-128689067));
        IsMangaSubfolder = ReadIsMangaSubfolder();
        IsCheckAllSitesOnStart = ReadIsCheckAllSitesOnStart();
        IsFetchListsFromService = ReadIsFetchListsFromService();
        IsCheckForUpdatesOnStart = ReadIsCheckForUpdatesOnStart();
        IsCheckBookmarksOnStart = ReadIsCheckBookmarksOnStart();
        IsShowHidden = ReadIsShowHidden();
        BookmarkCheckMinutes = ReadBookmarkCheckMinutes();
        IsAutoCheckBookmarks = ReadIsAutoCheckBookmarks();
        IsHideBookmarkCheckErrors = ReadIsHideBookmarkCheckErrors();
        IsRemoveReadOnlineBookmarks = ReadIsRemoveReadOnlineBookmarks();
        ShutdownWhenDone = ReadShutdownWhenDone();
        IsMinimizeToTray = ReadIsMinimizeToTray();
        IsStartMaximized = ReadIsStartMaximized();
        IsNoChapterFolders = ReadIsNoChapterFolders();
        IsPrefixFileNamesWithChapter = ReadIsPrefixFileNamesWithChapter();
        IsPrefixChapterWithMangaTitle = ReadIsPrefixChapterWithMangaTitle();
        IsUseCache = ReadIsUseCache();
        RetryAttempts = ReadRetryAttempts();
        ArchiveType = ReadArchiveType();
        IsMarkDownloadedChapters = ReadIsMarkDownloadedChapters();
        IsVerboseOutput = ReadIsVerboseOutput();
        IsLoggingToFile = ReadIsLoggingToFile();
        IsUseBuiltInReader = ReadIsUseBuiltInReader();
        IsNumberFileNames = ReadIsNumberFileNames();
        IsHighlightNewEntries = ReadIsHighlightNewEntries();
        IsNormalizeText = ReadIsNormalizeText();
        IsCropArtSiteImages = ReadIsCropArtSiteImages();
        EnabledSiteNames = ReadEnabledSiteNames();
        MaxRunningDownloads = ReadMaxRunningDownloads();
        MaxConnections = ReadMaxConnections();
        ImageResize = ReadImageResize();
        IsConvertToRgb24 = ReadIsConvertToRgb24();
        ImageCropBottom = ReadImageCropBottom();
        IsProxyEnabled = ReadIsProxyEnabled();
        IsSoundEnabled = ReadIsSoundEnabled();
        IsSkipDuplicateLinks = ReadIsSkipDuplicateLinks();
        IsShowThumbnails = ReadIsShowThumbnails();
        IsCompactView = ReadIsCompactView();
        IsDontAskOnClose = ReadIsDontAskOnClose();
        IsDontAskOnReaderClose = ReadIsDontAskOnReaderClose();
        IsDontAskOnRemove = ReadIsDontAskOnRemove();
        ExternalViewerPath = ReadExternalViewerPath();
    }

    private static bool ReadIsDontAskOnClose()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128701916)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Writes the shared on value, or a separate off value, under its key. With save false only the
    /// config changes, and IsDontAskOnClose keeps its old value until ReloadSettings runs. With
    /// save true every field is re-read, not just this one.
    /// </summary>
    public static void SetIsDontAskOnClose(bool value, bool save)
    {
        if (value)
        {
            AppDefaults.Config.SetValue(StringResolver.GetString(-128701916), StringResolver.GetString(-128688041));
        }
        else
        {
            AppDefaults.Config.SetValue(StringResolver.GetString(-128701916), StringResolver.GetString(-128689988));
        }
        if (save)
        {
            ReloadSettings();
        }
    }

    private static bool ReadIsDontAskOnReaderClose()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128701923)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same pattern as SetIsDontAskOnClose, applied to the reader-close key.
    /// </summary>
    public static void SetIsDontAskOnReaderClose(bool value, bool save)
    {
        if (value)
        {
            AppDefaults.Config.SetValue(StringResolver.GetString(-128701923), StringResolver.GetString(-128688041));
        }
        else
        {
            AppDefaults.Config.SetValue(StringResolver.GetString(-128701923), StringResolver.GetString(-128689988));
        }
        if (save)
        {
            ReloadSettings();
        }
    }

    private static bool ReadIsDontAskOnRemove()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128701853)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same pattern again for the remove key; all three setters write the same resolved off value.
    /// </summary>
    public static void SetIsDontAskOnRemove(bool value, bool save)
    {
        if (value)
        {
            AppDefaults.Config.SetValue(StringResolver.GetString(-128701853), StringResolver.GetString(-128688041));
        }
        else
        {
            AppDefaults.Config.SetValue(StringResolver.GetString(-128701853), StringResolver.GetString(-128689988));
        }
        if (save)
        {
            ReloadSettings();
        }
    }
}

#endregion
