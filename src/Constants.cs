/// <summary>
/// Holds program-wide names and settings as public static fields. Most are strings that
/// StringResolver resolves from integer keys when the class is first used, so other code reads
/// shared values rather than literals.
/// </summary>
public sealed class Constants
{
  /// <summary>
  /// These initializers run once, in declaration order, before the first access to any member. The
  /// fields are not readonly, so any code can reassign them for the rest of the process, and every
  /// reader sees the new value.
  /// </summary>
  public static string Setting01 = StringResolver.GetString(-128709974);
  public static string ErrorLogFile = StringResolver.GetString(-128661175);
  public static string WarningLogFile = StringResolver.GetString(-128661059);
  public static string SettingsFile = StringResolver.GetString(-128661119);
  public static string SettingsRoot = StringResolver.GetString(-128661003);
  public static string DownloadsFile = StringResolver.GetString(-128661018);
  public static string DownloadsRoot = StringResolver.GetString(-128661035);
  public static string BookmarksFile = StringResolver.GetString(-128661055);
  public static string BookmarksRoot = StringResolver.GetString(-128692911);
  public static string NewEntriesFile = StringResolver.GetString(-128660936);
  public static string NewEntriesRoot = StringResolver.GetString(-128660970);
  public static string FilterProfilesFile = StringResolver.GetString(-128660987);
  public static string FilterProfilesRoot = StringResolver.GetString(-128660871);
  public static string Setting14 = StringResolver.GetString(-128660882);
  public static string Setting15 = StringResolver.GetString(-128660925);
  public static string Setting16 = StringResolver.GetString(-128660915);
  public static string Setting17 = StringResolver.GetString(-128660817);
  public static string DownloadedLinksFile = StringResolver.GetString(-128660858);
  public static string Setting19 = StringResolver.GetString(-128660765);
  public static string ProgramVersion = StringResolver.GetString(-128660778);
  public static string RunningStatus = StringResolver.GetString(-128652516);
  public static string StoppedStatus = StringResolver.GetString(-128660772);
  public static string CompletedMessage = StringResolver.GetString(-128701344);
  public static string IncompleteMessage = StringResolver.GetString(-128660786);
  public static string AllSitesEntry = StringResolver.GetString(-128660696);
  public static string Setting26 = StringResolver.GetString(-128660712);
  public static string Setting27 = StringResolver.GetString(-128660621);
  public static string DefaultCoverUrl = StringResolver.GetString(-128660650);
  /// <summary>
  /// The value is in milliseconds, so the default is five seconds between polls.
  /// </summary>
  public static int PollIntervalMs = 5000;
  /// <summary>
  /// Starts false and nothing in this class sets it, so it stays false until other code assigns it.
  /// </summary>
  public static bool IsEnabled = false;
  public static string UpdateCheckUrl = StringResolver.GetString(-128660585);
  public static string UpdaterUrl = StringResolver.GetString(-128660523);
  /// <summary>
  /// Set directly to 100 rather than through StringResolver; like the other fields it can still be
  /// changed at run time.
  /// </summary>
  public static int BatchSize = 100;
  public static string DefaultProfileName = StringResolver.GetString(-128660455);
}
