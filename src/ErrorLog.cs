/*
 * Sends error text either to a modal message box or to append-only log files named in Constants,
 * and can read back or empty the error log.
 */
using System;
using System.Windows.Forms;
using System.Web;

public static class ErrorLog
{
	public static void ShowException(Exception ex, string URL)
	{
		MessageBox.Show(string.Format(StringResolver.GetString(-128702736), ex.Message, URL));
	}

	public static void ShowMessage(string message)
	{
		MessageBox.Show(message, StringResolver.GetString(-128702752));
	}

	public static void LogError(string logText)
	{
		// Each entry is the text plus a fixed suffix, appended so earlier entries are kept;
		// ClearErrorLog overwrites the file with an empty string.
		FileHelper.AppendFile(Constants.ErrorLogFile, logText + StringResolver.GetString(-128702765));
	}

	public static void LogWarning(string logText)
	{
		FileHelper.AppendFile(Constants.WarningLogFile, logText + StringResolver.GetString(-128702765));
	}

	public static string ReadErrorLog()
	{
		return FileHelper.ReadFile(Constants.ErrorLogFile);
	}

	public static void ClearErrorLog()
	{
		FileHelper.WriteFile(Constants.ErrorLogFile, string.Empty);
	}
}
