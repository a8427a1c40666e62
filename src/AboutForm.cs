/*
 * Shows a fixed-size About dialog with the program version and clickable labels that open web
 * pages or a mail client through Process.Start. The constructor builds the controls, makes sure
 * the window handle exists and then starts a background thread that downloads version text. That
 * thread reports a differing version through ResultHandler and sends a MessageBox back to the UI
 * thread with BeginInvoke. Escape closes the dialog because KeyPreview lets the form see key
 * presses before its child controls do.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

#endregion Using Directives

public sealed class AboutForm : Form {

	public delegate void ResultCallback(string[] wList);
	/// <summary>
	/// Runs on the background thread, not the UI thread. It receives every downloaded line when the
	/// last line differs from Constants.ProgramVersion.
	/// </summary>
	public ResultCallback ResultHandler = null;

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.LinkLabel linkLabel_SfsOtros;
	private System.Windows.Forms.LinkLabel linkLabel_JalreLioIcs;
	private System.Windows.Forms.Label label_SfsHttp;
	private System.Windows.Forms.Label label_FileSolutionsHttp;
	private System.Windows.Forms.Label label_SfsTit;
	private System.Windows.Forms.Label label_JalreLioInc;
	private System.Windows.Forms.Label label_SfsAct;
	private System.Windows.Forms.Label label_SfsInfo;
	private System.Windows.Forms.Label textBox_VersionInfo;
	private System.Windows.Forms.Label label_JalreLioAct;
	private System.Windows.Forms.Label label_VersionNum;

	#region Constructors

	public AboutForm(){
		InitializeComponent();

		label_JalreLioInc.Text += Constants.ProgramVersion;

		// BeginInvoke in CheckVersion needs a window handle to marshal onto the UI thread.
		// Creating the handle here, before the thread starts, gives that call a target even if the
		// download finishes before the form is shown.
		this.CreateHandle();
		Thread thread = new Thread(CheckVersion);
		thread.Start();
	}

	protected override void Dispose(bool disposing) {
          if (disposing && (components != null)) {
               components.Dispose();
          }
          base.Dispose(disposing);
    }

	#endregion Constructors

	#region Private Methods

	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
		this.linkLabel_SfsOtros = new System.Windows.Forms.LinkLabel();
		this.linkLabel_JalreLioIcs = new System.Windows.Forms.LinkLabel();
		this.label_SfsHttp = new System.Windows.Forms.Label();
		this.label_FileSolutionsHttp = new System.Windows.Forms.Label();
		this.label_SfsTit = new System.Windows.Forms.Label();
		this.label_JalreLioInc = new System.Windows.Forms.Label();
		this.label_VersionNum = new System.Windows.Forms.Label();
		this.label_JalreLioAct = new System.Windows.Forms.Label();
		this.textBox_VersionInfo = new System.Windows.Forms.Label();
		this.label_SfsAct = new System.Windows.Forms.Label();
		this.label_SfsInfo = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// linkLabel_SfsOtros
		// 
		this.linkLabel_SfsOtros.AutoSize = true;
		this.linkLabel_SfsOtros.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.linkLabel_SfsOtros.Location = new System.Drawing.Point(240, 91);
		this.linkLabel_SfsOtros.Name = "linkLabel_SfsOtros";
		this.linkLabel_SfsOtros.Size = new System.Drawing.Size(132, 15);
		this.linkLabel_SfsOtros.TabIndex = 3;
		this.linkLabel_SfsOtros.TabStop = true;
		this.linkLabel_SfsOtros.Text = "Domestika.org";
		this.linkLabel_SfsOtros.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_SfsOtros_LinkClicked);
		// 
		// linkLabel_JalreLioIcs
		// 
		this.linkLabel_JalreLioIcs.AutoSize = true;
		this.linkLabel_JalreLioIcs.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.linkLabel_JalreLioIcs.Location = new System.Drawing.Point(93, 111);
		this.linkLabel_JalreLioIcs.Name = "linkLabel_JalreLioIcs";
		this.linkLabel_JalreLioIcs.Size = new System.Drawing.Size(156, 15);
		this.linkLabel_JalreLioIcs.TabIndex = 3;
		this.linkLabel_JalreLioIcs.TabStop = true;
		this.linkLabel_JalreLioIcs.Text = "support@software-maker.example";
		this.linkLabel_JalreLioIcs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_JalreLioIcs_LinkClicked);
		// 
		// label_SfsHttp
		// 
		this.label_SfsHttp.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_SfsHttp.ForeColor = System.Drawing.SystemColors.InfoText;
		this.label_SfsHttp.Location = new System.Drawing.Point(51, 113);
		this.label_SfsHttp.Name = "label_SfsHttp";
		this.label_SfsHttp.Size = new System.Drawing.Size(203, 20);
		this.label_SfsHttp.TabIndex = 2;
		this.label_SfsHttp.Text = "http://software-maker.example/";
		// 
		// label_FileSolutionsHttp
		// 
		this.label_FileSolutionsHttp.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_FileSolutionsHttp.ForeColor = System.Drawing.SystemColors.InfoText;
		this.label_FileSolutionsHttp.Location = new System.Drawing.Point(51, 93);
		this.label_FileSolutionsHttp.Name = "label_FileSolutionsHttp";
		this.label_FileSolutionsHttp.Size = new System.Drawing.Size(203, 20);
		this.label_FileSolutionsHttp.TabIndex = 2;
		this.label_FileSolutionsHttp.Text = "http://www.creative-partner.example/";
		// 
		// label_SfsTit
		// 
		this.label_SfsTit.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_SfsTit.Location = new System.Drawing.Point(28, 64);
		this.label_SfsTit.Name = "label_SfsTit";
		this.label_SfsTit.Size = new System.Drawing.Size(161, 21);
		this.label_SfsTit.TabIndex = 1;
		this.label_SfsTit.Text = "File Solutions:";
		// 
		// label_JalreLioInc
		// 
		this.label_JalreLioInc.Font = new System.Drawing.Font("Segoe UI", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_JalreLioInc.ForeColor = System.Drawing.Color.RoyalBlue;
		this.label_JalreLioInc.Location = new System.Drawing.Point(237, 14);
		this.label_JalreLioInc.Name = "label_JalreLioInc";
		this.label_JalreLioInc.Size = new System.Drawing.Size(174, 30);
		this.label_JalreLioInc.TabIndex = 0;
		this.label_JalreLioInc.Text = "JalreLio  ";
		// 
		// label_VersionNum
		// 
		this.label_VersionNum.AutoSize = true;
		this.label_VersionNum.ForeColor = System.Drawing.SystemColors.ControlText;
		this.label_VersionNum.Location = new System.Drawing.Point(535, 223);
		this.label_VersionNum.Name = "label_VersionNum";
		this.label_VersionNum.Size = new System.Drawing.Size(9, 13);
		this.label_VersionNum.TabIndex = 6;
		this.label_VersionNum.Text = ":";
		// 
		// label_JalreLioAct
		// 
		this.label_JalreLioAct.Cursor = System.Windows.Forms.Cursors.Hand;
		this.label_JalreLioAct.Font = new System.Drawing.Font("Segoe UI", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_JalreLioAct.ForeColor = System.Drawing.Color.RoyalBlue;
		this.label_JalreLioAct.Location = new System.Drawing.Point(460, 223);
		this.label_JalreLioAct.Name = "label_JalreLioAct";
		this.label_JalreLioAct.Size = new System.Drawing.Size(85, 19);
		this.label_JalreLioAct.TabIndex = 5;
		this.label_JalreLioAct.Text = "www.software-maker.example";
		this.label_JalreLioAct.Click += new System.EventHandler(this.label_JalreLioAct_Click);
		// 
		// textBox_VersionInfo
		// 
		this.textBox_VersionInfo.Cursor = System.Windows.Forms.Cursors.Hand;
		this.textBox_VersionInfo.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.textBox_VersionInfo.ForeColor = System.Drawing.Color.RoyalBlue;
		this.textBox_VersionInfo.Location = new System.Drawing.Point(540, 223);
		this.textBox_VersionInfo.Name = "textBox_VersionInfo";
		this.textBox_VersionInfo.Size = new System.Drawing.Size(107, 19);
		this.textBox_VersionInfo.TabIndex = 4;
		this.textBox_VersionInfo.Text = "Check Latest Version !!";
		this.textBox_VersionInfo.Click += new System.EventHandler(this.textBox_VersionInfo_Click);
		// 
		// label_SfsAct
		// 
		this.label_SfsAct.Cursor = System.Windows.Forms.Cursors.Hand;
		this.label_SfsAct.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_SfsAct.ForeColor = System.Drawing.Color.DodgerBlue;
		this.label_SfsAct.Location = new System.Drawing.Point(147, 149);
		this.label_SfsAct.Name = "label_SfsAct";
		this.label_SfsAct.Size = new System.Drawing.Size(226, 21);
		this.label_SfsAct.TabIndex = 1;
		this.label_SfsAct.Text = "www.creative-partner.example";
		this.label_SfsAct.Click += new System.EventHandler(this.label_SfsAct_Click);
		// 
		// label_SfsInfo
		// 
		this.label_SfsInfo.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_SfsInfo.Location = new System.Drawing.Point(28, 149);
		this.label_SfsInfo.Name = "label_SfsInfo";
		this.label_SfsInfo.Size = new System.Drawing.Size(122, 21);
		this.label_SfsInfo.TabIndex = 1;
		this.label_SfsInfo.Text = "www.domestika.org";
		// 
		// AboutNew
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(644, 243);
		this.Controls.Add(this.label_VersionNum);
		this.Controls.Add(this.label_JalreLioAct);
		this.Controls.Add(this.label_JalreLioInc);
		this.Controls.Add(this.textBox_VersionInfo);
		this.Controls.Add(this.label_SfsTit);
		this.Controls.Add(this.linkLabel_JalreLioIcs);
		this.Controls.Add(this.label_SfsInfo);
		this.Controls.Add(this.linkLabel_SfsOtros);
		this.Controls.Add(this.label_SfsAct);
		this.Controls.Add(this.label_SfsHttp);
		this.Controls.Add(this.label_FileSolutionsHttp);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.KeyPreview = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "AboutNew";
		this.ShowInTaskbar = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "About";
		this.Shown += new System.EventHandler(this.AboutForm_Shown);
		this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AboutForm_KeyUp);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// The last line of the downloaded text is taken as the published version. For example, if the
	/// response splits into "notes" and "2.0" while ProgramVersion is "1.9", the handler gets both
	/// lines and the box shows "2.0". Any exception is swallowed, so in that case no box appears.
	/// </summary>
	private void CheckVersion(){
		try {
			string version;
			string[] versionInfo;

			version = HttpFetcher.DownloadPage(Constants.UpdateCheckUrl, null, SiteSettings.Proxy, false, false);

			// An empty response, or a page with the "Not implemented" heading, is replaced by a
			// fallback message instead of being parsed.
			if((version == string.Empty)||(version.Contains("<h1>Not implemented</h1>"))){
				version = "Check Latest Version page: - Web Access Problem -\n(http://www.software-maker.example/#downloads_new)";
			}
			else{
				versionInfo = AppHelpers.SplitLines(version);
				if(versionInfo != null){
					if(versionInfo[versionInfo.Length - 1] != Constants.ProgramVersion){
						this.ResultHandler.Invoke(versionInfo);
					}
					version = versionInfo[versionInfo.Length - 1];
				}
			}

			label_SfsAct.BeginInvoke(new MethodInvoker(delegate{
				MessageBox.Show(version);
			}));
		}
		catch { }
	}

	private void label_SfsAct_Click(object sender, EventArgs e){
		Process.Start("http://www.creative-partner.example/");
	}

	private void linkLabel_SfsOtros_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Process.Start("http://www.creative-partner.example/");
	}

	private void linkLabel_JalreLioIcs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Process.Start("mailto:support@software-maker.example");
	}

	private void linkLabel_Partner_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Process.Start("http://www.creative-partner.example/");
	}

	private void linkLabel_Coffee_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Process.Start("https://www.buymeacoffee.com/example");
	}

	private void linkLabel_Donate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Process.Start("https://www.paypal.com/donate/?hosted_button_id=YOUR_BUTTON_ID");
	}

	private void textBox_VersionInfo_Click(object sender, EventArgs e)
	{
		Process.Start("http://www.domestika.org");
	}

	private void label_JalreLioAct_Click(object sender, EventArgs e)
	{
		Process.Start("http://www.software-maker.example/#downloads_new");
	}

	private void AboutForm_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			this.Close();
		}
	}

	private void AboutForm_Shown(object sender, EventArgs e)
	{
		AppHelpers.OnDialogShown();
	}

	#endregion Private Methods

}
