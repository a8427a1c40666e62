/*
 * Static helpers for WinForms grids and lists, and for bringing another process's window to the
 * front. The ListBox and ListView replace and remove helpers look up an index first, then queue
 * the change on the control's thread with BeginInvoke, checking the index against the item count
 * again when it runs because the list may have shrunk meanwhile. Window activation calls user32
 * ShowWindow with 9 (SW_RESTORE) and then SetForegroundWindow.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class WindowHelper
{
    [DllImport("User32", SetLastError = false)]
    private static extern int SetForegroundWindow(IntPtr ptr);

    [DllImport("User32.DLL")]
    private static extern bool ShowWindow(IntPtr ptr, int val);

    [DllImport("user32.dll")]
    public static extern void EnableWindow(IntPtr ptr, bool bl);

    public WindowHelper()
    {
    }

    /// <summary>
    /// Returns the first row whose cell in columnName equals caption, or -1. Only caption is
    /// trimmed, the match is case-sensitive, and cells holding null are skipped.
    /// </summary>
    public static int FindDataGridRow(DataGridView dataGridView1, string columnName, string caption)
    {
        for (int i = 0; i < dataGridView1.Rows.Count; i++)
        {
            if (dataGridView1.Rows[i].Cells[columnName].Value != null && dataGridView1.Rows[i].Cells[columnName].Value.ToString() == caption.Trim())
            {
                return i;
            }
        }
        return -1;
    }

    public static void ClearGridSelection(DataGridView dataGridView1)
    {
        for (int i = 0; i < dataGridView1.Rows.Count; i++)
        {
            dataGridView1.Rows[i].Selected = false;
        }
    }

    public static void SelectAllGridRows(DataGridView dataGridView1)
    {
        for (int i = 0; i < dataGridView1.Rows.Count; i++)
        {
            dataGridView1.Rows[i].Selected = true;
        }
    }

    /// <summary>
    /// Replaces the first item that matches str1, ignoring case and outer spaces, with the string
    /// cap1; with no match nothing is queued.
    /// </summary>
    public static void ReplaceListBoxItem(ListBox lbx, string str1, string cap1)
    {
        int caption = WindowHelper.FindListBoxItemIndex(lbx, str1);
        if (caption != -1)
        {
            // The lock covers only the queuing of the delegate; the change itself runs later on
            // the UI thread.
            lock (lbx)
            {
                lbx.BeginInvoke(new MethodInvoker(delegate
                {
                    if (caption < lbx.Items.Count)
                    {
                        lbx.Items[caption] = cap1;
                    }
                }));
            }
        }
    }

    public static void RemoveListBoxItem(ListBox lbx, string cap1)
    {
        int itemIndex = WindowHelper.FindListBoxItemIndex(lbx, cap1);
        if (itemIndex != -1)
        {
            lock (lbx)
            {
                lbx.BeginInvoke(new MethodInvoker(delegate
                {
                    if (itemIndex < lbx.Items.Count)
                    {
                        lbx.Items.RemoveAt(itemIndex);
                    }
                }));
            }
        }
    }

    /// <summary>
    /// Compares trimmed, upper-cased text on both sides. Unlike FindListViewItemIndex, it reads
    /// Items on the calling thread.
    /// </summary>
    public static int FindListBoxItemIndex(ListBox lbx, string cap1)
    {
        for (int i = 0; i < lbx.Items.Count; i++)
        {
            if (lbx.Items[i].ToString().Trim().ToUpper() == cap1.Trim().ToUpper())
            {
                return i;
            }
        }
        return -1;
    }

    public static void RemoveListViewItem(ListView lbx, string cap1)
    {
        int itemIndex = WindowHelper.FindListViewItemIndex(lbx, cap1);
        if (itemIndex != -1)
        {
            lock (lbx)
            {
                lbx.BeginInvoke(new MethodInvoker(delegate
                {
                    if (itemIndex < lbx.Items.Count)
                    {
                        lbx.Items.RemoveAt(itemIndex);
                    }
                }));
            }
        }
    }

    /// <summary>
    /// Runs the search on the control's thread with a blocking Invoke and hands the index back
    /// through the captured local; the return inside the delegate only ends the search.
    /// </summary>
    public static int FindListViewItemIndex(ListView lbx, string cap1)
    {
        int index = -1;
        lock (lbx)
        {
            lbx.Invoke(new MethodInvoker(delegate
            {
                for (int i = 0; i < lbx.Items.Count; i++)
                {
                    if (lbx.Items[i].Text.Trim().ToUpper() == cap1.Trim().ToUpper())
                    {
                        index = i;
                        return;
                    }
                }
            }));
        }
        return index;
    }

    public static void ReplaceListViewItem(ListView lbx, string str1, string cap1)
    {
        int caption = WindowHelper.FindListViewItemIndex(lbx, str1);
        if (caption != -1)
        {
            lock (lbx)
            {
                lbx.BeginInvoke(new MethodInvoker(delegate
                {
                    if (caption < lbx.Items.Count)
                    {
                        // The slot gets a new ListViewItem holding only cap1 as its text, so
                        // subitems and other settings of the old item are lost.
                        lbx.Items[caption] = new ListViewItem(cap1);
                    }
                }));
            }
        }
    }

    /// <summary>
    /// Only the first process with that name is brought forward; every returned Process object is
    /// disposed afterwards.
    /// </summary>
    public static void FocusProcessByName(string processName)
    {
        Process[] processesByName = Process.GetProcessesByName(processName);
        if (processesByName.Length > 0)
        {
            WindowHelper.ShowWindow(processesByName[0].MainWindowHandle, 9);
            WindowHelper.SetForegroundWindow(processesByName[0].MainWindowHandle);
        }
        foreach (Process p in processesByName)
        {
            p.Dispose();
        }
    }

    /// <summary>
    /// Activates the first running process whose main window title equals windowsName exactly, case
    /// included; nothing happens when none matches.
    /// </summary>
    public static void FocusProcessByTitle(string windowsName)
    {
        Process[] processes = Process.GetProcesses();
        Process process = null;
        Process[] array = processes;
        for (int i = 0; i < array.Length; i++)
        {
            Process process2 = array[i];
            if (process2.MainWindowTitle == windowsName)
            {
                process = process2;
                break;
            }
        }
        if (process != null)
        {
            WindowHelper.ShowWindow(process.MainWindowHandle, 9);
            WindowHelper.SetForegroundWindow(process.MainWindowHandle);
        }
        foreach (Process p in processes)
        {
            p.Dispose();
        }
    }

    /// <summary>
    /// Control.DoubleBuffered is protected, so it is set through reflection with NonPublic binding,
    /// which works for any control passed in.
    /// </summary>
    public static void EnableDoubleBuffering(Control ctrlR)
    {
        typeof(Control).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, ctrlR, new object[]
        {
            true
        });
    }
}
