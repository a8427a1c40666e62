/*
 * Stores settings, chapters, download jobs, bookmarks, search hits and filter profiles as child
 * elements of one XML root. Records are grouped by element name and keyed by a "key" attribute.
 * Every public call reopens the file from disk, edits the document in memory and saves the whole
 * file again, so nothing is cached between calls. Put swaps in a new element, so saving a record
 * rewrites all of its attributes and children. A missing file or folder is read as an empty
 * document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

public sealed class ConfigStore
{
    private string path;
    private string rootName;

    public ConfigStore(string path, string rootName)
    {
        this.path = path;
        // Makes the name a valid XML element name. For example, "a b" becomes "a_x0020_b".
        this.rootName = XmlConvert.EncodeLocalName(rootName);
        // Writes an empty root element on first use, so later reads find a file.
        if (!File.Exists(path))
        {
            this.Save(this.Open());
        }
    }

    /// <summary>
    /// Only a missing file or folder is tolerated. Other load errors, such as malformed or empty
    /// XML, reach the caller.
    /// </summary>
    private XmlDocument Open()
    {
        XmlDocument document = new XmlDocument();
        try
        {
            using (FileStream stream = File.OpenRead(this.path))
            {
                document.Load(stream);
            }
        }
        catch (FileNotFoundException)
        {
        }
        catch (DirectoryNotFoundException)
        {
        }
        // A root element is added only when the document has none. An existing file keeps whatever
        // root it already has.
        if (document.DocumentElement == null)
        {
            document.AppendChild(document.CreateElement(this.rootName));
        }
        return document;
    }

    private void Save(XmlDocument document)
    {
        // CreateDirectory does nothing when the folder already exists.
        string folder = Path.GetDirectoryName(Path.GetFullPath(this.path));
        Directory.CreateDirectory(folder);
        document.Save(this.path);
    }

    /// <summary>
    /// Looks only at direct children of the root with exactly this element name, in document order.
    /// </summary>
    private List<XmlElement> Records(XmlDocument document, string kind)
    {
        List<XmlElement> records = new List<XmlElement>();
        foreach (XmlNode node in document.DocumentElement.ChildNodes)
        {
            if (node is XmlElement && node.Name == kind)
            {
                records.Add((XmlElement)node);
            }
        }
        return records;
    }

    /// <summary>
    /// Returns the first match. A record without a key attribute reads as an empty string, so an
    /// empty key matches such records.
    /// </summary>
    private XmlElement Find(XmlDocument document, string kind, string key)
    {
        foreach (XmlElement element in this.Records(document, kind))
        {
            if (element.GetAttribute("key") == key)
            {
                return element;
            }
        }
        return null;
    }

    /// <summary>
    /// A replacement takes the old record's place, so record order is kept. The old attributes and
    /// children are discarded, and the caller must fill the new element.
    /// </summary>
    private XmlElement Put(XmlDocument document, string kind, string key)
    {
        XmlElement element = document.CreateElement(kind);
        element.SetAttribute("key", key);
        XmlElement old = this.Find(document, kind, key);
        if (old != null)
        {
            document.DocumentElement.ReplaceChild(element, old);
        }
        else
        {
            document.DocumentElement.AppendChild(element);
        }
        return element;
    }

    /// <summary>
    /// The node comes from a freshly opened document, so changes made to it are never saved.
    /// </summary>
    private XmlNode FindRecord(string kind, string key)
    {
        return this.Find(this.Open(), kind, key);
    }

    /// <summary>
    /// Saves only when the record exists. Otherwise the file is left untouched.
    /// </summary>
    private void RemoveRecord(string kind, string key)
    {
        XmlDocument document = this.Open();
        XmlElement old = this.Find(document, kind, key);
        if (old != null)
        {
            document.DocumentElement.RemoveChild(old);
            this.Save(document);
        }
    }

    /// <summary>
    /// Changes only the title attribute and leaves all other data in place.
    /// </summary>
    private void RenameRecord(string kind, string key, string title)
    {
        XmlDocument document = this.Open();
        XmlElement element = this.Find(document, kind, key);
        if (element != null)
        {
            element.SetAttribute("title", title);
            this.Save(document);
        }
    }

    /// <summary>
    /// A null list writes nothing. Each value becomes its own child element holding the text.
    /// </summary>
    private static void WriteList(XmlElement element, string name, List<string> values)
    {
        if (values == null)
        {
            return;
        }
        foreach (string value in values)
        {
            XmlElement child = element.OwnerDocument.CreateElement(name);
            child.InnerText = value;
            element.AppendChild(child);
        }
    }

    private static List<string> ReadList(XmlElement element, string name)
    {
        List<string> values = new List<string>();
        foreach (XmlNode node in element.ChildNodes)
        {
            if (node.Name == name)
            {
                values.Add(node.InnerText);
            }
        }
        return values;
    }

    /// <summary>
    /// Each link is saved with its image locations and file names as child lists.
    /// </summary>
    private static void WriteLinks(XmlElement element, List<LinkItem> links)
    {
        foreach (LinkItem link in links)
        {
            XmlElement child = element.OwnerDocument.CreateElement("link");
            child.SetAttribute("url", link.Url());
            child.SetAttribute("title", link.Title());
            WriteList(child, "image", link.get_imagelocation());
            WriteList(child, "file", link.get_imageFileName());
            element.AppendChild(child);
        }
    }

    private static List<LinkItem> ReadLinks(XmlElement element)
    {
        List<LinkItem> links = new List<LinkItem>();
        foreach (XmlNode node in element.ChildNodes)
        {
            if (node.Name == "link")
            {
                XmlElement child = (XmlElement)node;
                LinkItem link = new LinkItem();
                link.Url(child.GetAttribute("url"));
                link.Title(child.GetAttribute("title"));
                link.set_imagelocation(ReadList(child, "image"));
                link.set_imageFileName(ReadList(child, "file"));
                links.Add(link);
            }
        }
        return links;
    }

    /// <summary>
    /// Does not write the key; the caller sets it.
    /// </summary>
    private static void WriteChapter(XmlElement element, Chapter chapter)
    {
        element.SetAttribute("title", chapter.Title());
        element.SetAttribute("alternativeNames", chapter.AlternativeNames());
        element.SetAttribute("author", chapter.Author());
        element.SetAttribute("artist", chapter.Artist());
        element.SetAttribute("genres", chapter.Genres());
        element.SetAttribute("summary", chapter.Summary());
        element.SetAttribute("status", chapter.Status());
        element.SetAttribute("coverUrl", chapter.CoverUrl());
        element.SetAttribute("chapterCount", chapter.ChapterCount());
        WriteLinks(element, chapter.Chapters());
    }

    /// <summary>
    /// The chapter URL comes back from the key attribute.
    /// </summary>
    private static Chapter ReadChapter(XmlElement element)
    {
        Chapter chapter = new Chapter();
        chapter.Url(element.GetAttribute("key"));
        chapter.Title(element.GetAttribute("title"));
        chapter.AlternativeNames(element.GetAttribute("alternativeNames"));
        chapter.Author(element.GetAttribute("author"));
        chapter.Artist(element.GetAttribute("artist"));
        chapter.Genres(element.GetAttribute("genres"));
        chapter.Summary(element.GetAttribute("summary"));
        chapter.Status(element.GetAttribute("status"));
        chapter.CoverUrl(element.GetAttribute("coverUrl"));
        chapter.ChapterCount(element.GetAttribute("chapterCount"));
        chapter.Chapters(ReadLinks(element));
        return chapter;
    }

    /// <summary>
    /// Returns an empty string when the setting is missing.
    /// </summary>
    public string GetValue(string key)
    {
        XmlElement element = this.Find(this.Open(), "setting", key);
        return element == null ? string.Empty : element.GetAttribute("value");
    }

    public void SetValue(string key, string value)
    {
        XmlDocument document = this.Open();
        this.Put(document, "setting", key).SetAttribute("value", value);
        this.Save(document);
    }

    public List<Chapter> LoadChapters()
    {
        List<Chapter> chapters = new List<Chapter>();
        foreach (XmlElement element in this.Records(this.Open(), "chapter"))
        {
            chapters.Add(ReadChapter(element));
        }
        return chapters;
    }

    /// <summary>
    /// Detaches all chapter records and re-appends them in fetched order. A stored record is kept
    /// unchanged, and fetched data does not overwrite it. Only URLs not yet stored are written and
    /// reported as added. Stored chapters missing from fetched are dropped. A URL that appears
    /// twice in fetched reuses the first element, so it is neither added nor reported twice.
    /// </summary>
    public List<Chapter> MergeChapters(List<Chapter> fetched)
    {
        XmlDocument document = this.Open();
        Dictionary<string, XmlElement> stored = new Dictionary<string, XmlElement>();
        foreach (XmlElement element in this.Records(document, "chapter"))
        {
            stored[element.GetAttribute("key")] = element;
            document.DocumentElement.RemoveChild(element);
        }
        int storedCount = stored.Count;
        List<Chapter> added = new List<Chapter>();
        foreach (Chapter chapter in fetched)
        {
            XmlElement element;
            if (!stored.TryGetValue(chapter.Url(), out element))
            {
                element = document.CreateElement("chapter");
                element.SetAttribute("key", chapter.Url());
                WriteChapter(element, chapter);
                stored[chapter.Url()] = element;
                added.Add(chapter);
            }
            document.DocumentElement.AppendChild(element);
        }
        this.Save(document);
        // New chapters are reported only when the store held more than 10 before the merge. For
        // example, a first merge into an empty store returns an empty list.
        return storedCount > 10 ? added : new List<Chapter>();
    }

    public void SaveChapter(Chapter chapter)
    {
        XmlDocument document = this.Open();
        WriteChapter(this.Put(document, "chapter", chapter.Url()), chapter);
        this.Save(document);
    }

    public void RenameChapter(Chapter chapter)
    {
        this.RenameRecord("chapter", chapter.Url(), chapter.Title());
    }

    public void RemoveChapter(string url)
    {
        this.RemoveRecord("chapter", url);
    }

    /// <summary>
    /// The engine is looked up by site name and is null if no scraper has that name. XmlConvert
    /// throws when "complete" or "queue" is missing or not a number.
    /// </summary>
    private static ScrapeJob ReadJob(XmlElement element)
    {
        ScrapeJob job = new ScrapeJob();
        job.set_jobId(element.GetAttribute("key"));
        job.set_manga_name(element.GetAttribute("name"));
        job.set_mangaEngine(AppHelpers.GetSiteFolder(element.GetAttribute("engine")));
        job.set_manga_location(element.GetAttribute("location"));
        job.set_currentMessage(element.GetAttribute("message"));
        job.set_mangaComplete(XmlConvert.ToDouble(element.GetAttribute("complete")));
        job.set_manga_map(ReadLinks(element));
        job.set_status(element.GetAttribute("status"));
        job.set_queue(XmlConvert.ToInt32(element.GetAttribute("queue")));
        return job;
    }

    public List<ScrapeJob> LoadJobs()
    {
        List<ScrapeJob> jobs = new List<ScrapeJob>();
        foreach (XmlElement element in this.Records(this.Open(), "job"))
        {
            jobs.Add(ReadJob(element));
        }
        return jobs;
    }

    public void SaveJob(ScrapeJob job)
    {
        XmlDocument document = this.Open();
        XmlElement element = this.Put(document, "job", job.get_jobId());
        element.SetAttribute("name", job.get_manga_name());
        // The engine is saved as its SiteName, or as an empty string when there is none.
        element.SetAttribute("engine", job.get_mangaEngine() == null ? string.Empty : job.get_mangaEngine().SiteName);
        element.SetAttribute("location", job.get_manga_location());
        element.SetAttribute("message", job.get_currentMessage());
        // XmlConvert writes culture-independent text, so the decimal point is always ".".
        element.SetAttribute("complete", XmlConvert.ToString(job.get_mangaComplete()));
        element.SetAttribute("status", job.get_status());
        element.SetAttribute("queue", XmlConvert.ToString(job.get_queue()));
        WriteLinks(element, job.get_manga_map());
        this.Save(document);
    }

    public ScrapeJob FindJob(string id)
    {
        XmlElement element = this.Find(this.Open(), "job", id);
        return element == null ? null : ReadJob(element);
    }

    public void RemoveJob(string id)
    {
        this.RemoveRecord("job", id);
    }

    public List<PostSummary> LoadBookmarks()
    {
        List<PostSummary> bookmarks = new List<PostSummary>();
        foreach (XmlElement element in this.Records(this.Open(), "bookmark"))
        {
            PostSummary bookmark = new PostSummary();
            bookmark.Url(element.GetAttribute("key"));
            bookmark.Title(element.GetAttribute("title"));
            bookmark.Replies(element.GetAttribute("replies"));
            // The stored site name is loaded into Author.
            bookmark.Author(element.GetAttribute("site"));
            bookmarks.Add(bookmark);
        }
        return bookmarks;
    }

    public void SaveBookmark(PostSummary bookmark)
    {
        XmlDocument document = this.Open();
        XmlElement element = this.Put(document, "bookmark", bookmark.Url());
        element.SetAttribute("title", bookmark.Title());
        element.SetAttribute("replies", bookmark.Replies());
        // The site name is taken from the URL at save time and is empty when no scraper matches.
        element.SetAttribute("site", AppHelpers.GetSiteName(bookmark.Url()));
        this.Save(document);
    }

    public void RenameBookmark(PostSummary bookmark)
    {
        this.RenameRecord("bookmark", bookmark.Url(), bookmark.Title());
    }

    public XmlNode FindBookmark(string url)
    {
        return this.FindRecord("bookmark", url);
    }

    public void RemoveBookmark(string url)
    {
        this.RemoveRecord("bookmark", url);
    }

    public List<SearchHit> LoadHits()
    {
        List<SearchHit> hits = new List<SearchHit>();
        foreach (XmlElement element in this.Records(this.Open(), "hit"))
        {
            SearchHit hit = new SearchHit();
            hit.Url(element.GetAttribute("key"));
            hit.Title(element.GetAttribute("title"));
            // The stored site name is loaded into Note.
            hit.Note(element.GetAttribute("site"));
            hits.Add(hit);
        }
        return hits;
    }

    public void SaveHit(SearchHit hit)
    {
        XmlDocument document = this.Open();
        XmlElement element = this.Put(document, "hit", hit.Url());
        element.SetAttribute("title", hit.Title());
        element.SetAttribute("site", AppHelpers.GetSiteName(hit.Url()));
        this.Save(document);
    }

    public XmlNode FindHit(string url)
    {
        return this.FindRecord("hit", url);
    }

    public void RemoveHit(string url)
    {
        this.RemoveRecord("hit", url);
    }

    public List<ListFilter> LoadProfiles()
    {
        List<ListFilter> profiles = new List<ListFilter>();
        foreach (XmlElement element in this.Records(this.Open(), "profile"))
        {
            ListFilter profile = new ListFilter();
            profile.Name(element.GetAttribute("key"));
            profile.Title(element.GetAttribute("title"));
            profile.Author(element.GetAttribute("author"));
            profile.Artist(element.GetAttribute("artist"));
            profile.Summary(element.GetAttribute("summary"));
            profile.Status(element.GetAttribute("status"));
            // Enum.Parse throws when the mode attribute is missing or names no MatchMode value.
            profile.Mode((MatchMode)Enum.Parse(typeof(MatchMode), element.GetAttribute("mode")));
            // Appends to the lists the new ListFilter already holds.
            profile.IncludedGenres().AddRange(ReadList(element, "include"));
            profile.ExcludedGenres().AddRange(ReadList(element, "exclude"));
            // XmlConvert.ToBoolean accepts "true", "false", "1" and "0" and throws on anything
            // else, including a missing attribute.
            profile.BookmarkedOnly(XmlConvert.ToBoolean(element.GetAttribute("bookmarkedOnly")));
            profile.NewChaptersOnly(XmlConvert.ToBoolean(element.GetAttribute("newChaptersOnly")));
            profile.AllSites(XmlConvert.ToBoolean(element.GetAttribute("allSites")));
            profiles.Add(profile);
        }
        return profiles;
    }

    public void SaveProfile(ListFilter profile)
    {
        XmlDocument document = this.Open();
        XmlElement element = this.Put(document, "profile", profile.Name());
        element.SetAttribute("title", profile.Title());
        element.SetAttribute("author", profile.Author());
        element.SetAttribute("artist", profile.Artist());
        element.SetAttribute("summary", profile.Summary());
        element.SetAttribute("status", profile.Status());
        element.SetAttribute("mode", profile.Mode().ToString());
        WriteList(element, "include", profile.IncludedGenres());
        WriteList(element, "exclude", profile.ExcludedGenres());
        element.SetAttribute("bookmarkedOnly", XmlConvert.ToString(profile.BookmarkedOnly()));
        element.SetAttribute("newChaptersOnly", XmlConvert.ToString(profile.NewChaptersOnly()));
        element.SetAttribute("allSites", XmlConvert.ToString(profile.AllSites()));
        this.Save(document);
    }

    public XmlNode FindProfile(string name)
    {
        return this.FindRecord("profile", name);
    }

    public void RemoveProfile(string name)
    {
        this.RemoveRecord("profile", name);
    }
}
