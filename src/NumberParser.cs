/*
 * Parses with the current culture's rules. Any exception, whether from null, bad format or
 * overflow, returns the fallback instead.
 */
using System;

internal static class NumberParser
{
    public static int ParseInt(string value, int fallback)
    {
        try
        {
            return int.Parse(value);
        }
        catch
        {
            return fallback;
        }
    }

    public static double ParseDouble(string value, double fallback)
    {
        try
        {
            return double.Parse(value);
        }
        catch
        {
            return fallback;
        }
    }
}
