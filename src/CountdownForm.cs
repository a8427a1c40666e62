/*
 * Builds the countdown dialog's controls and wires its button click, one-second timer tick and
 * closing handlers.
 */
using System;
using System.Windows.Forms;

public sealed partial class CountdownForm : Form
{
    private System.ComponentModel.IContainer components;
    private Button btnCancel;
    private Label lblSeconds;
    private Label lblShutdownMessage;
    private Timer tmastart;
    private ToolTip tiptooltip;

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CountdownForm));
        btnCancel = new System.Windows.Forms.Button();
        lblShutdownMessage = new System.Windows.Forms.Label();
        lblSeconds = new System.Windows.Forms.Label();
        tmastart = new System.Windows.Forms.Timer(components);
        tiptooltip = new System.Windows.Forms.ToolTip(components);
        this.SuspendLayout();
        // 
        // btnCancel
        // 
        btnCancel.Location = new System.Drawing.Point(113, 54);
        btnCancel.Name = StringResolver.GetString(-128658702);
        btnCancel.Size = new System.Drawing.Size(75, 23);
        btnCancel.TabIndex = 0;
        btnCancel.Text = StringResolver.GetString(-128706714);
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += new System.EventHandler(btnCancel_Click);
        // 
        // lblShutdownMessage
        // 
        lblShutdownMessage.AutoSize = true;
        lblShutdownMessage.Location = new System.Drawing.Point(38, 8);
        lblShutdownMessage.Name = StringResolver.GetString(-128711578);
        lblShutdownMessage.Size = new System.Drawing.Size(232, 13);
        lblShutdownMessage.TabIndex = 1;
        lblShutdownMessage.Text = StringResolver.GetString(-128658692);
        tiptooltip.SetToolTip(lblShutdownMessage, StringResolver.GetString(-128658636));
        // 
        // lblSeconds
        // 
        lblSeconds.AutoSize = true;
        lblSeconds.Font = new System.Drawing.Font(StringResolver.GetString(-128680316), 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        lblSeconds.ForeColor = System.Drawing.Color.Red;
        lblSeconds.Location = new System.Drawing.Point(132, 25);
        lblSeconds.Name = StringResolver.GetString(-128658576);
        lblSeconds.Size = new System.Drawing.Size(44, 25);
        lblSeconds.TabIndex = 2;
        lblSeconds.Text = StringResolver.GetString(-128658590);
        // 
        // tmastart
        // 
        tmastart.Interval = 1000;
        tmastart.Tick += new System.EventHandler(tmastart_Tick);
        // 
        // tiptooltip
        // 
        tiptooltip.IsBalloon = true;
        // 
        // frmSplash
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        this.ClientSize = new System.Drawing.Size(309, 83);
        this.Controls.Add(lblSeconds);
        this.Controls.Add(lblShutdownMessage);
        this.Controls.Add(btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.GetString(-128690218))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.GetString(-128658584);
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.GetString(-128690153);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmSplash_FormClosing);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
