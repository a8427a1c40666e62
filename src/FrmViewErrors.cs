/*
 * Builds a fixed-size dialog that lists, under each chapter's name and a dashed rule, that
 * chapter's error strings, taken from the item found by name in the given list. Redownload hands
 * the same list and name back through onRedownload and then closes. Cancel only closes.
 * onRedownload must be assigned before Redownload is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

public sealed class FrmViewErrors : Form
{
	public delegate void RedownloadHandler(List<MangaItem> mangaItems, string mangaName);

	private IContainer components;

	private TextBox txtErrors;

	private Label label1;

	private Button btnDownload;

	private Button btnCancel;

	public RedownloadHandler onRedownload;

	private List<MangaItem> mangaItems;

	private string mangaName;

	public FrmViewErrors(List<MangaItem> items, string name)
	{
		InitializeComponent();
		mangaItems = items;
		mangaName = name;
		// Each step appends to the text box, so chapters appear in list order. A chapter with no
		// errors still shows its heading.
		MangaItem mangaItem = MangaItemHelper.FindByName(mangaItems, mangaName);
		foreach (ChapterInfo chapter in mangaItem.GetChapterList().GetChapters())
		{
			TextBox textBox = txtErrors;
			textBox.Text = textBox.Text + chapter.GetName() + "\r\n-----------\r\n";
			foreach (string item in chapter.GetErrors())
			{
				TextBox textBox2 = txtErrors;
				textBox2.Text = textBox2.Text + item + "\r\n\r\n";
			}
		}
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
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmViewErrors));
		txtErrors = new System.Windows.Forms.TextBox();
		label1 = new System.Windows.Forms.Label();
		btnDownload = new System.Windows.Forms.Button();
		btnCancel = new System.Windows.Forms.Button();
		SuspendLayout();
		txtErrors.Location = new System.Drawing.Point(12, 28);
		txtErrors.Multiline = true;
		txtErrors.Name = "txtErrors";
		txtErrors.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		txtErrors.Size = new System.Drawing.Size(436, 115);
		txtErrors.TabIndex = 2;
		label1.AutoSize = true;
		label1.Location = new System.Drawing.Point(12, 9);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(224, 13);
		label1.TabIndex = 5;
		label1.Text = "Got error while downloading the following files:";
		btnDownload.Image = global::AppResources.GetDownloadImage();
		btnDownload.Location = new System.Drawing.Point(273, 153);
		btnDownload.Name = "btnDownload";
		btnDownload.Size = new System.Drawing.Size(94, 28);
		btnDownload.TabIndex = 0;
		btnDownload.Text = "Redownload";
		btnDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		btnDownload.UseVisualStyleBackColor = true;
		btnDownload.Click += new System.EventHandler(btnDownload_Click);
		btnCancel.Location = new System.Drawing.Point(373, 153);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new System.Drawing.Size(75, 28);
		btnCancel.TabIndex = 1;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += new System.EventHandler(btnCancel_Click);
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.ButtonHighlight;
		ClientSize = new System.Drawing.Size(460, 191);
		Controls.Add(btnCancel);
		Controls.Add(btnDownload);
		Controls.Add(label1);
		Controls.Add(txtErrors);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "FrmViewErrors";
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Show error(s)";
		Shown += new System.EventHandler(FrmViewErrors_Shown);
		ResumeLayout(performLayout: false);
		PerformLayout();
	}

	private void btnDownload_Click(object sender, EventArgs e)
	{
		onRedownload(mangaItems, mangaName);
		Close();
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void FrmViewErrors_Shown(object sender, EventArgs e)
	{
		UiHelper.ShowNotice();
	}
}
