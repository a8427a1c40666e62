/*
 * Shows stored bookmarks in a dialog, filtered by the site chosen in a combo box whose first entry
 * covers all sites, and lets the user delete, search, open or sync them. Each site change reloads
 * the bookmarks from MainForm.Repository into summaries, sorted by title, and RemoveEntry later
 * searches that list to map a display line back to its bookmark. Deleting removes the bookmark and
 * raises ItemSelected. Opening resolves the line to a Chapter through ChapterIndex and raises
 * ItemInvoked. Four fields hold search state, so repeated searches step forward and then wrap to
 * the top.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalreLio_Manga_Downloader;

public sealed class ItemBrowserForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip toolTipMain;
    private System.Windows.Forms.SplitContainer splitContainerMain;
    private System.Windows.Forms.ComboBox comboBoxSite;
    private System.Windows.Forms.ContextMenuStrip contextMenuList;
    private System.Windows.Forms.ToolStripMenuItem menuItemOpen;
    private System.Windows.Forms.ToolStripMenuItem menuItemOpenAlt;
    private System.Windows.Forms.TextBox textBoxSearch;
    private System.Windows.Forms.Button buttonSearch;
    private System.Windows.Forms.SplitContainer splitContainerList;
    private System.Windows.Forms.ListBox listBoxItems;
    private System.Windows.Forms.Button buttonDeleteAll;
    private System.Windows.Forms.Button buttonSync;
    private System.Windows.Forms.Button buttonDelete;

    // デリゲート
    public delegate void ItemSelectedHandler();
    /// <summary>
    /// alternate is true only when the call comes from menuItemOpenAlt_Click.
    /// </summary>
    public delegate void ItemInvokedHandler( Chapter chapter, bool alternate );

    // イベント
    public ItemSelectedHandler ItemSelected;
    public ItemInvokedHandler ItemInvoked;

    /// <summary>
    /// Holds the list last loaded by comboBoxSite_SelectedIndexChanged; RemoveEntry looks display
    /// lines up here, so it must match what listBoxItems shows.
    /// </summary>
    private List<PostSummary> summaries = new List<PostSummary>();
    /// <summary>
    /// Index of the last search hit; -1 makes the next scan start at the first line.
    /// </summary>
    private int lastFoundIndex = -1;
    private string lastSearchText = string.Empty;
    private bool searchRestart;
    /// <summary>
    /// Set once the current keyword has matched; only then does reaching the last line wrap the
    /// search to the top.
    /// </summary>
    private bool searchFound;

    public ItemBrowserForm()
    {
        InitializeComponent();

        // The all-sites entry goes in first so that index 0 means no site filter, which the
        // SelectedIndex > 0 tests rely on.
        comboBoxSite.Items.Add( Constants.AllSitesEntry );
        List<SiteScraper3> scrapers = AppHelpers.GetScrapers();
        foreach( SiteScraper3 scraper in scrapers )
        {
            comboBoxSite.Items.Add( scraper.SiteName );
        }
        // Moving from no selection to index 0 raises SelectedIndexChanged, which fills the list
        // the first time.
        comboBoxSite.SelectedIndex = 0;
    }

    /// <summary>
    /// リソースをクリーンアップします。
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing && ( components != null ) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// フォーム デザイナのサポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ItemBrowserForm ) );
        this.contextMenuList = new System.Windows.Forms.ContextMenuStrip( this.components );
        this.menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
        this.menuItemOpenAlt = new System.Windows.Forms.ToolStripMenuItem();
        this.toolTipMain = new System.Windows.Forms.ToolTip( this.components );
        this.buttonSearch = new System.Windows.Forms.Button();
        this.buttonSync = new System.Windows.Forms.Button();
        this.splitContainerMain = new System.Windows.Forms.SplitContainer();
        this.textBoxSearch = new System.Windows.Forms.TextBox();
        this.comboBoxSite = new System.Windows.Forms.ComboBox();
        this.splitContainerList = new System.Windows.Forms.SplitContainer();
        this.listBoxItems = new System.Windows.Forms.ListBox();
        this.buttonDeleteAll = new System.Windows.Forms.Button();
        this.buttonDelete = new System.Windows.Forms.Button();
        this.contextMenuList.SuspendLayout();
        this.splitContainerMain.Panel1.SuspendLayout();
        this.splitContainerMain.Panel2.SuspendLayout();
        this.splitContainerMain.SuspendLayout();
        this.splitContainerList.Panel1.SuspendLayout();
        this.splitContainerList.Panel2.SuspendLayout();
        this.splitContainerList.SuspendLayout();
        this.SuspendLayout();
        // 
        // contextMenuList
        // 
        this.contextMenuList.Items.AddRange( new System.Windows.Forms.ToolStripItem[] { this.menuItemOpen, this.menuItemOpenAlt } );
        this.contextMenuList.Name = StringResolver.GetString( -128661263 );
        this.contextMenuList.Size = new System.Drawing.Size( 137, 48 );
        // 
        // menuItemOpen
        // 
        this.menuItemOpen.Image = ImageResources.GetBitmap30();
        this.menuItemOpen.Name = StringResolver.GetString( -128661269 );
        this.menuItemOpen.Size = new System.Drawing.Size( 136, 22 );
        this.menuItemOpen.Text = StringResolver.GetString( -128693408 );
        this.menuItemOpen.Click += new System.EventHandler( this.menuItemOpen_Click );
        // 
        // menuItemOpenAlt
        // 
        this.menuItemOpenAlt.Image = ImageResources.GetBitmap61();
        this.menuItemOpenAlt.Name = StringResolver.GetString( -128708058 );
        this.menuItemOpenAlt.Size = new System.Drawing.Size( 136, 22 );
        this.menuItemOpenAlt.Text = StringResolver.GetString( -128708092 );
        this.menuItemOpenAlt.Click += new System.EventHandler( this.menuItemOpenAlt_Click );
        // 
        // buttonSearch
        // 
        this.buttonSearch.Image = ImageResources.GetBitmap58();
        this.buttonSearch.Location = new System.Drawing.Point( 245, 8 );
        this.buttonSearch.Name = StringResolver.GetString( -128707107 );
        this.buttonSearch.Size = new System.Drawing.Size( 25, 23 );
        this.buttonSearch.TabIndex = 15;
        this.toolTipMain.SetToolTip( this.buttonSearch, StringResolver.GetString( -128661301 ) );
        this.buttonSearch.UseVisualStyleBackColor = true;
        this.buttonSearch.Click += new System.EventHandler( this.buttonSearch_Click );
        // 
        // buttonSync
        // 
        this.buttonSync.Image = ImageResources.GetBitmap64();
        this.buttonSync.Location = new System.Drawing.Point( 181, 5 );
        this.buttonSync.Name = StringResolver.GetString( -128661210 );
        this.buttonSync.Size = new System.Drawing.Size( 75, 23 );
        this.buttonSync.TabIndex = 1;
        this.buttonSync.Text = StringResolver.GetString( -128661721 );
        this.buttonSync.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.toolTipMain.SetToolTip( this.buttonSync, StringResolver.GetString( -128661228 ) );
        this.buttonSync.UseVisualStyleBackColor = true;
        this.buttonSync.Click += new System.EventHandler( this.buttonSync_Click );
        // 
        // splitContainerMain
        // 
        this.splitContainerMain.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this.splitContainerMain.Location = new System.Drawing.Point( 0, 0 );
        this.splitContainerMain.Name = StringResolver.GetString( -128712115 );
        this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.splitContainerMain.Panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.splitContainerMain.Panel1.Controls.Add( this.buttonSearch );
        this.splitContainerMain.Panel1.Controls.Add( this.textBoxSearch );
        this.splitContainerMain.Panel1.Controls.Add( this.comboBoxSite );
        this.splitContainerMain.Panel2.Controls.Add( this.splitContainerList );
        this.splitContainerMain.Size = new System.Drawing.Size( 277, 292 );
        this.splitContainerMain.SplitterDistance = 37;
        this.splitContainerMain.SplitterWidth = 1;
        this.splitContainerMain.TabIndex = 1;
        // 
        // textBoxSearch
        // 
        this.textBoxSearch.Location = new System.Drawing.Point( 131, 9 );
        this.textBoxSearch.Name = StringResolver.GetString( -128707034 );
        this.textBoxSearch.Size = new System.Drawing.Size( 111, 20 );
        this.textBoxSearch.TabIndex = 14;
        this.textBoxSearch.Text = StringResolver.GetString( -128707050 );
        this.textBoxSearch.Click += new System.EventHandler( this.textBoxSearch_Click );
        this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler( this.textBoxSearch_KeyDown );
        // 
        // comboBoxSite
        // 
        this.comboBoxSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxSite.FormattingEnabled = true;
        this.comboBoxSite.Location = new System.Drawing.Point( 6, 8 );
        this.comboBoxSite.Name = StringResolver.GetString( -128707155 );
        this.comboBoxSite.Size = new System.Drawing.Size( 119, 21 );
        this.comboBoxSite.TabIndex = 2;
        this.comboBoxSite.SelectedIndexChanged += new System.EventHandler( this.comboBoxSite_SelectedIndexChanged );
        this.comboBoxSite.KeyUp += new System.Windows.Forms.KeyEventHandler( this.comboBoxSite_KeyUp );
        // 
        // splitContainerList
        // 
        this.splitContainerList.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.splitContainerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.splitContainerList.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainerList.Location = new System.Drawing.Point( 0, 0 );
        this.splitContainerList.Name = StringResolver.GetString( -128711943 );
        this.splitContainerList.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.splitContainerList.Panel1.Controls.Add( this.listBoxItems );
        this.splitContainerList.Panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.splitContainerList.Panel2.Controls.Add( this.buttonDeleteAll );
        this.splitContainerList.Panel2.Controls.Add( this.buttonSync );
        this.splitContainerList.Panel2.Controls.Add( this.buttonDelete );
        this.splitContainerList.Size = new System.Drawing.Size( 277, 254 );
        this.splitContainerList.SplitterDistance = 218;
        this.splitContainerList.SplitterWidth = 1;
        this.splitContainerList.TabIndex = 1;
        // 
        // listBoxItems
        // 
        this.listBoxItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.listBoxItems.ContextMenuStrip = this.contextMenuList;
        this.listBoxItems.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listBoxItems.Font = new System.Drawing.Font( "MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
        this.listBoxItems.FormattingEnabled = true;
        this.listBoxItems.HorizontalScrollbar = true;
        this.listBoxItems.Location = new System.Drawing.Point( 0, 0 );
        this.listBoxItems.Name = StringResolver.GetString( -128661123 );
        this.listBoxItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.listBoxItems.Size = new System.Drawing.Size( 275, 216 );
        this.listBoxItems.TabIndex = 25;
        this.listBoxItems.KeyUp += new System.Windows.Forms.KeyEventHandler( this.listBoxItems_KeyUp );
        this.listBoxItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.listBoxItems_MouseDoubleClick );
        this.listBoxItems.MouseDown += new System.Windows.Forms.MouseEventHandler( this.listBoxItems_MouseDown );
        // 
        // buttonDeleteAll
        // 
        this.buttonDeleteAll.Location = new System.Drawing.Point( 99, 5 );
        this.buttonDeleteAll.Name = StringResolver.GetString( -128663218 );
        this.buttonDeleteAll.Size = new System.Drawing.Size( 75, 23 );
        this.buttonDeleteAll.TabIndex = 2;
        this.buttonDeleteAll.Text = StringResolver.GetString( -128663107 );
        this.buttonDeleteAll.UseVisualStyleBackColor = true;
        this.buttonDeleteAll.Click += new System.EventHandler( this.buttonDeleteAll_Click );
        // 
        // buttonDelete
        // 
        this.buttonDelete.Image = ImageResources.GetBitmap04();
        this.buttonDelete.Location = new System.Drawing.Point( 17, 5 );
        this.buttonDelete.Name = StringResolver.GetString( -128712251 );
        this.buttonDelete.Size = new System.Drawing.Size( 75, 23 );
        this.buttonDelete.TabIndex = 0;
        this.buttonDelete.Text = StringResolver.GetString( -128706662 );
        this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.buttonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.buttonDelete.UseVisualStyleBackColor = true;
        this.buttonDelete.Click += new System.EventHandler( this.buttonDelete_Click );
        // 
        // ItemBrowserForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.ClientSize = new System.Drawing.Size( 277, 292 );
        this.Controls.Add( this.splitContainerMain );
        this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
        this.MinimizeBox = false;
        this.Name = StringResolver.GetString( -128661158 );
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.GetString( -128705137 );
        this.Shown += new System.EventHandler( this.ItemBrowserForm_Shown );
        this.KeyUp += new System.Windows.Forms.KeyEventHandler( this.ItemBrowserForm_KeyUp );
        this.contextMenuList.ResumeLayout( false );
        this.splitContainerMain.Panel1.ResumeLayout( false );
        this.splitContainerMain.Panel1.PerformLayout();
        this.splitContainerMain.Panel2.ResumeLayout( false );
        this.splitContainerMain.ResumeLayout( false );
        this.splitContainerList.Panel1.ResumeLayout( false );
        this.splitContainerList.Panel2.ResumeLayout( false );
        this.splitContainerList.ResumeLayout( false );
        this.ResumeLayout( false );
    }

    #endregion

    /// <summary>
    /// 選択中の項目を削除
    /// </summary>
    private void buttonDelete_Click( object sender, EventArgs e )
    {
        // SelectedIndex is the lowest selected index and SelectedItems[0] is that same item, so
        // each pass removes the first selected line; index keeps the position of the last line
        // removed.
        int index = 0;
        while( listBoxItems.SelectedItems.Count > 0 )
        {
            index = listBoxItems.SelectedIndex;
            RemoveEntry( listBoxItems.SelectedItems[0].ToString() );
            listBoxItems.Items.RemoveAt( index );
        }

        if( listBoxItems.Items.Count > 0 )
        {
            if( index > 0 )
            {
                listBoxItems.SetSelected( index - 1, true );
                return;
            }
            listBoxItems.SetSelected( index, true );
        }
    }

    /// <summary>
    /// 表示文字列に対応する項目を保存先から削除
    /// </summary>
    private void RemoveEntry( string text )
    {
        PostSummary summary = null;
        // Lines in a single-site view are formatted without the site name, so the combo text is
        // passed with the line text.
        if( comboBoxSite.SelectedIndex > 0 )
        {
            summary = EntryFactory.FindEntry( summaries, text, comboBoxSite.Text );
        }
        else
        {
            summary = EntryFactory.FindEntry( summaries, text );
        }

        // With no matching summary nothing is removed from the repository, though the caller still
        // drops the line from the list box.
        if( summary != null )
        {
            MainForm.Repository.RemoveBookmark( summary.Url() );
            ItemSelected.Invoke();
        }
    }

    /// <summary>
    /// すべての項目を削除
    /// </summary>
    private void buttonDeleteAll_Click( object sender, EventArgs e )
    {
        if( MessageBox.Show( StringResolver.GetString( -128661347 ), StringResolver.GetString( -128688938 ), MessageBoxButtons.YesNo ) == DialogResult.Yes )
        {
            // Always takes item 0 because each removal shifts the rest up; ItemSelected is raised
            // once per bookmark found.
            while( listBoxItems.Items.Count > 0 )
            {
                RemoveEntry( listBoxItems.Items[0].ToString() );
                listBoxItems.Items.RemoveAt( 0 );
            }
        }
    }

    /// <summary>
    /// サイトの選択に合わせて一覧を作り直す
    /// </summary>
    private void comboBoxSite_SelectedIndexChanged( object sender, EventArgs e )
    {
        listBoxItems.Items.Clear();
        // Reloads from the repository on every change instead of reusing summaries.
        summaries = MainForm.Repository.LoadBookmarks();
        summaries.Sort( CompareByTitle );

        if( comboBoxSite.SelectedIndex > 0 )
        {
            foreach( PostSummary summary in summaries )
            {
                SiteScraper3 scraper = AppHelpers.FindScraper( summary.Url() );
                // Site names are compared case-insensitively by upper-casing both sides; bookmarks
                // whose URL matches no scraper are skipped in both branches.
                if( scraper != null && scraper.SiteName.ToUpper() == comboBoxSite.Text.ToUpper() )
                {
                    listBoxItems.Items.Add( string.Format( StringResolver.GetString( -128702736 ), summary.Title(), summary.Replies() ) );
                }
            }
        }
        else
        {
            foreach( PostSummary summary in summaries )
            {
                SiteScraper3 scraper = AppHelpers.FindScraper( summary.Url() );
                if( scraper != null )
                {
                    // The all-sites format gets the site name as a third argument.
                    listBoxItems.Items.Add( string.Format( StringResolver.GetString( -128710058 ), summary.Title(), summary.Replies(), scraper.SiteName ) );
                }
            }
        }
    }

    /// <summary>
    /// Maps the selected line to a Chapter: in the all-sites view the line text is the key as it
    /// stands, otherwise a resolved string and the site name are appended. Returns null with no
    /// selection.
    /// </summary>
    private Chapter GetSelectedChapter()
    {
        Chapter chapter = null;
        if( listBoxItems.SelectedItem == null )
        {
            return null;
        }

        if( comboBoxSite.Text == Constants.AllSitesEntry )
        {
            chapter = ChapterIndex.Find( listBoxItems.SelectedItem.ToString() );
        }
        else
        {
            chapter = ChapterIndex.Find( listBoxItems.SelectedItem.ToString() + StringResolver.GetString( -128709956 ) + comboBoxSite.Text );
        }
        return chapter;
    }

    private void menuItemOpen_Click( object sender, EventArgs e )
    {
        Chapter chapter = GetSelectedChapter();
        if( chapter == null )
        {
            return;
        }
        ItemInvoked.Invoke( chapter, false );
    }

    private void menuItemOpenAlt_Click( object sender, EventArgs e )
    {
        Chapter chapter = GetSelectedChapter();
        if( chapter == null )
        {
            return;
        }
        ItemInvoked.Invoke( chapter, true );
    }

    private void listBoxItems_MouseDoubleClick( object sender, MouseEventArgs e )
    {
        if( listBoxItems.Items.Count > 0 )
        {
            // menuItemOpen_Click ignores its arguments, so nulls are passed.
            menuItemOpen_Click( null, null );
        }
    }

    /// <summary>
    /// 右クリックした位置の項目を選択
    /// </summary>
    private void listBoxItems_MouseDown( object sender, MouseEventArgs e )
    {
        try
        {
            // The open item is disabled for an empty list; the clicked line becomes the only
            // selection so the context menu acts on it.
            if( e.Button == MouseButtons.Right )
            {
                if( listBoxItems.Items.Count == 0 )
                {
                    menuItemOpen.Enabled = false;
                }
                else
                {
                    menuItemOpen.Enabled = true;
                }
                // A click below the last line yields -1, SetSelected then throws, and the empty
                // catch leaves the selection cleared.
                int index = listBoxItems.IndexFromPoint( new System.Drawing.Point( e.X, e.Y ) );
                listBoxItems.ClearSelected();
                listBoxItems.SetSelected( index, true );
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// 検索
    /// </summary>
    private void buttonSearch_Click( object sender, EventArgs e )
    {
        string keyword = textBoxSearch.Text.ToLower().Trim();
        if( keyword == string.Empty )
        {
            return;
        }

        // A new keyword restarts the scan from the top; the same keyword continues after
        // lastFoundIndex.
        if( lastSearchText != keyword || searchRestart )
        {
            lastFoundIndex = -1;
            lastSearchText = keyword;
            searchFound = false;
            searchRestart = false;
        }

        for( int i = 0; i < listBoxItems.Items.Count; i++ )
        {
            string item = listBoxItems.Items[i].ToString();
            // Matches case-insensitively against only the text before the last occurrence of a
            // resolved marker, and only past the previous hit.
            if( item.Substring( 0, item.LastIndexOf( StringResolver.GetString( -128662145 ) ) ).ToLower().Contains( keyword ) && i > lastFoundIndex )
            {
                listBoxItems.ClearSelected();
                listBoxItems.SetSelected( i, true );
                lastFoundIndex = i;
                searchFound = true;
                break;
            }

            if( i == listBoxItems.Items.Count - 1 && searchFound )
            {
                lastFoundIndex = -1;
                searchFound = false;
                buttonSearch_Click( this, null );
                return;
            }
        }

        if( !searchFound )
        {
            MessageBox.Show( this, StringResolver.GetString( -128709950 ), StringResolver.GetString( -128709837 ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
        }
    }

    private void textBoxSearch_Click( object sender, EventArgs e )
    {
        // Selecting all lets typing replace the previous keyword.
        textBoxSearch.Focus();
        textBoxSearch.SelectAll();
    }

    private void textBoxSearch_KeyDown( object sender, KeyEventArgs e )
    {
        if( e.KeyCode == Keys.Return )
        {
            buttonSearch_Click( this, new EventArgs() );
        }
    }

    /// <summary>
    /// Shared by the form, combo box and list box KeyUp handlers so Escape closes the dialog from
    /// any of them.
    /// </summary>
    private void CloseOnEscape( KeyEventArgs e )
    {
        if( e.KeyCode == Keys.Escape )
        {
            Close();
        }
    }

    private void ItemBrowserForm_KeyUp( object sender, KeyEventArgs e )
    {
        CloseOnEscape( e );
    }

    private void comboBoxSite_KeyUp( object sender, KeyEventArgs e )
    {
        CloseOnEscape( e );
    }

    private void listBoxItems_KeyUp( object sender, KeyEventArgs e )
    {
        CloseOnEscape( e );
    }

    /// <summary>
    /// 同期画面を開く
    /// </summary>
    private void buttonSync_Click( object sender, EventArgs e )
    {
        ProfileSyncForm form = new ProfileSyncForm();
        // The callback binds the ItemSelected delegate held at this moment; handlers added later
        // are not called. ShowDialog does not dispose the form on close, hence the explicit
        // Dispose, and this dialog closes afterwards.
        form.refreshCallback = new ProfileSyncForm.RefreshHandler( ItemSelected.Invoke );
        form.ShowDialog( this );
        form.Dispose();
        Close();
    }

    private void ItemBrowserForm_Shown( object sender, EventArgs e )
    {
        AppHelpers.OnDialogShown();
    }

    private static int CompareByTitle( PostSummary x, PostSummary y )
    {
        // Orders summaries ascending by Title() for the list.
        return x.Title().CompareTo( y.Title() );
    }
}
