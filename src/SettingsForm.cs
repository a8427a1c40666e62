/*
 * A small dialog that packs chosen data files from the current working directory into one .hwr
 * archive, or unpacks such an archive back into that directory. Each checked box adds one file to
 * the list that cmdCache_Click hands to ZipHelper.ZipFiles. cmdLoad_Click unzips the chosen
 * archive and then invokes CompletedHandler so the owner can respond to the restored files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed class SettingsForm : System.Windows.Forms.Form
{

    /// <summary>
    /// Set by the owner before the form is shown; cmdLoad_Click invokes it with no arguments.
    /// </summary>
    public SettingsForm.CompletedCallback CompletedHandler;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Create Cache Window
    /// </summary>
    public SettingsForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Save Caching Properties
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cmdCache_Click(object sender, System.EventArgs e)
    {
        try
        {
            // Collects full paths of the checked files; if no box is checked, the list handed to
            // ZipFiles is empty.
            List<string> lst1 = new List<string>();

            if (chkStockDownloads.Checked)
            {
                lst1.Add(Path.Combine(Environment.CurrentDirectory, Constants.BookmarksFile));
            }

            if (chkMangaInfo.Checked)
            {
                lst1.Add(Path.Combine(Environment.CurrentDirectory, Constants.SettingsFile));
            }

            if (chkMangaChapters.Checked)
            {
                lst1.Add(Path.Combine(Environment.CurrentDirectory, Constants.DownloadedLinksFile));
            }

            if (chkFoundChapters.Checked)
            {
                lst1.Add(Path.Combine(Environment.CurrentDirectory, Constants.FilterProfilesFile));
            }

            if (chkConfiguration.Checked)
            {
                lst1.Add(Path.Combine(Environment.CurrentDirectory, Constants.DownloadsFile));
            }

            // Cancelling the save dialog writes nothing and leaves the form open.
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                ZipHelper.ZipFiles(lst1, saveFileDialog1.FileName);

                MessageBox.Show("Caching Successful !");

                this.Close();
            }
        }
        catch (Exception ex)
        {
            // Any exception, from the dialog or from zipping, is shown to the user and the form
            // stays open.
            ErrorLog.ShowMessage(ex.Message);
        }
    }

    /// <summary>
    /// Load Caching Properties
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cmdLoad_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Files are extracted into the current working directory, the same place the cache
                // step reads them from.
                ZipHelper.UnzipArchive(openFileDialog1.FileName, Environment.CurrentDirectory);
                MessageBox.Show("Loading Configuration Successful !");
                this.Close();
            }

            // This runs whether or not a file was chosen, after the form has been closed on
            // success.
            CompletedHandler();
        }
        catch (Exception ex)
        {
            ErrorLog.ShowMessage(ex.Message);
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Disposes designer-held components before the base form tears down its controls.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
        this.chkStockDownloads = new System.Windows.Forms.CheckBox();
        this.chkMangaInfo = new System.Windows.Forms.CheckBox();
        this.chkMangaChapters = new System.Windows.Forms.CheckBox();
        this.chkFoundChapters = new System.Windows.Forms.CheckBox();
        this.chkConfiguration = new System.Windows.Forms.CheckBox();
        this.cmdCache = new System.Windows.Forms.Button();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        this.cmdLoad = new System.Windows.Forms.Button();
        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        this.SuspendLayout();
        // 
        // chkStockDownloads
        // 
        this.chkStockDownloads.AutoSize = true;
        this.chkStockDownloads.Checked = true;
        this.chkStockDownloads.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkStockDownloads.Location = new System.Drawing.Point(24, 20);
        this.chkStockDownloads.Name = "chkStockDownloads";
        this.chkStockDownloads.Size = new System.Drawing.Size(79, 17);
        this.chkStockDownloads.TabIndex = 0;
        this.chkStockDownloads.Text = "Books List";
        this.chkStockDownloads.UseVisualStyleBackColor = true;
        // 
        // chkMangaInfo
        // 
        this.chkMangaInfo.AutoSize = true;
        this.chkMangaInfo.Checked = true;
        this.chkMangaInfo.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkMangaInfo.Location = new System.Drawing.Point(24, 43);
        this.chkMangaInfo.Name = "chkMangaInfo";
        this.chkMangaInfo.Size = new System.Drawing.Size(133, 17);
        this.chkMangaInfo.TabIndex = 1;
        this.chkMangaInfo.Text = "Books Information";
        this.chkMangaInfo.UseVisualStyleBackColor = true;
        // 
        // chkMangaChapters
        // 
        this.chkMangaChapters.AutoSize = true;
        this.chkMangaChapters.Checked = true;
        this.chkMangaChapters.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkMangaChapters.Location = new System.Drawing.Point(24, 66);
        this.chkMangaChapters.Name = "chkMangaChapters";
        this.chkMangaChapters.Size = new System.Drawing.Size(107, 17);
        this.chkMangaChapters.TabIndex = 2;
        this.chkMangaChapters.Text = "Books Volumes";
        this.chkMangaChapters.UseVisualStyleBackColor = true;
        // 
        // chkFoundChapters
        // 
        this.chkFoundChapters.AutoSize = true;
        this.chkFoundChapters.Checked = true;
        this.chkFoundChapters.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkFoundChapters.Location = new System.Drawing.Point(24, 89);
        this.chkFoundChapters.Name = "chkFoundChapters";
        this.chkFoundChapters.Size = new System.Drawing.Size(158, 17);
        this.chkFoundChapters.TabIndex = 3;
        this.chkFoundChapters.Text = "Books Volumes Finder";
        this.chkFoundChapters.UseVisualStyleBackColor = true;
        // 
        // chkConfiguration
        // 
        this.chkConfiguration.AutoSize = true;
        this.chkConfiguration.Checked = true;
        this.chkConfiguration.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkConfiguration.Location = new System.Drawing.Point(24, 112);
        this.chkConfiguration.Name = "chkConfiguration";
        this.chkConfiguration.Size = new System.Drawing.Size(55, 17);
        this.chkConfiguration.TabIndex = 4;
        this.chkConfiguration.Text = "Config";
        this.chkConfiguration.UseVisualStyleBackColor = true;
        // 
        // cmdCache
        // 
        this.cmdCache.Location = new System.Drawing.Point(33, 149);
        this.cmdCache.Name = "cmdCache";
        this.cmdCache.Size = new System.Drawing.Size(75, 23);
        this.cmdCache.TabIndex = 5;
        this.cmdCache.Text = "Cache";
        this.cmdCache.UseVisualStyleBackColor = true;
        this.cmdCache.Click += new System.EventHandler(this.cmdCache_Click);
        // 
        // saveFileDialog1
        // 
        this.saveFileDialog1.Filter = "Files (*.hwr)|*.hwr";
        // 
        // cmdLoad
        // 
        this.cmdLoad.Location = new System.Drawing.Point(119, 149);
        this.cmdLoad.Name = "cmdLoad";
        this.cmdLoad.Size = new System.Drawing.Size(75, 23);
        this.cmdLoad.TabIndex = 6;
        this.cmdLoad.Text = "Load";
        this.cmdLoad.UseVisualStyleBackColor = true;
        this.cmdLoad.Click += new System.EventHandler(this.cmdLoad_Click);
        // 
        // openFileDialog1
        // 
        this.openFileDialog1.Filter = "Files (*.hwr)|*.hwr";
        // 
        // frmCacheConfig
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(227, 189);
        this.Controls.Add(this.cmdLoad);
        this.Controls.Add(this.cmdCache);
        this.Controls.Add(this.chkConfiguration);
        this.Controls.Add(this.chkFoundChapters);
        this.Controls.Add(this.chkMangaChapters);
        this.Controls.Add(this.chkMangaInfo);
        this.Controls.Add(this.chkStockDownloads);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmCacheConfig";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Cache";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion


    /// <summary>
    /// Takes no arguments; the owner's handler has to reread any state it needs on its own.
    /// </summary>
    public delegate void CompletedCallback();
    /// <summary>
    /// The five check boxes choose which files cmdCache_Click puts into the archive; all start
    /// checked.
    /// </summary>
    private CheckBox chkStockDownloads;
    private CheckBox chkMangaInfo;
    private CheckBox chkMangaChapters;
    private CheckBox chkFoundChapters;
    private CheckBox chkConfiguration;
    private Button cmdCache;
    private SaveFileDialog saveFileDialog1;
    private Button cmdLoad;
    private OpenFileDialog openFileDialog1;
}
