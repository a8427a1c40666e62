// Stand-in for the maker's SOAP licence/data web service, whose proxy class and server cannot be had.
// It answers as a service that is not reachable: no licence is confirmed and no data file is handed out.
namespace JalreLio_Manga_Downloader.JalreLioServices
{
	public class Service
	{
		public int Timeout;
		public System.Net.IWebProxy Proxy;

		public bool CheckLicense(string serial)
		{
			return false;
		}

		public string GetDownloadDataFile(string key, string siteName)
		{
			return "";
		}
	}
}
