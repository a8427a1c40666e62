/*
 * Downloads a set of pages in parallel, one FetchWorker per URL, and returns each worker's
 * extracted text in the same order as the input URLs. FetchAll adds itself to the site's Listeners
 * while it waits, so Pause and Resume can reach its workers. It blocks until every worker has
 * called OnFetched, then removes itself from Listeners.
 */
using System.Collections.Generic;
using System.Threading;

public sealed class ChapterFetcher
{
    private SiteScraper3 site;
    private List<string> pageUrls;
    private string pattern;
    private List<FetchWorker> workers = new List<FetchWorker>();
    private string[] results;
    private int pending;

    public ChapterFetcher(SiteScraper3 site, List<string> pageUrls, string startMarker, string endMarker)
    {
        this.site = site;
        this.pageUrls = pageUrls;
        // If the end marker already contains "(", it is used as the whole pattern. Otherwise the
        // capture is built between the markers, so "<b>" and "</b>" give "<b>(.*?)</b>".
        this.pattern = endMarker.Contains("(") ? endMarker : startMarker + "(.*?)" + endMarker;
    }

    public List<string> FetchAll()
    {
        lock (site.Listeners)
        {
            site.Listeners.Add(this);
        }
        lock (workers)
        {
            // With an empty URL list, pending starts at 0, the wait loop is skipped and an empty
            // list is returned.
            results = new string[pageUrls.Count];
            pending = pageUrls.Count;
            foreach (string url in pageUrls)
            {
                FetchWorker worker = new FetchWorker(string.Empty, pattern, url, SiteSettings.RetryAttempts, site.SaveCookies, site.Cookies);
                worker.Callback = new FetchWorker.CompletedHandler(OnFetched);
                workers.Add(worker);
                worker.Start();
            }
            while (pending > 0)
            {
                // Wait releases the lock on workers, which lets OnFetched enter and decrement
                // pending. The loop re-checks pending after every wake-up.
                Monitor.Wait(workers);
            }
        }
        lock (site.Listeners)
        {
            site.Listeners.Remove(this);
        }
        return new List<string>(results);
    }

    private void OnFetched(FetchWorker sender, string result)
    {
        lock (workers)
        {
            // Each worker's index in workers matches its URL's index, because workers were added
            // in URL order. Results therefore line up with pageUrls.
            results[workers.IndexOf(sender)] = result;
            pending--;
            Monitor.PulseAll(workers);
        }
    }

    public void Pause()
    {
        lock (workers)
        {
            foreach (FetchWorker worker in workers)
            {
                worker.Suspend();
            }
        }
    }

    public void Resume()
    {
        lock (workers)
        {
            foreach (FetchWorker worker in workers)
            {
                worker.Resume();
            }
        }
    }
}
