/*
 * Shows the saved bookmarks from frmMain.gclass62_1 in a list, for all sites or for the one site
 * chosen in the combo box, sorted by method_2. Removing a bookmark goes through RemoveBookmark: it
 * finds the bookmark by its list text, removes it from the store and calls gdelegate19_0 once per
 * removed bookmark. Download and online reading resolve the selected entry through
 * GetSelectedManga and pass it to gdelegate20_0. The owner must set both delegates before these
 * actions, since they are invoked without checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class FrmBookmarks : Form
{
    public delegate void GDelegate19();

    public delegate void GDelegate20(GClass73 manga, bool readOnline);

    private IContainer components;

    private ToolTip toolTip;

    private SplitContainer splitContainer1;

    private ComboBox cbbSite;

    private ContextMenuStrip cmsBookmarkList;

    private ToolStripMenuItem downloadToolStripMenuItem;

    private ToolStripMenuItem readOnlineToolStripMenuItem;

    private TextBox txtSearch;

    private Button btnSearchOneManga;

    private SplitContainer splitContainer2;

    private ListBox lstBookmarkedManga;

    private Button btnRemoveAll;

    private Button btnTransfer;

    private Button btnRemove;

    /// <summary>
    /// Called after each single removal, and also handed to the transfer dialog as its callback.
    /// </summary>
    public GDelegate19 gdelegate19_0;

    /// <summary>
    /// Receives the chosen manga with readOnline false for Download and true for Read online.
    /// </summary>
    public GDelegate20 gdelegate20_0;

    /// <summary>
    /// Reloaded and re-sorted on every site change; RemoveBookmark searches this list, not the
    /// ListBox.
    /// </summary>
    private List<GClass63> bookmarks = new List<GClass63>();

    /// <summary>
    /// Index of the last search hit; -1 means the next search starts from the top.
    /// </summary>
    private int lastFoundIndex = -1;

    private string lastSearchText = string.Empty;

    /// <summary>
    /// When true, the next search restarts from the top even if the text is unchanged.
    /// </summary>
    private bool resetSearch;

    /// <summary>
    /// True once the current search text has matched, which enables wrap-around to the first match.
    /// </summary>
    private bool found;

    public FrmBookmarks()
    {
        InitializeComponent();
        // Index 0 means all sites, so SelectedIndex > 0 always means one specific site.
        cbbSite.Items.Add(GClass90.string_24);
        List<GClass3> list = GClass91.smethod_2();
        foreach (GClass3 item in list)
        {
            cbbSite.Items.Add(item.string_0);
        }
        // Changing the index raises SelectedIndexChanged, which fills the list for the first time.
        cbbSite.SelectedIndex = 0;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmBookmarks));
        cmsBookmarkList = new System.Windows.Forms.ContextMenuStrip(components);
        downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        readOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolTip = new System.Windows.Forms.ToolTip(components);
        btnSearchOneManga = new System.Windows.Forms.Button();
        btnTransfer = new System.Windows.Forms.Button();
        splitContainer1 = new System.Windows.Forms.SplitContainer();
        txtSearch = new System.Windows.Forms.TextBox();
        cbbSite = new System.Windows.Forms.ComboBox();
        splitContainer2 = new System.Windows.Forms.SplitContainer();
        lstBookmarkedManga = new System.Windows.Forms.ListBox();
        btnRemoveAll = new System.Windows.Forms.Button();
        btnRemove = new System.Windows.Forms.Button();
        cmsBookmarkList.SuspendLayout();
        splitContainer1.Panel1.SuspendLayout();
        splitContainer1.Panel2.SuspendLayout();
        splitContainer1.SuspendLayout();
        splitContainer2.Panel1.SuspendLayout();
        splitContainer2.Panel2.SuspendLayout();
        splitContainer2.SuspendLayout();
        SuspendLayout();
        cmsBookmarkList.Items.AddRange(new System.Windows.Forms.ToolStripItem[2] { downloadToolStripMenuItem, readOnlineToolStripMenuItem });
        cmsBookmarkList.Name = "cmsBookmarkList";
        cmsBookmarkList.Size = new System.Drawing.Size(137, 48);
        downloadToolStripMenuItem.Image = Class2.smethod_32();
        downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
        downloadToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
        downloadToolStripMenuItem.Text = "Download";
        downloadToolStripMenuItem.Click += new System.EventHandler(downloadToolStripMenuItem_Click);
        readOnlineToolStripMenuItem.Image = Class2.smethod_63();
        readOnlineToolStripMenuItem.Name = "readOnlineToolStripMenuItem";
        readOnlineToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
        readOnlineToolStripMenuItem.Text = "Read online";
        readOnlineToolStripMenuItem.Click += new System.EventHandler(readOnlineToolStripMenuItem_Click);
        btnSearchOneManga.Image = Class2.smethod_60();
        btnSearchOneManga.Location = new System.Drawing.Point(245, 8);
        btnSearchOneManga.Name = "btnSearchOneManga";
        btnSearchOneManga.Size = new System.Drawing.Size(25, 23);
        btnSearchOneManga.TabIndex = 15;
        toolTip.SetToolTip(btnSearchOneManga, "Search (Press Enter)");
        btnSearchOneManga.UseVisualStyleBackColor = true;
        btnSearchOneManga.Click += new System.EventHandler(btnSearchOneManga_Click);
        btnTransfer.Image = Class2.smethod_66();
        btnTransfer.Location = new System.Drawing.Point(181, 5);
        btnTransfer.Name = "btnTransfer";
        btnTransfer.Size = new System.Drawing.Size(75, 23);
        btnTransfer.TabIndex = 1;
        btnTransfer.Text = "Transfer";
        btnTransfer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        toolTip.SetToolTip(btnTransfer, "Transfer bookmarks to another site");
        btnTransfer.UseVisualStyleBackColor = true;
        btnTransfer.Click += new System.EventHandler(btnTransfer_Click);
        splitContainer1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        splitContainer1.Location = new System.Drawing.Point(0, 0);
        splitContainer1.Name = "splitContainer1";
        splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
        splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
        splitContainer1.Panel1.Controls.Add(btnSearchOneManga);
        splitContainer1.Panel1.Controls.Add(txtSearch);
        splitContainer1.Panel1.Controls.Add(cbbSite);
        splitContainer1.Panel2.Controls.Add(splitContainer2);
        splitContainer1.Size = new System.Drawing.Size(277, 292);
        splitContainer1.SplitterDistance = 37;
        splitContainer1.SplitterWidth = 1;
        splitContainer1.TabIndex = 1;
        txtSearch.Location = new System.Drawing.Point(131, 9);
        txtSearch.Name = "txtSearch";
        txtSearch.Size = new System.Drawing.Size(111, 20);
        txtSearch.TabIndex = 14;
        txtSearch.Text = "Search...";
        txtSearch.Click += new System.EventHandler(txtSearch_Click);
        txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(txtSearch_KeyDown);
        cbbSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbbSite.FormattingEnabled = true;
        cbbSite.Location = new System.Drawing.Point(6, 8);
        cbbSite.Name = "cbbSite";
        cbbSite.Size = new System.Drawing.Size(119, 21);
        cbbSite.TabIndex = 2;
        cbbSite.SelectedIndexChanged += new System.EventHandler(cbbSite_SelectedIndexChanged);
        cbbSite.KeyUp += new System.Windows.Forms.KeyEventHandler(cbbSite_KeyUp);
        splitContainer2.BackColor = System.Drawing.SystemColors.ControlLightLight;
        splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
        splitContainer2.Location = new System.Drawing.Point(0, 0);
        splitContainer2.Name = "splitContainer2";
        splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
        splitContainer2.Panel1.Controls.Add(lstBookmarkedManga);
        splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
        splitContainer2.Panel2.Controls.Add(btnRemoveAll);
        splitContainer2.Panel2.Controls.Add(btnTransfer);
        splitContainer2.Panel2.Controls.Add(btnRemove);
        splitContainer2.Size = new System.Drawing.Size(277, 254);
        splitContainer2.SplitterDistance = 218;
        splitContainer2.SplitterWidth = 1;
        splitContainer2.TabIndex = 1;
        lstBookmarkedManga.BorderStyle = System.Windows.Forms.BorderStyle.None;
        lstBookmarkedManga.ContextMenuStrip = cmsBookmarkList;
        lstBookmarkedManga.Dock = System.Windows.Forms.DockStyle.Fill;
        lstBookmarkedManga.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lstBookmarkedManga.FormattingEnabled = true;
        lstBookmarkedManga.HorizontalScrollbar = true;
        lstBookmarkedManga.Location = new System.Drawing.Point(0, 0);
        lstBookmarkedManga.Name = "lstBookmarkedManga";
        lstBookmarkedManga.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        lstBookmarkedManga.Size = new System.Drawing.Size(275, 216);
        lstBookmarkedManga.TabIndex = 25;
        lstBookmarkedManga.KeyUp += new System.Windows.Forms.KeyEventHandler(lstBookmarkedManga_KeyUp);
        lstBookmarkedManga.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(lstBookmarkedManga_MouseDoubleClick);
        lstBookmarkedManga.MouseDown += new System.Windows.Forms.MouseEventHandler(lstBookmarkedManga_MouseDown);
        btnRemoveAll.Location = new System.Drawing.Point(99, 5);
        btnRemoveAll.Name = "btnRemoveAll";
        btnRemoveAll.Size = new System.Drawing.Size(75, 23);
        btnRemoveAll.TabIndex = 2;
        btnRemoveAll.Text = "Remove All";
        btnRemoveAll.UseVisualStyleBackColor = true;
        btnRemoveAll.Click += new System.EventHandler(btnRemoveAll_Click);
        btnRemove.Image = Class2.smethod_6();
        btnRemove.Location = new System.Drawing.Point(17, 5);
        btnRemove.Name = "btnRemove";
        btnRemove.Size = new System.Drawing.Size(75, 23);
        btnRemove.TabIndex = 0;
        btnRemove.Text = "Remove";
        btnRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        btnRemove.UseVisualStyleBackColor = true;
        btnRemove.Click += new System.EventHandler(btnRemove_Click);
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.ControlLightLight;
        ClientSize = new System.Drawing.Size(277, 292);
        Controls.Add(splitContainer1);
        Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
        MinimizeBox = false;
        Name = "FrmBookmarks";
        ShowInTaskbar = false;
        base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Bookmarks Manager";
        Shown += new System.EventHandler(FrmBookmarks_Shown);
        base.KeyUp += new System.Windows.Forms.KeyEventHandler(FrmBookmarks_KeyUp);
        cmsBookmarkList.ResumeLayout(false);
        splitContainer1.Panel1.ResumeLayout(false);
        splitContainer1.Panel1.PerformLayout();
        splitContainer1.Panel2.ResumeLayout(false);
        splitContainer1.ResumeLayout(false);
        splitContainer2.Panel1.ResumeLayout(false);
        splitContainer2.Panel2.ResumeLayout(false);
        splitContainer2.ResumeLayout(false);
        ResumeLayout(false);
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        int selectedIndex = 0;
        // Each pass removes the lowest selected item, and the indexes shift down. Example: with 3
        // and 5 selected, it removes 3, then the old 5 at index 4.
        while (lstBookmarkedManga.SelectedItems.Count > 0)
        {
            selectedIndex = lstBookmarkedManga.SelectedIndex;
            RemoveBookmark(lstBookmarkedManga.SelectedItems[0].ToString());
            lstBookmarkedManga.Items.RemoveAt(selectedIndex);
        }
        if (lstBookmarkedManga.Items.Count <= 0)
        {
            return;
        }
        // Selects the item just before the last removed position, or the first item if that
        // position was 0. In the example above, index 3 gets selected.
        if (selectedIndex > 0)
        {
            lstBookmarkedManga.SetSelected(selectedIndex - 1, true);
        }
        else
        {
            lstBookmarkedManga.SetSelected(selectedIndex, true);
        }
    }

    private void RemoveBookmark(string itemText)
    {
        GClass63 bookmark = null;
        // In one-site view the list text has no site suffix, so the site name is passed
        // separately.
        if (cbbSite.SelectedIndex > 0)
        {
            bookmark = GClass96.smethod_0(bookmarks, itemText, cbbSite.Text);
        }
        else
        {
            bookmark = GClass96.smethod_1(bookmarks, itemText);
        }
        // If no bookmark matches, the store is unchanged, but the caller still removes the list
        // row.
        if (bookmark != null)
        {
            frmMain.gclass62_1.method_24(bookmark.method_6());
            gdelegate19_0();
        }
    }

    private void btnRemoveAll_Click(object sender, EventArgs e)
    {
        // Removes only the rows currently listed, so with a site chosen only that site's bookmarks
        // go.
        if (MessageBox.Show("Are you sure?", "Notice", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            while (lstBookmarkedManga.Items.Count > 0)
            {
                RemoveBookmark(lstBookmarkedManga.Items[0].ToString());
                lstBookmarkedManga.Items.RemoveAt(0);
            }
        }
    }

    private void cbbSite_SelectedIndexChanged(object sender, EventArgs e)
    {
        lstBookmarkedManga.Items.Clear();
        bookmarks = frmMain.gclass62_1.method_29();
        bookmarks.Sort((GClass63 left, GClass63 right) => left.method_2().CompareTo(right.method_2()));
        if (cbbSite.SelectedIndex > 0)
        {
            foreach (GClass63 item in bookmarks)
            {
                // Bookmarks whose site cannot be resolved from method_6 are left out of both
                // views; the name check ignores case.
                GClass3 site = GClass91.smethod_5(item.method_6());
                if (site != null && site.string_0.ToUpper() == cbbSite.Text.ToUpper())
                {
                    lstBookmarkedManga.Items.Add(string.Format("{0} ({1})", item.method_2(), item.method_4()));
                }
            }
            return;
        }
        foreach (GClass63 item2 in bookmarks)
        {
            GClass3 site2 = GClass91.smethod_5(item2.method_6());
            if (site2 != null)
            {
                lstBookmarkedManga.Items.Add(string.Format("{0} ({1}) - {2}", item2.method_2(), item2.method_4(), site2.string_0));
            }
        }
    }

    private GClass73 GetSelectedManga()
    {
        GClass73 result = null;
        if (lstBookmarkedManga.SelectedItem == null)
        {
            return result;
        }
        // Both branches give smethod_1 the same "name (x) - site" form, because the all-sites text
        // already ends with the site.
        if (cbbSite.Text == GClass90.string_24)
        {
            result = GClass67.smethod_1(lstBookmarkedManga.SelectedItem.ToString());
        }
        else
        {
            result = GClass67.smethod_1(lstBookmarkedManga.SelectedItem.ToString() + " - " + cbbSite.Text);
        }
        return result;
    }

    private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
    {
        GClass73 manga = GetSelectedManga();
        if (manga != null)
        {
            gdelegate20_0(manga, false);
        }
    }

    private void readOnlineToolStripMenuItem_Click(object sender, EventArgs e)
    {
        GClass73 manga = GetSelectedManga();
        if (manga != null)
        {
            gdelegate20_0(manga, true);
        }
    }

    private void lstBookmarkedManga_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // A double-click acts like Download on the selected entry.
        if (lstBookmarkedManga.Items.Count > 0)
        {
            downloadToolStripMenuItem_Click(null, null);
        }
    }

    private void lstBookmarkedManga_MouseDown(object sender, MouseEventArgs e)
    {
        try
        {
            if (e.Button == MouseButtons.Right)
            {
                if (lstBookmarkedManga.Items.Count == 0)
                {
                    downloadToolStripMenuItem.Enabled = false;
                }
                else
                {
                    downloadToolStripMenuItem.Enabled = true;
                }
                // Right-click selects the row under the pointer so the menu acts on it. Below the
                // last row, IndexFromPoint returns -1, SetSelected throws, the catch swallows the
                // exception, and nothing stays selected.
                int num = lstBookmarkedManga.IndexFromPoint(new Point(e.X, e.Y));
                lstBookmarkedManga.ClearSelected();
                lstBookmarkedManga.SetSelected(num, true);
            }
        }
        catch
        {
        }
    }

    private void btnSearchOneManga_Click(object sender, EventArgs e)
    {
        // Search ignores case and surrounding spaces; blank text does nothing.
        string searchText = txtSearch.Text.ToLower().Trim();
        if (searchText == string.Empty)
        {
            return;
        }
        if (lastSearchText != searchText || resetSearch)
        {
            lastFoundIndex = -1;
            lastSearchText = searchText;
            found = false;
            resetSearch = false;
        }
        int i;
        for (i = 0; i < lstBookmarkedManga.Items.Count; i++)
        {
            string text = lstBookmarkedManga.Items[i].ToString();
            // Only the text before the last "(" is matched, which leaves out the "(x)" part and
            // any site suffix. Only rows after the previous hit count.
            if (text.Substring(0, text.LastIndexOf("(")).ToLower().Contains(searchText) && i > lastFoundIndex)
            {
                break;
            }
            // Reaching the end after an earlier hit wraps to the first match through a recursive
            // call. Example: with hits at rows 2 and 7, repeated searches select 2, then 7, then 2
            // again.
            if (i == lstBookmarkedManga.Items.Count - 1 && found)
            {
                lastFoundIndex = -1;
                found = false;
                btnSearchOneManga_Click(this, null);
                return;
            }
        }
        // The loop stopped before the end only because of a break on a match.
        if (i < lstBookmarkedManga.Items.Count)
        {
            lstBookmarkedManga.ClearSelected();
            lstBookmarkedManga.SetSelected(i, true);
            lastFoundIndex = i;
            found = true;
        }
        if (!found)
        {
            MessageBox.Show(this, "Not found!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    private void txtSearch_Click(object sender, EventArgs e)
    {
        txtSearch.Focus();
        txtSearch.SelectAll();
    }

    private void txtSearch_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            // Enter runs the same search, so repeated presses step through the matches.
            btnSearchOneManga_Click(this, new EventArgs());
        }
    }

    private void CloseOnEscape(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            Close();
        }
    }

    private void FrmBookmarks_KeyUp(object sender, KeyEventArgs e)
    {
        CloseOnEscape(e);
    }

    private void cbbSite_KeyUp(object sender, KeyEventArgs e)
    {
        CloseOnEscape(e);
    }

    private void lstBookmarkedManga_KeyUp(object sender, KeyEventArgs e)
    {
        CloseOnEscape(e);
    }

    private void btnTransfer_Click(object sender, EventArgs e)
    {
        FrmBookmarksTransfer frmBookmarksTransfer = new FrmBookmarksTransfer();
        frmBookmarksTransfer.gdelegate21_0 = new FrmBookmarksTransfer.GDelegate21(gdelegate19_0.Invoke);
        frmBookmarksTransfer.ShowDialog(this);
        // This form closes once the transfer dialog returns, whatever that dialog's result.
        Close();
    }

    private void FrmBookmarks_Shown(object sender, EventArgs e)
    {
        // Shown is raised only the first time the form is displayed.
        GClass91.smethod_16();
    }
}
