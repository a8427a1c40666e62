/*
 * Runs the main window of a manga downloader. The left pane is a virtual list of one site's
 * titles, read from a per-site store under Downloads, or the filtered titles of all sites; the
 * right grid shows download jobs. Site and bookmark checks run on background threads: they fetch
 * lists from the remote service or a scraper, record newly seen titles in the hit store, and
 * marshal status and redraws back with Invoke or BeginInvoke. Each DownloadJob reports through
 * UpdateDownload, which saves its state and redraws its grid row, and through OnDownloadDone,
 * which removes it and starts queued jobs. One-second timers drive backups, scheduled bookmark
 * checks, the license-check timeout and the shutdown countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace JalreLio_Manga_Downloader
{
	public sealed partial class MainForm : Form
	{
		/// <summary>
		/// In-memory copy of the bookmark store. It is reloaded after every change, and
		/// RetrieveVirtualItem reads it to paint bookmarked titles.
		/// </summary>
		private List<PostSummary> bookmarks = null;
		/// <summary>
		/// In-memory copy of the new-entries store. RetrieveVirtualItem reads it to bold unseen
		/// titles when highlighting is on.
		/// </summary>
		private List<SearchHit> searchHits = null;
		/// <summary>
		/// Scraper for the site picked in the combo box. It is set in
		/// siteComboBox_SelectedIndexChanged, which ReloadSites fires by selecting index 0. Most
		/// list methods dereference it, so it must be set before they run.
		/// </summary>
		private SiteScraper3 currentSite = null;
		#region for auto-scrolling search
		/// <summary>
		/// True once JumpToLetter has matched the current letter at least once. This is what lets a
		/// repeated key press wrap around to the top.
		/// </summary>
		private bool letterSearchFound = false;
		/// <summary>
		/// Set when the site changes, so the next letter search and the next keyword search both
		/// start again from the top.
		/// </summary>
		private bool siteChanged = false;
		/// <summary>
		/// Same role as letterSearchFound, but for the keyword search.
		/// </summary>
		private bool keywordFound = false;
		#endregion
		/// <summary>
		/// Null means no filter. ReloadChapterList reads titles from disk only while this is null.
		/// Under a filter it keeps the already-filtered list.
		/// </summary>
		private ListFilter activeFilter = null;
		/// <summary>
		/// True only while ApplyFilter appends and selects the all-sites entry. It makes
		/// SelectedIndexChanged skip that synthetic selection.
		/// </summary>
		private bool addingAllSitesEntry = false;
		/// <summary>
		/// Set by UpdateDownloadsMenu from the right-clicked row. removeMenuItem_Click reads it to
		/// decide whether to ask before removing.
		/// </summary>
		private bool confirmRemove = false;
		/// <summary>
		/// Last non-minimized state, restored when the window comes back from the tray.
		/// </summary>
		private FormWindowState lastWindowState = FormWindowState.Normal;
		/// <summary>
		/// Seconds left for the online license check. It is set from BatchSize and decremented once
		/// per licenseTimer tick.
		/// </summary>
		private int licenseCountdown = 0;
		/// <summary>
		/// Set by CheckLicense when it finishes, so the license timer does not treat the check as
		/// timed out.
		/// </summary>
		private bool licenseChecked = false;
		/// <summary>
		/// Seconds until shutdownTimer closes the form after a license block.
		/// </summary>
		private int shutdownCountdown = 0;
		/// <summary>
		/// Modal dialog shown while FindMirrors runs on a worker. The worker closes it when done.
		/// </summary>
		private ProgressForm progressForm = null;
		/// <summary>
		/// Chosen in copyThisMenuItem_Click and read by FindMirrors. True requires equal titles;
		/// false accepts titles that contain one another.
		/// </summary>
		private bool exactMatch = false;
		/// <summary>
		/// Seconds counted by backupTimer, whose interval is 1000 ms. It drives both the backup and
		/// the scheduled bookmark check.
		/// </summary>
		private int tickCount = 0;
		#region designer variables
		private IContainer components;
		private ToolStrip toolStrip1;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem copyUrlMenuItem;
		private SplitContainer splitContainer1;
		private TreeView treeView1;
		private TreeView treeView2;
		private SplitContainer splitContainer2;
		private Button searchButton;
		private TextBox keywordTextBox;
		private ComboBox siteComboBox;
		public DataGridView queueGrid;
		private ToolStripMenuItem directDownloadMenuItem;
		private ToolStripButton toolStripButton1;
		private ContextMenuStrip downloadsMenu;
		private ToolStripMenuItem startMenuItem;
		private ToolStripMenuItem clearMenuItem;
		private ToolStripMenuItem removeMenuItem;
		private ToolStripButton storeToolStripButton;
		private ToolStripButton creatorsWebsiteToolStripButton;
		private StatusStrip statusStrip1;
		private ToolTip toolTip1;
		private ToolStripMenuItem targetFolderMenuItem;
		private ToolStripButton clearTempFolderToolStripButton;
		private Button filterButton;
		private Button resetFilterButton;
		private Label filterStatusLabel;
		private System.Windows.Forms.Timer shutdownTimer;
		private ToolStripSplitButton settingsSplitButton;
		private ToolStripMenuItem loadingScheduleMenuItem;
		private ToolStripMenuItem settingsMenuItem1;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem resetSchedulerMenuItem;
		private ToolStripMenuItem loadInMenuItem;
		private NotifyIcon notifyIcon;
		private ToolStripMenuItem openInFolderMenuItem;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSplitButton downloadSplitButton;
		private ToolStripMenuItem directMenuItem;
		private ToolStripMenuItem internalDownloaderMenuItem;
		private ToolStripMenuItem selectAllMenuItem;
		private ToolStripMenuItem unselectMenuItem;
		private ToolStripMenuItem purgeMenuItem;
		private ToolStripMenuItem showInFolderMenuItem;
		private PictureBox pictureBox1;
		private Button randomPickButton;
		private ToolStripSplitButton grabSplitButton;
		private ToolStripMenuItem sitemapMenuItem;
		private ToolStripMenuItem finalizeMenuItem;
		private ToolStripMenuItem filterMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem backgroundDownloadAllMenuItem;
		private ListView chapterList;
		private ColumnHeader columnHeader1;
		private ToolStripMenuItem openDirectlyMenuItem;
		private ToolStripButton aboutToolStripButton;
		private ToolStripMenuItem otherOptionsMenuItem;
		private ToolStripMenuItem copyThisMenuItem;
		private ToolStripMenuItem addDownloadsMenuItem;
		private System.Windows.Forms.Timer licenseTimer;
		private System.Windows.Forms.Timer backupTimer;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem convertSupportMenuItem;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem checkForLinksMenuItem;
		private ToolStripMenuItem openAllQueuedMenuItem;
		private ToolStripMenuItem autoupdateSelectionsMenuItem;
		private ToolStripMenuItem rangeMenuItem;
		private ToolStripMenuItem usefulLinksMenuItem;
		private ToolStripMenuItem reportProblemMenuItem;
		private ToolStripMenuItem settingsMenuItem;
		private ToolStripMenuItem organizedMenuItem;
		private ToolStripMenuItem goToExtensionMenuItem;
		private ToolStripMenuItem developersWebsiteMenuItem;
		private ToolStripMenuItem bookmarksMenuItem;
		private ToolStripMenuItem aboutMenuItem;
		private ToolStripButton helpToolStripButton;
		private ToolStripMenuItem showInViewMenuItem;
		private ToolStripMenuItem fileViewerOpenClipboardMenuItem;
		private SplitContainer splitContainer4;
		private Button preferencesButton;
		#endregion
		/// <summary>
		/// Rows behind the virtual chapter list. Index i in the ListView is always chapters[i], so
		/// any method that replaces this list must also reset VirtualListSize.
		/// </summary>
		private List<Chapter> chapters = new List<Chapter>();
		/// <summary>
		/// Live download jobs. Worker threads and UI handlers both change this list, and some of
		/// those paths lock it.
		/// </summary>
		private List<DownloadJob> downloads = new List<DownloadJob>();
		private LayoutStore layoutStore = new LayoutStore();
		private JalreLioServices.Service service = new JalreLioServices.Service();
		/// <summary>
		/// Persisted state of every download job. Saves and backups lock on it.
		/// </summary>
		private ConfigStore downloadStore = new ConfigStore(Constants.DownloadsFile, Constants.DownloadsRoot);
		#region for main app search
		/// <summary>
		/// Holds the "running" flags for site checks and bookmark checks. The same method name is
		/// used to read a flag with no argument and to set it with one.
		/// </summary>
		private BusyState busyState = new BusyState();
		/// <summary>
		/// Index of the last letter match. -1 makes the next search start from the first row.
		/// </summary>
		private int letterSearchIndex = -1;
		private char lastLetter = '-';
		/// <summary>
		/// When false, the row at keywordSearchIndex or randomIndex is painted in highlight colors.
		/// Any selection change sets it back to true.
		/// </summary>
		private bool highlightCleared = true;
		#endregion
		private int keywordSearchIndex = -1;
		private string lastKeyword = string.Empty;
		/// <summary>
		/// When false, closing skips the confirm dialog. It is turned off for a second instance,
		/// license blocks and the updater.
		/// </summary>
		private bool askOnClose = true;
		/// <summary>
		/// Index picked by randomPickButton_Click. It is highlighted the same way as a keyword
		/// match.
		/// </summary>
		private int randomIndex = -1;
		/// <summary>
		/// Static so other forms can reach the same bookmark store. ResetAll replaces it after the
		/// settings dialog.
		/// </summary>
		public static ConfigStore Repository = new ConfigStore(Constants.BookmarksFile, Constants.BookmarksRoot);
		public static ConfigStore HitRepository = new ConfigStore(Constants.NewEntriesFile, Constants.NewEntriesRoot);
		/// <summary>
		/// Static flag that other code can raise. The next RetrieveVirtualItem call clears it and
		/// reloads the chapter list.
		/// </summary>
		public static bool NeedsRefresh = false;

		public MainForm()
		{
			InitializeComponent();
			#region This is made for preventing console or MessageBox not showing
			// Reading Handle forces the window handle to exist now. BeginInvoke, used by
			// UpdateLicenseStatus below and by worker threads, needs a handle even before the form
			// is shown.
			IntPtr windowHandle = this.Handle;
			#endregion
			// Adds the Licenses subfolder to the folders searched for assemblies.
			AppDomain.CurrentDomain.AppendPrivatePath("Licenses");
			// Lifts the per-host connection limit so many downloads from one site can run at once.
			ServicePointManager.DefaultConnectionLimit = int.MaxValue;
			//checks clone
			if (IsAlreadyRunning()) {
				// Turns off the close prompt so this second instance closes without asking.
				askOnClose = false;
				Close();
			} else {
				#region webservice settings
				// The service timeout is in milliseconds: BatchSize seconds less 5 s. A BatchSize
				// of 30 gives 25000 ms. licenseCountdown is also BatchSize seconds, so a service
				// call gives up 5 s before the license timer would expire.
				service.Timeout = ((Constants.BatchSize * 1000) - 5000);//minus 5 seconds, it looks more correct
				service.Proxy = SiteSettings.Proxy;
				#endregion
				// InitializeState loads the scrapers, stores, grid columns, site list and saved
				// downloads. It must run before any check that reads currentSite or the stores.
				InitializeState();
				//loads downloads
				UpdateLicenseStatus(true);
				StartAnnouncementCheck();
				#region auto start the downloads
				// Automatic site and bookmark checks only start when the license is unlocked. Each
				// runs on its own background thread.
				if (LicenseManager.IsUnlocked) {
					if (SiteSettings.IsCheckAllSitesOnStart) {
						StartCheckAllSites();
					}
					if (SiteSettings.IsCheckBookmarksOnStart) {
						StartBookmarkCheck();
					}
				}
				#endregion
			}
			//check if cracked
			try {
				// Reads a marker file and a stored setting and closes or blocks the form when they
				// hold certain phrases. A missing file or value throws, and the empty catch
				// ignores it.
				string crackedState = FileHelper.ReadFile(@"CrackedState.dat");
				if (crackedState.ToLower().Contains("illegal uses")) {
					this.Close();
				}
				string crackValue = AppDefaults.Instance.GetValue(@"CrackValue");
				if (crackValue.ToLower().Contains("disable enterprise")) {
					BlockBlacklisted();
				}
			}
			catch {
			}
		}
		#region functions
		#region initial startup
		private void InitializeState()
		{
			// Scrapers are loaded first because ReloadSites, FindScraper and GetScrapers all read
			// them.
			AppHelpers.LoadScrapers();
			bookmarks = Repository.LoadBookmarks();
			searchHits = HitRepository.LoadHits();
			#region start the backup timer
			// The timer ticks once per second. backupTimer_Tick counts the ticks to schedule
			// backups and bookmark checks.
			backupTimer.Start();
			#endregion
			#region datagridview details table
			// The column keys are used by name throughout the form. "randomval" holds the job id
			// and is the row lookup key. "destinationfolder" shows the job's current message.
			// "chapters" shows the queue position. "actions" shows percent complete. "downloadURL"
			// holds the download folder.
			queueGrid.Columns.Add("name", "Manga");
			queueGrid.Columns["name"].Width = 150;
			queueGrid.Columns.Add("status", "Status");
			queueGrid.Columns["status"].Width = 50;
			queueGrid.Columns.Add("chapters", "Chs.");
			queueGrid.Columns["chapters"].Width = 40;
			queueGrid.Columns.Add("destinationfolder", "Destination folder");
			queueGrid.Columns["destinationfolder"].Width = 230;
			queueGrid.Columns.Add("actions", "Actions");
			queueGrid.Columns["actions"].Width = 50;
			queueGrid.Columns.Add("target", "Target");
			queueGrid.Columns["target"].Width = 70;
			queueGrid.Columns.Add("downloadURL", "Download URL");
			queueGrid.Columns["downloadURL"].Width = 150;
			queueGrid.Columns.Add("randomval", "RandomVal");
			queueGrid.Columns["randomval"].Width = 100;
			#endregion
			//fill the site list
			ReloadSites(false);
			#region set up watcher functionality
			// The chapter list is virtual and redrawn often, so double buffering reduces flicker.
			WindowHelper.EnableDoubleBuffering(chapterList);
			#endregion
			// ReloadSites just above selected the first site, which set currentSite and loaded its
			// list through SelectedIndexChanged. Layout is restored after that.
			layoutStore.Restore(this, queueGrid, siteComboBox, splitContainer1, splitContainer2);
			#region restore the last used filter
			// The name of the last filter is saved when a filter is applied and loaded back here,
			// but only when the license is unlocked. ApplyFilter needs currentSite, which is
			// already set at this point.
			if (LicenseManager.IsUnlocked) {
				string savedFilter = AppDefaults.Config.GetValue("DownloadsClicked").Trim();
				if (savedFilter != String.Empty) {
					ListFilter filter = LastFilter.LoadLastFilter(savedFilter);
					if (filter != null) {
						ApplyFilter(filter);
					}
				}
			}
			#endregion
			// Job changes raised by BoardBuilder use the same save-and-redraw path as the job
			// callbacks.
			BoardBuilder.Updated += new BoardBuilder.UpdateHandler(UpdateDownload);
			// Downloads load last, after the grid columns and handlers exist, because every loaded
			// job is drawn into a row right away.
			LoadDownloads();
			#region if system setting maximized then it will maximize the window
			if (SiteSettings.IsStartMaximized) {
				this.WindowState = FormWindowState.Maximized;
			}
			#endregion
		}
		//loads the saved downloads
		private void LoadDownloads()
		{
			// Replaces the job list without stopping the old jobs. Callers such as ResetAll and
			// convertSupportMenuItem_Click abort them first.
			downloads = new List<DownloadJob>();
			List<ScrapeJob> savedDownloads = downloadStore.LoadJobs();
			DownloadJob job;
			foreach (ScrapeJob item in savedDownloads) {
				job = new DownloadJob(item);
				job.Updated = new DownloadJob.UpdateHandler(UpdateDownload);
				job.Completed = new DownloadJob.DoneHandler(OnDownloadDone);
				// Completed jobs get no worker. A job saved as running restarts at once. Any other
				// unfinished job only gets its worker created, to be started later by the queue.
				// Every job gets its grid row through UpdateDownload, which also saves its state
				// again.
				if (item.get_currentMessage() != Constants.CompletedMessage) {
					if (item.get_status() == Constants.RunningStatus) {
						job.Begin();
					} else {
						job.CreateWorker();
					}
					UpdateDownload(job);
				} else {
					UpdateDownload(job);
				}
				downloads.Add(job);
			}
		}
		#endregion
		#region checking the sites for latest chapters
		private void StartCheckAllSites()
		{
			Thread worker = new Thread(new ThreadStart(CheckAllSites));
			worker.IsBackground = true;
			worker.Start();
		}
		private void CheckAllSites()
		{
			// The flag is checked once at the start. CheckSite sets it for each site and clears it
			// at its end, so the sites are checked one after another.
			if (busyState.SiteUpdateRunning() == false) {
				List<SiteScraper3> sites = AppHelpers.GetScrapers();
				foreach (SiteScraper3 site in sites) {
					CheckSite(site, SiteSettings.IsFetchListsFromService, false);
				}
			} else {
				MessageBox.Show("Auto-open downloads already in progress. Wait for it to finish");
			}
		}
		private void CheckSite(SiteScraper3 site, bool fromService, bool notify)
		{
			// Set here rather than in CheckAllSites, so a single-site refresh from
			// RefreshCurrentSiteWorker marks the check as running too.
			busyState.SiteUpdateRunning(true);
			ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
			// The status label is created on the worker thread but added to the strip on the UI
			// thread. IsSearchRunning finds a running check by this exact text.
			this.BeginInvoke(new MethodInvoker(delegate () {
				statusLabel.Text = "Checking for [ " + site.SiteName + " ] latest chapters";
				statusStrip1.Items.Add(statusLabel);
			}));
			bool validOpening = true;
			#region get chapters from the site
			// Service path: the downloaded list is written to Temp, compared with the current list
			// in Downloads to find new titles, then moved over it.
			if (fromService) {
				string downloaded = string.Empty;
				try {
					downloaded = service.GetDownloadDataFile(LicenseManager.GetStoredKey(), site.SiteName);
				} catch (Exception) {
				}
				// An empty result means the call failed, since the exception above is swallowed.
				// The flag is cleared, the user is told, and the label is removed before
				// returning.
				if (downloaded == string.Empty) {
					busyState.SiteUpdateRunning(false);
					this.Invoke(new MethodInvoker(ShowConnectionFailed));
					this.Invoke(new MethodInvoker(delegate () { statusStrip1.Items.Remove(statusLabel); }));
					return;
				}
				//save to file
				string saveResult = HttpFetcher.SaveFile("Temp\\" + site.SiteName + ".t3mp", downloaded, SiteSettings.Proxy, true, string.Empty);
				// SaveFile returns this exact text on success. Any other text is an error message,
				// which is shown, and the check counts as failed.
				if (saveResult == "All is well") {
					//get the local values before proceeding
					ConfigStore localStore = new ConfigStore("Downloads\\" + site.SiteName + ".t3mp", site.SiteName);
					List<Chapter> localChapters = localStore.LoadChapters();
					//check first if list has items
					if (localChapters.Count > 10) {
						ConfigStore tempStore = new ConfigStore("Temp\\" + site.SiteName + ".t3mp", site.SiteName);
						List<Chapter> tempChapters = tempStore.LoadChapters();
						List<Chapter> newChapters = new List<Chapter>();
						bool isNew = false;
						//compare both lists
						foreach (Chapter tempChapter in tempChapters) {
							isNew = true;
							foreach (Chapter localChapter in localChapters) {
								if (tempChapter.Url() == localChapter.Url()) {
									isNew = false;
									//keep the local title
									if (tempChapter.Title() != localChapter.Title()) {
										tempChapter.Title(localChapter.Title());
										tempStore.RenameChapter(tempChapter);
									}
									break;
								}
							}
							if (isNew) {
								newChapters.Add(tempChapter);
							}
						}
						AddNewHits(newChapters);
					}
					// The temp file replaces the local list whether or not new titles were
					// compared above.
					FileHelper.MoveFile("Temp\\" + site.SiteName + ".t3mp", "Downloads\\" + site.SiteName + ".t3mp");
				} else {
					ErrorLog.ShowMessage(saveResult);
					validOpening = false;
				}
			} else {
				// Scraper path: SaveChapters merges the fetched titles into the store and records
				// the new ones. It returns false for a list that is null or too short.
				validOpening = SaveChapters(site.GetItems());
			}
			#endregion
			// The flag is cleared before the UI updates are queued, so a new check can start while
			// the notice is still showing.
			busyState.SiteUpdateRunning(false);
			#region remove the status label and notify the user
			this.BeginInvoke(new MethodInvoker(delegate () {
				statusStrip1.Items.Remove(statusLabel);
			}));
			this.BeginInvoke(new MethodInvoker(delegate () {
				// Runs on the UI thread because it may show a message box and reload the list.
				NotifySiteChecked(site, validOpening, notify);
			}));
			#endregion
		}
		private void NotifySiteChecked(SiteScraper3 site, bool valid, bool notify)
		{
			// The success message appears only for a refresh the user started, that is, when
			// notify is true, and only when the fetch was valid.
			if (notify && valid) {
				MessageBox.Show(this, "Update " + site.SiteName + " list successful!", "Sign download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			// The list is reloaded only if the user is still on the site that was just checked.
			if (currentSite.SiteName == site.SiteName) {
				ReloadChapterList();
			}
		}
		private void RenameChapter_Click(object sender, EventArgs e)
		{
			// Renaming works on exactly one selected title. The new title is saved to the site
			// store and to the bookmark store, matched through a PostSummary built from the
			// chapter.
			List<Chapter> selected = GetSelectedChapters();
			if (selected.Count > 0) {
				if (selected.Count == 1) {
					Chapter chapter = selected[0];
					FrmInput dialog = new FrmInput("Edit ", chapter.Title());
					if (dialog.ShowDialog(this) == DialogResult.Yes) {
						chapter.Title(dialog.InputValue.Trim());
						ConfigStore store = new ConfigStore("Downloads\\" + currentSite.SiteName + ".t3mp", currentSite.SiteName);
						store.RenameChapter(chapter);
						//also update the bookmarks
						PostSummary bookmark = new PostSummary(chapter);
						Repository.RenameBookmark(bookmark);
						bookmarks = Repository.LoadBookmarks();
						#region auto refresh the list
						ReloadChapterList();
						// Runs a keyword search for the new title to scroll to it. The user's own
						// search text is put back afterwards.
						string previousKeyword = keywordTextBox.Text;
						keywordTextBox.Text = chapter.Title();
						searchButton_Click(null, null);
						keywordTextBox.Text = previousKeyword;
						#endregion
					}
				} else {
					MessageBox.Show(this, "You can only select one item at a time.");
				}
			}
		}
		private void RefreshSite_Click(object sender, EventArgs e)
		{
			RefreshCurrentSite(SiteSettings.IsFetchListsFromService);
		}

		private bool IsSearchRunning()
		{
			bool running = false;
			// A check is running when some status label has the text CheckSite builds for the
			// current site. The two texts must stay in step.
			lock (statusStrip1) {
				for (int i = 0; i < statusStrip1.Items.Count; i++) {
					if (statusStrip1.Items[i].Text.Contains("Checking for [ " + currentSite.SiteName + " ]")) {
						running = true;
					}
				}
			}
			return running;
		}

		#region Livegrab
		/// <summary>
		/// The once argument is passed on as CheckSite's fromService argument, which picks the
		/// service path or the scraper path.
		/// </summary>
		private void RefreshCurrentSite(bool once)
		{
			if (!IsSearchRunning()) {
				bool valid = true;
				// While the license is locked, a refresh is also refused when any status label
				// contains " Searching for".
				if (!LicenseManager.IsUnlocked) {
					int total = 0;
					lock (statusStrip1) {
						for (int i = 0; i < statusStrip1.Items.Count; i++) {
							if (statusStrip1.Items[i].Text.Contains(" Searching for")) {
								total++;
							}
						}
					}
					if (total > 0) {
						valid = false;
						MessageBox.Show(this, "Downloads locked until the ongoing searches have finished. Some of them are really big.", "Sign download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				if (valid) {
					// The check runs on a background thread so the UI stays responsive during a
					// long fetch.
					Thread worker = new Thread(new ParameterizedThreadStart(RefreshCurrentSiteWorker));
					worker.IsBackground = true;
					worker.Start(once);
				}
			} else {
				MessageBox.Show(this, "Downloads locked until the ongoing searches have finished. Some of them are really big.", "Sign download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		private void RefreshCurrentSiteWorker(object state)
		{
			bool once = (bool)state;
			CheckSite(currentSite, once, true);
		}

		private bool SaveChapters(List<Chapter> fetched)
		{
			try {
				//check first if it downloaded all correctly
				if (fetched == null || fetched.Count < 10) {
					return false;
				}
				// The site is found from the first title's URL. A null site makes the next line
				// throw, which leads to the catch block's message and a false result.
				SiteScraper3 site = AppHelpers.FindScraper(fetched[0].Url());
				ConfigStore store = null;
				store = new ConfigStore("Downloads\\" + site.SiteName + ".t3mp", site.SiteName);
				// MergeChapters writes the fetched titles into the store and returns the ones not
				// seen before. Those become new entries.
				List<Chapter> newChapters = store.MergeChapters(fetched);
				AddNewHits(newChapters);
				return true;
			} catch {
				MessageBox.Show("A website didn't respond correctly. Please try again later for this site.");
				return false;
			}
		}

		//remembers the newly found chapters
		private void AddNewHits(List<Chapter> newChapters)
		{
			// Each hit is saved to disk on its own, then the in-memory list is reloaded once. Any
			// failure is ignored and searchHits keeps its old value.
			try {
				if (newChapters.Count > 0) {
					List<SearchHit> newEntries = new List<SearchHit>();
					foreach (Chapter chapter in newChapters) {
						newEntries.Add(new SearchHit(chapter));
					}
					foreach (SearchHit hit in newEntries) {
						HitRepository.SaveHit(hit);
					}
					searchHits = HitRepository.LoadHits();
				}
			} catch {
			}
		}
		#endregion
		#endregion
		#region updates manga list
		private void ReloadChapterList()
		{
			#region reload the selected site
			// The list is reloaded from disk only when no filter is active. Under a filter,
			// chapters already holds the subset built by ApplyFilter, and only the list size is
			// refreshed.
			if (activeFilter == null) {
				this.Cursor = Cursors.WaitCursor;
				// The virtual size is set to zero first so the list asks for no rows while
				// chapters is being replaced.
				chapterList.VirtualListSize = 0;
				ConfigStore store = new ConfigStore("Downloads\\" + currentSite.SiteName + ".t3mp", currentSite.SiteName);
				if (store != null) {
					chapters = store.LoadChapters();
					// A list of fewer than 10 titles prompts for a refresh, unless a check for
					// this site is already running.
					if (chapters.Count < 10 && IsSearchRunning() == false) {
						DialogResult answer = MessageBox.Show(this, string.Format("Update {0} chapters? It will find the latest chapters added in this site. You can mute this reminder in the options menu", currentSite.SiteName), "Sign download", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
						if (answer == DialogResult.Yes) {
							RefreshCurrentSite(true);
						}
					}
				}
				this.Cursor = Cursors.Default;
			}
			#endregion
			// The row count is set from the new list, and the first row is selected and scrolled
			// into view. An empty list keeps a size of zero.
			chapterList.VirtualListSize = chapters.Count;
			if (chapters.Count > 0) {
				try {
					chapterList.Items[0].Selected = true;
					chapterList.Items[0].EnsureVisible();
				} catch {
				}
			}
		}
		#endregion
		#region manga right click
		private void chapterList_MouseUp(object sender, MouseEventArgs e)
		{
			try {
				if (e.Button == MouseButtons.Right) {
					#region all sites selected, disable copy url
					// Copy url is disabled when the combo box shows the all-sites entry.
					if (siteComboBox.Text == Constants.AllSitesEntry) {
						copyUrlMenuItem.Enabled = false;
					} else {
						copyUrlMenuItem.Enabled = true;
					}
					#endregion
					#region manga list right click
					if (chapterList.Items.Count == 0) {
						//disable everything
						directDownloadMenuItem.Enabled = false;
						targetFolderMenuItem.Enabled = false;
						backgroundDownloadAllMenuItem.Enabled = false;
						filterMenuItem.Enabled = false;
					} else {
						// Direct download is enabled for exactly one selected row and disabled for
						// several. With none selected it keeps its last state until the row under
						// the cursor is selected below.
						if (chapterList.SelectedIndices.Count == 1) {
							directDownloadMenuItem.Enabled = true;
						} else if (chapterList.SelectedIndices.Count > 1) {
							directDownloadMenuItem.Enabled = false;
						}
						targetFolderMenuItem.Enabled = true;
						backgroundDownloadAllMenuItem.Enabled = true;
						filterMenuItem.Enabled = true;
					}
					if (chapterList.SelectedIndices.Count == 0) {
						#region select the item under the mouse after right clicking
						// A right-click with nothing selected selects the row under the cursor, so
						// the menu acts on it.
						ListViewItem item = chapterList.GetItemAt(e.X, e.Y);
						if (item != null) {
							item.Selected = true;
						}
						#endregion
					}
					#endregion
				}
			} catch {
			}
		}
		#endregion
		#region Changed Selection
		private void siteComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The guard flag skips the selection that ApplyFilter makes when it adds the all-sites
			// entry.
			if (siteComboBox.SelectedText != Constants.AllSitesEntry && addingAllSitesEntry == false) {
				List<SiteScraper3> sites = AppHelpers.GetScrapers();
				foreach (SiteScraper3 site in sites) {
					if (siteComboBox.Text == site.SiteName) {
						currentSite = site;
						break;
					}
				}
				// Picking a real site while the all-sites entry is last removes that entry and
				// tells the filter to stop spanning all sites.
				if (siteComboBox.Items[siteComboBox.Items.Count - 1].ToString() == Constants.AllSitesEntry) {
					siteComboBox.Items.RemoveAt(siteComboBox.Items.Count - 1);
					activeFilter.AllSites(false);
				}
				// Makes the next letter search and keyword search start again from the top.
				siteChanged = true;
				grabSplitButton.ToolTipText = "Signing [ " + siteComboBox.Text + " ] latest chapters";
				sitemapMenuItem.Text = "Signing [ " + siteComboBox.Text + " ] latest chapters";
				// An active filter is applied again to the new site's titles. Without a filter the
				// list is reloaded from disk.
				if (activeFilter != null) {
					ApplyFilter(activeFilter);
				} else {
					ReloadChapterList();
				}
			}
			chapterList.Focus();
		}
		#endregion
		#region RetrieveVirtualItem
		/// <summary>
		/// Removes the new-entry record for this URL and reloads the hits, so the row stops being
		/// bold. Both the store and the list are locked. Called back by ExportSplitForm when a
		/// chapter is opened.
		/// </summary>
		private void MarkChapterRead(Chapter chapter)
		{
			try {
				lock (HitRepository) {
					lock (searchHits) {
						HitRepository.RemoveHit(chapter.Url());
						searchHits = HitRepository.LoadHits();
					}
				}
				chapterList.Invalidate();
			} catch {
			}
		}
		private void chapterList_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			try {
				//auto refresh
				if (NeedsRefresh) {
					NeedsRefresh = false;
					ReloadChapterList();
				}
				// Ignores requests for indexes past the end, which can happen while chapters is
				// being replaced.
				if (chapters.Count > e.ItemIndex) {
					ListViewItem item = new ListViewItem();
					Chapter chapter = chapters[e.ItemIndex];
					SiteScraper3 site;
					// In all-sites mode each row ends with " | " and the site name. The bookmark
					// and new-entry checks below read the site back from that suffix.
					if (activeFilter != null && activeFilter.AllSites()) {
						site = AppHelpers.FindScraper(chapter.Url());
						if (site != null) {
							item.Text = string.Format("{0} ({1}) | {2}", chapter.Title(), chapter.ChapterCount(), site.SiteName);
						} else {
							item.Text = string.Format("{0} ({1}) | {2}", chapter.Title(), chapter.ChapterCount(), "non identified");
						}
					} else {
						item.Text = string.Format("{0} ({1})", chapter.Title(), chapter.ChapterCount());
					}
					#region highlight the found row
					// The found or randomly picked row is highlighted only while highlightCleared
					// is false.
					if (e.ItemIndex == keywordSearchIndex || e.ItemIndex == randomIndex) {
						if (highlightCleared == false) {
							item.BackColor = SystemColors.Highlight;
							item.ForeColor = SystemColors.HighlightText;
						}
					}
					#endregion
					item.ToolTipText = TextExtractor.NormalizeSeparators(chapter.Summary());
					//bookmarked entries
					bool isAll = siteComboBox.Items[siteComboBox.Items.Count - 1].ToString() == Constants.AllSitesEntry;
					foreach (PostSummary bookmark in bookmarks) {
						// A bookmark's Author holds a site name. A row is drawn bold yellow-green
						// when both its site and its title match a bookmark.
						if (bookmark.Author() != String.Empty) {
							if (isAll == false) {
								if (bookmark.Author() == currentSite.SiteName && chapter.Title() == bookmark.Title()) {
									item.ForeColor = Color.YellowGreen;
									item.Font = new Font(FontFamily.GenericSansSerif, item.Font.Size, FontStyle.Bold);
								}
							} else {
								// The site is the text after the first " | ". For "Blue Sky (12) |
								// SiteA", start is the separator index plus 3 and the result is
								// "SiteA".
								int start = item.Text.IndexOf(" | ") + 3;
								int total = item.Text.Length - start;
								string siteName = item.Text.Substring(start, total);
								if (bookmark.Author() == siteName && chapter.Title() == bookmark.Title()) {
									item.ForeColor = Color.YellowGreen;
									item.Font = new Font(FontFamily.GenericSansSerif, item.Font.Size, FontStyle.Bold);
								}
							}
						}
					}
					// New entries are matched like bookmarks, with Note as the site name, but they
					// are only made bold.
					if (SiteSettings.IsHighlightNewEntries) {
						foreach (SearchHit hit in searchHits) {
							if (hit.Note() != String.Empty) {
								if (isAll == false) {
									if (hit.Note() == currentSite.SiteName && chapter.Title() == hit.Title()) {
										item.Font = new Font(FontFamily.GenericSansSerif, item.Font.Size, FontStyle.Bold);
									}
								} else {
									int start = item.Text.IndexOf(" | ") + 3;
									int total = item.Text.Length - start;
									string siteName = item.Text.Substring(start, total);
									if (hit.Note() == siteName && chapter.Title() == hit.Title()) {
										item.Font = new Font(FontFamily.GenericSansSerif, item.Font.Size, FontStyle.Bold);
									}
								}
							}
						}
					}
					e.Item = item;
				}
			} catch {
			}
		}
		#endregion
		#region KeyDown
		private void chapterList_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter opens the chapter, F2 renames it, and Ctrl with B, U, A, R or Q runs the
			// matching menu actions. The Ctrl checks come before the plain letter branch, so
			// Ctrl+A never starts a letter search.
			if (e.KeyCode == Keys.Return) {
				if (chapterList.SelectedIndices.Count > 0) {
					directDownloadMenuItem_Click(null, null);
				}
			} else if (e.KeyCode == Keys.F2) {
				RenameChapter_Click(null, null);
			} else if (e.Control && e.KeyCode == Keys.B) {
				AddBookmarks_Click(null, null);
			} else if (e.Control && e.KeyCode == Keys.U) {
				RemoveBookmarks_Click(null, null);
			} else if (e.Control && e.KeyCode == Keys.A) {
				backgroundDownloadAllMenuItem_Click(null, null);
			} else if (e.Control && e.KeyCode == Keys.R) {
				filterMenuItem_Click(null, null);
			} else if (e.Control && e.KeyCode == Keys.Q) {
				openDirectlyMenuItem_Click(null, null);
			} else if (e.KeyCode == Keys.A || e.KeyCode == Keys.B || e.KeyCode == Keys.C || e.KeyCode == Keys.D || e.KeyCode == Keys.E ||
			         e.KeyCode == Keys.F || e.KeyCode == Keys.G || e.KeyCode == Keys.H || e.KeyCode == Keys.I || e.KeyCode == Keys.J ||
			         e.KeyCode == Keys.K || e.KeyCode == Keys.L || e.KeyCode == Keys.M || e.KeyCode == Keys.N || e.KeyCode == Keys.O ||
			         e.KeyCode == Keys.P || e.KeyCode == Keys.Q || e.KeyCode == Keys.R || e.KeyCode == Keys.S || e.KeyCode == Keys.T ||
			         e.KeyCode == Keys.U || e.KeyCode == Keys.V || e.KeyCode == Keys.W || e.KeyCode == Keys.X || e.KeyCode == Keys.Y ||
			         e.KeyCode == Keys.Z) {
				#region search with virtual mode
				// For a plain letter key KeyData prints as the letter, so "A" gives 'a'.
				chapterList.SelectedIndices.Clear();
				JumpToLetter(e.KeyData.ToString().ToLower()[0]);
				#endregion
			} else if (e.KeyCode == Keys.D0 || e.KeyCode == Keys.D1 || e.KeyCode == Keys.D2 || e.KeyCode == Keys.D3 || e.KeyCode == Keys.D4 ||
			         e.KeyCode == Keys.D5 || e.KeyCode == Keys.D6 || e.KeyCode == Keys.D7 || e.KeyCode == Keys.D8 || e.KeyCode == Keys.D9) {
				#region search with virtual mode
				// Digit keys print as "D0" to "D9", so index 1 holds the digit: "D5" gives '5'.
				chapterList.SelectedIndices.Clear();
				JumpToLetter(e.KeyData.ToString().ToLower()[1]);
				#endregion
			}
		}
		#endregion
		#region find by first letter
		private void JumpToLetter(char letter)
		{
			#region for caching previous searches, so that we can auto-scroll through repeated searches
			// Pressing the same letter again on the same site continues from the last match
			// instead of the top.
			if (lastLetter != letter || siteChanged) {
				letterSearchIndex = -1;
				lastLetter = letter;
				letterSearchFound = false;
				siteChanged = false;
			}
			#endregion
			for (int i = 0; i < chapters.Count; i++) {
				// Compares the lowercase first character of each title. Only rows after the last
				// match count.
				if (chapters[i].Title().ToLower()[0] == letter && i > letterSearchIndex) {
					chapterList.Items[i].Selected = true;
					chapterList.Items[i].Focused = true;
					chapterList.Items[i].EnsureVisible();
					letterSearchIndex = i;
					letterSearchFound = true;
					break;
				} else {
					// Reaching the last row after an earlier match starts again from the top. With
					// matches at rows 3 and 10, presses select 3, then 10, then 3. If no title
					// matches at all, nothing is selected.
					if (i == chapters.Count - 1 && letterSearchFound == true) {
						//start from 0 again
						letterSearchIndex = -1;
						JumpToLetter(letter);
					}
				}
			}
		}
		#endregion
		#region performs check for cloning
		private bool IsAlreadyRunning()
		{
			// More than one process with this product name, this one included, means another copy
			// is already running.
			if (ProcessHelper.CountProcesses(Application.ProductName) > 1) {
				MessageBox.Show("Cannot load two instances at the same time. Security failed.");
				return true;
			}
			return false;
		}
		#endregion
		#region search key
		private void searchButton_Click(object sender, System.EventArgs e)
		{
			chapterList.SelectedIndices.Clear();
			// Case-insensitive substring search on titles. An empty keyword does nothing.
			string keyword = keywordTextBox.Text.ToLower().Trim();
			if (keyword == String.Empty) {
				return;
			}
			#region for caching previous searches, so that we can auto-scroll through repeated searches
			// Repeating the same keyword on the same site moves to the next match.
			if (lastKeyword != keyword || siteChanged) {
				keywordSearchIndex = -1;
				lastKeyword = keyword;
				keywordFound = false;
				siteChanged = false;
			}
			#endregion
			for (int i = 0; i < chapters.Count; i++) {
				if (chapters[i].Title().ToLower().Contains(keyword) && i > keywordSearchIndex) {
					chapterList.Items[i].Selected = true;
					try {
						// Scrolls so the match sits about seven rows below the top. For a match at
						// row 3 the index would be -4, which throws, and the catch puts the match
						// at the top instead.
						chapterList.TopItem = chapterList.Items[i - 7];
					} catch {
						chapterList.TopItem = chapterList.Items[i];
					}
					// Set after the row is selected, because the selection change handler resets
					// it to true.
					highlightCleared = false;
					keywordSearchIndex = i;
					keywordFound = true;
					chapterList.Invalidate();
					break;
				} else {
					// At the end of the list after an earlier match, the search resets and calls
					// itself to wrap to the first match. It then returns so "No results found" is
					// not shown.
					if (i == chapters.Count - 1 && keywordFound == true) {
						//start from 0 again
						keywordSearchIndex = -1;
						keywordFound = false;
						searchButton_Click(this, null);
						return;
					}
				}
			}
			if (keywordFound == false) {
				MessageBox.Show(this, "No results found", "Sign download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		private void chapterList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			highlightCleared = true;
		}
		private void keywordTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				searchButton_Click(this, new EventArgs());
			}
		}
		private void keywordTextBox_Click(object sender, EventArgs e)
		{
			keywordTextBox.Focus();
			keywordTextBox.SelectAll();
		}
		#endregion
		#region search filter
		private void filterButton_Click(object sender, EventArgs e)
		{
			// The filter editor hands the saved filter to ApplyFilter through its callback. A
			// locked license gets the website prompt instead.
			if (LicenseManager.IsUnlocked) {
				UpdateLicenseStatus(true);
				ProfileEditorForm editor = new ProfileEditorForm(activeFilter);
				editor.Callback = new ProfileEditorForm.ProfileCallback(ApplyFilter);
				editor.ShowDialog(this);
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}

		private void ApplyFilter(ListFilter filter)
		{
			// The filter name is saved so InitializeState can apply it again at the next start.
			LastFilter.SaveLastFilter(filter.Name());
			// A single-site filter reads currentSite's store. An all-sites filter joins every
			// site's store, starting from sites[0], and sorts by title.
			if (!filter.AllSites()) {
				ConfigStore store = new ConfigStore("Downloads\\" + currentSite.SiteName + ".t3mp", currentSite.SiteName);
				if (store != null) {
					chapters = store.LoadChapters();
				}
			} else {
				List<SiteScraper3> sites = AppHelpers.GetScrapers();
				ConfigStore store = new ConfigStore("Downloads\\" + sites[0].SiteName + ".t3mp", sites[0].SiteName);
				chapters = store.LoadChapters();
				for (int s = 1; s < sites.Count; s++) {
					store = new ConfigStore("Downloads\\" + sites[s].SiteName + ".t3mp", sites[s].SiteName);
					chapters.AddRange(store.LoadChapters());
				}
				chapters.Sort(CompareByTitle);
			}
			activeFilter = filter;
			filterStatusLabel.Text = "Filtering search results";
			filterStatusLabel.ForeColor = Color.Red;
			List<Chapter> filtered = new List<Chapter>();
			// New store instances read the bookmarks and new entries from disk for matching, not
			// the in-memory lists.
			ConfigStore bookmarkFilter = new ConfigStore(Constants.BookmarksFile, Constants.BookmarksRoot);
			ConfigStore hitFilter = new ConfigStore(Constants.NewEntriesFile, Constants.NewEntriesRoot);
			foreach (Chapter chapter in chapters) {
				if (MatchesFilter(chapter, filter, bookmarkFilter, hitFilter)) {
					filtered.Add(chapter);
				}
			}
			#region a filter over all sites adds the all sites entry
			// For an all-sites filter, the all-sites entry is appended once and selected. The
			// guard flag keeps the SelectedIndexChanged event raised by that selection from
			// running.
			if (filter.AllSites() && siteComboBox.Items[siteComboBox.Items.Count - 1].ToString() != Constants.AllSitesEntry) {
				addingAllSitesEntry = true;
				siteComboBox.Items.Add(Constants.AllSitesEntry);
				siteComboBox.SelectedIndex = siteComboBox.Items.Count - 1;
				addingAllSitesEntry = false;
			}
			#endregion
			// chapters becomes the filtered subset. Because activeFilter is now set,
			// ReloadChapterList keeps it instead of reading the disk.
			chapters = filtered;
			ReloadChapterList();
		}

		#region gets filtered search results from manga lists
		private bool MatchesFilter(Chapter chapter, ListFilter filter, ConfigStore bookmarkFilter, ConfigStore hitFilter)
		{
			// Every text field must contain its filter value, ignoring case, and an empty filter
			// value matches anything. Then bookmarked-only and new-only each further require a
			// matching record for the URL.
			if (MatchesKeywords(chapter, filter) && MatchesField(chapter.Author(), filter.Author()) && MatchesField(chapter.Artist(), filter.Artist()) && MatchesField(chapter.Summary(), filter.Summary()) && MatchesField(chapter.Status(), filter.Status()) && MatchesField(chapter.Title(), filter.Title())) {
				if (filter.BookmarkedOnly() == true ? bookmarkFilter.FindBookmark(chapter.Url()) != null : true) {
					if (filter.NewChaptersOnly() == false) {
						return true;
					}
					return hitFilter.FindHit(chapter.Url()) != null;
				}
			}
			return false;
		}
		private bool MatchesField(string value, string filterValue)
		{
			// The comparison uppercases both sides, so a filter value of "ACT" matches "Action".
			return (filterValue == String.Empty ? true : value.ToUpper().Contains(filterValue.ToUpper()));
		}
		private bool MatchesKeywords(Chapter chapter, ListFilter filter)
		{
			return HasIncludedKeywords(chapter, filter) && HasNoExcludedKeyword(chapter, filter);
		}
		/// <summary>
		/// Any one excluded genre rejects the title.
		/// </summary>
		private bool HasNoExcludedKeyword(Chapter chapter, ListFilter filter)
		{
			foreach (string key in filter.ExcludedGenres()) {
				if (ContainsKeyword(chapter.Genres(), key)) {
					return false;
				}
			}
			return true;
		}
		private bool HasIncludedKeywords(Chapter chapter, ListFilter filter)
		{
			// ContainsAll needs every included genre. Any other mode needs at least one. With no
			// included genres both modes pass, the first through an empty loop and the second
			// through the count check.
			if (filter.Mode() == MatchMode.ContainsAll) {
				//all
				foreach (string key in filter.IncludedGenres()) {
					if (!ContainsKeyword(chapter.Genres(), key)) {
						return false;
					}
				}
				return true;
			}
			//any
			foreach (string key in filter.IncludedGenres()) {
				if (ContainsKeyword(chapter.Genres(), key)) {
					return true;
				}
			}
			return filter.IncludedGenres().Count == 0;
		}
		private bool ContainsKeyword(String value, String keyword)
		{
			return TextExtractor.ContainsIgnoringNoise(value, keyword);
		}
		#endregion

		//resets the search filter
		private void resetFilterButton_Click(object sender, EventArgs e)
		{
			// Saving an empty name stops a filter from being applied at startup.
			LastFilter.SaveLastFilter(string.Empty);
			activeFilter = null;
			filterStatusLabel.Text = "Searching thru list";
			filterStatusLabel.ForeColor = Color.RoyalBlue;
			// When the all-sites entry is showing, it is removed and index 0 is selected, which
			// reloads through SelectedIndexChanged. Otherwise the list reloads directly from disk,
			// since activeFilter is now null.
			if (siteComboBox.Text == Constants.AllSitesEntry) {
				siteComboBox.Items.RemoveAt(siteComboBox.Items.Count - 1);
				siteComboBox.SelectedIndex = 0;
			} else {
				ReloadChapterList();
			}
		}
		#endregion
		#region Manga Item Entries
		private List<Chapter> GetSelectedChapters()
		{
			// Maps selected rows to chapters by index. If an index fails, the list holds whatever
			// was collected before the failure.
			List<Chapter> selected = new List<Chapter>();
			try {
				for (int a = 0; a < chapterList.SelectedIndices.Count; a++) {
					selected.Add(chapters[chapterList.SelectedIndices[a]]);
				}
			} catch {
			}
			return selected;
		}
		private bool CanOpenChapters()
		{
			return true;
		}
		private void directDownloadMenuItem_Click(object sender, EventArgs e)
		{
			if (CanOpenChapters()) {
				List<Chapter> selected = GetSelectedChapters();
				if (selected.Count > 0) {
					if (selected.Count == 1) {
						Chapter chapter = selected[0];
						// ExportSplitForm's callbacks queue downloads, add or remove bookmarks,
						// and clear new-entry marks. The three trailing flags differ between the
						// entry points that open it.
						ExportSplitForm chapterForm = new ExportSplitForm(chapter, AppHelpers.FindScraper(chapter.Url()), chapterList, false, false, false);
						chapterForm.TaskQueued = new ExportSplitForm.TaskQueuedHandler(QueueDownload);
						chapterForm.ProjectChanged = new ExportSplitForm.ProjectChangedHandler(SetBookmark);
						chapterForm.ProjectOpened = new ExportSplitForm.ProjectOpenedHandler(MarkChapterRead);
						// Closing the dialog queues OpenNextChapter on the UI thread, so the next
						// title opens after this dialog has returned.
						chapterForm.Closed = delegate () { BeginInvoke(new MethodInvoker(OpenNextChapter)); };
						// The dialog is shown only if loading finished. Otherwise loading is
						// stopped and nothing appears.
						if (chapterForm.IsFinished) {
							chapterForm.ShowDialog(this);
							return;
						}
						chapterForm.StopLoading();
						return;
					}
					MessageBox.Show(this, "You can read one at a time.");
				}
			}
		}
		public void OpenNextChapter()
		{
			try {
				ListViewItem next = null;
				// Moves from the last selected row to the one after it, wrapping to row 0. With 5
				// titles and index 4 selected, row 0 opens next.
				int index = chapterList.SelectedIndices[chapterList.SelectedIndices.Count - 1];
				chapterList.Items[index].Selected = false;
				if (chapters.Count - 1 > index) {
					next = chapterList.Items[index + 1];
				} else {
					next = chapterList.Items[0];
				}
				next.Selected = true;
				directDownloadMenuItem_Click(null, null);
				chapterList.TopItem = next;
				chapterList.Invalidate();
			} catch {
			}
		}
		private void backgroundDownloadAllMenuItem_Click(object sender, EventArgs e)
		{
			if (CanOpenChapters()) {
				List<Chapter> selected = GetSelectedChapters();
				ExportSplitForm chapterForm;
				foreach (Chapter chapter in selected) {
					chapterForm = new ExportSplitForm(chapter, AppHelpers.FindScraper(chapter.Url()), chapterList, false, true, false);
					chapterForm.TaskQueued = new ExportSplitForm.TaskQueuedHandler(QueueDownload);
					chapterForm.ProjectOpened = new ExportSplitForm.ProjectOpenedHandler(MarkChapterRead);
					// Creates one form per selected title with a one-second pause between them on
					// the UI thread. Five titles keep the window busy about five seconds.
					Thread.Sleep(1000);
				}
			}
		}
		private void filterMenuItem_Click(object sender, EventArgs e)
		{
			List<Chapter> selected = GetSelectedChapters();
			// Uses the built-in reader when the setting is on and the site has a viewer. Otherwise
			// each title opens in the default browser.
			if (SiteSettings.IsUseBuiltInReader && AppHelpers.HasViewer(currentSite)) {
				foreach (Chapter chapter in selected) {
					new ExportSplitForm(chapter, AppHelpers.FindScraper(chapter.Url()), chapterList, true, false, false);
				}
			} else {
				foreach (Chapter chapter in selected) {
					// For these two site names a fixed home page opens instead of the title's URL.
					if (currentSite.SiteName == "MangaReader") {
						Process.Start("http://www.mangareader.net");
					} else if (currentSite.SiteName == "MangaPanda") {
						Process.Start("http://mangapanda.com");
					} else {
						Process.Start(chapter.Url().ToString());
					}
				}
			}
		}
		private void openDirectlyMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				List<Chapter> selected = GetSelectedChapters();
				ExportSplitForm chapterForm;
				foreach (Chapter chapter in selected) {
					chapterForm = new ExportSplitForm(chapter, AppHelpers.FindScraper(chapter.Url()), chapterList, false, false, true);
					chapterForm.TaskQueued = new ExportSplitForm.TaskQueuedHandler(QueueDownload);
					chapterForm.ProjectOpened = new ExportSplitForm.ProjectOpenedHandler(MarkChapterRead);
					Thread.Sleep(1000);
				}
			} else {
				LicenseManager.ConfirmOpenWebsite();
			}
		}
		private void OpenChapter(Chapter chapter, bool asWeb)
		{
			ExportSplitForm chapterForm;
			// Called by ItemBrowserForm. A web view gets no callbacks, while a normal open is
			// wired like directDownloadMenuItem_Click.
			if (asWeb) {
				chapterForm = new ExportSplitForm(chapter, AppHelpers.FindScraper(chapter.Url()), chapterList, true, false, false);
				return;
			}
			chapterForm = new ExportSplitForm(chapter, AppHelpers.FindScraper(chapter.Url()), chapterList, false, false, false);
			chapterForm.TaskQueued = new ExportSplitForm.TaskQueuedHandler(QueueDownload);
			chapterForm.ProjectChanged = new ExportSplitForm.ProjectChangedHandler(SetBookmark);
			chapterForm.ProjectOpened = new ExportSplitForm.ProjectOpenedHandler(MarkChapterRead);
			if (chapterForm.IsFinished) {
				chapterForm.ShowDialog(this);
				return;
			}
			chapterForm.StopLoading();
		}
		private void chapterList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (chapterList.Items.Count > 0) {
				directDownloadMenuItem_Click(null, null);
			}
		}
		#endregion
		#region Downloads Entries
		//add new entry in downloads table
		private void QueueDownload(ScrapeJob job)
		{
			// Redraws the list so the queued title's look updates.
			chapterList.Invalidate();
			DownloadJob download = new DownloadJob(job);
			download.Updated = new DownloadJob.UpdateHandler(UpdateDownload);
			download.Completed = new DownloadJob.DoneHandler(OnDownloadDone);
			// A job already running starts at once. Any other job gets a worker and is put at the
			// end of the queue.
			if (job.get_status() == Constants.RunningStatus) {
				download.Begin();
			} else {
				download.CreateWorker();
				EnqueueDownload(download); //add new download to queue
			}
			lock (downloads) {
				downloads.Add(download);
			}
		}

		//puts a download at the end of the queue
		private void EnqueueDownload(DownloadJob job)
		{
			// The queue position is the number of queued jobs plus one, counted before this job
			// joins downloads. With 3 queued jobs the new one gets 4.
			int runningDownloads = 0;
			lock (downloads) {
				runningDownloads = BoardBuilder.QueuedJobs(downloads).Count;
			}
			job.GetState().set_queue(runningDownloads + 1);
			UpdateDownload(job);
		}

		//saves the download and refreshes its row
		private void UpdateDownload(DownloadJob job)
		{
			// Can run on any thread. The state is saved under the store lock, and the grid row is
			// redrawn on the UI thread through BeginInvoke. Failures are only logged.
			try {
				ScrapeJob state = job.GetState();
				lock (downloadStore) {
					downloadStore.SaveJob(state);
				}
				lock (queueGrid) {
					queueGrid.BeginInvoke(new MethodInvoker(delegate () {
						RefreshDownloadRow(state);
					}));
				}
			} catch (Exception ex) {
				ErrorLog.LogWarning(ex.Message + "|");
			}
		}
		private void RefreshDownloadRow(ScrapeJob state)
		{
			// The row is found by job id in the "randomval" column. A job with no row gets a new
			// row at the bottom.
			int row = WindowHelper.FindDataGridRow(queueGrid, "randomval", state.get_jobId());
			if (row == -1) {
				queueGrid.Rows.Add();
				row = queueGrid.Rows.Count - 1;
			}
			queueGrid.Rows[row].Cells["name"].Value = state.get_manga_name();
			queueGrid.Rows[row].Cells["target"].Value = state.get_mangaEngine() != null ? state.get_mangaEngine().SiteName : String.Empty;
			queueGrid.Rows[row].Cells["destinationfolder"].Value = state.get_currentMessage();
			queueGrid.Rows[row].Cells["status"].Value = state.get_status();
			// A queue position is shown with three digits, so 7 becomes "007". A position of 0
			// leaves the cell empty, and the queue menu handlers read an empty cell as "not
			// queued".
			queueGrid.Rows[row].Cells["chapters"].Value = state.get_queue() > 0 ? string.Format("{0:000}", state.get_queue()) : String.Empty;
			// Percent complete, or "--" while it is still zero.
			queueGrid.Rows[row].Cells["actions"].Value = state.get_mangaComplete() > 0.0 ? state.get_mangaComplete() + "%" : "--";
			queueGrid.Rows[row].Cells["downloadURL"].Value = state.get_manga_location();
			queueGrid.Rows[row].Cells["randomval"].Value = state.get_jobId();
		}

		//removes a finished download
		private void OnDownloadDone(DownloadJob job)
		{
			// The finished job leaves the list first, so it is not counted in the all-complete
			// check below.
			downloads.Remove(job);
			this.BeginInvoke(new MethodInvoker(delegate () { notifyIcon.ShowBalloonTip(3000, "Sign download", string.Format("{0} has completed downloading", job.GetState().get_manga_name()), ToolTipIcon.Info); }));
			//start the next queued downloads
			if (LicenseManager.IsUnlocked && job.GetState().get_queue() > 0) {
				job.GetState().set_queue(0);
				UpdateDownload(job);
				BoardBuilder.RenumberQueue(downloads);
				StartAllDownloadsAsync();
			}
			// With a shutdown mode set, the window is restored, and the countdown dialog appears
			// only once every remaining job shows the completed message.
			if (SiteSettings.ShutdownWhenDone != ShutdownMode.NoShutdown) {
				this.BeginInvoke(new MethodInvoker(RestoreFromTray));
				foreach (DownloadJob other in downloads) {
					if (other.GetState().get_currentMessage() != Constants.CompletedMessage) {
						return;
					}
				}
				this.BeginInvoke(new MethodInvoker(ShowCountdown));
			}
		}

		/// <summary>
		/// Countdown dialog callback that turns the close prompt back on.
		/// </summary>
		private void EnableCloseConfirm()
		{
			askOnClose = true;
		}

		/// <summary>
		/// Countdown dialog callback that turns the close prompt off, so the form can close without
		/// asking.
		/// </summary>
		private void DisableCloseConfirm()
		{
			askOnClose = false;
		}

		//autostart all downloads
		private void StartAllDownloadsAsync()
		{
			// Starts up to MaxRunningDownloads queued jobs on a background thread.
			if (LicenseManager.IsUnlocked) {
				Thread worker = new Thread(new ThreadStart(StartDownloads));
				worker.IsBackground = true;
				worker.Start();
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		//start all queued downloads
		private void StartQueuedAsync()
		{
			// Runs BoardBuilder.StopQueue on a background thread.
			if (LicenseManager.IsUnlocked) {
				Thread worker = new Thread(new ThreadStart(StartQueuedDownloads));
				worker.IsBackground = true;
				worker.Start();
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		//set the download priorities
		private void ShowMassTarget()
		{
			if (LicenseManager.IsUnlocked) {
				// The queue editor returns new positions in a table keyed by job id, which
				// ApplyPriorities applies.
				QueueManagerForm massTarget = new QueueManagerForm(downloads);
				massTarget.OrderChanged = new QueueManagerForm.OrderChangedHandler(ApplyPriorities);
				massTarget.ShowDialog(this);
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}

		private void ApplyPriorities(Hashtable priorities)
		{
			// A job missing from the table gets position 0, which means not queued. Values are
			// read with int.Parse, so a non-numeric value throws.
			foreach (DownloadJob job in downloads) {
				if (priorities[job.GetState().get_jobId()] != null) {
					job.GetState().set_queue(int.Parse(priorities[job.GetState().get_jobId()].ToString()));
				} else {
					job.GetState().set_queue(0);
				}
				UpdateDownload(job);
			}
		}
		#region DOWNLOADS Rightclick
		private void loadingScheduleMenuItem_Click(object sender, EventArgs e)
		{
			StartAllDownloadsAsync();
		}
		private void settingsMenuItem1_Click(object sender, EventArgs e)
		{
			ShowMassTarget();
		}
		private void settingsSplitButton_ButtonClick(object sender, EventArgs e)
		{
			ShowMassTarget();
		}
		private void resetSchedulerMenuItem_Click(object sender, EventArgs e)
		{
			StartAllDownloadsAsync();
		}
		private void loadInMenuItem_Click(object sender, EventArgs e)
		{
			StartQueuedAsync();
		}
		private void selectAllMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				// Adds to the queue only the selected rows whose queue cell is empty.
				for (int i = 0; i < queueGrid.SelectedRows.Count; i++) {
					if (queueGrid.SelectedRows[i].Cells["chapters"].Value.ToString() == String.Empty) {
						string key = queueGrid.SelectedRows[i].Cells["randomval"].Value.ToString();
						BoardBuilder.AddToQueue(downloads, key);
					}
				}
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		private void unselectMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				// Removes from the queue only the selected rows that show a queue position.
				for (int i = 0; i < queueGrid.SelectedRows.Count; i++) {
					if (queueGrid.SelectedRows[i].Cells["chapters"].Value.ToString() != String.Empty) {
						string key = queueGrid.SelectedRows[i].Cells["randomval"].Value.ToString();
						BoardBuilder.RemoveFromQueue(downloads, key);
					}
				}
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		private void QueueSelected_Click(object sender, EventArgs e)
		{
			if (chapterList.SelectedItems.Count == 0) {
				MessageBox.Show("You must select a downloading url in manga list.");
				return;
			}
			directDownloadMenuItem_Click(null, null);
		}
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			SettingsForm2 settings = new SettingsForm2(StartTab.FOLDER_ENTRY);
			// The settings dialog calls ReloadSites when settings change and UpdateLicenseStatus
			// when it opens.
			settings.SettingsChanged = new SettingsForm2.SettingsChangedHandler(ReloadSites);
			settings.Opened = new SettingsForm2.FormOpenedHandler(UpdateLicenseStatus);
			settings.ShowDialog(this);
		}
		//reloads the chapter list or the site list
		private void ReloadSites(bool listOnly)
		{
			// listOnly reloads the titles only. Otherwise the combo box is rebuilt, which also
			// drops any all-sites entry, and selecting index 0 sets currentSite through
			// SelectedIndexChanged.
			if (listOnly) {
				ReloadChapterList();
				return;
			}
			siteComboBox.Items.Clear();
			List<SiteScraper3> sites = AppHelpers.GetScrapers();
			foreach (SiteScraper3 site in sites) {
				siteComboBox.Items.Add(site.SiteName);
			}
			siteComboBox.SelectedIndex = 0;
		}
		private void grabSplitButton_ButtonClick(object sender, EventArgs e)
		{
			RefreshCurrentSite(SiteSettings.IsFetchListsFromService);
		}
		private void sitemapMenuItem_Click(object sender, EventArgs e)
		{
			grabSplitButton_ButtonClick(null, null);
		}
		private void finalizeMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				StartCheckAllSites();
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		private void StartAllRows_Click(object sender, EventArgs e)
		{
			#region select all
			// Selects every row so the per-selection handler acts on all of them, then clears the
			// selection.
			WindowHelper.SelectAllGridRows(queueGrid);
			startMenuItem_Click(null, null);
			WindowHelper.ClearGridSelection(queueGrid);
			#endregion
		}
		private void ClearAllRows_Click(object sender, EventArgs e)
		{
			#region unselect all
			WindowHelper.SelectAllGridRows(queueGrid);
			clearMenuItem_Click(null, null);
			WindowHelper.ClearGridSelection(queueGrid);
			#endregion
		}
		//remove
		private void queueGrid_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete) {
				removeMenuItem_Click(null, null);
			}
		}
		//open in folder
		private void queueGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex > -1 && queueGrid.SelectedRows.Count > 0) {
				openInFolderMenuItem_Click(null, null);
			}
		}
		#endregion
		#region Rightclick
		private void queueGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Right-clicking an unselected row replaces the selection with it. Right-clicking a
			// row that is already selected keeps a multi-row selection.
			if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0 && e.RowIndex >= 0) {
				if (queueGrid.Rows[e.RowIndex].Selected == false) {
					WindowHelper.ClearGridSelection(queueGrid);
				}
				queueGrid.Rows[e.RowIndex].Selected = true;
				UpdateDownloadsMenu();
			}
		}
		#endregion
		private void queueGrid_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) {
				UpdateDownloadsMenu();
			}
		}
		private void UpdateDownloadsMenu()
		{
			#region downloads right click
			// With one row selected, the items are enabled from its state. For a completed job
			// both the item wired to BoardBuilder.Stop and the one wired to Resume are off, and
			// removing asks nothing. A running job allows the Stop item, and a stopped job allows
			// the Resume item.
			if (queueGrid.SelectedRows.Count == 1) {
				fileViewerOpenClipboardMenuItem.Enabled = true;
				string status = queueGrid.SelectedRows[0].Cells["status"].Value.ToString();
				string state = queueGrid.SelectedRows[0].Cells["destinationfolder"].Value.ToString();
				if (state == Constants.CompletedMessage) {
					//cant move it up or down
					clearMenuItem.Enabled = false;
					startMenuItem.Enabled = false;
					confirmRemove = false;
				} else if (status == Constants.RunningStatus) {
					//currently dispatching
					clearMenuItem.Enabled = false;
					startMenuItem.Enabled = true;
					confirmRemove = true;
				} else if (status == Constants.StoppedStatus) {
					//done, cant force to start
					clearMenuItem.Enabled = true;
					startMenuItem.Enabled = false;
					confirmRemove = true;
				}
				// A row that shows a queue position can be removed from the queue but not added
				// again.
				string chapterCount = queueGrid.SelectedRows[0].Cells["chapters"].Value.ToString();
				if (chapterCount != String.Empty) {
					selectAllMenuItem.Enabled = false;
					unselectMenuItem.Enabled = true;
				} else {
					unselectMenuItem.Enabled = false;
					selectAllMenuItem.Enabled = true;
				}
				// "Show in folder" is enabled only for the incomplete message, which
				// showInFolderMenuItem_Click needs.
				if (state == Constants.IncompleteMessage) {
					showInFolderMenuItem.Enabled = true;
					return;
				}
				showInFolderMenuItem.Enabled = false;
				return;
			}
			// With no row or several rows selected, most items are enabled and each handler checks
			// the rows itself.
			selectAllMenuItem.Enabled = true;
			unselectMenuItem.Enabled = true;
			clearMenuItem.Enabled = true;
			startMenuItem.Enabled = true;
			showInFolderMenuItem.Enabled = false;
			confirmRemove = true;
			fileViewerOpenClipboardMenuItem.Enabled = false;
			#endregion
		}
		private void removeMenuItem_Click(object sender, EventArgs e)
		{
			// A removal that needs confirmation asks first and saves the "don't ask again" choice.
			// A No answer removes nothing.
			if (confirmRemove && !SiteSettings.IsDontAskOnRemove) {
				ConfirmDialog confirmDialog = new ConfirmDialog("remove");
				if (confirmDialog.ShowDialog(this) == DialogResult.Yes) {
					SiteSettings.SetIsDontAskOnRemove(confirmDialog.DontAskAgain, true);
					RemoveSelectedAsync();
				}
			} else {
				RemoveSelectedAsync();//removes the downloads
			}
		}
		private void RemoveSelectedAsync()
		{
			Thread worker = new Thread(new ThreadStart(RemoveSelected));
			worker.IsBackground = true;
			worker.Start();
		}

		private void RemoveSelected()
		{
			// Runs on a worker thread, so the selected rows are read on the UI thread through
			// Invoke.
			DataGridViewSelectedRowCollection selectedRows = (DataGridViewSelectedRowCollection)queueGrid.Invoke(new Func<object>(() => queueGrid.SelectedRows));
			string key = string.Empty;
			foreach (DataGridViewRow row in selectedRows) {
				key = row.Cells["randomval"].Value.ToString();
				downloadStore.RemoveJob(key);
				DownloadJob job = BoardBuilder.FindByName(downloads, key);
				if (job != null) {
					//stop only the downloads that are still going
					if (job.GetWorker() != null) {
						if (row.Cells["status"].Value.ToString() == Constants.StoppedStatus) {
							ResumeIfSuspended(job.GetWorker());
						}
						// The job's next progress report goes to StopDownload instead of
						// UpdateDownload. The job is stopped from inside its own update, and its
						// state is not saved again.
						job.Updated = new DownloadJob.UpdateHandler(StopDownload);
					}
					lock (downloads) {
						downloads.Remove(job);
					}
				}
			}
			//rearrange the priority numbers now
			BoardBuilder.RenumberQueue(downloads);
			//destroy only the selected rows
			lock (queueGrid) {
				queueGrid.BeginInvoke(new MethodInvoker(delegate () {
					foreach (DataGridViewRow row in selectedRows) {
						queueGrid.Rows.Remove(row);
					}
				}));
			}
		}

		private void StopDownload(DownloadJob job)
		{
			// A suspended thread is resumed first so the abort can reach it.
			ResumeIfSuspended(job.GetWorker());
			job.PauseAll();
			job.GetWorker().Abort();
		}

		//start the selected downloads
		private void startMenuItem_Click(object sender, EventArgs e)
		{
			// Calls BoardBuilder.Stop on every selected row whose status is not stopped.
			for (int i = 0; i < queueGrid.SelectedRows.Count; i++) {
				if (queueGrid.SelectedRows[i].Cells["status"].Value.ToString() != Constants.StoppedStatus) {
					string key = queueGrid.SelectedRows[i].Cells["randomval"].Value.ToString();
					BoardBuilder.Stop(downloads, key);
				}
			}
		}
		//restart the selected downloads
		private void clearMenuItem_Click(object sender, EventArgs e)
		{
			// One selected incomplete row is rebuilt from its saved state, given a fresh worker,
			// added to the list and resumed.
			if (queueGrid.SelectedRows.Count == 1 && queueGrid.SelectedRows[0].Cells["destinationfolder"].Value.ToString() == Constants.IncompleteMessage) {
				string key = queueGrid.SelectedRows[0].Cells["randomval"].Value.ToString();
				ScrapeJob state = downloadStore.FindJob(key);
				DownloadJob job = new DownloadJob(state);
				job.Updated = new DownloadJob.UpdateHandler(UpdateDownload);
				job.Completed = new DownloadJob.DoneHandler(OnDownloadDone);
				job.CreateWorker();
				downloads.Add(job);
				BoardBuilder.Resume(downloads, key);
				return;
			}
			for (int i = 0; i < queueGrid.SelectedRows.Count; i++) {
				// Otherwise every selected row that is neither running nor completed is resumed.
				if (queueGrid.SelectedRows[i].Cells["status"].Value.ToString() != Constants.RunningStatus && queueGrid.SelectedRows[i].Cells["destinationfolder"].Value.ToString() != Constants.CompletedMessage) {
					string key = queueGrid.SelectedRows[i].Cells["randomval"].Value.ToString();
					BoardBuilder.Resume(downloads, key);
				}
			}
		}

		//reload selected download
		private void showInFolderMenuItem_Click(object sender, EventArgs e)
		{
			try {
				// Rebuilds the job from its saved state like clearMenuItem_Click. The result
				// dialog resumes it if the user confirms. Any failure, such as no selection, is
				// ignored.
				string key = queueGrid.SelectedRows[0].Cells["randomval"].Value.ToString();
				ScrapeJob state = downloadStore.FindJob(key);
				DownloadJob job = new DownloadJob(state);
				job.Updated = new DownloadJob.UpdateHandler(UpdateDownload);
				job.Completed = new DownloadJob.DoneHandler(OnDownloadDone);
				job.CreateWorker();
				downloads.Add(job);
				this.BeginInvoke(new MethodInvoker(delegate () {
					ResultDialog resultDialog = new ResultDialog(downloads, key);
					resultDialog.Confirmed = new ResultDialog.ConfirmHandler(StartDownload);
					resultDialog.ShowDialog(this);
				}));
			} catch {
			}
		}
		private void StartDownload(List<DownloadJob> jobs, string key)
		{
			BoardBuilder.Resume(downloads, key);
		}
		private void openInFolderMenuItem_Click(object sender, EventArgs e)
		{
			try {
				for (int i = 0; i < queueGrid.SelectedRows.Count; i++) {
					// Starting a folder path opens it in the shell. The first failure stops the
					// loop and shows its message.
					Process.Start(queueGrid.SelectedRows[i].Cells["downloadURL"].Value.ToString());
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}

		//clear all done
		private void purgeMenuItem_Click(object sender, EventArgs e)
		{
			string key = String.Empty;
			// Removes completed rows from the list, the store and the grid. The step back after
			// RemoveAt keeps the next row from being skipped. With rows 2 and 3 both completed,
			// row 3 moves to index 2 and is still checked.
			for (int i = 0; i < queueGrid.Rows.Count; i++) {
				if (queueGrid.Rows[i].Cells["destinationfolder"].Value.ToString() == Constants.CompletedMessage) {
					key = queueGrid.Rows[i].Cells["randomval"].Value.ToString();
					DownloadJob job = BoardBuilder.FindByName(downloads, key);
					downloads.Remove(job);
					downloadStore.RemoveJob(key);
					queueGrid.Rows.RemoveAt(i);
					i--; //reduce the int by 1 to prevent skipping
				}
			}
		}
		#endregion
		#region tweaks
		//refresh the status bar after column resizing
		private void queueGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			statusStrip1.Invalidate();
		}

		//auto minimize to tray
		private void MainForm_Resize(object sender, EventArgs e)
		{
			//keep track of the window's state
			if (this.WindowState == FormWindowState.Maximized) {
				lastWindowState = FormWindowState.Maximized;
			} else if (this.WindowState == FormWindowState.Normal) {
				lastWindowState = FormWindowState.Normal;
			}
			// With minimize-to-tray on, minimizing hides the window and shows the tray icon.
			if (SiteSettings.IsMinimizeToTray && this.WindowState == FormWindowState.Minimized) {
				notifyIcon.Text = Application.ProductName;
				notifyIcon.Visible = true;
				this.Hide();
			}
		}
		private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
		{
			Show();
			WindowState = lastWindowState; //return it to the old size
			notifyIcon.Visible = false;
		}
		//ask before closing the app
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The prompt is skipped when askOnClose is false or the user chose not to be asked.
			// Answering No cancels the close.
			if (askOnClose && !SiteSettings.IsDontAskOnClose) {
				ConfirmDialog confirmDialog = new ConfirmDialog("close");
				if (confirmDialog.ShowDialog(this) == DialogResult.Yes) {
					SiteSettings.SetIsDontAskOnClose(confirmDialog.DontAskAgain, true);
					ShutDown();
					return;
				}
				e.Cancel = true; //cancel closing
				return;
			}
			ShutDown();
		}
		private void ShutDown()
		{
			#region clear temporary values
			// The error log is emptied and the window set back to normal before the layout is
			// saved.
			FileHelper.WriteFile(Constants.ErrorLogFile, string.Empty);
			this.WindowState = FormWindowState.Normal;
			#endregion
			layoutStore.Save(this, queueGrid, siteComboBox, splitContainer1, splitContainer2);
			AbortDownloads();
			ProcessHelper.RemoveTrayIcon(this.Text);
		}
		//make sure we can immediately exit the application when closing
		private void AbortDownloads()
		{
			// Workers whose state is exactly Background are left running. Every other worker is
			// resumed if suspended and then aborted, with a 50 ms pause each, so ten jobs add
			// about half a second.
			foreach (DownloadJob job in downloads) {
				if (job.GetWorker() != null && job.GetWorker().ThreadState != System.Threading.ThreadState.Background) {
					ResumeIfSuspended(job.GetWorker());
					job.GetWorker().Abort();
					Thread.Sleep(50);
				}
			}
		}
		private void ResumeIfSuspended(Thread worker)
		{
			try {
				// Resume is called only when the thread is in none of the listed states. A thread
				// that cannot be resumed throws, and the empty catch ignores it.
				if (worker.ThreadState != System.Threading.ThreadState.Aborted && worker.ThreadState != System.Threading.ThreadState.Running &&
				  worker.ThreadState != System.Threading.ThreadState.Stopped && worker.ThreadState != System.Threading.ThreadState.Unstarted &&
				  worker.ThreadState != System.Threading.ThreadState.WaitSleepJoin && worker.ThreadState != System.Threading.ThreadState.AbortRequested &&
				  worker.ThreadState != (System.Threading.ThreadState.Background | System.Threading.ThreadState.WaitSleepJoin)) {
					worker.Resume();
				}
			} catch {
			}
		}
		#endregion
		#region toolbar
		private void storeToolStripButton_Click(object sender, EventArgs e)
		{
			AboutForm about = new AboutForm();
			// The About dialog can hand version lines to ShowUpdateNotice through this callback.
			about.ResultHandler = new AboutForm.ResultCallback(ShowUpdateNotice);
			about.ShowDialog(this);
		}
		private void aboutToolStripButton_Click(object sender, EventArgs e)
		{
			Process.Start("http://downloads.codeplex.com/");
		}
		private void creatorsWebsiteToolStripButton_Click(object sender, EventArgs e)
		{
			Process.Start("http://downloads.codeplex.com/");
		}
		//checks for announcements
		private void StartAnnouncementCheck()
		{
			if (SiteSettings.IsCheckForUpdatesOnStart) {
				Thread worker = new Thread(new ThreadStart(CheckAnnouncements));
				worker.IsBackground = true;
				worker.Start();
			}
		}
		private void CheckAnnouncements()
		{
			// Runs on a background thread. The response is split into lines, and the last line is
			// taken as the newest version.
			string response = HttpFetcher.DownloadPage(Constants.UpdateCheckUrl, null, SiteSettings.Proxy, false, false);
			// The fetcher returns this timeout text instead of page content when the request
			// fails.
			if (response != string.Empty && !response.Contains("Timeout while reaching API")) {
				string[] entries = AppHelpers.SplitLines(response);
				//version details are always last
				if (entries != null && entries[entries.Length - 1] != Constants.ProgramVersion) {
					ShowUpdateNotice(entries);
				}
			}
		}
		private void ShowUpdateNotice(string[] entries)
		{
			int index = TextExtractor.IndexOfValue(entries, Constants.ProgramVersion, true);
			if (index == -1) {
				return;
			}
			string changes = string.Empty;
			for (; index < entries.Length - 1; index++) {
				changes += string.Format("^<u>{0}</u>   \r\n", entries[index]);
			}
			// Each line ends with three spaces and a line break. Cutting three characters drops
			// the last space and the line break.
			if (changes.Length > 3) {
				changes = changes.Remove(changes.Length - 3, 3);
			}
			//save the downloaded values to the html file
			FileHelper.WriteFile(Application.StartupPath + "\\EModal.html", changes);
			string monthlyChanges = HttpFetcher.DownloadPage(string.Format("http://{0}/applications/main/monthlyupdates/{0}.html", Constants.ProgramVersion), null, SiteSettings.Proxy, false, false);
			string message = string.Format("A new version {0} is available.", entries[entries.Length - 1]);
			if (monthlyChanges != String.Empty && !monthlyChanges.Contains("Timeout while reaching API")) {
				message += @"#CurMonthChangesLinkModal";
				message += monthlyChanges;
				message += @"#CurMonthChangesLinkModal";
			}
			message += "\"";
			DialogResult answer = MessageBox.Show(message, "Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
			// On Yes the updater is downloaded and started. This instance then closes without the
			// prompt so the updater can replace its files.
			if (answer == DialogResult.Yes) {
				try {
					DownloadUpdater();
					ProcessStartInfo startInfo = new ProcessStartInfo();
					startInfo.FileName = Application.StartupPath + "\\FormMaster.exe";
					startInfo.Arguments += " ";
					startInfo.Arguments += string.Format("{0}\\EModal.ini 0", Application.StartupPath);
					Process.Start(startInfo);
					#region close this instance so the updater can replace the files
					askOnClose = false;
					this.BeginInvoke(new MethodInvoker(CloseForm));
					#endregion
				} catch (Exception ex) {
					MessageBox.Show(string.Format("Failed starting the auto updater. {0}", ex.Message), "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		private void DownloadUpdater()
		{
			try {
				// Writes the updater executable next to the application. The save result is not
				// checked here.
				HttpFetcher.SaveFile(Application.StartupPath + "\\FormMaster.exe", Constants.UpdaterUrl, SiteSettings.Proxy, false, string.Empty);
			} catch (Exception ex) {
				MessageBox.Show(string.Format("Failed verifying auto-updater. {0}", ex.Message), "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void otherOptionsMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				ProfileSyncForm syncForm = new ProfileSyncForm();
				// The sync dialog calls RefreshBookmarks so the list repaints with the synced
				// data. It is disposed once closed.
				syncForm.refreshCallback = new ProfileSyncForm.RefreshHandler(RefreshBookmarks);
				syncForm.ShowDialog(this);
				syncForm.Dispose();
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		//bookmark the selected chapters
		private void AddBookmarks_Click(object sender, EventArgs e)
		{
			// Each selected title is saved as a bookmark and the list refreshed. A failure is
			// shown, and the remaining titles are still tried.
			if (LicenseManager.IsUnlocked) {
				List<Chapter> selected = GetSelectedChapters();
				PostSummary bookmark;
				foreach (Chapter chapter in selected) {
					bookmark = new PostSummary(chapter);
					try {
						Repository.SaveBookmark(bookmark);
						RefreshBookmarks();
					} catch (Exception ex) {
						MessageBox.Show(ex.Message);
					}
				}
			} else {
				LicenseManager.ConfirmOpenWebsite();
			}
		}
		//remove the selected bookmarks
		private void RemoveBookmarks_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				List<Chapter> selected = GetSelectedChapters();
				foreach (Chapter chapter in selected) {
					try {
						Repository.RemoveBookmark(chapter.Url());
						RefreshBookmarks();
					} catch (Exception ex) {
						MessageBox.Show(ex.Message);
					}
				}
			} else {
				LicenseManager.ConfirmOpenWebsite();
			}
		}
		/// <summary>
		/// ExportSplitForm callback: adds or removes the bookmark for the chapter, then repaints.
		/// </summary>
		private void SetBookmark(Chapter chapter, bool toAdd)
		{
			if (toAdd) {
				PostSummary bookmark = new PostSummary(chapter);
				Repository.SaveBookmark(bookmark);
			} else {
				Repository.RemoveBookmark(chapter.Url());
			}
			RefreshBookmarks();
		}

		private void downloadSplitButton_ButtonClick(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				ItemBrowserForm browser = new ItemBrowserForm();
				browser.ItemSelected = new ItemBrowserForm.ItemSelectedHandler(RefreshBookmarks);
				browser.ItemInvoked = new ItemBrowserForm.ItemInvokedHandler(OpenChapter);
				browser.ShowDialog(this);
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		private void RefreshBookmarks()
		{
			// Reloads both bookmarks and new entries and repaints, since either can change a row's
			// look.
			bookmarks = Repository.LoadBookmarks(); //refresh bookmarks
			searchHits = HitRepository.LoadHits();
			chapterList.Invalidate();
		}
		private void internalDownloaderMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				// Updates the license status first, then starts a bookmark check.
				UpdateLicenseStatus(true);
				StartBookmarkCheck();
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		private void directMenuItem_Click(object sender, EventArgs e)
		{
			downloadSplitButton_ButtonClick(null, null);
		}
		//checks the bookmarks for new chapters
		private void StartBookmarkCheck()
		{
			Thread worker = new Thread(new ThreadStart(CheckBookmarks));
			worker.IsBackground = true;
			worker.Start();
		}
		private void CheckBookmarks()
		{
			// Works in two passes: the first fetches fresh details for every bookmark, the second
			// compares counts and saves changes.
			if (busyState.BookmarkCheckRunning() == false) {
				busyState.BookmarkCheckRunning(true);
				ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
				this.BeginInvoke(new MethodInvoker(delegate () {
					statusLabel.Text = "Checking bookmarks for latest chapters";
					statusStrip1.Items.Add(statusLabel);
				}));
				List<PostSummary> savedBookmarks = Repository.LoadBookmarks();
				List<Chapter> updatedChapters = new List<Chapter>();
				List<int> newCounts = new List<int>();
				List<Chapter> fetchedChapters = new List<Chapter>();
				//fetch the latest details of every bookmark
				foreach (PostSummary bookmark in savedBookmarks) {
					SiteScraper3 site = AppHelpers.FindScraper(bookmark.Url());
					// A bookmark with no matching scraper still adds an empty Chapter, so
					// fetchedChapters stays aligned by index with savedBookmarks.
					Chapter fetched = new Chapter();
					if (site != null) {
						fetched.Title(bookmark.Title());
						fetched.Url(bookmark.Url());
						// The title is copied into a local so each queued status update shows its
						// own bookmark.
						string title = bookmark.Title();
						this.BeginInvoke(new MethodInvoker(delegate () {
							statusLabel.Text = "Checking [ " + title + " ] latest chapters";
						}));
						fetched = site.FillDetails(fetched, false);
					}
					fetchedChapters.Add(fetched);
				}
				for (int b = 0; b < savedBookmarks.Count; b++) {
					Chapter fetched = fetchedChapters[b];
					PostSummary bookmark = savedBookmarks[b];
					SiteScraper3 site = AppHelpers.FindScraper(bookmark.Url());
					if (site != null && fetched != null && fetched.Chapters().Count > 0) {
						int newCount = 0;
						// For these two sites the new count is the number of chapter links not yet
						// in the downloaded-links file. Other sites subtract the stored count from
						// the fetched one: "25" against "20" gives 5, and unparsable text counts
						// as 0.
						if (site.SiteName == "MangaReader" || site.SiteName == "MangaPanda") {
							string readLinks = FileHelper.ReadFile(Constants.DownloadedLinksFile);
							foreach (LinkItem link in fetched.Chapters()) {
								if (!readLinks.Contains(link.Url())) {
									newCount++;
								}
							}
						} else {
							newCount = NumberParser.ParseInt(fetched.ChapterCount(), 0) - NumberParser.ParseInt(bookmark.Replies(), 0);
						}
						// Any change, even a drop in count, updates the site store, the listed
						// title and the bookmark. Only a rise is reported as new.
						if (newCount != 0) {
							if (newCount > 0) {
								updatedChapters.Add(fetched);
								newCounts.Add(newCount);
							}
							ConfigStore store = new ConfigStore("Downloads\\" + site.SiteName + ".t3mp", site.SiteName);
							store.SaveChapter(fetched);
							Chapter listed = null;
							lock (chapters) {
								listed = ChapterIndex.FindByTitle(chapters, fetched.Title());
								if (listed != null) {
									lock (listed) {
										listed.ChapterCount(fetched.ChapterCount());
									}
								}
							}
							bookmark.Replies(fetched.ChapterCount());
							Repository.SaveBookmark(bookmark);
							bookmarks = Repository.LoadBookmarks();
						}
						// When the setting is on, bookmarks whose status contains "readonline" are
						// removed.
						if (SiteSettings.IsRemoveReadOnlineBookmarks && fetched.Status().ToLower().Contains("readonline")) {
							//unsubscribe from read online only entries
							Repository.RemoveBookmark(fetched.Url());
							bookmarks = Repository.LoadBookmarks();
						}
					}
				}
				chapterList.Invalidate();
				busyState.BookmarkCheckRunning(false);
				this.BeginInvoke(new MethodInvoker(delegate () {
					statusStrip1.Items.Remove(statusLabel);
				}));
				// Errors collected during the check are shown once and then cleared. With
				// IsShowHidden the dialog opens on this thread with no owner; otherwise it opens
				// on the UI thread.
				string errors = ErrorLog.ReadErrorLog();
				if (errors != string.Empty && !SiteSettings.IsHideBookmarkCheckErrors) {
					MessageDialog errorDialog = new MessageDialog("Errors", errors, 500, 230);
					if (SiteSettings.IsShowHidden) {
						errorDialog.ShowDialog();
					} else {
						this.Invoke(new MethodInvoker(delegate () {
							errorDialog.ShowDialog(this);
						}));
					}
					//clear after showing
					ErrorLog.ClearErrorLog();
				}
				// Builds an HTML report with one block per updated title: title, site and new
				// count. The report dialog can queue downloads through QueueDownloads.
				string report = string.Empty;
				for (int r = 0; r < updatedChapters.Count; r++) {
					string siteName = string.Empty;
					SiteScraper3 site = AppHelpers.FindScraper(updatedChapters[r].Url());
					if (site != null) {
						siteName = site.SiteName;
					}
					report += string.Format("<h1>{0}</h1><br>{1} | {2}<br/>", updatedChapters[r].Title(), siteName, newCounts[r].ToString());
				}
				if (report != string.Empty) {
					NewChaptersForm reportDialog = new NewChaptersForm(report, updatedChapters, newCounts);
					reportDialog.TasksQueued = new NewChaptersForm.TasksQueuedHandler(QueueDownloads);
					if (SiteSettings.IsShowHidden) {
						reportDialog.ShowDialog();
						return;
					}
					this.Invoke(new MethodInvoker(delegate () {
						reportDialog.ShowDialog(this);
					}));
				}
			}
		}
		private void QueueDownloads(List<ScrapeJob> jobs)
		{
			foreach (ScrapeJob job in jobs) {
				QueueDownload(job);
			}
		}
		#region licence check
		private void clearTempFolderToolStripButton_Click(object sender, EventArgs e)
		{
			RegisterForm pingTest = new RegisterForm();
			pingTest.Registered = new RegisterForm.RegisteredHandler(UpdateLicenseStatus);
			pingTest.ShowDialog(this);
		}
		private void UpdateLicenseStatus(bool checkOnline)
		{
			// The title bar changes on the UI thread. An online check starts only for an unlocked,
			// non-time-limited license when asked for.
			if (!LicenseManager.IsUnlocked) {
				this.BeginInvoke(new MethodInvoker(ShowUnlicensedTitle));
				return;
			}
			this.BeginInvoke(new MethodInvoker(ShowLicensedTitle));
			if (checkOnline && !LicenseManager.IsTimeLimited) {
				StartLicenseCheck();
			}
		}
		private void StartLicenseCheck()
		{
			Thread worker = new Thread(new ThreadStart(CheckLicense));
			worker.IsBackground = true;
			worker.Start();
			// CheckLicense has BatchSize seconds to finish. If licenseTimer counts down to zero
			// first, LicenseCheckTimedOut closes the form.
			licenseCountdown = Constants.BatchSize;
			licenseChecked = false;
			licenseTimer.Start();
		}
		private void CheckLicense()
		{
			AppHelpers.LoadScrapers();
			try {
				string serial = LicenseManager.GetStoredKey();
				// The serial is URL-encoded into the query string.
				string response = HttpFetcher.DownloadPage(string.Format("https://licensing.example/cgi-bin/profileManagement/sub1.py?serialNo={0}", HttpUtility.UrlEncode(serial)), null, SiteSettings.Proxy, false, true);
				// An empty or "Sorry" response leaves the license unlocked, and "Expired" locks
				// it. Any other response is settled by the web service.
				if (response == string.Empty || response == "Sorry") {
					LicenseManager.IsUnlocked = true;
				} else if (response == "Expired") {
					LicenseManager.IsUnlocked = false;
				} else {
					LicenseManager.IsUnlocked = service.CheckLicense(serial);
				}
				licenseChecked = true;
				licenseTimer.Stop();
				try {
					if (!LicenseManager.IsUnlocked) {
						BlockBlacklisted();
					}
				} catch {
				}
			} catch (Exception ex) {
				// For exceptions with these two messages the timer keeps running, so the timeout
				// can still fire. Any other exception ends the check.
				if (ex.Message != "Object reference not set to an instance of an object" && !ex.Message.Contains("couldn't be resolved")) {
					//no internet connection available. keep checking
					licenseChecked = true;
					licenseTimer.Stop();
				}
			}
		}
		private void BlockBlacklisted()
		{
			// Starts a 10-second fallback countdown, aborts downloads, shows the message, then
			// closes through BeginInvoke.
			askOnClose = false;
			shutdownCountdown = 10; //count 10 sec
			shutdownTimer.Stop();
			shutdownTimer.Start();
			AbortDownloads();
			MessageBox.Show("Sorry, your serial key has been blacklisted. Please read the instructions again.", "Sign download");
			this.BeginInvoke(new MethodInvoker(CloseAfterBlacklist));
		}
		//after 10 seconds then shutdown form, if leftover processes are not yet terminated
		private void shutdownTimer_Tick(object sender, EventArgs e)
		{
			// Closes only when the count hits exactly zero. Later ticks go negative and never
			// close again.
			shutdownCountdown--;
			if (shutdownCountdown == 0) {
				this.BeginInvoke(new MethodInvoker(CloseAfterCountdown));
			}
		}
		//checks for time out of the licence check
		private void licenseTimer_Tick(object sender, EventArgs e)
		{
			// Closes only if the count reaches zero before CheckLicense has reported back.
			licenseCountdown--;
			if (licenseCountdown == 0 && licenseChecked == false) {
				this.BeginInvoke(new MethodInvoker(LicenseCheckTimedOut));
			}
		}
		#endregion
		#endregion
		private void DrawBookmarkItem(object sender, DrawItemEventArgs e)
		{
			// Owner-draw handler for a ListBox. Selected rows get a light blue fill, and bookmarks
			// and new entries are matched against the row text by site and title, as in
			// RetrieveVirtualItem.
			SolidBrush foreBrush = new SolidBrush(Color.FromArgb(41, 41, 41));
			Font font = e.Font;
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(162, 213, 232)), e.Bounds);
			} else {
				e.Graphics.FillRectangle(Brushes.White, e.Bounds);
			}
			bool isAll = siteComboBox.Items[siteComboBox.Items.Count - 1].ToString() == Constants.AllSitesEntry;
			foreach (PostSummary bookmark in bookmarks) {
				string site = AppHelpers.GetSiteName(bookmark.Url()); //get first the specific site
				if (site != string.Empty) {
					if (isAll == false) {
						if (site == currentSite.SiteName) {
							string text = chapterList.Items[e.Index].ToString();
							// The title is the row text before its last " | ".
							text = text.Substring(0, text.LastIndexOf(" | "));
							if (text == bookmark.Title()) {
								foreBrush = new SolidBrush(Color.YellowGreen);
								font = new Font(FontFamily.GenericSansSerif, font.Size, FontStyle.Bold);
							}
						}
					} else if (site == TextExtractor.MatchFirstGroup(chapterList.Items[e.Index].ToString(), " | ") && TextExtractor.MatchFirstGroup(chapterList.Items[e.Index].ToString(), " | ").Trim() == bookmark.Title()) {
						foreBrush = new SolidBrush(Color.YellowGreen);
						font = new Font(FontFamily.GenericSansSerif, font.Size, FontStyle.Bold);
					}
				}
			}
			if (SiteSettings.IsHighlightNewEntries) {
				foreach (SearchHit hit in searchHits) {
					string site = AppHelpers.GetSiteName(hit.Url()); //get first the specific site
					if (site != string.Empty) {
						if (isAll == false) {
							if (site == currentSite.SiteName) {
								string text = chapterList.Items[e.Index].ToString();
								text = text.Substring(0, text.LastIndexOf(" | "));
								if (text == hit.Title()) {
									font = new Font(FontFamily.GenericSansSerif, font.Size, FontStyle.Bold);
								}
							}
						} else if (site == TextExtractor.MatchFirstGroup(chapterList.Items[e.Index].ToString(), " | ") && TextExtractor.MatchFirstGroup(chapterList.Items[e.Index].ToString(), " | ").Trim() == hit.Title()) {
							font = new Font(FontFamily.GenericSansSerif, font.Size, FontStyle.Bold);
						}
					}
				}
			}
			e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), font, foreBrush, (float)e.Bounds.X, (float)e.Bounds.Y);
			e.DrawFocusRectangle();
		}

		//selects a random chapter
		private void randomPickButton_Click(object sender, EventArgs e)
		{
			// highlightCleared is set after the selection, because the selection change handler
			// resets it.
			int max = chapterList.Items.Count;
			if (max > 0) {
				randomIndex = AppHelpers.GetRandom(0, max);
				chapterList.Items[randomIndex].Selected = true;
				chapterList.Items[randomIndex].EnsureVisible();
				highlightCleared = false;
				chapterList.Focus();
			}
		}
		#region converters
		private void ArchiveZip_Click(object sender, EventArgs e)
		{
			ConvertSelected(OutputFormat.ZIP);
		}
		private void ArchiveCbz_Click(object sender, EventArgs e)
		{
			ConvertSelected(OutputFormat.CBZ);
		}
		private void ConvertPdf_Click(object sender, EventArgs e)
		{
			ConvertSelected(OutputFormat.PDF);
		}
		//cbz, zip and pdf actions
		private void ConvertSelected(OutputFormat format)
		{
			// Only stopped rows are converted, each on its own background thread that receives the
			// format and the row.
			lock (queueGrid) {
				for (int i = 0; i < queueGrid.SelectedRows.Count; i++) {
					if (queueGrid.SelectedRows[i].Cells["status"].Value.ToString() == Constants.StoppedStatus) {
						DataGridViewRow row = queueGrid.SelectedRows[i];
						Thread worker = new Thread(new ParameterizedThreadStart(ConvertRow));
						worker.IsBackground = true;
						worker.Start(new object[] { format, row });
					}
				}
			}
		}
		private void ConvertRow(object state)
		{
			object[] args = (object[])state;
			OutputFormat format = (OutputFormat)args[0];
			DataGridViewRow row = (DataGridViewRow)args[1];
			string previousValue = string.Empty;
			string folder = string.Empty;
			// The folder and the current message are read on the UI thread, and the message cell
			// shows the conversion step until the work ends.
			queueGrid.Invoke(new MethodInvoker(delegate () {
				lock (queueGrid) {
					folder = row.Cells["downloadURL"].Value.ToString();
					previousValue = row.Cells["destinationfolder"].Value.ToString();
					if (format == OutputFormat.ZIP) {
						row.Cells["destinationfolder"].Value = "Archive to zip";
					} else if (format == OutputFormat.CBZ) {
						row.Cells["destinationfolder"].Value = "Archive to cbz";
					} else if (format == OutputFormat.PDF) {
						row.Cells["destinationfolder"].Value = "Converting to pdf";
					}
				}
			}));
			//open the download folder
			DirectoryInfo directory = new DirectoryInfo(folder);
			// A missing folder shows a message and puts the old cell text back.
			if (!directory.Exists) {
				MessageBox.Show(folder + " not found");
				queueGrid.Invoke(new MethodInvoker(delegate () { row.Cells["destinationfolder"].Value = previousValue; }));
				return;
			}
			DirectoryInfo[] chapterFolders = directory.GetDirectories();
			// Every subfolder is packed into a file beside it and then deleted. A folder "Ch 1"
			// becomes "Ch 1.zip", "Ch 1.cbz" or "Ch 1.pdf".
			foreach (DirectoryInfo chapterFolder in chapterFolders) {
				if (format == OutputFormat.ZIP) {
					ZipHelper.ZipDirectory(chapterFolder.FullName, chapterFolder.FullName + ".zip");
				} else if (format == OutputFormat.CBZ) {
					ZipHelper.ZipDirectory(chapterFolder.FullName, chapterFolder.FullName + ".cbz");
				} else if (format == OutputFormat.PDF) {
					PdfUtil.CompileFolder(chapterFolder.FullName, chapterFolder.FullName + ".pdf");
				}
				FileHelper.DeleteDirectory(chapterFolder.FullName);
			}
			queueGrid.Invoke(new MethodInvoker(delegate () {
				lock (queueGrid) {
					row.Cells["destinationfolder"].Value = previousValue;
				}
			}));
		}
		#endregion
		//looks for the selected manga on the other sites
		private void copyThisMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				// The progress form is created before the checks. The worker starts before
				// ShowDialog blocks, and FindMirrors closes the dialog when it finishes.
				progressForm = new ProgressForm();
				if (chapterList.SelectedIndices.Count > 1) {
					MessageBox.Show(this, "Only one manga selection at a time", "Sign download");
					return;
				}
				if (chapterList.SelectedIndices.Count == 0) {
					MessageBox.Show(this, "Select a manga where you can check the site changes", "Sign download");
					return;
				}
				if (MessageBox.Show(this, "Do you want to check the links of the currently selected site?", "Sign download", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					exactMatch = true;
				} else {
					exactMatch = false;
				}
				Thread worker = new Thread(new ThreadStart(FindMirrors));
				worker.IsBackground = true;
				worker.Start();
				progressForm.ShowDialog(this);
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		private void FindMirrors()
		{
			List<Chapter> otherChapters = new List<Chapter>();
			string selectedTitle = string.Empty;
			string report = string.Empty;
			// Combo items and the selection belong to the UI thread, so they are read through
			// Invoke. Titles from every site except the selected one are gathered.
			this.Invoke(new MethodInvoker(delegate () {
				foreach (object item in siteComboBox.Items) {
					string siteName = item.ToString();
					if (siteName != siteComboBox.SelectedItem.ToString()) {
						ConfigStore store = new ConfigStore("Downloads\\" + siteName + ".t3mp", siteName);
						otherChapters.AddRange(store.LoadChapters());
					}
				}
				selectedTitle = chapters[chapterList.SelectedIndices[0]].Title();
			}));
			foreach (Chapter chapter in otherChapters) {
				bool isMatch = false;
				// An exact match compares titles ignoring case. Otherwise a title matches when
				// either one contains the other, so "Blue Sky" matches "Blue Sky Extra".
				if (exactMatch) {
					if (string.Compare(chapter.Title(), selectedTitle, true) == 0) {
						isMatch = true;
					}
				} else if (chapter.Title().ToLower().Contains(selectedTitle.ToLower()) || selectedTitle.ToLower().Contains(chapter.Title().ToLower())) {
					isMatch = true;
				}
				if (isMatch) {
					SiteScraper3 site = AppHelpers.FindScraper(chapter.Url());
					if (site != null) {
						// Each match has its details fetched and saved to its site's store, and is
						// added to the report with its first chapter link.
						Chapter details = site.FillDetails(chapter, false);
						if (details != null && details.Chapters().Count > 0) {
							ConfigStore store = new ConfigStore("Downloads\\" + site.SiteName + ".t3mp", site.SiteName);
							store.SaveChapter(details);
							report += string.Format("<h1>{0}</h1><br>{1} | {2}<br>Source : <a target=\"_blank\" href=\"{3}\">{3}</a><br>", details.Title(), details.ChapterCount(), site.SiteName, details.Chapters()[0].Title());
						}
					}
				}
			}
			try {
				progressForm.Invoke(new MethodInvoker(CloseProgressForm));
				this.Invoke(new MethodInvoker(delegate () {
					MessageDialog dialog = new MessageDialog("Site changes", report, 500, 230);
					dialog.ShowDialog(this);
				}));
			} catch {
			}
		}
		//backs up the downloads and starts the scheduled bookmark checks
		private void backupTimer_Tick(object sender, EventArgs e)
		{
			tickCount++;
			// Every 30 ticks, about 30 seconds, the downloads file is copied to .bak if it holds
			// any jobs.
			if (tickCount % 30 == 0) {
				lock (downloadStore) {
					List<ScrapeJob> savedDownloads = downloadStore.LoadJobs();
					if (savedDownloads.Count > 0) {
						//save it as a backup
						FileHelper.CopyFile(Constants.DownloadsFile, Constants.DownloadsFile + ".bak");
					}
				}
			}
			// A bookmark check starts every BookmarkCheckMinutes times 60 ticks. For 15 minutes
			// that is every 900 ticks.
			if (SiteSettings.IsAutoCheckBookmarks && tickCount % (SiteSettings.BookmarkCheckMinutes * 60) == 0) {
				StartBookmarkCheck();
			}
			// The count restarts at 32767. With a 900-tick interval, the last check before the
			// reset is at 32400 and the next at 900 after it, a gap of 1267 seconds.
			if (tickCount == 32767) {
				tickCount = 0;
			}
		}
		private void convertSupportMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, "Sign downloads will resynchronize all download favorites and re-include all new sites that is forcibly left behind. Are you sure to do it?", "Sign download", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) {
				lock (downloadStore) {
					// Restores the .bak file over the downloads file, aborts the running jobs and
					// loads the jobs again from the restored file.
					FileHelper.CopyFile(Constants.DownloadsFile + ".bak", Constants.DownloadsFile);
					downloadStore = new ConfigStore(Constants.DownloadsFile, Constants.DownloadsRoot);
				}
				lock (downloads) {
					//wipe away current downloads
					AbortDownloads();
				}
				LoadDownloads();
			}
		}
		private void checkForLinksMenuItem_Click(object sender, EventArgs e)
		{
			toolStripButton1_Click(null, null);
		}
		private void autoupdateSelectionsMenuItem_Click(object sender, EventArgs e)
		{
			grabSplitButton_ButtonClick(null, null);
		}
		private void rangeMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				StartCheckAllSites();
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		private void goToExtensionMenuItem_Click(object sender, EventArgs e)
		{
			downloadSplitButton_ButtonClick(null, null);
		}
		private void developersWebsiteMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				StartBookmarkCheck();
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		private void bookmarksMenuItem_Click(object sender, EventArgs e)
		{
			if (LicenseManager.IsUnlocked) {
				ProfileSyncForm syncForm = new ProfileSyncForm();
				syncForm.refreshCallback = new ProfileSyncForm.RefreshHandler(RefreshBookmarks);
				syncForm.ShowDialog(this);
				syncForm.Dispose();
				return;
			}
			LicenseManager.ConfirmOpenWebsite();
		}
		private void reportProblemMenuItem_Click(object sender, EventArgs e)
		{
			ShowMassTarget();
		}
		private void settingsMenuItem_Click(object sender, EventArgs e)
		{
			StartAllDownloadsAsync();
		}
		private void aboutMenuItem_Click(object sender, EventArgs e)
		{
			aboutToolStripButton_Click(null, null);
		}
		private void helpToolStripButton_Click(object sender, EventArgs e)
		{
			SettingsForm settings = new SettingsForm();
			settings.CompletedHandler = new SettingsForm.CompletedCallback(ResetAll);
			settings.ShowDialog(this);
		}
		//reloads every store and setting
		private void ResetAll()
		{
			// Reloads every store from disk, aborts and reloads the downloads, repaints, reloads
			// the settings, and finally rebuilds the site list, which selects the first site
			// again.
			lock (downloadStore) {
				downloadStore = new ConfigStore(Constants.DownloadsFile, Constants.DownloadsRoot);
			}
			lock (downloads) {
				//also stop the running downloads
				AbortDownloads();
			}
			LoadDownloads();
			lock (Repository) {
				Repository = new ConfigStore(Constants.BookmarksFile, Constants.BookmarksRoot);
			}
			lock (bookmarks) {
				bookmarks = Repository.LoadBookmarks(); //update the Bookmarks menu
			}
			chapterList.Invalidate();
			lock (AppDefaults.Config) {
				AppDefaults.Config = new ConfigStore(Constants.SettingsFile, Constants.SettingsRoot);
			}
			SiteSettings.ReloadSettings(); //auto reload the settings
			ReloadSites(false);
		}
		private void chapterList_SizeChanged(object sender, EventArgs e)
		{
			//sets the column width to the list width
			columnHeader1.Width = chapterList.Width;
		}
		private void fileViewerOpenClipboardMenuItem_Click(object sender, EventArgs e)
		{
			// With no viewer path, or a path to a missing file, the file-select dialog opens for
			// the folder instead.
			if (SiteSettings.ExternalViewerPath.Trim() == String.Empty) {
				ShowFileSelect();
				return;
			}
			FileInfo viewer = new FileInfo(SiteSettings.ExternalViewerPath);
			if (!viewer.Exists) {
				ShowFileSelect();
				return;
			}
			string folder = queueGrid.SelectedRows[0].Cells["downloadURL"].Value.ToString();
			AppHelpers.GetLocation(folder);
		}
		private void ShowFileSelect()
		{
			try {
				string folder = queueGrid.SelectedRows[0].Cells["downloadURL"].Value.ToString();
				FileSelectForm fileSelect = new FileSelectForm(folder);
				fileSelect.ShowDialog(this);
			} catch {
			}
		}
		//show update notification note
		private void ShowNotificationPane()
		{
			// Opens the lower panel and sets the splitter 93 px above the bottom, just over the 90
			// px minimum.
			splitContainer4.Panel2Collapsed = false;
			splitContainer4.SplitterDistance = splitContainer4.Height - 93;
			#region try to update the notification webbrowser
			WebBrowser browser = new WebBrowser();
			splitContainer4.Panel2.Controls.Add(browser);
			browser.Dock = DockStyle.Fill;
			browser.ScrollBarsEnabled = false;
			// Links that try to open a new window are sent to the default browser.
			browser.NewWindow += new CancelEventHandler(notificationBrowser_NewWindow);
			browser.Navigate("http://downloads.codeplex.com/");
			#endregion
		}
		//hide the notification pane
		private void HideNotificationPane()
		{
			splitContainer4.Panel2.Controls.Clear();
			splitContainer4.Panel2Collapsed = true;
		}
		private void notificationBrowser_NewWindow(object sender, CancelEventArgs e)
		{
			// Only absolute http or https links are passed to the shell.
			e.Cancel = true; //open links in the default browser instead
			WebBrowser browser = (WebBrowser)sender;
			HtmlElement element = browser.Document.ActiveElement;
			string link = element.GetAttribute("HREF");
			Uri uri;
			if (Uri.TryCreate(link, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)) {
				Process.Start(uri.AbsoluteUri);
			}
		}
		//open the notification pane when not licensed
		private void MainForm_Shown(object sender, EventArgs e)
		{
			// The notification pane appears while the license is locked. ShowLicensedTitle hides
			// it again.
			if (!LicenseManager.IsUnlocked) {
				ShowNotificationPane();
			}
		}
		private void preferencesButton_Click(object sender, EventArgs e)
		{
			SettingsForm2 settings = new SettingsForm2(StartTab.HIDE_ENTRY);
			settings.SettingsChanged = new SettingsForm2.SettingsChangedHandler(ReloadSites);
			settings.Opened = new SettingsForm2.FormOpenedHandler(UpdateLicenseStatus);
			settings.ShowDialog(this);
		}
		#endregion
		#region form methods
		//dispose variables on dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout and event wiring. The chapter list runs in virtual mode, so every row
		/// comes from chapterList_RetrieveVirtualItem. Several menu items are wired to handlers
		/// whose names differ from the item's own, for example targetFolderMenuItem to
		/// AddBookmarks_Click and copyUrlMenuItem to RefreshSite_Click, so read the Click
		/// assignment to find what an item does.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
			this.contextMenu = new ContextMenuStrip(this.components);
			this.directDownloadMenuItem = new ToolStripMenuItem();
			this.backgroundDownloadAllMenuItem = new ToolStripMenuItem();
			this.openDirectlyMenuItem = new ToolStripMenuItem();
			this.filterMenuItem = new ToolStripMenuItem();
			this.copyThisMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.targetFolderMenuItem = new ToolStripMenuItem();
			this.addDownloadsMenuItem = new ToolStripMenuItem();
			this.showInViewMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.copyUrlMenuItem = new ToolStripMenuItem();
			this.splitContainer1 = new SplitContainer();
			this.splitContainer2 = new SplitContainer();
			this.preferencesButton = new Button();
			this.randomPickButton = new Button();
			this.filterStatusLabel = new Label();
			this.resetFilterButton = new Button();
			this.filterButton = new Button();
			this.siteComboBox = new ComboBox();
			this.searchButton = new Button();
			this.keywordTextBox = new TextBox();
			this.chapterList = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.treeView1 = new TreeView();
			this.treeView2 = new TreeView();
			this.splitContainer4 = new SplitContainer();
			this.queueGrid = new DataGridView();
			this.downloadsMenu = new ContextMenuStrip(this.components);
			this.openInFolderMenuItem = new ToolStripMenuItem();
			this.fileViewerOpenClipboardMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.startMenuItem = new ToolStripMenuItem();
			this.clearMenuItem = new ToolStripMenuItem();
			this.removeMenuItem = new ToolStripMenuItem();
			this.purgeMenuItem = new ToolStripMenuItem();
			this.showInFolderMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this.selectAllMenuItem = new ToolStripMenuItem();
			this.unselectMenuItem = new ToolStripMenuItem();
			this.resetSchedulerMenuItem = new ToolStripMenuItem();
			this.loadInMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator7 = new ToolStripSeparator();
			this.convertSupportMenuItem = new ToolStripMenuItem();
			this.statusStrip1 = new StatusStrip();
			this.menuStrip1 = new MenuStrip();
			this.openAllQueuedMenuItem = new ToolStripMenuItem();
			this.autoupdateSelectionsMenuItem = new ToolStripMenuItem();
			this.rangeMenuItem = new ToolStripMenuItem();
			this.checkForLinksMenuItem = new ToolStripMenuItem();
			this.organizedMenuItem = new ToolStripMenuItem();
			this.goToExtensionMenuItem = new ToolStripMenuItem();
			this.developersWebsiteMenuItem = new ToolStripMenuItem();
			this.bookmarksMenuItem = new ToolStripMenuItem();
			this.usefulLinksMenuItem = new ToolStripMenuItem();
			this.reportProblemMenuItem = new ToolStripMenuItem();
			this.settingsMenuItem = new ToolStripMenuItem();
			this.aboutMenuItem = new ToolStripMenuItem();
			this.toolTip1 = new ToolTip(this.components);
			this.shutdownTimer = new System.Windows.Forms.Timer(this.components);
			this.notifyIcon = new NotifyIcon(this.components);
			this.licenseTimer = new System.Windows.Forms.Timer(this.components);
			this.backupTimer = new System.Windows.Forms.Timer(this.components);
			this.pictureBox1 = new PictureBox();
			this.toolStrip1 = new ToolStrip();
			this.grabSplitButton = new ToolStripSplitButton();
			this.sitemapMenuItem = new ToolStripMenuItem();
			this.finalizeMenuItem = new ToolStripMenuItem();
			this.downloadSplitButton = new ToolStripSplitButton();
			this.directMenuItem = new ToolStripMenuItem();
			this.internalDownloaderMenuItem = new ToolStripMenuItem();
			this.otherOptionsMenuItem = new ToolStripMenuItem();
			this.settingsSplitButton = new ToolStripSplitButton();
			this.settingsMenuItem1 = new ToolStripMenuItem();
			this.loadingScheduleMenuItem = new ToolStripMenuItem();
			this.toolStripButton1 = new ToolStripButton();
			this.helpToolStripButton = new ToolStripButton();
			this.clearTempFolderToolStripButton = new ToolStripButton();
			this.storeToolStripButton = new ToolStripButton();
			this.aboutToolStripButton = new ToolStripButton();
			this.creatorsWebsiteToolStripButton = new ToolStripButton();
			this.contextMenu.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			((ISupportInitialize)(this.queueGrid)).BeginInit();
			this.downloadsMenu.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			#region rightclick
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new ToolStripItem[] {
			this.directDownloadMenuItem,
			this.backgroundDownloadAllMenuItem,
			this.openDirectlyMenuItem,
			this.filterMenuItem,
			this.copyThisMenuItem,
			this.toolStripSeparator1,
			this.targetFolderMenuItem,
			this.addDownloadsMenuItem,
			this.showInViewMenuItem,
			this.toolStripSeparator2,
			this.copyUrlMenuItem});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new Size(153, 214);
			// 
			// directDownloadMenuItem
			// 
			this.directDownloadMenuItem.Image = ImageResources.GetBitmap08();
			this.directDownloadMenuItem.Name = "directToToolStripMenuItem";
			this.directDownloadMenuItem.Size = new Size(152, 22);
			this.directDownloadMenuItem.Text = "Direct download";
			this.directDownloadMenuItem.ToolTipText = "Open associated view window to download the selected chapter\'s images automatically. Direct downloading mode will be set.";
			this.directDownloadMenuItem.Click += new EventHandler(this.directDownloadMenuItem_Click);
			// 
			// backgroundDownloadAllMenuItem
			// 
			this.backgroundDownloadAllMenuItem.Image = ImageResources.GetBitmap32();
			this.backgroundDownloadAllMenuItem.Name = "backgroundDownloadAllToolStripMenuItem";
			this.backgroundDownloadAllMenuItem.Size = new Size(152, 22);
			this.backgroundDownloadAllMenuItem.Text = "Background download all";
			this.backgroundDownloadAllMenuItem.ToolTipText = "Downloads the selected chapter images in the background including including the selected chapters";
			this.backgroundDownloadAllMenuItem.Click += new EventHandler(this.backgroundDownloadAllMenuItem_Click);
			// 
			// openDirectlyMenuItem
			// 
			this.openDirectlyMenuItem.Image = ImageResources.GetBitmap54();
			this.openDirectlyMenuItem.Name = "openDirectlyToolStripMenuItem";
			this.openDirectlyMenuItem.Size = new Size(152, 22);
			this.openDirectlyMenuItem.Text = "Open manually";
			this.openDirectlyMenuItem.ToolTipText = "Open the selected chapters directly in the site without using the internal downloade" +
				"r.";
			this.openDirectlyMenuItem.Click += new EventHandler(this.openDirectlyMenuItem_Click);
			// 
			// filterMenuItem
			// 
			this.filterMenuItem.Image = ImageResources.GetBitmap61();
			this.filterMenuItem.Name = "filterToolStripMenuItem";
			this.filterMenuItem.Size = new Size(152, 22);
			this.filterMenuItem.Text = "Site filter";
			this.filterMenuItem.ToolTipText = "Manipulates the search filter to restrict the successive searches based on the sel" +
				"ected rows";
			this.filterMenuItem.Click += new EventHandler(this.filterMenuItem_Click);
			// 
			// copyThisMenuItem
			// 
			this.copyThisMenuItem.Image = ImageResources.GetBitmap14();
			this.copyThisMenuItem.Name = "copyThisToolStripMenuItem";
			this.copyThisMenuItem.Size = new Size(152, 22);
			this.copyThisMenuItem.Text = "Copy list";
			this.copyThisMenuItem.ToolTipText = "Creates a copy of the selected chapter as a mirror";
			this.copyThisMenuItem.Click += new EventHandler(this.copyThisMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(149, 6);
			// 
			// targetFolderMenuItem
			// 
			this.targetFolderMenuItem.Image = ImageResources.GetBitmap12();
			this.targetFolderMenuItem.Name = "targetfolderToolStripMenuItem";
			this.targetFolderMenuItem.Size = new Size(152, 22);
			this.targetFolderMenuItem.Text = "Source folder";
			this.targetFolderMenuItem.ToolTipText = "Automatically opens a folder dialog to set which manga folder will be assigned for" +
				" download";
			this.targetFolderMenuItem.Click += new EventHandler(this.AddBookmarks_Click);
			// 
			// addDownloadsMenuItem
			// 
			this.addDownloadsMenuItem.Image = ImageResources.GetBitmap66();
			this.addDownloadsMenuItem.Name = "addDownloadsToolStripMenuItem";
			this.addDownloadsMenuItem.Size = new Size(152, 22);
			this.addDownloadsMenuItem.Text = "Unbookmark";
			this.addDownloadsMenuItem.ToolTipText = "Unbookmark selected manga (Ctrl + U)";
			this.addDownloadsMenuItem.Click += new EventHandler(this.RemoveBookmarks_Click);
			// 
			// showInViewMenuItem
			// 
			this.showInViewMenuItem.Image = ImageResources.GetBitmap57();
			this.showInViewMenuItem.Name = "showInViewToolStripMenuItem";
			this.showInViewMenuItem.Size = new Size(152, 22);
			this.showInViewMenuItem.Text = "Show sitemap";
			this.showInViewMenuItem.ToolTipText = "Displays the selected chapter\'s site source code in a specialized dialog";
			this.showInViewMenuItem.Click += new EventHandler(this.RenameChapter_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(149, 6);
			// 
			// copyUrlMenuItem
			// 
			this.copyUrlMenuItem.Image = ImageResources.GetBitmap16();
			this.copyUrlMenuItem.Name = "copyToClipboardToolStripMenuItem";
			this.copyUrlMenuItem.Size = new Size(152, 22);
			this.copyUrlMenuItem.Text = "Copy url";
			this.copyUrlMenuItem.ToolTipText = "Copies the selected chapter\'s url to your system clipboard";
			this.copyUrlMenuItem.Click += new EventHandler(this.RefreshSite_Click);
			#endregion
			#region Set up controls
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = BorderStyle.FixedSingle;
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 67);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			this.splitContainer1.Panel1.Controls.Add(this.treeView2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer4);
			this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
			this.splitContainer1.Panel2.Controls.Add(this.menuStrip1);
			this.splitContainer1.Size = new Size(921, 445);
			this.splitContainer1.SplitterDistance = 186;
			this.splitContainer1.TabIndex = 6;
			// 
			// splitContainer2
			// 
			this.splitContainer2.BackColor = SystemColors.ButtonHighlight;
			this.splitContainer2.BorderStyle = BorderStyle.FixedSingle;
			this.splitContainer2.Dock = DockStyle.Fill;
			this.splitContainer2.FixedPanel = FixedPanel.Panel1;
			this.splitContainer2.Location = new Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.preferencesButton);
			this.splitContainer2.Panel1.Controls.Add(this.randomPickButton);
			this.splitContainer2.Panel1.Controls.Add(this.filterStatusLabel);
			this.splitContainer2.Panel1.Controls.Add(this.resetFilterButton);
			this.splitContainer2.Panel1.Controls.Add(this.filterButton);
			this.splitContainer2.Panel1.Controls.Add(this.siteComboBox);
			this.splitContainer2.Panel1.Controls.Add(this.searchButton);
			this.splitContainer2.Panel1.Controls.Add(this.keywordTextBox);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.chapterList);
			this.splitContainer2.Size = new Size(186, 445);
			this.splitContainer2.SplitterDistance = 80;
			this.splitContainer2.TabIndex = 2;
			// 
			// preferencesButton
			//
			this.preferencesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.preferencesButton.Image = ImageResources.GetBitmap51();
			this.preferencesButton.Location = new Point(155, 3);
			this.preferencesButton.Name = "button6";
			this.preferencesButton.Size = new Size(25, 23);
			this.preferencesButton.TabIndex = 19;
			this.toolTip1.SetToolTip(this.preferencesButton, "Set preferences");
			this.preferencesButton.UseVisualStyleBackColor = true;
			this.preferencesButton.Click += new EventHandler(this.preferencesButton_Click);
			// 
			// randomPickButton
			//
			this.randomPickButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.randomPickButton.Image = ImageResources.GetBitmap50();
			this.randomPickButton.Location = new Point(155, 29);
			this.randomPickButton.Name = "button4";
			this.randomPickButton.Size = new Size(25, 23);
			this.randomPickButton.TabIndex = 18;
			this.toolTip1.SetToolTip(this.randomPickButton, "Start refreshing all manga in the list");
			this.randomPickButton.UseVisualStyleBackColor = true;
			this.randomPickButton.Click += new EventHandler(this.randomPickButton_Click);
			// 
			// filterStatusLabel
			//
			this.filterStatusLabel.AutoSize = true;
			this.filterStatusLabel.BackColor = SystemColors.Info;
			this.filterStatusLabel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.filterStatusLabel.ForeColor = Color.RoyalBlue;
			this.filterStatusLabel.Location = new Point(2, 56);
			this.filterStatusLabel.Name = "label6";
			this.filterStatusLabel.Size = new Size(103, 17);
			this.filterStatusLabel.TabIndex = 17;
			this.filterStatusLabel.Text = "Searching thru list";
			// 
			// resetFilterButton
			//
			this.resetFilterButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.resetFilterButton.Image = ImageResources.GetBitmap59();
			this.resetFilterButton.Location = new Point(155, 53);
			this.resetFilterButton.Name = "button5";
			this.resetFilterButton.Size = new Size(25, 23);
			this.resetFilterButton.TabIndex = 16;
			this.toolTip1.SetToolTip(this.resetFilterButton, "Reset search filter");
			this.resetFilterButton.UseVisualStyleBackColor = true;
			this.resetFilterButton.Click += new EventHandler(this.resetFilterButton_Click);
			// 
			// filterButton
			//
			this.filterButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.filterButton.Image = ImageResources.GetBitmap44();
			this.filterButton.Location = new Point(127, 53);
			this.filterButton.Name = "button3";
			this.filterButton.Size = new Size(25, 23);
			this.filterButton.TabIndex = 16;
			this.toolTip1.SetToolTip(this.filterButton, "Configure search filter");
			this.filterButton.UseVisualStyleBackColor = true;
			this.filterButton.Click += new EventHandler(this.filterButton_Click);
			// 
			// siteComboBox
			//
			this.siteComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.siteComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.siteComboBox.FormattingEnabled = true;
			this.siteComboBox.Location = new Point(5, 3);
			this.siteComboBox.Name = "cboxsearch";
			this.siteComboBox.Size = new Size(147, 21);
			this.siteComboBox.TabIndex = 15;
			this.toolTip1.SetToolTip(this.siteComboBox, "Select the current site that this application will monitor");
			this.siteComboBox.SelectedIndexChanged += new EventHandler(this.siteComboBox_SelectedIndexChanged);
			// 
			// searchButton
			//
			this.searchButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.searchButton.Image = ImageResources.GetBitmap58();
			this.searchButton.Location = new Point(127, 29);
			this.searchButton.Name = "button2";
			this.searchButton.Size = new Size(25, 23);
			this.searchButton.TabIndex = 14;
			this.toolTip1.SetToolTip(this.searchButton, "Start refreshing the internal manga list");
			this.searchButton.UseVisualStyleBackColor = true;
			this.searchButton.Click += new EventHandler(this.searchButton_Click);
			// 
			// keywordTextBox
			//
			this.keywordTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.keywordTextBox.Location = new Point(5, 31);
			this.keywordTextBox.Name = "keyword";
			this.keywordTextBox.Size = new Size(118, 20);
			this.keywordTextBox.TabIndex = 13;
			this.keywordTextBox.Text = "Type keyword here";
			this.keywordTextBox.Click += new EventHandler(this.keywordTextBox_Click);
			this.keywordTextBox.KeyDown += new KeyEventHandler(this.keywordTextBox_KeyDown);
			// 
			// chapterList
			//
			this.chapterList.BackColor = Color.White;
			this.chapterList.BorderStyle = BorderStyle.None;
			this.chapterList.Columns.AddRange(new ColumnHeader[] {
			this.columnHeader1});
			this.chapterList.ContextMenuStrip = this.contextMenu;
			this.chapterList.Dock = DockStyle.Fill;
			this.chapterList.FullRowSelect = true;
			this.chapterList.HeaderStyle = ColumnHeaderStyle.None;
			this.chapterList.Location = new Point(0, 0);
			this.chapterList.Name = "bookmarkslist";
			this.chapterList.ShowItemToolTips = true;
			this.chapterList.Size = new Size(184, 359);
			this.chapterList.TabIndex = 0;
			this.chapterList.UseCompatibleStateImageBehavior = false;
			this.chapterList.View = View.Details;
			this.chapterList.VirtualMode = true;
			this.chapterList.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.chapterList_RetrieveVirtualItem);
			this.chapterList.SelectedIndexChanged += new EventHandler(this.chapterList_SelectedIndexChanged);
			this.chapterList.SizeChanged += new EventHandler(this.chapterList_SizeChanged);
			this.chapterList.KeyDown += new KeyEventHandler(this.chapterList_KeyDown);
			this.chapterList.MouseDoubleClick += new MouseEventHandler(this.chapterList_MouseDoubleClick);
			this.chapterList.MouseUp += new MouseEventHandler(this.chapterList_MouseUp);
			// 
			// columnHeader1
			//
			this.columnHeader1.Width = 300;
			// 
			// treeView1
			//
			this.treeView1.Dock = DockStyle.Fill;
			this.treeView1.Location = new Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new Size(186, 445);
			this.treeView1.TabIndex = 1;
			// 
			// treeView2
			//
			this.treeView2.BackColor = Color.White;
			this.treeView2.Dock = DockStyle.Fill;
			this.treeView2.Location = new Point(0, 0);
			this.treeView2.Name = "treeView2";
			this.treeView2.Size = new Size(186, 445);
			this.treeView2.TabIndex = 0;
			//
			// splitContainer4
			//
			this.splitContainer4.BackColor = Color.White;
			this.splitContainer4.Dock = DockStyle.Fill;
			this.splitContainer4.FixedPanel = FixedPanel.Panel2;
			this.splitContainer4.IsSplitterFixed = true;
			this.splitContainer4.Location = new Point(0, 0);
			this.splitContainer4.Name = "splitContainer4";
			this.splitContainer4.Orientation = Orientation.Horizontal;
			// 
			// splitContainer4.Panel1
			//
			this.splitContainer4.Panel1.Controls.Add(this.queueGrid);
			this.splitContainer4.Panel2Collapsed = true;
			this.splitContainer4.Panel2MinSize = 90;
			this.splitContainer4.Size = new Size(729, 443);
			this.splitContainer4.SplitterDistance = 342;
			this.splitContainer4.TabIndex = 9;
			//
			// queueGrid
			//
			this.queueGrid.AllowUserToAddRows = false;
			this.queueGrid.AllowUserToDeleteRows = false;
			this.queueGrid.AllowUserToResizeRows = false;
			this.queueGrid.BackgroundColor = Color.White;
			this.queueGrid.BorderStyle = BorderStyle.None;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Control;
			dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
			this.queueGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.queueGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.queueGrid.ContextMenuStrip = this.downloadsMenu;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.queueGrid.DefaultCellStyle = dataGridViewCellStyle2;
			this.queueGrid.Dock = DockStyle.Fill;
			this.queueGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
			this.queueGrid.GridColor = SystemColors.ControlLight;
			this.queueGrid.Location = new Point(0, 0);
			this.queueGrid.Name = "downloadstable";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.queueGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.queueGrid.RowHeadersVisible = false;
			this.queueGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.queueGrid.Size = new Size(729, 443);
			this.queueGrid.TabIndex = 4;
			this.queueGrid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.queueGrid_CellMouseDoubleClick);
			this.queueGrid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.queueGrid_CellMouseDown);
			this.queueGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.queueGrid_ColumnWidthChanged);
			this.queueGrid.KeyUp += new KeyEventHandler(this.queueGrid_KeyUp);
			this.queueGrid.MouseDown += new MouseEventHandler(this.queueGrid_MouseDown);
			// 
			// downloadsMenu
			// 
			this.downloadsMenu.Items.AddRange(new ToolStripItem[] {
			this.openInFolderMenuItem,
			this.fileViewerOpenClipboardMenuItem,
			this.toolStripSeparator5,
			this.startMenuItem,
			this.clearMenuItem,
			this.removeMenuItem,
			this.purgeMenuItem,
			this.showInFolderMenuItem,
			this.toolStripSeparator6,
			this.selectAllMenuItem,
			this.unselectMenuItem,
			this.resetSchedulerMenuItem,
			this.loadInMenuItem,
			this.toolStripSeparator7,
			this.convertSupportMenuItem});
			this.downloadsMenu.Name = "downloadsMenu";
			this.downloadsMenu.Size = new Size(215, 286);
			// 
			// openInFolderMenuItem
			// 
			this.openInFolderMenuItem.Image = ImageResources.GetBitmap45();
			this.openInFolderMenuItem.Name = "fileViewerOpenFileToolStripMenuItem";
			this.openInFolderMenuItem.Size = new Size(214, 22);
			this.openInFolderMenuItem.Text = "Open in folder";
			this.openInFolderMenuItem.Click += new EventHandler(this.openInFolderMenuItem_Click);
			// 
			// fileViewerOpenClipboardMenuItem
			// 
			this.fileViewerOpenClipboardMenuItem.Image = ImageResources.GetBitmap55();
			this.fileViewerOpenClipboardMenuItem.Name = "fileViewerOpenClipboardToolStripMenuItem";
			this.fileViewerOpenClipboardMenuItem.Size = new Size(214, 22);
			this.fileViewerOpenClipboardMenuItem.Text = "Open clipboard in fileviewer";
			this.fileViewerOpenClipboardMenuItem.Click += new EventHandler(this.fileViewerOpenClipboardMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new Size(211, 6);
			// 
			// startMenuItem
			// 
			this.startMenuItem.Image = ImageResources.GetBitmap63();
			this.startMenuItem.Name = "startToolStripMenuItem";
			this.startMenuItem.Size = new Size(214, 22);
			this.startMenuItem.Text = "Start";
			this.startMenuItem.Click += new EventHandler(this.startMenuItem_Click);
			// 
			// clearMenuItem
			// 
			this.clearMenuItem.Image = ImageResources.GetBitmap07();
			this.clearMenuItem.Name = "clearToolStripMenuItem";
			this.clearMenuItem.Size = new Size(214, 22);
			this.clearMenuItem.Text = "Clear";
			this.clearMenuItem.Click += new EventHandler(this.clearMenuItem_Click);
			// 
			// removeMenuItem
			// 
			this.removeMenuItem.Image = ImageResources.GetBitmap56();
			this.removeMenuItem.Name = "removeToolStripMenuItem";
			this.removeMenuItem.Size = new Size(214, 22);
			this.removeMenuItem.Text = "Remove";
			this.removeMenuItem.ToolTipText = "Remove downloads in the list";
			this.removeMenuItem.Click += new EventHandler(this.removeMenuItem_Click);
			// 
			// purgeMenuItem
			// 
			this.purgeMenuItem.Image = ImageResources.GetBitmap04();
			this.purgeMenuItem.Name = "purgeToolStripMenuItem";
			this.purgeMenuItem.Size = new Size(214, 22);
			this.purgeMenuItem.Text = "Clear all done downloads";
			this.purgeMenuItem.Click += new EventHandler(this.purgeMenuItem_Click);
			// 
			// showInFolderMenuItem
			// 
			this.showInFolderMenuItem.Enabled = false;
			this.showInFolderMenuItem.Name = "showInFolderToolStripMenuItem";
			this.showInFolderMenuItem.Size = new Size(214, 22);
			this.showInFolderMenuItem.Text = "Show in folder";
			this.showInFolderMenuItem.Click += new EventHandler(this.showInFolderMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new Size(211, 6);
			// 
			// selectAllMenuItem
			// 
			this.selectAllMenuItem.Image = ImageResources.GetBitmap02();
			this.selectAllMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllMenuItem.Size = new Size(214, 22);
			this.selectAllMenuItem.Text = "Select all";
			this.selectAllMenuItem.Click += new EventHandler(this.selectAllMenuItem_Click);
			// 
			// unselectMenuItem
			// 
			this.unselectMenuItem.Image = ImageResources.GetBitmap56();
			this.unselectMenuItem.Name = "unselectToolStripMenuItem";
			this.unselectMenuItem.Size = new Size(214, 22);
			this.unselectMenuItem.Text = "Update remaining";
			this.unselectMenuItem.Click += new EventHandler(this.unselectMenuItem_Click);
			// 
			// resetSchedulerMenuItem
			// 
			this.resetSchedulerMenuItem.Image = ImageResources.GetBitmap21();
			this.resetSchedulerMenuItem.Name = "resetSchedulerToolStripMenuItem";
			this.resetSchedulerMenuItem.Size = new Size(214, 22);
			this.resetSchedulerMenuItem.Text = "Resync schedule";
			this.resetSchedulerMenuItem.Click += new EventHandler(this.resetSchedulerMenuItem_Click);
			// 
			// loadInMenuItem
			// 
			this.loadInMenuItem.Image = ImageResources.GetBitmap20();
			this.loadInMenuItem.Name = "loadInToolStripMenuItem";
			this.loadInMenuItem.Size = new Size(214, 22);
			this.loadInMenuItem.Text = "Reload uncompleted";
			this.loadInMenuItem.Click += new EventHandler(this.loadInMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new Size(211, 6);
			// 
			// convertSupportMenuItem
			// 
			this.convertSupportMenuItem.Image = ImageResources.GetBitmap64();
			this.convertSupportMenuItem.Name = "convertSupportToolStripMenuItem";
			this.convertSupportMenuItem.Size = new Size(214, 22);
			this.convertSupportMenuItem.Text = "Cancel all files on conversion";
			this.convertSupportMenuItem.ToolTipText = "You can only use this command while the first chapter is still converting to the o" +
				"ption pdf/zip.";
			this.convertSupportMenuItem.Click += new EventHandler(this.convertSupportMenuItem_Click);
			// 
			// statusStrip1
			//
			this.statusStrip1.AutoSize = false;
			this.statusStrip1.BackColor = SystemColors.ButtonFace;
			this.statusStrip1.Location = new Point(0, 377);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(699, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 7;
			this.statusStrip1.Text = "statusStrip1";
			this.statusStrip1.Visible = false;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
			this.openAllQueuedMenuItem,
			this.checkForLinksMenuItem,
			this.organizedMenuItem,
			this.usefulLinksMenuItem,
			this.aboutMenuItem});
			this.menuStrip1.Location = new Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new Size(699, 24);
			this.menuStrip1.TabIndex = 8;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// openAllQueuedMenuItem
			// 
			this.openAllQueuedMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.autoupdateSelectionsMenuItem,
			this.rangeMenuItem});
			this.openAllQueuedMenuItem.Name = "openAllQueuedDownloadsToolStripMenuItem";
			this.openAllQueuedMenuItem.Size = new Size(74, 20);
			this.openAllQueuedMenuItem.Text = "Range";
			// 
			// autoupdateSelectionsMenuItem
			// 
			this.autoupdateSelectionsMenuItem.Name = "autoupdateAllSelectionsToolStripMenuItem";
			this.autoupdateSelectionsMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.L)));
			this.autoupdateSelectionsMenuItem.Size = new Size(217, 22);
			this.autoupdateSelectionsMenuItem.Text = "Autoupdate selections";
			this.autoupdateSelectionsMenuItem.Click += new EventHandler(this.autoupdateSelectionsMenuItem_Click);
			// 
			// rangeMenuItem
			// 
			this.rangeMenuItem.Name = "rangeFromTo1ToXToolStripMenuItem";
			this.rangeMenuItem.ShortcutKeys = ((Keys)(((Keys.Control | Keys.Shift) | Keys.L)));
			this.rangeMenuItem.Size = new Size(217, 22);
			this.rangeMenuItem.Text = "Initialize value";
			this.rangeMenuItem.Click += new EventHandler(this.rangeMenuItem_Click);
			// 
			// checkForLinksMenuItem
			// 
			this.checkForLinksMenuItem.Name = "checkForLinksToolStripMenuItem";
			this.checkForLinksMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.O)));
			this.checkForLinksMenuItem.Size = new Size(61, 20);
			this.checkForLinksMenuItem.Text = "Backups";
			this.checkForLinksMenuItem.Click += new EventHandler(this.checkForLinksMenuItem_Click);
			// 
			// organizedMenuItem
			// 
			this.organizedMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.goToExtensionMenuItem,
			this.developersWebsiteMenuItem,
			this.bookmarksMenuItem});
			this.organizedMenuItem.Name = "organizedToolStripMenuItem";
			this.organizedMenuItem.Size = new Size(78, 20);
			this.organizedMenuItem.Text = "Account";
			// 
			// goToExtensionMenuItem
			// 
			this.goToExtensionMenuItem.Name = "goToExtensionDevelopersWebsiteToolStripMenuItem";
			this.goToExtensionMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.K)));
			this.goToExtensionMenuItem.Size = new Size(224, 22);
			this.goToExtensionMenuItem.Text = "Current publisher site";
			this.goToExtensionMenuItem.Click += new EventHandler(this.goToExtensionMenuItem_Click);
			// 
			// developersWebsiteMenuItem
			// 
			this.developersWebsiteMenuItem.Name = "developersWebsiteToolStripMenuItem";
			this.developersWebsiteMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.C)));
			this.developersWebsiteMenuItem.Size = new Size(224, 22);
			this.developersWebsiteMenuItem.Text = "Ad-free reading";
			this.developersWebsiteMenuItem.Click += new EventHandler(this.developersWebsiteMenuItem_Click);
			// 
			// bookmarksMenuItem
			// 
			this.bookmarksMenuItem.Name = "bookmarsukToolStripMenuItem";
			this.bookmarksMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.T)));
			this.bookmarksMenuItem.Size = new Size(224, 22);
			this.bookmarksMenuItem.Text = "Custom favorites mode";
			this.bookmarksMenuItem.Click += new EventHandler(this.bookmarksMenuItem_Click);
			// 
			// usefulLinksMenuItem
			// 
			this.usefulLinksMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.reportProblemMenuItem,
			this.settingsMenuItem});
			this.usefulLinksMenuItem.Name = "usefulLinksToolStripMenuItem";
			this.usefulLinksMenuItem.Size = new Size(54, 20);
			this.usefulLinksMenuItem.Text = "Chs.";
			// 
			// reportProblemMenuItem
			// 
			this.reportProblemMenuItem.Name = "reportProblemToDeveloperToolStripMenuItem";
			this.reportProblemMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.E)));
			this.reportProblemMenuItem.Size = new Size(199, 22);
			this.reportProblemMenuItem.Text = "Settings";
			this.reportProblemMenuItem.Click += new EventHandler(this.reportProblemMenuItem_Click);
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.S)));
			this.settingsMenuItem.Size = new Size(199, 22);
			this.settingsMenuItem.Text = "Resync schedule";
			this.settingsMenuItem.Click += new EventHandler(this.settingsMenuItem_Click);
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.H)));
			this.aboutMenuItem.Size = new Size(44, 20);
			this.aboutMenuItem.Text = "Help";
			this.aboutMenuItem.Click += new EventHandler(this.aboutMenuItem_Click);
			// 
			// toolTip1
			//
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// shutdownTimer
			//
			this.shutdownTimer.Interval = 1000;
			this.shutdownTimer.Tick += new EventHandler(this.shutdownTimer_Tick);
			// 
			// notifyIcon
			//
			this.notifyIcon.Icon = ((Icon)(resources.GetObject("NotifyIcon.Icon")));
			this.notifyIcon.MouseClick += new MouseEventHandler(this.notifyIcon_MouseClick);
			// 
			// licenseTimer
			//
			this.licenseTimer.Interval = 1000;
			this.licenseTimer.Tick += new EventHandler(this.licenseTimer_Tick);
			// 
			// backupTimer
			//
			this.backupTimer.Interval = 1000;
			this.backupTimer.Tick += new EventHandler(this.backupTimer_Tick);
			// 
			// pictureBox1
			//
			this.pictureBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.pictureBox1.BackgroundImage = ImageResources.GetBitmap24();
			this.pictureBox1.Image = ImageResources.GetBitmap27();
			this.pictureBox1.Location = new Point(809, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(112, 67);
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// toolStrip1
			//
			this.toolStrip1.BackColor = Color.WhiteSmoke;
			this.toolStrip1.BackgroundImage = ImageResources.GetBitmap24();
			this.toolStrip1.BackgroundImageLayout = ImageLayout.Stretch;
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new Size(60, 60);
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.grabSplitButton,
			this.downloadSplitButton,
			this.settingsSplitButton,
			this.toolStripButton1,
			this.helpToolStripButton,
			this.clearTempFolderToolStripButton,
			this.storeToolStripButton,
			this.aboutToolStripButton});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(921, 67);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// grabSplitButton
			//
			this.grabSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.grabSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
			this.sitemapMenuItem,
			this.finalizeMenuItem});
			this.grabSplitButton.Image = ImageResources.GetBitmap60();
			this.grabSplitButton.ImageTransparentColor = Color.Magenta;
			this.grabSplitButton.Name = "toolStripDropDownButton1";
			this.grabSplitButton.Size = new Size(76, 64);
			this.grabSplitButton.ButtonClick += new EventHandler(this.grabSplitButton_ButtonClick);
			// 
			// sitemapMenuItem
			//
			this.sitemapMenuItem.Image = ImageResources.GetBitmap61();
			this.sitemapMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			this.sitemapMenuItem.Name = "eraseAllToolStripMenuItem";
			this.sitemapMenuItem.Size = new Size(185, 22);
			this.sitemapMenuItem.Text = "Autoupdate selections";
			this.sitemapMenuItem.ToolTipText = "Refreshes the chapter list of the selected site";
			this.sitemapMenuItem.Click += new EventHandler(this.sitemapMenuItem_Click);
			// 
			// finalizeMenuItem
			//
			this.finalizeMenuItem.Image = ImageResources.GetBitmap62();
			this.finalizeMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			this.finalizeMenuItem.Name = "Finalize";
			this.finalizeMenuItem.Size = new Size(185, 22);
			this.finalizeMenuItem.Text = "Manual conversion";
			this.finalizeMenuItem.ToolTipText = "Checks all sites for their latest chapters";
			this.finalizeMenuItem.Click += new EventHandler(this.finalizeMenuItem_Click);
			// 
			// downloadSplitButton
			//
			this.downloadSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.downloadSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
			this.directMenuItem,
			this.internalDownloaderMenuItem,
			this.otherOptionsMenuItem});
			this.downloadSplitButton.Image = ImageResources.GetBitmap11();
			this.downloadSplitButton.ImageTransparentColor = Color.Magenta;
			this.downloadSplitButton.Name = "toolStripDropDownButton2";
			this.downloadSplitButton.Size = new Size(76, 64);
			this.downloadSplitButton.Text = "Download only";
			this.downloadSplitButton.ButtonClick += new EventHandler(this.downloadSplitButton_ButtonClick);
			// 
			// directMenuItem
			//
			this.directMenuItem.Image = ImageResources.GetBitmap12();
			this.directMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			this.directMenuItem.Name = "directToolStripMenuItem";
			this.directMenuItem.Size = new Size(183, 22);
			this.directMenuItem.Text = "Download only";
			this.directMenuItem.ToolTipText = "Opens the item browser";
			this.directMenuItem.Click += new EventHandler(this.directMenuItem_Click);
			// 
			// internalDownloaderMenuItem
			//
			this.internalDownloaderMenuItem.Image = ImageResources.GetBitmap01();
			this.internalDownloaderMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			this.internalDownloaderMenuItem.Name = "internalDownloaderToolStripMenuItem";
			this.internalDownloaderMenuItem.Size = new Size(183, 22);
			this.internalDownloaderMenuItem.Text = "Ad-free reading";
			this.internalDownloaderMenuItem.ToolTipText = "Checks the bookmarks for new chapters";
			this.internalDownloaderMenuItem.Click += new EventHandler(this.internalDownloaderMenuItem_Click);
			// 
			// otherOptionsMenuItem
			//
			this.otherOptionsMenuItem.Image = ImageResources.GetBitmap64();
			this.otherOptionsMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			this.otherOptionsMenuItem.Name = "otherOptionsToolStripMenuItem";
			this.otherOptionsMenuItem.Size = new Size(183, 22);
			this.otherOptionsMenuItem.Text = "Misc";
			this.otherOptionsMenuItem.ToolTipText = "Synchronizes the favorites";
			this.otherOptionsMenuItem.Click += new EventHandler(this.otherOptionsMenuItem_Click);
			// 
			// settingsSplitButton
			//
			this.settingsSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.settingsSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
			this.settingsMenuItem1,
			this.loadingScheduleMenuItem});
			this.settingsSplitButton.Image = ImageResources.GetBitmap09();
			this.settingsSplitButton.ImageTransparentColor = Color.Magenta;
			this.settingsSplitButton.Name = "toolStripDropDownButton3";
			this.settingsSplitButton.Size = new Size(76, 64);
			this.settingsSplitButton.Text = "Settings";
			this.settingsSplitButton.ButtonClick += new EventHandler(this.settingsSplitButton_ButtonClick);
			// 
			// settingsMenuItem1
			//
			this.settingsMenuItem1.Image = ImageResources.GetBitmap14();
			this.settingsMenuItem1.ImageScaling = ToolStripItemImageScaling.None;
			this.settingsMenuItem1.Name = "settingsToolStripMenuItem1";
			this.settingsMenuItem1.Size = new Size(159, 22);
			this.settingsMenuItem1.Text = "Settings";
			this.settingsMenuItem1.ToolTipText = "Sets the order of the downloads";
			this.settingsMenuItem1.Click += new EventHandler(this.settingsMenuItem1_Click);
			// 
			// loadingScheduleMenuItem
			//
			this.loadingScheduleMenuItem.Image = ImageResources.GetBitmap21();
			this.loadingScheduleMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			this.loadingScheduleMenuItem.Name = "loadingScheduleToolStripMenuItem";
			this.loadingScheduleMenuItem.Size = new Size(159, 22);
			this.loadingScheduleMenuItem.Text = "Resync schedule";
			this.loadingScheduleMenuItem.ToolTipText = "Starts all queued downloads";
			this.loadingScheduleMenuItem.Click += new EventHandler(this.loadingScheduleMenuItem_Click);
			// 
			// toolStripButton1
			//
			this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = ImageResources.GetBitmap29();
			this.toolStripButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new Size(64, 64);
			this.toolStripButton1.Text = "Manhwa";
			this.toolStripButton1.ToolTipText = "Use this Options in case you want to fix the manga chapter lists or need the sourc" +
				"e codes. You will also know if there are new sites available to be scanned";
			this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
			// 
			// helpToolStripButton
			//
			this.helpToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.helpToolStripButton.Image = ImageResources.GetBitmap23();
			this.helpToolStripButton.ImageTransparentColor = Color.Magenta;
			this.helpToolStripButton.Name = "helpToolStripButton";
			this.helpToolStripButton.Size = new Size(64, 64);
			this.helpToolStripButton.Text = "Manhwa";
			this.helpToolStripButton.ToolTipText = "Use this menu button in case you want to fix the manga chapter lists or need the s" +
				"ource codes. You will also know if there are new sites available to be scanned";
			this.helpToolStripButton.Click += new EventHandler(this.helpToolStripButton_Click);
			// 
			// clearTempFolderToolStripButton
			//
			this.clearTempFolderToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.clearTempFolderToolStripButton.Image = ImageResources.GetBitmap15();
			this.clearTempFolderToolStripButton.ImageTransparentColor = Color.Magenta;
			this.clearTempFolderToolStripButton.Name = "clearTempFolderToolStripButton";
			this.clearTempFolderToolStripButton.Size = new Size(64, 64);
			this.clearTempFolderToolStripButton.Text = "Twitter";
			this.clearTempFolderToolStripButton.ToolTipText = "Twitter";
			this.clearTempFolderToolStripButton.Click += new EventHandler(this.clearTempFolderToolStripButton_Click);
			// 
			// storeToolStripButton
			//
			this.storeToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.storeToolStripButton.Image = ImageResources.GetBitmap17();
			this.storeToolStripButton.ImageTransparentColor = Color.Magenta;
			this.storeToolStripButton.Name = "storeToolStripButton";
			this.storeToolStripButton.Size = new Size(64, 64);
			this.storeToolStripButton.Text = "Community";
			this.storeToolStripButton.Click += new EventHandler(this.storeToolStripButton_Click);
			// 
			// aboutToolStripButton
			//
			this.aboutToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.aboutToolStripButton.Image = ImageResources.GetBitmap37();
			this.aboutToolStripButton.ImageTransparentColor = Color.Magenta;
			this.aboutToolStripButton.Name = "aboutToolStripButton";
			this.aboutToolStripButton.Size = new Size(64, 64);
			this.aboutToolStripButton.Text = "Help";
			this.aboutToolStripButton.ToolTipText = "Like us on facebook";
			this.aboutToolStripButton.Click += new EventHandler(this.aboutToolStripButton_Click);
			// 
			// creatorsWebsiteToolStripButton
			//
			this.creatorsWebsiteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.creatorsWebsiteToolStripButton.Image = ImageResources.GetBitmap31();
			this.creatorsWebsiteToolStripButton.ImageTransparentColor = Color.Magenta;
			this.creatorsWebsiteToolStripButton.Name = "creatorsWebsiteToolStripButton1";
			this.creatorsWebsiteToolStripButton.Size = new Size(64, 64);
			this.creatorsWebsiteToolStripButton.Text = "Setting Up";
			this.creatorsWebsiteToolStripButton.Visible = false;
			this.creatorsWebsiteToolStripButton.Click += new EventHandler(this.creatorsWebsiteToolStripButton_Click);
			// 
			// MainForm
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(921, 512);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "watcher";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Manga Gate Keeper V3";
			this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
			this.Shown += new EventHandler(this.MainForm_Shown);
			this.Resize += new EventHandler(this.MainForm_Resize);
			this.contextMenu.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.ResumeLayout(false);
			((ISupportInitialize)(this.queueGrid)).EndInit();
			this.downloadsMenu.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			#endregion
		}
		private void ShowConnectionFailed()
		{
			MessageBox.Show(this, "Failed connecting to the website.");
		}
		/// <summary>
		/// Comparison used to sort the combined all-sites list by title.
		/// </summary>
		private static int CompareByTitle(Chapter first, Chapter second)
		{
			return first.Title().CompareTo(second.Title());
		}
		//shows the window again when it is in the tray
		private void RestoreFromTray()
		{
			// Acts only while the window sits in the tray.
			if (notifyIcon.Visible) {
				Show();
				this.WindowState = FormWindowState.Normal;
				notifyIcon.Visible = false;
			}
		}

		#region main menu
		private void ShowCountdown()
		{
			// Brings this window to the front, then shows the shutdown countdown. Its callbacks
			// turn the close prompt on or off.
			CountdownForm countdown = new CountdownForm();
			countdown.proceedCallback = new CountdownForm.ProceedCallback(EnableCloseConfirm);
			countdown.fallbackCallback = new CountdownForm.FallbackCallback(DisableCloseConfirm);
			WindowHelper.FocusProcessByTitle(this.Text);
			countdown.ShowDialog(this);
		}

		private void StartDownloads()
		{
			// Starts queued jobs up to the configured number running at once.
			BoardBuilder.StartQueue(downloads, SiteSettings.MaxRunningDownloads);
		}
		private void StartQueuedDownloads()
		{
			BoardBuilder.StopQueue(downloads);
		}
		private void CloseForm()
		{
			Close();
		}
		private void ShowUnlicensedTitle()
		{
			this.Text = string.Format("{0} - Service {1}", Constants.ProgramVersion, "Not activated");
		}
		private void ShowLicensedTitle()
		{
			this.Text = string.Format("{0} - Service {1}", Constants.ProgramVersion, "Activated");
			// A time-limited license shows its remaining days. Otherwise the text before
			// "_Enterprise" in the serial is read as a date. Days left is the whole-day difference
			// minus one, shown only from 0 to 29. A serial that is not a date shows nothing.
			if (LicenseManager.IsTimeLimited) {
				this.Text += string.Format(" | Time left {0} days", LicenseManager.RemainingDays);
			} else {
				try {
					string serial = LicenseManager.GetStoredKey();
					string[] parts = serial.Split(new string[] { "_Enterprise" }, StringSplitOptions.None);
					string expiry = parts[0];
					DateTime expiryDate = Convert.ToDateTime(expiry, System.Globalization.CultureInfo.InvariantCulture);
					TimeSpan diff = expiryDate.Subtract(DateTime.Now);
					int days = diff.Days - 1;
					if (days < 30 && days >= 0) {
						this.Text += string.Format(" | Time left {0} days", (diff.Days - 1).ToString());
					}
				} catch {
				}
			}
			// The notification pane closes once the license shows as activated.
			if (!splitContainer4.Panel2Collapsed) {
				HideNotificationPane();
			}
		}
		#endregion
		#endregion
		private void CloseAfterBlacklist()
		{
			Close();
		}
		private void CloseAfterCountdown()
		{
			Close();
		}
		#region timers
		//the licence check did not finish in time
		private void LicenseCheckTimedOut()
		{
			// Same steps as BlockBlacklisted, but it closes directly because it already runs on
			// the UI thread.
			askOnClose = false;
			shutdownCountdown = 10; //count 10 sec
			shutdownTimer.Start();
			AbortDownloads();
			MessageBox.Show("Sorry, your serial key has been blacklisted.", "Sign download");
			Close();
		}
		private void CloseProgressForm()
		{
			progressForm.Close();
		}
		#endregion
	}
}
