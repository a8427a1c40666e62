using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

// BoardBuilder's queue as MainForm drives it over its download list. The jobs have no chapters,
// so a started job runs DownloadJob.Process to its end without fetching anything.
[Collection("Program state")]
public class QueueTests : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "queue_" + Guid.NewGuid().ToString("N"));
	private readonly List<DownloadJob> downloads = new List<DownloadJob>();
	private readonly List<string> done = new List<string>();

	public QueueTests()
	{
		foreach (string id in new[] { "a", "b", "c", "d" })
		{
			// Made here: FileHelper.EnsureDirectory splits at a backslash and would show a message box on '/'.
			Directory.CreateDirectory(Path.Combine(folder, id));
			ScrapeJob state = new ScrapeJob(id, "Manga " + id, AppHelpers.GetScrapers()[0], Path.Combine(folder, id), string.Empty, 0, new List<LinkItem>(), Constants.StoppedStatus, 0);
			DownloadJob job = new DownloadJob(state);
			job.Updated = delegate (DownloadJob j) { };
			job.Completed = delegate (DownloadJob j) { lock (done) { done.Add(j.GetState().get_jobId()); Monitor.PulseAll(done); } };
			job.CreateWorker();
			downloads.Add(job);
		}
	}

	public void Dispose()
	{
		if (Directory.Exists(folder))
		{
			Directory.Delete(folder, true);
		}
	}

	private int Queue(string id)
	{
		return BoardBuilder.FindByName(downloads, id).GetState().get_queue();
	}

	private void WaitDone(int count)
	{
		lock (done)
		{
			while (done.Count < count)
			{
				Assert.True(Monitor.Wait(done, 10000), "a started job never completed");
			}
		}
	}

	[Fact]
	public void JobsJoinTheQueueAtTheEndAndLeaveItWithoutGaps()
	{
		List<string> updated = new List<string>();
		BoardBuilder.UpdateHandler onUpdate = delegate (DownloadJob job) { updated.Add(job.GetState().get_jobId()); };
		BoardBuilder.Updated += onUpdate;
		try
		{
			BoardBuilder.AddToQueue(downloads, "a");
			BoardBuilder.AddToQueue(downloads, "c");
			BoardBuilder.AddToQueue(downloads, "b");
			BoardBuilder.AddToQueue(downloads, "nobody");
			Assert.Equal(new[] { 1, 3, 2, 0 }, new[] { Queue("a"), Queue("b"), Queue("c"), Queue("d") });
			Assert.Equal(new[] { downloads[0], downloads[2], downloads[1] }, BoardBuilder.QueuedJobs(downloads));

			updated.Clear();
			BoardBuilder.RemoveFromQueue(downloads, "c");
			Assert.Equal(new[] { 1, 2, 0 }, new[] { Queue("a"), Queue("b"), Queue("c") });
			Assert.Equal(new[] { "c", "b" }, updated);

			// A removed row leaves the list; the rest move up.
			downloads.Remove(BoardBuilder.FindByName(downloads, "a"));
			BoardBuilder.RenumberQueue(downloads);
			Assert.Equal(1, Queue("b"));
			Assert.Null(BoardBuilder.FindByName(downloads, "a"));
		}
		finally
		{
			BoardBuilder.Updated -= onUpdate;
		}
	}

	[Fact]
	public void StartQueueRunsQueuedJobsInOrderUpToTheMax()
	{
		foreach (string id in new[] { "a", "b", "c" })
		{
			BoardBuilder.AddToQueue(downloads, id);
		}
		// "a" is already running, so with a max of 2 only "b" may start.
		BoardBuilder.FindByName(downloads, "a").GetState().set_status(Constants.RunningStatus);

		BoardBuilder.StartQueue(downloads, 2);
		WaitDone(1);
		Assert.Equal(new[] { "b" }, done);
		DownloadJob c = BoardBuilder.FindByName(downloads, "c");
		Assert.Equal(ThreadState.Unstarted, c.GetWorker().ThreadState);
		Assert.Equal(Constants.CompletedMessage, BoardBuilder.FindByName(downloads, "b").GetState().get_currentMessage());

		// As MainForm does when a queued job completes: drop it, renumber, start the queue again.
		DownloadJob b = BoardBuilder.FindByName(downloads, "b");
		downloads.Remove(b);
		b.GetState().set_queue(0);
		BoardBuilder.RenumberQueue(downloads);
		Assert.Equal(2, Queue("c"));
		BoardBuilder.StartQueue(downloads, 2);
		WaitDone(2);
		Assert.Equal(new[] { "b", "c" }, done);
		Assert.Equal(Constants.StoppedStatus, c.GetState().get_status());
		Assert.Equal(0, Queue("d"));
	}
}
