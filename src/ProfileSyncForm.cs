/*
 * Lets the user move or copy bookmarks from one site to another: two combo boxes pick a source and
 * a target site, and each list shows the bookmarks whose URL belongs to that site. Move and copy
 * match each selected source title against the series list stored for the target site and repoint
 * the bookmark at the matched series URL. They then refresh both lists and call the owner's
 * callback. Update runs on a background thread behind a modal progress dialog, saving fresh
 * details for matching series.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using JalreLio_Manga_Downloader;

public sealed partial class ProfileSyncForm : Form
{
  private IContainer components;
  private ComboBox sourceSiteCombo;
  private ComboBox targetSiteCombo;
  private ListBox sourceList;
  private ListBox targetList;
  private Button moveButton;
  /// <summary>
  /// Whole bookmark list as last loaded by FillList; MoveClick looks up the entry to change in it.
  /// </summary>
  private List<PostSummary> entries = new List<PostSummary>();
  private Button moveAllButton;
  private Label sourceLabel;
  private Label targetLabel;
  private CheckBox exactMatchCheckBox;
  private Label infoLabel;
  private Button updateButton;
  private ToolTip toolTip;
  private Button copyButton;
  /// <summary>
  /// Set by the owning form; RefreshLists calls it without a null check, so it must be assigned
  /// before any move or copy finishes.
  /// </summary>
  public ProfileSyncForm.RefreshHandler refreshCallback;
  /// <summary>
  /// True only while CopyClick's call to MoveClick runs, which stops MoveClick from removing the
  /// source bookmark.
  /// </summary>
  private bool keepSource;
  /// <summary>
  /// Built on the first sort and reused by every later FillList.
  /// </summary>
  private static Comparison<PostSummary> titleComparison;
  /// <summary>
  /// One dialog instance, shown modally by UpdateClick and closed from UpdateSelected through
  /// CloseProgress.
  /// </summary>
  private ProgressForm progressForm = new ProgressForm();

  public ProfileSyncForm()
  {
    // Setting SelectedIndex in LoadSourceSites already fires SourceSiteChanged, which fills the
    // source list and loads the targets before the explicit call below; the source combo must be
    // filled first because the target combo reads its selection.
    this.InitializeComponent();
    this.LoadSourceSites();
    this.LoadTargetSites();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.components = new Container();
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (ProfileSyncForm));
    this.sourceSiteCombo = new ComboBox();
    this.targetSiteCombo = new ComboBox();
    this.sourceList = new ListBox();
    this.targetList = new ListBox();
    this.moveAllButton = new Button();
    this.sourceLabel = new Label();
    this.targetLabel = new Label();
    this.moveButton = new Button();
    this.exactMatchCheckBox = new CheckBox();
    this.infoLabel = new Label();
    this.updateButton = new Button();
    this.toolTip = new ToolTip(this.components);
    this.copyButton = new Button();
    this.SuspendLayout();
    this.sourceSiteCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.sourceSiteCombo.FormattingEnabled = true;
    this.sourceSiteCombo.Location = new Point(18, 87);
    this.sourceSiteCombo.Name = StringResolver.GetString(-128661923);
    this.sourceSiteCombo.Size = new Size(147, 21);
    this.sourceSiteCombo.TabIndex = 3;
    this.sourceSiteCombo.SelectedIndexChanged += new EventHandler(this.SourceSiteChanged);
    this.targetSiteCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.targetSiteCombo.FormattingEnabled = true;
    this.targetSiteCombo.Location = new Point(259, 87);
    this.targetSiteCombo.Name = StringResolver.GetString(-128661939);
    this.targetSiteCombo.Size = new Size(147, 21);
    this.targetSiteCombo.TabIndex = 4;
    this.targetSiteCombo.SelectedIndexChanged += new EventHandler(this.TargetSiteChanged);
    this.sourceList.BorderStyle = BorderStyle.FixedSingle;
    this.sourceList.Font = new Font(StringResolver.GetString(-128680316), 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
    this.sourceList.FormattingEnabled = true;
    this.sourceList.HorizontalScrollbar = true;
    this.sourceList.Location = new Point(18, 114);
    this.sourceList.Name = StringResolver.GetString(-128661850);
    this.sourceList.SelectionMode = SelectionMode.MultiExtended;
    this.sourceList.Size = new Size(147, 210);
    this.sourceList.TabIndex = 26;
    this.targetList.BorderStyle = BorderStyle.FixedSingle;
    this.targetList.Font = new Font(StringResolver.GetString(-128680316), 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
    this.targetList.FormattingEnabled = true;
    this.targetList.HorizontalScrollbar = true;
    this.targetList.Location = new Point(259, 114);
    this.targetList.Name = StringResolver.GetString(-128661866);
    this.targetList.SelectionMode = SelectionMode.MultiExtended;
    this.targetList.Size = new Size(147, 210);
    this.targetList.TabIndex = 27;
    this.moveAllButton.Location = new Point(172, 183);
    this.moveAllButton.Name = StringResolver.GetString(-128661877);
    this.moveAllButton.Size = new Size(79, 29);
    this.moveAllButton.TabIndex = 29;
    this.moveAllButton.Text = StringResolver.GetString(-128661764);
    this.moveAllButton.UseVisualStyleBackColor = true;
    this.moveAllButton.Click += new EventHandler(this.MoveAllClick);
    this.sourceLabel.AutoSize = true;
    this.sourceLabel.Font = new Font(StringResolver.GetString(-128680316), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
    this.sourceLabel.ForeColor = Color.RoyalBlue;
    this.sourceLabel.Location = new Point(16, 69);
    this.sourceLabel.Name = StringResolver.GetString(-128691893);
    this.sourceLabel.Size = new Size(58, 13);
    this.sourceLabel.TabIndex = 31;
    this.sourceLabel.Text = StringResolver.GetString(-128661805);
    this.targetLabel.AutoSize = true;
    this.targetLabel.Font = new Font(StringResolver.GetString(-128680316), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
    this.targetLabel.ForeColor = Color.RoyalBlue;
    this.targetLabel.Location = new Point(318, 69);
    this.targetLabel.Name = StringResolver.GetString(-128691857);
    this.targetLabel.Size = new Size(91, 13);
    this.targetLabel.TabIndex = 32;
    this.targetLabel.Text = StringResolver.GetString(-128661796);
    this.moveButton.Image = ImageResources.GetBitmap02();
    this.moveButton.Location = new Point(172, 141);
    this.moveButton.Name = StringResolver.GetString(-128661710);
    this.moveButton.Size = new Size(79, 29);
    this.moveButton.TabIndex = 28;
    this.moveButton.Text = StringResolver.GetString(-128661721);
    this.moveButton.TextAlign = ContentAlignment.MiddleLeft;
    this.moveButton.TextImageRelation = TextImageRelation.ImageBeforeText;
    this.moveButton.UseVisualStyleBackColor = true;
    this.moveButton.Click += new EventHandler(this.MoveClick);
    this.exactMatchCheckBox.AutoSize = true;
    this.exactMatchCheckBox.Checked = true;
    this.exactMatchCheckBox.CheckState = CheckState.Checked;
    this.exactMatchCheckBox.Location = new Point(19, 40);
    this.exactMatchCheckBox.Name = StringResolver.GetString(-128661738);
    this.exactMatchCheckBox.Size = new Size(121, 17);
    this.exactMatchCheckBox.TabIndex = 33;
    this.exactMatchCheckBox.Text = StringResolver.GetString(-128661753);
    this.exactMatchCheckBox.UseVisualStyleBackColor = true;
    this.infoLabel.AutoSize = true;
    this.infoLabel.ForeColor = SystemColors.ControlText;
    this.infoLabel.Location = new Point(15, 15);
    this.infoLabel.Name = StringResolver.GetString(-128691805);
    this.infoLabel.Size = new Size(384, 13);
    this.infoLabel.TabIndex = 34;
    this.infoLabel.Text = StringResolver.GetString(-128661636);
    this.updateButton.Location = new Point(171, 267);
    this.updateButton.Name = StringResolver.GetString(-128661610);
    this.updateButton.Size = new Size(79, 29);
    this.updateButton.TabIndex = 35;
    this.updateButton.Text = StringResolver.GetString(-128707935);
    this.toolTip.SetToolTip(this.updateButton, StringResolver.GetString(-128707948));
    this.updateButton.UseVisualStyleBackColor = true;
    this.updateButton.Click += new EventHandler(this.UpdateClick);
    this.copyButton.Image = ImageResources.GetBitmap51();
    this.copyButton.Location = new Point(172, 225);
    this.copyButton.Name = StringResolver.GetString(-128661631);
    this.copyButton.Size = new Size(79, 29);
    this.copyButton.TabIndex = 36;
    this.copyButton.Text = StringResolver.GetString(-128661517);
    this.copyButton.TextImageRelation = TextImageRelation.ImageBeforeText;
    this.copyButton.UseVisualStyleBackColor = true;
    this.copyButton.Click += new EventHandler(this.CopyClick);
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = SystemColors.ControlLightLight;
    this.ClientSize = new Size(424, 332);
    this.Controls.Add(this.copyButton);
    this.Controls.Add(this.updateButton);
    this.Controls.Add(this.infoLabel);
    this.Controls.Add(this.exactMatchCheckBox);
    this.Controls.Add(this.targetLabel);
    this.Controls.Add(this.sourceLabel);
    this.Controls.Add(this.moveAllButton);
    this.Controls.Add(this.moveButton);
    this.Controls.Add(this.targetList);
    this.Controls.Add(this.sourceList);
    this.Controls.Add(this.targetSiteCombo);
    this.Controls.Add(this.sourceSiteCombo);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.Icon = (Icon) componentResourceManager.GetObject(StringResolver.GetString(-128690218));
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringResolver.GetString(-128661506);
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = StringResolver.GetString(-128704862);
    this.Shown += new EventHandler(this.FormShown);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  private void LoadSourceSites()
  {
    this.sourceSiteCombo.Items.Clear();
    List<SiteScraper3> scrapers = AppHelpers.GetScrapers();
    foreach (SiteScraper3 engine in scrapers)
      this.sourceSiteCombo.Items.Add(engine.SiteName);
    // Throws if no scrapers are listed; because the index moves from -1 to 0, SourceSiteChanged
    // fires here.
    this.sourceSiteCombo.SelectedIndex = 0;
  }

  private void LoadTargetSites()
  {
    this.targetSiteCombo.Items.Clear();
    List<SiteScraper3> scrapers = AppHelpers.GetScrapers();
    foreach (SiteScraper3 engine in scrapers)
    {
      // The selected source site is left out so the two sides differ; with only one scraper the
      // target combo stays empty and the assignment below throws.
      if (engine.SiteName != this.sourceSiteCombo.SelectedItem.ToString())
        this.targetSiteCombo.Items.Add(engine.SiteName);
    }
    // Items.Clear reset the index to -1, so this assignment fires TargetSiteChanged and refills
    // the target list.
    this.targetSiteCombo.SelectedIndex = 0;
  }

  private void SourceSiteChanged(object sender, EventArgs e)
  {
    this.FillList(this.sourceSiteCombo, this.sourceList);
    this.LoadTargetSites();
  }

  private void TargetSiteChanged(object sender, EventArgs e)
  {
    this.FillList(this.targetSiteCombo, this.targetList);
  }

  private void FillList(ComboBox siteCombo, ListBox list)
  {
    list.Items.Clear();
    // Reloads every bookmark on each call, then keeps only those whose scraper's site name equals
    // the combo text, ignoring case.
    this.entries = MainForm.Repository.LoadBookmarks();
    List<PostSummary> sorted = this.entries;
    if (ProfileSyncForm.titleComparison == null)
      ProfileSyncForm.titleComparison = new Comparison<PostSummary>(ProfileSyncForm.CompareByTitle);
    sorted.Sort(ProfileSyncForm.titleComparison);
    foreach (PostSummary entry in this.entries)
    {
      SiteScraper3 scraper = AppHelpers.FindScraper(entry.Url());
      if (scraper != null && scraper.SiteName.ToUpper() == siteCombo.Text.ToUpper())
        list.Items.Add(string.Format(StringResolver.GetString(-128702736), entry.Title(), entry.Replies()));
    }
  }

  private void CopyClick(object sender, EventArgs e)
  {
    this.keepSource = true;
    this.MoveClick(null, null);
    this.keepSource = false;
  }

  private void MoveClick(object sender, EventArgs e)
  {
    ConfigStore store = new ConfigStore(StringResolver.GetString(-128710682) + this.targetSiteCombo.Text + StringResolver.GetString(-128710702), this.targetSiteCombo.Text);
    List<Chapter> cbSeriesInformation = store.LoadChapters();
    string empty = string.Empty;
    if (this.sourceList.SelectedItems.Count > 0)
    {
      foreach (string item in this.sourceList.SelectedItems)
      {
        Chapter match = null;
        foreach (Chapter candidate in cbSeriesInformation)
        {
          bool flag = false;
          // The title is the text before the last occurrence of the separator, so an item without
          // it would make Substring throw.
          string title = item.Substring(0, item.LastIndexOf(StringResolver.GetString(-128683592)));
          // Exact mode compares whole titles ignoring case; loose mode accepts containment either
          // way, so a selected "One" matches a candidate "One Piece" and the reverse.
          if (this.exactMatchCheckBox.Checked)
          {
            if (string.Compare(candidate.Title(), title, true) == 0)
              flag = true;
          }
          else if (candidate.Title().ToLower().Contains(title.ToLower()) || title.ToLower().Contains(candidate.Title().ToLower()))
            flag = true;
          if (flag)
          {
            match = candidate;
            break;
          }
        }
        if (match == null)
        {
          empty = empty + item + StringResolver.GetString(-128661547);
        }
        else
        {
          // A bookmark already at the matched URL means the series is bookmarked on the target
          // site, so the item is only reported.
          XmlNode xmlNode = MainForm.Repository.FindBookmark(match.Url());
          if (xmlNode == null)
          {
            PostSummary entry = EntryFactory.FindEntry(this.entries, item, this.sourceSiteCombo.Text);
            if (!this.keepSource)
              MainForm.Repository.RemoveBookmark(entry.Url());
            // The entry is repointed to the target URL and given the target's chapter count before
            // saving; for a copy the source bookmark stays.
            entry.Url(match.Url());
            entry.Replies(match.ChapterCount());
            MainForm.Repository.SaveBookmark(entry);
            empty = empty + item + StringResolver.GetString(-128661467);
          }
          else
            empty = empty + item + StringResolver.GetString(-128661475);
        }
      }
      MessageDialog dialog = new MessageDialog(StringResolver.GetString(-128661422), empty, 300, 230);
      dialog.ShowDialog(this);
      // Refreshing after the loop keeps the selection being enumerated from being cleared midway.
      this.RefreshLists();
    }
    else
      MessageBox.Show(StringResolver.GetString(-128661328), StringResolver.GetString(-128688938));
  }

  private void MoveAllClick(object sender, EventArgs e)
  {
    if (MessageBox.Show(StringResolver.GetString(-128661347), StringResolver.GetString(-128688938), MessageBoxButtons.YesNo) != DialogResult.Yes)
      return;
    for (int index = 0; index < this.sourceList.Items.Count; ++index)
      this.sourceList.SetSelected(index, true);
    this.MoveClick(null, null);
    // The move may leave the source list empty, so selection is restored only when an item
    // remains.
    if (this.sourceList.Items.Count <= 0)
      return;
    this.sourceList.SelectedIndex = 0;
  }

  private void RefreshLists()
  {
    this.FillList(this.sourceSiteCombo, this.sourceList);
    this.FillList(this.targetSiteCombo, this.targetList);
    this.refreshCallback();
  }

  private void UpdateClick(object sender, EventArgs e)
  {
    // Update works on exactly one selected title; zero and several each get their own message.
    int count = this.sourceList.SelectedItems.Count;
    if (count > 1)
    {
      MessageBox.Show(this, StringResolver.GetString(-128708665), StringResolver.GetString(-128688938));
    }
    else if (count == 0)
    {
      MessageBox.Show(this, StringResolver.GetString(-128708571), StringResolver.GetString(-128688938));
    }
    else
    {
      Thread thread = new Thread(new ThreadStart(this.UpdateSelected));
      thread.IsBackground = true;
      thread.Start();
      // ShowDialog blocks here until UpdateSelected closes the dialog from the worker thread.
      this.progressForm.ShowDialog(this);
    }
  }

  private void UpdateSelected()
  {
    ProfileSyncForm.SyncContext context = new ProfileSyncForm.SyncContext();
    context.Owner = this;
    context.Candidates = new List<Chapter>();
    context.SelectedItem = string.Empty;
    context.ResultText = string.Empty;
    context.ExactMatch = true;
    // Runs on the UI thread so the context can be filled from the form's controls; the defaults
    // above remain for anything left unset.
    this.Invoke(new MethodInvoker(context.CollectSelection));
    // Unlike MoveClick this does not stop at the first match: every matching candidate is
    // refreshed and reported.
    foreach (Chapter candidate in context.Candidates)
    {
      bool flag = false;
      string title = context.SelectedItem.Substring(0, context.SelectedItem.LastIndexOf(StringResolver.GetString(-128683592)));
      if (context.ExactMatch)
      {
        if (string.Compare(candidate.Title(), title, true) == 0)
          flag = true;
      }
      else if (candidate.Title().ToLower().Contains(title.ToLower()) || title.ToLower().Contains(candidate.Title().ToLower()))
        flag = true;
      if (flag)
      {
        SiteScraper3 scraper = AppHelpers.FindScraper(candidate.Url());
        if (scraper != null)
        {
          Chapter details = scraper.FillDetails(candidate, false);
          // Only details with at least one chapter are saved, to the store of the site the
          // candidate's URL belongs to.
          if (details != null && details.Chapters().Count > 0)
          {
            ConfigStore store = new ConfigStore(StringResolver.GetString(-128710682) + scraper.SiteName + StringResolver.GetString(-128710702), scraper.SiteName);
            store.SaveChapter(details);
            string format = StringResolver.GetString(-128708527);
            object[] args = new object[4];
            args[0] = details.Title();
            args[1] = details.ChapterCount();
            args[2] = scraper.SiteName;
            // Taken from the candidate's first chapter rather than the fetched details, so the
            // candidate needs at least one chapter.
            args[3] = candidate.Chapters()[0].Title();
            context.ResultText = context.ResultText + string.Format(format, args);
          }
        }
      }
    }
    // Closing the progress dialog first lets UpdateClick's ShowDialog return before the result is
    // shown.
    this.progressForm.Invoke(new MethodInvoker(this.CloseProgress));
    this.Invoke(new MethodInvoker(context.ShowResult));
  }

  private void FormShown(object sender, EventArgs e)
  {
    AppHelpers.OnDialogShown();
  }

  private static int CompareByTitle(PostSummary left, PostSummary right)
  {
    return left.Title().CompareTo(right.Title());
  }

  private void CloseProgress()
  {
    this.progressForm.Close();
  }

  private sealed partial class SyncContext
  {
    public List<Chapter> Candidates;
    public string SelectedItem;
    public string ResultText;
    public bool ExactMatch;
    public ProfileSyncForm Owner;

    public SyncContext()
    {
    }
  }

  public delegate void RefreshHandler();
}
