/*
 * Entry point. Enables visual styles, logs unhandled UI-thread exceptions instead of showing the
 * default error dialog, and runs MainForm until it closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace JalreLio_Manga_Downloader
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += delegate (object sender, ThreadExceptionEventArgs e) { ErrorLog.LogError(e.Exception.ToString()); };
			Application.Run(new MainForm());
		}
	}
}
