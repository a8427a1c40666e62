/*
 * Holds the state of one scraping job: its id, name, the SiteScraper3 that serves it, a target
 * folder, a progress message, a completion value, the chapter list, a status text and a queue
 * number. Each value is exposed through a get_/set_ pair that does no validation.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Web;
public sealed partial class ScrapeJob
{
	/// <summary>
	/// Each argument goes through its setter: name becomes the job id, atName the name, _u the
	/// folder, _a the message, _v the completion value, _f the status and s the queue number.
	/// </summary>
	public ScrapeJob(string name, string atName, SiteScraper3 _p, string _u, string _a, double _v, List<LinkItem> ch, string _f, int s)
	{
		set_jobId(name);
		set_manga_name(atName);
		set_mangaEngine(_p);
		set_manga_location(_u);
		set_currentMessage(_a);
		set_mangaComplete(_v);
		set_manga_map(ch);
		set_status(_f);
		set_queue(s);
	}

	private string name;
	private string jobId;
	private SiteScraper3 scraper;
	private string message;
	private double complete;
	private string status;
	private int queue;
	/// <summary>
	/// Only the parameterless constructor keeps these initial values; the other constructor
	/// replaces both with its arguments, which may be null.
	/// </summary>
	private List<LinkItem> chapters = new List<LinkItem>();
	private string folder = string.Empty;
  public ScrapeJob()
  {
  }

	public string get_jobId()
	{
		return this.jobId;
	}

	public void set_jobId(string value)
	{
		this.jobId = value;
	}

	public string get_manga_name()
	{
		return this.name;
	}

	public void set_manga_name(string value)
	{
		this.name = value;
	}

	public SiteScraper3 get_mangaEngine()
	{
		return this.scraper;
	}

	public void set_mangaEngine(SiteScraper3 value)
	{
		this.scraper = value;
	}

	public string get_manga_location()
	{
		return this.folder;
	}

	public void set_manga_location(string value)
	{
		this.folder = value;
	}

	public string get_currentMessage()
	{
		return this.message;
	}

	public void set_currentMessage(string value)
	{
		this.message = value;
	}

	public double get_mangaComplete()
	{
		return this.complete;
	}

	public void set_mangaComplete(double value)
	{
		this.complete = value;
	}

	/// <summary>
	/// Returns the stored list itself, so callers share the job's chapters and can change them.
	/// </summary>
	public List<LinkItem> get_manga_map()
	{
		return this.chapters;
	}

	public void set_manga_map(List<LinkItem> value)
	{
		this.chapters = value;
	}

	public string get_status()
	{
		return this.status;
	}

	public void set_status(string value)
	{
		this.status = value;
	}

	public int get_queue()
	{
		return this.queue;
	}

	public void set_queue(int value)
	{
		this.queue = value;
	}
}
