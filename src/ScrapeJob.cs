using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Web;
public sealed partial class ScrapeJob
{
	public ScrapeJob(string name, string atName, SiteScraper3 _p, string _u, string _a, double _v, List<LinkItem> ch, string _f, int s)
	{
		gw(name);
		gx(atName);
		gv(_p);
		gz(_u);
		gy(_a);
		gv(_v);
		gv(ch);
		gv(_f);
		gv(s);
	}

	private string name;
	private string alternateName;
	private string url;
	private SiteScraper3 scraper;
	private string author;
	private double version;
	private int status;
	private List<LinkItem> chapters = new List<LinkItem>();
	private string folder = string.Empty;
  public ScrapeJob()
  {
  }
}
