/*
 * Shows a chapter's details and chapter list, lets the user pick chapters, and queues them as one
 * or more download jobs. The constructor starts a background thread that fills in the details
 * through the scraper, then blocks on a modal progress dialog until that thread closes it. The
 * thread marshals every UI update back with Invoke. The user moves checked chapters into the
 * selected list, and QueueDownloads splits that list into balanced parts. Each part is raised as a
 * ScrapeJob through TaskQueued. Callers get results only through the public delegate fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Drawing.Imaging;
using System.Diagnostics;
using JalreLio_Manga_Downloader;

public sealed class ExportSplitForm : Form
{
    /// <summary>
    /// The chapter being shown; LoadChapterDetails replaces it with the filled-in result, and
    /// QueueDownloads later cuts its chapter list down to the selected entries.
    /// </summary>
    private Chapter chapter;
    private SiteScraper3 scraper;
    private ListView mangaListView;
    /// <summary>
    /// Background threads for details and cover; StopLoading aborts whichever is still alive.
    /// </summary>
    private Thread loadThread;
    private Thread coverThread;
    private IContainer components;
    private GroupBox downloadGroupBox;
    private TextBox folderTextBox;
    private Button downloadButton;
    private Button browseButton;
    private Label folderLabel;
    private GroupBox infoGroupBox;
    private TextBox summaryTextBox;
    private Label genresLabel;
    private Label genresValueLabel;
    private Label statusLabel;
    private Label statusValueLabel;
    private Label authorLabel;
    private PictureBox coverPictureBox;
    private Label alternativeNamesValueLabel;
    private Label authorValueLabel;
    private Label nameValueLabel;
    private Label summaryLabel;
    private Label alternativeNamesLabel;
    private Label nameLabel;
    private FolderBrowserDialog folderBrowserDialog;
    private Button clearButton;
    private Button removeButton;
    private ListBox selectedListBox;
    private Label selectedLabel;
    private Button uncheckAllButton;
    private Button checkAllButton;
    private Button addButton;
    private Label chaptersLabel;
    private Button rangeButton;
    private ToolTip toolTip;
    private Label partsLabel;
    private NumericUpDown partsNumericUpDown;
    private Label partsHintLabel;
    private PictureBox partsPictureBox;
    private CheckBox repositoryCheckBox;
    private Button advancedDownloadButton;
    private LinkLabel siteLinkLabel;
    private ListView chaptersListView;
    private ColumnHeader chapterColumn;
    private CheckBox separateFoldersCheckBox;
    private LinkLabel searchLinkLabel;
    private Label linkSeparatorLabel;
    private Button closeButton;
    /// <summary>
    /// Modal progress dialog shown while loading; every exit path of LoadChapterDetails closes it,
    /// which lets the constructor return.
    /// </summary>
    private ProgressForm progressForm = new ProgressForm();

    /// <summary>
    /// Contents of the downloaded-links file, read once at construction; QueueDownloads appends to
    /// the file but not to this string, so checks reflect the file as it was when the form opened.
    /// </summary>
    private string downloadedLog = string.Empty;
    public ExportSplitForm(Chapter chapter, SiteScraper3 scraper, ListView mangaListView, bool previewOnly, bool autoStart, bool autoStartAdvanced)
    {
        InitializeComponent();
        this.chapter = chapter;
        this.scraper = scraper;
        this.mangaListView = mangaListView;
        this.previewOnly = previewOnly;
        this.autoStart = autoStart;
        this.autoStartAdvanced = autoStartAdvanced;
        // Reading Handle forces window handle creation, so the loader thread's Invoke calls have a
        // target before the form is ever shown.
        IntPtr handle = this.Handle;
        downloadedLog = FileHelper.ReadFile(Constants.DownloadedLinksFile);
        CheckRepository();
        // StartLoading does not return until the progress dialog closes, so the escape handlers
        // below are attached only after loading ends.
        StartLoading();
        RegisterEscapeKey();
    }

    #region CheckDb

    private void CheckRepository()
    {
        // Checks the box when the repository already holds a bookmark for this chapter's URL.
        if (MainForm.Repository.FindBookmark(chapter.Url()) != null)
            repositoryCheckBox.Checked = true;
        else
            repositoryCheckBox.Checked = false;
        // Without an unlock the box keeps its computed state but cannot be changed.
        if (!LicenseManager.IsUnlocked)
            repositoryCheckBox.Enabled = false;
    }

    #endregion

    public delegate void TaskQueuedHandler(ScrapeJob job); 

    public delegate void ProjectChangedHandler(Chapter chapter, bool saveToRepository);

    public delegate void ProjectOpenedHandler(Chapter chapter);

    public delegate void ClosedHandler();



    /// <summary>
    /// Required by QueueDownloads, which invokes it once per part with no null check.
    /// </summary>
    public TaskQueuedHandler TaskQueued;

    /// <summary>
    /// Receives the trimmed chapter and whether the repository box was checked; it is the only
    /// callback guarded against null.
    /// </summary>
    public ProjectChangedHandler ProjectChanged;

    /// <summary>
    /// Invoked without a null check from Shown and from the auto-start path.
    /// </summary>
    public ProjectOpenedHandler ProjectOpened;

    /// <summary>
    /// Hides Form.Closed with a plain delegate, invoked only by the close button after the form is
    /// disposed.
    /// </summary>
    public new ClosedHandler Closed;

    /// <summary>
    /// Set on the loader thread once the UI is filled and just before the progress dialog is
    /// closed.
    /// </summary>
    public bool IsFinished = false;

    /// <summary>
    /// Preview mode skips the download UI and goes straight to the reader.
    /// </summary>
    private bool previewOnly = false;

    /// <summary>
    /// autoStart and autoStartAdvanced make the loader select every chapter and queue it, normal or
    /// advanced, with no user input.
    /// </summary>
    private bool autoStart = false;

    private bool autoStartAdvanced = false;

    /// <summary>
    /// True between MouseDown and MouseUp on the chapter list; drives drag selection in MouseMove.
    /// </summary>
    private bool isMouseDown = false;


    private void StartLoading()
    {
        loadThread = new Thread(new ThreadStart(LoadChapterDetails));
        loadThread.IsBackground = true;
        loadThread.Start();

        // Default folder, optionally extended by a separator and the normalized title when manga
        // subfolders are on.
        folderTextBox.Text = SiteSettings.DownloadFolder;

        if(chapter != null)
            if (SiteSettings.IsMangaSubfolder)
                folderTextBox.Text += StringResolver.GetString(-128700719) + TextNormalizer.NormalizeText(chapter.Title());

        // Rewrites one separator string into another across the whole path.
        folderTextBox.Text = folderTextBox.Text.Replace(StringResolver.GetString(-128647261), StringResolver.GetString(-128700719));
        // ShowDialog blocks here until the loader thread closes the dialog; any exception from
        // showing it is swallowed.
        try
        {
            if (this.Parent == null)
            {
                progressForm.StartPosition = FormStartPosition.CenterScreen;
                progressForm.ShowDialog();
            }
            else
            {
                progressForm.ShowDialog(this.Parent);
            }
        }
        catch
        {
        }
    }


    #region Threads

    /// <summary>
    /// Runs on loadThread. A null scraper shows an error and stops. A non-empty title fills the UI,
    /// or opens the reader in preview mode. A null or empty-titled result closes the form; only the
    /// empty-title case also drops the chapter from the site's stored config.
    /// </summary>
    private void LoadChapterDetails()
    {
        if (scraper == null)
        {
            this.Invoke(new MethodInvoker(ShowLoadError));
            return;
        }

        // Replaces the field, so a null result takes the else branch below.
        chapter = scraper.FillDetails(chapter, true);
        try
        {

            if (chapter != null && chapter.Title() != string.Empty)
            {
                try
                {
                    // Updates the caller's list item count; failures there are ignored so they
                    // cannot stop the load.
                    lock (mangaListView)
                    {
                        mangaListView.Invoke(new MethodInvoker(UpdateMangaListItem));
                    }
                }
                catch { }


                if (previewOnly)
                {
                    this.Invoke(new MethodInvoker(OpenViewer));
                    return;
                }


                // Persists the filled details to the site's config store before the UI is
                // populated.
                ConfigStore config = new ConfigStore(StringResolver.GetString(-128710682) + scraper.SiteName + StringResolver.GetString(-128710702), scraper.SiteName);
                config.SaveChapter(chapter);
                coverThread = new Thread(new ThreadStart(LoadCover));
                coverThread.IsBackground = true;
                coverThread.Start();

                // Each field is set on the UI thread one at a time; FillChapterList must run
                // before the item count check below.
                nameValueLabel.Invoke(new MethodInvoker(ShowName));
                alternativeNamesValueLabel.Invoke(new MethodInvoker(ShowAlternativeNames));
                authorValueLabel.Invoke(new MethodInvoker(ShowAuthor));
                statusValueLabel.Invoke(new MethodInvoker(ShowStatus));
                genresValueLabel.Invoke(new MethodInvoker(ShowGenres));
                summaryTextBox.Invoke(new MethodInvoker(ShowSummary));
                chaptersListView.Invoke(new MethodInvoker(FillChapterList));
                IsFinished = true;
                progressForm.Invoke(new MethodInvoker(CloseProgress));
                // Auto-start queues everything, raises ProjectOpened, then closes and disposes the
                // form without it being shown.
                if ((chaptersListView.Items.Count > 0) && (autoStart || autoStartAdvanced))
                {
                    this.Invoke(new MethodInvoker(AutoDownload));
                    ProjectOpened(chapter);
                    DisposeForm();
                }
            }
            else
            {
                if ((chapter != null) && (chapter.Title() == string.Empty))
                {
                    ConfigStore config = new ConfigStore(StringResolver.GetString(-128710682) + scraper.SiteName + StringResolver.GetString(-128710702), scraper.SiteName);
                    config.RemoveChapter(chapter.Url());
                    MainForm.NeedsRefresh = true;
                }
                progressForm.Invoke(new MethodInvoker(HideProgress));
                this.Invoke(new MethodInvoker(CloseForm));
            }
        }
        catch{}
    } 

    private void DisposeForm()
    {
        this.Invoke(new MethodInvoker(CloseAndDispose));
    }

    /// <summary>
    /// Runs on coverThread. Uses the default cover URL when the chapter has none; any failure
    /// leaves the placeholder image set in InitializeComponent.
    /// </summary>
    private void LoadCover()
    {
        try
        {
            if (chapter.CoverUrl() != string.Empty)
                coverPictureBox.Image = HttpFetcher.DownloadImage(chapter.CoverUrl(), SiteSettings.Proxy, scraper.BaseUrl);
            else
                coverPictureBox.Image = HttpFetcher.DownloadImage(Constants.DefaultCoverUrl, SiteSettings.Proxy, string.Empty);
        }
        catch { }
    }


    #endregion


    /// <summary>
    /// Validates the folder and selection, then splits the selected chapters into parts and queues
    /// one job per part before closing the form. Example: 10 chapters and 4 parts give sizes
    /// [2,2,3,3]. That yields jobs of chapters 1–2, 3–4, 5–7 and 8–10.
    /// </summary>
    private void QueueDownloads(bool advanced)
    {
        if (chapter != null)
        {
            // A blank folder or an empty selection shows a message and leaves the form open.
            if (folderTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show(StringResolver.GetString(-128647256));
                return;
            }
            if (selectedListBox.Items.Count == 0)
            {
                MessageBox.Show(StringResolver.GetString(-128647184));
                return;
            }


            // Advanced jobs are created with the stopped status key instead of the running one.
            string settingKey = Constants.RunningStatus;
            if (advanced)
            {
                settingKey = Constants.StoppedStatus;
            }
            string folder = folderTextBox.Text.Trim();
            // Drops one trailing backslash so part folders join cleanly.
            if (folder[folder.Length - 1] == '\\')
            {
                folder = folder.Remove(folder.Length - 1, 1);
            }
            if (!FileHelper.EnsureDirectory(folder))
            {
                MessageBox.Show(StringResolver.GetString(-128711697));
                return;
            }
            List<LinkItem> links = new List<LinkItem>();
            for (int index = 0; index < selectedListBox.Items.Count; index++)
            {
                // Maps each selected title back to its LinkItem, keeping the selection order, and
                // logs new URLs to the downloaded-links file.
                LinkItem link = LinkLookup.FindByTitle(chapter.Chapters(), selectedListBox.Items[index].ToString());
                links.Add(link);
                if (!downloadedLog.Contains(link.Url() + StringResolver.GetString(-128702765)))
                {
                    FileHelper.AppendFile(Constants.DownloadedLinksFile, link.Url() + StringResolver.GetString(-128702765));
                }
            }
            // The chapter now holds only the selected links when ProjectChanged sees it.
            chapter.Chapters(links);
            if (ProjectChanged != null)
            {
                ProjectChanged(chapter, repositoryCheckBox.Checked);
            }
            // Guarantees SplitNumber never divides by zero.
            if (partsNumericUpDown.Value < 1)
            {
                partsNumericUpDown.Value = 1;
            }
            List<int> partSizes = SplitNumber(links.Count, (int)partsNumericUpDown.Value);
            // Ascending order puts the smaller parts first.
            partSizes.Sort();
            List<LinkItem> partLinks = new List<LinkItem>();
            int partIndex = 0;
            foreach (int partSize in partSizes)
            {
                partLinks = new List<LinkItem>();
                // Parts consume links from the front, so each part is a contiguous run of the
                // selection.
                for (int count = 0; count < partSize; count++)
                {
                    partLinks.Add(links[0]);
                    links.RemoveAt(0);
                }

                // partIndex++ inserts the value before incrementing, so the first job id carries 0
                // while its folder suffix below is 1.
                string jobId = DateTime.Now.Year.ToString() + StringResolver.GetString(-128688033) + DateTime.Now.Month.ToString(StringResolver.GetString(-128711760)) + StringResolver.GetString(-128688033) + DateTime.Now.Day.ToString(StringResolver.GetString(-128711760)) + StringResolver.GetString(-128702832) + DateTime.Now.Hour.ToString(StringResolver.GetString(-128711760)) + StringResolver.GetString(-128711751) + DateTime.Now.Minute.ToString(StringResolver.GetString(-128711760)) + StringResolver.GetString(-128711751) + DateTime.Now.Second.ToString(StringResolver.GetString(-128711760)) + StringResolver.GetString(-128689859) + AppHelpers.GetRandom(0, 10000) + StringResolver.GetString(-128688074) + partIndex++ + StringResolver.GetString(-128688065);
                string range = string.Empty;
                // The title suffix shows first–last titles for multi-chapter parts, or the single
                // title.
                if (partLinks.Count > 1)
                {
                    range = string.Format(StringResolver.GetString(-128711797), partLinks[0].Title(), partLinks[partLinks.Count - 1].Title());
                }
                else
                {
                    range = string.Format(StringResolver.GetString(-128711683), partLinks[0].Title());
                }
                Thread.Sleep(50);
                string partFolder = folder;
                // A folder creation failure here returns without a message and without closing;
                // parts queued before it stay queued.
                if (separateFoldersCheckBox.Checked)
                {
                    partFolder = folder + StringResolver.GetString(-128647202) + partIndex.ToString();
                    if (!FileHelper.EnsureDirectory(partFolder))
                    {
                        return;
                    }
                }
                TaskQueued(new ScrapeJob(jobId, chapter.Title() + range, AppHelpers.GetSiteFolder(scraper.SiteName), partFolder, string.Empty, advanced ? -1 : 0, partLinks, settingKey, advanced ? 1 : 0));
            }
        }
        this.Invoke(new MethodInvoker(CloseAfterQueue));
    }

    /// <summary>
    /// Buttons route list edits through Invoke; called on the UI thread, this runs synchronously.
    /// </summary>
    private void CheckAllButton_Click(object sender, EventArgs e)
    {
        chaptersListView.Invoke(new MethodInvoker(CheckAllItems));
    }


    private void UncheckAllButton_Click(object sender, EventArgs e)
    {
        chaptersListView.Invoke(new MethodInvoker(UncheckAllItems));
    }
    private void AddButton_Click(object sender, EventArgs e)
    {
        selectedListBox.Invoke(new MethodInvoker(AddCheckedItems));
        // After any change to the selection the parts maximum is reset to the selected count.
        UpdatePartsLimit();
    }

    private void ClearButton_Click(object sender, EventArgs e)
    {
        selectedListBox.Invoke(new MethodInvoker(ClearSelectedItems));
        UpdatePartsLimit();
    }

    private void RemoveButton_Click(object sender, EventArgs e)
    {
        selectedListBox.Invoke(new MethodInvoker(RemoveSelectedItem));
        UpdatePartsLimit();
    }

    private void BrowseButton_Click(object sender, EventArgs e)
    {
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            folderTextBox.Text = folderBrowserDialog.SelectedPath;
        }
    }

    private void DownloadButton_Click(object sender, EventArgs e)
    {
        QueueDownloads(false);
    }

    /// <summary>
    /// The advanced download requires an unlock; otherwise the user is asked about opening the
    /// website.
    /// </summary>
    private void AdvancedDownloadButton_Click(object sender, EventArgs e)
    {
        if (LicenseManager.IsUnlocked)
        {
            QueueDownloads(true);
            return;
        }
        LicenseManager.ConfirmOpenWebsite();
    }




    private void ChaptersListView_MouseDown(object sender, MouseEventArgs e)
    {
        isMouseDown = true;
    }

    /// <summary>
    /// While the button is held, dragging over items selects each one, which triggers the toggle in
    /// SelectedIndexChanged.
    /// </summary>
    private void ChaptersListView_MouseMove(object sender, MouseEventArgs e)
    {
        if (isMouseDown)
        {
            var item = chaptersListView.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                item.Selected = true;
            }
        }
    }

    private void ChaptersListView_MouseUp(object sender, MouseEventArgs e)
    {
        isMouseDown = false;
    }

    /// <summary>
    /// MultiSelect is off, so this flips the checkbox of the single selected item on click or drag.
    /// </summary>
    private void ChaptersListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (chaptersListView.SelectedItems.Count > 0)
        {
            chaptersListView.SelectedItems[0].Checked = !chaptersListView.SelectedItems[0].Checked;
        }
    }

    private void ExportSplitForm_Shown(object sender, EventArgs e)
    {
        chaptersListView.Focus();
        ProjectOpened(chapter);
        AppHelpers.OnDialogShown();
    }

    

    /// <summary>
    /// Aborts from a separate background thread so the caller is not blocked.
    /// </summary>
    public void StopLoading()
    {
        Thread stopThread = new Thread(new ThreadStart(AbortThreads));
        stopThread.IsBackground = true;
        stopThread.Start();
    }

    private void AbortThreads()
    {
        if (loadThread != null && loadThread.IsAlive)
        {
            loadThread.Abort();
        }
        if (coverThread != null && coverThread.IsAlive)
        {
            coverThread.Abort();
        }
    }

    /// <summary>
    /// Offers 1..Count by default; with more than one item checked it offers the first to last
    /// checked positions. Example: checked indices 3 and 7 offer 4..8.
    /// </summary>
    private void RangeButton_Click(object sender, EventArgs e)
    {
        if (chaptersListView.Items.Count > 0)
        {
            int last = chaptersListView.Items.Count;
            int first = 1;
            int checkedCount = chaptersListView.CheckedItems.Count;
            if (checkedCount > 1)
            {
                var lastChecked = chaptersListView.CheckedItems[checkedCount - 1];
                last = lastChecked.Index + 1;
                first = chaptersListView.CheckedItems[0].Index + 1;
            }
            RangeDialog dialog = new RangeDialog(first, last, chaptersListView.Items.Count);
            dialog.OnConfirm = CheckRange;
            dialog.ShowDialog(this);
        }
    }

    /// <summary>
    /// first and last are 1-based and inclusive; items are only checked, never unchecked.
    /// </summary>
    private void CheckRange(int first, int last)
    {
        for (int index = first; index <= last; index++)
        {
            chaptersListView.Items[index - 1].Checked = true;
        }
    }





    /// <summary>
    /// BeginInvoke queues the limit update to run after the current handler returns.
    /// </summary>
    private void UpdatePartsLimit()
    {
        partsNumericUpDown.BeginInvoke(new MethodInvoker(ApplyPartsLimit), null);
    }
    /// <summary>
    /// Gets the values.
    /// </summary>
    /// <param name="number">Number to split.</param>
    /// <param name="maxResults">Number of maximum elements of the result list.</param>
    private List<int> SplitNumber(int number, int maxResults)
    {
        // Precondition: maxResults is between 1 and number. Every part but the last gets
        // number/maxResults, and the last takes the remainder. Example: 10 into 4 gives [2,2,2,4]
        // before balancing. With maxResults 1 the loop exits after adding number once.
        List<int> values = new List<int>();
        int partSize = number / maxResults;
        while (number > 0)
        {
            values.Add(partSize);
            number -= partSize;
            if (values.Count == maxResults - 1)
            {
                values.Add(number);
                number = 0;
            }
        }
        BalanceList(values);
        return values;
    }

    /// <summary>
    /// Balance the list so the difference between the elements is minimun
    /// </summary>
    /// <param name="values"></param>
    private void BalanceList(List<int> values)
    {
        // Moves one unit from the largest to the smallest until they differ by at most 1. Example:
        // [2,2,2,4] becomes [3,2,2,3]; the total is preserved.
        int maxIndex = GetMaxIndex(values);
        int minIndex = GetMinIndex(values);
        while (values[maxIndex] - values[minIndex] > 1)
        {
            values[maxIndex]--;
            values[minIndex]++;
            maxIndex = GetMaxIndex(values);
            minIndex = GetMinIndex(values);
        }
    }

    /// <summary>
    /// Gets the index of the minimum element.
    /// </summary>
    /// <param name="values">Array with the list.</param>
    /// <returns>Index of the element found.</returns>
    private int GetMinIndex(List<int> values)
    {
        int result = 0;
        for (int index = 1; index < values.Count; index++)
        {
            // Strict comparison keeps the first index on ties.
            if (values[result] > values[index])
                result = index;
        }
        return result;
    }

    /// <summary>
    /// Gets the index of the maximum element.
    /// </summary>
    /// <param name="values">Array with the list.</param>
    /// <returns>Index of the element found.</returns>
    private int GetMaxIndex(List<int> values)
    {
        int result = 0;
        for (int index = 1; index < values.Count; index++)
        {
            // Strict comparison keeps the first index on ties.
            if (values[result] < values[index])
                result = index;
        }
        return result;
    }






    private void SiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Uses the built-in reader when enabled and the site has a viewer; otherwise opens the
        // link's target.
        if (SiteSettings.IsUseBuiltInReader && AppHelpers.HasViewer(scraper))
        {
            FrmReadOnline viewer = new FrmReadOnline(AppHelpers.GetSiteFolder(scraper.SiteName), chapter);
            viewer.Show();
        }
        else
        {
            OpenWebPage(e.Link.LinkData.ToString());
        }
    }

    /// <summary>
    /// Only absolute http or https URIs are launched; anything else is ignored silently.
    /// </summary>
    private static void OpenWebPage(string url)
    {
        Uri uri;
        if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
        {
            Process.Start(uri.AbsoluteUri);
        }
    }


    private void PartsNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
        // Separate folders make sense only with more than one part; dropping to one part also
        // clears the box.
        if (partsNumericUpDown.Value > 1)
            separateFoldersCheckBox.Enabled = true;
        else
        {
            separateFoldersCheckBox.Enabled = false;
            separateFoldersCheckBox.Checked = false;
        }
    }



    /// <summary>
    /// The cast requires every top-level control to be a GroupBox; InitializeComponent adds only
    /// the two group boxes.
    /// </summary>
    private void RegisterEscapeKey()
    {
        this.KeyUp += Control_KeyUp;

        foreach (Control control in Controls)
        {
            control.KeyUp += Control_KeyUp;
            GroupBox groupBox = (GroupBox)control;
            foreach (Control child in groupBox.Controls)
            {
                child.KeyUp += Control_KeyUp;
            }
        }
    } 

    private void Control_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            Close();
        }
    }

    private void SearchLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        OpenWebPage(e.Link.LinkData.ToString());
    }

    /// <summary>
    /// Splits the group width into two equal lists around the add button with 10 px gaps. Example:
    /// width 586 and button 75 give (586-40-75)/2 = 235. That puts the add button at 255 and the
    /// selected list at 340.
    /// </summary>
    private void ExportSplitForm_SizeChanged(object sender, EventArgs e)
    {
        int Space = 10;
        int controlWidth = (downloadGroupBox.Width - (Space*4) - addButton.Width) /2;
        chaptersListView.Width = controlWidth;
        selectedListBox.Width = controlWidth;
        chaptersListView.Left = Space;
        addButton.Left = chaptersListView.Width + Space + Space;
        selectedListBox.Left = addButton.Left + addButton.Width + Space;
        selectedLabel.Left = selectedListBox.Left;
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
        // Closed is invoked after disposal and must be assigned.
        Close();
        Dispose();
        Closed.Invoke();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the info and download group boxes. The parts control starts with minimum, maximum and
    /// value all 1, so it stays at 1 until ApplyPartsLimit raises the maximum. The separate-folders
    /// box starts disabled, and both link labels stay hidden until FillChapterList.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();

        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSplitForm));
        this.downloadGroupBox = new System.Windows.Forms.GroupBox();
        this.separateFoldersCheckBox = new System.Windows.Forms.CheckBox();
        this.repositoryCheckBox = new System.Windows.Forms.CheckBox();

        this.chaptersListView = new System.Windows.Forms.ListView();
        this.chapterColumn = new System.Windows.Forms.ColumnHeader();

        this.advancedDownloadButton = new System.Windows.Forms.Button();
        this.partsPictureBox = new System.Windows.Forms.PictureBox();
        this.partsHintLabel = new System.Windows.Forms.Label();
        this.partsNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.partsLabel = new System.Windows.Forms.Label();
        this.rangeButton = new System.Windows.Forms.Button();
        this.clearButton = new System.Windows.Forms.Button();
        this.removeButton = new System.Windows.Forms.Button();
        this.selectedListBox = new System.Windows.Forms.ListBox();
        this.selectedLabel = new System.Windows.Forms.Label();
        this.uncheckAllButton = new System.Windows.Forms.Button();
        this.checkAllButton = new System.Windows.Forms.Button();
        this.addButton = new System.Windows.Forms.Button();
        this.chaptersLabel = new System.Windows.Forms.Label();
        this.folderTextBox = new System.Windows.Forms.TextBox();
        this.downloadButton = new System.Windows.Forms.Button();
        this.browseButton = new System.Windows.Forms.Button();
        this.folderLabel = new System.Windows.Forms.Label();
        this.infoGroupBox = new System.Windows.Forms.GroupBox();
        this.closeButton = new System.Windows.Forms.Button();
        this.linkSeparatorLabel = new System.Windows.Forms.Label();
        this.searchLinkLabel = new System.Windows.Forms.LinkLabel();
        this.siteLinkLabel = new System.Windows.Forms.LinkLabel();
        this.summaryTextBox = new System.Windows.Forms.TextBox();
        this.genresLabel = new System.Windows.Forms.Label();
        this.genresValueLabel = new System.Windows.Forms.Label();
        this.statusLabel = new System.Windows.Forms.Label();
        this.statusValueLabel = new System.Windows.Forms.Label();
        this.authorLabel = new System.Windows.Forms.Label();
        this.coverPictureBox = new System.Windows.Forms.PictureBox();
        this.alternativeNamesValueLabel = new System.Windows.Forms.Label();
        this.authorValueLabel = new System.Windows.Forms.Label();
        this.nameValueLabel = new System.Windows.Forms.Label();
        this.summaryLabel = new System.Windows.Forms.Label();
        this.alternativeNamesLabel = new System.Windows.Forms.Label();
        this.nameLabel = new System.Windows.Forms.Label();
        this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        downloadGroupBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)partsPictureBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)partsNumericUpDown).BeginInit();
        infoGroupBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)coverPictureBox).BeginInit();
        SuspendLayout();

        downloadGroupBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
        downloadGroupBox.BackColor = SystemColors.ControlLightLight;
        downloadGroupBox.Controls.Add(this.separateFoldersCheckBox);
        downloadGroupBox.Controls.Add(this.repositoryCheckBox);
        downloadGroupBox.Controls.Add(this.chaptersListView);
        downloadGroupBox.Controls.Add(this.advancedDownloadButton);
        downloadGroupBox.Controls.Add(this.partsPictureBox);
        downloadGroupBox.Controls.Add(this.partsHintLabel);
        downloadGroupBox.Controls.Add(this.partsNumericUpDown);
        downloadGroupBox.Controls.Add(this.partsLabel);
        downloadGroupBox.Controls.Add(this.rangeButton);
        downloadGroupBox.Controls.Add(this.clearButton);
        downloadGroupBox.Controls.Add(this.removeButton);
        downloadGroupBox.Controls.Add(this.selectedListBox);
        downloadGroupBox.Controls.Add(this.selectedLabel);
        downloadGroupBox.Controls.Add(this.uncheckAllButton);
        downloadGroupBox.Controls.Add(this.checkAllButton);
        downloadGroupBox.Controls.Add(this.addButton);
        downloadGroupBox.Controls.Add(this.chaptersLabel);
        downloadGroupBox.Controls.Add(this.folderTextBox);
        downloadGroupBox.Controls.Add(this.downloadButton);
        downloadGroupBox.Controls.Add(this.browseButton);
        downloadGroupBox.Controls.Add(this.folderLabel);
        downloadGroupBox.Font = new Font(StringResolver.GetString(-128680316), 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
        downloadGroupBox.ForeColor = Color.RoyalBlue;
        downloadGroupBox.Location = new Point(13, 234);
        downloadGroupBox.Name = StringResolver.GetString(-128647221);
        downloadGroupBox.Size = new Size(586, 322);
        downloadGroupBox.TabIndex = 1;
        downloadGroupBox.TabStop = false;
        downloadGroupBox.Text = StringResolver.GetString(-128693408);

        this.separateFoldersCheckBox.AutoSize = true;
        this.separateFoldersCheckBox.Enabled = false;
        this.separateFoldersCheckBox.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.separateFoldersCheckBox.ForeColor = System.Drawing.Color.Black;
        this.separateFoldersCheckBox.Location = new System.Drawing.Point(185,295);
        this.separateFoldersCheckBox.Name = StringResolver.GetString(-128663518);
        this.separateFoldersCheckBox.Size = new System.Drawing.Size(229, 19);
        this.separateFoldersCheckBox.TabIndex = 38;
        this.separateFoldersCheckBox.Text = StringResolver.GetString(-128663525);
        this.separateFoldersCheckBox.UseVisualStyleBackColor = true;

        this.repositoryCheckBox.AutoSize = true;
        this.repositoryCheckBox.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.repositoryCheckBox.ForeColor = System.Drawing.Color.Black;
        this.repositoryCheckBox.Location = new System.Drawing.Point(33,295);
        this.repositoryCheckBox.Name = StringResolver.GetString(-128663450);
        this.repositoryCheckBox.Size = new System.Drawing.Size(146, 19);
        this.repositoryCheckBox.TabIndex = 35;
        this.repositoryCheckBox.Text = StringResolver.GetString(-128663468);
        this.repositoryCheckBox.UseVisualStyleBackColor = true;

        this.chaptersListView.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.chaptersListView.CheckBoxes = true;
        this.chaptersListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.chapterColumn});
        this.chaptersListView.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.chaptersListView.FullRowSelect = true;
        this.chaptersListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.chaptersListView.Location = new System.Drawing.Point(10,48);
        this.chaptersListView.MultiSelect = false;
        this.chaptersListView.Name = StringResolver.GetString(-128663374);
        this.chaptersListView.ShowItemToolTips = true;
        this.chaptersListView.Size = new System.Drawing.Size(246,130);
        this.chaptersListView.TabIndex = 37;
        this.chaptersListView.UseCompatibleStateImageBehavior = false;
        this.chaptersListView.View = System.Windows.Forms.View.Details;
        this.chaptersListView.SelectedIndexChanged += new System.EventHandler(this.ChaptersListView_SelectedIndexChanged);
        this.chaptersListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChaptersListView_MouseDown);
        this.chaptersListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChaptersListView_MouseMove);
        this.chaptersListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChaptersListView_MouseUp);

        this.chapterColumn.Text = StringResolver.GetString(-128663392);
        this.chapterColumn.Width = 600;

        this.advancedDownloadButton.BackgroundImage = ImageResources.GetBitmap09();
        this.advancedDownloadButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.advancedDownloadButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.advancedDownloadButton.Location = new System.Drawing.Point(507,229);
        this.advancedDownloadButton.Name = StringResolver.GetString(-128711929);
        this.advancedDownloadButton.Size = new System.Drawing.Size(50,50);
        this.advancedDownloadButton.TabIndex = 36;
        this.advancedDownloadButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.toolTip.SetToolTip(this.advancedDownloadButton, StringResolver.GetString(-128663407));
        this.advancedDownloadButton.UseVisualStyleBackColor = true;
        this.advancedDownloadButton.Click += new System.EventHandler(this.AdvancedDownloadButton_Click);

        this.partsPictureBox.Image = ImageResources.GetBitmap68();
        this.partsPictureBox.Location = new System.Drawing.Point(230,223);
        this.partsPictureBox.Name = StringResolver.GetString(-128680825);
        this.partsPictureBox.Size = new System.Drawing.Size(24,24);
        this.partsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.partsPictureBox.TabIndex = 34;
        this.partsPictureBox.TabStop = false;
        this.toolTip.SetToolTip(this.partsPictureBox, StringResolver.GetString(-128663420));

        this.partsHintLabel.AutoSize = true;
        this.partsHintLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.partsHintLabel.ForeColor = System.Drawing.Color.Black;
        this.partsHintLabel.Location = new System.Drawing.Point(181,229);
        this.partsHintLabel.Name = StringResolver.GetString(-128695042);
        this.partsHintLabel.Size = new System.Drawing.Size(43,15);
        this.partsHintLabel.TabIndex = 33;
        this.partsHintLabel.Text = StringResolver.GetString(-128663245);

        this.partsNumericUpDown.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.partsNumericUpDown.Location = new System.Drawing.Point(127, 225);
        this.partsNumericUpDown.Maximum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.partsNumericUpDown.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.partsNumericUpDown.Name = StringResolver.GetString(-128663235);
        this.partsNumericUpDown.Size = new System.Drawing.Size(48,23);
        this.partsNumericUpDown.TabIndex = 32;
        this.partsNumericUpDown.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.partsNumericUpDown.ValueChanged += new System.EventHandler(this.PartsNumericUpDown_ValueChanged);

        this.partsLabel.AutoSize = true;
        this.partsLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.partsLabel.ForeColor = System.Drawing.Color.Black;
        this.partsLabel.Location = new System.Drawing.Point(30,229);
        this.partsLabel.Name = StringResolver.GetString(-128693207);
        this.partsLabel.Size = new System.Drawing.Size(67,15);
        this.partsLabel.TabIndex = 31;
        this.partsLabel.Text = StringResolver.GetString(-128663270);

        this.rangeButton.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.rangeButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rangeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.GetString(-128663285))));
        this.rangeButton.Location = new System.Drawing.Point(184,184);
        this.rangeButton.Name = StringResolver.GetString(-128663194);
        this.rangeButton.Size = new System.Drawing.Size(34,23);
        this.rangeButton.TabIndex=30;
        this.toolTip.SetToolTip(this.rangeButton, StringResolver.GetString(-128663205));
        this.rangeButton.UseVisualStyleBackColor = true;
        this.rangeButton.Click += new System.EventHandler(this.RangeButton_Click);

        this.clearButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.clearButton.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.clearButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.clearButton.Location = new System.Drawing.Point(407,184);
        this.clearButton.Name = StringResolver.GetString(-128663218);
        this.clearButton.Size = new System.Drawing.Size(90,23);
        this.clearButton.TabIndex = 27;
        this.clearButton.Text = StringResolver.GetString(-128663107);
        this.clearButton.UseVisualStyleBackColor = true;
        this.clearButton.Click += new System.EventHandler(this.ClearButton_Click);

        this.removeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.removeButton.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.removeButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.removeButton.Location = new System.Drawing.Point(500,184);
        this.removeButton.Name = StringResolver.GetString(-128712251);
        this.removeButton.Size = new System.Drawing.Size(75,23);
        this.removeButton.TabIndex = 28;
        this.removeButton.Text = StringResolver.GetString(-128706662);
        this.removeButton.UseVisualStyleBackColor = true;
        this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);

        this.selectedListBox.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.selectedListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.selectedListBox.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.selectedListBox.FormattingEnabled = true;
        this.selectedListBox.HorizontalScrollbar = true;
        this.selectedListBox.Location = new System.Drawing.Point(347,46);
        this.selectedListBox.Name = StringResolver.GetString(-128663150);
        this.selectedListBox.Size = new System.Drawing.Size(228,132);
        this.selectedListBox.TabIndex = 24;

        this.selectedLabel.AutoSize = true;
        this.selectedLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.selectedLabel.ForeColor = System.Drawing.Color.Black;
        this.selectedLabel.Location = new System.Drawing.Point(344,29);
        this.selectedLabel.Name = StringResolver.GetString(-128693141);
        this.selectedLabel.Size = new System.Drawing.Size(151,15);
        this.selectedLabel.TabIndex = 29;
        this.selectedLabel.Text = StringResolver.GetString(-128663166);

        this.uncheckAllButton.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.uncheckAllButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.uncheckAllButton.Location = new System.Drawing.Point(88,184);
        this.uncheckAllButton.Name = StringResolver.GetString(-128663042);
        this.uncheckAllButton.Size = new System.Drawing.Size(90,23);
        this.uncheckAllButton.TabIndex = 26;
        this.uncheckAllButton.Text = StringResolver.GetString(-128663086);
        this.uncheckAllButton.UseVisualStyleBackColor = true;
        this.uncheckAllButton.Click += new System.EventHandler(this.UncheckAllButton_Click);

        this.checkAllButton.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.checkAllButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.checkAllButton.Location = new System.Drawing.Point(10,184);
        this.checkAllButton.Name = StringResolver.GetString(-128663104);
        this.checkAllButton.Size = new System.Drawing.Size(75,23);
        this.checkAllButton.TabIndex = 25;
        this.checkAllButton.Text = StringResolver.GetString(-128662986);
        this.checkAllButton.UseVisualStyleBackColor = true;
        this.checkAllButton.Click += new System.EventHandler(this.CheckAllButton_Click);

        this.addButton.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.addButton.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.addButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.addButton.Location = new System.Drawing.Point(264,92);
        this.addButton.Name = StringResolver.GetString(-128663002);
        this.addButton.Size = new System.Drawing.Size(75,23);
        this.addButton.TabIndex = 22;
        this.addButton.Text = StringResolver.GetString(-128663018);
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new System.EventHandler(this.AddButton_Click);

        this.chaptersLabel.AutoSize = true;
        this.chaptersLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.chaptersLabel.ForeColor = System.Drawing.Color.Black;
        this.chaptersLabel.Location = new System.Drawing.Point(7,29);
        this.chaptersLabel.Name = StringResolver.GetString(-128693046);
        this.chaptersLabel.Size = new System.Drawing.Size(203,15);
        this.chaptersLabel.TabIndex = 23;
        this.chaptersLabel.Text = StringResolver.GetString(-128663009);

        this.folderTextBox.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.folderTextBox.Location = new System.Drawing.Point(127,259);
        this.folderTextBox.Name = StringResolver.GetString(-128662943);
        this.folderTextBox.Size = new System.Drawing.Size(220,20);
        this.folderTextBox.TabIndex = 8;

        this.downloadButton.BackgroundImage = ImageResources.GetBitmap08();
        this.downloadButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.downloadButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.downloadButton.Location = new System.Drawing.Point(451, 230);
        this.downloadButton.Name = StringResolver.GetString(-128704009);
        this.downloadButton.Size = new System.Drawing.Size(50, 50);
        this.downloadButton.TabIndex = 10;
        this.downloadButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.toolTip.SetToolTip(this.downloadButton, StringResolver.GetString(-128693408));
        this.downloadButton.UseVisualStyleBackColor = true;
        this.downloadButton.Click += new System.EventHandler(DownloadButton_Click);

        this.browseButton.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.browseButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.browseButton.Location = new System.Drawing.Point(353,257);
        this.browseButton.Name = StringResolver.GetString(-128662953);
        this.browseButton.Size = new System.Drawing.Size(75,23);
        this.browseButton.TabIndex = 9;
        this.browseButton.Text = StringResolver.GetString(-128692048);
        this.browseButton.UseVisualStyleBackColor = true;
        this.browseButton.Click += new System.EventHandler(BrowseButton_Click);

        this.folderLabel.AutoSize = true;
        this.folderLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.folderLabel.ForeColor = System.Drawing.Color.Black;
        this.folderLabel.Location = new System.Drawing.Point(30,262);
        this.folderLabel.Name = StringResolver.GetString(-128692937);
        this.folderLabel.Size = new System.Drawing.Size(91,15);
        this.folderLabel.TabIndex = 1;
        this.folderLabel.Text = StringResolver.GetString(-128662969);

        this.infoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right));
        this.infoGroupBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.infoGroupBox.Controls.Add(this.closeButton);
        this.infoGroupBox.Controls.Add(this.linkSeparatorLabel);
        this.infoGroupBox.Controls.Add(this.searchLinkLabel);
        this.infoGroupBox.Controls.Add(this.siteLinkLabel);
        this.infoGroupBox.Controls.Add(this.summaryTextBox);
        this.infoGroupBox.Controls.Add(this.genresLabel);
        this.infoGroupBox.Controls.Add(this.genresValueLabel);
        this.infoGroupBox.Controls.Add(this.statusLabel);
        this.infoGroupBox.Controls.Add(this.statusValueLabel);
        this.infoGroupBox.Controls.Add(this.authorLabel);
        this.infoGroupBox.Controls.Add(this.coverPictureBox);
        this.infoGroupBox.Controls.Add(this.alternativeNamesValueLabel);
        this.infoGroupBox.Controls.Add(this.authorValueLabel);
        this.infoGroupBox.Controls.Add(this.nameValueLabel);
        this.infoGroupBox.Controls.Add(this.summaryLabel);
        this.infoGroupBox.Controls.Add(this.alternativeNamesLabel);
        this.infoGroupBox.Controls.Add(this.nameLabel);
        this.infoGroupBox.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.infoGroupBox.ForeColor = System.Drawing.Color.RoyalBlue;
        this.infoGroupBox.Location = new System.Drawing.Point(13, 7);
        this.infoGroupBox.Name = StringResolver.GetString(-128662854);
        this.infoGroupBox.Size = new System.Drawing.Size(585, 226);
        this.infoGroupBox.TabIndex = 0;
        this.infoGroupBox.TabStop = false;
        this.infoGroupBox.Text = StringResolver.GetString(-128662868);

        this.closeButton.BackgroundImage = ImageResources.GetBitmap40();
        this.closeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.closeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.closeButton.Location = new System.Drawing.Point(546,18);
        this.closeButton.Name = StringResolver.GetString(-128662882);
        this.closeButton.Size = new System.Drawing.Size(32,32);
        this.closeButton.TabIndex = 11;
        this.closeButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.toolTip.SetToolTip(this.closeButton, StringResolver.GetString(-128662899));
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);

        this.linkSeparatorLabel.AutoSize = true;
        this.linkSeparatorLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.linkSeparatorLabel.ForeColor = System.Drawing.Color.Black;
        this.linkSeparatorLabel.Location = new System.Drawing.Point(498,114);
        this.linkSeparatorLabel.Name = StringResolver.GetString(-128694993);
        this.linkSeparatorLabel.Size = new System.Drawing.Size(10,15);
        this.linkSeparatorLabel.TabIndex = 8;
        this.linkSeparatorLabel.Text = StringResolver.GetString(-128689114);

        this.searchLinkLabel.AutoSize = true;
        this.searchLinkLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.searchLinkLabel.LinkColor = System.Drawing.Color.RoyalBlue;
        this.searchLinkLabel.Location = new System.Drawing.Point(509,114);
        this.searchLinkLabel.Name = StringResolver.GetString(-128662814);
        this.searchLinkLabel.Size = new System.Drawing.Size(59,15);
        this.searchLinkLabel.TabIndex = 7;
        this.searchLinkLabel.TabStop = true;
        this.searchLinkLabel.Text = StringResolver.GetString(-128662831);
        this.toolTip.SetToolTip(this.searchLinkLabel, StringResolver.GetString(-128662847));
        this.searchLinkLabel.Visible = false;
        this.searchLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SearchLinkLabel_LinkClicked);

        this.siteLinkLabel.AutoSize = true;
        this.siteLinkLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.siteLinkLabel.LinkColor = System.Drawing.Color.RoyalBlue;
        this.siteLinkLabel.Location = new System.Drawing.Point(414,114);
        this.siteLinkLabel.Name = StringResolver.GetString(-128662774);
        this.siteLinkLabel.Size = new System.Drawing.Size(85,15);
        this.siteLinkLabel.TabIndex = 6;
        this.siteLinkLabel.TabStop = true;
        this.siteLinkLabel.Text = StringResolver.GetString(-128708092);
        this.siteLinkLabel.Visible = false;
        this.siteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(SiteLinkLabel_LinkClicked);

        this.summaryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right));
        this.summaryTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.summaryTextBox.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.summaryTextBox.Location = new System.Drawing.Point(274,140);
        this.summaryTextBox.Multiline = true;
        this.summaryTextBox.Name = StringResolver.GetString(-128662668);
        this.summaryTextBox.ReadOnly = true;
        this.summaryTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.summaryTextBox.Size = new System.Drawing.Size(301,73);
        this.summaryTextBox.TabIndex = 5;

        this.genresLabel.AutoSize = true;
        this.genresLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.genresLabel.ForeColor = System.Drawing.Color.Black;
        this.genresLabel.Location = new System.Drawing.Point(179,114);
        this.genresLabel.Name = StringResolver.GetString(-128693019);
        this.genresLabel.Size = new System.Drawing.Size(44,15);
        this.genresLabel.TabIndex = 5;
        this.genresLabel.Text = StringResolver.GetString(-128662679);

        this.genresValueLabel.AutoSize = true;
        this.genresValueLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.genresValueLabel.ForeColor = System.Drawing.Color.Black;
        this.genresValueLabel.Location = new System.Drawing.Point(271,114);
        this.genresValueLabel.Name = StringResolver.GetString(-128662694);
        this.genresValueLabel.Size = new System.Drawing.Size(88,15);
        this.genresValueLabel.TabIndex = 4;
        this.genresValueLabel.Text = StringResolver.GetString(-128662715);

        this.statusLabel.AutoSize = true;
        this.statusLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.statusLabel.ForeColor = System.Drawing.Color.Black;
        this.statusLabel.Location = new System.Drawing.Point(414,90);
        this.statusLabel.Name = StringResolver.GetString(-128692182);
        this.statusLabel.Size = new System.Drawing.Size(43,15);
        this.statusLabel.TabIndex = 5;
        this.statusLabel.Text = StringResolver.GetString(-128662600);

        this.statusValueLabel.AutoSize = true;
        this.statusValueLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.statusValueLabel.ForeColor = System.Drawing.Color.Black;
        this.statusValueLabel.Location = new System.Drawing.Point(465,89);
        this.statusValueLabel.Name = StringResolver.GetString(-128662614);
        this.statusValueLabel.Size = new System.Drawing.Size(13,15);
        this.statusValueLabel.TabIndex = 3;
        this.statusValueLabel.Text = StringResolver.GetString(-128690973);

        this.authorLabel.AutoSize = true;
        this.authorLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.authorLabel.ForeColor = System.Drawing.Color.Black;
        this.authorLabel.Location = new System.Drawing.Point(179,90);
        this.authorLabel.Name = StringResolver.GetString(-128691853);
        this.authorLabel.Size = new System.Drawing.Size(52,15);
        this.authorLabel.TabIndex = 3;
        this.authorLabel.Text = StringResolver.GetString(-128662630);

        this.coverPictureBox.Image = ImageResources.GetBitmap38();
        this.coverPictureBox.Location = new System.Drawing.Point(10,25);
        this.coverPictureBox.Name = StringResolver.GetString(-128662652);
        this.coverPictureBox.Size = new System.Drawing.Size(163,188);
        this.coverPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.coverPictureBox.TabIndex = 1;
        this.coverPictureBox.TabStop = false;

        this.alternativeNamesValueLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.alternativeNamesValueLabel.ForeColor = System.Drawing.Color.Black;
        this.alternativeNamesValueLabel.Location = new System.Drawing.Point(271,57);
        this.alternativeNamesValueLabel.Name = StringResolver.GetString(-128662539);
        this.alternativeNamesValueLabel.Size = new System.Drawing.Size(304,33);
        this.alternativeNamesValueLabel.TabIndex = 1;
        this.alternativeNamesValueLabel.Text = StringResolver.GetString(-128690973);

        this.authorValueLabel.AutoSize = true;
        this.authorValueLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.authorValueLabel.ForeColor = System.Drawing.Color.Black;
        this.authorValueLabel.Location = new System.Drawing.Point(271,90);
        this.authorValueLabel.Name = StringResolver.GetString(-128662551);
        this.authorValueLabel.Size = new System.Drawing.Size(13,15);
        this.authorValueLabel.TabIndex = 2;
        this.authorValueLabel.Text = StringResolver.GetString(-128690973);

        this.nameValueLabel.AutoSize = true;
        this.nameValueLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nameValueLabel.ForeColor = System.Drawing.Color.Black;
        this.nameValueLabel.Location = new System.Drawing.Point(271,28);
        this.nameValueLabel.Name = StringResolver.GetString(-128662567);
        this.nameValueLabel.Size = new System.Drawing.Size(13,15);
        this.nameValueLabel.TabIndex = 0;
        this.nameValueLabel.Text = StringResolver.GetString(-128690973);

        this.summaryLabel.AutoSize = true;
        this.summaryLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.summaryLabel.ForeColor = System.Drawing.Color.Black;
        this.summaryLabel.Location = new System.Drawing.Point(179,140);
        this.summaryLabel.Name = StringResolver.GetString(-128691857);
        this.summaryLabel.Size = new System.Drawing.Size(84,15);
        this.summaryLabel.TabIndex = 1;
        this.summaryLabel.Text = StringResolver.GetString(-128662584);

        this.alternativeNamesLabel.AutoSize = true;
        this.alternativeNamesLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.alternativeNamesLabel.ForeColor = System.Drawing.Color.Black;
        this.alternativeNamesLabel.Location = new System.Drawing.Point(179,57);
        this.alternativeNamesLabel.Name = StringResolver.GetString(-128691893);
        this.alternativeNamesLabel.Size = new System.Drawing.Size(80,15);
        this.alternativeNamesLabel.TabIndex = 1;
        this.alternativeNamesLabel.Text = StringResolver.GetString(-128685577);

        this.nameLabel.AutoSize = true;
        this.nameLabel.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nameLabel.ForeColor = System.Drawing.Color.Black;
        this.nameLabel.Location = new System.Drawing.Point(179,28);
        this.nameLabel.Name = StringResolver.GetString(-128691805);
        this.nameLabel.Size = new System.Drawing.Size(39,15);
        this.nameLabel.TabIndex = 1;
        this.nameLabel.Text = StringResolver.GetString(-128662465);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(611, 567);
        this.Controls.Add(this.downloadGroupBox);
        this.Controls.Add(this.infoGroupBox);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.GetString(-128690218))));
        this.MinimizeBox = false;
        this.Name = StringResolver.GetString(-128662488);
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.GetString(-128662523);
        this.Shown += new System.EventHandler(this.ExportSplitForm_Shown);
        this.SizeChanged += new System.EventHandler(this.ExportSplitForm_SizeChanged);

        downloadGroupBox.ResumeLayout(false);
        downloadGroupBox.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)partsPictureBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)partsNumericUpDown).EndInit();
        infoGroupBox.ResumeLayout(false);
        infoGroupBox.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)coverPictureBox).EndInit();
        ResumeLayout(false);
    }


    /// <summary>
    /// A null scraper closes the progress dialog and reports the error; the form itself stays open.
    /// </summary>
    private void ShowLoadError()
    {
        progressForm.Close();
        MessageBox.Show(this, StringResolver.GetString(-128662429));
    }

    private void UpdateMangaListItem()
    {
        // Runs only when an item is selected and the new count parses above 0. The old count is
        // pulled from the item text by pattern, then the delimited old count is replaced with the
        // new one.
        if (mangaListView.SelectedIndices.Count > 0 && mangaListView.SelectedIndices[0] > -1 && NumberParser.ParseInt(chapter.ChapterCount(), 0) > 0)
        {
            String previous = TextExtractor.MatchFirstGroup(mangaListView.Items[mangaListView.SelectedIndices[0]].Text, StringResolver.GetString(-128662247));
            mangaListView.Items[mangaListView.SelectedIndices[0]].Text = mangaListView.Items[mangaListView.SelectedIndices[0]].Text.Replace(StringResolver.GetString(-128662145) + previous + StringResolver.GetString(-128688065), StringResolver.GetString(-128662145) + chapter.ChapterCount() + StringResolver.GetString(-128688065));
        }
    }

    /// <summary>
    /// Preview path: shows the reader with chapters reversed unless site order is kept, then closes
    /// and disposes this form.
    /// </summary>
    private void OpenViewer()
    {
        if (!SiteSettings.IsKeepSiteChapterOrder)
        {
            chapter.Chapters().Reverse();
        }
        progressForm.Close();
        FrmReadOnline viewer = new FrmReadOnline(AppHelpers.GetSiteFolder(scraper.SiteName), chapter);
        viewer.Show();
        DisposeForm();
    }

    private void ShowName()
    {
        nameValueLabel.Text = chapter.Title();
    }

    private void ShowAlternativeNames()
    {
        alternativeNamesValueLabel.Text = chapter.AlternativeNames();
        // The tooltip repeats the text because the label has a fixed size and may cut it off.
        toolTip.SetToolTip(alternativeNamesValueLabel, chapter.AlternativeNames());
    }

    private void ShowAuthor()
    {
        authorValueLabel.Text = chapter.Author();
    }

    private void ShowStatus()
    {
        statusValueLabel.Text = chapter.Status();
    }

    private void ShowGenres()
    {
        genresValueLabel.Text = chapter.Genres();
    }

    private void ShowSummary()
    {
        summaryTextBox.Text = chapter.Summary();
    }

    private void FillChapterList()
    {
        // An empty chapter list leaves both lists, and both links hidden, untouched.
        if (chapter.Chapters().Count > 0)
        {
            // Auto-start always reverses, whatever the order setting.
            if (!SiteSettings.IsKeepSiteChapterOrder || autoStart || autoStartAdvanced)
            {
                chapter.Chapters().Reverse();
            }
            chaptersListView.Items.Clear();
            selectedListBox.Items.Clear();
            // Stores the chapter count computed from the links, which UpdateMangaListItem reads.
            chapter.ChapterCount(LinkLookup.CountText(chapter.Chapters()));
            foreach (LinkItem link in chapter.Chapters())
            {
                ListViewItem item = chaptersListView.Items.Add(link.Title());
                item.ToolTipText = link.Title();

                // Greys out previously downloaded chapters only when unlocked and the marking
                // setting is on.
                if (downloadedLog.Contains(link.Url() + StringResolver.GetString(-128702765)))
                    if (LicenseManager.IsUnlocked)
                        if (SiteSettings.IsMarkDownloadedChapters)
                        {
                            chaptersListView.Items[chaptersListView.Items.Count - 1].BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
                        }
            }
            siteLinkLabel.Visible = true;
            // Picks the site link target by site name, falling back to the chapter URL.
            if (scraper.SiteName == StringResolver.GetString(-128695374))
            {
                siteLinkLabel.Links.Add(0, siteLinkLabel.Text.Length, StringResolver.GetString(-128709793));
            }
            else if (scraper.SiteName == StringResolver.GetString(-128695281))
            {
                siteLinkLabel.Links.Add(0, siteLinkLabel.Text.Length, StringResolver.GetString(-128662169));
            }
            else if (scraper.SiteName == StringResolver.GetString(-128693712))
            {
                siteLinkLabel.Links.Add(0, siteLinkLabel.Text.Length, chapter.Url().Replace(StringResolver.GetString(-128649257), string.Empty));
            }
            else
            {
                siteLinkLabel.Links.Add(0, siteLinkLabel.Text.Length, chapter.Url());
            }
            searchLinkLabel.Visible = true;
            searchLinkLabel.Links.Add(0, searchLinkLabel.Text.Length, string.Format(StringResolver.GetString(-128662198), chapter.Title()));
        }
    }

    private void CloseProgress()
    {
        progressForm.Close();
    }

    /// <summary>
    /// Simulates check-all then add, then queues normal or advanced. The parts limit update is only
    /// posted here, so parts keeps its current value.
    /// </summary>
    private void AutoDownload()
    {
        CheckAllButton_Click(null, null);
        AddButton_Click(null, null);
        if (autoStart)
            QueueDownloads(false);
        else if (autoStartAdvanced)
            QueueDownloads(true);
        progressForm.Close();
    }

    private void HideProgress()
    {
        progressForm.Close();
    }

    private void CloseForm()
    {
        Close();
    }

    private void CloseAndDispose()
    {
        Close();
        Dispose();
    }

    private void CloseAfterQueue()
    {
        Close();
    }

    private void CheckAllItems()
    {
        for (int index = 0; index < chaptersListView.Items.Count; index++)
        {
            chaptersListView.Items[index].Checked = true;
        }
    }

    private void UncheckAllItems()
    {
        for (int index = 0; index < chaptersListView.Items.Count; index++)
        {
            chaptersListView.Items[index].Checked = false;
        }
    }

    /// <summary>
    /// Adds checked titles in list order, skipping titles already selected, so the selection never
    /// holds duplicate text.
    /// </summary>
    private void AddCheckedItems()
    {
        for (int index = 0; index < chaptersListView.CheckedItems.Count; index++)
        {
            string text = chaptersListView.CheckedItems[index].Text;
            bool exists = false;
            for (int selectedIndex = 0; selectedIndex < selectedListBox.Items.Count; selectedIndex++)
            {
                if (selectedListBox.Items[selectedIndex].ToString() == text)
                {
                    exists = true;
                    break;
                }
            }
            if (!exists)
            {
                selectedListBox.Items.Add(text);
            }
        }
    }

    private void ClearSelectedItems()
    {
        while (selectedListBox.Items.Count > 0)
        {
            selectedListBox.Items.RemoveAt(0);
        }
    }

    /// <summary>
    /// After removal, selects the previous entry, or the new first entry when index 0 was removed.
    /// Example: removing index 2 selects index 1.
    /// </summary>
    private void RemoveSelectedItem()
    {
        if (selectedListBox.SelectedItems.Count > 0)
        {
            int index = selectedListBox.SelectedIndex;
            selectedListBox.Items.RemoveAt(index);
            if (selectedListBox.Items.Count > 0)
            {
                if (index > 0)
                {
                    selectedListBox.SetSelected(index - 1, true);
                }
                else
                {
                    selectedListBox.SetSelected(index, true);
                }
            }
        }
        else
        {
            MessageBox.Show(StringResolver.GetString(-128662031));
        }
    }

    /// <summary>
    /// Caps parts at the selected count, so each part gets at least one chapter.
    /// </summary>
    private void ApplyPartsLimit()
    {
        partsNumericUpDown.Minimum = 1;
        partsNumericUpDown.Maximum = selectedListBox.Items.Count;
    }
}
