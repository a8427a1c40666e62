/*
 * Lets the user reorder or drop queued download jobs. Only jobs with a queue number above zero are
 * listed, in ascending order. OK hands listeners a table that maps each remaining job ID to its
 * new position, starting at 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed class QueueManagerForm : Form
{
	public delegate void OrderChangedHandler(Hashtable order);

	public OrderChangedHandler OrderChanged;

	private List<DownloadJob> queued = new List<DownloadJob>();

	private ListBox queueListBox;

	private Button upButton;

	private Button downButton;

	private Button removeButton;

	private Button okButton;

	public QueueManagerForm(List<DownloadJob> jobs)
	{
		InitializeComponent();
		foreach (DownloadJob job in jobs)
		{
			if (job.GetState().get_queue() > 0)
			{
				queued.Add(job);
			}
		}
		// List.Sort is not stable, so jobs with equal queue numbers can come out in any relative
		// order.
		queued.Sort(delegate(DownloadJob first, DownloadJob second) { return first.GetState().get_queue().CompareTo(second.GetState().get_queue()); });
		FillList(0);
	}

	/// <summary>
	/// Rebuilds the list from queued. The selection is set only when the index is below the item
	/// count.
	/// </summary>
	private void FillList(int selected)
	{
		queueListBox.Items.Clear();
		foreach (DownloadJob job in queued)
		{
			queueListBox.Items.Add(job.GetState().get_manga_name());
		}
		if (selected < queueListBox.Items.Count)
		{
			queueListBox.SelectedIndex = selected;
		}
	}

	private void MoveSelected(int offset)
	{
		int index = queueListBox.SelectedIndex;
		// Ignores a move when nothing is selected or the target would fall outside the list.
		if (index < 0 || index + offset < 0 || index + offset >= queued.Count)
		{
			return;
		}
		DownloadJob job = queued[index];
		queued.RemoveAt(index);
		queued.Insert(index + offset, job);
		FillList(index + offset);
	}

	private void upButton_Click(object sender, EventArgs e)
	{
		MoveSelected(-1);
	}

	private void downButton_Click(object sender, EventArgs e)
	{
		MoveSelected(1);
	}

	private void removeButton_Click(object sender, EventArgs e)
	{
		int index = queueListBox.SelectedIndex;
		if (index >= 0)
		{
			queued.RemoveAt(index);
			// Keeps the same position selected, or the new last one. For example, removing index 2
			// of 3 selects index 1. Removing the only job passes -1, which clears the selection.
			FillList(Math.Min(index, queued.Count - 1));
		}
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		Hashtable order = new Hashtable();
		for (int i = 0; i < queued.Count; i++)
		{
			// Removed jobs get no entry, so listeners see only the jobs still in the list.
			order[queued[i].GetState().get_jobId()] = i + 1;
		}
		if (OrderChanged != null)
		{
			OrderChanged(order);
		}
		Close();
	}

	private void InitializeComponent()
	{
		queueListBox = new ListBox();
		upButton = new Button();
		downButton = new Button();
		removeButton = new Button();
		okButton = new Button();
		SuspendLayout();
		queueListBox.Location = new Point(12, 12);
		queueListBox.Size = new Size(300, 212);
		upButton.Location = new Point(318, 12);
		upButton.Size = new Size(75, 23);
		upButton.Text = "Up";
		upButton.Click += new EventHandler(upButton_Click);
		downButton.Location = new Point(318, 41);
		downButton.Size = new Size(75, 23);
		downButton.Text = "Down";
		downButton.Click += new EventHandler(downButton_Click);
		removeButton.Location = new Point(318, 70);
		removeButton.Size = new Size(75, 23);
		removeButton.Text = "Remove";
		removeButton.Click += new EventHandler(removeButton_Click);
		okButton.Location = new Point(318, 201);
		okButton.Size = new Size(75, 23);
		okButton.Text = "OK";
		okButton.Click += new EventHandler(okButton_Click);
		ClientSize = new Size(405, 236);
		Controls.Add(queueListBox);
		Controls.Add(upButton);
		Controls.Add(downButton);
		Controls.Add(removeButton);
		Controls.Add(okButton);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Queue manager";
		ResumeLayout(false);
	}
}
