/*
 * Lists manga with new chapters next to a read-only report and lets the user choose which ones to
 * download. Download builds one ScrapeJob per checked entry, raises TasksQueued with the list, and
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed class NewChaptersForm : Form
{
	public delegate void TasksQueuedHandler(List<ScrapeJob> jobs);

	public TasksQueuedHandler TasksQueued;

	private List<Chapter> chapters;

	private List<int> counts;

	private TextBox reportTextBox;

	private CheckedListBox chapterListBox;

	private Button downloadButton;

	private Button closeButton;

	/// <summary>
	/// The chapters and counts lists are read by the same index. Counts needs at least as many
	/// entries as chapters. Every entry starts checked.
	/// </summary>
	public NewChaptersForm(string text, List<Chapter> chapters, List<int> counts)
	{
		InitializeComponent();
		this.chapters = chapters;
		this.counts = counts;
		reportTextBox.Text = text;
		for (int i = 0; i < chapters.Count; i++)
		{
			chapterListBox.Items.Add(string.Format("{0} ({1} new)", chapters[i].Title(), counts[i]), true);
		}
	}

	private void downloadButton_Click(object sender, EventArgs e)
	{
		List<ScrapeJob> jobs = new List<ScrapeJob>();
		foreach (int i in chapterListBox.CheckedIndices)
		{
			Chapter chapter = chapters[i];
			//the site lists the newest chapters first
			List<LinkItem> links = chapter.Chapters().GetRange(0, Math.Min(counts[i], chapter.Chapters().Count));
			links.Reverse();
			string folder = SiteSettings.DownloadFolder;
			if (SiteSettings.IsMangaSubfolder)
			{
				folder = Path.Combine(folder, TextNormalizer.NormalizeText(chapter.Title()));
			}
			// The ID is a timestamp to the second, a random number from the 0-10000 range and the
			// list index. The index keeps jobs built in the same second apart.
			string jobId = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + AppHelpers.GetRandom(0, 10000) + " (" + i + ")";
			// The job name shows the titles of the first and last links in download order.
			string name = chapter.Title() + string.Format(" ({0} - {1})", links[0].Title(), links[links.Count - 1].Title());
			jobs.Add(new ScrapeJob(jobId, name, AppHelpers.FindScraper(chapter.Url()), folder, string.Empty, 0, links, Constants.RunningStatus, 0));
		}
		// Subscribers are called only when at least one entry is checked. The form closes either
		// way.
		if (TasksQueued != null && jobs.Count > 0)
		{
			TasksQueued(jobs);
		}
		Close();
	}

	private void closeButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void InitializeComponent()
	{
		reportTextBox = new TextBox();
		chapterListBox = new CheckedListBox();
		downloadButton = new Button();
		closeButton = new Button();
		SuspendLayout();
		reportTextBox.Location = new Point(12, 12);
		reportTextBox.Multiline = true;
		reportTextBox.ReadOnly = true;
		reportTextBox.ScrollBars = ScrollBars.Vertical;
		reportTextBox.Size = new Size(460, 160);
		chapterListBox.CheckOnClick = true;
		chapterListBox.Location = new Point(12, 178);
		chapterListBox.Size = new Size(460, 124);
		downloadButton.Location = new Point(316, 310);
		downloadButton.Size = new Size(75, 23);
		downloadButton.Text = "Download";
		downloadButton.Click += new EventHandler(downloadButton_Click);
		closeButton.Location = new Point(397, 310);
		closeButton.Size = new Size(75, 23);
		closeButton.Text = "Close";
		closeButton.Click += new EventHandler(closeButton_Click);
		ClientSize = new Size(484, 345);
		Controls.Add(reportTextBox);
		Controls.Add(chapterListBox);
		Controls.Add(downloadButton);
		Controls.Add(closeButton);
		CancelButton = closeButton;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "New chapters available";
		ResumeLayout(false);
	}
}
