/*
 * Shows a fixed-size dialog filled by a marquee progress bar, centred on its parent and kept off
 * the taskbar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

public sealed class ProgressForm : Form
{
    private IContainer components;
    private ProgressBar progressBar;

    public ProgressForm()
    {
        this.InitializeComponent();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
        this.progressBar = new ProgressBar();
        this.SuspendLayout();
        this.progressBar.Dock = DockStyle.Fill;
        this.progressBar.Location = new System.Drawing.Point(0, 0);
        this.progressBar.MarqueeAnimationSpeed = 50;
        this.progressBar.Name = StringResolver.GetString(-128703876);
        this.progressBar.Size = new System.Drawing.Size(0x171, 0x14);
        this.progressBar.Style = ProgressBarStyle.Marquee;
        this.progressBar.TabIndex = 0;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(0x171, 0x14);
        base.Controls.Add(this.progressBar);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.Icon = (System.Drawing.Icon) resources.GetObject(StringResolver.GetString(-128690218));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        base.Name = StringResolver.GetString(-128703917);
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.GetString(-128703936);
        base.Shown += new EventHandler(this.ProgressForm_Shown);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// On display it calls AppHelpers.OnDialogShown and does nothing else.
    /// </summary>
    private void ProgressForm_Shown(object sender, EventArgs e)
    {
        AppHelpers.OnDialogShown();
    }
}
