using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System;
using System.IO.Compression;

#region Global settings

public static class SiteSettings
{
    #region Properties

    public static WebProxy Proxy = ReadProxy();
    public static bool IsLogEnabled = ReadIsLogEnabled();
    public static bool IsCacheEnabled = ReadIsCacheEnabled();
    public static bool IsDarkTheme = ReadIsDarkTheme();
    public static bool IsAutoUpdate = ReadIsAutoUpdate();
    public static bool IsTrayMinimized = ReadIsTrayMinimized();
    public static bool IsPreloadEnabled = ReadIsPreloadEnabled();
    public static bool IsSafeMode = ReadIsSafeMode();
    public static bool IsNoWatermark = ReadIsNoWatermark();
    public static bool IsDebugMode = ReadIsDebugMode();
    public static bool IsSortByDate = ReadIsSortByDate();
    public static bool IsShowHidden = ReadIsShowHidden();
    public static bool IsConfirmExit = ReadIsConfirmExit();
    public static bool IsSingleInstance = ReadIsSingleInstance();
    public static bool IsFullScreen = ReadIsFullScreen();
    public static int ThreadCount = ReadThreadCount();
    public static bool IsRememberWindow = ReadIsRememberWindow();
    public static Rectangle WindowBounds = ReadWindowBounds();
    public static bool IsAlwaysOnTop = ReadIsAlwaysOnTop();
    public static Point WindowLocation = ReadWindowLocation();
    public static bool IsSoundEnabled = ReadIsSoundEnabled();
    public static bool IsNotifyOnDone = ReadIsNotifyOnDone();
    public static bool IsShowThumbnails = ReadIsShowThumbnails();
    public static bool IsCompactView = ReadIsCompactView();
    public static String DownloadFolder = AppDefaults.Config.GetValue(StringResolver.GetString(-128689067));
    public static int RetryCount = ReadRetryCount();
    public static bool IsUseProxyLogin = ReadIsUseProxyLogin();
    public static ShutdownMode ShutdownWhenDone = ReadShutdownWhenDone();
    public static bool IsKeepOriginal = ReadIsKeepOriginal();
    public static bool IsConvertImages = ReadIsConvertImages();
    public static bool IsSkipExisting = ReadIsSkipExisting();
    public static OutputFormat ArchiveType = ReadArchiveType();
    public static bool IsVerboseOutput = ReadIsVerboseOutput();
    public static bool IsLoggingToFile = ReadIsLoggingToFile();
    public static bool IsPromptOverwrite = ReadIsPromptOverwrite();
    public static bool IsUseCache = ReadIsUseCache();
    public static bool IsNormalizeText = ReadIsNormalizeText();
    public static String UserAgent = ReadUserAgent();
    public static int TimeoutSeconds = ReadTimeoutSeconds();
    public static int MaxConnections = ReadMaxConnections();
    public static bool IsProxyEnabled = ReadIsProxyEnabled();
    public static String ProxyHost = ReadProxyHost();
    public static bool IsCheckUpdates = ReadIsCheckUpdates();
    public static bool IsStartMinimized = ReadIsStartMinimized();
    public static bool IsRememberLogin = ReadIsRememberLogin();

    #endregion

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

