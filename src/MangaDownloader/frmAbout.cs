/*
 * Shows the installed version and support links, and checks the latest version on a worker thread
 * that the constructor starts. The worker reads the reply, parses it and passes the parsed array
 * to gdelegate1_0 when the reply reports a different version. It then hands the text to show to a
 * LatestVersionDisplay, whose Apply runs on the UI thread through BeginInvoke.
 */
namespace MangaDownloader
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public sealed class frmAbout : Form
    {
        private IContainer components;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label lblVersion;
        private Label lblLatestVersion;
        private Label label16;
        private Label labelVietnam;
        private Label lblChangesLog;
        private Label label2;
        /// <summary>
        /// Called on the worker thread, not the UI thread, with the parsed version array.
        /// </summary>
        public GDelegate1 gdelegate1_0;

        public frmAbout()
        {
            this.InitializeComponent();
            // Appends to the "Version " text that InitializeComponent sets, so it must run after
            // that call.
            this.lblVersion.Text = this.lblVersion.Text + GClass90.string_19;
            // While the check runs, the dialog stays responsive and shows "Connecting... Please
            // wait!".
            this.CreateHandle();
            Thread thread1 = new Thread(new ThreadStart(this.CheckLatestVersion));
            thread1.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAbout));
            this.linkLabel1 = new LinkLabel();
            this.linkLabel2 = new LinkLabel();
            this.label15 = new Label();
            this.label14 = new Label();
            this.label13 = new Label();
            this.lblVersion = new Label();
            this.label2 = new Label();
            this.lblChangesLog = new Label();
            this.labelVietnam = new Label();
            this.lblLatestVersion = new Label();
            this.label16 = new Label();
            base.SuspendLayout();
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.linkLabel1.Location = new Point(240, 0x5b);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(0x84, 15);
            this.linkLabel1.TabIndex = 3;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://jalrelio.example";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.linkLabel2.Location = new Point(0x5d, 0x6f);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new Size(156, 15);
            this.linkLabel2.TabIndex = 3;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "support@jalrelio.example";
            this.linkLabel2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            this.label15.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label15.ForeColor = SystemColors.InfoText;
            this.label15.Location = new Point(0x33, 0x71);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0xcb, 20);
            this.label15.TabIndex = 2;
            this.label15.Text = "- Email:";
            this.label14.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label14.ForeColor = SystemColors.InfoText;
            this.label14.Location = new Point(0x33, 0x5d);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0xcb, 20);
            this.label14.TabIndex = 2;
            this.label14.Text = "- Please report any bugs you found at:";
            this.label13.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label13.Location = new Point(0x1c, 0x40);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0xa1, 0x15);
            this.label13.TabIndex = 1;
            this.label13.Text = "Report bugs, errors:";
            this.lblVersion.Font = new Font("Microsoft Sans Serif", 17f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblVersion.ForeColor = Color.RoyalBlue;
            this.lblVersion.Location = new Point(0xed, 14);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(0xae, 30);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "Version ";
            this.label2.AutoSize = true;
            this.label2.ForeColor = SystemColors.ControlText;
            this.label2.Location = new Point(0x217, 0xdf);
            this.label2.Name = "label2";
            this.label2.Size = new Size(9, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "|";
            this.lblChangesLog.Cursor = Cursors.Hand;
            this.lblChangesLog.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);
            this.lblChangesLog.ForeColor = Color.RoyalBlue;
            this.lblChangesLog.Location = new Point(460, 0xdf);
            this.lblChangesLog.Name = "lblChangesLog";
            this.lblChangesLog.Size = new Size(0x55, 0x13);
            this.lblChangesLog.TabIndex = 5;
            this.lblChangesLog.Text = "Changes log";
            this.lblChangesLog.Click += new EventHandler(this.lblChangesLog_Click);
            this.labelVietnam.Cursor = Cursors.Hand;
            this.labelVietnam.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelVietnam.ForeColor = Color.RoyalBlue;
            this.labelVietnam.Location = new Point(540, 0xdf);
            this.labelVietnam.Name = "labelVietnam";
            this.labelVietnam.Size = new Size(0x6b, 0x13);
            this.labelVietnam.TabIndex = 4;
            this.labelVietnam.Text = "Made in Vietnam";
            this.labelVietnam.Click += new EventHandler(this.labelVietnam_Click);
            this.lblLatestVersion.Cursor = Cursors.Hand;
            this.lblLatestVersion.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblLatestVersion.ForeColor = Color.DodgerBlue;
            this.lblLatestVersion.Location = new Point(0x93, 0x95);
            this.lblLatestVersion.Name = "lblLatestVersion";
            this.lblLatestVersion.Size = new Size(0xe2, 0x15);
            this.lblLatestVersion.TabIndex = 1;
            this.lblLatestVersion.Text = "Connecting... Please wait!";
            this.lblLatestVersion.Click += new EventHandler(this.lblLatestVersion_Click);
            this.label16.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label16.Location = new Point(0x1c, 0x95);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0x7a, 0x15);
            this.label16.TabIndex = 1;
            this.label16.Text = "Latest version:";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x284, 0xf3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.lblChangesLog);
            base.Controls.Add(this.lblVersion);
            base.Controls.Add(this.labelVietnam);
            base.Controls.Add(this.label13);
            base.Controls.Add(this.linkLabel2);
            base.Controls.Add(this.label16);
            base.Controls.Add(this.linkLabel1);
            base.Controls.Add(this.lblLatestVersion);
            base.Controls.Add(this.label15);
            base.Controls.Add(this.label14);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAbout";
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            base.Shown += new EventHandler(this.frmAbout_Shown);
            base.KeyUp += new KeyEventHandler(this.frmAbout_KeyUp);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void CheckLatestVersion()
        {
            // Any exception is swallowed, which leaves the label at its connecting text.
            try
            {
                var display = new LatestVersionDisplay();
                display.form = this;
                display.text = GClass75.smethod_5(GClass90.string_28, null, GClass58.webProxy_0, false, false);
                // An empty reply, or one containing "<html>", counts as a failed connection.
                if ((display.text != string.Empty) && !display.text.Contains("<html>"))
                {
                    string[] array = GClass91.smethod_11(display.text);
                    // When parsing returns null, the raw reply text is shown as it is.
                    if (array != null)
                    {
                        // The last element is the latest version, compared as a string, so any
                        // difference from the installed version raises the callback, not only a
                        // higher version.
                        if (array[array.Length - 1] != GClass90.string_19)
                        {
                            this.gdelegate1_0(array);
                        }
                        display.text = array[array.Length - 1];
                    }
                }
                else
                {
                    display.text = "Can't connect to server";
                }
                // BeginInvoke queues the label update on the UI thread without blocking this
                // worker.
                this.lblLatestVersion.BeginInvoke(new MethodInvoker(display.Apply));
            }
            catch
            {
            }
        }

        private void lblLatestVersion_Click(object sender, EventArgs e)
        {
            Process.Start("http://jalrelio.example");
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://jalrelio.example");
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("mailto:support@jalrelio.example");
        }

        private void labelVietnam_Click(object sender, EventArgs e)
        {
            Process.Start("http://en.wikipedia.org/wiki/Vi%E1%BB%87t_Nam");
        }

        private void lblChangesLog_Click(object sender, EventArgs e)
        {
            Process.Start("http://blog.jalrelio.example/category/jalrelio/manga-downloader/new-releases/");
        }

        private void frmAbout_KeyUp(object sender, KeyEventArgs e)
        {
            // The form sees this key even when a child control has focus, because KeyPreview is
            // set.
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        private void frmAbout_Shown(object sender, EventArgs e)
        {
            GClass91.smethod_16();
        }

        /// <summary>
        /// Carries the result and its form across threads for Apply.
        /// </summary>
        private sealed class LatestVersionDisplay
        {
            public string text;
            public frmAbout form;

            public void Apply()
            {
                this.form.lblLatestVersion.Text = this.text;
            }
        }

        public delegate void GDelegate1(string[] string_0);
    }
}
