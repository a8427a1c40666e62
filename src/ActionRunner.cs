/*
 * Starts the Windows shutdown tool or rundll32 as a separate process to power off, restart,
 * hibernate or suspend the machine, without waiting for it to finish.
 */
using System.Diagnostics;

public static class ActionRunner
{
    public static void ShutDown()
    {
        Process.Start("shutdown", "/s /t 0");
    }

    public static void Restart()
    {
        Process.Start("shutdown", "/r /t 0");
    }

    public static void Hibernate()
    {
        Process.Start("shutdown", "/h");
    }

    public static void Standby()
    {
        Process.Start("rundll32.exe", "powrprof.dll,SetSuspendState 0,1,0");
    }
}
