/*
 * A confirmation dialog. It finds one job by filename in the list it is given and fills a text box
 * with each link's title followed by that link's image locations. The Start button invokes
 * Confirmed with the same list and filename and then closes the dialog; the Quit button only
 * closes it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

public sealed class ResultDialog : Form
{
    public delegate void ConfirmHandler(List<DownloadJob> repositoryList, String mangaListFilename);

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox updateOutputTextbox;
    private System.Windows.Forms.Label label_1;
    private System.Windows.Forms.Button updateQuitButton;
    private System.Windows.Forms.Button updateStartButton;
    private System.Collections.Generic.List<DownloadJob> mainRepositoryList;
    private System.String mangaListFilename;
    /// <summary>
    /// This is a public delegate field invoked directly at Start. It must be assigned before the
    /// user clicks Start, or the invocation throws NullReferenceException.
    /// </summary>
    public ConfirmHandler Confirmed;

    public ResultDialog(System.Collections.Generic.List<DownloadJob> repositoryList, String filename)
    {
        InitializeComponent();
        mainRepositoryList = repositoryList;
        mangaListFilename = filename;
        // The filename must name a job in the list. The loop below uses the result without
        // checking it.
        DownloadJob repository = BoardBuilder.FindByName(mainRepositoryList, mangaListFilename);
        foreach (LinkItem tmpChapterItem in repository.GetState().get_manga_map())
        {
            // Each += replaces the whole text box content. A resolved separator follows every
            // title and every link.
            updateOutputTextbox.Text += tmpChapterItem.Title() + StringResolver.GetString(-128703969);
            foreach (string tmpLink in tmpChapterItem.get_imagelocation())
            {
                updateOutputTextbox.Text += tmpLink + StringResolver.GetString(-128703887);
            }
        }
    }

    protected override void Dispose(Boolean disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultDialog));
        updateOutputTextbox = new System.Windows.Forms.TextBox();
        label_1 = new System.Windows.Forms.Label();
        updateStartButton = new System.Windows.Forms.Button();
        updateQuitButton = new System.Windows.Forms.Button();
        SuspendLayout();
        updateOutputTextbox.Location = new System.Drawing.Point(12, 28);
        updateOutputTextbox.Multiline = true;
        updateOutputTextbox.Name = "updateOutputTextbox";
        updateOutputTextbox.ScrollBars = ScrollBars.Both;
        updateOutputTextbox.Size = new System.Drawing.Size(436, 115);
        updateOutputTextbox.TabIndex = 2;
        label_1.AutoSize = true;
        label_1.Location = new System.Drawing.Point(12, 9);
        label_1.Name = "label_1";
        label_1.Size = new System.Drawing.Size(224, 13);
        label_1.TabIndex = 5;
        label_1.Text = StringResolver.GetString(-128704068);
        updateStartButton.Image = ImageResources.GetBitmap30();
        updateStartButton.Location = new System.Drawing.Point(273, 153);
        updateStartButton.Name = "updateStartButton";
        updateStartButton.Size = new System.Drawing.Size(94, 28);
        updateStartButton.TabIndex = 0;
        updateStartButton.Text = StringResolver.GetString(-128704027);
        updateStartButton.TextImageRelation = TextImageRelation.ImageBeforeText;
        updateStartButton.UseVisualStyleBackColor = true;
        updateStartButton.Click += new System.EventHandler(this.updateStartButton_Click);
        updateQuitButton.Location = new System.Drawing.Point(373, 153);
        updateQuitButton.Name = "updateQuitButton";
        updateQuitButton.Size = new System.Drawing.Size(75, 28);
        updateQuitButton.TabIndex = 1;
        updateQuitButton.Text = StringResolver.GetString(-128704054);
        updateQuitButton.UseVisualStyleBackColor = true;
        updateQuitButton.Click += new System.EventHandler(this.updateQuitButton_Click);
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.ButtonHighlight;
        ClientSize = new System.Drawing.Size(460, 191);
        Controls.Add(this.updateQuitButton);
        Controls.Add(this.updateStartButton);
        Controls.Add(this.label_1);
        Controls.Add(this.updateOutputTextbox);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (System.Drawing.Icon)(resources.GetObject("CModifyManga_2.ico"));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "CModifyManga";
        StartPosition = FormStartPosition.CenterParent;
        Text = StringResolver.GetString(-128703957);
        Shown += new System.EventHandler(this.CUpdateChapterForm_Shown);
        ResumeLayout(false);
        PerformLayout();
    }

    private void updateStartButton_Click(Object sender, EventArgs e)
    {
        // The handler runs before Close, so it receives the list while the dialog is still open.
        Confirmed(mainRepositoryList, mangaListFilename);
        Close();
    }

    private void updateQuitButton_Click(Object sender, EventArgs e)
    {
        Close();
    }

    private void CUpdateChapterForm_Shown(Object sender, EventArgs e)
    {
        AppHelpers.OnDialogShown();
    }
}
