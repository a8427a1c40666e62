using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JalreLio_Manga_Downloader;
using Xunit;

// The main window and its dialogs, run on their own UI thread in a temporary current directory.
// A timer answers every modal window that opens: `answer` may handle it, else ConfirmDialog gets Yes and any other gets No.
[Collection("Program state")]
public class MainWindowTests : IDisposable
{
	readonly string oldDir = Environment.CurrentDirectory;
	readonly string dir = Path.Combine(Path.GetTempPath(), "mainwindow_" + Guid.NewGuid().ToString("N"));
	readonly List<Form> dialogs = new List<Form>();
	Func<Form, bool> answer = f => false;

	public MainWindowTests()
	{
		Directory.CreateDirectory(dir);
		Environment.CurrentDirectory = dir;
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = oldDir;
		try { Directory.Delete(dir, true); } catch { }
	}

	void OnUiThread(Action body)
	{
		Exception error = null;
		Thread thread = new Thread(() => {
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate {
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
					if (!f.Modal || !f.Visible || f.InvokeRequired || dialogs.Contains(f)) continue;
					dialogs.Add(f);
					if (!answer(f)) f.DialogResult = f is ConfirmDialog ? DialogResult.Yes : DialogResult.No;
				}
			};
			timer.Start();
			try { body(); } catch (Exception e) { error = e; } finally { timer.Dispose(); }
		});
		thread.IsBackground = true;
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		Assert.True(thread.Join(60000), "the window or a dialog hung");
		if (error != null) throw new Exception("on the UI thread", error);
	}

	static T Find<T>(Control form, string name) where T : Control
	{
		return (T)form.Controls.Find(name, true)[0];
	}

	static IEnumerable<Control> Descendants(Control parent)
	{
		return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
	}

	static SiteScraper3 FirstSite()
	{
		return AppHelpers.GetScrapers()[0];
	}

	// Twelve entries in the first site's list store, so MainForm does not offer a list update.
	static void SeedList(params string[] extraTitles)
	{
		ConfigStore store = new ConfigStore("Downloads\\" + FirstSite().SiteName + ".t3mp", FirstSite().SiteName);
		List<string> titles = Enumerable.Range(0, 12).Select(i => "Title " + i).Concat(extraTitles).ToList();
		for (int i = 0; i < titles.Count; i++) {
			Chapter chapter = new Chapter();
			chapter.Url(FirstSite().BaseUrl + "manga/" + i);
			chapter.Title(titles[i]);
			chapter.ChapterCount("3");
			store.SaveChapter(chapter);
		}
	}

	MainForm Open()
	{
		MainForm form = new MainForm();
		form.Show();
		Application.DoEvents();
		return form;
	}

	void Close(MainForm form)
	{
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
			Assert.Equal(Constants.Setting20 + " - Service Not activated", form.Text);
			Assert.False(Find<SplitContainer>(form, "splitContainer4").Panel2Collapsed); // Shown opened the unlicensed pane
			Assert.Single(dialogs); // the empty list offers an update; No keeps it offline
			Close(form);
			Assert.IsType<ConfirmDialog>(dialogs[1]);
		});
	}

	[Fact]
	public void StoredSiteListShowsAndSearchFindsAnEntry()
	{
		SeedList("Needle Story");
		OnUiThread(() => {
			MainForm form = Open();
			ListView list = Find<ListView>(form, "bookmarkslist");
			Assert.Equal(13, list.VirtualListSize);
			Assert.Empty(dialogs);
			Find<TextBox>(form, "keyword").Text = "needle";
			Find<Button>(form, "button2").PerformClick();
			Assert.Equal(new[] { 12 }, list.SelectedIndices.Cast<int>());
			Assert.Equal("Needle Story (3)", list.Items[12].Text);
			Find<TextBox>(form, "keyword").Text = "no such manga";
			Find<Button>(form, "button2").PerformClick();
			Assert.Single(dialogs); // "No results found"
			Close(form);
		});
	}

	[Fact]
	public void RenameChangesTheListTheStoreAndTheBookmark()
	{
		SeedList("Old Name");
		string url = FirstSite().BaseUrl + "manga/12";
		PostSummary bookmark = new PostSummary();
		bookmark.Url(url);
		bookmark.Title("Old Name");
		MainForm.Repository.SaveBookmark(bookmark);
		answer = f => {
			if (!(f is FrmInput)) return false;
			f.Controls.OfType<TextBox>().Single().Text = "  New Name ";
			f.Controls.OfType<Button>().Single().PerformClick();
			return true;
		};
		OnUiThread(() => {
			MainForm form = Open();
			ListView list = Find<ListView>(form, "bookmarkslist");
			list.SelectedIndices.Clear();
			list.SelectedIndices.Add(12);
			list.ContextMenuStrip.Items["showInViewToolStripMenuItem"].PerformClick();
			Assert.IsType<FrmInput>(Assert.Single(dialogs));
			Assert.Equal("New Name (3)", list.Items[12].Text);
			Close(form);
		});
		ConfigStore store = new ConfigStore("Downloads\\" + FirstSite().SiteName + ".t3mp", FirstSite().SiteName);
		Assert.Equal("New Name", store.LoadChapters().Single(c => c.Url() == url).Title());
		Assert.Equal("New Name", MainForm.Repository.LoadBookmarks().Single().Title());
	}

	[Fact]
	public void UnlicensedUserIsRefusedTheFilterAndTheBookmark()
	{
		Assert.False(LicenseManager.IsUnlocked);
		SeedList();
		OnUiThread(() => {
			MainForm form = Open();
			Find<Button>(form, "button3").PerformClick();
			ListView list = Find<ListView>(form, "bookmarkslist");
			list.SelectedIndices.Add(0);
			list.ContextMenuStrip.Items["targetfolderToolStripMenuItem"].PerformClick();
			// each job only asks whether to open the purchase page (answered No)
			Assert.Equal(2, dialogs.Count);
			Assert.All(dialogs, f => Assert.Equal(StringResolver.GetString(-128688938), f.Text));
			Close(form);
		});
		Assert.Empty(MainForm.Repository.LoadBookmarks());
	}

	[Fact]
	public void RegisteringAWrongKeyLeavesTheProgramLocked()
	{
		answer = f => {
			if (!(f is RegisterForm)) return false;
			TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
			boxes[0].Text = "Some Name";
			boxes[1].Text = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd") + "_xWRONGKEY";
			f.Controls.OfType<Button>().Single().PerformClick();
			return true;
		};
		OnUiThread(() => {
			MainForm form = Open();
			LicenseManager.IsUnlocked = true; // must be re-evaluated by the register dialog
			try {
				form.Controls.OfType<ToolStrip>().Single(t => t.Name == "toolStrip1").Items["clearTempFolderToolStripButton"].PerformClick();
				Application.DoEvents();
				Assert.False(LicenseManager.IsUnlocked);
				Assert.Equal(Constants.Setting20 + " - Service Not activated", form.Text);
			} finally {
				LicenseManager.IsUnlocked = false;
			}
			Close(form);
		});
		Assert.IsType<RegisterForm>(dialogs[1]);
		Assert.EndsWith("_xWRONGKEY", LicenseManager.GetStoredKey());
		Assert.False(LicenseManager.IsLicenseValid);
	}

	[Fact]
	public void BackupToHwrAndRestoreBringTheBookmarksBack()
	{
		string hwr = Path.Combine(dir, "saved.hwr");
		ConfigStore bookmarks = new ConfigStore(Constants.Setting08, Constants.Setting09);
		PostSummary bookmark = new PostSummary();
		bookmark.Url("http://example.invalid/manga/1");
		bookmark.Title("Kept");
		bookmarks.SaveBookmark(bookmark);
		int reloaded = 0;
		answer = f => {
			if (f.GetType().Name != "DialogForm") return false; // Mono's file dialog, opened at the chosen file
			Button accept = Descendants(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open");
			f.BeginInvoke((MethodInvoker)accept.PerformClick);
			return true;
		};
		OnUiThread(() => {
			SettingsForm backup = new SettingsForm();
			foreach (string box in new[] { "chkMangaInfo", "chkMangaChapters", "chkFoundChapters", "chkConfiguration" }) {
				Find<CheckBox>(backup, box).Checked = false;
			}
			((FileDialog)typeof(SettingsForm).GetField("saveFileDialog1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(backup)).FileName = hwr;
			backup.Show();
			Find<Button>(backup, "cmdCache").PerformClick();
			Assert.True(backup.IsDisposed);
			Assert.True(File.Exists(hwr));
			bookmarks.RemoveBookmark(bookmark.Url());

			SettingsForm restore = new SettingsForm();
			restore.CompletedHandler = () => reloaded++;
			((FileDialog)typeof(SettingsForm).GetField("openFileDialog1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(restore)).FileName = hwr;
			restore.Show();
			Find<Button>(restore, "cmdLoad").PerformClick();
			Assert.True(restore.IsDisposed);
		});
		Assert.Equal(1, reloaded);
		Assert.Equal("Kept", bookmarks.LoadBookmarks().Single().Title());
	}
}
