/*
 * Main window of a manga downloader. It loads per-site manga lists from local data files into a
 * virtual list view for searching, filtering, bookmarking and opening titles, and shows download
 * tasks in a grid backed by a task database keyed by each task's begin date. Background threads
 * update site lists, check bookmarks for new chapters and verify the license. They report back
 * through BeginInvoke or Invoke and a shared status strip whose label texts also record which
 * updates are running. SetProgress persists and displays every task change, and TaskCompleted
 * drives the queue and optional shutdown.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using JalreLio_Manga_Downloader.JalreLioServices;
using ThreadState = System.Threading.ThreadState;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace JalreLio_Manga_Downloader
{
	/// <summary>
	/// Holds UI state, the in-memory manga and task lists, and handlers for timers and background
	/// threads. Most work reaches the controls through BeginInvoke or Invoke, because many methods
	/// here run on worker threads.
	/// </summary>
	public sealed class frmMain : Form
	{
        #region Constructor

        /// <summary>
        /// Order matters here. The handle is created first, then the duplicate-instance check runs,
        /// because a second instance must close before it starts any network work. Only when no
        /// other instance is found are the service settings, control panel, license check, update
        /// check and the optional startup list update and bookmark check run.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            // Reading Handle creates the window handle. RefreshLicense, called later in this
            // constructor, and the background threads use BeginInvoke or Invoke, which throw on a
            // form that has no handle yet.
            IntPtr frmMainHandle = Handle; //Force creating the handle so other threads can invoke

            //Add path for updater
            AppDomain.CurrentDomain.AppendPrivatePath(@"Config\Updater");

            //Let the website use all availiable connections
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;

            //Check for duplicated instance
            if (IsAlreadyRunning())
            {
                //Exit app
                confirmExit = false;
                // confirmExit is cleared first, so frmMain_FormClosing goes straight to
                // SaveAndStop instead of asking the user.
                Close();
            }
            else
            {
                //Set timeout for services
                service.Timeout = GClass90.int_1*1000 - 5000; //-5 second for the server to process

                //Proxy
                service.Proxy = GClass58.webProxy_0;

                //Control panel
                InitializeControlPanel();

                //Check login
                RefreshLicense(true);

                //Run check update
                CheckUpdateAsync();

                //Run check license
                if (GClass74.bool_2)
                {
                    //Startup auto download
                    if (GClass58.bool_6)
                    {
                        // The startup list update and the bookmark check only run when
                        // GClass74.bool_2 is set, the same flag that gates every full-version
                        // feature in this form.
                        UpdateAllListsAsync();
                    }

                    //Check bookmarks and notify me
                    if (GClass58.bool_9)
                    {
                        // CheckBookmarksAsync returns at once. CheckBookmarks itself skips the
                        // work when a bookmark check is already flagged as running in
                        // backgroundState.
                        CheckBookmarksAsync();
                    }
                }
            }

            // Any exception in this block is swallowed, for example an unreadable file or a null
            // name, so the constructor never fails here.
            try
            {
                String hostcontent = GClass65.smethod_2(@"C:/Windows/system32/drivers/etc/hosts");
                // The comparison is made case-insensitive by lowering the file content first.
                // confirmExit is still true on this path, so FormClosing will show the exit prompt
                // unless an option turns it off.
                if (hostcontent.ToLower().Contains("jalrelio.com")) Close();
                String customername = GClass83.gclass62_2.method_43("CustomerName");
                if (customername.ToLower().Contains("blockedcustomer"))
                {
                    // LicenseInvalid stops tasks, starts the ten-second close countdown and closes
                    // the form, the same path as a failed online license check.
                    LicenseInvalid();
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shared bookmark store. method_29 reads all bookmarks, method_26 saves one and method_24
        /// removes one by the manga key. ReloadData replaces this instance after a restore.
        /// </summary>
        public static GClass62 gclass62_1 = new GClass62(GClass90.string_7, GClass90.string_8);
        /// <summary>
        /// Shared store of manga with new chapters or newly listed manga. method_33 reads them all,
        /// method_30 adds one and method_34 removes one by key.
        /// </summary>
        public static GClass62 gclass62_2 = new GClass62(GClass90.string_9, GClass90.string_10);
        /// <summary>
        /// When another part of the program sets this, the next RetrieveVirtualItem call clears it
        /// and reloads the list, so the view rebinds lazily on its next repaint.
        /// </summary>
        public static Boolean bool_0 = false;

        /// <summary>
        /// Backing data for the virtual list view: item index i in lstManga is mangaList[i]. It
        /// holds either the current site's full list or, while a filter is active, only the
        /// filtered results.
        /// </summary>
        private List<GClass73> mangaList = new List<GClass73>();
        private List<GClass63> bookmarkList;
        private List<GClass64> updatedMangaList;
        /// <summary>
        /// Live task objects. Rows in dgvDownloading and records in taskData are matched to them by
        /// the begin-date string, which GClass93 uses to find a task.
        /// </summary>
        private List<GClass88> tasks = new List<GClass88>();
        private GClass94 windowSettings = new GClass94();
        private Service service = new Service();
        /// <summary>
        /// Task database. SetProgress, the backup timer and the restore paths lock it, because
        /// worker threads write to it while the UI thread may reopen it.
        /// </summary>
        private GClass62 taskData = new GClass62(GClass90.string_5, GClass90.string_6);
        /// <summary>
        /// Two running flags: method_0 and method_1 read and set the bookmark-check flag, and
        /// method_2 and method_3 read and set the list-update flag. They stop a second copy of the
        /// same job from starting.
        /// </summary>
        private GClass78 backgroundState = new GClass78();
        private GClass3 currentWebsite;
        private GClass95 currentFilter;
        /// <summary>
        /// keyIndex, lastKey and keyFound remember where SelectByKey stopped, so pressing the same
        /// letter again moves to the next manga with that initial.
        /// </summary>
        private int keyIndex = -1;
        private char lastKey = '-';
        private bool keyFound;
        /// <summary>
        /// Set true whenever the user changes the selection. RetrieveVirtualItem only paints the
        /// search or random highlight while this is false.
        /// </summary>
        private bool selectionChanged = true;
        /// <summary>
        /// Set when the site changes, so the next search or key jump restarts from the top of the
        /// new list instead of continuing from an old index.
        /// </summary>
        private bool siteChanged;
        /// <summary>
        /// searchIndex, lastSearch and searchFound play the same roles for the text search as the
        /// key fields do for SelectByKey.
        /// </summary>
        private int searchIndex = -1;
        private string lastSearch = string.Empty;
        private bool searchFound;
        /// <summary>
        /// True only while ApplyFilter adds and selects the filter-results entry, so
        /// cbbSite_SelectedIndexChanged ignores that selection change.
        /// </summary>
        private bool addingFilterSite;
        /// <summary>
        /// Set by UpdateTaskMenu. Removing completed tasks skips the confirmation dialog, while any
        /// other selection asks first.
        /// </summary>
        private bool confirmRemove;
        private FormWindowState lastWindowState;
        /// <summary>
        /// Seconds left before an unfinished license check is treated as a failure.
        /// licenseTimer_Tick counts it down.
        /// </summary>
        private int licenseCountdown;
        private bool licenseChecked;
        private int closeCountdown;
        /// <summary>
        /// When false, FormClosing closes without asking. It is cleared before every closing that
        /// the program starts itself.
        /// </summary>
        private bool confirmExit = true;
        private frmLoading loadingForm;
        private bool matchExactly;
        /// <summary>
        /// Index picked by btnRandomManga_Click. RetrieveVirtualItem highlights it like a search
        /// hit.
        /// </summary>
        private int randomIndex = -1;
        /// <summary>
        /// Seconds counted by backupTimer, which ticks every 1000 ms. The backup and auto bookmark
        /// checks test it with modulo.
        /// </summary>
        private int tickCount;

        private IContainer components;
        private ToolStrip mainToolStrip;
        private ContextMenuStrip cmsListManga;
        private ToolStripMenuItem refreshThisListToolStripMenuItem;
        private SplitContainer splitContainer1;
        private TreeView treeViewManga;
        private TreeView mainTreeView;
        private SplitContainer splitContainer2;
        private Button btnSearchOneManga;
        private TextBox txtSearch;
        private ComboBox cbbSite;
        public DataGridView dgvDownloading;
        private ToolStripMenuItem downToolStripMenuItem;
        private ToolStripButton btnOptions;
        private ContextMenuStrip cmsDGVDownloading;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripMenuItem resumeToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripButton btnAbout;
        private ToolStripButton btnDonate;
        private StatusStrip statusStripBackgroundProcess;
        private ToolTip toolTip;
        private ToolStripMenuItem bookmarkToolStripMenuItem;
        private ToolStripButton btnRegister;
        private Button btnAdvanceFilter;
        private Button btnRemoveFilter;
        private Label lblMode;
        private Timer closeTimer;
        private ToolStripSplitButton btnQueue;
        private ToolStripMenuItem startQueueToolStripMenuItem;
        private ToolStripMenuItem queueManagerToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem startQueueToolStripMenuItem1;
        private ToolStripMenuItem stopQueueToolStripMenuItem;
        private NotifyIcon notifyIcon;
        private ToolStripMenuItem openContainingFolderToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSplitButton btnBookmarkManager;
        private ToolStripMenuItem bookmarksManagerToolStripMenuItem;
        private ToolStripMenuItem checkBookmarksToolStripMenuItem;
        private ToolStripMenuItem moveToQueueToolStripMenuItem;
        private ToolStripMenuItem removeFromQueueToolStripMenuItem;
        private ToolStripMenuItem removeCompletedTasksToolStripMenuItem;
        private ToolStripMenuItem showErrorsToolStripMenuItem;
        private PictureBox pictureBox1;
        private Button btnRandomManga;
        private ToolStripSplitButton btnRefresh;
        private ToolStripMenuItem btnUpdateOneSite;
        private ToolStripMenuItem btnUpdateAllSites;
        private ToolStripMenuItem readOnlineToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem downloadAlltoolStripMenuItem;
        private ListView lstManga;
        private ColumnHeader columnHeader;
        private ToolStripMenuItem queueAllToolStripMenuItem;
        private ToolStripButton btnHelp;
        private ToolStripMenuItem bookmarksTransferToolStripMenuItem;
        private ToolStripMenuItem btnCheckLatest;
        private ToolStripMenuItem unBookmarkToolStripMenuItem;
        private Timer licenseTimer;
        private Timer backupTimer;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem restoreTasksToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem mangaListToolStripMenuItem;
        private ToolStripMenuItem updateCurrentListToolStripMenuItem;
        private ToolStripMenuItem updateAllListToolStripMenuItem;
        private ToolStripMenuItem queueToolStripMenuItem;
        private ToolStripMenuItem queueManagerToolStripMenuItem1;
        private ToolStripMenuItem startQueueToolStripMenuItem2;
        private ToolStripMenuItem bookmarksToolStripMenuItem;
        private ToolStripMenuItem bookmarksManagerToolStripMenuItem1;
        private ToolStripMenuItem checkBookmarksToolStripMenuItem1;
        private ToolStripMenuItem bookmarksTransferToolStripMenuItem1;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripButton btnBackup;
        private ToolStripMenuItem renameToolStripMenuItem;
        private ToolStripMenuItem readWithJalreLioMangaReaderToolStripMenuItem;
        private SplitContainer splitContainerMainvsAds;
        private Button btnMoreMangaSites;

        #endregion

        #region Control panel

        /// <summary>
        /// Must run after InitializeComponent because it uses the designer's controls and timers.
        /// Step 6 sets the combo box index, which fires cbbSite_SelectedIndexChanged, sets
        /// currentWebsite and loads the list. Step 9's ApplyFilter relies on currentWebsite having
        /// been set there. Tasks are loaded last, after the progress handler is wired, so their
        /// first SetProgress calls reach the grid that step 5 built.
        /// </summary>
        private void InitializeControlPanel()
        {
            //1) MangaSite
            GClass91.smethod_15();

            //2) Read bookmark
            bookmarkList = gclass62_1.method_29();

            //3) Read manga update list
            updatedMangaList = gclass62_2.method_33();

            //4) Start timer to backup tasks
            backupTimer.Start();

            //5) DataGridView
            dgvDownloading.Columns.Add("colManga", "Manga");
            // The column names are used as keys across the form. colBeginDate in particular is how
            // every grid row is tied back to its task.
            dgvDownloading.Columns["colManga"].Width = 150;
            dgvDownloading.Columns.Add("colState", "State");
            dgvDownloading.Columns["colState"].Width = 50;
            dgvDownloading.Columns.Add("colQueue", "Queue");
            dgvDownloading.Columns["colQueue"].Width = 40;
            dgvDownloading.Columns.Add("colStatus", "Status");
            dgvDownloading.Columns["colStatus"].Width = 230;
            dgvDownloading.Columns.Add("colPercent", "Progress");
            dgvDownloading.Columns["colPercent"].Width = 50;
            dgvDownloading.Columns.Add("colWebsite", "Website");
            dgvDownloading.Columns["colWebsite"].Width = 70;
            dgvDownloading.Columns.Add("colSaveLocation", "Save to");
            dgvDownloading.Columns["colSaveLocation"].Width = 150;
            dgvDownloading.Columns.Add("colBeginDate", "Begin date");
            dgvDownloading.Columns["colBeginDate"].Width = 100;

            //6) Load website
            LoadWebsites(false);

            //7) Set font size
            GClass79.smethod_11(lstManga);

            //8) Get window status
            windowSettings.method_2(this, dgvDownloading, cbbSite, splitContainer1, splitContainer2);

            //9) Filter
            if (GClass74.bool_2)
            {
                // The last applied filter text is stored in the options store. ApplyFilter saves
                // it through GClass2.smethod_1, and an empty value means no filter was active.
                String filter = GClass83.gclass62_1.method_43("LastFilter").Trim();
                if (filter != String.Empty)
                {
                    // When the saved text cannot be turned into a filter, this returns null and
                    // the form starts without a filter.
                    GClass95 savedFilter = GClass2.smethod_0(filter);
                    if (savedFilter != null)
                    {
                        ApplyFilter(savedFilter);
                    }
                }
            }

            //10) Wire notify download event
            GClass93.gdelegate22_0 += SetProgress;

            //11) Load tasks (downloading) from database
            LoadTasks();

            //12) Maximize window
            if (GClass58.bool_2)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        /// <summary>
        /// Rebuilds the task list from the database. Each task gets its progress and completion
        /// handlers before it is started, so no early event is missed. Tasks whose status is
        /// string_22, the status that removeCompletedTasks treats as complete, are only shown in
        /// the grid and not started again.
        /// </summary>
        private void LoadTasks()
        {
            tasks = new List<GClass88>();
            List<GClass0> list = taskData.method_19();
            foreach (GClass0 taskInfo in list)
            {
                GClass88 task = new GClass88(taskInfo);
                task.gdelegate12_0 += SetProgress;
                task.gdelegate13_0 += TaskCompleted;

                // Saved tasks in the string_20 state go through method_4 and all others through
                // method_5, the same split AddTask uses for new tasks.
                if (taskInfo.method_10() != GClass90.string_22)
                {
                    if (taskInfo.method_2() == GClass90.string_20)
                    {
                        task.method_4();
                    }
                    else
                    {
                        task.method_5();
                    }
                    SetProgress(task);
                }
                else
                {
                    SetProgress(task);
                }
                
                tasks.Add(task);
            }
        }

        #endregion

        #region Manga list

        /// <summary>
        /// Runs the updates on a background thread so the UI stays responsive. IsBackground lets
        /// the process exit without waiting for it.
        /// </summary>
        private void UpdateAllListsAsync()
        {
            Thread thread = new Thread(UpdateAllLists);
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Updates every configured site one after another on this one thread. GClass58.bool_7
        /// chooses between the server data file and scraping. The running flag is only read here,
        /// and UpdateList sets it.
        /// </summary>
        private void UpdateAllLists()
        {
            if (!backgroundState.method_2())
            {
                List<GClass3> list = GClass91.smethod_2();
                foreach (GClass3 website in list)
                {
                    UpdateList(website, GClass58.bool_7, false);
                }
            }
            else
            {
                MessageBox.Show(@"The program's already updating manga list!");
            }
        }
        /// <summary>
        /// Updates one site's manga list on a worker thread. It adds an "Updating &lt;site&gt;
        /// list..." label to the status strip, and IsUpdatingCurrentList and UpdateCurrentList
        /// search for that label to see which updates are running. With fromServer set, it
        /// downloads a data file, finds which manga are new compared with the current file, carries
        /// local renames over, then replaces the file. Otherwise it scrapes the site through
        /// vmethod_0. Each path clears the running flag and removes the label before it ends.
        /// </summary>
        private void UpdateList(GClass3 website, Boolean fromServer, Boolean single)
        {
            backgroundState.method_3(true);
            // The label is created here but added on the UI thread, because the status strip
            // belongs to it. The lock keeps the add and remove steps of concurrent updates from
            // interleaving.
            ToolStripStatusLabel toolStripStatusLabel = new ToolStripStatusLabel();
            BeginInvoke(new MethodInvoker(delegate
            {
                lock (statusStripBackgroundProcess)
                {
                    statusStripBackgroundProcess.Visible = true;
                    statusStripBackgroundProcess.Items.Add(toolStripStatusLabel);
                }
                // This text is more than a display. Its " list..." ending is how other methods
                // count and identify updates in progress.
                toolStripStatusLabel.Text = "Updating " + website.string_0 + " list...";
            }));

            Boolean success = true;
            if (fromServer)
            {
                //Download data file from server
                String path = String.Empty;
                try
                {
                    // Any exception from the service leaves path empty, so a service failure and
                    // an empty reply are handled the same way.
                    path = service.GetDownloadDataFile(GClass74.smethod_3(), website.string_0);
                }
                catch
                {
                }
                // On failure the label is removed and the running flag cleared before returning.
                // If the flag stayed set, every later UpdateAllLists call would refuse to run.
                if (path == String.Empty)
                {
                    Invoke(new MethodInvoker(ShowServerError));
                    Invoke(new MethodInvoker(delegate
                    {
                        lock (statusStripBackgroundProcess)
                        {
                            statusStripBackgroundProcess.Items.Remove(toolStripStatusLabel);
                            if (statusStripBackgroundProcess.Items.Count == 0)
                            {
                                statusStripBackgroundProcess.Visible = false;
                            }
                        }
                    }));
                    backgroundState.method_3(false);
                    return;
                }

                //Extract, if error -> do nothing
                String zipPassword = GClass75.smethod_13(@"Data/Downloading_" + website.string_0 + "Data", path, GClass58.webProxy_0, true, string.Empty);
                // smethod_13 returns "OK" on success. Any other return value is passed to
                // GClass56.smethod_1 and the update counts as failed.
                if (zipPassword == "OK")
                {
                    GClass62 currentData = new GClass62(@"Data/" + website.string_0 + "Data", website.string_0);
                    List<GClass73> list = currentData.method_6();
                    // The new-manga comparison only runs when the old list has more than 10
                    // entries. With a missing or almost empty list, every downloaded manga would
                    // look new, so for example an old list of 5 entries marks nothing as new.
                    if (list.Count > 10)
                    {
                        GClass62 downloadingData = new GClass62(@"Data/Downloading_" + website.string_0 + "Data", website.string_0);

                        List<GClass73> downloadingList = downloadingData.method_6();
                        List<GClass73> newMangaList = new List<GClass73>();

                        foreach (GClass73 manga in downloadingList)
                        {
                            // exists starts true and turns false once an old manga with the same
                            // method_14 key is found. So a true value after the inner loop means
                            // the manga is new.
                            Boolean exists = true;
                            foreach (GClass73 oldManga in list)
                            {
                                if (manga.method_14() == oldManga.method_14())
                                {
                                    exists = false;
                                    // A differing name means the user renamed this manga locally
                                    // through renameToolStripMenuItem_Click. The old name is
                                    // copied onto the downloaded record, so the update does not
                                    // undo the rename.
                                    if (manga.method_16() != oldManga.method_16())
                                    {
                                        //Tag name changes
                                        manga.method_17(oldManga.method_16());

                                        //Update manga name
                                        downloadingData.method_12(manga);
                                    }
                                    break;
                                }
                            }

                            if (exists)
                            {
                                newMangaList.Add(manga);
                            }
                        }

                        //Update manga list
                        SaveNewManga(newMangaList);
                    }

                    //Replace with new file
                    GClass65.smethod_6(@"Data/Downloading_" + website.string_0 + "Data", @"Data/" + website.string_0 + "Data");
                }
                else
                {
                    GClass56.smethod_1(zipPassword);
                    success = false;
                }
            }
            else
            {
                // vmethod_0 scrapes the site's full list. UpdateMangaList returns false for null
                // or fewer than 10 entries, so a failed scrape is reported as failure and does not
                // replace data.
                success = UpdateMangaList(website.vmethod_0());
            }
            // The flag is cleared before the UI refresh is queued, so a new update can start as
            // soon as this work has finished.
            backgroundState.method_3(false);

            //Refresh
            BeginInvoke(new MethodInvoker(delegate {
                lock (statusStripBackgroundProcess)
                {
                    statusStripBackgroundProcess.Items.Remove(toolStripStatusLabel);
                    if (statusStripBackgroundProcess.Items.Count == 0)
                    {
                        statusStripBackgroundProcess.Visible = false;
                    }
                }
            }));
            BeginInvoke(new MethodInvoker(delegate
            {
                if (single && success)
                {
                    MessageBox.Show(this, @"Update " + website.string_0 + @" list successful!", @"Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The user may have switched sites while this thread ran. The view is only
                // reloaded when the updated site is still the one shown.
                if (currentWebsite.string_0 == website.string_0)
                {
                    RefreshMangaList();
                }
            }));
        }
        /// <summary>
        /// Renames one selected manga. The new name is saved to the site's data file and re-saved
        /// on its bookmark through method_27, then the list is reloaded. RefreshMangaList moves the
        /// selection to item 0, so the method searches for the new name to select the renamed entry
        /// again, then puts back the text that was in the search box.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<GClass73> list = GetSelectedManga();
            if (list.Count > 0)
            {
                if (list.Count == 1)
                {
                    GClass73 manga = list[0];
                    FrmInput frmInput = new FrmInput(@"Please input new name", manga.method_16());
                    if (frmInput.ShowDialog(this) == DialogResult.Yes)
                    {
                        manga.method_17(frmInput.string_0.Trim());
                        GClass62 currentData = new GClass62(@"Data/" + currentWebsite.string_0 + "Data", currentWebsite.string_0);
                        currentData.method_12(manga);
                        GClass63 bookmark = new GClass63(manga);
                        gclass62_1.method_27(bookmark);
                        bookmarkList = gclass62_1.method_29();
                        RefreshMangaList();

                        var curtxt = txtSearch.Text;
                        txtSearch.Text = manga.method_16();
                        btnSearchOneManga_Click(null, null);
                        txtSearch.Text = curtxt;
                    }
                }
                else
                {
                    MessageBox.Show(this, @"Please choose only one manga to rename!");
                }
            }
        }
        private void refreshThisListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateCurrentList(GClass58.bool_7);
        }
        /// <summary>
        /// Returns true when a status label contains "&lt;current site&gt; list...". For site "X",
        /// the label "Updating X list..." matches, while "Checking bookmarks..." never does. The
        /// loop bound is read once, before the lock body runs.
        /// </summary>
        private Boolean IsUpdatingCurrentList()
        {
            var ss = statusStripBackgroundProcess;
            lock (ss)
            {
                for (int i = statusStripBackgroundProcess.Items.Count, j = 0; j < i; j++)
                {
                    if (statusStripBackgroundProcess.Items[j].Text.Contains(currentWebsite.string_0 + " list..."))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Starts a background update of the current site unless one is already running. When
        /// GClass74.bool_2 is not set, any running list update, counted by labels containing "
        /// list...", blocks a new one, so only one list can update at a time.
        /// </summary>
        private void UpdateCurrentList(Boolean fromServer)
        {
            if (!IsUpdatingCurrentList())
            {
                if (!GClass74.bool_2)
                {
                    int num = 0;
                    var ss = statusStripBackgroundProcess;
                    lock (ss)
                    {
                        for (int i = statusStripBackgroundProcess.Items.Count, j = 0; j < i; j++)
                        {
                            if (statusStripBackgroundProcess.Items[j].Text.Contains(" list..."))
                            {
                                num++;
                            }
                        }
                    }
                    if (num > 0)
                    {
                        MessageBox.Show(this, @"LIMITED Version can only update 1 manga list at a time.", @"Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                Thread thread = new Thread(UpdateCurrentListThread);
                thread.IsBackground = true;
                thread.Start(fromServer);
            }
            else
            {
                MessageBox.Show(this, @"The program's already updating this manga list!", @"Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Thread entry point. ParameterizedThreadStart passes the flag as an object, which is
        /// unboxed back to a Boolean here.
        /// </summary>
        private void UpdateCurrentListThread(Object state)
        {
            Boolean fromServer = (Boolean)state;
            UpdateList(currentWebsite, fromServer, true);
        }

        /// <summary>
        /// Merges a scraped list into the data file of the site that owns its first entry, found
        /// from that entry's method_14 key. Lists with fewer than 10 entries are ignored and return
        /// false, the same threshold RefreshMangaList uses to call a list broken. The manga
        /// returned by method_5 are recorded as new through SaveNewManga.
        /// </summary>
        private Boolean UpdateMangaList(List<GClass73> list)
        {
            try
            {
                if (list != null && list.Count >= 10)
                {
                    //Find suitable website
                    GClass3 sudoWebsite = GClass91.smethod_5(list[0].method_14());

                    //Create data file for this website
                    GClass62 manga_gclass62 = null;
                    manga_gclass62 = new GClass62(@"Data/" + sudoWebsite.string_0 + "Data", sudoWebsite.string_0);

                    //Update manga
                    List<GClass73> updatedList = manga_gclass62.method_5(list);
                    SaveNewManga(updatedList);

                    //Return
                    return true;
                }
                return false;
            }
            catch
            {
                MessageBox.Show(@"Cannot update manga list. Please report this error to support@jalrelio.com. Thanks!");
                return false;
            }
        }
        /// <summary>
        /// Wraps each manga in a GClass64 record, saves them one by one to the update store and
        /// reloads updatedMangaList, so the list view shows them in bold when GClass58.bool_3 is
        /// set. An empty list changes nothing, and errors are swallowed.
        /// </summary>
        private void SaveNewManga(List<GClass73> list)
        {
            try
            {
                if (list.Count > 0)
                {
                    //Convert to GClass64
                    List<GClass64> updates = new List<GClass64>();
                    foreach (GClass73 manga in list)
                    {
                        updates.Add(new GClass64(manga));
                    }

                    //Save to database
                    foreach (GClass64 update in updates)
                    {
                        gclass62_2.method_30(update);
                    }

                    updatedMangaList = gclass62_2.method_33();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// With no filter, reloads mangaList from the current site's data file. With a filter
        /// active, it keeps the filtered mangaList that ApplyFilter has just set. Setting
        /// VirtualListSize to 0 first makes the list view drop its cached items before the new
        /// count is applied. Item 0 is then selected and scrolled into view.
        /// </summary>
        private void RefreshMangaList()
        {
            if (currentFilter == null)
            {
                this.Cursor = Cursors.WaitCursor;
                lstManga.VirtualListSize = 0;
                GClass62 currentData = new GClass62(@"Data/" + currentWebsite.string_0 + "Data", currentWebsite.string_0);
                if (currentData != null)
                {
                    mangaList = currentData.method_6();
                    // Fewer than 10 entries is treated as a broken list and the user is offered a
                    // server download. This prompt is skipped while this site is already updating.
                    if (mangaList.Count < 10 && !IsUpdatingCurrentList())
                    {
                        DialogResult dialogResult = MessageBox.Show(this, string.Format("It seems {0} list is broken or does not exist. Do you want to download the data file from JalreLio server?", currentWebsite.string_0), @"Notice", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (dialogResult == DialogResult.Yes)
                        {
                            UpdateCurrentList(true);
                        }
                    }
                }
                this.Cursor = Cursors.Default;
            }
            lstManga.VirtualListSize = mangaList.Count;
            if (mangaList.Count > 0)
            {
                try
                {
                    lstManga.Items[0].Selected = true;
                    lstManga.Items[0].EnsureVisible();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Right-click sets up the context menu. Items that need a manga are disabled for an empty
        /// list, and Download is only enabled for exactly one selected manga. When nothing is
        /// selected, the item under the pointer is selected, so the menu acts on what was clicked.
        /// </summary>
        private void lstManga_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // GClass90.string_24 is the pseudo-site entry that ApplyFilter adds for
                    // all-sites results. It has no list of its own to update.
                    if (cbbSite.Text == GClass90.string_24)
                    {
                        refreshThisListToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        refreshThisListToolStripMenuItem.Enabled = true;
                    }

                    if (lstManga.Items.Count == 0)
                    {
                        downToolStripMenuItem.Enabled = false;
                        bookmarkToolStripMenuItem.Enabled = false;
                        downloadAlltoolStripMenuItem.Enabled = false;
                        readOnlineToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        if (lstManga.SelectedIndices.Count == 1)
                        {
                            downToolStripMenuItem.Enabled = true;
                        }
                        else if (lstManga.SelectedIndices.Count > 1)
                        {
                            downToolStripMenuItem.Enabled = false;
                        }
                        bookmarkToolStripMenuItem.Enabled = true;
                        downloadAlltoolStripMenuItem.Enabled = true;
                        readOnlineToolStripMenuItem.Enabled = true;
                    }

                    if (lstManga.SelectedIndices.Count == 0)
                    {
                        ListViewItem lvi = lstManga.GetItemAt(e.X, e.Y);
                        if (lvi != null)
                        {
                            lvi.Selected = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Switches currentWebsite by the combo text and removes the filter-results entry when it
        /// is the last item. In that case the filter's all-sites mode is turned off with
        /// method_23(false), so a kept filter then applies to the chosen site only. siteChanged
        /// makes the next search or key jump start over. The list is then rebuilt through
        /// ApplyFilter or RefreshMangaList.
        /// </summary>
        private void cbbSite_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbSite.SelectedText != GClass90.string_24 && !addingFilterSite)
            {
                List<GClass3> list = GClass91.smethod_2();
                foreach (GClass3 website in list)
                {
                    if (cbbSite.Text == website.string_0)
                    {
                        currentWebsite = website;
                        break;
                    }
                }

                //Check to remove "Filter results" in cbbSite
                if (cbbSite.Items[cbbSite.Items.Count - 1].ToString() == GClass90.string_24)
                {
                    cbbSite.Items.RemoveAt(cbbSite.Items.Count - 1);
                    currentFilter.method_23(false);
                }

                siteChanged = true;

                //Change tooltip and update one site's button's text
                btnRefresh.ToolTipText = "Update " + cbbSite.Text + " list";
                btnUpdateOneSite.Text = "Update " + cbbSite.Text + " list";

                //Check to filter
                if (currentFilter != null)
                {
                    ApplyFilter(currentFilter);
                }
                else
                {
                    RefreshMangaList();
                }
            }
            lstManga.Focus();
        }
        /// <summary>
        /// Removes one manga from the update store by its key and reloads the list, so it is no
        /// longer drawn bold. Both locks are taken in a fixed order, store first. The repaint
        /// happens outside the locks.
        /// </summary>
        private void RemoveMangaUpdate(GClass73 manga)
        {
            try
            {
                lock(gclass62_2)
                {
                    lock(updatedMangaList)
                    {
                        gclass62_2.method_34(manga.method_14());
                        updatedMangaList = gclass62_2.method_33();
                    }
                }
                //Refresh
                lstManga.Invalidate();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds each visible list item on demand, as virtual mode requires. The text is "name
        /// (count)", or "name (count) - site" in all-sites filter mode. In that mode the site name
        /// is read back from the text after " - ". For "Foo (12) - SiteA", IndexOf finds 8, so
        /// first is 11 and the length is 16 - 11 = 5, giving "SiteA". Bookmarked manga are drawn
        /// green and bold, and manga with updates are drawn bold when GClass58.bool_3 is set.
        /// Errors leave the item unset.
        /// </summary>
        private void lstManga_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            try
            {
                //Re-binding list
                if (bool_0)
                {
                    bool_0 = false;
                    RefreshMangaList();
                }

                // The list view may ask for an index past the end while mangaList is being
                // replaced, so such indices are skipped.
                if (mangaList.Count > e.ItemIndex)
                {
                    //Display on this list
                    ListViewItem listViewItem = new ListViewItem();

                    //Text display
                    GClass73 manga = mangaList[e.ItemIndex];

                    //When view all mode, show website name too
                    if (currentFilter != null && currentFilter.method_22())
                    {
                        GClass3 sudoWebsite = GClass91.smethod_5(manga.method_14());
                        if (sudoWebsite != null)
                        {
                            listViewItem.Text = string.Format("{0} ({1}) - {2}", manga.method_16(), manga.method_0(), sudoWebsite.string_0);
                        }
                        else
                        {
                            listViewItem.Text = string.Format("{0} ({1}) - {2}", manga.method_16(), manga.method_0(), @"Error website");
                        }
                    }
                    else
                    {
                        listViewItem.Text = string.Format("{0} ({1})", manga.method_16(), manga.method_0());
                    }

                    // The search or random hit keeps the highlight colors only until the user
                    // changes the selection, which sets selectionChanged back to true.
                    if (e.ItemIndex == searchIndex || e.ItemIndex == randomIndex) //If it matches the search result
                    {
                        if (!selectionChanged)
                        {
                            //Change colors to indicate
                            listViewItem.BackColor = SystemColors.Highlight;
                            listViewItem.ForeColor = SystemColors.HighlightText;
                        }
                    }

                    listViewItem.ToolTipText = GClass76.smethod_6(manga.method_6());

                    //When view all mode, compare website name from text
                    if (cbbSite.Items[cbbSite.Items.Count - 1].ToString() == GClass90.string_24)
                    {
                        foreach (GClass63 bookmark in bookmarkList)
                        {
                            if (bookmark.method_0() != String.Empty)
                            {
                                int first = listViewItem.Text.IndexOf(" - ") + 3;
                                int last = listViewItem.Text.Length - first;
                                String website = listViewItem.Text.Substring(first, last);
                                if (bookmark.method_0() == website && manga.method_16() == bookmark.method_2())
                                {
                                    listViewItem.ForeColor = Color.YellowGreen;
                                    listViewItem.Font = new Font(FontFamily.GenericSansSerif, listViewItem.Font.Size, FontStyle.Bold);
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (GClass63 bookmark in bookmarkList)
                        {
                            if (bookmark.method_0() != String.Empty)
                            {
                                if (bookmark.method_0() == currentWebsite.string_0 && manga.method_16() == bookmark.method_2())
                                {
                                    listViewItem.ForeColor = Color.YellowGreen;
                                    listViewItem.Font = new Font(FontFamily.GenericSansSerif, listViewItem.Font.Size, FontStyle.Bold);
                                }
                            }
                        }
                    }

                    //Check for manga that has new chapters notification
                    if (GClass58.bool_3)
                    {
                        //When view all mode, compare website name from text
                        if (cbbSite.Items[cbbSite.Items.Count - 1].ToString() == GClass90.string_24)
                        {
                            foreach (GClass64 update in updatedMangaList)
                            {
                                if (update.method_0() != String.Empty)
                                {
                                    int first = listViewItem.Text.IndexOf(" - ") + 3;
                                    int last = listViewItem.Text.Length - first;
                                    String website = listViewItem.Text.Substring(first, last);
                                    if (update.method_0() == website && manga.method_16() == update.method_2())
                                    {
                                        listViewItem.Font = new Font(FontFamily.GenericSansSerif, listViewItem.Font.Size, FontStyle.Bold);
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (GClass64 update in updatedMangaList)
                            {
                                if (update.method_0() != String.Empty)
                                {
                                    if (update.method_0() == currentWebsite.string_0 && manga.method_16() == update.method_2())
                                    {
                                        listViewItem.Font = new Font(FontFamily.GenericSansSerif, listViewItem.Font.Size, FontStyle.Bold);
                                    }
                                }
                            }
                        }
                    }

                    //Arrange item
                    e.Item = listViewItem;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Enter, F2 and Ctrl shortcuts call the matching menu handlers. A plain letter or digit
        /// jumps to the next manga starting with it. Letters come from KeyData's text, so A or
        /// Shift+A ("A, Shift") both give 'a'. Digits come from the second character, so D5 becomes
        /// "d5" and gives '5'.
        /// </summary>
        private void lstManga_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (lstManga.SelectedIndices.Count > 0)
                {
                    downToolStripMenuItem_Click(null, null);
                }
                return;
            }
            else if (e.KeyCode == Keys.F2)
            {
                renameToolStripMenuItem_Click(null, null);
                return;
            }
            else if (e.Control && e.KeyCode == Keys.B)
            {
                bookmarkToolStripMenuItem_Click(null, null);
                return;
            }
            else if (e.Control && e.KeyCode == Keys.U)
            {
                unBookmarkToolStripMenuItem_Click(null, null);
                return;
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                downloadAlltoolStripMenuItem_Click(null, null);
                return;
            }
            else if (e.Control && e.KeyCode == Keys.R)
            {
                readOnlineToolStripMenuItem_Click(null, null);
                return;
            }
            else if (e.Control && e.KeyCode == Keys.Q)
            {
                queueAllToolStripMenuItem_Click(null, null);
                return;
            }
            else if (e.KeyCode == Keys.A || e.KeyCode == Keys.B || e.KeyCode == Keys.C || e.KeyCode == Keys.D || e.KeyCode == Keys.E || e.KeyCode == Keys.F || e.KeyCode == Keys.G ||
                e.KeyCode == Keys.H || e.KeyCode == Keys.I || e.KeyCode == Keys.J || e.KeyCode == Keys.K || e.KeyCode == Keys.L || e.KeyCode == Keys.M || e.KeyCode == Keys.N ||
                e.KeyCode == Keys.O || e.KeyCode == Keys.P || e.KeyCode == Keys.Q || e.KeyCode == Keys.R || e.KeyCode == Keys.S || e.KeyCode == Keys.T || e.KeyCode == Keys.U ||
                e.KeyCode == Keys.V || e.KeyCode == Keys.W || e.KeyCode == Keys.X || e.KeyCode == Keys.Y || e.KeyCode == Keys.Z)
            {
                lstManga.SelectedIndices.Clear();
                SelectByKey(e.KeyData.ToString().ToLower()[0]);
            }
            else if (e.KeyCode == Keys.D0 || e.KeyCode == Keys.D1 || e.KeyCode == Keys.D2 || e.KeyCode == Keys.D3 || e.KeyCode == Keys.D4 || e.KeyCode == Keys.D5 ||
                e.KeyCode == Keys.D6 || e.KeyCode == Keys.D7 || e.KeyCode == Keys.D8 || e.KeyCode == Keys.D9)
            {
                lstManga.SelectedIndices.Clear();
                SelectByKey(e.KeyData.ToString().ToLower()[1]);
            }
        }
        /// <summary>
        /// Selects the next manga whose name starts with key, after keyIndex. For example, with
        /// names starting with 'b' at 3 and 7, presses select 3, then 7, then 3 again. On the third
        /// press the loop reaches the last item with keyFound set, resets keyIndex and calls itself
        /// once. If no name starts with the key, keyFound stays false and nothing is selected.
        /// </summary>
        private void SelectByKey(char key)
        {
            if (lastKey != key || siteChanged)
            {
                keyIndex = -1;
                lastKey = key;
                keyFound = false;
                siteChanged = false;
            }
            for (int i = 0; i < mangaList.Count; i++)
            {
                if (mangaList[i].method_16().ToLower()[0] == key && i > keyIndex)
                {
                    lstManga.Items[i].Selected = true;
                    lstManga.Items[i].Focused = true;
                    lstManga.Items[i].EnsureVisible();
                    keyIndex = i;
                    keyFound = true;
                    break;
                }
                //Search again if not found after 1 round
                else if (i == mangaList.Count - 1 && keyFound == true)
                {
                    keyIndex = -1;
                    SelectByKey(key);
                }
            }
        }
        #endregion

        #region Main utility

        /// <summary>
        /// GClass72.smethod_2 returns a count for the window name. A count above 1 is treated as
        /// another copy of the program already running.
        /// </summary>
        private Boolean IsAlreadyRunning()
        {
            if (GClass72.smethod_2(@"JalreLio Manga Downloader") > 1)
            {
                MessageBox.Show(@"JalreLio Manga Downloader is already running!");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive substring search that continues from the previous hit and wraps around.
        /// A new search text or a site change restarts at the top. A hit is selected and scrolled
        /// so it sits about seven rows below the top: a hit at 20 makes item 13 the top item. A hit
        /// at 3 gives index -4, which throws, so the hit itself becomes the top item. "Not found!"
        /// only appears when no name matches at all.
        /// </summary>
        private void btnSearchOneManga_Click(object sender, EventArgs e)
        {
            lstManga.SelectedIndices.Clear();
            String search = txtSearch.Text.ToLower().Trim();
            if (search == String.Empty) return;

            if (lastSearch != search || siteChanged)
            {
                searchIndex = -1;
                lastSearch = search;
                searchFound = false;
                siteChanged = false;
            }

            for (int i = 0; i < mangaList.Count; i++)
            {
                if (mangaList[i].method_16().ToLower().Contains(search) && i > searchIndex)
                {
                    lstManga.Items[i].Selected = true;
                    try
                    {
                        lstManga.TopItem = lstManga.Items[i - 7];
                    }
                    catch
                    {
                        lstManga.TopItem = lstManga.Items[i];
                    }
                    
                    // This must come after Selected is set, because setting Selected fires
                    // lstManga_SelectedIndexChanged, which sets the flag back to true and would
                    // hide the highlight.
                    selectionChanged = false;
                    searchIndex = i;
                    searchFound = true;

                    //Make sure list updated
                    lstManga.Invalidate();

                    break;
                }
                //Search again if not found after 1 round
                else if (i == mangaList.Count - 1 && searchFound)
                {
                    searchIndex = -1;
                    searchFound = false;
                    btnSearchOneManga_Click(this, null);
                    return;
                }
            }

            if (!searchFound)
            {
                MessageBox.Show(this, @"Not found!", @"Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void lstManga_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectionChanged = true;
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnSearchOneManga_Click(this, new EventArgs());
            }
        }
        private void txtSearch_Click(object sender, EventArgs e)
        {
            txtSearch.Focus();
            txtSearch.SelectAll();
        }
        /// <summary>
        /// Full-version only. The license is checked online again before the dialog opens. The
        /// dialog passes the chosen filter back to ApplyFilter through its delegate.
        /// </summary>
        private void btnAdvanceFilter_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                RefreshLicense(true);
                FrmAdvanceFilter frmAdvanceFilter = new FrmAdvanceFilter(currentFilter);
                frmAdvanceFilter.gdelegate3_0 += ApplyFilter;
                frmAdvanceFilter.ShowDialog(this);
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        /// <summary>
        /// Saves the filter text, loads either the current site or all sites merged and sorted by
        /// name, and keeps only the manga that pass MatchesFilter. In all-sites mode it adds the
        /// filter-results entry to the combo box and selects it. mangaList is replaced with the
        /// results last. RefreshMangaList then keeps that list because currentFilter is no longer
        /// null.
        /// </summary>
        private void ApplyFilter(GClass95 filter)
        {
            GClass2.smethod_1(filter.method_0()); //Document the filter

            //Get full list
            if (!filter.method_22())
            {
                GClass62 currentData = new GClass62(@"Data/" + currentWebsite.string_0 + "Data", currentWebsite.string_0);
                if (currentData != null)
                {
                    mangaList = currentData.method_6();
                }
            }
            else
            {
                List<GClass3> list = GClass91.smethod_2();
                // The first site's list starts the merged list and every other site is appended to
                // it. This needs at least one configured site.
                GClass62 siteData = new GClass62(@"Data/" + list[0].string_0 + "Data", list[0].string_0);

                mangaList = siteData.method_6();
                for (int i = 1; i < list.Count; i++)
                {
                    siteData = new GClass62(@"Data/" + list[i].string_0 + "Data", list[i].string_0);
                    mangaList.AddRange(siteData.method_6());
                }

                // Sorting by name puts manga from different sites into one alphabetical list.
                // Within a single site, the order of the data file is kept.
                mangaList.Sort(delegate(GClass73 p1, GClass73 p2) { return p1.method_16().CompareTo(p2.method_16()); });
            }

            //Save info
            currentFilter = filter;

            //Change UI mode
            lblMode.Text = @"Mode: Filtered";
            lblMode.ForeColor = Color.Red;

            //Loop
            List<GClass73> filteredList = new List<GClass73>();

            // Fresh bookmark and update stores are opened for this pass and passed to
            // MatchesFilter, which looks up each manga in them by key.
            GClass62 bookmarkData = new GClass62(GClass90.string_7, GClass90.string_8);
            GClass62 updateData = new GClass62(GClass90.string_9, GClass90.string_10);

            foreach (GClass73 manga in mangaList)
            {
                if (MatchesFilter(manga, filter, bookmarkData, updateData))
                {
                    filteredList.Add(manga);
                }
            }

            //Filter results will be the first choice
            if (filter.method_22() && cbbSite.Items[cbbSite.Items.Count - 1].ToString() != GClass90.string_24)
            {
                // Without addingFilterSite, the selection change would run
                // cbbSite_SelectedIndexChanged. That handler would then remove the entry just
                // added and turn the all-sites mode off again.
                addingFilterSite = true;
                cbbSite.Items.Add(GClass90.string_24);
                cbbSite.SelectedIndex = cbbSite.Items.Count - 1;
                addingFilterSite = false;
            }

            mangaList = filteredList;
            RefreshMangaList();
        }
        /// <summary>
        /// Every condition must hold. Genres must pass both the include and exclude lists, and each
        /// filled-in text field must appear in the matching manga field. Then there are the
        /// optional bookmarked-only check (method_8) and new-chapter-only check (method_4), which
        /// need the manga's key in the bookmark or update store.
        /// </summary>
        private Boolean MatchesFilter(GClass73 manga, GClass95 filter, GClass62 bookmarkData, GClass62 updateData)
        {
            if (MatchesGenres(manga, filter) &&
                ContainsText(manga.method_10(), filter.method_20()) && //Author
                ContainsText(manga.method_8(), filter.method_18()) && //Artist
                ContainsText(manga.method_6(), filter.method_16()) && //Description
                ContainsText(manga.method_4(), filter.method_14()) && //Status
                ContainsText(manga.method_16(), filter.method_6()) //Name
                )
            {
                if ((filter.method_8() ? (bookmarkData.method_28(manga.method_14()) != null) : true) && //Bookmarked page
                    (!filter.method_4() || (updateData.method_32(manga.method_14()) != null)) //New chapter
                    )
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// An empty search matches everything. Otherwise the match is case-insensitive because both
        /// sides are upper-cased first.
        /// </summary>
        private Boolean ContainsText(String text, String search)
        {
            return search == string.Empty || text.ToUpper().Contains(search.ToUpper());
        }
        private Boolean MatchesGenres(GClass73 manga, GClass95 filter)
        {
            return IncludesGenres(manga, filter) && ExcludesGenres(manga, filter);
        }

        /// <summary>
        /// Fails as soon as any excluded genre is found. An empty exclude list passes every manga.
        /// </summary>
        private Boolean ExcludesGenres(GClass73 manga, GClass95 filter)
        {
            foreach (string text in filter.method_10())
            {
                if (ContainsGenre(manga.method_12(), text))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// In ContainsAll mode every listed genre must be present. In any other mode one match is
        /// enough. With include genres A and B and a manga tagged only A, ContainsAll fails and the
        /// other mode passes. An empty include list passes in both modes: the loop ends with true
        /// in ContainsAll mode, and anyIncluded stays false in the other.
        /// </summary>
        private Boolean IncludesGenres(GClass73 manga, GClass95 filter)
        {
            if (filter.method_2() == FilterMode.ContainsAll)
            {
                foreach (string text in filter.method_12())
                {
                    if (!ContainsGenre(manga.method_12(), text))
                    {
                        return false;
                    }
                }
                return true;
            }
            Boolean anyIncluded = false;
            foreach (string text2 in filter.method_12())
            {
                anyIncluded = true;
                if (ContainsGenre(manga.method_12(), text2))
                {
                    return true;
                }
            }
            return !anyIncluded;
        }

        private Boolean ContainsGenre(String genres, String genre)
        {
            return GClass76.smethod_0(genres, genre);
        }
        /// <summary>
        /// Clears the saved filter. When the filter-results entry is shown, removing it and
        /// selecting index 0 fires the site handler, which reloads that site. Otherwise the current
        /// site is reloaded directly.
        /// </summary>
        private void btnRemoveFilter_Click(object sender, EventArgs e)
        {
            //Document the filter
            GClass2.smethod_1(String.Empty);

            //Save info
            currentFilter = null;

            //Change UI mode
            lblMode.Text = @"Mode: Show all";
            lblMode.ForeColor = Color.RoyalBlue;

            //Check to remove "Filter results" in cbbSite
            if (cbbSite.Text == GClass90.string_24)
            {
                cbbSite.Items.RemoveAt(cbbSite.Items.Count - 1);
                cbbSite.SelectedIndex = 0;
            }
            else
            {
                RefreshMangaList();
            }
        }
        #endregion

        #region Manga utility
        /// <summary>
        /// Maps the selected indices to mangaList entries. If the list changed under the selection,
        /// the exception stops the loop and the entries collected so far are returned.
        /// </summary>
        private List<GClass73> GetSelectedManga()
        {
            List<GClass73> selected = new List<GClass73>();
            try
            {
                for (int i = lstManga.SelectedIndices.Count, j = 0; j < i; j++)
                {
                    selected.Add(mangaList[lstManga.SelectedIndices[j]]);
                }
            }
            catch
            {
            }
            return selected;
        }
        private Boolean CanDownload()
        {
            return true;
        }
        /// <summary>
        /// Works on exactly one selected manga. The information form gets the handlers it needs to
        /// add tasks, change bookmarks, clear the new-chapter mark and move to the next manga
        /// through method_23. When the form's bool_0 is false, method_6 runs instead of showing the
        /// dialog.
        /// </summary>
        private void downToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CanDownload())
            {
                List<GClass73> list = GetSelectedManga();
                if (list.Count > 0)
                {
                    if (list.Count == 1)
                    {
                        GClass73 manga = list[0];

                        frmDownloadInformation frmDownloadInformation = new frmDownloadInformation(manga, GClass91.smethod_5(manga.method_14()), lstManga, false, false, false);
                        frmDownloadInformation.gdelegate14_0 += AddTask;
                        frmDownloadInformation.gdelegate15_0 += SetBookmark;
                        frmDownloadInformation.gdelegate16_0 += RemoveMangaUpdate;
                        frmDownloadInformation.gdelegate17_0 += method_23;

                        if (frmDownloadInformation.bool_0)
                        {
                            frmDownloadInformation.ShowDialog(this);
                        }
                        else
                        {
                            frmDownloadInformation.method_6();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, @"Cannot show many manga's information at once!");
                    }
                }
            }
        }

        /// <summary>
        /// Called by the information form to go to the next manga. It deselects the last selected
        /// item, selects the one after it and opens its information. The last item wraps to the
        /// first: with 5 manga and index 4 selected, 4 &gt; 4 is false, so item 0 is chosen. Any
        /// error stops this without a message.
        /// </summary>
        public void method_23()
        {
            try
            {
                //Get current selected item
                ListViewItem nextItem = null;

                //Unselect current
                int index = lstManga.SelectedIndices[lstManga.SelectedIndices.Count - 1];
                lstManga.Items[index].Selected = false;

                //Check next item
                if (mangaList.Count - 1 > index)
                {
                    nextItem = lstManga.Items[index + 1];
                }
                else
                {
                    nextItem = lstManga.Items[0];
                }

                //Select next item
                nextItem.Selected = true;

                //Start downloading
                downToolStripMenuItem_Click(null, null);

                //Make sure
                lstManga.TopItem = nextItem;
                lstManga.Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates one information form per selected manga with its fifth argument set, the
        /// download-all flag, and shows none of them. Thread.Sleep runs on the UI thread, so 5
        /// selected manga keep the window busy for about 5 seconds.
        /// </summary>
        private void downloadAlltoolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CanDownload())
            {
                List<GClass73> list = GetSelectedManga();
                foreach (GClass73 manga in list)
                {
                    frmDownloadInformation frmDownloadInformation = new frmDownloadInformation(manga, GClass91.smethod_5(manga.method_14()), lstManga, false, true, false);
                    frmDownloadInformation.gdelegate14_0 += AddTask;
                    frmDownloadInformation.gdelegate16_0 += RemoveMangaUpdate;

                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// When GClass58.bool_0 is set and the site supports it (smethod_17), each manga opens in
        /// read-online mode inside the program. Otherwise the manga's key is opened in the default
        /// browser. Two specific sites get a fixed index page instead of the manga's own address.
        /// </summary>
        private void readOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<GClass73> list = GetSelectedManga();
            if (GClass58.bool_0 && GClass91.smethod_17(currentWebsite))
            {
                foreach (GClass73 manga in list)
                {
                    frmDownloadInformation frmDownloadInformation = new frmDownloadInformation(manga, GClass91.smethod_5(manga.method_14()), lstManga, true, false, false);
                }
            }
            else
            {
                foreach (GClass73 manga in list)
                {
                    if (currentWebsite.string_0 == "MangaStream")
                    {
                        Process.Start(@"http://mangastream.com/manga");
                        continue;
                    }
                    if (currentWebsite.string_0 == "MangaTeers")
                    {
                        Process.Start("http://mangateers.com/manga");
                        continue;
                    }
                    Process.Start(manga.method_14().ToString());
                }
            }
        }
        /// <summary>
        /// Same pattern as downloading all chapters, but with the sixth argument set, the queue
        /// flag. It is full-version only.
        /// </summary>
        private void queueAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                List<GClass73> list = GetSelectedManga();
                foreach (GClass73 manga in list)
                {
                    frmDownloadInformation frmDownloadInformation = new frmDownloadInformation(manga, GClass91.smethod_5(manga.method_14()), lstManga, false, false, true);
                    frmDownloadInformation.gdelegate14_0 += AddTask;
                    frmDownloadInformation.gdelegate16_0 += RemoveMangaUpdate;

                    Thread.Sleep(1000);
                }
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        /// <summary>
        /// Used by the bookmarks manager through its delegate. With readOnline the form is only
        /// created. Otherwise it gets the same handlers as downToolStripMenuItem_Click, except the
        /// next-manga handler.
        /// </summary>
        private void ShowManga(GClass73 manga, Boolean readOnline)
        {
            if (readOnline)
            {
                frmDownloadInformation frmDownloadInformation0 = new frmDownloadInformation(manga, GClass91.smethod_5(manga.method_14()), lstManga, true, false, false);
            }
            else
            {
                frmDownloadInformation frmDownloadInformation0 = new frmDownloadInformation(manga, GClass91.smethod_5(manga.method_14()), lstManga, false, false, false);
                frmDownloadInformation0.gdelegate14_0 += AddTask;
                frmDownloadInformation0.gdelegate15_0 += SetBookmark;
                frmDownloadInformation0.gdelegate16_0 += RemoveMangaUpdate;

                if (frmDownloadInformation0.bool_0)
                {
                    frmDownloadInformation0.ShowDialog(this);
                }
                else
                {
                    frmDownloadInformation0.method_6();
                }
            }
        }
        /// <summary>
        /// Double-clicking anywhere on a non-empty list opens the selected manga's information.
        /// </summary>
        private void lstManga_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lstManga.Items.Count > 0)
            {
                downToolStripMenuItem_Click(null, null);
            }
        }
        /// <summary>
        /// Handlers are attached before the task starts, so its first progress and completion
        /// events reach this form. Tasks not created in the string_20 state are put at the end of
        /// the queue. The list is locked because worker threads also change it.
        /// </summary>
        private void AddTask(GClass0 taskInfo)
        {
            //Refresh
            lstManga.Invalidate();

            GClass88 task = new GClass88(taskInfo);
            task.gdelegate12_0 += SetProgress;
            task.gdelegate13_0 += TaskCompleted;

            if (taskInfo.method_2() == GClass90.string_20)
            {
                task.method_4();
            }
            else
            {
                task.method_5();
                QueueTask(task); //Store in queue
            }

            lock (tasks)
            {
                tasks.Add(task);
            }
        }
        /// <summary>
        /// The new queue number is one more than the number of tasks GClass93.smethod_9 reports as
        /// queued. With 3 queued, the new task gets 4. AddTask calls this before adding the task to
        /// the list, so the task does not count itself.
        /// </summary>
        private void QueueTask(GClass88 task)
        {
            int count = 0;
            lock (tasks)
            {
                count = GClass93.smethod_9(tasks).Count;
            }
            task.method_2().method_1(count + 1);
            SetProgress(task);
        }

        /// <summary>
        /// Called from task threads as well as the UI thread. The task record is saved to the
        /// database under its lock, then the grid is updated on the UI thread. The row is found by
        /// the begin date in colBeginDate and appended when missing. A queue number 7 shows as
        /// "007" and 0 as blank, and a progress of 0 shows as "--". The first status starting with
        /// "Rendering..." creates the shared FrmDecodeJS instance once.
        /// </summary>
        private void SetProgress(GClass88 task)
        {
            try
            {
                GClass0 taskInfo = task.method_2();
                lock (taskData)
                {
                    taskData.method_18(taskInfo);
                }
                lock (dgvDownloading)
                {
                    dgvDownloading.BeginInvoke(new MethodInvoker(delegate
                    {
                        int num = GClass79.smethod_0(dgvDownloading, "colBeginDate", taskInfo.method_4());
                        if (num == -1)
                        {
                            dgvDownloading.Rows.Add();
                            num = dgvDownloading.Rows.Count - 1;
                        }
                        dgvDownloading.Rows[num].Cells["colManga"].Value = taskInfo.method_8();
                        dgvDownloading.Rows[num].Cells["colWebsite"].Value = taskInfo.method_6() != null ? taskInfo.method_6().string_0 : String.Empty;
                        dgvDownloading.Rows[num].Cells["colStatus"].Value = taskInfo.method_10();
                        if (taskInfo.method_10().StartsWith("Rendering...") && GClass91.frmDecodeJS_0 == null)
                        {
                            GClass91.frmDecodeJS_0 = new FrmDecodeJS();
                        }
                        dgvDownloading.Rows[num].Cells["colState"].Value = taskInfo.method_2();
                        if (taskInfo.method_0() > 0)
                        {
                            dgvDownloading.Rows[num].Cells["colQueue"].Value = string.Format("{0:000}", taskInfo.method_0());
                        }
                        else
                        {
                            dgvDownloading.Rows[num].Cells["colQueue"].Value = String.Empty;
                        }
                        if (taskInfo.method_12() > 0.0)
                        {
                            dgvDownloading.Rows[num].Cells["colPercent"].Value = taskInfo.method_12() + "%";
                        }
                        else
                        {
                            dgvDownloading.Rows[num].Cells["colPercent"].Value = "--";
                        }
                        dgvDownloading.Rows[num].Cells["colSaveLocation"].Value = taskInfo.method_16();
                        dgvDownloading.Rows[num].Cells["colBeginDate"].Value = taskInfo.method_4();
                    }));
                }
            }
            catch (Exception exception)
            {
                GClass56.smethod_3(exception.Message + @" (SetProgress)");
            }
        }
        /// <summary>
        /// Removes the finished task and shows a tray balloon. A finished queued task gets queue
        /// number 0, the remaining queue is renumbered by GClass93.smethod_10, and the queue is
        /// started again so the next task runs. With auto shutdown on, the shutdown dialog only
        /// appears once every remaining task has status string_22.
        /// </summary>
        private void TaskCompleted(GClass88 task)
        {
            tasks.Remove(task);

            notifyIcon.ShowBalloonTip(3000, @"Notice", string.Format(@"Task {0} is complete!", task.method_2().method_8()), ToolTipIcon.Info);

            //Start next job
            if (GClass74.bool_2 && task.method_2().method_0() > 0)
            {
                // Clearing the queue number before renumbering keeps the finished task from
                // holding a place in the queue.
                task.method_2().method_1(0);
                SetProgress(task);
                GClass93.smethod_10(tasks);
                StartQueue();
            }

            //Auto shutdown
            if (GClass58.genum3_0 != GEnum3.NoShutdown)
            {
                BeginInvoke(new MethodInvoker(RestoreFromTray));
                foreach (GClass88 item in tasks)
                {
                    if (item.method_2().method_10() != GClass90.string_22)
                    {
                        return;
                    }
                }
                BeginInvoke(new MethodInvoker(ShowShutdown));
            }
        }
        #endregion

        #region Queue utility
        private void EnableExitConfirm()
        {
            confirmExit = true;
        }
        private void DisableExitConfirm()
        {
            confirmExit = false;
        }
        /// <summary>
        /// Full-version only. Each call starts its own background thread that hands the task list
        /// to GClass93.smethod_3 through RunQueue.
        /// </summary>
        private void StartQueue()
        {
            if (GClass74.bool_2)
            {
                Thread thread = new Thread(RunQueue);
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        /// <summary>
        /// Full-version only. GClass93.smethod_6 runs on a background thread, so the UI does not
        /// wait while queued tasks stop.
        /// </summary>
        private void StopQueue()
        {
            if (GClass74.bool_2)
            {
                Thread thread = new Thread(StopQueueTasks);
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        /// <summary>
        /// The dialog gets the live task list. Its result comes back through ApplyQueueOrder.
        /// </summary>
        private void ShowQueueManager()
        {
            if (GClass74.bool_2)
            {
                FrmQueueManager frmQueueManager = new FrmQueueManager(tasks);
                frmQueueManager.gdelegate10_0 += ApplyQueueOrder;
                frmQueueManager.ShowDialog(this);
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        /// <summary>
        /// queueOrder maps a begin date to a new queue position. A task whose begin date is missing
        /// was removed from the queue in the dialog and gets 0. Every task is shown again through
        /// SetProgress, so the grid and the database match the new order.
        /// </summary>
        private void ApplyQueueOrder(Hashtable queueOrder)
        {
            foreach (GClass88 task in tasks)
            {
                if (queueOrder[task.method_2().method_4()] != null) //If not null (not a deleted item).
                {
                    task.method_2().method_1(int.Parse(queueOrder[task.method_2().method_4()].ToString()));
                }
                else //If null -> delete "queue" of this task
                {
                    task.method_2().method_1(0);
                }
                SetProgress(task);
            }
        }
        private void startQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartQueue();
        }
        private void queueManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowQueueManager();
        }
        private void btnQueue_ButtonClick(object sender, EventArgs e)
        {
            ShowQueueManager();
        }
        private void startQueueToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            StartQueue();
        }
        private void stopQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopQueue();
        }
        /// <summary>
        /// Only selected rows with an empty queue cell are added. Each one is found in the task
        /// list by its begin date.
        /// </summary>
        private void moveToQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                for (int i = 0; i < dgvDownloading.SelectedRows.Count; i++)
                {
                    if (dgvDownloading.SelectedRows[i].Cells["colQueue"].Value.ToString() == String.Empty)
                    {
                        String beginDate = dgvDownloading.SelectedRows[i].Cells["colBeginDate"].Value.ToString();
                        GClass93.smethod_4(tasks, beginDate);
                    }
                }
            }
            else
            {
                GClass74.smethod_11();
            }
        }

        /// <summary>
        /// Only rows that have a queue number are removed from the queue, again matched by begin
        /// date.
        /// </summary>
        private void removeFromQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                for (int i = 0; i < dgvDownloading.SelectedRows.Count; i++)
                {
                    if (dgvDownloading.SelectedRows[i].Cells["colQueue"].Value.ToString() != String.Empty)
                    {
                        String beginDate = dgvDownloading.SelectedRows[i].Cells["colBeginDate"].Value.ToString();
                        GClass93.smethod_5(tasks, beginDate);
                    }
                }
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        #endregion

        #region Advance utility
        #region Options and all manga websites
        private void DownloadSelected_Click(object sender, EventArgs e)
        {
            if (lstManga.SelectedItems.Count == 0)
            {
                MessageBox.Show(@"Please choose manga to download!");
                return;
            }
            downToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// The options dialog can ask for the site list to be rebuilt (LoadWebsites) or for the
        /// license state to be refreshed (RefreshLicense).
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            frmOptions frmOptions = new frmOptions(GEnum6.Options);
            frmOptions.gdelegate4_0 += LoadWebsites;
            frmOptions.gdelegate5_0 += RefreshLicense;
            frmOptions.ShowDialog(this);
        }
        /// <summary>
        /// With refreshOnly, only the current list is reloaded. Otherwise the combo box is refilled
        /// from the configured sites, which also drops the filter-results entry. Selecting index 0
        /// then fires cbbSite_SelectedIndexChanged, which sets currentWebsite and loads that list.
        /// </summary>
        private void LoadWebsites(Boolean refreshOnly)
        {
            if (refreshOnly)
            {
                RefreshMangaList();
                return;
            }
            cbbSite.Items.Clear();
            List<GClass3> list = GClass91.smethod_2();
            foreach (GClass3 website in list)
            {
                cbbSite.Items.Add(website.string_0);
            }
            cbbSite.SelectedIndex = 0;
        }
        #endregion
        #region Manga list
        /// <summary>
        /// Updates the current site, using the server data file or scraping depending on
        /// GClass58.bool_7.
        /// </summary>
        private void btnRefresh_ButtonClick(object sender, EventArgs e)
        {
            UpdateCurrentList(GClass58.bool_7);
        }
        private void btnUpdateOneSite_Click(object sender, EventArgs e)
        {
            btnRefresh_ButtonClick(null, null);
        }
        private void btnUpdateAllSites_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                UpdateAllListsAsync();
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        #endregion
        #region DataGridView Downloading
        private void StopSelected_Click(Object sender, EventArgs e)
        {
            GClass79.smethod_2(dgvDownloading);
            stopToolStripMenuItem_Click(null, null);
            GClass79.smethod_1(dgvDownloading);
        }

        private void ResumeSelected_Click(Object sender, EventArgs e)
        {
            GClass79.smethod_2(dgvDownloading);
            resumeToolStripMenuItem_Click(null, null);
            GClass79.smethod_1(dgvDownloading);
        }

        /// <summary>
        /// The Delete key goes through the same confirmation logic as the Remove menu item.
        /// </summary>
        private void dgvDownloading_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                removeToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Double-clicking a data row, not the header whose row index is -1, opens the save folder
        /// of each selected row.
        /// </summary>
        private void dgvDownloading_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && dgvDownloading.SelectedRows.Count > 0)
            {
                openContainingFolderToolStripMenuItem_Click(null, null);
            }
        }
        /// <summary>
        /// A right-click on a row that is not yet selected runs GClass79.smethod_1 on the grid
        /// first, then selects the row. Right-clicking inside an existing multi-row selection keeps
        /// it. The menu state is then updated for the new selection.
        /// </summary>
        private void dgvDownloading_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (!dgvDownloading.Rows[e.RowIndex].Selected)
                {
                    GClass79.smethod_1(dgvDownloading);
                }
                dgvDownloading.Rows[e.RowIndex].Selected = true;
                UpdateTaskMenu();
            }
        }
        private void dgvDownloading_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                UpdateTaskMenu();
            }
        }
        /// <summary>
        /// For one selected row, the menu follows that task. A string_22 status disables stop and
        /// resume and skips the remove confirmation. The string_20 state allows stop, the string_21
        /// state allows resume, the queue cell decides between moving into or out of the queue, and
        /// a string_23 status enables showing errors. With several rows every action is enabled,
        /// because each handler checks its rows one by one.
        /// </summary>
        private void UpdateTaskMenu()
        {
            if (dgvDownloading.SelectedRows.Count == 1)
            {
				readWithJalreLioMangaReaderToolStripMenuItem.Enabled = true;

                String state = dgvDownloading.SelectedRows[0].Cells["colState"].Value.ToString();
                String status = dgvDownloading.SelectedRows[0].Cells["colStatus"].Value.ToString();
                if (status == GClass90.string_22)
                {
                    resumeToolStripMenuItem.Enabled = false;
                    stopToolStripMenuItem.Enabled = false;
                    confirmRemove = false;
                }
                else if (state == GClass90.string_20)
                {
                    resumeToolStripMenuItem.Enabled = false;
                    stopToolStripMenuItem.Enabled = true;
                    confirmRemove = true;
                }
                else if (state == GClass90.string_21)
                {
                    resumeToolStripMenuItem.Enabled = true;
                    stopToolStripMenuItem.Enabled = false;
                    confirmRemove = true;
                }

                String queue = dgvDownloading.SelectedRows[0].Cells["colQueue"].Value.ToString();
                if (queue != String.Empty)
                {
                    moveToQueueToolStripMenuItem.Enabled = false;
                    removeFromQueueToolStripMenuItem.Enabled = true;
                }
                else
                {
                    removeFromQueueToolStripMenuItem.Enabled = false;
                    moveToQueueToolStripMenuItem.Enabled = true;
                }

                if (status == GClass90.string_23) //Failed
                {
                    showErrorsToolStripMenuItem.Enabled = true;
                }
                else
                {
                    showErrorsToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                moveToQueueToolStripMenuItem.Enabled = true;
                removeFromQueueToolStripMenuItem.Enabled = true;

                resumeToolStripMenuItem.Enabled = true;
                stopToolStripMenuItem.Enabled = true;

                showErrorsToolStripMenuItem.Enabled = false;

                confirmRemove = true;

				readWithJalreLioMangaReaderToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Asks before removing unless this row needs no confirmation or GClass58.bool_32 is set.
        /// The dialog's checkbox value is stored through smethod_48, so choosing Yes can switch the
        /// question off for later.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (confirmRemove && !GClass58.bool_32)
            {
                FrmMessageBoxYesNo frmMessageBoxYesNo = new FrmMessageBoxYesNo(@"Are you sure you want to remove the task(s)?");
                if (frmMessageBoxYesNo.ShowDialog(this) == DialogResult.Yes)
                {
                    GClass58.smethod_48(frmMessageBoxYesNo.bool_0, true);
                    RemoveSelectedTasks();
                }
            }
            else
            {
                RemoveSelectedTasks();
            }
        }
        /// <summary>
        /// The database deletes run on a background thread. The grid rows are removed afterwards on
        /// the UI thread by RemoveSelectedTasksThread.
        /// </summary>
        private void RemoveSelectedTasks()
        {
            //Delete in database in another thread
            Thread thread = new Thread(RemoveSelectedTasksThread);
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Captures the selected rows, deletes each task's record by begin date and removes the
        /// task from the list. A task that still has a thread is resumed if its row shows the
        /// string_21 state, and its progress handler is replaced by AbortRemovedTask. The queue is
        /// renumbered, then the captured rows are removed from the grid on the UI thread.
        /// </summary>
        private void RemoveSelectedTasksThread()
        {
            DataGridViewSelectedRowCollection dataGridViewSelectedRowCollection = dgvDownloading.SelectedRows;
            String beginDate = String.Empty;
            foreach (DataGridViewRow dataGridViewRow in dataGridViewSelectedRowCollection)
            {
                beginDate = dataGridViewRow.Cells["colBeginDate"].Value.ToString();
                taskData.method_22(beginDate);
                GClass88 task = GClass93.smethod_2(tasks, beginDate);
                if (task != null)
                {
                    if (task.method_0() != null)
                    {
                        //Check and resume stopped thread
                        if (dataGridViewRow.Cells["colState"].Value.ToString() == GClass90.string_21)
                        {
                            ResumeThread(task.method_0());
                        }
                        // Plain assignment replaces SetProgress rather than adding to it. The
                        // removed task's next progress report runs AbortRemovedTask instead of
                        // writing the deleted record back into the database and the grid.
                        task.gdelegate12_0 = AbortRemovedTask;
                    }
                    tasks.Remove(task);
                }
            }
            GClass93.smethod_10(tasks);

            //Remove from dgv
            lock (dgvDownloading)
            {
                dgvDownloading.BeginInvoke(new MethodInvoker(delegate
                {
                    foreach (DataGridViewRow dataGridViewRow in dataGridViewSelectedRowCollection)
                    {
                        dgvDownloading.Rows.Remove(dataGridViewRow);
                    }
                }));
            }
        }
        /// <summary>
        /// Resumes the thread first, because aborting a suspended thread raises an exception in the
        /// caller. method_15 runs before the abort.
        /// </summary>
        private void AbortRemovedTask(GClass88 task)
        {
            ResumeThread(task.method_0());
            task.method_15();
            task.method_0().Abort();
        }
        /// <summary>
        /// Rows already in the string_21 state are skipped. Every other selected row is stopped
        /// through GClass93 by its begin date.
        /// </summary>
        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvDownloading.SelectedRows.Count; i++)
            {
                if (dgvDownloading.SelectedRows[i].Cells["colState"].Value.ToString() != GClass90.string_21)
                {
                    String beginDate = dgvDownloading.SelectedRows[i].Cells["colBeginDate"].Value.ToString();
                    GClass93.smethod_1(tasks, beginDate);
                }
            }
        }
        /// <summary>
        /// A single selected row with a string_23 status is rebuilt from its database record as a
        /// new task and started again. Otherwise each selected row that is neither in the string_20
        /// state nor marked string_22 is resumed through GClass93.smethod_0 by begin date.
        /// </summary>
        private void resumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvDownloading.SelectedRows.Count == 1 && dgvDownloading.SelectedRows[0].Cells["colStatus"].Value.ToString() == GClass90.string_23)
            {
                String beginDate = dgvDownloading.SelectedRows[0].Cells["colBeginDate"].Value.ToString();
                //Restart from beginning
                GClass0 taskInfo = taskData.method_21(beginDate);
                GClass88 task = new GClass88(taskInfo);
                task.gdelegate12_0 += SetProgress;
                task.gdelegate13_0 += TaskCompleted;
                task.method_5();
                tasks.Add(task);
                GClass93.smethod_0(tasks, beginDate);
            }
            else
            {
                for (int i = 0; i < dgvDownloading.SelectedRows.Count; i++)
                {
                    if (dgvDownloading.SelectedRows[i].Cells["colState"].Value.ToString() != GClass90.string_20 && dgvDownloading.SelectedRows[i].Cells["colStatus"].Value.ToString() != GClass90.string_22)
                    {
                        String beginDate = dgvDownloading.SelectedRows[i].Cells["colBeginDate"].Value.ToString();
                        GClass93.smethod_0(tasks, beginDate);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the first selected task from its database record so the errors dialog has a
        /// live object to read. The dialog opens through BeginInvoke, and its retry goes to
        /// RetryTask.
        /// </summary>
        private void showErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                String beginDate = dgvDownloading.SelectedRows[0].Cells["colBeginDate"].Value.ToString();
                GClass0 taskInfo = taskData.method_21(beginDate);

                GClass88 task = new GClass88(taskInfo);
                task.gdelegate12_0 += SetProgress;
                task.gdelegate13_0 += TaskCompleted;
                task.method_5();

                tasks.Add(task);

                BeginInvoke(new MethodInvoker(delegate
                {
                    FrmViewErrors frmViewErrors = new FrmViewErrors(tasks, beginDate);
                    frmViewErrors.gdelegate6_0 += RetryTask;
                    frmViewErrors.ShowDialog(this);
                }));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Restarts the task with this begin date through GClass93. The list passed by the dialog
        /// is not used.
        /// </summary>
        private void RetryTask(List<GClass88> list, String beginDate)
        {
            GClass93.smethod_0(tasks, beginDate);
        }

        /// <summary>
        /// Process.Start on a folder path opens it in the shell. The first failure shows its
        /// message and stops the loop.
        /// </summary>
        private void openContainingFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < dgvDownloading.SelectedRows.Count; i++)
                {
                    Process.Start(dgvDownloading.SelectedRows[i].Cells["colSaveLocation"].Value.ToString());
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
        /// <summary>
        /// Removes every completed row along with its task and database record. i is decreased
        /// after RemoveAt because the next row moves into slot i. With rows 1 and 2 completed,
        /// removing row 1 moves row 2 to index 1, and i-- then ++ checks it again.
        /// </summary>
        private void removeCompletedTasksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String beginDate = String.Empty;
            for (int i = 0; i < dgvDownloading.Rows.Count; i++)
            {
                if (dgvDownloading.Rows[i].Cells["colStatus"].Value.ToString() == GClass90.string_22)
                {
                    beginDate = dgvDownloading.Rows[i].Cells["colBeginDate"].Value.ToString();
                    GClass88 task = GClass93.smethod_2(tasks, beginDate);
                    tasks.Remove(task);
                    taskData.method_22(beginDate);
                    dgvDownloading.Rows.RemoveAt(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// Repaints the status strip so it stays aligned when column changes add or remove the
        /// grid's scroll bar.
        /// </summary>
        private void dgvDownloading_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            statusStripBackgroundProcess.Invalidate(); //Make status bar align in case has scroll bar
        }
        #endregion
        #region Tray
        /// <summary>
        /// Remembers the last maximized or normal state, which is what notifyIcon_MouseClick
        /// restores. When GClass58.bool_1 is set, minimizing hides the window and shows the tray
        /// icon instead.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                lastWindowState = FormWindowState.Maximized;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                lastWindowState = FormWindowState.Normal;
            }
            if (GClass58.bool_1 && WindowState == FormWindowState.Minimized)
            {
                notifyIcon.Text = @"JalreLio Manga Downloader";
                notifyIcon.Visible = true;
                Hide();
            }
        }
        /// <summary>
        /// Brings the window back from the tray in the state it had before it was minimized.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = lastWindowState;
            notifyIcon.Visible = false;
        }
        #endregion

        #region Closing
        /// <summary>
        /// Asks before exiting unless confirmExit is false or GClass58.bool_30 is set. The checkbox
        /// choice is saved through smethod_44. Answering No cancels the close, and every path that
        /// does close calls SaveAndStop.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (confirmExit && !GClass58.bool_30)
            {
                FrmMessageBoxYesNo frmMessageBoxYesNo = new FrmMessageBoxYesNo(@"Are you sure you want to exit?");
                if (frmMessageBoxYesNo.ShowDialog(this) == DialogResult.Yes)
                {
                    GClass58.smethod_44(frmMessageBoxYesNo.bool_0, true);
                    SaveAndStop();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                SaveAndStop();
            }
        }
        /// <summary>
        /// The window is set to Normal before its settings are saved, so the stored size and
        /// position are the restored bounds and not the maximized ones. The tasks are stopped after
        /// that.
        /// </summary>
        private void SaveAndStop()
        {
            GClass65.smethod_0(GClass90.string_1, String.Empty);

            //Save to XML
            WindowState = FormWindowState.Normal;
            windowSettings.method_3(this, dgvDownloading, cbbSite, splitContainer1, splitContainer2);

            //Stop all tasks
            StopAllTasks();

            //Remove from tray
            GClass72.smethod_0(this.Text);
        }
        /// <summary>
        /// Aborts the thread of every task, except threads whose state is exactly
        /// ThreadState.Background. Each thread is resumed first, because aborting a suspended
        /// thread throws. There is a 50 ms pause after each abort.
        /// </summary>
        private void StopAllTasks()
        {
            foreach (var task in tasks)
            {
                if (task.method_0() != null && task.method_0().ThreadState != ThreadState.Background)
                {
                    ResumeThread(task.method_0());
                    task.method_0().Abort();
                    Thread.Sleep(50);
                }
            }
        }
        /// <summary>
        /// Resume is only called for states not in this list, such as a suspended thread. Resume
        /// throws on a thread that is not suspended, and any exception is swallowed.
        /// </summary>
        private void ResumeThread(Thread thread)
        {
            try
            {
                if (thread.ThreadState != ThreadState.Aborted &&
                    thread.ThreadState != ThreadState.Running &&
                    thread.ThreadState != ThreadState.Stopped &&
                    thread.ThreadState != ThreadState.Unstarted &&
                    thread.ThreadState != ThreadState.WaitSleepJoin &&
                    thread.ThreadState != ThreadState.AbortRequested &&
                    thread.ThreadState != (ThreadState.Background | ThreadState.WaitSleepJoin))
                {
                    thread.Resume();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region JalreLio's services

        #region Options & Instroductions
        private void btnAbout_Click(object sender, EventArgs e)
        {
            frmAbout frmAbout = new frmAbout();
            frmAbout.gdelegate1_0 += ShowUpdate;
            frmAbout.ShowDialog(this);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://jalrelio.com/business/DMDhelp.htm");
        }

        private void btnDonate_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://jalrelio.com/home/?page_id=2");
        }
        #endregion

        #region Auto update
        /// <summary>
        /// Only runs when GClass58.bool_8 is set. The version check runs on a background thread so
        /// startup is not delayed by the network.
        /// </summary>
        private void CheckUpdateAsync()
        {
            if (GClass58.bool_8)
            {
                Thread thread = new Thread(CheckUpdate);
                thread.IsBackground = true;
                thread.Start();
            }
        }
        /// <summary>
        /// Content containing "&lt;html&gt;" is treated as an error page and ignored. The parsed
        /// list ends with the newest version, so an update is offered only when that last entry
        /// differs from the running version in GClass90.string_19.
        /// </summary>
        private void CheckUpdate()
        {
            String content = GClass75.smethod_5(GClass90.string_28, null, GClass58.webProxy_0, false, false);
            if (content != String.Empty && !content.Contains("<html>"))
            {
                String[] list = GClass91.smethod_11(content);
                if (list != null && list[list.Length - 1] != GClass90.string_19)
                {
                    ShowUpdate(list);
                }
            }
        }
        /// <summary>
        /// Finds the running version in the list and collects one archive name for each version
        /// from there up to, but not including, the last entry. The names are joined with "|||" and
        /// written to updates.txt for the updater. With versions 1.0, 1.1, 1.2 and 1.0 running,
        /// archives 1.0 and 1.1 are listed. If the user agrees, the updater is downloaded, started
        /// with program and root arguments, and the form closes without asking.
        /// </summary>
        private void ShowUpdate(String[] versions)
        {
            int num = GClass76.smethod_19(versions, GClass90.string_19, true);
            // An index of -1 means the running version is not in the list, so no update is
            // offered.
            if (num == -1)
            {
                return;
            }
            String updatesStr = String.Empty;
            for (; num < versions.Length - 1; num++)
            {
                updatesStr += string.Format("http://services.jalrelio.com/MangaDownloader/update/{0}.zip", versions[num]) + "|||";
            }
            // Removes the trailing separator. "a.zip|||" has 8 characters and becomes "a.zip". The
            // length check keeps Remove from running on an empty string.
            if (updatesStr.Length > 3)
            {
                updatesStr = updatesStr.Remove(updatesStr.Length - 3, 3);
            }
            GClass65.smethod_0(Application.StartupPath + @"\Config\Updater\updates.txt", updatesStr);
            String content = GClass75.smethod_5(string.Format("http://services.jalrelio.com/MangaDownloader/notice/{0}.txt", GClass90.string_19), null, GClass58.webProxy_0, false, false);
            String text = string.Format("Latest version available! ({0}). ", versions[versions.Length - 1]);
            if (content != String.Empty && !content.Contains("<html>"))
            {
                text += "\n\n";
                text += content;
                text += "\n\n";
            }
            text += "Do you want to run auto update now?";
            DialogResult dialogResult = MessageBox.Show(text, @"New version available!", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (dialogResult == DialogResult.Yes)
            {
                try
                {
                    //Download updater
                    DownloadUpdater();
                    ProcessStartInfo processStartInfo = new ProcessStartInfo();
                    processStartInfo.FileName = Application.StartupPath + @"\Config\Updater\JalreLio Updater 2.exe";
                    processStartInfo.Arguments += " -pro \"JalreLio Manga Downloader.exe\"";
                    processStartInfo.Arguments += String.Format(" -root \"{0}\"", Application.StartupPath);
                    Process.Start(processStartInfo);
                    confirmExit = false;
                    // BeginInvoke runs the close after this method returns, and confirmExit is
                    // already false, so FormClosing saves and stops without asking.
                    BeginInvoke(new MethodInvoker(CloseForUpdate));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(@"Failed to update! ({0}", ex.Message), @"Errors", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        /// <summary>
        /// A failed download is reported here, but ShowUpdate still goes on and tries to start the
        /// updater.
        /// </summary>
        private void DownloadUpdater()
        {
            try
            {
                GClass75.smethod_13(Application.StartupPath + @"\Config\Updater\JalreLio Updater 2.exe" , GClass90.string_29, GClass58.webProxy_0, false, string.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(@"Failed to download updater! ({0}", ex.Message), @"Errors", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void ShowDownloadingUpdate()
        {
        }
        #endregion

        #region Bookmarks manager
        #region Bookmarks avs list transfers

        /// <summary>
        /// Full-version only. The transfer dialog reloads the bookmark lists through
        /// RefreshBookmarks when it changes them.
        /// </summary>
        private void bookmarksTransferToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                FrmBookmarksTransfer frmBookmarksTransfer = new FrmBookmarksTransfer();
                frmBookmarksTransfer.gdelegate21_0 += RefreshBookmarks;
                frmBookmarksTransfer.ShowDialog(this);
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        #endregion

        #region Bookmarks button
        /// <summary>
        /// Full-version only. Each selected manga is bookmarked on its own, so one failure shows
        /// its message and the loop continues with the next manga.
        /// </summary>
        private void bookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                List<GClass73> list = GetSelectedManga();
                foreach (GClass73 manga in list)
                {
                    GClass63 bookmark = new GClass63(manga);
                    try
                    {
                        gclass62_1.method_26(bookmark);
                        RefreshBookmarks();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        private void unBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                List<GClass73> list = GetSelectedManga();
                foreach (GClass73 manga in list)
                {
                    try
                    {
                        gclass62_1.method_24(manga.method_14());
                        RefreshBookmarks();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        /// <summary>
        /// Called by the information form when its bookmark state changes. It adds or removes the
        /// bookmark by key, then refreshes the view.
        /// </summary>
        private void SetBookmark(GClass73 manga, Boolean bookmarked)
        {
            if (bookmarked)
            {
                GClass63 bookmark = new GClass63(manga);
                gclass62_1.method_26(bookmark);
            }
            else
            {
                gclass62_1.method_24(manga.method_14());
            }
            RefreshBookmarks();
        }
        #endregion

        #region Bookmarks manager
        /// <summary>
        /// The bookmarks manager can reload the bookmark lists and open a manga through ShowManga,
        /// online or for download.
        /// </summary>
        private void btnBookmarkManager_ButtonClick(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                FrmBookmarks frmBookmarks = new FrmBookmarks();
                frmBookmarks.gdelegate19_0 += RefreshBookmarks;
                frmBookmarks.gdelegate20_0 += ShowManga;
                frmBookmarks.ShowDialog(this);
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        /// <summary>
        /// Reloads both the bookmark and update lists. The list view is invalidated because
        /// RetrieveVirtualItem reads them for coloring.
        /// </summary>
        private void RefreshBookmarks()
        {
            bookmarkList = gclass62_1.method_29();
            updatedMangaList = gclass62_2.method_33();

            //Refresh
            lstManga.Invalidate();
        }
        private void checkBookmarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                RefreshLicense(true);
                CheckBookmarksAsync();
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        private void bookmarksManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnBookmarkManager_ButtonClick(null, null);
        }
        /// <summary>
        /// Runs CheckBookmarks on a background thread. It is used at startup, from the menus and by
        /// the backup timer.
        /// </summary>
        private void CheckBookmarksAsync()
        {
            Thread thread = new Thread(CheckBookmarks);
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Skipped while a bookmark check is already running. The first pass fetches fresh data for
        /// every bookmark in order, and the second pairs checkedManga[i] with bookmarks[i] to count
        /// new chapters. A site with a positive count is reported. Any change in the count updates
        /// the site file, the in-memory list and the stored bookmark count. The flag is then
        /// cleared, the label removed, any collected errors shown, and a dialog offers the new
        /// chapters for download.
        /// </summary>
        private void CheckBookmarks()
        {
            if (!backgroundState.method_0())
            {
                backgroundState.method_1(true);
                ToolStripStatusLabel toolStripStatusLabel = new ToolStripStatusLabel();
                BeginInvoke(new MethodInvoker(delegate
                {
                    lock (statusStripBackgroundProcess)
                    {
                        statusStripBackgroundProcess.Visible = true;
                        statusStripBackgroundProcess.Items.Add(toolStripStatusLabel);
                    }
                    toolStripStatusLabel.Text = @"Checking bookmarks...";
                }));

                List<GClass63> bookmarks = gclass62_1.method_29(); //Read all bookmarks

                List<GClass73> newChapterManga = new List<GClass73>();
                List<int> newChapterCounts = new List<int>();
                List<GClass73> checkedManga = new List<GClass73>(); //List containing checked mangas

                foreach (GClass63 bookmark in bookmarks)
                {
                    GClass3 sudoWebsite = GClass91.smethod_5(bookmark.method_6());
                    // A bookmark whose site is unknown still gets an empty placeholder. Every
                    // bookmark adds exactly one entry, so the indices of both lists stay paired in
                    // the second pass.
                    GClass73 checkedItem = new GClass73();
                    if (sudoWebsite != null)
                    {
                        checkedItem.method_17(bookmark.method_2());
                        checkedItem.method_15(bookmark.method_6());
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            toolStripStatusLabel.Text = string.Format(@"Checking bookmarks ({0} - {1})", checkedItem.method_16(), sudoWebsite.string_0);
                        }));

                        // vmethod_1 fetches the manga's current data from its site. For the second
                        // pass, the returned object replaces the placeholder.
                        checkedItem = sudoWebsite.vmethod_1(checkedItem, false);
                    }
                    checkedManga.Add(checkedItem);
                }

                //Compare with current list
                Int32 count = bookmarks.Count;
                for (int i = 0; i < count; i++)
                {
                    GClass73 manga = checkedManga[i];
                    GClass63 bookmark = bookmarks[i];
                    //Find suitable website
                    GClass3 sudoWebsite = GClass91.smethod_5(bookmark.method_6());
                    
                    if (sudoWebsite != null &&
                        manga != null &&
                        manga.method_2().Count > 0)
                    {
                        int numberOfNewChapters = 0;

                        //Cannot use Date, use Guid to determine new chapters
                        if (sudoWebsite.string_0 == @"MangaStream" || sudoWebsite.string_0 == @"MangaTeers")
                        {
                            String allGuids = GClass65.smethod_2(GClass90.string_17);
                            foreach (GClass69 item in manga.method_2())
                            {
                                if (!allGuids.Contains(item.method_0()))
                                {
                                    numberOfNewChapters++;
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the count is the difference between the fetched count and
                            // the count stored in the bookmark, both passed through
                            // Class8.smethod_0 with 0 as the second argument. If they read 123 and
                            // 120, the result is 3.
                            numberOfNewChapters = Class8.smethod_0(manga.method_0(), 0) - Class8.smethod_0(bookmark.method_4(), 0);
                        }

                        //Only update when chapter count changes
                        if (numberOfNewChapters != 0)
                        {
                            //Only add to list when new chapters are availiable
                            if (numberOfNewChapters > 0)
                            {
                                newChapterManga.Add(manga);
                                newChapterCounts.Add(numberOfNewChapters);
                            }

                            //Create data file for this website
                            GClass62 data_gclass62 = new GClass62(@"Data/" + sudoWebsite.string_0 + "Data", sudoWebsite.string_0);

                            //Update manga dataset based on site's file
                            data_gclass62.method_11(manga);

                            //Search for manga in list and update that too
                            GClass73 listedManga = null;
                            // The entry in the shown list is updated too, so the "(count)" text
                            // changes without a full reload.
                            lock (mangaList)
                            {
                                listedManga = GClass67.smethod_2(mangaList, manga.method_16());
                                if (listedManga != null)
                                {
                                    lock (listedManga)
                                    {
                                        listedManga.method_1(manga.method_0());
                                    }
                                }
                            }

                            //Update bookmarks
                            bookmark.method_5(manga.method_0());
                            // The bookmark is saved with the new count so the next check compares
                            // against it. The in-memory list is reloaded right after.
                            gclass62_1.method_26(bookmark);
                            bookmarkList = gclass62_1.method_29();
                        }

                        //Remove manga that has completed
                        if (GClass58.bool_11)
                        {
                            if (manga.method_4().ToLower().Contains("complete"))
                            {
                                gclass62_1.method_24(manga.method_14());
                                bookmarkList = gclass62_1.method_29();
                            }
                        }
                    }
                }

                //Refresh
                lstManga.Invalidate();

                backgroundState.method_1(false);
                BeginInvoke(new MethodInvoker(delegate
                {
                    lock (statusStripBackgroundProcess)
                    {
                        statusStripBackgroundProcess.Items.Remove(toolStripStatusLabel);
                        if (statusStripBackgroundProcess.Items.Count == 0)
                        {
                            statusStripBackgroundProcess.Visible = false;
                        }
                    }
                }));

                //Show errors message box
                String errors = GClass56.smethod_4();
                // Errors collected by GClass56 during the check are shown unless GClass58.bool_12
                // is set. GClass58.bool_10 chooses between showing the dialog on this thread
                // without an owner and showing it on the UI thread owned by this form.
                // GClass56.smethod_5 runs once the dialog has closed.
                if (errors != String.Empty && !GClass58.bool_12)
                {
                    FrmTxtMessageBox frmTxtMessageBox = new FrmTxtMessageBox(@"Errors", errors, 500, 230);
                    if (GClass58.bool_10)
                    {
                        frmTxtMessageBox.ShowDialog();
                    }
                    else
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            frmTxtMessageBox.ShowDialog(this);
                        }));
                    }
                    GClass56.smethod_5();
                }

                //Show new chapters available
                String newManga = String.Empty;
                for (int i = 0; i < newChapterManga.Count; i++)
                {
                    String website = String.Empty;
                    GClass3 sudoWebsite = GClass91.smethod_5(newChapterManga[i].method_14());
                    if (sudoWebsite != null)
                    {
                        website = sudoWebsite.string_0;
                    }
                    // One line per manga, for example "Foo (at SiteA) has 3 new chapter(s)!". The
                    // site name is blank when no site matches the manga's key.
                    newManga += string.Format("{0} (at {1}) has {2} new chapter(s)!\r\n", newChapterManga[i].method_16(), website, newChapterCounts[i]);
                }
                if (newManga != String.Empty)
                {
                    FrmNewChaptersAvailable frmNewChaptersAvailable = new FrmNewChaptersAvailable(newManga, newChapterManga, newChapterCounts);
                    frmNewChaptersAvailable.gdelegate9_0 += AddTasks;
                    if (GClass58.bool_10)
                    {
                        frmNewChaptersAvailable.ShowDialog();
                    }
                    else
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            frmNewChaptersAvailable.ShowDialog(this);
                        }));
                    }
                }
            }
        }
        /// <summary>
        /// Receives the chapters picked in the new-chapters dialog. Each one goes through AddTask,
        /// so it is started or queued like any other task.
        /// </summary>
        private void AddTasks(List<GClass0> list)
        {
            foreach (GClass0 task in list)
            {
                AddTask(task);
            }
        }

        /// <summary>
        /// The register dialog calls RefreshLicense so the title, ads and verification follow the
        /// new license state.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            FrmRegister frmRegister = new FrmRegister();
            frmRegister.gdelegate7_0 += RefreshLicense;
            frmRegister.ShowDialog(this);
        }
        /// <summary>
        /// Shows the LIMITED or FULL title through BeginInvoke, so it also works from the
        /// constructor and from worker threads. An online check runs only when verify is set,
        /// GClass74.bool_2 is set and GClass74.bool_1 is not.
        /// </summary>
        private void RefreshLicense(Boolean verify)
        {
            if (!GClass74.bool_2)
            {
                BeginInvoke(new MethodInvoker(ShowLimitedTitle));
            }
            else
            {
                BeginInvoke(new MethodInvoker(ShowFullTitle));
                if (verify && !GClass74.bool_1)
                {
                    StartLicenseCheck();
                }
            }
        }
        /// <summary>
        /// Starts the online check and a countdown of GClass90.int_1 seconds, one per licenseTimer
        /// tick. If int_1 were 30 and the check had not finished after 30 ticks,
        /// LicenseServerUnreachable would close the program.
        /// </summary>
        private void StartLicenseCheck()
        {
            Thread thread = new Thread(VerifyLicense);
            thread.IsBackground = true;
            thread.Start();
            licenseCountdown = GClass90.int_1;
            licenseChecked = false;
            licenseTimer.Start();
        }
        /// <summary>
        /// Sends the URL-encoded serial to the license endpoint. An empty reply or "false" leaves
        /// the license valid. One fixed reply marks it invalid, and any other reply is checked
        /// through the web service's CheckLicense. The check is then marked finished, and an
        /// invalid result goes to LicenseInvalid. If an exception is thrown, the check stays
        /// unfinished for two specific error messages, so the countdown runs out. Any other
        /// exception marks it finished.
        /// </summary>
        private void VerifyLicense()
        {
            GClass91.smethod_15();
            try
            {
                String serial = GClass74.smethod_3();
                String strData = GClass75.smethod_5(String.Format("http://services.jalrelio.com/door.aspx?serial={0}", HttpUtility.UrlEncode(serial)), null, GClass58.webProxy_0, false, true);
                if (strData != string.Empty && strData != "false")
                {
                    if (strData == "Idiots everywhere mates. fuck the hell")
                    {
                        GClass74.bool_2 = false;
                    }
                    else
                    {
                        GClass74.bool_2 = service.CheckLicense(serial);
                    }
                }
                else
                {
                    GClass74.bool_2 = true;
                }
                licenseChecked = true;
                licenseTimer.Stop();
                try
                {
                    if (!GClass74.bool_2)
                    {
                        LicenseInvalid();
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                if (ex.Message != @"Response is not well-formed XML." && !ex.Message.Contains(@"error404.000webhost.com"))
                {
                    licenseChecked = true;
                    licenseTimer.Stop();
                }
            }
        }
        /// <summary>
        /// Turns off the exit prompt and restarts the ten-second close countdown from the top.
        /// Tasks are stopped before the message box blocks. The form then closes through
        /// BeginInvoke, and closeTimer closes it if that does not happen.
        /// </summary>
        private void LicenseInvalid()
        {
            confirmExit = false;
            closeCountdown = 10;

            //Logout
            closeTimer.Stop();
            closeTimer.Start();
            StopAllTasks();

            MessageBox.Show(@"Serial is invalid or expired!", @"Notice");
            BeginInvoke(new MethodInvoker(CloseOnInvalidLicense));
        }

        /// <summary>
        /// Ticks once per second. When closeCountdown reaches 0, the form closes through
        /// BeginInvoke.
        /// </summary>
        private void closeTimer_Tick(object sender, EventArgs e)
        {
            this.closeCountdown--;
            if (this.closeCountdown == 0)
            {
                this.BeginInvoke(new MethodInvoker(this.CloseOnCountdown));
            }
        }

        /// <summary>
        /// Counts down once per second and treats the server as unreachable only if VerifyLicense
        /// has not set licenseChecked by then.
        /// </summary>
        private void licenseTimer_Tick(object sender, EventArgs e)
        {
            this.licenseCountdown--;
            if (this.licenseCountdown == 0 && !this.licenseChecked)
            {
                this.BeginInvoke(new MethodInvoker(this.LicenseServerUnreachable));
            }
        }
        #endregion

        #endregion

        #endregion

        #region Random

        private void lstManga_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush solidBrush = new SolidBrush(Color.FromArgb(41, 41, 41));
            Font font = e.Font;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(162, 213, 232)), e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
            }

            //When view all mode, read website name from text
            if (cbbSite.Items[cbbSite.Items.Count - 1].ToString() == GClass90.string_24)
            {
                foreach (GClass63 item in bookmarkList)
                {
                    String website = GClass91.smethod_6(item.method_6());
                    if (website != String.Empty)
                    {
                        if (website == GClass76.smethod_18(lstManga.Items[e.Index].ToString(), @".*?\([^\)]+?\) - (?<sitename>.+)"))
                        {
                            if (GClass76.smethod_18(lstManga.Items[e.Index].ToString(), @"(?<manganame>[^\(]+)\([0-9]+\) - .*?").Trim() == item.method_2())
                            {
                                solidBrush = new SolidBrush(Color.YellowGreen);
                                font = new Font(FontFamily.GenericSansSerif, font.Size, FontStyle.Bold);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (GClass63 item in bookmarkList)
                {
                    String website = GClass91.smethod_6(item.method_6());
                    if (website != String.Empty)
                    {
                        if (website == currentWebsite.string_0)
                        {
                            String thisName = lstManga.Items[e.Index].ToString();
                            thisName = thisName.Substring(0, thisName.LastIndexOf(" "));
                            if (thisName == item.method_2())
                            {
                                solidBrush = new SolidBrush(Color.YellowGreen);
                                font = new Font(FontFamily.GenericSansSerif, font.Size, FontStyle.Bold);
                            }
                        }
                    }
                }
            }

            //Check for manga that has new chapters notification
            if (GClass58.bool_3)
            {
                //When view all mode, read website name from text
                if (cbbSite.Items[cbbSite.Items.Count - 1].ToString() == GClass90.string_24)
                {
                    foreach (GClass64 item in updatedMangaList)
                    {
                        String website = GClass91.smethod_6(item.method_4());
                        if (website != String.Empty)
                        {
                            if (website == GClass76.smethod_18(lstManga.Items[e.Index].ToString(), @".*?\([^\)]+?\) - (?<sitename>.+)"))
                            {
                                if (GClass76.smethod_18(lstManga.Items[e.Index].ToString(), @"(?<manganame>[^\(]+)\([0-9]+\) - .*?").Trim() == item.method_2())
                                {
                                    font = new Font(FontFamily.GenericSansSerif, font.Size, FontStyle.Bold);
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (GClass64 item in updatedMangaList)
                    {
                        String website = GClass91.smethod_6(item.method_4());
                        if (website != String.Empty)
                        {
                            if (website == currentWebsite.string_0)
                            {
                                String thisName = lstManga.Items[e.Index].ToString();
                                thisName = thisName.Substring(0, thisName.LastIndexOf(" "));
                                if (thisName == item.method_2())
                                {
                                    font = new Font(FontFamily.GenericSansSerif, font.Size, FontStyle.Bold);
                                }
                            }
                        }
                    }
                }
            }

            e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), font, solidBrush, e.Bounds.X, e.Bounds.Y);
            e.DrawFocusRectangle();
        }
        /// <summary>
        /// smethod_0 returns the index of the pick. selectionChanged is set false after selecting,
        /// so RetrieveVirtualItem paints the pick like a search hit.
        /// </summary>
        private void btnRandomManga_Click(object sender, EventArgs e)
        {
            int total = lstManga.Items.Count;
            if (total > 0)
            {
                randomIndex = GClass91.smethod_0(0, total);
                lstManga.Items[randomIndex].Selected = true;
                lstManga.Items[randomIndex].EnsureVisible();
                selectionChanged = false;
                lstManga.Focus();
            }
        }

        private void CompressToZip_Click(object sender, EventArgs e)
        {
            Compress(GEnum2.ZIP);
        }
        private void CompressToCbz_Click(object sender, EventArgs e)
        {
            Compress(GEnum2.CBZ);
        }
        private void CompressToPdf_Click(object sender, EventArgs e)
        {
            Compress(GEnum2.PDF);
        }
        private void Compress(GEnum2 format)
        {
            lock (dgvDownloading)
            {
                for (int i = 0; i < dgvDownloading.SelectedRows.Count; i++)
                {
                    if (dgvDownloading.SelectedRows[i].Cells["colState"].Value.ToString() == GClass90.string_21)
                    {
                        DataGridViewRow dataGridViewRow = dgvDownloading.SelectedRows[i];
                        Thread thread = new Thread(CompressThread);
                        thread.IsBackground = true;
                        thread.Start(new object[]
                        {
                        format,
                        dataGridViewRow
                        });
                    }
                }
            }
        }
        private void CompressThread(Object state)
        {
            GEnum2 format = (GEnum2)(((object[])state)[0]);
            DataGridViewRow row = (DataGridViewRow)(((object[])state)[1]);

            string oldStatus = String.Empty;
            string saveLocation = String.Empty;
            lock (dgvDownloading)
            {
                this.dgvDownloading.Invoke(new MethodInvoker(delegate
                {
                    saveLocation = row.Cells["colSaveLocation"].Value.ToString();
                    oldStatus = row.Cells["colStatus"].Value.ToString();
                    if (format == GEnum2.ZIP)
                    {
                        row.Cells["colStatus"].Value = @"Compress to ZIP...";
                        return;
                    }
                    if (format == GEnum2.CBZ)
                    {
                        row.Cells["colStatus"].Value = @"Compress to CBZ...";
                        return;
                    }
                    if (format == GEnum2.PDF)
                    {
                        row.Cells["colStatus"].Value = @"Compress to PDF...";
                    }
                }));
            }
            DirectoryInfo directoryInfo = new DirectoryInfo(saveLocation);
            if (!directoryInfo.Exists)
            {
                MessageBox.Show(saveLocation + @" does not exist!");
                this.dgvDownloading.Invoke(new MethodInvoker(delegate { row.Cells["colStatus"].Value = oldStatus; }));
                return;
            }
            DirectoryInfo[] directories = directoryInfo.GetDirectories();
            DirectoryInfo[] array = directories;
            for (int i = 0; i < array.Length; i++)
            {
                DirectoryInfo chapterDirectory = array[i];
                if (format == GEnum2.ZIP)
                {
                    Class7.smethod_1(chapterDirectory.FullName, chapterDirectory.FullName + ".zip");
                }
                else if (format == GEnum2.CBZ)
                {
                    Class7.smethod_1(chapterDirectory.FullName, chapterDirectory.FullName + ".cbz");
                }
                else if (format == GEnum2.PDF)
                {
                    GClass70.smethod_0(chapterDirectory.FullName, chapterDirectory.FullName + ".pdf");
                }
                GClass65.smethod_4(chapterDirectory.FullName);
            }
            lock (dgvDownloading)
            {
                this.dgvDownloading.Invoke(new MethodInvoker(delegate
                {
                    row.Cells["colStatus"].Value = oldStatus;
                }));
            }
        }

        /// <summary>
        /// Full-version only. It needs exactly one selected manga and asks whether names must match
        /// exactly. The loading dialog is modal, so this handler waits inside ShowDialog until
        /// CheckLatest closes it through CloseLoading.
        /// </summary>
        private void btnCheckLatest_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                loadingForm = new frmLoading();
                if (lstManga.SelectedIndices.Count > 1)
                {
                    MessageBox.Show(this, @"Please choose only 1 manga!", @"Notice");
                    return;
                }
                if (lstManga.SelectedIndices.Count == 0)
                {
                    MessageBox.Show(this, @"Please choose a manga!", @"Notice");
                    return;
                }
                if (MessageBox.Show(this, @"Do you want to match manga name exactly?", @"Notice", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    matchExactly = true;
                }
                else
                {
                    matchExactly = false;
                }
                Thread thread = new Thread(CheckLatest);
                thread.IsBackground = true;
                thread.Start();
                loadingForm.ShowDialog(this);
            }
            else
            {
                GClass74.smethod_11();
            }
        }
        /// <summary>
        /// Collects the lists of every other site on the UI thread, because it reads the combo box
        /// and the list view, then compares them with the selected name on this worker thread. For
        /// each match it fetches the latest data, saves it to that site's file and adds a line
        /// "Site: name (count) - first chapter of the listed record". The result is shown on the UI
        /// thread. An exception during that last step is swallowed, for example when the form was
        /// closed while checking.
        /// </summary>
        private void CheckLatest()
        {
            string mangaName = String.Empty;
            string result = String.Empty;

            List<GClass73> list = new List<GClass73>();

            Invoke(new MethodInvoker(delegate
            {
                foreach (object item in cbbSite.Items)
                {
                    String website = item.ToString();
                    if (website != cbbSite.SelectedItem.ToString())
                    {
                        GClass62 siteData = new GClass62(@"Data/" + website + "Data", website);
                        list.AddRange(siteData.method_6());
                    }
                }

                mangaName = mangaList[lstManga.SelectedIndices[0]].method_16();
            }));

            foreach (GClass73 sudoManga in list)
            {
                Boolean found = false;
                if (matchExactly)
                {
                    // Exact mode compares whole names and ignores case.
                    if (String.Compare(sudoManga.method_16(), mangaName, true) == 0)
                    {
                        found = true;
                    }
                }
                else
                {
                    // Loose mode matches when either name contains the other, ignoring case. "Foo"
                    // and "Foo Bar" match both ways.
                    if (sudoManga.method_16().ToLower().Contains(mangaName.ToLower()) || mangaName.ToLower().Contains(sudoManga.method_16().ToLower()))
                    {
                        found = true;
                    }
                }

                if (found)
                {
                    //Find suitable website
                    GClass3 sudoWebsite = GClass91.smethod_5(sudoManga.method_14());
                    if (sudoWebsite != null)
                    {
                        GClass73 updatedManga = sudoWebsite.vmethod_1(sudoManga, false); //Get latest chapter update
                        if (updatedManga != null && updatedManga.method_2().Count > 0)
                        {
                            //Create data file for this website
                            GClass62 manga_gclass62 = new GClass62(@"Data/" + sudoWebsite.string_0 + "Data", sudoWebsite.string_0);
                            manga_gclass62.method_11(updatedManga);
                            result += string.Format("{2}: {0} ({1}) - {3}\r\n\r\n", updatedManga.method_16(), updatedManga.method_0(), sudoWebsite.string_0, sudoManga.method_2()[0].method_2());
                        }
                    }
                }
            }

            //If user exit when checking, process exception

            try
            {
                loadingForm.Invoke(new MethodInvoker(CloseLoading));
                Invoke(new MethodInvoker(delegate
                {
                    //Show manga chapters
                    FrmTxtMessageBox frmTxtMessageBox = new FrmTxtMessageBox(@"Latest chapter", result, 500, 230);
                    frmTxtMessageBox.ShowDialog(this);
                }));
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// backupTimer ticks every 1000 ms. Every 30 ticks, the task database is copied to a
        /// ".backup" file when it has any tasks. When GClass58.bool_13 is set, bookmarks are
        /// checked every GClass58.int_0 minutes: int_0 = 15 gives every 900 ticks. The counter goes
        /// back to 0 at 32767.
        /// </summary>
        private void backupTimer_Tick(object sender, EventArgs e)
        {
            tickCount++;

            //Backup tasks to prevent data missing accident
            if (tickCount % 30 == 0) //30 seconds
            {
                lock (taskData)
                {
                    List<GClass0> list = taskData.method_19();
                    if (list.Count > 0)
                    {
                        GClass65.smethod_7(GClass90.string_5, GClass90.string_5 + @".backup");
                    }
                }
            }

            //Automatically check bookmarks
            if (GClass58.bool_13 && tickCount % (GClass58.int_0 * 60) == 0) //Second
            {
                CheckBookmarksAsync();
            }

            if (tickCount == 32767)
            {
                tickCount = 0;
            }
        }
        /// <summary>
        /// After confirmation, copies the backup over the task database and reopens it under its
        /// lock. It then stops the running task threads and rebuilds the task list from the
        /// restored data.
        /// </summary>
        private void restoreTasksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, @"The current tasks will be overwritten, are you sure?", @"Notice", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                //Restore backup
                lock (taskData)
                {
                    GClass65.smethod_7(GClass90.string_5 + ".backup", GClass90.string_5);
                    taskData = new GClass62(GClass90.string_5, GClass90.string_6);
                }

                //Stop all tasks
                lock (tasks)
                {
                    StopAllTasks();
                }

                //Refresh
                LoadTasks();
            }
        }

        #region Menu stip - Old shortcut links
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            btnOptions_Click(null, null);
        }

        /// <summary>
        /// The menu-strip items below call the same handlers as the toolbar buttons, with the same
        /// full-version checks.
        /// </summary>
        private void updateCurrentListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnRefresh_ButtonClick(null, null);
        }

        private void updateAllListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                UpdateAllListsAsync();
            }
            else
            {
                GClass74.smethod_11();
            }
        }

        private void bookmarksManagerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            btnBookmarkManager_ButtonClick(null, null);
        }

        private void checkBookmarksToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                CheckBookmarksAsync();
            }
            else
            {
                GClass74.smethod_11();
            }
        }

        private void bookmarksTransferToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (GClass74.bool_2)
            {
                FrmBookmarksTransfer frmBookmarksTransfer = new FrmBookmarksTransfer();
                frmBookmarksTransfer.gdelegate21_0 += RefreshBookmarks;
                frmBookmarksTransfer.ShowDialog(this);
            }
            else
            {
                GClass74.smethod_11();
            }
        }

        private void queueManagerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowQueueManager();
        }

        private void startQueueToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            StartQueue();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnHelp_Click(null, null);
        }

        /// <summary>
        /// The backup dialog calls ReloadData after a restore, so every store opened by this form
        /// is reopened.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            FrmBackup frmBackup = new FrmBackup();
            frmBackup.gdelegate2_0 += ReloadData;
            frmBackup.ShowDialog(this);
        }
        /// <summary>
        /// Reopens the task, bookmark and options stores from their files, stops the running tasks
        /// and reloads the tasks. It then reloads the bookmark list, reapplies the options through
        /// GClass58.smethod_42 and rebuilds the site list. Each store is swapped under a lock
        /// because worker threads may be using it.
        /// </summary>
        private void ReloadData()
        {
            //Restart tasks
            lock (taskData)
            {
                taskData = new GClass62(GClass90.string_5, GClass90.string_6);
            }

            //Refresh
            lock (tasks)
            {
                StopAllTasks();
            }
            LoadTasks();

            //Restart bookmarks
            lock (gclass62_1)
            {
                gclass62_1 = new GClass62(GClass90.string_7, GClass90.string_8);
            }

            //Refresh
            lock (bookmarkList)
            {
                bookmarkList = gclass62_1.method_29();
            }
            lstManga.Invalidate();

            //Restart options
            lock (GClass83.gclass62_1)
            {
                GClass83.gclass62_1 = new GClass62(GClass90.string_3, GClass90.string_4);
            }
            GClass58.smethod_42();

            //Refresh
            LoadWebsites(false);
        }

        #endregion

        #region Auto column width
        /// <summary>
        /// Keeps the only column as wide as the list, so long names use the full width.
        /// </summary>
        private void lstManga_SizeChanged(object sender, EventArgs e)
        {
            columnHeader.Width = lstManga.Width;
        }
        #endregion

        #region Manga reader
        /// <summary>
        /// When GClass58.string_2 is blank or names a file that does not exist, the built-in reader
        /// opens instead. Otherwise GClass91.smethod_21 opens the first selected task's folder.
        /// </summary>
        private void readWithJalreLioMangaReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
			//Check if file exists
			if (GClass58.string_2.Trim() == string.Empty)
			{
				OpenBuiltInReader();
				return;
			}

			FileInfo fileInfo = new FileInfo(GClass58.string_2);
			if (!fileInfo.Exists)
			{
				OpenBuiltInReader();
				return;
			}

			//External
			String folderPath = dgvDownloading.SelectedRows[0].Cells["colSaveLocation"].Value.ToString();
			GClass91.smethod_21(folderPath);
        }

		/// <summary>
		/// Opens the built-in reader on the first selected task's save folder. Any error is
		/// ignored, for example when no row is selected.
		/// </summary>
		private void OpenBuiltInReader()
		{
			try
			{
				String folderPath = dgvDownloading.SelectedRows[0].Cells["colSaveLocation"].Value.ToString();
				FrmJalreLioMangaReader frmJalreLioMangaReader = new FrmJalreLioMangaReader(folderPath);
				frmJalreLioMangaReader.ShowDialog(this);
			}
			catch
			{
			}
		}
        #endregion

        #region Ads
        /// <summary>
        /// Shows the bottom panel with a browser that is 93 pixels tall: with a container height of
        /// 443 the splitter goes to 350. Links that would open a new window are handled by
        /// webBrowser_NewWindow.
        /// </summary>
        private void ShowAds()
        {
            splitContainerMainvsAds.Panel2Collapsed = false;
            splitContainerMainvsAds.SplitterDistance = splitContainerMainvsAds.Height - 93;
            WebBrowser webBrowser = new WebBrowser();
            splitContainerMainvsAds.Panel2.Controls.Add(webBrowser);
            webBrowser.Dock = DockStyle.Fill;
            webBrowser.ScrollBarsEnabled = false;
            webBrowser.NewWindow += webBrowser_NewWindow;
            webBrowser.Navigate(@"http://ads.jalrelio.com/insoft/dmd.aspx");
        }
        /// <summary>
        /// Removes the browser and collapses the panel. ShowFullTitle calls this once the full
        /// version is active.
        /// </summary>
        private void HideAds()
        {
            splitContainerMainvsAds.Panel2.Controls.Clear();
            splitContainerMainvsAds.Panel2Collapsed = true;
        }
        /// <summary>
        /// Cancels the pop-up window and opens the focused link in the default browser instead.
        /// Only absolute http or https addresses are opened.
        /// </summary>
        private void webBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            // Cancel the current event
            e.Cancel = true;
            WebBrowser webBrowser = (WebBrowser)sender;
            HtmlElement link = webBrowser.Document.ActiveElement;
            Uri uri;
            if (Uri.TryCreate(link.GetAttribute("href"), UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }
        #endregion

        /// <summary>
        /// Ads are only added after the window is first shown, and only when GClass74.bool_2 is not
        /// set.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            if (!GClass74.bool_2)
            {
                ShowAds();
            }
        }

        /// <summary>
        /// Opens the options dialog on its manga sites page, with the same delegates as
        /// btnOptions_Click.
        /// </summary>
        private void btnMoreMangaSites_Click(object sender, EventArgs e)
        {
            frmOptions frmOptions = new frmOptions(GEnum6.MangaSites);
            frmOptions.gdelegate4_0 += LoadWebsites;
            frmOptions.gdelegate5_0 += RefreshLicense;
            frmOptions.ShowDialog(this);
        }
        #endregion

		#region IDispose & InitializeComponent()
		/// <summary>
		/// Disposes the designer's component container, which owns the timers, tooltip, tray icon
		/// and context menus, then lets the base form clean up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. lstManga runs in virtual mode, so every item comes from
		/// lstManga_RetrieveVirtualItem. The grid can only be edited from code, the menu strip
		/// stays hidden, and the three timers tick every 1000 ms. InitializeControlPanel later adds
		/// the grid columns and starts backupTimer.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
			cmsListManga = new ContextMenuStrip(components);
			downToolStripMenuItem = new ToolStripMenuItem();
			downloadAlltoolStripMenuItem = new ToolStripMenuItem();
			queueAllToolStripMenuItem = new ToolStripMenuItem();
			readOnlineToolStripMenuItem = new ToolStripMenuItem();
			btnCheckLatest = new ToolStripMenuItem();
			toolStripSeparator4 = new ToolStripSeparator();
			bookmarkToolStripMenuItem = new ToolStripMenuItem();
			unBookmarkToolStripMenuItem = new ToolStripMenuItem();
			renameToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator5 = new ToolStripSeparator();
			refreshThisListToolStripMenuItem = new ToolStripMenuItem();
			splitContainer1 = new SplitContainer();
			splitContainer2 = new SplitContainer();
			btnMoreMangaSites = new Button();
			btnRandomManga = new Button();
			lblMode = new Label();
			btnRemoveFilter = new Button();
			btnAdvanceFilter = new Button();
			cbbSite = new ComboBox();
			btnSearchOneManga = new Button();
			txtSearch = new TextBox();
			lstManga = new ListView();
			columnHeader = new ColumnHeader();
			treeViewManga = new TreeView();
			mainTreeView = new TreeView();
			splitContainerMainvsAds = new SplitContainer();
			dgvDownloading = new DataGridView();
			cmsDGVDownloading = new ContextMenuStrip(components);
			openContainingFolderToolStripMenuItem = new ToolStripMenuItem();
			readWithJalreLioMangaReaderToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator2 = new ToolStripSeparator();
			stopToolStripMenuItem = new ToolStripMenuItem();
			resumeToolStripMenuItem = new ToolStripMenuItem();
			removeToolStripMenuItem = new ToolStripMenuItem();
			removeCompletedTasksToolStripMenuItem = new ToolStripMenuItem();
			showErrorsToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			moveToQueueToolStripMenuItem = new ToolStripMenuItem();
			removeFromQueueToolStripMenuItem = new ToolStripMenuItem();
			startQueueToolStripMenuItem1 = new ToolStripMenuItem();
			stopQueueToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator3 = new ToolStripSeparator();
			restoreTasksToolStripMenuItem = new ToolStripMenuItem();
			statusStripBackgroundProcess = new StatusStrip();
			menuStrip1 = new MenuStrip();
			mangaListToolStripMenuItem = new ToolStripMenuItem();
			updateCurrentListToolStripMenuItem = new ToolStripMenuItem();
			updateAllListToolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem1 = new ToolStripMenuItem();
			bookmarksToolStripMenuItem = new ToolStripMenuItem();
			bookmarksManagerToolStripMenuItem1 = new ToolStripMenuItem();
			checkBookmarksToolStripMenuItem1 = new ToolStripMenuItem();
			bookmarksTransferToolStripMenuItem1 = new ToolStripMenuItem();
			queueToolStripMenuItem = new ToolStripMenuItem();
			queueManagerToolStripMenuItem1 = new ToolStripMenuItem();
			startQueueToolStripMenuItem2 = new ToolStripMenuItem();
			helpToolStripMenuItem = new ToolStripMenuItem();
			toolTip = new ToolTip(components);
			closeTimer = new Timer(components);
			notifyIcon = new NotifyIcon(components);
			licenseTimer = new Timer(components);
			backupTimer = new Timer(components);
			pictureBox1 = new PictureBox();
			mainToolStrip = new ToolStrip();
			btnRefresh = new ToolStripSplitButton();
			btnUpdateOneSite = new ToolStripMenuItem();
			btnUpdateAllSites = new ToolStripMenuItem();
			btnBookmarkManager = new ToolStripSplitButton();
			bookmarksManagerToolStripMenuItem = new ToolStripMenuItem();
			checkBookmarksToolStripMenuItem = new ToolStripMenuItem();
			bookmarksTransferToolStripMenuItem = new ToolStripMenuItem();
			btnQueue = new ToolStripSplitButton();
			queueManagerToolStripMenuItem = new ToolStripMenuItem();
			startQueueToolStripMenuItem = new ToolStripMenuItem();
			btnOptions = new ToolStripButton();
			btnBackup = new ToolStripButton();
			btnRegister = new ToolStripButton();
			btnAbout = new ToolStripButton();
			btnHelp = new ToolStripButton();
			btnDonate = new ToolStripButton();
			cmsListManga.SuspendLayout();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			splitContainer2.Panel1.SuspendLayout();
			splitContainer2.Panel2.SuspendLayout();
			splitContainer2.SuspendLayout();
			splitContainerMainvsAds.Panel1.SuspendLayout();
			splitContainerMainvsAds.SuspendLayout();
			((ISupportInitialize)dgvDownloading).BeginInit();
			cmsDGVDownloading.SuspendLayout();
			menuStrip1.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			mainToolStrip.SuspendLayout();
			SuspendLayout();
			cmsListManga.Items.AddRange(new ToolStripItem[]
			{
			downToolStripMenuItem,
			downloadAlltoolStripMenuItem,
			queueAllToolStripMenuItem,
			readOnlineToolStripMenuItem,
			btnCheckLatest,
			toolStripSeparator4,
			bookmarkToolStripMenuItem,
			unBookmarkToolStripMenuItem,
			renameToolStripMenuItem,
			toolStripSeparator5,
			refreshThisListToolStripMenuItem
			});
			cmsListManga.Name = "cmsListManga";
			cmsListManga.Size = new Size(153, 214);
			downToolStripMenuItem.Image = Class2.smethod_10();
			downToolStripMenuItem.Name = "downToolStripMenuItem";
			downToolStripMenuItem.Size = new Size(152, 22);
			downToolStripMenuItem.Text = "Download";
			downToolStripMenuItem.ToolTipText = "View manga information. (Enter)";
			downToolStripMenuItem.Click += downToolStripMenuItem_Click;
			downloadAlltoolStripMenuItem.Image = Class2.smethod_34();
			downloadAlltoolStripMenuItem.Name = "downloadAlltoolStripMenuItem";
			downloadAlltoolStripMenuItem.Size = new Size(152, 22);
			downloadAlltoolStripMenuItem.Text = "Download all";
			downloadAlltoolStripMenuItem.ToolTipText = "Download all chapters. (Ctrl + A)";
			downloadAlltoolStripMenuItem.Click += downloadAlltoolStripMenuItem_Click;
			queueAllToolStripMenuItem.Image = Class2.smethod_56();
			queueAllToolStripMenuItem.Name = "queueAllToolStripMenuItem";
			queueAllToolStripMenuItem.Size = new Size(152, 22);
			queueAllToolStripMenuItem.Text = "Queue all";
			queueAllToolStripMenuItem.ToolTipText = "Add all chapters to queue (Ctrl + Q)";
			queueAllToolStripMenuItem.Click += queueAllToolStripMenuItem_Click;
			readOnlineToolStripMenuItem.Image = Class2.smethod_63();
			readOnlineToolStripMenuItem.Name = "readOnlineToolStripMenuItem";
			readOnlineToolStripMenuItem.Size = new Size(152, 22);
			readOnlineToolStripMenuItem.Text = "Read online";
			readOnlineToolStripMenuItem.ToolTipText = "Read this manga without downloading. (Ctrl + R)";
			readOnlineToolStripMenuItem.Click += readOnlineToolStripMenuItem_Click;
			btnCheckLatest.Image = Class2.smethod_16();
			btnCheckLatest.Name = "btnCheckLatest";
			btnCheckLatest.Size = new Size(152, 22);
			btnCheckLatest.Text = "Check latest";
			btnCheckLatest.ToolTipText = "Check latest chapter in all sites";
			btnCheckLatest.Click += btnCheckLatest_Click;
			toolStripSeparator4.Name = "toolStripSeparator4";
			toolStripSeparator4.Size = new Size(149, 6);
			bookmarkToolStripMenuItem.Image = Class2.smethod_14();
			bookmarkToolStripMenuItem.Name = "bookmarkToolStripMenuItem";
			bookmarkToolStripMenuItem.Size = new Size(152, 22);
			bookmarkToolStripMenuItem.Text = "Bookmark";
			bookmarkToolStripMenuItem.ToolTipText = "Keep track of selected manga. Notify me when it has new chapter. (Ctrl + B)";
			bookmarkToolStripMenuItem.Click += bookmarkToolStripMenuItem_Click;
			unBookmarkToolStripMenuItem.Image = Class2.smethod_68();
			unBookmarkToolStripMenuItem.Name = "unBookmarkToolStripMenuItem";
			unBookmarkToolStripMenuItem.Size = new Size(152, 22);
			unBookmarkToolStripMenuItem.Text = "Unbookmark";
			unBookmarkToolStripMenuItem.ToolTipText = "Unbookmark selected manga (Ctrl + U)";
			unBookmarkToolStripMenuItem.Click += unBookmarkToolStripMenuItem_Click;
			renameToolStripMenuItem.Image = Class2.smethod_59();
			renameToolStripMenuItem.Name = "renameToolStripMenuItem";
			renameToolStripMenuItem.Size = new Size(152, 22);
			renameToolStripMenuItem.Text = "Rename";
			renameToolStripMenuItem.ToolTipText = "Rename this manga (F2)";
			renameToolStripMenuItem.Click += renameToolStripMenuItem_Click;
			toolStripSeparator5.Name = "toolStripSeparator5";
			toolStripSeparator5.Size = new Size(149, 6);
			refreshThisListToolStripMenuItem.Image = Class2.smethod_18();
			refreshThisListToolStripMenuItem.Name = "refreshThisListToolStripMenuItem";
			refreshThisListToolStripMenuItem.Size = new Size(152, 22);
			refreshThisListToolStripMenuItem.Text = "Update this list";
			refreshThisListToolStripMenuItem.ToolTipText = "Check to see if new manga are available (Ctrl + L)";
			refreshThisListToolStripMenuItem.Click += refreshThisListToolStripMenuItem_Click;
			splitContainer1.BorderStyle = BorderStyle.FixedSingle;
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Location = new Point(0, 67);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Panel1.Controls.Add(splitContainer2);
			splitContainer1.Panel1.Controls.Add(treeViewManga);
			splitContainer1.Panel1.Controls.Add(mainTreeView);
			splitContainer1.Panel2.Controls.Add(splitContainerMainvsAds);
			splitContainer1.Panel2.Controls.Add(statusStripBackgroundProcess);
			splitContainer1.Panel2.Controls.Add(menuStrip1);
			splitContainer1.Size = new Size(921, 445);
			splitContainer1.SplitterDistance = 186;
			splitContainer1.TabIndex = 6;
			splitContainer2.BackColor = SystemColors.ButtonHighlight;
			splitContainer2.BorderStyle = BorderStyle.FixedSingle;
			splitContainer2.Dock = DockStyle.Fill;
			splitContainer2.FixedPanel = FixedPanel.Panel1;
			splitContainer2.Location = new Point(0, 0);
			splitContainer2.Name = "splitContainer2";
			splitContainer2.Orientation = Orientation.Horizontal;
			splitContainer2.Panel1.Controls.Add(btnMoreMangaSites);
			splitContainer2.Panel1.Controls.Add(btnRandomManga);
			splitContainer2.Panel1.Controls.Add(lblMode);
			splitContainer2.Panel1.Controls.Add(btnRemoveFilter);
			splitContainer2.Panel1.Controls.Add(btnAdvanceFilter);
			splitContainer2.Panel1.Controls.Add(cbbSite);
			splitContainer2.Panel1.Controls.Add(btnSearchOneManga);
			splitContainer2.Panel1.Controls.Add(txtSearch);
			splitContainer2.Panel2.Controls.Add(lstManga);
			splitContainer2.Size = new Size(186, 445);
			splitContainer2.SplitterDistance = 80;
			splitContainer2.TabIndex = 2;
			btnMoreMangaSites.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnMoreMangaSites.Image = Class2.smethod_53();
			btnMoreMangaSites.Location = new Point(155, 3);
			btnMoreMangaSites.Name = "btnMoreMangaSites";
			btnMoreMangaSites.Size = new Size(25, 23);
			btnMoreMangaSites.TabIndex = 19;
			toolTip.SetToolTip(btnMoreMangaSites, @"Add more manga websites...");
			btnMoreMangaSites.UseVisualStyleBackColor = true;
			btnMoreMangaSites.Click += btnMoreMangaSites_Click;
			btnRandomManga.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnRandomManga.Image = Class2.smethod_52();
			btnRandomManga.Location = new Point(155, 29);
			btnRandomManga.Name = "btnRandomManga";
			btnRandomManga.Size = new Size(25, 23);
			btnRandomManga.TabIndex = 18;
			toolTip.SetToolTip(btnRandomManga, @"Get random manga");
			btnRandomManga.UseVisualStyleBackColor = true;
			btnRandomManga.Click += btnRandomManga_Click;
			lblMode.AutoSize = true;
			lblMode.BackColor = SystemColors.Info;
			lblMode.Font = new Font(@"Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblMode.ForeColor = Color.RoyalBlue;
			lblMode.Location = new Point(2, 56);
			lblMode.Name = "lblMode";
			lblMode.Size = new Size(103, 17);
			lblMode.TabIndex = 17;
			lblMode.Text = @"Mode: Show all";
			btnRemoveFilter.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnRemoveFilter.Image = Class2.smethod_61();
			btnRemoveFilter.Location = new Point(155, 53);
			btnRemoveFilter.Name = "btnRemoveFilter";
			btnRemoveFilter.Size = new Size(25, 23);
			btnRemoveFilter.TabIndex = 16;
			toolTip.SetToolTip(btnRemoveFilter, @"Remove Filter");
			btnRemoveFilter.UseVisualStyleBackColor = true;
			btnRemoveFilter.Click += btnRemoveFilter_Click;
			btnAdvanceFilter.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnAdvanceFilter.Image = Class2.smethod_46();
			btnAdvanceFilter.Location = new Point(127, 53);
			btnAdvanceFilter.Name = "btnAdvanceFilter";
			btnAdvanceFilter.Size = new Size(25, 23);
			btnAdvanceFilter.TabIndex = 16;
			toolTip.SetToolTip(btnAdvanceFilter, @"Advance Filter - Search manga by genres, description, status, etc...");
			btnAdvanceFilter.UseVisualStyleBackColor = true;
			btnAdvanceFilter.Click += btnAdvanceFilter_Click;
			cbbSite.Anchor = (AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left);
			cbbSite.DropDownStyle = ComboBoxStyle.DropDownList;
			cbbSite.FormattingEnabled = true;
			cbbSite.Location = new Point(5, 3);
			cbbSite.Name = "cbbSite";
			cbbSite.Size = new Size(147, 21);
			cbbSite.TabIndex = 15;
			toolTip.SetToolTip(cbbSite, "You can choose more manga sites in \"Options >> Manga sites\"");
			cbbSite.SelectedIndexChanged += cbbSite_SelectedIndexChanged;
			btnSearchOneManga.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnSearchOneManga.Image = Class2.smethod_60();
			btnSearchOneManga.Location = new Point(127, 29);
			btnSearchOneManga.Name = "btnSearchOneManga";
			btnSearchOneManga.Size = new Size(25, 23);
			btnSearchOneManga.TabIndex = 14;
			toolTip.SetToolTip(btnSearchOneManga, @"Search");
			btnSearchOneManga.UseVisualStyleBackColor = true;
			btnSearchOneManga.Click += btnSearchOneManga_Click;
			txtSearch.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left);
			txtSearch.Location = new Point(5, 31);
			txtSearch.Name = "txtSearch";
			txtSearch.Size = new Size(118, 20);
			txtSearch.TabIndex = 13;
			txtSearch.Text = @"Search...";
			txtSearch.Click += txtSearch_Click;
			txtSearch.KeyDown += txtSearch_KeyDown;
			lstManga.BackColor = Color.White;
			lstManga.BorderStyle = BorderStyle.None;
			lstManga.Columns.AddRange(new ColumnHeader[]
			{
			columnHeader
			});
			lstManga.ContextMenuStrip = cmsListManga;
			lstManga.Dock = DockStyle.Fill;
			lstManga.FullRowSelect = true;
			lstManga.HeaderStyle = ColumnHeaderStyle.None;
			lstManga.Location = new Point(0, 0);
			lstManga.Name = "lstManga";
			lstManga.ShowItemToolTips = true;
			lstManga.Size = new Size(184, 359);
			lstManga.TabIndex = 0;
			lstManga.UseCompatibleStateImageBehavior = false;
			lstManga.View = View.Details;
			lstManga.VirtualMode = true;
			lstManga.RetrieveVirtualItem += lstManga_RetrieveVirtualItem;
			lstManga.SelectedIndexChanged += lstManga_SelectedIndexChanged;
			lstManga.SizeChanged += lstManga_SizeChanged;
			lstManga.KeyDown += lstManga_KeyDown;
			lstManga.MouseDoubleClick += lstManga_MouseDoubleClick;
			lstManga.MouseUp += lstManga_MouseUp;
			columnHeader.Width = 300;
			treeViewManga.Dock = DockStyle.Fill;
			treeViewManga.Location = new Point(0, 0);
			treeViewManga.Name = "treeViewManga";
			treeViewManga.Size = new Size(186, 445);
			treeViewManga.TabIndex = 1;
			mainTreeView.BackColor = Color.White;
			mainTreeView.Dock = DockStyle.Fill;
			mainTreeView.Location = new Point(0, 0);
			mainTreeView.Name = "mainTreeView";
			mainTreeView.Size = new Size(186, 445);
			mainTreeView.TabIndex = 0;
			splitContainerMainvsAds.BackColor = Color.White;
			splitContainerMainvsAds.Dock = DockStyle.Fill;
			splitContainerMainvsAds.FixedPanel = FixedPanel.Panel2;
			splitContainerMainvsAds.IsSplitterFixed = true;
			splitContainerMainvsAds.Location = new Point(0, 0);
			splitContainerMainvsAds.Name = "splitContainerMainvsAds";
			splitContainerMainvsAds.Orientation = Orientation.Horizontal;
			splitContainerMainvsAds.Panel1.Controls.Add(dgvDownloading);
			splitContainerMainvsAds.Panel2Collapsed = true;
			splitContainerMainvsAds.Panel2MinSize = 90;
			splitContainerMainvsAds.Size = new Size(729, 443);
			splitContainerMainvsAds.SplitterDistance = 342;
			splitContainerMainvsAds.TabIndex = 9;
			dgvDownloading.AllowUserToAddRows = false;
			dgvDownloading.AllowUserToDeleteRows = false;
			dgvDownloading.AllowUserToResizeRows = false;
			dgvDownloading.BackgroundColor = Color.White;
			dgvDownloading.BorderStyle = BorderStyle.None;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font(@"Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			dgvDownloading.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			dgvDownloading.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvDownloading.ContextMenuStrip = cmsDGVDownloading;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font(@"Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			dgvDownloading.DefaultCellStyle = dataGridViewCellStyle2;
			dgvDownloading.Dock = DockStyle.Fill;
			dgvDownloading.EditMode = DataGridViewEditMode.EditProgrammatically;
			dgvDownloading.GridColor = SystemColors.ControlLight;
			dgvDownloading.Location = new Point(0, 0);
			dgvDownloading.Name = "dgvDownloading";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font(@"Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			dgvDownloading.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			dgvDownloading.RowHeadersVisible = false;
			dgvDownloading.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvDownloading.Size = new Size(729, 443);
			dgvDownloading.TabIndex = 4;
			dgvDownloading.CellMouseDoubleClick += dgvDownloading_CellMouseDoubleClick;
			dgvDownloading.CellMouseDown += dgvDownloading_CellMouseDown;
			dgvDownloading.ColumnWidthChanged += dgvDownloading_ColumnWidthChanged;
			dgvDownloading.KeyUp += dgvDownloading_KeyUp;
			dgvDownloading.MouseDown += dgvDownloading_MouseDown;
			cmsDGVDownloading.Items.AddRange(new ToolStripItem[]
			{
			openContainingFolderToolStripMenuItem,
			readWithJalreLioMangaReaderToolStripMenuItem,
			toolStripSeparator2,
			stopToolStripMenuItem,
			resumeToolStripMenuItem,
			removeToolStripMenuItem,
			removeCompletedTasksToolStripMenuItem,
			showErrorsToolStripMenuItem,
			toolStripSeparator1,
			moveToQueueToolStripMenuItem,
			removeFromQueueToolStripMenuItem,
			startQueueToolStripMenuItem1,
			stopQueueToolStripMenuItem,
			toolStripSeparator3,
			restoreTasksToolStripMenuItem
			});
			cmsDGVDownloading.Name = "cmsDGVDownloading";
			cmsDGVDownloading.Size = new Size(215, 286);
			openContainingFolderToolStripMenuItem.Image = Class2.smethod_47();
			openContainingFolderToolStripMenuItem.Name = "openContainingFolderToolStripMenuItem";
			openContainingFolderToolStripMenuItem.Size = new Size(214, 22);
			openContainingFolderToolStripMenuItem.Text = "Open folder";
			openContainingFolderToolStripMenuItem.Click += openContainingFolderToolStripMenuItem_Click;
			readWithJalreLioMangaReaderToolStripMenuItem.Image = Class2.smethod_57();
			readWithJalreLioMangaReaderToolStripMenuItem.Name = "readWithJalreLioMangaReaderToolStripMenuItem";
			readWithJalreLioMangaReaderToolStripMenuItem.Size = new Size(214, 22);
			readWithJalreLioMangaReaderToolStripMenuItem.Text = "Read";
			readWithJalreLioMangaReaderToolStripMenuItem.Click += readWithJalreLioMangaReaderToolStripMenuItem_Click;
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(211, 6);
			stopToolStripMenuItem.Image = Class2.smethod_65();
			stopToolStripMenuItem.Name = "stopToolStripMenuItem";
			stopToolStripMenuItem.Size = new Size(214, 22);
			stopToolStripMenuItem.Text = "Stop";
			stopToolStripMenuItem.Click += stopToolStripMenuItem_Click;
			resumeToolStripMenuItem.Image = Class2.smethod_9();
			resumeToolStripMenuItem.Name = "resumeToolStripMenuItem";
			resumeToolStripMenuItem.Size = new Size(214, 22);
			resumeToolStripMenuItem.Text = "Resume";
			resumeToolStripMenuItem.Click += resumeToolStripMenuItem_Click;
			removeToolStripMenuItem.Image = Class2.smethod_58();
			removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			removeToolStripMenuItem.Size = new Size(214, 22);
			removeToolStripMenuItem.Text = "Remove";
			removeToolStripMenuItem.ToolTipText = "Remove selected task(s) (Delete)";
			removeToolStripMenuItem.Click += removeToolStripMenuItem_Click;
			removeCompletedTasksToolStripMenuItem.Image = Class2.smethod_6();
			removeCompletedTasksToolStripMenuItem.Name = "removeCompletedTasksToolStripMenuItem";
			removeCompletedTasksToolStripMenuItem.Size = new Size(214, 22);
			removeCompletedTasksToolStripMenuItem.Text = "Remove completed task(s)";
			removeCompletedTasksToolStripMenuItem.Click += removeCompletedTasksToolStripMenuItem_Click;
			showErrorsToolStripMenuItem.Enabled = false;
			showErrorsToolStripMenuItem.Name = "showErrorsToolStripMenuItem";
			showErrorsToolStripMenuItem.Size = new Size(214, 22);
			showErrorsToolStripMenuItem.Text = "Show error(s)";
			showErrorsToolStripMenuItem.Click += showErrorsToolStripMenuItem_Click;
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(211, 6);
			moveToQueueToolStripMenuItem.Image = Class2.smethod_4();
			moveToQueueToolStripMenuItem.Name = "moveToQueueToolStripMenuItem";
			moveToQueueToolStripMenuItem.Size = new Size(214, 22);
			moveToQueueToolStripMenuItem.Text = "Move to queue";
			moveToQueueToolStripMenuItem.Click += moveToQueueToolStripMenuItem_Click;
			removeFromQueueToolStripMenuItem.Image = Class2.smethod_58();
			removeFromQueueToolStripMenuItem.Name = "removeFromQueueToolStripMenuItem";
			removeFromQueueToolStripMenuItem.Size = new Size(214, 22);
			removeFromQueueToolStripMenuItem.Text = "Remove from queue";
			removeFromQueueToolStripMenuItem.Click += removeFromQueueToolStripMenuItem_Click;
			startQueueToolStripMenuItem1.Image = Class2.smethod_23();
			startQueueToolStripMenuItem1.Name = "startQueueToolStripMenuItem1";
			startQueueToolStripMenuItem1.Size = new Size(214, 22);
			startQueueToolStripMenuItem1.Text = "Start queue";
			startQueueToolStripMenuItem1.Click += startQueueToolStripMenuItem1_Click;
			stopQueueToolStripMenuItem.Image = Class2.smethod_22();
			stopQueueToolStripMenuItem.Name = "stopQueueToolStripMenuItem";
			stopQueueToolStripMenuItem.Size = new Size(214, 22);
			stopQueueToolStripMenuItem.Text = "Stop queue";
			stopQueueToolStripMenuItem.Click += stopQueueToolStripMenuItem_Click;
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new Size(211, 6);
			restoreTasksToolStripMenuItem.Image = Class2.smethod_66();
			restoreTasksToolStripMenuItem.Name = "restoreTasksToolStripMenuItem";
			restoreTasksToolStripMenuItem.Size = new Size(214, 22);
			restoreTasksToolStripMenuItem.Text = "Restore task(s)";
			restoreTasksToolStripMenuItem.ToolTipText = "If the computer suddenly turns off due to some errors, the tasks maybe lost.\r\nClick this to restore backup tasks (DMD automatically backup tasks every 30 seconds).";
			restoreTasksToolStripMenuItem.Click += restoreTasksToolStripMenuItem_Click;
			statusStripBackgroundProcess.AutoSize = false;
			statusStripBackgroundProcess.BackColor = SystemColors.ButtonFace;
			statusStripBackgroundProcess.Location = new Point(0, 377);
			statusStripBackgroundProcess.Name = "statusStripBackgroundProcess";
			statusStripBackgroundProcess.Size = new Size(699, 22);
			statusStripBackgroundProcess.SizingGrip = false;
			statusStripBackgroundProcess.TabIndex = 7;
			statusStripBackgroundProcess.Text = "statusStrip1";
			statusStripBackgroundProcess.Visible = false;
			menuStrip1.Items.AddRange(new ToolStripItem[]
			{
			mangaListToolStripMenuItem,
			toolStripMenuItem1,
			bookmarksToolStripMenuItem,
			queueToolStripMenuItem,
			helpToolStripMenuItem
			});
			menuStrip1.Location = new Point(0, 0);
			menuStrip1.Name = "menuStrip1";
			menuStrip1.Size = new Size(699, 24);
			menuStrip1.TabIndex = 8;
			menuStrip1.Text = "menuStrip1";
			menuStrip1.Visible = false;
			mangaListToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
			updateCurrentListToolStripMenuItem,
			updateAllListToolStripMenuItem
			});
			mangaListToolStripMenuItem.Name = "mangaListToolStripMenuItem";
			mangaListToolStripMenuItem.Size = new Size(74, 20);
			mangaListToolStripMenuItem.Text = "Manga list";
			updateCurrentListToolStripMenuItem.Name = "updateCurrentListToolStripMenuItem";
			updateCurrentListToolStripMenuItem.ShortcutKeys = Keys.L | Keys.Control;
			updateCurrentListToolStripMenuItem.Size = new Size(217, 22);
			updateCurrentListToolStripMenuItem.Text = "Update current list";
			updateCurrentListToolStripMenuItem.Click += updateCurrentListToolStripMenuItem_Click;
			updateAllListToolStripMenuItem.Name = "updateAllListToolStripMenuItem";
			updateAllListToolStripMenuItem.ShortcutKeys = Keys.L | Keys.Shift | Keys.Control;
			updateAllListToolStripMenuItem.Size = new Size(217, 22);
			updateAllListToolStripMenuItem.Text = "Update all list";
			updateAllListToolStripMenuItem.Click += updateAllListToolStripMenuItem_Click;
			toolStripMenuItem1.Name = "toolStripMenuItem1";
			toolStripMenuItem1.ShortcutKeys = Keys.O | Keys.Control;
			toolStripMenuItem1.Size = new Size(61, 20);
			toolStripMenuItem1.Text = "Options";
			toolStripMenuItem1.Click += toolStripMenuItem1_Click;
			bookmarksToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
			bookmarksManagerToolStripMenuItem1,
			checkBookmarksToolStripMenuItem1,
			bookmarksTransferToolStripMenuItem1
			});
			bookmarksToolStripMenuItem.Name = "bookmarksToolStripMenuItem";
			bookmarksToolStripMenuItem.Size = new Size(78, 20);
			bookmarksToolStripMenuItem.Text = "Bookmarks";
			bookmarksManagerToolStripMenuItem1.Name = "bookmarksManagerToolStripMenuItem1";
			bookmarksManagerToolStripMenuItem1.ShortcutKeys = Keys.K | Keys.Control;
			bookmarksManagerToolStripMenuItem1.Size = new Size(224, 22);
			bookmarksManagerToolStripMenuItem1.Text = "Bookmarks manager";
			bookmarksManagerToolStripMenuItem1.Click += bookmarksManagerToolStripMenuItem1_Click;
			checkBookmarksToolStripMenuItem1.Name = "checkBookmarksToolStripMenuItem1";
			checkBookmarksToolStripMenuItem1.ShortcutKeys = Keys.C | Keys.Control;
			checkBookmarksToolStripMenuItem1.Size = new Size(224, 22);
			checkBookmarksToolStripMenuItem1.Text = "Check bookmarks";
			checkBookmarksToolStripMenuItem1.Click += checkBookmarksToolStripMenuItem1_Click;
			bookmarksTransferToolStripMenuItem1.Name = "bookmarksTransferToolStripMenuItem1";
			bookmarksTransferToolStripMenuItem1.ShortcutKeys = Keys.T | Keys.Control;
			bookmarksTransferToolStripMenuItem1.Size = new Size(224, 22);
			bookmarksTransferToolStripMenuItem1.Text = "Bookmarks transfer";
			bookmarksTransferToolStripMenuItem1.Click += bookmarksTransferToolStripMenuItem1_Click;
			queueToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
			queueManagerToolStripMenuItem1,
			startQueueToolStripMenuItem2
			});
			queueToolStripMenuItem.Name = "queueToolStripMenuItem";
			queueToolStripMenuItem.Size = new Size(54, 20);
			queueToolStripMenuItem.Text = "Queue";
			queueManagerToolStripMenuItem1.Name = "queueManagerToolStripMenuItem1";
			queueManagerToolStripMenuItem1.ShortcutKeys = Keys.E | Keys.Control;
			queueManagerToolStripMenuItem1.Size = new Size(199, 22);
			queueManagerToolStripMenuItem1.Text = "Queue manager";
			queueManagerToolStripMenuItem1.Click += queueManagerToolStripMenuItem1_Click;
			startQueueToolStripMenuItem2.Name = "startQueueToolStripMenuItem2";
			startQueueToolStripMenuItem2.ShortcutKeys = Keys.S | Keys.Control;
			startQueueToolStripMenuItem2.Size = new Size(199, 22);
			startQueueToolStripMenuItem2.Text = "Start queue";
			startQueueToolStripMenuItem2.Click += startQueueToolStripMenuItem2_Click;
			helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			helpToolStripMenuItem.ShortcutKeys = Keys.H | Keys.Control;
			helpToolStripMenuItem.Size = new Size(44, 20);
			helpToolStripMenuItem.Text = "Help";
			helpToolStripMenuItem.Click += helpToolStripMenuItem_Click;
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 500;
			toolTip.ReshowDelay = 100;
			closeTimer.Interval = 1000;
			closeTimer.Tick += closeTimer_Tick;
			notifyIcon.Icon = (Icon)resources.GetObject("notifyIcon1.Icon");
			notifyIcon.MouseClick += notifyIcon_MouseClick;
			licenseTimer.Interval = 1000;
			licenseTimer.Tick += licenseTimer_Tick;
			backupTimer.Interval = 1000;
			backupTimer.Tick += backupTimer_Tick;
			pictureBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			pictureBox1.BackgroundImage = Class2.smethod_26();
			pictureBox1.Image = Class2.smethod_29();
			pictureBox1.Location = new Point(809, 0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(112, 67);
			pictureBox1.TabIndex = 7;
			pictureBox1.TabStop = false;
			mainToolStrip.BackColor = Color.WhiteSmoke;
			mainToolStrip.BackgroundImage = Class2.smethod_26();
			mainToolStrip.BackgroundImageLayout = ImageLayout.Stretch;
			mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			mainToolStrip.ImageScalingSize = new Size(60, 60);
			mainToolStrip.Items.AddRange(new ToolStripItem[]
			{
			btnRefresh,
			btnBookmarkManager,
			btnQueue,
			btnOptions,
			btnBackup,
			btnRegister,
			btnAbout,
			btnHelp
			});
			mainToolStrip.Location = new Point(0, 0);
			mainToolStrip.Name = "mainToolStrip";
			mainToolStrip.Size = new Size(921, 67);
			mainToolStrip.TabIndex = 2;
			mainToolStrip.Text = @"toolStrip1";
			btnRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnRefresh.DropDownItems.AddRange(new ToolStripItem[]
			{
			btnUpdateOneSite,
			btnUpdateAllSites
			});
			btnRefresh.Image = Class2.smethod_62();
			btnRefresh.ImageTransparentColor = Color.Magenta;
			btnRefresh.Name = "btnRefresh";
			btnRefresh.Size = new Size(76, 64);
			btnRefresh.ButtonClick += btnRefresh_ButtonClick;
			btnUpdateOneSite.Image = Class2.smethod_63();
			btnUpdateOneSite.ImageScaling = ToolStripItemImageScaling.None;
			btnUpdateOneSite.Name = "btnUpdateOneSite";
			btnUpdateOneSite.Size = new Size(185, 22);
			btnUpdateOneSite.Text = "Update current list";
			btnUpdateOneSite.ToolTipText = "Update current list (Ctrl + L)";
			btnUpdateOneSite.Click += btnUpdateOneSite_Click;
			btnUpdateAllSites.Image = Class2.smethod_64();
			btnUpdateAllSites.ImageScaling = ToolStripItemImageScaling.None;
			btnUpdateAllSites.Name = "btnUpdateAllSites";
			btnUpdateAllSites.Size = new Size(185, 22);
			btnUpdateAllSites.Text = "Update all manga list";
			btnUpdateAllSites.ToolTipText = "Update all manga list (Ctrl + Shift + L)";
			btnUpdateAllSites.Click += btnUpdateAllSites_Click;
			btnBookmarkManager.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnBookmarkManager.DropDownItems.AddRange(new ToolStripItem[]
			{
			bookmarksManagerToolStripMenuItem,
			checkBookmarksToolStripMenuItem,
			bookmarksTransferToolStripMenuItem
			});
			btnBookmarkManager.Image = Class2.smethod_13();
			btnBookmarkManager.ImageTransparentColor = Color.Magenta;
			btnBookmarkManager.Name = "btnBookmarkManager";
			btnBookmarkManager.Size = new Size(76, 64);
			btnBookmarkManager.Text = @"Bookmarks Manager";
			btnBookmarkManager.ButtonClick += btnBookmarkManager_ButtonClick;
			bookmarksManagerToolStripMenuItem.Image = Class2.smethod_14();
			bookmarksManagerToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			bookmarksManagerToolStripMenuItem.Name = "bookmarksManagerToolStripMenuItem";
			bookmarksManagerToolStripMenuItem.Size = new Size(183, 22);
			bookmarksManagerToolStripMenuItem.Text = @"Bookmarks Manager";
			bookmarksManagerToolStripMenuItem.ToolTipText = "Bookmarks Manager (Ctrl + K)";
			bookmarksManagerToolStripMenuItem.Click += bookmarksManagerToolStripMenuItem_Click;
			checkBookmarksToolStripMenuItem.Image = Class2.smethod_3();
			checkBookmarksToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			checkBookmarksToolStripMenuItem.Name = "checkBookmarksToolStripMenuItem";
			checkBookmarksToolStripMenuItem.Size = new Size(183, 22);
			checkBookmarksToolStripMenuItem.Text = "Check bookmarks";
			checkBookmarksToolStripMenuItem.ToolTipText = "Check bookmarks (Ctrl + C)";
			checkBookmarksToolStripMenuItem.Click += checkBookmarksToolStripMenuItem_Click;
			bookmarksTransferToolStripMenuItem.Image = Class2.smethod_66();
			bookmarksTransferToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			bookmarksTransferToolStripMenuItem.Name = "bookmarksTransferToolStripMenuItem";
			bookmarksTransferToolStripMenuItem.Size = new Size(183, 22);
			bookmarksTransferToolStripMenuItem.Text = @"Bookmarks Transfer";
			bookmarksTransferToolStripMenuItem.ToolTipText = "Transfer bookmark(s) to another site (Ctrl + T)";
			bookmarksTransferToolStripMenuItem.Click += bookmarksTransferToolStripMenuItem_Click;
			btnQueue.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnQueue.DropDownItems.AddRange(new ToolStripItem[]
			{
			queueManagerToolStripMenuItem,
			startQueueToolStripMenuItem
			});
			btnQueue.Image = Class2.smethod_11();
			btnQueue.ImageTransparentColor = Color.Magenta;
			btnQueue.Name = "btnQueue";
			btnQueue.Size = new Size(76, 64);
			btnQueue.Text = "Queue manager";
			btnQueue.ButtonClick += btnQueue_ButtonClick;
			queueManagerToolStripMenuItem.Image = Class2.smethod_16();
			queueManagerToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			queueManagerToolStripMenuItem.Name = "queueManagerToolStripMenuItem";
			queueManagerToolStripMenuItem.Size = new Size(159, 22);
			queueManagerToolStripMenuItem.Text = "Queue manager";
			queueManagerToolStripMenuItem.ToolTipText = "Queue manager (Ctrl + E)";
			queueManagerToolStripMenuItem.Click += queueManagerToolStripMenuItem_Click;
			startQueueToolStripMenuItem.Image = Class2.smethod_23();
			startQueueToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			startQueueToolStripMenuItem.Name = "startQueueToolStripMenuItem";
			startQueueToolStripMenuItem.Size = new Size(159, 22);
			startQueueToolStripMenuItem.Text = "Start queue";
			startQueueToolStripMenuItem.ToolTipText = "Start queue (Ctrl + S)";
			startQueueToolStripMenuItem.Click += startQueueToolStripMenuItem_Click;
			btnOptions.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnOptions.Image = Class2.smethod_31();
			btnOptions.ImageTransparentColor = Color.Magenta;
			btnOptions.Name = "btnOptions";
			btnOptions.Size = new Size(64, 64);
			btnOptions.Text = "toolStripButton1";
			btnOptions.ToolTipText = "Options (Ctrl + O)";
			btnOptions.Click += btnOptions_Click;
			btnBackup.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnBackup.Image = Class2.smethod_25();
			btnBackup.ImageTransparentColor = Color.Magenta;
			btnBackup.Name = "btnBackup";
			btnBackup.Size = new Size(64, 64);
			btnBackup.Text = "toolStripButton1";
			btnBackup.ToolTipText = @"Backup/Restore";
			btnBackup.Click += btnBackup_Click;
			btnRegister.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnRegister.Image = Class2.smethod_17();
			btnRegister.ImageTransparentColor = Color.Magenta;
			btnRegister.Name = "btnRegister";
			btnRegister.Size = new Size(64, 64);
			btnRegister.Text = @"Register/Buy FULL Version - Enable Premium features & no advertising!";
			btnRegister.ToolTipText = @"Register/Buy FULL Version - Enable Premium features & no advertising!";
			btnRegister.Click += btnRegister_Click;
			btnAbout.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnAbout.Image = Class2.smethod_19();
			btnAbout.ImageTransparentColor = Color.Magenta;
			btnAbout.Name = "btnAbout";
			btnAbout.Size = new Size(64, 64);
			btnAbout.Text = @"About - Check for update";
			btnAbout.Click += btnAbout_Click;
			btnHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnHelp.Image = Class2.smethod_39();
			btnHelp.ImageTransparentColor = Color.Magenta;
			btnHelp.Name = "btnHelp";
			btnHelp.Size = new Size(64, 64);
			btnHelp.Text = @"Help";
			btnHelp.ToolTipText = "Help (Ctrl + H)";
			btnHelp.Click += btnHelp_Click;
			btnDonate.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnDonate.Image = Class2.smethod_33();
			btnDonate.ImageTransparentColor = Color.Magenta;
			btnDonate.Name = "btnDonate";
			btnDonate.Size = new Size(64, 64);
			btnDonate.Text = "Donate - Support JalreLio Manga Dowloader!";
			btnDonate.Visible = false;
			btnDonate.Click += btnDonate_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(921, 512);
			Controls.Add(pictureBox1);
			Controls.Add(splitContainer1);
			Controls.Add(mainToolStrip);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MainMenuStrip = menuStrip1;
			Name = "frmMain";
			StartPosition = FormStartPosition.CenterScreen;
			Text = @"JalreLio Manga Downloader - Version ";
			FormClosing += frmMain_FormClosing;
			Shown += frmMain_Shown;
			Resize += frmMain_Resize;
			cmsListManga.ResumeLayout(false);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			splitContainer1.Panel2.PerformLayout();
			splitContainer1.ResumeLayout(false);
			splitContainer2.Panel1.ResumeLayout(false);
			splitContainer2.Panel1.PerformLayout();
			splitContainer2.Panel2.ResumeLayout(false);
			splitContainer2.ResumeLayout(false);
			splitContainerMainvsAds.Panel1.ResumeLayout(false);
			splitContainerMainvsAds.ResumeLayout(false);
			((ISupportInitialize)dgvDownloading).EndInit();
			cmsDGVDownloading.ResumeLayout(false);
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			((ISupportInitialize)pictureBox1).EndInit();
			mainToolStrip.ResumeLayout(false);
			mainToolStrip.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

        #region Main information
        /// <summary>
        /// Shown when the server does not return a data file path. It tells the user the server
        /// could not be reached.
        /// </summary>
        private void ShowServerError()
        {
            MessageBox.Show(this, @"Cannot connect to JalreLio server. Please make sure to update to latest version and your firewall/antivirus does not block services.jalrelio.com.");
        }

        #endregion

        #region Tray

        /// <summary>
        /// Brings the window back only if it is hidden in the tray. TaskCompleted calls this before
        /// a possible shutdown prompt.
        /// </summary>
        private void RestoreFromTray()
        {
            if (notifyIcon.Visible)
            {
                Show();
                WindowState = FormWindowState.Normal;
                notifyIcon.Visible = false;
            }
        }

        /// <summary>
        /// The shutdown dialog switches the exit prompt off or on through its two delegates.
        /// GClass79.smethod_10 receives the window title before the dialog opens.
        /// </summary>
        private void ShowShutdown()
        {
            frmShutdown shutdownForm = new frmShutdown();
            shutdownForm.gdelegate23_0 += EnableExitConfirm;
            shutdownForm.gdelegate24_0 += DisableExitConfirm;
            GClass79.smethod_10(this.Text);
            shutdownForm.ShowDialog(this);
        }
        #endregion

        #region Thread in progress
        /// <summary>
        /// Thread body for StartQueue. GClass93.smethod_3 gets the live task list and
        /// GClass58.int_1.
        /// </summary>
        private void RunQueue()
        {
            GClass93.smethod_3(tasks, GClass58.int_1);
        }

        private void StopQueueTasks()
        {
            GClass93.smethod_6(tasks);
        }

        /// <summary>
        /// Used through BeginInvoke by ShowUpdate, so the form closes after the update prompt has
        /// returned.
        /// </summary>
        private void CloseForUpdate()
        {
            Close();
        }
        #endregion

        #region License
        private void ShowLimitedTitle()
        {
            this.Text = String.Format(@"JalreLio Manga Downloader - Version {0} {1}", GClass90.string_19, @"LIMITED");
        }
        /// <summary>
        /// When GClass74.bool_1 is set, the title shows GClass74.int_0 days. Otherwise the serial's
        /// first "|||" part is read as a date in the invariant culture, and Days minus 1 is shown
        /// when it is between 0 and 29. If the expiry is 10 days and a few hours away, Days is 10
        /// and 9 is shown. A serial without a readable date shows no count. Ads are removed for the
        /// full version.
        /// </summary>
        private void ShowFullTitle()
        {
            this.Text = String.Format(@"JalreLio Manga Downloader - Version {0} {1}", GClass90.string_19, @"FULL");
            if (GClass74.bool_1)
            {
                this.Text += String.Format(@" - {0} days remaining", GClass74.int_0);
            }
            else
            {
                try
                {
                    String serial = GClass74.smethod_3();
                    string[] array = serial.Split(new String[] {@"|||" }, StringSplitOptions.None);
                    String str2 = array[0];
                    DateTime dateTime = Convert.ToDateTime(str2, CultureInfo.InvariantCulture);
                    TimeSpan timeSpan = dateTime.Subtract(DateTime.Now);
                    int diff = timeSpan.Days - 1;
                    if (diff < 30 && diff >= 0)
                    {
                        this.Text += String.Format(@" - {0} days remaining", (timeSpan.Days - 1).ToString());
                    }
                }
                catch
                {
                }
            }
            if (!splitContainerMainvsAds.Panel2Collapsed)
            {
                HideAds();
            }
        }

        private void CloseOnInvalidLicense()
        {
            Close();
        }

        private void CloseOnCountdown()
        {
            Close();
        }

        /// <summary>
        /// Clears the exit prompt, stops the tasks and closes right after the message. closeTimer
        /// is also started, so the form closes even if this Close call does not.
        /// </summary>
        private void LicenseServerUnreachable()
        {
            confirmExit = false;
            closeCountdown = 10;
            closeTimer.Start();
            StopAllTasks();
            MessageBox.Show(@"Cannot connect to license server!", @"Notice");
            Close();
        }
        #endregion

        #region Loading
        /// <summary>
        /// CheckLatest calls this through the loading form's Invoke, so the form is closed on the
        /// thread that owns it. That ends the ShowDialog call in btnCheckLatest_Click.
        /// </summary>
        private void CloseLoading()
        {
            loadingForm.Close();
        }

        #endregion
    }
}
