/*
 * Exercises ConfigStore, the file-backed store for site entries, bookmarks, download jobs and
 * settings, together with filter profiles and EntryFactory.FindEntry. Each test instance makes a
 * fresh temporary folder the current directory, so the stores' relative paths land there and every
 * test starts with no files. Dispose restores the old directory and deletes the folder. Most steps
 * open a new ConfigStore, so the assertions check what a fresh store reads back from the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[Collection("Program state")]
public class StoreTests : IDisposable
{
    /// <summary>
    /// Captured before the constructor changes it; xUnit builds a new instance, and so a new
    /// folder, for each test.
    /// </summary>
    private readonly string oldDirectory = Environment.CurrentDirectory;
    private readonly string folder = Path.Combine(Path.GetTempPath(), "stores_" + Guid.NewGuid().ToString("N"));

    public StoreTests()
    {
        Directory.CreateDirectory(folder);
        // From here on every relative store path resolves under folder; the shared collection
        // keeps other tests from running while the directory is changed.
        Environment.CurrentDirectory = folder;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = oldDirectory;
        // The directory is switched back first so the process is not inside the folder being
        // deleted recursively.
        Directory.Delete(folder, true);
    }

    private static Chapter MakeChapter(string url, string title)
    {
        Chapter chapter = new Chapter();
        chapter.Url(url);
        chapter.Title(title);
        return chapter;
    }

    private static ConfigStore SiteStore()
    {
        // Each call gives a new ConfigStore on the same file and root element name.
        return new ConfigStore("Downloads\\Site.t3mp", "Site");
    }

    [Fact]
    public void SiteEntrySavedWithDetailsIsLoadedBackRenamedAndRemoved()
    {
        Chapter chapter = MakeChapter("http://site.test/a", "A");
        chapter.Genres("Action, Drama");
        chapter.Status("complete");
        LinkItem link = new LinkItem();
        link.Url("http://site.test/a/1");
        link.Title("Ch 1");
        chapter.Chapters(new List<LinkItem> { link });
        chapter.ChapterCount("1");
        SiteStore().SaveChapter(chapter);

        chapter.Title("Renamed");
        // RenameChapter finds the entry by URL and changes only its title; the genres, status,
        // count and chapter link saved earlier are still there when loaded.
        SiteStore().RenameChapter(chapter);
        Chapter loaded = SiteStore().LoadChapters()[0];
        Assert.Equal(new[] { "Renamed", "Action, Drama", "complete", "1" }, new[] { loaded.Title(), loaded.Genres(), loaded.Status(), loaded.ChapterCount() });
        Assert.Equal("http://site.test/a/1", loaded.Chapters()[0].Url());

        // Removal is by URL alone and leaves the store empty.
        SiteStore().RemoveChapter(chapter.Url());
        Assert.Empty(SiteStore().LoadChapters());
    }

    // MainForm.SaveChapters gives MergeChapters the fetched list as is; the service path only reports new
    // entries when more than 10 were stored, so a first fill does not flag the whole site as new.
    [Theory]
    [InlineData(10, 0)]
    [InlineData(11, 1)]
    public void SiteUpdateReturnsOnlyUnknownEntriesAndKeepsLocalTitles(int stored, int expectedNew)
    {
        List<Chapter> fetched = new List<Chapter>();
        for (int i = 0; i < stored; i++)
        {
            fetched.Add(MakeChapter("http://site.test/" + i, "T" + i));
        }
        // The first merge into an empty store reports nothing, whatever the count.
        Assert.Empty(SiteStore().MergeChapters(fetched));
        // Gives one stored entry a local title that the next merge must keep even though fetched
        // still says "T0".
        SiteStore().RenameChapter(MakeChapter("http://site.test/0", "Mine"));

        fetched.Add(MakeChapter("http://site.test/new", "New"));
        // One unknown URL is added: with 10 stored it is saved but not reported, with 11 it is
        // reported.
        List<Chapter> added = SiteStore().MergeChapters(fetched);

        Assert.Equal(expectedNew, added.Count);
        Assert.All(added, c => Assert.Equal("http://site.test/new", c.Url()));
        List<Chapter> loaded = SiteStore().LoadChapters();
        // The new entry is stored in both cases; only the report depends on the count.
        Assert.Equal(stored + 1, loaded.Count);
        Assert.Equal("Mine", loaded.Find(c => c.Url() == "http://site.test/0").Title());
    }

    [Fact]
    public void BookmarkIsAddedFoundRenamedAndRemoved()
    {
        // The bookmark URL starts with this scraper's ReferrerUrl, and the loaded bookmark carries
        // its SiteName as Author.
        SiteScraper3 site = AppHelpers.GetScrapers().Find(s => s is ChapterSource);
        Chapter chapter = MakeChapter(site.ReferrerUrl + "Comic/One", "One");
        chapter.ChapterCount("7");
        ConfigStore repository = new ConfigStore(Constants.BookmarksFile, Constants.BookmarksRoot);

        // Renaming a bookmark that is not stored adds nothing.
        repository.RenameBookmark(new PostSummary(chapter));
        Assert.Null(repository.FindBookmark(chapter.Url()));
        repository.SaveBookmark(new PostSummary(chapter));
        // Checked through a new store to show that SaveBookmark wrote to the file.
        Assert.NotNull(new ConfigStore(Constants.BookmarksFile, Constants.BookmarksRoot).FindBookmark(chapter.Url()));

        chapter.Title("Two");
        repository.RenameBookmark(new PostSummary(chapter));
        PostSummary loaded = Assert.Single(repository.LoadBookmarks());
        // The chapter count comes back as Replies.
        Assert.Equal(new[] { "Two", "7", site.SiteName }, new[] { loaded.Title(), loaded.Replies(), loaded.Author() });

        repository.RemoveBookmark(chapter.Url());
        Assert.Null(repository.FindBookmark(chapter.Url()));
        Assert.Empty(repository.LoadBookmarks());
    }

    // SettingsForm zips the stores' files by name and MainForm reopens them, so a store's file is there once it is opened.
    [Fact]
    public void OpeningAStoreCreatesItsEmptyFile()
    {
        // Constructing the store alone writes the file, and a new store reads it as holding no
        // jobs.
        new ConfigStore(Constants.DownloadsFile, Constants.DownloadsRoot);
        Assert.True(File.Exists(Constants.DownloadsFile));
        Assert.Empty(new ConfigStore(Constants.DownloadsFile, Constants.DownloadsRoot).LoadJobs());
    }

    // The bookmarks manager removes the entry a row's text stands for: the one entry the text alone fits, else none.
    [Fact]
    public void ShownTextStandsForNoEntryWhenItFitsSeveral()
    {
        List<PostSummary> entries = new List<PostSummary>();
        foreach (string url in new[] { "http://site.test/a", "http://site.test/b" })
        {
            PostSummary entry = new PostSummary();
            entry.Url(url);
            entry.Title("Same");
            entry.Replies("3");
            entry.Author("Site");
            entries.Add(entry);
        }
        // The row texts come from two StringResolver formats, one filled with title, count and
        // site, the other with title and count only.
        string text = string.Format(StringResolver.GetString(-128710058), "Same", "3", "Site");
        string siteText = string.Format(StringResolver.GetString(-128702736), "Same", "3");
        Assert.Same(entries[0], EntryFactory.FindEntry(entries.GetRange(0, 1), text));
        // The site "site" still finds the entry whose Author is "Site", so the site comparison
        // ignores case.
        Assert.Same(entries[0], EntryFactory.FindEntry(entries.GetRange(0, 1), siteText, "site"));
        // Two entries fit the same text, so neither is returned.
        Assert.Null(EntryFactory.FindEntry(entries, text));
        Assert.Null(EntryFactory.FindEntry(entries, siteText, "Site"));
    }

    [Fact]
    public void DownloadJobIsSavedAndFoundWithItsEngine()
    {
        SiteScraper3 site = AppHelpers.GetScrapers().Find(s => s is ChapterSource);
        LinkItem link = new LinkItem();
        link.Url("http://site.test/a/1");
        link.set_imagelocation(new List<string> { "http://site.test/1.jpg" });
        ScrapeJob job = new ScrapeJob("id1", "A 1-1", AppHelpers.GetSiteFolder(site.SiteName), "out", string.Empty, -1, new List<LinkItem> { link }, Constants.RunningStatus, 1);
        ConfigStore downloads = new ConfigStore(Constants.DownloadsFile, Constants.DownloadsRoot);
        // Saving twice under id "id1" replaces the entry rather than adding one, as Single checks
        // below.
        downloads.SaveJob(job);
        job.set_mangaComplete(50.5);
        downloads.SaveJob(job);

        ConfigStore reloaded = new ConfigStore(Constants.DownloadsFile, Constants.DownloadsRoot);
        Assert.Single(reloaded.LoadJobs());
        ScrapeJob found = reloaded.FindJob("id1");
        // Same, not Equal: the reloaded job resolves its engine to the very instance GetScrapers
        // gave.
        Assert.Same(site, found.get_mangaEngine());
        Assert.Equal(new object[] { "A 1-1", "out", 50.5, Constants.RunningStatus, 1 },
            new object[] { found.get_manga_name(), found.get_manga_location(), found.get_mangaComplete(), found.get_status(), found.get_queue() });
        // Each link's image locations are saved along with the job.
        Assert.Equal("http://site.test/1.jpg", found.get_manga_map()[0].get_imagelocation()[0]);
        Assert.Null(reloaded.FindJob("other"));
    }

    [Fact]
    public void LastFilterProfileIsRestoredByItsSavedName()
    {
        ListFilter filter = new ListFilter();
        filter.Author("Someone");
        filter.Mode(MatchMode.ContainsAny);
        filter.IncludedGenres().Add("Action");
        filter.ExcludedGenres().Add("Drama");
        filter.BookmarkedOnly(true);
        // Removing and saving twice leaves a single profile, so SaveProfile does not duplicate one
        // that was removed first.
        for (int i = 0; i < 2; i++)
        {
            AppDefaults.FilterProfiles.RemoveProfile(filter.Name());
            AppDefaults.FilterProfiles.SaveProfile(filter);
        }
        // The last filter's name is stored under the DownloadsClicked setting, which is read back
        // directly below.
        LastFilter.SaveLastFilter(filter.Name());

        string saved = new ConfigStore(Constants.SettingsFile, Constants.SettingsRoot).GetValue("DownloadsClicked").Trim();
        ListFilter loaded = LastFilter.LoadLastFilter(saved);
        Assert.Single(AppDefaults.FilterProfiles.LoadProfiles());
        // The loaded name equals DefaultProfileName, which is the name the new filter saved under;
        // AllSites stays false.
        Assert.Equal(new object[] { Constants.DefaultProfileName, "Someone", MatchMode.ContainsAny, "Action", "Drama", true, false },
            new object[] { loaded.Name(), loaded.Author(), loaded.Mode(), loaded.IncludedGenres()[0], loaded.ExcludedGenres()[0], loaded.BookmarkedOnly(), loaded.AllSites() });
        // An unknown profile name gives null.
        Assert.Null(LastFilter.LoadLastFilter("Other"));
    }
}
