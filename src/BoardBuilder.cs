/*
 * Controls download jobs by id. It resumes or suspends their worker threads and keeps a run queue
 * stored in each job's state, where 0 means not queued and 1, 2, 3 and so on give the order. Every
 * change raises Updated with the affected job so listeners can refresh. StartQueue and StopQueue
 * walk the queued jobs in queue order and call Resume and Stop on them.
 */
using System.Collections.Generic;
using System.Threading;

public static class BoardBuilder
{
    public delegate void UpdateHandler(DownloadJob job);
    public static event UpdateHandler Updated;

    private static void OnUpdated(DownloadJob job)
    {
        if (Updated != null)
        {
            Updated(job);
        }
    }

    /// <summary>
    /// Despite the name, this matches on jobId. It returns the first match, or null.
    /// </summary>
    public static DownloadJob FindByName(List<DownloadJob> jobs, string id)
    {
        foreach (DownloadJob job in jobs)
        {
            if (job.GetState().get_jobId() == id)
            {
                return job;
            }
        }
        return null;
    }

    /// <summary>
    /// The status is set before the thread is checked. A missing worker, or one that is unstarted,
    /// stopped or aborted, is started fresh through Begin. A live worker is resumed first if it is
    /// suspended, and then StartAll is called.
    /// </summary>
    public static void Resume(List<DownloadJob> jobs, string id)
    {
        DownloadJob job = FindByName(jobs, id);
        if (job == null)
        {
            return;
        }
        job.GetState().set_status(Constants.RunningStatus);
        Thread worker = job.GetWorker();
        if (worker == null || (worker.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped | ThreadState.Aborted)) != 0)
        {
            job.Begin();
        }
        else
        {
            if ((worker.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) != 0)
            {
                worker.Resume();
            }
            job.StartAll();
        }
        OnUpdated(job);
    }

    /// <summary>
    /// Suspends only a worker that is alive and not already suspended, and calls PauseAll first.
    /// The status becomes stopped and Updated is raised even when there is no thread to suspend.
    /// </summary>
    public static void Stop(List<DownloadJob> jobs, string id)
    {
        DownloadJob job = FindByName(jobs, id);
        if (job == null)
        {
            return;
        }
        job.GetState().set_status(Constants.StoppedStatus);
        Thread worker = job.GetWorker();
        if (worker != null && (worker.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped | ThreadState.Aborted | ThreadState.Suspended | ThreadState.SuspendRequested)) == 0)
        {
            job.PauseAll();
            worker.Suspend();
        }
        OnUpdated(job);
    }

    /// <summary>
    /// Keeps only jobs whose position is above zero, sorted ascending. For example, positions 3, 0
    /// and 1 give the jobs at 1 and then 3.
    /// </summary>
    public static List<DownloadJob> QueuedJobs(List<DownloadJob> jobs)
    {
        List<DownloadJob> queued = new List<DownloadJob>();
        foreach (DownloadJob job in jobs)
        {
            if (job.GetState().get_queue() > 0)
            {
                queued.Add(job);
            }
        }
        queued.Sort(delegate (DownloadJob x, DownloadJob y) { return x.GetState().get_queue().CompareTo(y.GetState().get_queue()); });
        return queued;
    }

    public static void AddToQueue(List<DownloadJob> jobs, string id)
    {
        DownloadJob job = FindByName(jobs, id);
        if (job == null)
        {
            return;
        }
        // Places the job after the current queue. For example, with two jobs queued the new one
        // gets position 3.
        job.GetState().set_queue(QueuedJobs(jobs).Count + 1);
        OnUpdated(job);
    }

    public static void RemoveFromQueue(List<DownloadJob> jobs, string id)
    {
        DownloadJob job = FindByName(jobs, id);
        if (job == null)
        {
            return;
        }
        job.GetState().set_queue(0);
        OnUpdated(job);
        // Closes the gap left by the removal. For example, positions 1 and 3 become 1 and 2.
        RenumberQueue(jobs);
    }

    /// <summary>
    /// Raises Updated only for jobs whose position actually changes.
    /// </summary>
    public static void RenumberQueue(List<DownloadJob> jobs)
    {
        int position = 1;
        foreach (DownloadJob job in QueuedJobs(jobs))
        {
            if (job.GetState().get_queue() != position)
            {
                job.GetState().set_queue(position);
                OnUpdated(job);
            }
            position++;
        }
    }

    /// <summary>
    /// Queued jobs that are already running count toward max. For example, with max 2 and one job
    /// running, only one more is started. Completed jobs are skipped, and running jobs outside the
    /// queue are not counted.
    /// </summary>
    public static void StartQueue(List<DownloadJob> jobs, int max)
    {
        List<DownloadJob> queued = QueuedJobs(jobs);
        int running = 0;
        foreach (DownloadJob job in queued)
        {
            if (job.GetState().get_status() == Constants.RunningStatus)
            {
                running++;
            }
        }
        foreach (DownloadJob job in queued)
        {
            if (running >= max)
            {
                break;
            }
            if (job.GetState().get_status() != Constants.RunningStatus && job.GetState().get_currentMessage() != Constants.CompletedMessage)
            {
                Resume(jobs, job.GetState().get_jobId());
                running++;
            }
        }
    }

    /// <summary>
    /// Stops only queued jobs that are running. Jobs outside the queue are left alone.
    /// </summary>
    public static void StopQueue(List<DownloadJob> jobs)
    {
        foreach (DownloadJob job in QueuedJobs(jobs))
        {
            if (job.GetState().get_status() == Constants.RunningStatus)
            {
                Stop(jobs, job.GetState().get_jobId());
            }
        }
    }
}
