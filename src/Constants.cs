public sealed class Constants
{
  public static string Setting01 = StringResolver.GetString(-128709974);
  public static string Setting02 = StringResolver.GetString(-128661175);
  public static string Setting03 = StringResolver.GetString(-128661059);
  public static string Setting04 = StringResolver.GetString(-128661119);
  public static string Setting05 = StringResolver.GetString(-128661003);
  public static string Setting06 = StringResolver.GetString(-128661018);
  public static string Setting07 = StringResolver.GetString(-128661035);
  public static string Setting08 = StringResolver.GetString(-128661055);
  public static string Setting09 = StringResolver.GetString(-128692911);
  public static string Setting10 = StringResolver.GetString(-128660936);
  public static string Setting11 = StringResolver.GetString(-128660970);
  public static string Setting12 = StringResolver.GetString(-128660987);
  public static string Setting13 = StringResolver.GetString(-128660871);
  public static string Setting14 = StringResolver.GetString(-128660882);
  public static string Setting15 = StringResolver.GetString(-128660925);
  public static string Setting16 = StringResolver.GetString(-128660915);
  public static string Setting17 = StringResolver.GetString(-128660817);
  public static string Setting18 = StringResolver.GetString(-128660858);
  public static string Setting19 = StringResolver.GetString(-128660765);
  public static string Setting20 = StringResolver.GetString(-128660778);
  public static string Setting21 = StringResolver.GetString(-128652516);
  public static string Setting22 = StringResolver.GetString(-128660772);
  public static string Setting23 = StringResolver.GetString(-128701344);
  public static string Setting24 = StringResolver.GetString(-128660786);
  public static string Setting25 = StringResolver.GetString(-128660696);
  public static string Setting26 = StringResolver.GetString(-128660712);
  public static string Setting27 = StringResolver.GetString(-128660621);
  public static string Setting28 = StringResolver.GetString(-128660650);
  public static int PollIntervalMs = 5000;
  public static bool IsEnabled = false;
  public static string Setting29 = StringResolver.GetString(-128660585);
  public static string Setting30 = StringResolver.GetString(-128660523);
  public static int BatchSize = 100;
  public static string Setting31 = StringResolver.GetString(-128660455);
}