    private static bool ReadIsUseProxyLogin()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689895)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsDebugMode()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689641)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsSafeMode()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689652)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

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

    private static int ReadTimeoutSeconds()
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

    private static int ReadRetryCount()
    {
        try
        {
            return int.Parse(AppDefaults.Config.GetValue(StringResolver.GetString(-128702035)).Trim());
        }
        catch
        {
            return 0;
        }
    }

    private static bool ReadIsCacheEnabled()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128690101)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsDarkTheme()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128690012)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsKeepOriginal()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689796)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsConvertImages()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689828)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsSkipExisting()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689729)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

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

    private static bool ReadIsTrayMinimized()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128690020)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsPreloadEnabled()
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

    private static bool ReadIsSortByDate()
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

    private static bool ReadIsSingleInstance()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689415)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsFullScreen()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689357)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static int ReadThreadCount()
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

    private static bool ReadIsRememberWindow()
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

    private static bool ReadIsNotifyOnDone()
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

    private static bool ReadIsConfirmExit()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689512)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsLogEnabled()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689928)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsNoWatermark()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689553)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsPromptOverwrite()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689686)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    private static bool ReadIsAutoUpdate()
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

    private static String ReadUserAgent()
    {
        String stExt = AppDefaults.Config.GetValue(StringResolver.GetString(-128689883)).Trim();
        if (stExt == String.Empty)
        {
            stExt = StringResolver.GetString(-128702070);
        }
        return stExt;
    }

    private static bool ReadIsAlwaysOnTop()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128689125)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    public static Rectangle ReadWindowBounds()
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
        pos.Width = NumberParser.ParseInt(list[1], 0);
        pos.Height = NumberParser.ParseInt(list[2], 0);
        return pos;
    }

    public static Point ReadWindowLocation()
    {
        String stPos = AppDefaults.Config.GetValue(StringResolver.GetString(-128689038)).Trim();
        if (stPos.Trim() == String.Empty)
        {
            return new Point(0, 1100);
        }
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

    public static String ReadProxyHost()
    {
        return AppDefaults.Config.GetValue(StringResolver.GetString(-128702016)).Trim();
    }

    public static void ReloadSettings()
    {
        IsPreloadEnabled = ReadIsPreloadEnabled();
        Proxy = ReadProxy();
        DownloadFolder = AppDefaults.Config.GetValue(StringResolver.GetString(-128689067));
        IsUseProxyLogin = ReadIsUseProxyLogin();
        IsSafeMode = ReadIsSafeMode();
        IsNoWatermark = ReadIsNoWatermark();
        IsDebugMode = ReadIsDebugMode();
        IsSortByDate = ReadIsSortByDate();
        IsShowHidden = ReadIsShowHidden();
        ThreadCount = ReadThreadCount();
        IsFullScreen = ReadIsFullScreen();
        IsSingleInstance = ReadIsSingleInstance();
        IsConfirmExit = ReadIsConfirmExit();
        ShutdownWhenDone = ReadShutdownWhenDone();
        IsCacheEnabled = ReadIsCacheEnabled();
        IsDarkTheme = ReadIsDarkTheme();
        IsKeepOriginal = ReadIsKeepOriginal();
        IsConvertImages = ReadIsConvertImages();
        IsSkipExisting = ReadIsSkipExisting();
        IsUseCache = ReadIsUseCache();
        TimeoutSeconds = ReadTimeoutSeconds();
        ArchiveType = ReadArchiveType();
        IsTrayMinimized = ReadIsTrayMinimized();
        IsVerboseOutput = ReadIsVerboseOutput();
        IsLoggingToFile = ReadIsLoggingToFile();
        IsLogEnabled = ReadIsLogEnabled();
        IsPromptOverwrite = ReadIsPromptOverwrite();
        IsAutoUpdate = ReadIsAutoUpdate();
        IsNormalizeText = ReadIsNormalizeText();
        IsRememberWindow = ReadIsRememberWindow();
        UserAgent = ReadUserAgent();
        RetryCount = ReadRetryCount();
        MaxConnections = ReadMaxConnections();
        WindowBounds = ReadWindowBounds();
        IsAlwaysOnTop = ReadIsAlwaysOnTop();
        WindowLocation = ReadWindowLocation();
        IsProxyEnabled = ReadIsProxyEnabled();
        IsSoundEnabled = ReadIsSoundEnabled();
        IsNotifyOnDone = ReadIsNotifyOnDone();
        IsShowThumbnails = ReadIsShowThumbnails();
        IsCompactView = ReadIsCompactView();
        IsCheckUpdates = ReadIsCheckUpdates();
        IsStartMinimized = ReadIsStartMinimized();
        IsRememberLogin = ReadIsRememberLogin();
        ProxyHost = ReadProxyHost();
    }

    private static bool ReadIsCheckUpdates()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128701916)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    public static void SetIsCheckUpdates(bool value, bool save)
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

    private static bool ReadIsStartMinimized()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128701923)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    public static void SetIsStartMinimized(bool value, bool save)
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

    private static bool ReadIsRememberLogin()
    {
        if (AppDefaults.Config.GetValue(StringResolver.GetString(-128701853)) == StringResolver.GetString(-128688041))
        {
            return true;
        }
        return false;
    }

    public static void SetIsRememberLogin(bool value, bool save)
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
