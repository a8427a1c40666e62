/*
 * Drives the program's MainForm and its dialogs end to end, each test in a fresh temporary
 * directory that is made the current directory so the program's stores are created there.
 * OnUiThread runs a test body on its own STA thread next to a WinForms timer. The timer logs every
 * newly shown modal form in dialogs and answers it through answer or a default, so the tests can
 * assert how many dialogs appeared and in what order. Helpers find controls by name, read private
 * fields and call private methods by reflection, seed a site's list store, and serve
 * ReadComicOnline pages from a LocalSite reached through SiteSettings.Proxy. Dispose stops the
 * server, restores the old directory, reloads the settings and deletes the directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JalreLio_Manga_Downloader;
using Xunit;

// Mono can crash when several tests start at once and load assemblies together, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The main window and its dialogs, run on their own UI thread in a temporary current directory.
// A timer answers every modal window that opens: `answer` may handle it, else ConfirmDialog gets Yes and any other gets No.
[Collection("Program state")]
public class MainWindowTests : IDisposable
{
	/// <summary>
	/// Saved because the current directory belongs to the whole process, and Dispose must put it
	/// back for later tests.
	/// </summary>
	readonly string oldDir = Environment.CurrentDirectory;
	readonly string dir = Path.Combine(Path.GetTempPath(), "mainwindow_" + Guid.NewGuid().ToString("N"));
	readonly List<Form> dialogs = new List<Form>();
	LocalSite server;
	/// <summary>
	/// By default every form is declined, so the timer's Yes or No answer applies.
	/// </summary>
	Func<Form, bool> answer = f => false;

	public MainWindowTests()
	{
		Directory.CreateDirectory(dir);
		// Relative paths that the program's stores use now resolve inside this test's directory.
		Environment.CurrentDirectory = dir;
	}

	public void Dispose()
	{
		if (server != null) server.Dispose();
		Environment.CurrentDirectory = oldDir;
		SiteSettings.ReloadSettings(); // back to the settings a new start reads (no proxy, options unset)
		// A failure to delete the directory is ignored.
		try { Directory.Delete(dir, true); } catch { }
	}

	void OnUiThread(Action body)
	{
		Exception error = null;
		// The timer belongs to this thread's message loop, so it only ticks while the body pumps
		// messages, for example in DoEvents, WaitFor or a modal dialog's own loop.
		Thread thread = new Thread(() => {
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate {
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
					// Only visible modal forms created on this thread are handled, and each one
					// once, because it is added to dialogs before it is answered.
					if (!f.Modal || !f.Visible || f.InvokeRequired || dialogs.Contains(f)) continue;
					dialogs.Add(f);
					// Setting DialogResult on a modal form closes it. ConfirmDialog, such as the
					// one shown on closing, gets Yes, and any other form gets No.
					if (!answer(f)) f.DialogResult = f is ConfirmDialog ? DialogResult.Yes : DialogResult.No;
				}
			};
			timer.Start();
			// The exception is kept and rethrown on the test thread below, because a failed assert
			// on this thread would otherwise not reach xUnit.
			try { body(); } catch (Exception e) { error = e; } finally { timer.Dispose(); }
		});
		thread.IsBackground = true;
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		// As a background thread, a hung window cannot keep the test process alive after this
		// 60-second limit.
		Assert.True(thread.Join(60000), "the window or a dialog hung");
		if (error != null) throw new Exception("on the UI thread", error);
	}

	static T Find<T>(Control form, string name) where T : Control
	{
		// The search covers all nested controls, and indexing [0] throws if no control has that
		// name.
		return (T)form.Controls.Find(name, true)[0];
	}

	static IEnumerable<Control> Descendants(Control parent)
	{
		// Pre-order: each control comes before its own children, down to any depth.
		return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
	}

	static T Field<T>(object owner, string name)
	{
		// Looks only at non-public instance fields of the object's runtime type, and a missing
		// name makes GetValue fail on null.
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
	}

	static void WaitFor(Func<bool> done)
	{
		// DoEvents keeps the UI thread's messages and the dialog timer running while the condition
		// is polled every 20 ms, for up to 30 seconds.
		DateTime end = DateTime.Now.AddSeconds(30);
		while (!done()) {
			Assert.True(DateTime.Now < end, "timed out");
			Application.DoEvents();
			Thread.Sleep(20);
		}
	}

	static SiteScraper3 FirstSite()
	{
		// The first scraper that GetScrapers lists, which MainForm also shows first, as the first
		// test checks.
		return AppHelpers.GetScrapers()[0];
	}

	static SiteScraper3 Comics()
	{
		// The first scraper that is a ChapterSource, the site that ServeComics imitates.
		return AppHelpers.GetScrapers().Find(s => s is ChapterSource);
	}

	// Twelve entries (titles "Title i", urls root + i) in a site's list store, so MainForm does not offer a list update.
	static void SeedList(SiteScraper3 site, string root, params string[] extraTitles)
	{
		ConfigStore store = new ConfigStore("Downloads\\" + site.SiteName + ".t3mp", site.SiteName);
		// For example, one extra title "Needle Story" gives 13 titles, and it sits at index 12
		// with the address root + "12".
		List<string> titles = Enumerable.Range(0, 12).Select(i => "Title " + i).Concat(extraTitles).ToList();
		for (int i = 0; i < titles.Count; i++) {
			Chapter chapter = new Chapter();
			chapter.Url(root + i);
			chapter.Title(titles[i]);
			// The count of 3 shows in the list as the "(3)" after a title.
			chapter.ChapterCount("3");
			store.SaveChapter(chapter);
		}
	}

	MainForm Open()
	{
		MainForm form = new MainForm();
		// Show is not modal, and DoEvents lets the form's load and shown handlers run before the
		// test goes on.
		form.Show();
		Application.DoEvents();
		return form;
	}

	void Close(MainForm form)
	{
		// Closing asks for a ConfirmDialog, which the timer answers Yes, so the form must be
		// disposed afterwards.
		form.Close();
		Application.DoEvents();
		Assert.True(form.IsDisposed);
	}

	[Fact]
	public void WindowStartsShowsTheSitesAndClosesAfterAsking()
	{
		OnUiThread(() => {
			MainForm form = Open();
			ComboBox sites = Find<ComboBox>(form, "cboxsearch");
			Assert.True(form.Visible);
			Assert.Equal(AppHelpers.GetScrapers().Count, sites.Items.Count);
			Assert.Equal(FirstSite().SiteName, sites.Text);
			Assert.Equal(Constants.ProgramVersion + " - Service Not activated", form.Text);
			Assert.False(Find<SplitContainer>(form, "splitContainer4").Panel2Collapsed); // Shown opened the unlicensed pane
			Assert.Single(dialogs); // the empty list offers an update; No keeps it offline
			Close(form);
			// dialogs[0] is the update offer for the empty list, so the second dialog must be the
			// closing confirmation.
			Assert.IsType<ConfirmDialog>(dialogs[1]);
		});
	}

	[Fact]
	public void StoredSiteListShowsAndSearchFindsAnEntry()
	{
		SeedList(FirstSite(), FirstSite().BaseUrl + "manga/", "Needle Story");
		OnUiThread(() => {
			MainForm form = Open();
			ListView list = Find<ListView>(form, "bookmarkslist");
			// The twelve seeded entries plus "Needle Story".
			Assert.Equal(13, list.VirtualListSize);
			Assert.Empty(dialogs);
			Find<TextBox>(form, "keyword").Text = "needle";
			Find<Button>(form, "button2").PerformClick();
			// A lower-case keyword still selects "Needle Story" at index 12.
			Assert.Equal(new[] { 12 }, list.SelectedIndices.Cast<int>());
			Assert.Equal("Needle Story (3)", list.Items[12].Text);
			Find<TextBox>(form, "keyword").Text = "no such manga";
			Find<Button>(form, "button2").PerformClick();
			Assert.Single(dialogs); // "No results found"
			Close(form);
		});
	}

	[Fact]
	public void NameFilterInAnyGenreModeKeepsItsMatchesAndASearchForAFilteredOutEntryFindsNone()
	{
		SeedList(FirstSite(), FirstSite().BaseUrl + "manga/", "Needle Story");
		ListFilter filter = new ListFilter();
		filter.Mode(MatchMode.ContainsAny);
		filter.Title("Title 1");
		OnUiThread(() => {
			MainForm form = Open();
			ListView list = Find<ListView>(form, "bookmarkslist");
			Find<TextBox>(form, "keyword").Text = "needle";
			Find<Button>(form, "button2").PerformClick();
			// the filter window is behind the licence; its callback is called here as the window calls it
			typeof(MainForm).GetMethod("ApplyFilter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { filter });
			Assert.Equal(3, list.VirtualListSize); // Title 1, Title 10, Title 11
			// The keyword is still "needle", but "Needle Story" has been filtered out of the list.
			Find<Button>(form, "button2").PerformClick();
			Assert.Single(dialogs); // "No results found"
			Close(form);
		});
	}

	[Fact]
	public void RenameChangesTheListTheStoreAndTheBookmark()
	{
		SeedList(FirstSite(), FirstSite().BaseUrl + "manga/", "Old Name");
		string url = FirstSite().BaseUrl + "manga/12";
		PostSummary bookmark = new PostSummary();
		bookmark.Url(url);
		bookmark.Title("Old Name");
		MainForm.Repository.SaveBookmark(bookmark);
		answer = f => {
			if (!(f is FrmInput)) return false;
			// The padding around the new name has to be trimmed away, as the asserts on the list
			// and the stores show.
			f.Controls.OfType<TextBox>().Single().Text = "  New Name ";
			f.Controls.OfType<Button>().Single().PerformClick();
			return true;
		};
		OnUiThread(() => {
			MainForm form = Open();
			ListView list = Find<ListView>(form, "bookmarkslist");
			list.SelectedIndices.Clear();
			list.SelectedIndices.Add(12);
			// Whatever its name, this item opens the FrmInput rename box, as the next assert
			// shows.
			list.ContextMenuStrip.Items["showInViewToolStripMenuItem"].PerformClick();
			Assert.IsType<FrmInput>(Assert.Single(dialogs));
			Assert.Equal("New Name (3)", list.Items[12].Text);
			Close(form);
		});
		ConfigStore store = new ConfigStore("Downloads\\" + FirstSite().SiteName + ".t3mp", FirstSite().SiteName);
		// The store is read again after the window closes, so the new name must have been written
		// to disk.
		Assert.Equal("New Name", store.LoadChapters().Single(c => c.Url() == url).Title());
		Assert.Equal("New Name", MainForm.Repository.LoadBookmarks().Single().Title());
	}

	[Fact]
	public void UnlicensedUserIsRefusedTheFilterAndTheBookmark()
	{
		// Precondition: the program starts locked, which this test's refusals depend on.
		Assert.False(LicenseManager.IsUnlocked);
		SeedList(FirstSite(), FirstSite().BaseUrl + "manga/");
		OnUiThread(() => {
			MainForm form = Open();
			Find<Button>(form, "button3").PerformClick();
			ListView list = Find<ListView>(form, "bookmarkslist");
			list.SelectedIndices.Add(0);
			list.ContextMenuStrip.Items["targetfolderToolStripMenuItem"].PerformClick();
			// each job only asks whether to open the purchase page (answered No)
			Assert.Equal(2, dialogs.Count);
			// Both refusals carry the same resource title.
			Assert.All(dialogs, f => Assert.Equal(StringResolver.GetString(-128688938), f.Text));
			Close(form);
		});
		// The refusal leaves the bookmark store empty.
		Assert.Empty(MainForm.Repository.LoadBookmarks());
	}

	[Fact]
	public void RegisteringAWrongKeyLeavesTheProgramLocked()
	{
		answer = f => {
			if (!(f is RegisterForm)) return false;
			TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
			boxes[0].Text = "Some Name";
			// A date one year ahead followed by a key part that does not match.
			boxes[1].Text = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd") + "_xWRONGKEY";
			f.Controls.OfType<Button>().Single().PerformClick();
			return true;
		};
		OnUiThread(() => {
			MainForm form = Open();
			// Set to true so that the false read below shows that the register dialog checked the
			// key again.
			LicenseManager.IsUnlocked = true; // must be re-evaluated by the register dialog
			try {
				Field<ToolStrip>(form, "toolStrip1").Items["clearTempFolderToolStripButton"].PerformClick();
				Application.DoEvents();
				Assert.False(LicenseManager.IsUnlocked);
				Assert.Equal(Constants.ProgramVersion + " - Service Not activated", form.Text);
			} finally {
				// The shared flag goes back to locked even if an assert fails.
				LicenseManager.IsUnlocked = false;
			}
			Close(form);
		});
		// dialogs[0] is the update offer for the empty list, so the register dialog comes second.
		Assert.IsType<RegisterForm>(dialogs[1]);
		// The wrong key is still stored, although the licence is not valid.
		Assert.EndsWith("_xWRONGKEY", LicenseManager.GetStoredKey());
		Assert.False(LicenseManager.IsLicenseValid);
	}

	[Fact]
	public void BackupToHwrAndRestoreBringTheBookmarksBack()
	{
		string hwr = Path.Combine(dir, "saved.hwr");
		ConfigStore bookmarks = new ConfigStore(Constants.BookmarksFile, Constants.BookmarksRoot);
		PostSummary bookmark = new PostSummary();
		bookmark.Url("http://example.invalid/manga/1");
		bookmark.Title("Kept");
		// The bookmark is saved through the store directly, before any window opens.
		bookmarks.SaveBookmark(bookmark);
		int reloaded = 0;
		answer = f => {
			if (f.GetType().Name != "DialogForm") return false; // Mono's file dialog, opened at the chosen file
			Button accept = Descendants(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open");
			// BeginInvoke delays the click until after the timer tick, when the file dialog's own
			// loop is running.
			f.BeginInvoke((MethodInvoker)accept.PerformClick);
			return true;
		};
		OnUiThread(() => {
			SettingsForm backup = new SettingsForm();
			foreach (string box in new[] { "chkMangaInfo", "chkMangaChapters", "chkFoundChapters", "chkConfiguration" }) {
				Find<CheckBox>(backup, box).Checked = false;
			}
			// The preset file name makes the file dialog open at the .hwr file, so the answer only
			// has to press Save.
			Field<FileDialog>(backup, "saveFileDialog1").FileName = hwr;
			backup.Show();
			Find<Button>(backup, "cmdCache").PerformClick();
			// The settings form disposes itself once the backup is done.
			Assert.True(backup.IsDisposed);
			Assert.True(File.Exists(hwr));
			// Removed so that only the restore can bring the bookmark back.
			bookmarks.RemoveBookmark(bookmark.Url());

			SettingsForm restore = new SettingsForm();
			// The completion callback must run exactly once, as the count asserted after the
			// thread shows.
			restore.CompletedHandler = () => reloaded++;
			Field<FileDialog>(restore, "openFileDialog1").FileName = hwr;
			restore.Show();
			Find<Button>(restore, "cmdLoad").PerformClick();
			Assert.True(restore.IsDisposed);
		});
		Assert.Equal(1, reloaded);
		Assert.Equal("Kept", bookmarks.LoadBookmarks().Single().Title());
	}

	/// <summary>
	/// The site's own address, which SiteSettings.Proxy routes to LocalSite, so the scraper's URLs
	/// stay as on the real site.
	/// </summary>
	const string ComicsRoot = "http://readcomiconline.li/Comic/T-";

	// ReadComicOnline's pages in the site's own shape: a list of `count` comics, and for comic i its page (name
	// "Comic i", one chapter) and the chapter's two pages with their images. The site is reached through the proxy.
	void ServeComics(int count)
	{
		Dictionary<string, string> pages = new Dictionary<string, string>();
		// One table cell per comic, linking "/Comic/T-i" with the text "Title i".
		pages["/ComicList"] = string.Concat(Enumerable.Range(0, count).Select(i => "<td>\n<a href=\"/Comic/T-" + i + "\" title=\"x\">Title " + i + "</a>\n</td>"));
		// Only comics 0 and 1 get pages, whatever the count is.
		for (int i = 0; i < 2; i++) {
			pages["/Comic/T-" + i] = "<title>Comic " + i + " Comic - Read Comic</title><span>Info</span>\n</li>\n<li>\n<a href=\"/Comic/T-" + i + "/Page-0\">Read</a>";
			// The chapter page names a page count of 2, and each of the two ".html" pages points
			// at one image under /i/.
			pages["/Comic/T-" + i + "/Page-0"] = "<select id=\"selectPage\">2</select>";
			pages["/Comic/T-" + i + "/Page-0.html"] = "<img id=\"img\" src=\"/i/1.png\">";
			pages["/Comic/T-" + i + "/Page-1.html"] = "<img id=\"img\" src=\"/i/2.png\">";
		}
		server = new LocalSite(pages);
		// The proxy sends every request, whatever its host, to LocalSite, which answers by path
		// and query.
		SiteSettings.Proxy = new System.Net.WebProxy(server.Root);
	}

	MainForm OpenComics()
	{
		MainForm form = Open();
		// DoEvents lets the site switch run and load that site's list before the test goes on.
		Find<ComboBox>(form, "cboxsearch").SelectedItem = Comics().SiteName;
		Application.DoEvents();
		return form;
	}

	[Fact]
	public void UpdateItemFetchesTheSiteListFromTheSite()
	{
		ServeComics(11);
		OnUiThread(() => {
			MainForm form = OpenComics();
			ListView list = Find<ListView>(form, "bookmarkslist");
			Assert.Equal(2, dialogs.Count); // both empty lists offered an update; answered No
			ToolStripSplitButton update = (ToolStripSplitButton)Field<ToolStrip>(form, "toolStrip1").Items["toolStripDropDownButton1"];
			StatusStrip status = Find<StatusStrip>(form, "statusStrip1");
			// The label's text matches the one a running update of this site shows, so MainForm
			// refuses to start another update.
			ToolStripStatusLabel running = new ToolStripStatusLabel("Checking for [ " + Comics().SiteName + " ] latest chapters");
			status.Items.Add(running); // as a running update of this site shows it
			update.PerformButtonClick();
			Assert.Equal(3, dialogs.Count); // "locked until the ongoing searches have finished"
			status.Items.Remove(running);
			update.PerformButtonClick();
			// The list is fetched in the background, so the test waits until all 11 comics from
			// the list page are shown.
			WaitFor(() => list.VirtualListSize == 11);
			Assert.Equal(4, dialogs.Count); // "list successful"
			// The empty brackets hold the count, which the list page does not give.
			Assert.Equal("Title 10 ()", list.Items[10].Text);
			Close(form);
		});
		// The entry keeps the site's full address, built from the href "/Comic/T-10".
		Assert.Equal(ComicsRoot + "10", new ConfigStore("Downloads\\" + Comics().SiteName + ".t3mp", Comics().SiteName).LoadChapters()[10].Url());
	}

	[Fact]
	public void DetailsWindowShowsTheMangaFromItsSiteAndCloseOpensTheNext()
	{
		SeedList(Comics(), ComicsRoot);
		ServeComics(0);
		List<string> shown = new List<string>();
		answer = f => {
			// Returning true leaves the progress window alone instead of closing it with a default
			// answer.
			if (f is ProgressForm) return true; // the details window closes it once the page is read
			if (!(f is ExportSplitForm)) return false;
			shown.Add(Field<Label>(f, "nameValueLabel").Text + "|" + Field<Label>(f, "authorValueLabel").Text + "|" +
				string.Join(",", Field<ListView>(f, "chaptersListView").Items.Cast<ListViewItem>().Select(i => i.Text)));
			if (shown.Count == 1) {
				// BeginInvoke makes the click land after the tick returns, and that click opens
				// the next entry's details.
				f.BeginInvoke((MethodInvoker)Field<Button>(f, "closeButton").PerformClick); // a click, as from the mouse
			} else {
				// The second details window is cancelled, which ends the sequence.
				f.DialogResult = DialogResult.Cancel;
			}
			return true;
		};
		OnUiThread(() => {
			MainForm form = OpenComics();
			// This item opens the details window for the first entry, and closing it with its
			// button opens the next one, as shown records.
			Find<ListView>(form, "bookmarkslist").ContextMenuStrip.Items["directToToolStripMenuItem"].PerformClick();
			WaitFor(() => shown.Count == 2);
			Assert.True(form.Enabled);
			Close(form);
		});
		// The name comes from the list title, and the author label shows "Comic i", taken from the
		// comic page's title tag.
		Assert.Equal(new[] { "Title 0|Comic 0|Title 0", "Title 1|Comic 1|Title 1" }, shown);
	}

	[Fact]
	public void ReadOnlineShowsTheChaptersPages()
	{
		SeedList(Comics(), ComicsRoot);
		ServeComics(0);
		// Only the progress window is left alone, and every other form gets its default answer.
		answer = f => f is ProgressForm;
		OnUiThread(() => {
			MainForm form = OpenComics();
			// The reader option is set on the UI thread after the window has opened.
			SiteSettings.IsUseBuiltInReader = true; // the reader option
			Find<ListView>(form, "bookmarkslist").ContextMenuStrip.Items["filterToolStripMenuItem"].PerformClick();
			FrmReadOnline reader = null;
			// The lambda stores the reader window it finds, so the loop ends with reader set.
			WaitFor(() => (reader = Application.OpenForms.OfType<FrmReadOnline>().FirstOrDefault()) != null);
			ToolStripComboBox chapters = Field<ToolStripComboBox>(reader, "cbbChapters");
			chapters.SelectedIndex = 1; // the chapter, after "--"
			// Going back to "--" while the pages are on their way: the window stays empty.
			DateTime end = DateTime.Now.AddSeconds(30);
			// This wait sleeps without pumping messages, so the page loads finish while the UI
			// thread cannot show them yet.
			while (!server.Requested.Contains("/i/2.png")) { Assert.True(DateTime.Now < end); Thread.Sleep(20); }
			Thread.Sleep(500);
			chapters.SelectedIndex = 0;
			// About a second of pumping lets any late page results arrive, and the page count of
			// "0" shows they were dropped.
			for (int i = 0; i < 50; i++) { Application.DoEvents(); Thread.Sleep(20); }
			Assert.Equal("0", Field<ToolStripLabel>(reader, "lbTotalPages").Text);
			chapters.SelectedIndex = 1;
			// Both picture boxes must hold LocalSite's 4-pixel-wide PNG.
			WaitFor(() => Field<Panel>(reader, "pnlMain").Controls.OfType<PictureBox>().Count(p => p.Image != null && p.Image.Width == 4) == 2);
			Assert.Equal("2", Field<ToolStripLabel>(reader, "lbTotalPages").Text);
			// Pages that fit leave nothing to scroll: going to page 2 keeps both in place.
			WaitFor(() => Field<ToolStripLabel>(reader, "lblStatus").Text == string.Empty);
			typeof(FrmReadOnline).GetMethod("GoToPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reader, new object[] { 2 });
			// With nothing to scroll, going to page 2 leaves the scroll bar at 0.
			Assert.Equal(0, Field<VScrollBar>(reader, "vScrollBar").Value);
			reader.Dispose();
			Close(form);
		});
		Assert.Contains("/i/2.png", server.Requested);
	}

	[Fact]
	public void ReaderInOnePageModeScrollsToThePageEndAndPrefetchStepsPastAChapterWithoutPages()
	{
		ServeComics(0);
		Chapter manga = new Chapter();
		// Comic 9 has no pages on the server, so reaching "Issue 1" means stepping over it.
		manga.Chapters(new[] { "0", "9", "1" }.Select(i => { LinkItem c = new LinkItem(); c.Url(ComicsRoot + i + "/Page-0"); c.Title("Issue " + i); return c; }).ToList());
		OnUiThread(() => {
			FrmReadOnline reader = new FrmReadOnline(Comics(), manga);
			reader.Show();
			Field<ToolStripComboBox>(reader, "cbbViewState").SelectedIndex = 1; // one page
			// The private zoom field is set directly, since this test does not use the window's
			// zoom controls.
			typeof(FrmReadOnline).GetField("zoom", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(reader, 500.0); // pages of 2000 px
			Field<ToolStripComboBox>(reader, "cbbChapters").SelectedIndex = 1;
			// The wait ends only once "Issue 1", two chapters on, has its image locations, which
			// means the prefetch went past "Issue 9".
			WaitFor(() => Field<ToolStripLabel>(reader, "lblStatus").Text == string.Empty && manga.Chapters()[2].get_imagelocation() != null);
			VScrollBar bar = Field<VScrollBar>(reader, "vScrollBar");
			// For example, with a 500-pixel-high panel the largest scroll value is 2000 - 500 + 10
			// = 1510.
			Assert.Equal(2000 - Field<Panel>(reader, "pnlMain").Height + 10, bar.Maximum - bar.LargeChange);
			reader.Dispose();
		});
	}

	// A task whose one chapter page failed, as the task store keeps it.
	void SaveFailedTask()
	{
		LinkItem chapter = new LinkItem();
		chapter.Url(ComicsRoot + "0/Page-0");
		chapter.Title("Issue 1");
		chapter.set_imagelocation(new List<string> { "http://readcomiconline.li/i/1.png" });
		Directory.CreateDirectory(Path.Combine(dir, "out"));
		// A stopped job with the incomplete message and one chapter whose page image failed.
		ScrapeJob failed = new ScrapeJob("job1", "Title 0", Comics(), Path.Combine(dir, "out"), Constants.IncompleteMessage, 0, new List<LinkItem> { chapter }, Constants.StoppedStatus, 0);
		// Saved before any window opens, so MainForm loads it into its task grid.
		new ConfigStore(Constants.DownloadsFile, Constants.DownloadsRoot).SaveJob(failed);
	}

	// A right click on the task's row, which enables the task menu's items that fit its state.
	static ContextMenuStrip RightClickTask(MainForm form)
	{
		DataGridView grid = Descendants(form).OfType<DataGridView>().Single();
		// The private handler is called with a right-button click on cell (0, 0), which selects
		// the row and enables the matching menu items.
		typeof(MainForm).GetMethod("queueGrid_CellMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(form, new object[] { grid, new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)) });
		return grid.ContextMenuStrip;
	}

	[Fact]
	public void RemoveTakesTheTaskOutOfTheGridAndTheStore()
	{
		SaveFailedTask();
		OnUiThread(() => {
			MainForm form = Open();
			DataGridView grid = Descendants(form).OfType<DataGridView>().Single();
			grid.Rows[0].Selected = true;
			RightClickTask(form).Items["removeToolStripMenuItem"].PerformClick(); // ConfirmDialog: Yes
			// The removal may take effect after the click returns, so the test waits for the grid
			// to empty.
			WaitFor(() => grid.Rows.Count == 0);
			Close(form);
		});
		// The job must also be gone from the task store on disk.
		Assert.Empty(new ConfigStore(Constants.DownloadsFile, Constants.DownloadsRoot).LoadJobs());
	}

	[Fact]
	public void FailedTaskShowsItsErrorsAndIsRetried()
	{
		ServeComics(0);
		SaveFailedTask();
		string errors = null;
		List<DownloadJob> retried = null;
		answer = f => {
			if (!(f is ResultDialog)) return false;
			errors = Field<TextBox>(f, "updateOutputTextbox").Text;
			// ToList copies the jobs as the dialog shows them, before the retry changes anything.
			retried = Field<List<DownloadJob>>(f, "mainRepositoryList").ToList();
			// Clicking Start after the tick begins the retry of the listed jobs.
			f.BeginInvoke((MethodInvoker)Field<Button>(f, "updateStartButton").PerformClick);
			return true;
		};
		OnUiThread(() => {
			MainForm form = Open();
			RightClickTask(form).Items["showInFolderToolStripMenuItem"].PerformClick();
			// Redownload runs the task again to its end (here it fails again: page file names rest on hidden strings)
			WaitFor(() => retried != null && server.Requested.Contains("/i/1.png") && retried.All(j => !j.GetWorker().IsAlive));
			Close(form);
		});
		Assert.Contains("Issue 1", errors);
		Assert.Contains("http://readcomiconline.li/i/1.png", errors);
	}

	[Fact]
	public void ReadAsksForTheViewerOnceAndOpensTheTasksFolderInIt()
	{
		SaveFailedTask();
		string viewer = Path.Combine(dir, "viewer.sh"), opened = Path.Combine(dir, "opened.txt");
		// The script appends its first argument to opened.txt, so each time the viewer is opened
		// adds one line.
		File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
		// The script needs execute permission, which chmod gives on a Unix system.
		System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
		answer = f => {
			if (!(f is FileSelectForm)) return false;
			Field<TextBox>(f, "txtLocation").Text = viewer;
			// Only the first read asks for the viewer, and the second reuses the stored path, as
			// the single FileSelectForm found afterwards shows.
			f.BeginInvoke((MethodInvoker)Field<Button>(f, "btnExit").PerformClick);
			return true;
		};
		OnUiThread(() => {
			MainForm form = Open();
			for (int read = 1; read <= 2; read++) {
				RightClickTask(form).Items["fileViewerOpenClipboardToolStripMenuItem"].PerformClick();
				// Each pass waits for one more line, so the second read is only checked once the
				// first has been written.
				WaitFor(() => File.Exists(opened) && File.ReadAllLines(opened).Length == read);
			}
			Close(form);
		});
		Assert.Single(dialogs.OfType<FileSelectForm>());
		// Both reads passed the task's output folder to the viewer.
		Assert.Equal(new[] { Path.Combine(dir, "out"), Path.Combine(dir, "out") }, File.ReadAllLines(opened));
	}

	[Fact]
	public void OptionsAreKeptAfterARestart()
	{
		bool? ticked = null;
		answer = f => {
			if (!(f is SettingsForm2)) return false;
			CheckBox reader = Field<CheckBox>(f, "useBuiltInReaderCheck");
			// On the first start the answer ticks the reader box, sets the folder and presses OK.
			// On the second start it only records the box and cancels.
			if (ticked == null) {
				ticked = false;
				reader.Checked = true;
				Field<TextBox>(f, "downloadFolder").Text = dir;
				f.BeginInvoke((MethodInvoker)Field<Button>(f, "generalOkButton").PerformClick);
			} else {
				ticked = reader.Checked;
				f.DialogResult = DialogResult.Cancel;
			}
			return true;
		};
		for (int start = 0; start < 2; start++) {
			OnUiThread(() => {
				MainForm form = Open();
				Field<ToolStrip>(form, "toolStrip1").Items["toolStripButton1"].PerformClick();
				Close(form);
			});
			// The value in memory is cleared, so only the saved options can bring it back on
			// reload.
			SiteSettings.IsUseBuiltInReader = false; // a new start reads the options again
			SiteSettings.ReloadSettings();
		}
		Assert.True(ticked);
		Assert.True(SiteSettings.IsUseBuiltInReader);
		Assert.Equal(dir, SiteSettings.DownloadFolder);
	}

	[Fact]
	public void AnExceptionInAWindowEventGoesToTheErrorLogAndTheWindowStays()
	{
		SeedList(FirstSite(), FirstSite().BaseUrl + "manga/");
		bool stayed = false, thrown = false;
		string logged = null;
		OnUiThread(() => {
			// The poke timer runs on the UI thread inside Program.Main's message loop and reaches
			// MainForm from there.
			System.Windows.Forms.Timer poke = new System.Windows.Forms.Timer { Interval = 300 };
			int ticks = 0;
			poke.Tick += delegate {
				// Only a MainForm on this thread can be used here without Invoke.
				MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => !f.InvokeRequired);
				if (form == null) return;
				if (ticks++ == 0) {
					Button search = Find<Button>(form, "button2");
					PaintEventHandler fail = null;
					// The handler removes itself before throwing, so the paint error happens only
					// once.
					fail = delegate { search.Paint -= fail; thrown = true; throw new InvalidOperationException("thrown while painting"); };
					search.Paint += fail;
					search.Invalidate();
				}
				// Waits until the throw has happened, or up to about 30 ticks of 300 ms.
				if (!thrown && ticks < 30) return;
				poke.Stop();
				stayed = form.Visible;
				logged = ErrorLog.ReadErrorLog(); // the program's error log, cleared when it closes
				form.Close();
			};
			poke.Start();
			// Program.Main is private and static, and invoking it with no arguments starts the
			// program's own window and message loop on this thread.
			typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
		});
		Assert.True(thrown);
		Assert.True(stayed);
		Assert.Contains("thrown while painting", logged);
	}
}
