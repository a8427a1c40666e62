/*
 * Shows one chapter at a time as a stack of PictureBox pages in a panel that has no AutoScroll, so
 * every scroll moves the pages' Top and Left values directly. Choosing a chapter starts a
 * background thread that fetches the page list and downloads each image. Each page is handed to
 * the UI thread with BeginInvoke, where it joins the pages list and, in all-pages mode, is stacked
 * 10 px below the previous page. The same load starts a chain of prefetch threads that fill in the
 * page lists of the following chapters. currentPage, totalPages, the
 * firstVisibleIndex/lastVisibleIndex window and the scroll bar ranges are shared state. The
 * scroll, zoom, go-to-page and view-mode handlers all read and rewrite that state, so it must stay
 * consistent with the pages list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

public sealed class FrmReadOnline : Form
{
    private IContainer components;
    private HScrollBar hScrollBar;
    private ToolStrip toolStripTop;
    private ToolStripLabel toolStripLabel1;
    private ToolStripComboBox cbbChapters;
    private ToolStripButton btnPreviousChapter;
    private ToolStripButton btnNextChapter;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripTextBox txtCurrentPage;
    private ToolStripLabel toolStripLabel4;
    private ToolStripLabel lbTotalPages;
    private ToolStripLabel toolStripLabel2;
    private ToolStripTextBox txtZoom;
    private ToolStripLabel toolStripLabel3;
    private ToolStripButton btnZoomIn;
    private ToolStripButton btnZoomOut;
    private ToolStripComboBox cbbBackgroundColor;
    private ToolStripLabel lblStatus;
    private ToolStripComboBox cbbViewState;
    private VScrollBar vScrollBar;
    private ToolStripButton btnPrevPage;
    private ToolStripButton btnNextPage;
    private Panel pnlMain;
    private PictureBox picLoading;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripLabel toolStripLabel5;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripLabel toolStripLabel6;
    private ToolStripSeparator toolStripSeparator3;
    /// <summary>
    /// Passed in by the caller; its GetDownloadLinks result is stored on a chapter whenever that chapter
    /// has no page list yet.
    /// </summary>
    private SiteScraper3 source;
    /// <summary>
    /// Its Chapters list supplies the chapter entries for the combo; chapters are looked up again
    /// from the selected name through LinkLookup.FindByTitle.
    /// </summary>
    private Chapter manga;
    /// <summary>
    /// Worker running LoadChapter for the selected chapter; on every chapter change it is aborted
    /// if possible and then replaced.
    /// </summary>
    private Thread loadThread;
    /// <summary>
    /// Together with firstVisibleIndex, indexes a two-page window into pages (normally last = first
    /// + 1) that all-pages scrolling anchors on; both move together when a page leaves the panel.
    /// </summary>
    private int lastVisibleIndex;
    private int firstVisibleIndex;
    /// <summary>
    /// AllPages is the all-pages layout and OnePage the one-page layout; the value doubles as the
    /// index into cbbViewState.
    /// </summary>
    private ViewMode viewMode;
    /// <summary>
    /// One-based page shown in txtCurrentPage, or 0 while no page exists; CurrentPage(int) sets it and
    /// clamps it.
    /// </summary>
    private int currentPage;
    /// <summary>
    /// Number of pages appended so far, not the chapter's length; each PageAppender.Append raises
    /// it by one.
    /// </summary>
    private int totalPages;
    /// <summary>
    /// Length of the chapter's page list, used by the progress label and to tell when every page
    /// has arrived.
    /// </summary>
    private int expectedPages;
    private Cursor handCursor;
    private Cursor grabCursor;
    /// <summary>
    /// Every PrefetchChapter call adds its thread here, whether or not that thread is later
    /// started; StopThreads aborts them all on close.
    /// </summary>
    private List<Thread> prefetchThreads = new List<Thread>();
    /// <summary>
    /// Scale factor applied to image sizes; 1.0 is 100 in txtZoom.
    /// </summary>
    private double zoom = 1.0;
    /// <summary>
    /// Page boxes in page order, index i holding page i + 1; the layout code walks this list, not
    /// pnlMain.Controls.
    /// </summary>
    private List<PictureBox> pages = new List<PictureBox>();

    /// <summary>
    /// dragPoint is kept in screen coordinates, so a drag begun on a page box and continued over
    /// the panel compares like with like.
    /// </summary>
    private bool isDragging;
    private Point dragPoint = new Point();

    /// <summary>
    /// Reading Handle forces the window handle to exist, which BeginInvoke from the loader threads
    /// needs before the form is shown. FillLists selects the '--' entry, so the first
    /// chapter-change handler runs here and starts a loader that does nothing.
    /// </summary>
    public FrmReadOnline(SiteScraper3 mangaSource, Chapter mangaInfo)
    {
        this.InitializeComponent();
        IntPtr handle = base.Handle;
        this.source = mangaSource;
        this.manga = mangaInfo;
        this.WindowState = FormWindowState.Maximized;
        this.FillLists();
    }

    protected override void Dispose(bool disposing)
    {
        if (((disposing) && (this.components != null)))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the toolbar holds the chapter, page, zoom, background and view controls in
    /// that order, and every handler is wired here. pnlMain is added to Controls before the docked
    /// bars, so it fills only what the toolbar, the right vScrollBar and the bottom hScrollBar
    /// leave. hScrollBar starts hidden, and picLoading is the panel's first child.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReadOnline));
        this.hScrollBar = new System.Windows.Forms.HScrollBar();
        this.toolStripTop = new System.Windows.Forms.ToolStrip();
        this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
        this.cbbChapters = new System.Windows.Forms.ToolStripComboBox();
        this.btnPreviousChapter = new System.Windows.Forms.ToolStripButton();
        this.btnNextChapter = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.btnPrevPage = new System.Windows.Forms.ToolStripButton();
        this.btnNextPage = new System.Windows.Forms.ToolStripButton();
        this.txtCurrentPage = new System.Windows.Forms.ToolStripTextBox();
        this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
        this.lbTotalPages = new System.Windows.Forms.ToolStripLabel();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
        this.txtZoom = new System.Windows.Forms.ToolStripTextBox();
        this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
        this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
        this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
        this.cbbBackgroundColor = new System.Windows.Forms.ToolStripComboBox();
        this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
        this.cbbViewState = new System.Windows.Forms.ToolStripComboBox();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.lblStatus = new System.Windows.Forms.ToolStripLabel();
        this.vScrollBar = new System.Windows.Forms.VScrollBar();
        this.pnlMain = new System.Windows.Forms.Panel();
        this.picLoading = new System.Windows.Forms.PictureBox();
        this.toolStripTop.SuspendLayout();
        this.pnlMain.SuspendLayout();
        (this.picLoading as ISupportInitialize).BeginInit();
        base.SuspendLayout();
        this.hScrollBar.Dock = DockStyle.Bottom;
        this.hScrollBar.Location = new Point(0, 445);
        this.hScrollBar.Name = "hScrollBar";
        this.hScrollBar.Size = new Size(0x433, 0x11);
        this.hScrollBar.TabIndex = 1;
        this.hScrollBar.Visible = false;
        this.hScrollBar.Scroll += new ScrollEventHandler(this.hScrollBar_Scroll);
        ToolStripItemCollection items = this.toolStripTop.Items;
        ToolStripItem[] toolStripItemArray1 = new ToolStripItem[0x17];
        toolStripItemArray1[0] = this.toolStripLabel1;
        toolStripItemArray1[1] = this.cbbChapters;
        toolStripItemArray1[2] = this.btnPreviousChapter;
        toolStripItemArray1[3] = this.btnNextChapter;
        toolStripItemArray1[4] = this.toolStripSeparator1;
        toolStripItemArray1[5] = this.btnPrevPage;
        toolStripItemArray1[6] = this.btnNextPage;
        toolStripItemArray1[7] = this.txtCurrentPage;
        toolStripItemArray1[8] = this.toolStripLabel4;
        toolStripItemArray1[9] = this.lbTotalPages;
        toolStripItemArray1[10] = this.toolStripSeparator4;
        toolStripItemArray1[11] = this.toolStripLabel2;
        toolStripItemArray1[12] = this.txtZoom;
        toolStripItemArray1[13] = this.toolStripLabel3;
        toolStripItemArray1[14] = this.btnZoomIn;
        toolStripItemArray1[15] = this.btnZoomOut;
        toolStripItemArray1[0x10] = this.toolStripSeparator2;
        toolStripItemArray1[0x11] = this.toolStripLabel5;
        toolStripItemArray1[0x12] = this.cbbBackgroundColor;
        toolStripItemArray1[0x13] = this.toolStripLabel6;
        toolStripItemArray1[20] = this.cbbViewState;
        toolStripItemArray1[0x15] = this.toolStripSeparator3;
        toolStripItemArray1[0x16] = this.lblStatus;
        items.AddRange(toolStripItemArray1);
        this.toolStripTop.Location = new Point(0, 0);
        this.toolStripTop.Name = "toolStripTop";
        this.toolStripTop.Size = new Size(0x433, 0x19);
        this.toolStripTop.TabIndex = 0;
        this.toolStripTop.Text = "toolStrip1";
        this.toolStripLabel1.Name = "toolStripLabel1";
        this.toolStripLabel1.Size = new Size(0x31, 0x16);
        this.toolStripLabel1.Text = "Chapter";
        this.cbbChapters.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbbChapters.DropDownWidth = 160;
        this.cbbChapters.Name = "cbbChapters";
        this.cbbChapters.Size = new Size(350, 0x19);
        this.cbbChapters.SelectedIndexChanged += new EventHandler(this.cbbChapters_SelectedIndexChanged);
        this.cbbChapters.MouseMove += new MouseEventHandler(this.cbbChapters_MouseMove);
        this.btnPreviousChapter.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnPreviousChapter.Image = ImageResources.GetBitmap53();
        this.btnPreviousChapter.ImageTransparentColor = Color.Magenta;
        this.btnPreviousChapter.Name = "btnPreviousChapter";
        this.btnPreviousChapter.Size = new Size(0x17, 0x16);
        this.btnPreviousChapter.ToolTipText = "Previous chapter (Ctrl + P)";
        this.btnPreviousChapter.Click += new EventHandler(this.btnPreviousChapter_Click);
        this.btnNextChapter.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnNextChapter.Image = ImageResources.GetBitmap41();
        this.btnNextChapter.ImageTransparentColor = Color.Magenta;
        this.btnNextChapter.Name = "btnNextChapter";
        this.btnNextChapter.Size = new Size(0x17, 0x16);
        this.btnNextChapter.ToolTipText = "Next chapter (Ctrl + N)";
        this.btnNextChapter.Click += new EventHandler(this.btnNextChapter_Click);
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new Size(6, 0x19);
        this.btnPrevPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnPrevPage.Image = ImageResources.GetBitmap52();
        this.btnPrevPage.ImageTransparentColor = Color.Magenta;
        this.btnPrevPage.Name = "btnPrevPage";
        this.btnPrevPage.Size = new Size(0x17, 0x16);
        this.btnPrevPage.Text = "Previous Page (P)";
        this.btnPrevPage.Click += new EventHandler(this.btnPrevPage_Click);
        this.btnNextPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnNextPage.Image = ImageResources.GetBitmap02();
        this.btnNextPage.ImageTransparentColor = Color.Magenta;
        this.btnNextPage.Name = "btnNextPage";
        this.btnNextPage.Size = new Size(0x17, 0x16);
        this.btnNextPage.Text = "Next Page (N or Space)";
        this.btnNextPage.Click += new EventHandler(this.btnNextPage_Click);
        this.txtCurrentPage.Name = "txtCurrentPage";
        this.txtCurrentPage.Size = new Size(0x23, 0x19);
        this.txtCurrentPage.TextBoxTextAlign = HorizontalAlignment.Center;
        this.txtCurrentPage.KeyDown += new KeyEventHandler(this.txtCurrentPage_KeyDown);
        this.txtCurrentPage.Click += new EventHandler(this.txtCurrentPage_Click);
        this.toolStripLabel4.Name = "toolStripLabel4";
        this.toolStripLabel4.Size = new Size(12, 0x16);
        this.toolStripLabel4.Text = "/";
        this.lbTotalPages.Name = "lbTotalPages";
        this.lbTotalPages.Size = new Size(13, 0x16);
        this.lbTotalPages.Text = "0";
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new Size(6, 0x19);
        this.toolStripLabel2.Name = "toolStripLabel2";
        this.toolStripLabel2.Size = new Size(0x27, 0x16);
        this.toolStripLabel2.Text = "Zoom";
        this.txtZoom.Name = "txtZoom";
        this.txtZoom.Size = new Size(30, 0x19);
        this.txtZoom.Text = "100";
        this.txtZoom.KeyDown += new KeyEventHandler(this.txtZoom_KeyDown);
        this.txtZoom.Click += new EventHandler(this.txtZoom_Click);
        this.toolStripLabel3.Name = "toolStripLabel3";
        this.toolStripLabel3.Size = new Size(0x11, 0x16);
        this.toolStripLabel3.Text = "%";
        this.btnZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnZoomIn.Image = ImageResources.GetBitmap51();
        this.btnZoomIn.ImageTransparentColor = Color.Magenta;
        this.btnZoomIn.Name = "btnZoomIn";
        this.btnZoomIn.Size = new Size(0x17, 0x16);
        this.btnZoomIn.ToolTipText = "Zoom in (Ctrl + +)";
        this.btnZoomIn.Click += new EventHandler(this.btnZoomIn_Click);
        this.btnZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnZoomOut.Image = ImageResources.GetBitmap39();
        this.btnZoomOut.ImageTransparentColor = Color.Magenta;
        this.btnZoomOut.Name = "btnZoomOut";
        this.btnZoomOut.Size = new Size(0x17, 0x16);
        this.btnZoomOut.ToolTipText = "Zoom out (Ctrl + -)";
        this.btnZoomOut.Click += new EventHandler(this.btnZoomOut_Click);
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new Size(6, 0x19);
        this.toolStripLabel5.Name = "toolStripLabel5";
        this.toolStripLabel5.Size = new Size(0x47, 0x16);
        this.toolStripLabel5.Text = "Background";
        this.cbbBackgroundColor.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbbBackgroundColor.Name = "cbbBackgroundColor";
        this.cbbBackgroundColor.Size = new Size(0x4b, 0x19);
        this.cbbBackgroundColor.SelectedIndexChanged += new EventHandler(this.cbbBackgroundColor_SelectedIndexChanged);
        this.toolStripLabel6.Name = "toolStripLabel6";
        this.toolStripLabel6.Size = new Size(0x20, 0x16);
        this.toolStripLabel6.Text = "View";
        this.cbbViewState.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbbViewState.Name = "cbbViewState";
        this.cbbViewState.Size = new Size(0x4b, 0x19);
        this.cbbViewState.SelectedIndexChanged += new EventHandler(this.cbbViewState_SelectedIndexChanged);
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new Size(6, 0x19);
        this.lblStatus.Name = "lblStatus";
        this.lblStatus.Size = new Size(0, 0x16);
        this.vScrollBar.Dock = DockStyle.Right;
        this.vScrollBar.LargeChange = 100;
        this.vScrollBar.Location = new Point(0x416, 0x19);
        this.vScrollBar.Name = "vScrollBar";
        this.vScrollBar.Size = new Size(0x11, 420);
        this.vScrollBar.SmallChange = 100;
        this.vScrollBar.TabIndex = 1;
        this.vScrollBar.Scroll += new ScrollEventHandler(this.vScrollBar_Scroll);
        this.pnlMain.BackColor = Color.Black;
        this.pnlMain.Controls.Add(this.picLoading);
        this.pnlMain.Dock = DockStyle.Fill;
        this.pnlMain.Location = new Point(0, 0x19);
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Size = new Size(0x41a, 420);
        this.pnlMain.TabIndex = 0;
        this.pnlMain.MouseClick += new MouseEventHandler(this.pnlMain_MouseClick);
        this.pnlMain.MouseDown += new MouseEventHandler(this.pnlMain_MouseDown);
        this.pnlMain.MouseMove += new MouseEventHandler(this.pnlMain_MouseMove);
        this.pnlMain.MouseUp += new MouseEventHandler(this.pnlMain_MouseUp);
        this.picLoading.Image = ImageResources.GetBitmap28();
        this.picLoading.Location = new Point(0x178, 0x23);
        this.picLoading.Name = "picLoading";
        this.picLoading.Size = new Size(0x141, 160);
        this.picLoading.TabIndex = 0;
        this.picLoading.TabStop = false;
        this.picLoading.Click += new EventHandler(this.picLoading_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        base.ClientSize = new Size(0x433, 0x1ce);
        base.Controls.Add(this.pnlMain);
        base.Controls.Add(this.vScrollBar);
        base.Controls.Add(this.toolStripTop);
        base.Controls.Add(this.hScrollBar);
        this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
        base.Name = "FrmReadOnline";
        base.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Online Manga Reader";
        base.FormClosing += new FormClosingEventHandler(this.FrmReadOnline_FormClosing);
        base.Load += new EventHandler(this.FrmReadOnline_Load);
        base.Shown += new EventHandler(this.FrmReadOnline_Shown);
        base.KeyDown += new KeyEventHandler(this.FrmReadOnline_KeyDown);
        base.Resize += new EventHandler(this.FrmReadOnline_Resize);
        this.toolStripTop.ResumeLayout(false);
        this.toolStripTop.PerformLayout();
        this.pnlMain.ResumeLayout(false);
        (this.picLoading as ISupportInitialize).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// Current one-based page; 0 while the chapter has no pages.
    /// </summary>
    public int CurrentPage()
    {
        return this.currentPage;
    }

    /// <summary>
    /// Clamps the request into 1..totalPages and shows it: 0 becomes 1, and 9 in a 5-page chapter
    /// becomes 5.
    /// </summary>
    public void CurrentPage(int page)
    {
        if (page < 1)
        {
            this.currentPage = 1;
            // With no pages yet totalPages is 0, so the page falls back to 0 instead of 1.
            if (this.currentPage > this.TotalPages())
            {
                this.currentPage = 0;
            }
        }
        else if (page > this.TotalPages())
        {
            this.currentPage = this.TotalPages();
        }
        else
        {
            this.currentPage = page;
        }
        this.txtCurrentPage.Text = this.currentPage.ToString();
    }

    public int TotalPages()
    {
        return this.totalPages;
    }

    /// <summary>
    /// Sets the page count and its label; a count below 1 is stored as 1, so only the direct reset
    /// on chapter change brings the count back to 0.
    /// </summary>
    public void TotalPages(int count)
    {
        if (count < 1)
        {
            this.totalPages = 1;
        }
        else
        {
            this.totalPages = count;
        }
        this.lbTotalPages.Text = this.totalPages.ToString();
    }

    /// <summary>
    /// Builds the hand and grab cursors and centres the placeholder picture. Hooking the scroll
    /// bars' GotFocus makes every vScrollBar.Focus() call in this class hand focus back to the
    /// form, so keys typed after using a toolbar control reach the form's handlers.
    /// </summary>
    private void FrmReadOnline_Load(object sender, EventArgs e)
    {
        this.handCursor = new Cursor(ImageResources.GetBitmap34().GetHicon());
        this.grabCursor = new Cursor(ImageResources.GetBitmap35().GetHicon());
        this.pnlMain.Cursor = this.handCursor;
        this.CenterPicture(this.picLoading);
        this.MouseWheel += new MouseEventHandler(this.FrmReadOnline_MouseWheel);
        this.vScrollBar.GotFocus += new EventHandler(this.vScrollBar_GotFocus);
        this.hScrollBar.GotFocus += new EventHandler(this.hScrollBar_GotFocus);
        this.Focus();
    }

    /// <summary>
    /// Setting TopMost and clearing it again raises the window above others once, without leaving
    /// it pinned on top.
    /// </summary>
    private void FrmReadOnline_Shown(object sender, EventArgs e)
    {
        base.TopMost = true;
        this.BringToFront();
        base.TopMost = false;
    }

    /// <summary>
    /// Wheel delta is positive when the wheel turns away from the user, and subtracting it scrolls
    /// up: one notch of 120 from value 500 asks for 380. The EndScroll type also makes
    /// vScrollBar_Scroll refresh the page number.
    /// </summary>
    private void FrmReadOnline_MouseWheel(object sender, MouseEventArgs e)
    {
        this.vScrollBar_Scroll(null, new ScrollEventArgs(ScrollEventType.EndScroll, this.vScrollBar.Value, this.vScrollBar.Value - e.Delta));
    }

    /// <summary>
    /// KeyPreview lets FrmReadOnline_KeyDown see keys before the focused toolbar control. The '--'
    /// entry at index 0 loads nothing, so real chapters start at index 1. Setting each
    /// SelectedIndex raises its selection handler at once.
    /// </summary>
    private void FillLists()
    {
        base.KeyPreview = true;
        this.cbbChapters.Items.Add("--");
        foreach (LinkItem chapter in this.manga.Chapters())
        {
            this.cbbChapters.Items.Add(chapter.Title());
        }
        this.cbbChapters.SelectedIndex = 0;
        this.cbbBackgroundColor.Items.Add("Black");
        this.cbbBackgroundColor.Items.Add("White");
        this.cbbBackgroundColor.SelectedIndex = 0;
        this.cbbViewState.Items.Add("All pages");
        this.cbbViewState.Items.Add("One page");
        this.cbbViewState.SelectedIndex = 0;
        this.viewMode = ViewMode.AllPages;
    }

    /// <summary>
    /// Index 0 is Black and 1 is White, matching the order FillLists adds them.
    /// </summary>
    private void cbbBackgroundColor_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.cbbBackgroundColor.SelectedIndex == 0)
        {
            this.pnlMain.BackColor = Color.Black;
        }
        else
        {
            this.pnlMain.BackColor = Color.White;
        }
        this.vScrollBar.Focus();
    }

    /// <summary>
    /// Shows the whole selected chapter name as the tooltip.
    /// </summary>
    private void cbbChapters_MouseMove(object sender, MouseEventArgs e)
    {
        this.cbbChapters.ToolTipText = this.cbbChapters.SelectedItem.ToString();
    }

    /// <summary>
    /// Resets the reader to an empty chapter, then starts a fresh loader for the new selection.
    /// Page state, scroll range and panel contents are cleared before the thread starts, so the
    /// first Append sees an empty list.
    /// </summary>
    private void cbbChapters_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Throws when loadThread is still null on the first selection; the empty catch absorbs
            // that.
            this.loadThread.Abort();
        }
        catch
        {
        }
        // Leaves only picLoading in the panel, at Controls index 0.
        lock (this.pnlMain)
        {
            this.pnlMain.Controls.Clear();
            this.pnlMain.Controls.Add(this.picLoading);
        }
        this.pages.Clear();
        this.firstVisibleIndex = 0;
        this.lastVisibleIndex = 0;
        this.currentPage = 0;
        this.totalPages = 0;
        this.txtCurrentPage.Text = "0";
        this.lbTotalPages.Text = "0";
        // A small placeholder range until pages arrive and UpdateVerticalScrollBar sets the real
        // one.
        this.vScrollBar.Maximum = 100;
        this.vScrollBar.Value = 0;
        this.expectedPages = 0;
        this.picLoading.Top = 0x23;
        this.picLoading.Visible = true;
        // '--' shows the image set in InitializeComponent; a real chapter shows the loading image,
        // and the box is resized to it before centring.
        if (this.cbbChapters.SelectedItem.ToString() == "--")
        {
            this.picLoading.Image = ImageResources.GetBitmap28();
        }
        else
        {
            this.picLoading.Image = ImageResources.GetBitmap38();
            this.picLoading.Width = this.picLoading.Image.Width;
            this.picLoading.Height = this.picLoading.Image.Height;
        }
        this.CenterPicture(this.picLoading);
        // Next chapter is enabled while an item follows the selection; previous is enabled only
        // from index 2, since index 1 is the first real chapter.
        if (this.cbbChapters.Items.Count > (this.cbbChapters.SelectedIndex + 1))
        {
            this.btnNextChapter.Enabled = true;
        }
        else
        {
            this.btnNextChapter.Enabled = false;
        }
        if (this.cbbChapters.SelectedIndex > 1)
        {
            this.btnPreviousChapter.Enabled = true;
        }
        else
        {
            this.btnPreviousChapter.Enabled = false;
        }
        // The loader gets the chapter's display text, which LoadChapter uses to look the chapter
        // up again.
        this.loadThread = new Thread(new ParameterizedThreadStart(this.LoadChapter));
        this.loadThread.IsBackground = true;
        this.loadThread.Start(this.cbbChapters.SelectedItem.ToString());
        this.vScrollBar.Focus();
    }

    /// <summary>
    /// Runs on loadThread and touches controls only through BeginInvoke. Queued calls run in order,
    /// so FinishLoading runs after every Append that AddPage queued.
    /// </summary>
    private void LoadChapter(object state)
    {
        string chapterName = state.ToString();
        if (chapterName != "--")
        {
            MethodInvoker method = null;
            PageProgress progress = new PageProgress();
            progress.form = this;
            this.BeginInvoke(new MethodInvoker(this.ShowLoadingStatus));
            // The page list may already be filled by an earlier load or by the prefetch chain;
            // otherwise it is fetched here and stored on the chapter.
            LinkItem chapter = LinkLookup.FindByTitle(this.manga.Chapters(), chapterName);
            if (chapter.get_imagelocation() == null)
            {
                chapter.set_imagelocation(this.source.GetDownloadLinks(chapter));
                if (chapter.get_imagelocation() == null)
                {
                    // With no page list the loader stops, and FinishLoading is never queued, so
                    // the status text and loading picture stay.
                    ErrorLog.ShowMessage("Cannot load pages!");
                    return;
                }
            }
            // Prefetch starts as soon as this chapter's list is known, before any of its images
            // download.
            this.BeginInvoke(new MethodInvoker(this.StartPrefetch));
            progress.imageNumber = 1;
            this.expectedPages = chapter.get_imagelocation().Count;
            // Each page queues a progress update and then downloads synchronously in AddPage. The
            // shared PageProgress is read when the queued call runs, not when it was queued.
            foreach (string pageUrl in chapter.get_imagelocation())
            {
                if (method == null)
                {
                    method = new MethodInvoker(progress.ShowProgress);
                }
                this.BeginInvoke(method);
                this.AddPage(pageUrl);
                progress.imageNumber++;
            }
            this.BeginInvoke(new Action<Thread>(this.FinishLoading), Thread.CurrentThread);
        }
    }

    /// <summary>
    /// Creates a thread for LoadPageList and queues PrefetchStarter.Start on the UI thread, which
    /// decides whether to start it. Trace for index 3: Start looks at item 4. If item 4's list is
    /// missing, the thread loads it and calls PrefetchChapter(4), found or not; if item 4 has a list,
    /// Start calls PrefetchChapter(4) itself. That looks at item 5, and so on to the last chapter.
    /// </summary>
    private void PrefetchChapter(int chapterIndex)
    {
        PrefetchState state = new PrefetchState();
        state.chapterIndex = chapterIndex;
        state.form = this;
        try
        {
            PrefetchStarter starter = new PrefetchStarter();
            starter.state = state;
            starter.thread = new Thread(new ParameterizedThreadStart(this.LoadPageList));
            this.prefetchThreads.Add(starter.thread);
            starter.thread.IsBackground = true;
            this.BeginInvoke(new MethodInvoker(starter.Start));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Receives { chapter, chapterIndex } from PrefetchStarter.Start, where chapterIndex is the
    /// entry before this chapter. The closing PrefetchChapter call steps past this chapter, even when
    /// its list could not be fetched. The fetch runs outside the lock; only the store is locked on
    /// the chapter.
    /// </summary>
    private void LoadPageList(object state)
    {
        object[] args = state as object[];
        LinkItem chapter = args[0] as LinkItem;
        int chapterIndex = (int) args[1];
        if (chapter.get_imagelocation() == null)
        {
            List<string> pageUrls = this.source.GetDownloadLinks(chapter);
            lock (chapter)
            {
                chapter.set_imagelocation(pageUrls);
            }
        }
        this.PrefetchChapter(chapterIndex + 1);
    }

    /// <summary>
    /// Moving the selection raises cbbChapters_SelectedIndexChanged, which does the actual chapter
    /// switch.
    /// </summary>
    private void btnNextChapter_Click(object sender, EventArgs e)
    {
        if (this.cbbChapters.Items.Count > (this.cbbChapters.SelectedIndex + 1))
        {
            this.cbbChapters.SelectedIndex++;
        }
        else
        {
            MessageBox.Show(this, "This is last chapter at the moment!");
        }
    }

    /// <summary>
    /// Index 1 is the first real chapter, so the button stops there instead of selecting the '--'
    /// entry.
    /// </summary>
    private void btnPreviousChapter_Click(object sender, EventArgs e)
    {
        if (this.cbbChapters.SelectedIndex > 1)
        {
            this.cbbChapters.SelectedIndex--;
        }
        else
        {
            MessageBox.Show(this, "This is first chapter!");
        }
    }

    /// <summary>
    /// Runs on the loader thread: builds and sizes the page box and queues PageAppender.Append to
    /// add it on the UI thread. The box starts with the image picLoading shows for a real chapter,
    /// which is replaced by the downloaded one when pageUrl is not empty. Size is image size times
    /// zoom, truncated: 800 × 1200 at zoom 1.5 gives 1200 × 1800.
    /// </summary>
    private void AddPage(string pageUrl)
    {
        // Any exception while building or downloading is discarded and no box is queued, so
        // totalPages can end below expectedPages.
        try
        {
            PageAppender appender = new PageAppender();
            appender.form = this;
            appender.loader = Thread.CurrentThread;
            appender.picture = new PictureBox();
            appender.picture.SizeMode = PictureBoxSizeMode.StretchImage;
            appender.picture.Image = ImageResources.GetBitmap38();
            appender.picture.BorderStyle = BorderStyle.FixedSingle;
            appender.picture.MouseDown += new MouseEventHandler(this.Page_MouseDown);
            appender.picture.MouseClick += new MouseEventHandler(this.Page_MouseClick);
            if (pageUrl != string.Empty)
            {
                appender.picture.Image = HttpFetcher.DownloadImage(pageUrl, SiteSettings.Proxy, this.source.BaseUrl);
            }
            appender.picture.Width = (int) (appender.picture.Image.Width * this.zoom);
            appender.picture.Height = (int) (appender.picture.Image.Height * this.zoom);
            this.BeginInvoke(new MethodInvoker(appender.Append));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Re-applies the current zoom so centring, page stacking and both scroll ranges follow the new
    /// panel size.
    /// </summary>
    private void FrmReadOnline_Resize(object sender, EventArgs e)
    {
        this.ApplyZoom(this.zoom);
    }

    /// <summary>
    /// Centres horizontally in pnlMain, clamped at 0, when the primary screen is wider than the
    /// picture; otherwise aligns it left. A 1200 px panel and an 800 px picture give Left 200; a
    /// 1400 px picture gives −100, clamped to 0.
    /// </summary>
    private void CenterPicture(PictureBox picture)
    {
        if (Screen.PrimaryScreen.Bounds.Width > picture.Width)
        {
            picture.Left = (this.pnlMain.Width - picture.Width) / 2;
            if (picture.Left < 0)
            {
                picture.Left = 0;
            }
        }
        else
        {
            picture.Left = 0;
        }
    }

    /// <summary>
    /// Moves focus to vScrollBar, whose GotFocus hook passes it on to the form.
    /// </summary>
    private void FocusVerticalScrollBar(object sender, EventArgs e)
    {
        this.vScrollBar.Focus();
    }

    /// <summary>
    /// When SiteSettings.IsDontAskOnReaderClose is false the user must confirm. A refusal cancels the close; a yes
    /// passes the dialog's DontAskAgain to SiteSettings.SetIsDontAskOnReaderClose before the workers are stopped. Otherwise
    /// the workers are stopped without asking.
    /// </summary>
    private void FrmReadOnline_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (!SiteSettings.IsDontAskOnReaderClose)
        {
            ConfirmDialog confirm = new ConfirmDialog("Are you sure you want to exit?");
            if (confirm.ShowDialog(this) == DialogResult.Yes)
            {
                SiteSettings.SetIsDontAskOnReaderClose(confirm.DontAskAgain, true);
                this.StopThreads();
            }
            else
            {
                e.Cancel = true;
            }
        }
        else
        {
            this.StopThreads();
        }
    }

    /// <summary>
    /// Aborts the loader and every prefetch thread, each in its own try, so one failure, such as a
    /// null loadThread, does not stop the rest.
    /// </summary>
    private void StopThreads()
    {
        try
        {
            this.loadThread.Abort();
        }
        catch
        {
        }
        try
        {
            foreach (Thread thread in this.prefetchThreads)
            {
                try
                {
                    thread.Abort();
                }
                catch
                {
                }
            }
        }
        catch
        {
        }
    }

    private void btnZoomIn_Click(object sender, EventArgs e)
    {
        this.ChangeZoom(10.0);
    }

    private void btnZoomOut_Click(object sender, EventArgs e)
    {
        this.ChangeZoom(-10.0);
    }

    /// <summary>
    /// Adds the step to the percent read from txtZoom and replays an Enter key on txtZoom, so the
    /// same validation applies. Zoom-out happens only above 15: 20 becomes 10, 16 becomes 6, and 15
    /// stays 15. Zoom-in has no upper check.
    /// </summary>
    private void ChangeZoom(double step)
    {
        double percent = NumberParser.ParseDouble(this.txtZoom.Text, 0.0);
        if ((step > 0.0) || ((percent > 15.0) && (step < 0.0)))
        {
            percent += step;
            this.txtZoom.Text = percent.ToString();
            this.txtZoom_KeyDown(null, new KeyEventArgs(Keys.Return));
        }
    }

    /// <summary>
    /// Selects the whole value so typing replaces it.
    /// </summary>
    private void txtZoom_Click(object sender, EventArgs e)
    {
        this.txtZoom.Focus();
        this.txtZoom.SelectAll();
    }

    /// <summary>
    /// Values below 1 are rejected with a message and leave zoom unchanged; 150 becomes factor 1.5.
    /// Focus then returns to the form through the vertical bar.
    /// </summary>
    private void txtZoom_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            double percent = NumberParser.ParseDouble(this.txtZoom.Text, 0.0);
            if (percent < 1.0)
            {
                MessageBox.Show("Invalid zoom percent!");
            }
            else
            {
                this.zoom = percent / 100.0;
                this.ApplyZoom(this.zoom);
            }
            this.vScrollBar.Focus();
        }
    }

    /// <summary>
    /// Rescales every page to image size × factor and rebuilds the layout so the current page keeps
    /// its Top. At factor 1.0 pages draw at natural size; any other factor uses Zoom mode. Needs at
    /// least one page and a current page of 1 or more, since pages[CurrentPage() − 1] is read first.
    /// </summary>
    private void ApplyZoom(double factor)
    {
        if (this.pages.Count != 0)
        {
            lock (this.pnlMain)
            {
                int count = this.pages.Count;
                int offset = 0;
                int oldHeight = 0;
                int newHeight = 0;
                bool shrunk = false;
                switch (this.viewMode)
                {
                    case ViewMode.AllPages:
                    {
                        // offset sums the height change of the pages above the current one, which
                        // is how far Value must move to keep the current page in view. Two 1000 px
                        // pages above it scaled to 1200 give offset 400.
                        int top = this.pages[this.CurrentPage() - 1].Top;
                        oldHeight = this.pages[this.CurrentPage() - 1].Height;
                        for (int i = 0; i < count; i++)
                        {
                            PictureBox picture = this.pages[i];
                            oldHeight = picture.Height;
                            if (factor == 1.0)
                            {
                                picture.SizeMode = PictureBoxSizeMode.Normal;
                            }
                            else
                            {
                                picture.SizeMode = PictureBoxSizeMode.Zoom;
                            }
                            int width = (int) (picture.Image.Width * factor);
                            int height = (int) (picture.Image.Height * factor);
                            picture.Width = width;
                            picture.Height = height;
                            newHeight = picture.Height;
                            this.CenterPicture(picture);
                            // shrunk is set when any page did not grow, an unchanged height
                            // included.
                            if (newHeight > oldHeight)
                            {
                                if (i < (this.CurrentPage() - 1))
                                {
                                    offset += newHeight - oldHeight;
                                }
                            }
                            else
                            {
                                shrunk = true;
                                if (i < (this.CurrentPage() - 1))
                                {
                                    offset += newHeight - oldHeight;
                                }
                            }
                        }
                        // overflow is how far UpdateVerticalScrollBar had to pull Value back into
                        // the new range.
                        int overflow = this.UpdateVerticalScrollBar();
                        bool adjustScroll = true;
                        this.pages[this.CurrentPage() - 1].Top = top;
                        // When the current page is the last one and the range shrank past it, the
                        // page is pushed down so its bottom sits 10 px above the panel bottom.
                        // While the loading picture shows, the page also clears that picture and
                        // its gap, and Value is left as clamped.
                        if ((((this.CurrentPage() - 1) == this.lastVisibleIndex) && (overflow > 0)) && ((this.CurrentPage() == this.TotalPages()) && ((this.pages[this.CurrentPage() - 1].Top + this.pages[this.CurrentPage() - 1].Height) < this.pnlMain.Height)))
                        {
                            this.pages[this.CurrentPage() - 1].Top += (this.pnlMain.Height - (this.pages[this.CurrentPage() - 1].Top + this.pages[this.CurrentPage() - 1].Height)) - 10;
                            if (this.picLoading.Visible)
                            {
                                this.pages[this.CurrentPage() - 1].Top -= this.picLoading.Height + 10;
                            }
                            adjustScroll = false;
                        }
                        // Restacks the other pages from the current page with the fixed 10 px gap,
                        // first upward and then downward.
                        for (int j = this.CurrentPage() - 2; j >= 0; j--)
                        {
                            this.pages[j].Top = (this.pages[j + 1].Top - this.pages[j].Height) - 10;
                        }
                        for (int k = this.CurrentPage(); k < this.TotalPages(); k++)
                        {
                            this.pages[k].Top = (this.pages[k - 1].Top + this.pages[k - 1].Height) + 10;
                        }
                        if (adjustScroll)
                        {
                            // Value 2020 with offset 400 and overflow 0 gives 2420, capped at
                            // Maximum − LargeChange, the largest value this bar uses.
                            int newValue = (this.vScrollBar.Value + offset) + overflow;
                            if (newValue > (this.vScrollBar.Maximum - this.vScrollBar.LargeChange))
                            {
                                this.vScrollBar.Value = this.vScrollBar.Maximum - this.vScrollBar.LargeChange;
                            }
                            else
                            {
                                this.vScrollBar.Value = newValue;
                            }
                        }
                        // Once every expected page is in and some page shrank, this finds where
                        // the last page's bottom would sit with the bar at its end. (Maximum −
                        // LargeChange − Value) is the remaining scroll distance. A gap of more
                        // than 10 px below that point advances Value so only 10 px remain.
                        if (((this.TotalPages() == this.expectedPages) && shrunk) && ((this.pnlMain.Height - ((this.pages[this.TotalPages() - 1].Top - ((this.vScrollBar.Maximum - this.vScrollBar.LargeChange) - this.vScrollBar.Value)) + this.pages[this.TotalPages() - 1].Height)) > 10))
                        {
                            this.vScrollBar.Value += (this.pnlMain.Height - ((this.pages[this.TotalPages() - 1].Top - ((this.vScrollBar.Maximum - this.vScrollBar.LargeChange) - this.vScrollBar.Value)) + this.pages[this.TotalPages() - 1].Height)) - 10;
                        }
                        // Keeps the loading picture 10 px under the last page.
                        if (this.picLoading.Visible)
                        {
                            this.picLoading.Top = (this.pages[this.TotalPages() - 1].Top + this.pages[this.TotalPages() - 1].Height) + 10;
                        }
                        break;
                    }
                    case ViewMode.OnePage:
                    {
                        // Only the current page is in the panel; the others are resized too, so
                        // they are ready when shown. overflow moves the page down by as much as
                        // Value was pulled back. A page whose bottom ends more than 10 px above
                        // the panel bottom returns to the top with Value 0.
                        int top = this.pages[this.CurrentPage() - 1].Top;
                        for (int m = 0; m < count; m++)
                        {
                            PictureBox picture = this.pages[m];
                            if (factor == 1.0)
                            {
                                picture.SizeMode = PictureBoxSizeMode.Normal;
                            }
                            else
                            {
                                picture.SizeMode = PictureBoxSizeMode.Zoom;
                            }
                            int width = (int) (picture.Image.Width * factor);
                            int height = (int) (picture.Image.Height * factor);
                            picture.Width = width;
                            picture.Height = height;
                        }
                        this.pages[this.CurrentPage() - 1].Top = top;
                        int overflow = this.UpdateVerticalScrollBar();
                        if (overflow > 0)
                        {
                            this.pages[this.CurrentPage() - 1].Top += overflow;
                        }
                        if ((this.pages[this.CurrentPage() - 1].Height + this.pages[this.CurrentPage() - 1].Top) < (this.pnlMain.Height - 10))
                        {
                            this.pages[this.CurrentPage() - 1].Top = 0;
                            this.vScrollBar.Value = 0;
                        }
                        this.CenterPicture(this.pages[this.CurrentPage() - 1]);
                        break;
                    }
                }
                // Runs for both modes inside the lock, so the horizontal range follows the new
                // widths.
                this.UpdateHorizontalScrollBar();
            }
        }
    }

    /// <summary>
    /// Walks pnlMain.Controls from index 1, skipping index 0 where picLoading is placed. Returns
    /// the first box whose bottom lies below the panel's top edge (−Top &lt; Height), or null when
    /// none does.
    /// </summary>
    private PictureBox GetFirstVisiblePicture()
    {
        lock (this.pnlMain)
        {
            int count = this.pnlMain.Controls.Count;
            if (count > 1)
            {
                for (int i = 1; i < count; i++)
                {
                    if (-this.pnlMain.Controls[i].Top < this.pnlMain.Controls[i].Height)
                    {
                        return (this.pnlMain.Controls[i] as PictureBox);
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Arrow and page keys are taken here, ahead of the focused control, and reported as handled.
    /// Up and Down move by SmallChange, which UpdateVerticalScrollBar sets to 120 when pages
    /// overflow, so PageDown moves 600. Left and Right use LargeChange and act only while the
    /// horizontal bar is shown; other keys go to the base handler.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.Up)
        {
            this.vScrollBar_Scroll(null, new ScrollEventArgs(ScrollEventType.EndScroll, this.vScrollBar.Value, this.vScrollBar.Value - this.vScrollBar.SmallChange));
        }
        else if (keyData == Keys.Down)
        {
            this.vScrollBar_Scroll(null, new ScrollEventArgs(ScrollEventType.EndScroll, this.vScrollBar.Value, this.vScrollBar.Value + this.vScrollBar.SmallChange));
        }
        else if (keyData == Keys.PageUp)
        {
            this.vScrollBar_Scroll(null, new ScrollEventArgs(ScrollEventType.EndScroll, this.vScrollBar.Value, this.vScrollBar.Value - (5 * this.vScrollBar.SmallChange)));
        }
        else if (keyData == Keys.PageDown)
        {
            this.vScrollBar_Scroll(null, new ScrollEventArgs(ScrollEventType.EndScroll, this.vScrollBar.Value, this.vScrollBar.Value + (5 * this.vScrollBar.SmallChange)));
        }
        else if ((keyData == Keys.Left) && this.hScrollBar.Visible)
        {
            this.hScrollBar_Scroll(null, new ScrollEventArgs(ScrollEventType.EndScroll, this.hScrollBar.Value, this.hScrollBar.Value - this.hScrollBar.LargeChange));
        }
        else
        {
            if ((keyData != Keys.Right) || !this.hScrollBar.Visible)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            this.hScrollBar_Scroll(null, new ScrollEventArgs(ScrollEventType.EndScroll, this.hScrollBar.Value, this.hScrollBar.Value + this.hScrollBar.LargeChange));
        }
        return true;
    }

    /// <summary>
    /// Ctrl combinations are tested first, so Ctrl+N changes chapter while a bare N turns the page.
    /// Key codes are matched by their enum names, Oemplus and OemMinus being the main-keyboard plus
    /// and minus keys. N, Space and P are compared as whole KeyData, so Shift+N matches nothing.
    /// </summary>
    private void FrmReadOnline_KeyDown(object sender, KeyEventArgs e)
    {
        if ((e.Control && (e.KeyCode.ToString() == "Oemplus")))
        {
            this.btnZoomIn.PerformClick();
        }
        else if ((e.Control && (e.KeyCode.ToString() == "OemMinus")))
        {
            this.btnZoomOut.PerformClick();
        }
        else if ((e.Control && (e.KeyCode.ToString() == "N")))
        {
            this.btnNextChapter.PerformClick();
        }
        else if ((e.Control && (e.KeyCode.ToString() == "P")))
        {
            this.btnPreviousChapter.PerformClick();
        }
        else if ((e.KeyData == Keys.N) || (e.KeyData == Keys.Space))
        {
            this.btnNextPage.PerformClick();
        }
        else if (e.KeyData == Keys.P)
        {
            this.btnPrevPage.PerformClick();
        }
    }

    /// <summary>
    /// Scrolls by moving page boxes rather than a viewport. Keyboard, wheel and drag all build an
    /// EndScroll event and call this with a null sender. In all-pages mode the first window page
    /// moves by the delta, and the window slides when that page leaves the panel. The neighbours
    /// are then restacked from the last page moved. Any exception inside is caught and discarded.
    /// </summary>
    private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
        try
        {
            if (this.pages.Count != 0)
            {
                if ((e.Type == ScrollEventType.EndScroll) && (this.viewMode == ViewMode.AllPages))
                {
                    // Page number from the window, using positions before the move. First index 3
                    // with height 1200 and Top −500 has less than half hidden, giving page 4; Top
                    // −700 gives page 5.
                    if (-this.pages[this.firstVisibleIndex].Top < (this.pages[this.firstVisibleIndex].Height / 2))
                    {
                        this.CurrentPage(this.firstVisibleIndex + 1);
                    }
                    else
                    {
                        this.CurrentPage(this.firstVisibleIndex + 2);
                    }
                }
                // The requested value is clamped to 0 … Maximum − LargeChange before the delta is
                // taken, so the pages move only as far as the bar does.
                if (e.NewValue != e.OldValue)
                {
                    if (e.NewValue > (this.vScrollBar.Maximum - this.vScrollBar.LargeChange))
                    {
                        e.NewValue = this.vScrollBar.Maximum - this.vScrollBar.LargeChange;
                    }
                    if (e.NewValue < 0)
                    {
                        e.NewValue = 0;
                    }
                    this.vScrollBar.Value = e.NewValue;
                    switch (this.viewMode)
                    {
                        case ViewMode.AllPages:
                        {
                            Control control = null;
                            int index = 0;
                            // Second page-number update: page 1 while the first page is less than
                            // half hidden, or lastVisibleIndex + 1 once the next page's Top is
                            // above half its height.
                            if ((this.firstVisibleIndex == 0) && (-this.pages[this.firstVisibleIndex].Top < (this.pages[this.firstVisibleIndex].Height / 2)))
                            {
                                this.CurrentPage(this.firstVisibleIndex + 1);
                            }
                            else if (((this.firstVisibleIndex + 1) < this.pages.Count) && (this.pages[this.firstVisibleIndex + 1].Top < (this.pages[this.firstVisibleIndex + 1].Height / 2)))
                            {
                                this.CurrentPage(this.lastVisibleIndex + 1);
                            }
                            // Scrolling down: the first window page moves up by the delta. If it
                            // is then fully above the panel, the window advances and the same
                            // delta goes to the next page, which had not moved yet. Trace: A at
                            // −100 (height 1000) and B at 910 with delta 1000. A goes to −1100 and
                            // the window advances; B goes to −90 and ends the loop. A is then
                            // restacked to −90 − 1000 − 10 = −1100.
                            if (e.NewValue > e.OldValue)
                            {
                                bool advanced = false;
                                do
                                {
                                    control = this.pages[this.firstVisibleIndex];
                                    index = this.firstVisibleIndex;
                                    control.Top -= e.NewValue - e.OldValue;
                                    if ((control.Top + control.Height) >= 0)
                                    {
                                        break;
                                    }
                                    if (this.lastVisibleIndex < (this.pages.Count - 1))
                                    {
                                        this.lastVisibleIndex++;
                                        this.firstVisibleIndex++;
                                        advanced = true;
                                    }
                                }
                                while (this.lastVisibleIndex < (this.pages.Count - 1));
                                if (advanced)
                                {
                                    this.CenterPicture(this.pages[this.lastVisibleIndex]);
                                    this.UpdateHorizontalScrollBar();
                                }
                                // Restacking from the anchor stops at the first page beyond 10000
                                // px, so one scroll repositions only the pages within that
                                // distance.
                                for (int j = index + 1; j < this.pages.Count; j++)
                                {
                                    control = this.pages[j];
                                    control.Top = (this.pages[j - 1].Top + this.pages[j - 1].Height) + 10;
                                    if (control.Top > 0x2710)
                                    {
                                        break;
                                    }
                                }
                                for (int k = index - 1; k >= 0; k--)
                                {
                                    control = this.pages[k];
                                    control.Top = (this.pages[k + 1].Top - control.Height) - 10;
                                    if (control.Top < -10000)
                                    {
                                        break;
                                    }
                                }
                                this.picLoading.Top = (this.pages[this.TotalPages() - 1].Top + this.pages[this.TotalPages() - 1].Height) + 10;
                            }
                            else if (e.NewValue < e.OldValue)
                            {
                                bool movedBack = false;
                                do
                                {
                                    control = this.pages[this.lastVisibleIndex];
                                    index = this.lastVisibleIndex;
                                    control.Top += e.OldValue - e.NewValue;
                                    if (control.Top <= this.pnlMain.Height)
                                    {
                                        break;
                                    }
                                    if (this.firstVisibleIndex > 0)
                                    {
                                        this.lastVisibleIndex--;
                                        this.firstVisibleIndex--;
                                        movedBack = true;
                                    }
                                }
                                while (this.firstVisibleIndex > 0);
                                if (movedBack)
                                {
                                    this.CenterPicture(this.pages[this.firstVisibleIndex]);
                                    this.UpdateHorizontalScrollBar();
                                }
                                for (int m = index - 1; m >= 0; m--)
                                {
                                    control = this.pages[m];
                                    control.Top = (this.pages[m + 1].Top - control.Height) - 10;
                                    if (control.Top < -10000)
                                    {
                                        break;
                                    }
                                }
                                for (int n = index + 1; n < this.pages.Count; n++)
                                {
                                    control = this.pages[n];
                                    control.Top = (this.pages[n - 1].Top + this.pages[n - 1].Height) + 10;
                                    if (control.Top > 0x2710)
                                    {
                                        break;
                                    }
                                }
                                this.picLoading.Top = (this.pages[this.TotalPages() - 1].Top + this.pages[this.TotalPages() - 1].Height) + 10;
                            }
                            break;
                        }
                        // One-page mode moves only the displayed page.
                        case ViewMode.OnePage:
                        {
                            PictureBox box = this.pages[this.CurrentPage() - 1];
                            box.Top -= e.NewValue - e.OldValue;
                            break;
                        }
                    }
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Clamps like the vertical handler, then shifts boxes left by the delta: in all-pages mode
    /// only pages wider than the panel, in one-page mode every control in the panel.
    /// </summary>
    private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
        if (e.NewValue != e.OldValue)
        {
            if (e.NewValue > (this.hScrollBar.Maximum - this.hScrollBar.LargeChange))
            {
                e.NewValue = this.hScrollBar.Maximum - this.hScrollBar.LargeChange;
            }
            if (e.NewValue < 0)
            {
                e.NewValue = 0;
            }
            this.hScrollBar.Value = e.NewValue;
            switch (this.viewMode)
            {
                case ViewMode.AllPages:
                    foreach (PictureBox box1 in this.pages)
                    {
                        if (box1.Width > this.pnlMain.Width)
                        {
                            box1.Left -= e.NewValue - e.OldValue;
                        }
                    }
                    break;

                case ViewMode.OnePage:
                    foreach (PictureBox box2 in this.pnlMain.Controls)
                    {
                        box2.Left -= e.NewValue - e.OldValue;
                    }
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the range so that the largest reachable value, Maximum − LargeChange, is the content
    /// height beyond the panel plus 10. All pages: total is every page height plus 10 px per gap,
    /// plus the loading picture and its gap while shown. Total 5000 in a 900 px panel gives step
    /// 300, Maximum 4410 and LargeChange 300, so Value runs 0 to 4110. Content that fits leaves
    /// only 0. Returns how far a too-large Value was pulled back, else 0.
    /// </summary>
    private int UpdateVerticalScrollBar()
    {
        int total;
        int step = this.pnlMain.Height / 3;
        switch (this.viewMode)
        {
            case ViewMode.AllPages:
            {
                total = 10 * (this.pages.Count - 1);
                if (this.picLoading.Visible)
                {
                    total += 10 + this.picLoading.Height;
                }
                for (int i = 0; i < this.pages.Count; i++)
                {
                    total += this.pages[i].Height;
                }
                if ((total - this.pnlMain.Height) > 0)
                {
                    this.vScrollBar.Maximum = ((total - this.pnlMain.Height) + 10) + step;
                    this.vScrollBar.LargeChange = step;
                    this.vScrollBar.SmallChange = 120;
                }
                else
                {
                    this.vScrollBar.Maximum = this.vScrollBar.Height;
                    this.vScrollBar.LargeChange = this.vScrollBar.Height;
                    this.vScrollBar.SmallChange = this.vScrollBar.Height;
                }
                if (this.vScrollBar.Value > (this.vScrollBar.Maximum - this.vScrollBar.LargeChange))
                {
                    int oldValue = this.vScrollBar.Value;
                    this.vScrollBar.Value = this.vScrollBar.Maximum - this.vScrollBar.LargeChange;
                    return (oldValue - this.vScrollBar.Value);
                }
                break;
            }
            // One-page mode measures only the current page and never lets the clamped value drop
            // below 0.
            case ViewMode.OnePage:
            {
                total = this.pages[this.CurrentPage() - 1].Height;
                if ((total - this.pnlMain.Height) > 0)
                {
                    this.vScrollBar.Maximum = ((total - this.pnlMain.Height) + 10) + step;
                    this.vScrollBar.LargeChange = step;
                    this.vScrollBar.SmallChange = 120;
                }
                else
                {
                    this.vScrollBar.Maximum = this.vScrollBar.Height;
                    this.vScrollBar.LargeChange = this.vScrollBar.Height;
                    this.vScrollBar.SmallChange = this.vScrollBar.Height;
                }
                if (this.vScrollBar.Value > (this.vScrollBar.Maximum - this.vScrollBar.LargeChange))
                {
                    int oldValue = this.vScrollBar.Value;
                    int maxValue = this.vScrollBar.Maximum - this.vScrollBar.LargeChange;
                    maxValue = (maxValue > 0) ? maxValue : 0;
                    this.vScrollBar.Value = maxValue;
                    return (oldValue - this.vScrollBar.Value);
                }
                break;
            }
        }
        return 0;
    }

    /// <summary>
    /// Scales the range so the reachable value equals the overflow width plus 25 px. A 1500 px page
    /// in a 1200 px panel gives Maximum 1300 and LargeChange 975, so Value runs 0 to 325 and a wide
    /// page's Left is −Value. Because LargeChange is that large, one Left or Right key press
    /// reaches an end.
    /// </summary>
    private void UpdateHorizontalScrollBar()
    {
        int maxWidth = 0;
        if (this.pnlMain.Controls.Count > 0)
        {
            switch (this.viewMode)
            {
                case ViewMode.AllPages:
                {
                    // All-pages mode measures only the two-page window; when it fits, the bar is
                    // hidden and those pages are recentred.
                    maxWidth = this.pages[this.firstVisibleIndex].Width;
                    for (int i = this.firstVisibleIndex + 1; i <= this.lastVisibleIndex; i++)
                    {
                        if (this.pages[i].Width > maxWidth)
                        {
                            maxWidth = this.pages[i].Width;
                        }
                    }
                    if (maxWidth > this.pnlMain.Width)
                    {
                        this.hScrollBar.Maximum = ((maxWidth - this.pnlMain.Width) + 25) * 4;
                        this.hScrollBar.LargeChange = ((maxWidth - this.pnlMain.Width) + 25) * 3;
                        this.hScrollBar.SmallChange = ((maxWidth - this.pnlMain.Width) + 25) * 3;
                        // A newly shown bar starts at 0; one already shown is clamped into the new
                        // range.
                        if (!this.hScrollBar.Visible)
                        {
                            this.hScrollBar.Visible = true;
                            this.hScrollBar.Value = 0;
                        }
                        else if (((this.hScrollBar.Maximum - this.hScrollBar.LargeChange) < this.hScrollBar.Value) && ((this.hScrollBar.Maximum - this.hScrollBar.LargeChange) > 0))
                        {
                            this.hScrollBar.Value = this.hScrollBar.Maximum - this.hScrollBar.LargeChange;
                        }
                        for (int j = this.firstVisibleIndex; j <= this.lastVisibleIndex; j++)
                        {
                            if (this.pages[j].Width > this.pnlMain.Width)
                            {
                                this.pages[j].Left = -this.hScrollBar.Value;
                            }
                        }
                    }
                    else
                    {
                        this.hScrollBar.Visible = false;
                        this.hScrollBar.Value = 0;
                        for (int k = this.firstVisibleIndex; k <= this.lastVisibleIndex; k++)
                        {
                            this.CenterPicture(this.pages[k]);
                        }
                    }
                    break;
                }
                case ViewMode.OnePage:
                {
                    // One-page mode measures Controls[0], the single box shown; a box that is too
                    // wide is reset to the left edge with the bar at 0.
                    maxWidth = this.pnlMain.Controls[0].Width;
                    for (int k = 0; k < this.pnlMain.Controls.Count; k++)
                    {
                        if (this.pnlMain.Controls[k].Width > this.pnlMain.Width)
                        {
                            this.pnlMain.Controls[k].Left = 0;
                            this.hScrollBar.Value = 0;
                        }
                    }
                    if (maxWidth > this.pnlMain.Width)
                    {
                        this.hScrollBar.Visible = true;
                        this.hScrollBar.Maximum = ((maxWidth - this.pnlMain.Width) + 25) * 4;
                        this.hScrollBar.LargeChange = ((maxWidth - this.pnlMain.Width) + 25) * 3;
                        this.hScrollBar.SmallChange = ((maxWidth - this.pnlMain.Width) + 25) * 3;
                        if (((this.hScrollBar.Maximum - this.hScrollBar.LargeChange) < this.hScrollBar.Value) && ((this.hScrollBar.Maximum - this.hScrollBar.LargeChange) > 0))
                        {
                            this.hScrollBar.Value = this.hScrollBar.Maximum - this.hScrollBar.LargeChange;
                        }
                    }
                    else
                    {
                        this.hScrollBar.Visible = false;
                        this.hScrollBar.Value = 0;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Focus never stays on the horizontal bar; it goes back to the form.
    /// </summary>
    private void hScrollBar_GotFocus(object sender, EventArgs e)
    {
        this.Focus();
        this.Select();
    }

    /// <summary>
    /// Hands focus to the form, which is why every vScrollBar.Focus() in this class takes focus off
    /// the toolbar text and combo boxes.
    /// </summary>
    private void vScrollBar_GotFocus(object sender, EventArgs e)
    {
        this.Focus();
        this.Select();
    }

    /// <summary>
    /// Clamps the request to 1 here and to totalPages in CurrentPage(int), then lays the pages out so the
    /// chosen page sits at the top, or as near it as the end of the scroll range allows. offset is
    /// the scroll value for that: the heights above it plus 10 px per gap, so page 3 after pages of
    /// 1000 and 1100 gives 2120.
    /// </summary>
    private void GoToPage(int page)
    {
        if (this.pages.Count != 0)
        {
            if (page < 1)
            {
                page = 1;
            }
            this.CurrentPage(page);
            switch (this.viewMode)
            {
                case ViewMode.AllPages:
                {
                    int offset = 10 * (this.CurrentPage() - 1);
                    for (int i = 0; i < (this.CurrentPage() - 1); i++)
                    {
                        offset += this.pages[i].Height;
                    }
                    // The last page may not reach the top before the range ends. If offset exceeds
                    // the reachable end, Maximum − LargeChange but not below 0, it goes to
                    // offset − end, its position with the bar at the end, and the window becomes
                    // the last two pages.
                    int end = Math.Max(0, this.vScrollBar.Maximum - this.vScrollBar.LargeChange);
                    if ((this.CurrentPage() == this.pages.Count) && (this.CurrentPage() > 1))
                    {
                        if (offset > end)
                        {
                            this.pages[this.CurrentPage() - 1].Top = offset - end;
                        }
                        else
                        {
                            this.pages[this.CurrentPage() - 1].Top = 0;
                        }
                        for (int i = this.CurrentPage() - 2; i >= 0; i--)
                        {
                            Control control = this.pages[i];
                            control.Top = (this.pages[i + 1].Top - control.Height) - 10;
                        }
                        this.firstVisibleIndex = this.CurrentPage() - 2;
                        this.lastVisibleIndex = this.CurrentPage() - 1;
                    }
                    else
                    {
                        // Otherwise the chosen page goes to Top 0, or as far below it as the end
                        // of the range leaves it, the pages below are stacked from it, and the
                        // window becomes that page and the next one. With a single page the
                        // window is left as it was.
                        int laidOut = 0;
                        for (int i = this.CurrentPage() - 1; i < this.pages.Count; i++)
                        {
                            if (i == (this.CurrentPage() - 1))
                            {
                                this.pages[i].Top = Math.Max(0, offset - end);
                            }
                            else
                            {
                                Control control = this.pages[i - 1];
                                this.pages[i].Top = (control.Top + control.Height) + 10;
                            }
                            laidOut++;
                            if (laidOut == 2)
                            {
                                this.firstVisibleIndex = this.CurrentPage() - 1;
                                this.lastVisibleIndex = i;
                            }
                        }
                        for (int i = this.CurrentPage() - 2; i >= 0; i--)
                        {
                            Control control = this.pages[i];
                            control.Top = (this.pages[i + 1].Top - control.Height) - 10;
                        }
                    }
                    // Value becomes offset, or the end of the range when offset is past it.
                    this.vScrollBar.Value = (offset > end) ? end : offset;
                    if (this.picLoading.Visible)
                    {
                        this.picLoading.Top = (this.pages[this.TotalPages() - 1].Top + this.pages[this.TotalPages() - 1].Height) + 10;
                    }
                    this.UpdateHorizontalScrollBar();
                    break;
                }
                // One-page mode puts only the chosen page in the panel, at the top, and recomputes
                // both bars for it.
                case ViewMode.OnePage:
                {
                    this.pnlMain.Controls.Clear();
                    this.pages[this.CurrentPage() - 1].Top = 0;
                    this.CenterPicture(this.pages[this.CurrentPage() - 1]);
                    this.pnlMain.Controls.Add(this.pages[this.CurrentPage() - 1]);
                    this.UpdateHorizontalScrollBar();
                    this.UpdateVerticalScrollBar();
                    this.vScrollBar.Value = 0;
                    break;
                }
            }
            this.vScrollBar.Focus();
        }
    }

    private void txtCurrentPage_Click(object sender, EventArgs e)
    {
        this.txtCurrentPage.SelectAll();
    }

    /// <summary>
    /// Out-of-range numbers are clamped rather than rejected: 99 in a 20-page chapter goes to page
    /// 20. Only text int.Parse cannot read, or another exception from GoToPage, shows the message
    /// and restores the current number.
    /// </summary>
    private void txtCurrentPage_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Return)
        {
            try
            {
                this.CurrentPage(int.Parse(this.txtCurrentPage.Text.Trim()));
                this.GoToPage(this.CurrentPage());
                return;
            }
            catch
            {
                MessageBox.Show(string.Format("There is no page numbered '{0}' in this chapter", this.txtCurrentPage.Text));
                this.txtCurrentPage.Text = this.CurrentPage().ToString();
            }
        }
    }

    private void btnPrevPage_Click(object sender, EventArgs e)
    {
        // GoToPage clamps, so on page 1 this stays on page 1.
        this.GoToPage(this.CurrentPage() - 1);
    }

    private void btnNextPage_Click(object sender, EventArgs e)
    {
        // On the last page this stays there, since CurrentPage(int) caps at totalPages.
        this.GoToPage(this.CurrentPage() + 1);
    }

    /// <summary>
    /// Capturing the mouse keeps move and up events coming to the panel while dragging outside it.
    /// </summary>
    private void pnlMain_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            this.isDragging = true;
            this.pnlMain.Capture = true;
            this.dragPoint = ((Panel) sender).PointToScreen(e.Location);
            this.pnlMain.Cursor = this.grabCursor;
        }
    }

    /// <summary>
    /// A drag moves three scroll units per pixel in the opposite direction, so dragging up 10 px
    /// scrolls down 30. dragPoint is advanced after each step, making each delta incremental.
    /// </summary>
    private void pnlMain_MouseMove(object sender, MouseEventArgs e)
    {
        if (((e.Button == MouseButtons.Left) && this.isDragging) && (this.dragPoint != e.Location))
        {
            Point point = ((Panel) sender).PointToScreen(e.Location);
            int deltaX = -(point.X - this.dragPoint.X) * 3;
            int deltaY = -(point.Y - this.dragPoint.Y) * 3;
            this.vScrollBar_Scroll(null, new ScrollEventArgs(ScrollEventType.EndScroll, this.vScrollBar.Value, this.vScrollBar.Value + deltaY));
            if (this.hScrollBar.Visible)
            {
                this.hScrollBar_Scroll(null, new ScrollEventArgs(ScrollEventType.EndScroll, this.hScrollBar.Value, this.hScrollBar.Value + deltaX));
            }
            this.dragPoint = ((Panel) sender).PointToScreen(e.Location);
        }
    }

    /// <summary>
    /// Ends the drag and restores the open-hand cursor.
    /// </summary>
    private void pnlMain_MouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            this.isDragging = false;
            this.pnlMain.Capture = false;
            this.pnlMain.Cursor = this.handCursor;
        }
    }

    /// <summary>
    /// A drag begun on a page captures pnlMain, so the panel's move and up handlers continue it;
    /// the start point is in screen coordinates like theirs.
    /// </summary>
    private void Page_MouseDown(object sender, MouseEventArgs e)
    {
        this.vScrollBar.Focus();
        if (e.Button == MouseButtons.Left)
        {
            this.isDragging = true;
            this.pnlMain.Capture = true;
            this.dragPoint = ((PictureBox) sender).PointToScreen(e.Location);
            this.pnlMain.Cursor = this.grabCursor;
        }
    }

    /// <summary>
    /// Right-click on a page advances one page, as right-click on the empty panel does.
    /// </summary>
    private void Page_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            this.GoToPage(this.CurrentPage() + 1);
        }
    }

    /// <summary>
    /// The combo index is cast straight to ViewMode, so item order must match the enum: index 0 for
    /// all pages, 1 for one page.
    /// </summary>
    private void cbbViewState_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.cbbViewState.SelectedIndex != ((int) this.viewMode))
        {
            this.viewMode = (ViewMode) this.cbbViewState.SelectedIndex;
            this.ChangeViewMode(this.viewMode, this.CurrentPage());
        }
        this.vScrollBar.Focus();
    }

    /// <summary>
    /// Rebuilds pnlMain for the mode, then lets GoToPage position everything for the current page.
    /// All-pages mode adds picLoading first, keeping it at Controls index 0, then every page,
    /// centred when narrower than the primary screen. One-page mode adds picLoading only while no
    /// page exists; GoToPage supplies the page itself.
    /// </summary>
    private void ChangeViewMode(ViewMode mode, int page)
    {
        this.pnlMain.Controls.Clear();
        this.CurrentPage(page);
        switch (mode)
        {
            case ViewMode.AllPages:
            {
                this.UpdateVerticalScrollBar();
                this.vScrollBar.Value = 0;
                if (this.picLoading.Visible)
                {
                    this.pnlMain.Controls.Add(this.picLoading);
                }
                for (int i = 0; i < this.pages.Count; i++)
                {
                    if (Screen.PrimaryScreen.Bounds.Width > this.pages[i].Width)
                    {
                        this.pages[i].Left = (this.pnlMain.Width - this.pages[i].Width) / 2;
                        if (this.pages[i].Left < 0)
                        {
                            this.pages[i].Left = 0;
                        }
                    }
                }
                for (int i = 0; i < this.pages.Count; i++)
                {
                    this.pnlMain.Controls.Add(this.pages[i]);
                }
                this.GoToPage(this.CurrentPage());
                break;
            }
            case ViewMode.OnePage:
                if (this.picLoading.Visible && (this.pages.Count == 0))
                {
                    this.pnlMain.Controls.Add(this.picLoading);
                }
                this.GoToPage(this.CurrentPage());
                break;
        }
        this.vScrollBar.Focus();
    }

    /// <summary>
    /// Any click moves focus off the toolbar; right-click also advances one page.
    /// </summary>
    private void pnlMain_MouseClick(object sender, MouseEventArgs e)
    {
        this.vScrollBar.Focus();
        if (e.Button == MouseButtons.Right)
        {
            this.GoToPage(this.CurrentPage() + 1);
        }
    }

    private void picLoading_Click(object sender, EventArgs e)
    {
        this.vScrollBar.Focus();
    }

    private void ShowLoadingStatus()
    {
        this.lblStatus.Text = "Status: Loading pages, please wait...";
    }

    /// <summary>
    /// Runs on the UI thread, where SelectedIndex is read; the prefetch chain begins with the
    /// chapter after the selected one.
    /// </summary>
    private void StartPrefetch()
    {
        this.PrefetchChapter(this.cbbChapters.SelectedIndex);
    }

    /// <summary>
    /// Hiding the loading picture takes its height and 10 px gap off the range that
    /// UpdateVerticalScrollBar included while it was shown, which it does in all-pages mode only.
    /// </summary>
    private void FinishLoading(Thread loader)
    {
        if (loader != this.loadThread)
        {
            return;
        }
        this.lblStatus.Text = string.Empty;
        this.picLoading.Visible = false;
        if (this.viewMode == ViewMode.AllPages)
        {
            this.vScrollBar.Maximum -= 10 + this.picLoading.Height;
        }
    }

    /// <summary>
    /// One instance is shared by every progress call of a load; the loader raises imageNumber after
    /// queueing, so the text shows whatever number is current when the UI thread runs it.
    /// </summary>
    private sealed class PageProgress
    {
        public int imageNumber;
        public FrmReadOnline form;

        public void ShowProgress()
        {
            this.form.lblStatus.Text = string.Format("Status: Loading image {0}/{1}", this.imageNumber.ToString(), this.form.expectedPages.ToString());
        }
    }

    private sealed class PrefetchState
    {
        public FrmReadOnline form;
        public int chapterIndex;
    }

    /// <summary>
    /// Runs on the UI thread, where it reads the combo items. It starts its thread only when the
    /// next chapter has no page list; otherwise it moves the chain on by one chapter without
    /// starting it. The chain ends at the last chapter.
    /// </summary>
    private sealed class PrefetchStarter
    {
        public FrmReadOnline.PrefetchState state;
        public Thread thread;

        public void Start()
        {
            if (this.state.form.cbbChapters.Items.Count > (this.state.chapterIndex + 1))
            {
                string chapterName = this.state.form.cbbChapters.Items[this.state.chapterIndex + 1].ToString();
                LinkItem chapter = LinkLookup.FindByTitle(this.state.form.manga.Chapters(), chapterName);
                if (chapter.get_imagelocation() == null)
                {
                    object[] args = new object[] { chapter, this.state.chapterIndex };
                    this.thread.Start(args);
                }
                else
                {
                    this.state.form.PrefetchChapter(this.state.chapterIndex + 1);
                }
            }
        }
    }

    /// <summary>
    /// UI-thread half of AddPage: centres and registers the box, raises totalPages by one and
    /// places it according to the current view mode. A box from a loader that a chapter switch has
    /// replaced is dropped, as FinishLoading drops that loader's finish.
    /// </summary>
    private sealed class PageAppender
    {
        public PictureBox picture;
        public FrmReadOnline form;
        public Thread loader;

        public void Append()
        {
            if (this.loader != this.form.loadThread)
            {
                return;
            }
            lock (this.form.pnlMain)
            {
                this.form.CenterPicture(this.picture);
                this.form.pages.Add(this.picture);
                this.form.TotalPages(this.form.TotalPages() + 1);
                if (this.form.viewMode == ViewMode.AllPages)
                {
                    this.form.pnlMain.Controls.Add(this.picture);
                    // Two controls means picLoading plus this first page, which becomes the
                    // current page. At three controls the window is set to the first two pages;
                    // later boxes are stacked 10 px under the previous page.
                    if (this.form.pnlMain.Controls.Count == 2)
                    {
                        this.form.CurrentPage(1);
                        this.form.UpdateHorizontalScrollBar();
                    }
                    else
                    {
                        if (this.form.pnlMain.Controls.Count == 3)
                        {
                            this.form.firstVisibleIndex = 0;
                            this.form.lastVisibleIndex = 1;
                        }
                        this.picture.Top = (this.form.pages[this.form.TotalPages() - 2].Top + this.form.pages[this.form.TotalPages() - 2].Height) + 10;
                    }
                    this.form.picLoading.Top = (this.form.pages[this.form.TotalPages() - 1].Top + this.form.pages[this.form.TotalPages() - 1].Height) + 10;
                    this.form.UpdateVerticalScrollBar();
                }
                else if (this.form.pnlMain.Controls.Contains(this.form.picLoading))
                {
                    this.form.CurrentPage(1);
                    this.form.pnlMain.Controls.Remove(this.form.picLoading);
                    this.form.pnlMain.Controls.Add(this.picture);
                    this.form.UpdateHorizontalScrollBar();
                    this.form.UpdateVerticalScrollBar();
                }
            }
        }
    }

    private enum ViewMode
    {
        AllPages,
        OnePage
    }
}
