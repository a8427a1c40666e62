/*
 * Checks the site scrapers as a group and one at a time. Reflection finds every SiteScraper3
 * subclass and compares the constructible ones with AppHelpers.GetScrapers, and FindScraper is
 * checked for mapping URLs to a scraper by host. Each scraper's NormalizeUrl, CreateResultItem,
 * GetDownloadLinks, FillDetails and GetItems is fed canned HTML. LocalSite serves the pages to be
 * fetched from a path-to-HTML dictionary, and GetItems is steered to it through
 * SiteSettings.Proxy. Any static setting a test changes is saved first and put back in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Shares the "Program state" collection with StoreTests, so xUnit runs them one at a time; both
/// change process-wide state (static SiteSettings, the current directory) that parallel tests would
/// see.
/// </summary>
[Collection("Program state")]
public class SiteTests
{
    [Fact]
    public void GetScrapersListsEverySiteWhoseConstructorRuns()
    {
        // IsSubclassOf leaves SiteScraper3 itself out, so only derived types in its assembly are
        // counted.
        List<Type> all = typeof(SiteScraper3).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(SiteScraper3))).ToList();
        // A type counts as throwing if parameterless construction fails for any reason, including
        // having no public parameterless constructor; sorting the names makes the comparison below
        // independent of reflection order.
        List<string> throwing = all.Where(t => { try { Activator.CreateInstance(t); return false; } catch { return true; } })
            .Select(t => t.Name).OrderBy(n => n).ToList();
        // Pins the number of subclasses, so adding or removing one fails here until the expected
        // lists are updated.
        Assert.Equal(42, all.Count);
        // Encoding names and cookie domains from StringResolver are placeholders, so these nine throw.
        Assert.Equal(new[] { "AlphabetIndexSource", "AltSiteScraper", "ComicSiteScraper", "CookieScraper", "EncodingScraper",
            "ForumScraper2", "GalleryScraper", "HtmlAgilitySite", "ReaderSiteScraper" }, throwing);
        // Both sides are sorted by name, so GetScrapers must give exactly the constructible
        // subclasses, none missing and none extra, in any order.
        Assert.Equal(all.Select(t => t.Name).Except(throwing).OrderBy(n => n),
            AppHelpers.GetScrapers().Select(s => s.GetType().Name).OrderBy(n => n));
    }

    /// <summary>
    /// The mixed-case host still resolves, so the host match ignores case; an unknown host and text
    /// that is not a URL both give null rather than an exception.
    /// </summary>
    [Theory]
    [InlineData("http://www.affordablemanga.com/manga/x/", "SiteScraper2")]
    [InlineData("http://SAYO-YOSHINO.jp/zatsuki/2019/a.html", "SiteAdapterTwo")]
    [InlineData("http://unknown.example/manga/x/", null)]
    [InlineData("not a url", null)]
    public void FindScraperMapsAMangaUrlToItsSiteByHost(string url, string site)
    {
        SiteScraper3 found = AppHelpers.FindScraper(url);
        Assert.Equal(site, found == null ? null : found.GetType().Name);
    }

    /// <summary>
    /// Each case is a scraper type name, a fragment of its details page and the expected links as
    /// url|title joined by ';'; together they show relative hrefs made absolute against the site
    /// root, titles trimmed, entities such as &amp;amp; decoded, and SiteAdapterTwo listing links
    /// in reverse page order.
    /// </summary>
    [Theory]
    [InlineData("MirrorListingProvider", "<li>\n <span>\n <span class=\"linktitle\"><a rel=\"nofollow\" href=\"http://mangafox.me/manga/ab/v01/c001/1.html\" class=\"tips\">Ab 1 title</a>",
        "http://mangafox.me/manga/ab/v01/c001/1.html|Ab 1 title")]
    [InlineData("AltChapterSource", "<a href=\"/read/ab/en/0/1/\"> Chapter 1 </a><a href=\"/read/ab/en/0/2/\">Chapter 2</a>",
        "http://reader.allthefallens.se/read/ab/en/0/1/|Chapter 1;http://reader.allthefallens.se/read/ab/en/0/2/|Chapter 2")]
    [InlineData("ForumListingProvider", "<li class=\"invert\">\n<a href=\"http://www.severseveragency.com/view.php?id=7\">x</a>\n<h3><a href=\"#\">\nEp 1 title\n</a></h3>",
        "http://www.severseveragency.com/view.php?id=7|Ep 1 title")]
    [InlineData("SiteAdapterTwo", "<a href=\"/zatsuki/a.html\" title=\" A &amp; B\"><img src=\"a.jpg\"><a href=\"/zatsuki/b.html\" title=\" C\"><img src=\"b.jpg\">",
        "http://sayo-yoshino.jp/zatsuki/b.html|C;http://sayo-yoshino.jp/zatsuki/a.html|A & B")]
    [InlineData("SiteAdapterOne", "<a href=\"/comic/1/\">\n\t<img src=\"a.jpg\"><div class=\"articleCardList___content\">\n<h3 class=\"heading heading__size-4 articleCardList___heading\">Ep 1</h3>",
        "https://www.lovelive-anime.jp/comic/1/|Ep 1")]
    [InlineData("SiteScraper2", "<h3><a href=\"http://www.affordablemanga.com/ab/1/\" title=\"Read Ab 1 online\">Ab 1</a></h3>",
        "http://www.affordablemanga.com/ab/1/|Ab 1")]
    public void NormalizeUrlReadsTheChapterLinksOfADetailsPage(string site, string html, string expected)
    {
        // IsShowThumbnails is static and selects the pattern SiteScraper2 uses, so it is saved
        // here and restored in finally even when the assertion fails.
        bool thumbnails = SiteSettings.IsShowThumbnails;
        SiteSettings.IsShowThumbnails = false; // SiteScraper2's plain pattern; the other one is hidden
        try
        {
            // Assembly.GetType finds the type by its bare name only because these types sit in no
            // namespace; a wrong name gives null and CreateInstance then throws.
            SiteScraper3 scraper = (SiteScraper3)Activator.CreateInstance(typeof(SiteScraper3).Assembly.GetType(site));
            Assert.Equal(expected, string.Join(";", scraper.NormalizeUrl(html).Select(l => l.Url() + "|" + l.Title())));
        }
        finally
        {
            SiteSettings.IsShowThumbnails = thumbnails;
        }
    }

    [Fact]
    public void ChapterSourceMakesOneChapterFromTheReadLink()
    {
        Chapter comic = new Chapter();
        comic.Title("Ab");
        // The href is made absolute against the site root, and the item takes the chapter's title
        // "Ab" rather than the link text "Read".
        List<LinkItem> links = new ChapterSource().CreateResultItem("<span>Info</span>\n</li>\n<li>\n<a href=\"/Comic/Ab/Issue-1?id=5\">Read</a>", comic);
        Assert.Equal("http://readcomiconline.li/Comic/Ab/Issue-1?id=5|Ab", string.Join(";", links.Select(l => l.Url() + "|" + l.Title())));
    }

    [Fact]
    public void GetDownloadLinksReadsTheImageLinksOfChapterPages()
    {
        // Keys are the request paths LocalSite serves under site.Root; for ChapterSource the
        // select on the first page holds the count 2, and the two images come from Page-0.html and
        // Page-1.html.
        Dictionary<string, string> pages = new Dictionary<string, string>
        {
            { "/fs/7", "<ul><li><a href=\"http://img.example/1.jpg\"></li><li><a href=\"http://img.example/2.jpg\"></li></ul>" },
            { "/sy/a.html", "<img src=\"top.png\"><div id=\"main\"><img src=\"/img/a 1.jpg\"><img src=\"/img/a2.jpg\"></div><div id=\"pagetop\"><img src=\"x.png\">" },
            { "/rc/Page-0", "<select id=\"selectPage\">2</select>" },
            { "/rc/Page-0.html", "<img id=\"img\" src=\"/i/1.jpg\">" },
            { "/rc/Page-1.html", "<img id=\"img\" src=\"/i/2.jpg\">" },
        };
        using (LocalSite site = new LocalSite(pages))
        {
            string root = site.Root;
            Assert.Equal(new[] { "http://img.example/1.jpg", "http://img.example/2.jpg" }, new ForumListingProvider().GetDownloadLinks(Link(root + "/fs/7")));
            // Only images inside the main div are taken, not the one before it or the one in
            // pagetop, spaces are dropped from src ("a 1.jpg" becomes "a1.jpg"), and unlike
            // ChapterSource these paths stay relative.
            Assert.Equal(new[] { "/img/a1.jpg", "/img/a2.jpg" }, new SiteAdapterTwo().GetDownloadLinks(Link(root + "/sy/a.html")));
            Assert.Equal(new[] { "http://readcomiconline.li/i/1.jpg", "http://readcomiconline.li/i/2.jpg" }, new ChapterSource().GetDownloadLinks(Link(root + "/rc/Page-0")));
        }
    }

    [Fact]
    public void AltChapterSourceReadsTheNameTheAlternativeNameAndTheStatusOfABookPage()
    {
        using (LocalSite site = new LocalSite(new Dictionary<string, string> { { "/book", "<title>Ab - Reader</title><h1>Ab</h1><h4>Status</h4><h3>Ongoing</h3>" } }))
        {
            Chapter book = new Chapter();
            book.Url(site.Root + "/book");
            // FillDetails returns the filled chapter, so the result is reassigned; the h1 text
            // goes to Author, the page title to Artist and the h3 after the Status heading to
            // Status.
            book = new AltChapterSource().FillDetails(book, false);
            Assert.Equal("Ab|Ab - Reader|Ongoing", book.Author() + "|" + book.Artist() + "|" + book.Status());
        }
    }

    [Fact]
    public void GetItemsReadsEachListPageOnce()
    {
        // ChapterSource sees a next-page marker holding 2 and reads page=2&order=2 as well;
        // MirrorListingProvider reads the last page number from the link with class last and then
        // fetches page 2.
        Dictionary<string, string> pages = new Dictionary<string, string>
        {
            { "/ComicList", "<li class=\"next\">2\"<td><a href=\"/Comic/A\" title=\"x\">A</a></td>" },
            { "/ComicList?page=2&order=2", "<td><a href=\"/Comic/B\" title=\"x\">B</a></td>" },
            { "/directory/", "<a href=\"#\" class=\"last\">2</a><li> <b> <a class=\"tips\" title=\"\" rel=\"\" href=\"http://mangafox.me/manga/a/\">A</a>" },
            { "/directory/2/", "<li> <b> <a class=\"tips\" title=\"\" rel=\"\" href=\"http://mangafox.me/manga/b/\">B</a>" },
        };
        // Proxy is static; it is restored in finally while LocalSite is still open, so later tests
        // go back to the earlier proxy.
        System.Net.WebProxy proxy = SiteSettings.Proxy;
        using (LocalSite site = new LocalSite(pages))
        {
            // Routing every request through a proxy at LocalSite sends the scrapers' own absolute
            // URLs there, where the path alone picks the page.
            SiteSettings.Proxy = new System.Net.WebProxy(site.Root);
            try
            {
                // "A;B" shows page 1 and page 2 each read once, in order.
                Assert.Equal("A;B", string.Join(";", new ChapterSource().GetItems().Select(c => c.Title())));
                Assert.Equal(27, new MirrorListingProvider().GetItems().Count(c => c.Title() == "B")); // page 2 of each letter
            }
            finally
            {
                SiteSettings.Proxy = proxy;
            }
        }
    }

    /// <summary>
    /// GetDownloadLinks here needs only the chapter's URL, so the item carries nothing else.
    /// </summary>
    private static LinkItem Link(string url)
    {
        LinkItem link = new LinkItem();
        link.Url(url);
        return link;
    }
}
