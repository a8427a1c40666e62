/*
 * Downloads every chapter in a ScrapeJob's manga map to disk on a background thread, reporting
 * through Updated and ending with Completed. Begin creates the base folder and starts Process.
 * Process fetches a chapter's image links from the scrape engine when the chapter has none,
 * derives the chapter folder name and calls DownloadChapters. DownloadChapters starts up to
 * SiteSettings.MaxConnections FileDownloader instances and waits on isComplete. Each finished
 * downloader calls DownloadChaptersCom, which retires it, starts the next URL and advances
 * progress. urlList, orderDownloaded, downloaded and mangaPageList hold the current chapter's
 * state and are shared with that callback under locks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Web;
using System.Windows.Forms;

public sealed class DownloadJob
{
    public delegate void UpdateHandler(DownloadJob job);
    public delegate void DoneHandler(DownloadJob job);

    /// <summary>
    /// Process and the download callback invoke both delegates without a null check, so handlers
    /// must be assigned before Begin.
    /// </summary>
    public UpdateHandler Updated;
    public DoneHandler Completed;
    private ScrapeJob g_mangaInf;
    private Thread backgroundUpdateThread;
    /// <summary>
    /// Progress added per finished page. DownloadChapters derives it from the page count and the
    /// progress already recorded.
    /// </summary>
    private double onePercent;
    /// <summary>
    /// DownloadChaptersCom sets this when no downloader remains. DownloadChapters sleeps in a loop
    /// until it turns true.
    /// </summary>
    private Boolean isComplete;
    /// <summary>
    /// Created on first use in FinishingHelper and shared by all instances.
    /// </summary>
    private static Comparison<FileInfo> _FileInfoComparison;
    /// <summary>
    /// Downloaders running for the current chapter. It is also the outer lock that serializes
    /// starting, pausing and retiring them.
    /// </summary>
    private List<FileDownloader> mangaPageList = new List<FileDownloader>();
    /// <summary>
    /// Image URLs of the current chapter. Entries are removed as pages finish, and the next page to
    /// start is picked by index.
    /// </summary>
    private List<String> urlList = new List<string>();
    /// <summary>
    /// Page numbers as strings, parallel to urlList by index. Every removal from urlList removes
    /// the same index here, so the two stay aligned.
    /// </summary>
    private List<String> orderDownloaded = new List<string>();
    /// <summary>
    /// File names currently downloading, joined into the status message by FormatDownloading.
    /// </summary>
    private List<String> downloaded = new List<String>();
    /// <summary>
    /// Normalized chapter name set by Process. GetOutputFolder, addNumericalExtension and the
    /// status messages all read it.
    /// </summary>
    private String mangaDownloadFolderName = String.Empty;

    public DownloadJob() { }

    public DownloadJob(ScrapeJob mangaInf) { this.SetState(mangaInf); }

    public Thread GetWorker()
    {
        return backgroundUpdateThread;
    }

    public void SetWorker(Thread backgroundUpdateThread)
    {
        this.backgroundUpdateThread = backgroundUpdateThread;
    }

    public ScrapeJob GetState()
    {
        return g_mangaInf;
    }

    public void SetState(ScrapeJob g_mangaInf)
    {
        this.g_mangaInf = g_mangaInf;
    }

    public void Begin()
    {
        // A failure to create the folder is only shown in a message box, so the thread still
        // starts.
        EnsureDownloadFolder();
        this.SetWorker(new Thread(new ThreadStart(Process)));
        this.GetWorker().Start();
    }

    public void CreateWorker()
    {
        // Builds the worker without starting it; the caller starts it through GetWorker.
        this.SetWorker(new Thread(new ThreadStart(Process)));
    }

    private void EnsureDownloadFolder()
    {
        try
        {
            if (!Directory.Exists(GetState().get_manga_location()))
            {
                FileHelper.EnsureDirectory(GetState().get_manga_location());
            }
        }
        catch (Exception e)
        {
            MessageBox.Show(String.Format(StringResolver.GetString(-128652496), e.Message));
        }
    }

    /// <summary>
    /// Assigned as the engine's LogHandler during link lookup, so engine messages appear as the
    /// job's current message.
    /// </summary>
    private void OnEngineMessage(String message)
    {
        GetState().set_currentMessage(message);
        Updated(this);
    }

    public void Process()
    {
        // Without an engine the method returns at once, and neither Updated nor Completed fires.
        if (GetState().get_mangaEngine() != null)
        {
            // One retry budget serves the whole loop and is reset after a chapter succeeds or
            // gives up. With RetryAttempts 2, a failing lookup is tried three times: attempts goes
            // to 1, then 0, and -1 ends it. With -1, lookups repeat without limit.
            int attempts = SiteSettings.RetryAttempts;
            for (int i = 0; i < GetState().get_manga_map().Count; i++)
            {
                String manga_location = GetState().get_manga_map()[i].Title();

                // The title is rewritten in steps, each gated by its own setting, and always ends
                // with TextNormalizer.NormalizeText.
                if (SiteSettings.IsUseCache && TextExtractor.HasSingleNumberRun(manga_location))
                {
                    manga_location = TextExtractor.IncrementEmbeddedNumbers(manga_location);
                }

                if (SiteSettings.IsLoggingToFile)
                {
                    manga_location = TextExtractor.CollapseWhitespace(manga_location).Trim();
                }

                if (SiteSettings.IsPrefixChapterWithMangaTitle)
                {
                    // Prefixes the title with the part of the manga name that comes before a fixed
                    // marker, joined by a separator string.
                    String domainIndex = GetState().get_manga_name().Substring(0, GetState().get_manga_name().IndexOf(StringResolver.GetString(-128652521)));
                    manga_location = domainIndex + StringResolver.GetString(-128709956) + manga_location;
                }
                manga_location = TextNormalizer.NormalizeText(manga_location);

                GetState().set_status(StringResolver.GetString(-128652516));
                // Links are fetched only when the map entry has none. Entries that already carry
                // links skip the engine and go straight to download.
                if (GetState().get_manga_map()[i].get_imagelocation() == null || GetState().get_manga_map()[i].get_imagelocation().Count == 0)
                {
                    GetState().set_currentMessage(StringResolver.GetString(-128652530) + manga_location);
                    GetState().set_mangaComplete(-1d);
                    Updated(this);
                    GetState().get_mangaEngine().LogHandler = new SiteScraper3.LogCallback(OnEngineMessage);
                    GetState().get_manga_map()[i].set_imagelocation(GetState().get_mangaEngine().GetDownloadLinks(GetState().get_manga_map()[i]));
                    if (GetState().get_manga_map()[i].get_imagelocation() == null || GetState().get_manga_map()[i].get_imagelocation().Count == 0)
                    {
                        attempts--;
                        if (attempts >= 0 || SiteSettings.RetryAttempts == -1)
                        {
                            // Stepping i back and continuing re-runs the same chapter after a
                            // pause.
                            i--;
                            Thread.Sleep(Constants.PollIntervalMs);
                            continue;
                        }
                        // Out of retries: the budget resets, and the chapter, still without links,
                        // is skipped by the check below. It stays in the map, which later yields
                        // the incomplete message.
                        attempts = SiteSettings.RetryAttempts;
                    }
                    else
                    {
                        attempts = SiteSettings.RetryAttempts;
                    }
                }
                else
                {
                    // A chapter whose links were already known and whose progress reads 100
                    // restarts from 0, so DownloadChapters computes a fresh step.
                    if (GetState().get_mangaComplete() == 100d)
                    {
                        GetState().set_mangaComplete(0d);
                    }
                    Updated(this);
                }
                if (GetState().get_manga_map()[i].get_imagelocation() != null && GetState().get_manga_map()[i].get_imagelocation().Count != 0)
                {
                    mangaDownloadFolderName = manga_location;
                    urlList = GetState().get_manga_map()[i].get_imagelocation();
                    // Without stored file names, pages are numbered "0", "1", ... in URL order.
                    // addNumericalExtension later parses these numbers and adds one.
                    if (GetState().get_manga_map()[i].get_imageFileName() == null || GetState().get_manga_map()[i].get_imageFileName().Count == 0)
                    {
                        GetState().get_manga_map()[i].set_imageFileName(new List<String>());
                        for (int i2 = 0, n = urlList.Count; i2 < n; i2++)
                        {
                            GetState().get_manga_map()[i].get_imageFileName().Add(i2.ToString());
                        }
                    }
                    orderDownloaded = GetState().get_manga_map()[i].get_imageFileName();

                    DownloadChapters(GetState().get_manga_map()[i]);
                    // An entry is dropped only when its image list is empty after downloading. i
                    // is stepped back because RemoveAt shifts the next entry into slot i.
                    if (GetState().get_manga_map()[i].get_imagelocation().Count == 0)
                    {
                        GetState().get_manga_map().RemoveAt(i);
                        i--; // reset
                    }
                }
            }

            // Chapters left in the map are those whose links were never found or whose pages did
            // not all finish.
            if (GetState().get_manga_map().Count == 0)
            {
                GetState().set_currentMessage(Constants.CompletedMessage);
            }
            else
            {
                GetState().set_currentMessage(Constants.IncompleteMessage);
            }
            GetState().set_status(Constants.StoppedStatus);
            Updated(this);
            Completed(this);

            // Aborts the thread stored by SetWorker, which is the thread running Process when it
            // was started through Begin.
            GetWorker().Abort();
        }
    }

    private String FormatDownloading()
    {
        return AppHelpers.JoinNames(downloaded);
    }

    /// <summary>
    /// Returns the chapter subfolder under the manga location, creating it if needed. It returns
    /// the manga location itself when chapter folders are off or creation fails. Trailing dots are
    /// stripped because Windows drops them from folder names, which would make the combined path
    /// differ from the created folder. For example, "Vol. 1." becomes "Vol. 1".
    /// </summary>
    private String GetOutputFolder()
    {
        String folderOutput = string.Empty;
        if (!SiteSettings.IsNoChapterFolders)
        {
            DirectoryInfo info = new DirectoryInfo(GetState().get_manga_location());
            try
            {
                String _chapter = TextExtractor.RemoveSymbols(mangaDownloadFolderName);
                while (_chapter.EndsWith("."))
                {
                    _chapter = _chapter.Remove(_chapter.Length - 1, 1);
                }
                info.CreateSubdirectory(_chapter);
                folderOutput = Path.Combine(GetState().get_manga_location(), _chapter);
            }
            catch
            {
                folderOutput = GetState().get_manga_location();
            }
        }
        else
        {
            folderOutput = GetState().get_manga_location();
        }
        return folderOutput;
    }

    /// <summary>
    /// Builds one page's file name from its URL: the last path segment, given a dot extension. With
    /// numbered names, or an engine that follows redirects, the name becomes the formatted i + 1
    /// plus the extension; otherwise the URL name is decoded and normalized. Finally the name is
    /// shortened so folder plus name stays under 259 characters.
    /// </summary>
    private String addNumericalExtension(String imagelocation, String folderOutput, int i)
    {
        String fileName = TextExtractor.TextAfterLastSeparator(imagelocation);
        fileName = TextExtractor.EnsureDotExtension(fileName);
        Boolean save_as_chapter = true;
        if (SiteSettings.IsNumberFileNames || GetState().get_mangaEngine().FollowRedirects)
        {
            try
            {
                String extension = ".jpg";
                int i_ext;
                // Two sites always get ".jpg". For other sites the extension is the four
                // characters from the last dot, such as ".png". A shorter tail throws into the
                // empty catch, leaving save_as_chapter true and the URL name in use.
                if (GetState().get_mangaEngine().SiteName != StringResolver.GetString(-128696266) && GetState().get_mangaEngine().SiteName != StringResolver.GetString(-128694656))
                {
                    i_ext = fileName.LastIndexOf(".");
                    extension = fileName.Substring(i_ext, 4);
                }
                // i is the parsed page number, or -1 when parsing failed, so page 4 becomes the
                // formatted value 5.
                String extPlus = String.Format(StringResolver.GetString(-128699109), i + 1);
                fileName = extPlus + extension;
                save_as_chapter = false;
            }
            catch
            {
            }
        }

        if (save_as_chapter)
        {
            fileName = HttpUtility.UrlDecode(fileName);
            fileName = TextNormalizer.NormalizeText(fileName);
            if (SiteSettings.IsVerboseOutput)
            {
                fileName = TextExtractor.IncrementPageNumber(fileName);
            }
        }

        try
        {
            if (SiteSettings.IsPrefixFileNamesWithChapter)
            {
                fileName = TextExtractor.ShortenPath(fileName, mangaDownloadFolderName, folderOutput);
            }
            else if ((folderOutput + fileName).Length >= 259)
            {
                // Leading characters are dropped one at a time, and the sum omits the separator.
                // For example, a 250-character folder and a 12-character name total 262, so four
                // characters are removed to reach 258.
                while ((folderOutput + fileName).Length >= 259)
                {
                    fileName = fileName.Remove(0, 1);
                }
            }
        }
        catch
        {
            ErrorLog.ShowMessage(String.Format("Could not separate the folder: {0}", imagelocation));
        }

        return fileName;
    }

    /// <summary>
    /// Returns fileName unchanged when combining it with folderOutput resolves inside that folder;
    /// otherwise it returns only the last segment, so "../a/p1.jpg" becomes "p1.jpg". The trailing
    /// separator on baseFolder keeps a sibling such as "out2" from matching base "out", and the
    /// comparison ignores case. An empty or dots-only segment throws IOException, which the callers
    /// catch and log.
    /// </summary>
    private static String KeepInFolder(String folderOutput, String fileName)
    {
        String baseFolder = Path.GetFullPath(String.IsNullOrEmpty(folderOutput) ? "." : folderOutput);
        if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseFolder += Path.DirectorySeparatorChar;
        }
        String target = Path.GetFullPath(Path.Combine(baseFolder, fileName));
        if (target.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
        {
            return fileName;
        }
        String name = Path.GetFileName(fileName);
        if (String.IsNullOrEmpty(name) || name.Trim('.').Length == 0)
        {
            throw new IOException(String.Format("Invalid file name: {0}", fileName));
        }
        return name;
    }

    /// <summary>
    /// Downloads the current chapter's urlList into its folder and blocks until every downloader
    /// has reported back, then runs FinishingHelper. Any exception is logged as a warning, and
    /// Process moves on.
    /// </summary>
    private void DownloadChapters(LinkItem mangaMap)
    {
        try
        {
            isComplete = false;
            int threads = SiteSettings.MaxConnections;
            downloaded = new List<string>();

            GetState().set_currentMessage(StringResolver.GetString(-128652475) + mangaDownloadFolderName);
            Updated(this);
            // With 20 URLs and progress 0, divide is 20 and onePercent is 5.0. With progress at
            // 50, divide is 40 and onePercent is 2.5, so the remaining half is spread over the
            // pages. The step is computed before empty URLs are removed.
            double divide = (urlList.Count * 100d) / (100d - GetState().get_mangaComplete());
            onePercent = Math.Round((1d / divide) * 100d, 1);
            // Empty entries are removed from both parallel lists at the same index. i is stepped
            // back because removal shifts the next entry into place.
            for (int i = 0; i < urlList.Count; i++)
            {
                // In case it somehow gets empty through all the URL cleaning process
                if (String.Empty == urlList[i])
                {
                    orderDownloaded.RemoveAt(i);
                    urlList.RemoveAt(i);
                    i--;
                }
            }
            String folderFound = String.Empty;
            String folderOutput = GetOutputFolder();

            Boolean isInnerMessage = false;

            // Only the first MaxConnections URLs get downloaders here. DownloadChaptersCom starts
            // each further URL as an earlier one finishes.
            for (int i = 0; i < threads; i++)
            {
                if (urlList.Count > i)
                {
                    String imagelocation = urlList[i];
                    // A URL containing the marker carries its own target name, taken from three
                    // characters past the marker's last occurrence. Any such URL makes
                    // FinishingHelper group the folder's files afterwards.
                    if (imagelocation.Contains(StringResolver.GetString(-128699058)))
                    {
                        if (!isInnerMessage)
                        {
                            isInnerMessage = true;
                        }
                        int lastSlash = imagelocation.LastIndexOf(StringResolver.GetString(-128699058));
                        int length = imagelocation.Length - lastSlash;
                        folderFound = imagelocation.Substring(lastSlash + 3, length - 3);
                    }
                    else
                    {
                        folderFound = addNumericalExtension(imagelocation, folderOutput, NumberParser.ParseInt(orderDownloaded[i], -1));
                    }
                    folderFound = KeepInFolder(folderOutput, folderFound);

                    // When the chapter URL contains a fixed marker, it becomes the engine's
                    // BaseUrl, which every downloader receives.
                    if (mangaMap.Url().Contains(StringResolver.GetString(-128652384)))
                    {
                        GetState().get_mangaEngine().BaseUrl = mangaMap.Url();
                    }
                    FileDownloader retrieve = new FileDownloader(imagelocation, Path.Combine(folderOutput, folderFound), GetState().get_mangaEngine().BaseUrl, i);
                    retrieve.Completed = new FileDownloader.DownloadFinishedHandler(DownloadChaptersCom);
                    downloaded.Add(folderFound);
                    mangaPageList.Add(retrieve);
                }
            }

            GetState().set_currentMessage(StringResolver.GetString(-128652475) + mangaDownloadFolderName + StringResolver.GetString(-128652370) + FormatDownloading() + StringResolver.GetString(-128688065));
            // Starting the downloaders inside the lock stops an early completion callback, which
            // also locks mangaPageList, from changing the list while this loop enumerates it.
            lock (mangaPageList)
            {
                foreach (FileDownloader retrieve in mangaPageList)
                {
                    retrieve.Start();
                }
                Updated(this);
            }

            // Polls once a second until the last DownloadChaptersCom call sets isComplete.
            while (!isComplete)
            {
                Thread.Sleep(1000);
            }

            FinishingHelper(folderOutput, isInnerMessage);
        }
        catch (Exception e)
        {
            ErrorLog.LogWarning(e.Message + StringResolver.GetString(-128652351));
        }
    }

    /// <summary>
    /// Post-processes a finished chapter folder: it optionally groups dot-less files, then archives
    /// according to SiteSettings.ArchiveType. Errors are logged, not rethrown.
    /// </summary>
    private void FinishingHelper(String folderOutput, Boolean is_inner_message)
    {
        try
        {
            if (is_inner_message)
            {
                GetState().set_currentMessage("Checking files in folder...");
                Updated(this);
                DirectoryInfo info = new DirectoryInfo(folderOutput);
                List<FileInfo> files = new List<FileInfo>();
                files.AddRange(info.GetFiles());
                if (_FileInfoComparison == null)
                {
                    _FileInfoComparison = new Comparison<FileInfo>(Compare);
                }
                // Sorting by name puts dot-less files that share their first three characters next
                // to each other. Each change of that prefix opens a new FileGroup, so abc1, abc2
                // and xyz1 give two groups.
                files.Sort(_FileInfoComparison);
                List<FileGroup> zips = new List<FileGroup>();
                FileGroup zip = new FileGroup(folderOutput, mangaDownloadFolderName);
                String hold = String.Empty;
                foreach (FileInfo fileInfo in files)
                {
                    if (!fileInfo.Name.Contains("."))
                    {
                        String prefix = fileInfo.Name.Substring(0, 3);
                        if (prefix != hold)
                        {
                            zip = new FileGroup(folderOutput, mangaDownloadFolderName);
                            zips.Add(zip);
                            hold = prefix;
                        }
                        FileEntry dFile = new FileEntry(fileInfo.Name, fileInfo.FullName);
                        zip.GetFiles().Add(dFile);
                    }
                }
                foreach (FileGroup zip2 in zips)
                {
                    zip2.Create();
                }

            }
            // Archiving runs only once a folder is complete. With chapter folders, that means
            // urlList is empty. Without them, all chapters share one folder, so it is archived
            // only when urlList is empty and this is the last map entry. Process has not yet
            // removed the current entry, hence Count == 1.
            if (SiteSettings.ArchiveType != OutputFormat.NONE)
            {
                Boolean zipChapterNon = true;
                if (SiteSettings.IsNoChapterFolders)
                {
                    zipChapterNon = false;
                    if (urlList.Count == 0 && GetState().get_manga_map().Count == 1)
                    {
                        zipChapterNon = true;
                    }
                }
                else if (urlList.Count > 0)
                {
                    zipChapterNon = false;
                }

                if (zipChapterNon)
                {
                    // ZIP, CBZ and PDF output replace a chapter subfolder with the output file;
                    // the shared manga location is never deleted. HTML output leaves the folder in
                    // place.
                    if (SiteSettings.ArchiveType == OutputFormat.ZIP)
                    {
                        GetState().set_currentMessage(StringResolver.GetString(-128710725));
                        Updated(this);
                        ZipHelper.ZipDirectory(folderOutput, folderOutput + ".zip");
                        if (!SiteSettings.IsNoChapterFolders)
                        {
                            FileHelper.DeleteDirectory(folderOutput);
                        }
                    }
                    else if (SiteSettings.ArchiveType == OutputFormat.CBZ)
                    {
                        GetState().set_currentMessage(StringResolver.GetString(-128710768));
                        Updated(this);
                        ZipHelper.ZipDirectory(folderOutput, folderOutput + ".cbz");
                        if (!SiteSettings.IsNoChapterFolders)
                        {
                            FileHelper.DeleteDirectory(folderOutput);
                        }
                    }
                    else if (SiteSettings.ArchiveType == OutputFormat.PDF)
                    {
                        GetState().set_currentMessage(StringResolver.GetString(-128652304));
                        Updated(this);
                        PdfUtil.CompileFolder(folderOutput, folderOutput + ".pdf");
                        if (!SiteSettings.IsNoChapterFolders)
                        {
                            FileHelper.DeleteDirectory(folderOutput);
                        }
                    }
                    else if (SiteSettings.ArchiveType == OutputFormat.HTML)
                    {
                        GetState().set_currentMessage(StringResolver.GetString(-128652312));
                        Updated(this);
                        AppHelpers.WriteHtml(folderOutput, mangaDownloadFolderName);
                    }
                }
            }
        }
        catch (Exception e)
        {
            ErrorLog.LogWarning(e.Message);
        }
    }

    /// <summary>
    /// Culture-sensitive comparison of file names, used to sort before grouping.
    /// </summary>
    private static int Compare(FileInfo x, FileInfo y)
    {
        return x.Name.CompareTo(y.Name);
    }

    /// <summary>
    /// Completion callback for each FileDownloader. Complete is the page URL, and threadKill says
    /// whether to retire that URL from urlList. The callback removes the downloader, starts the
    /// next page if one remains, and updates status and progress. It sets isComplete when no
    /// downloader is left.
    /// </summary>
    private void DownloadChaptersCom(FileDownloader retrieve, String Complete, Boolean threadKill)
    {
        try
        {
            String cur_image = StringResolver.GetString(-128652475) + mangaDownloadFolderName + StringResolver.GetString(-128652235);
            int allow, index_url, url_length;

            // Locks are always taken in the order mangaPageList, urlList, orderDownloaded,
            // downloaded. Other methods lock only mangaPageList, so keeping this order prevents
            // callbacks from deadlocking each other.
            lock (mangaPageList)
            {
                lock (urlList)
                {
                    lock (orderDownloaded)
                    {
                        lock (downloaded)
                        {
                            // allow, the GetRetryCount of the most recently added downloader,
                            // picks the urlList index to start next. Removing a finished URL
                            // shifts later entries down by one, so with threadKill the same index
                            // already names the next page. Without a removal, allow is incremented
                            // instead.
                            allow = mangaPageList[mangaPageList.Count - 1].GetRetryCount();
                            mangaPageList.Remove(retrieve);
                            downloaded.Remove(Path.GetFileName(retrieve.GetFilePath()));
                            if (threadKill)
                            {
                                if (urlList.Contains(Complete))
                                {
                                    index_url = urlList.IndexOf(Complete);
                                    orderDownloaded.RemoveAt(index_url);
                                    urlList.Remove(Complete);
                                }
                            }
                            else
                            {
                                allow++;
                            }

                            // When allow is past the end, no new downloader starts, and the number
                            // of active ones shrinks toward zero.
                            if (urlList.Count > allow)
                            {
                                String folderOutput = GetOutputFolder();
                                String imagelocation = urlList[allow];
                                String fold = String.Empty;
                                if (imagelocation.Contains(StringResolver.GetString(-128699058)))
                                {
                                    index_url = imagelocation.LastIndexOf(StringResolver.GetString(-128699058));
                                    url_length = imagelocation.Length - index_url;
                                    fold = imagelocation.Substring(index_url + 3, url_length - 3);
                                }
                                else
                                {
                                    fold = addNumericalExtension(imagelocation, folderOutput, NumberParser.ParseInt(orderDownloaded[allow], -1));
                                }
                                fold = KeepInFolder(folderOutput, fold);

                                FileDownloader retrieve2 = new FileDownloader(imagelocation, Path.Combine(folderOutput, fold), GetState().get_mangaEngine().BaseUrl, allow);
                                retrieve2.Completed = new FileDownloader.DownloadFinishedHandler(DownloadChaptersCom);
                                downloaded.Add(fold);
                                mangaPageList.Add(retrieve2);
                                retrieve2.Start();
                            }

                            if (downloaded.Count > 0)
                            {
                                cur_image = StringResolver.GetString(-128652475) + mangaDownloadFolderName + StringResolver.GetString(-128652370) + FormatDownloading() + StringResolver.GetString(-128688065);
                            }
                        }
                    }
                }
            }

            ScrapeJob state = GetState();
            // The state lock keeps message and progress updates from different callbacks from
            // interleaving.
            lock (state)
            {
                GetState().set_currentMessage(cur_image);
                if (threadKill)
                {
                    AddProgress();
                }
            }
            Updated(this);

            // The last retiring callback sets progress to 100, overriding AddProgress's cap of 99,
            // and releases the wait loop in DownloadChapters.
            lock (mangaPageList)
            {
                if (mangaPageList.Count == 0)
                {
                    isComplete = true;
                    GetState().set_mangaComplete(100d);
                    Updated(this);
                }
            }
        }
        catch (Exception e)
        {
            ErrorLog.LogWarning(e.Message + StringResolver.GetString(-128652250));
        }
    }

    /// <summary>
    /// Adds onePercent, rounds to one decimal and caps at 99. For example, 20 pages at 5.0 would
    /// reach 100, but progress stops at 99 until the final callback sets 100.
    /// </summary>
    private void AddProgress()
    {
        ScrapeJob state = GetState();
        state.set_mangaComplete(state.get_mangaComplete() + onePercent);
        GetState().set_mangaComplete(Math.Round(GetState().get_mangaComplete(), 1));
        if (GetState().get_mangaComplete() > 99d)
        {
            GetState().set_mangaComplete(99d);
        }
    }

    /// <summary>
    /// Cancels every active downloader. The lock keeps completion callbacks from changing
    /// mangaPageList during the loop.
    /// </summary>
    public void PauseAll()
    {
        GetState().get_mangaEngine().NotifyStarted();
        lock (mangaPageList)
        {
            foreach (FileDownloader retrieve in mangaPageList)
            {
                retrieve.Cancel();
            }
        }
    }

    /// <summary>
    /// Restarts each downloader still listed in mangaPageList, under the same lock.
    /// </summary>
    public void StartAll()
    {
        GetState().get_mangaEngine().NotifyStopped();
        lock (mangaPageList)
        {
            foreach (FileDownloader retrieve in mangaPageList)
            {
                retrieve.Start();
            }
        }
    }
}
