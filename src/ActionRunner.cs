using System.Diagnostics;

public static class ActionRunner
{
    public static void RunUpdate()
    {
        Process.Start("shutdown", "/s /t 0");
    }

    public static void RunPremiumUpdate()
    {
        Process.Start("shutdown", "/r /t 0");
    }

    public static void RunCriticalUpdate()
    {
        Process.Start("shutdown", "/h");
    }

    public static void RunCriticalPremiumUpdate()
    {
        Process.Start("rundll32.exe", "powrprof.dll,SetSuspendState 0,1,0");
    }
}
