using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class FileSelectForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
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
        this.lblVersion = new System.Windows.Forms.Label();
        this.btnOK = new System.Windows.Forms.Button();
        this.txtLocation = new System.Windows.Forms.TextBox();
        this.lblInfo1 = new System.Windows.Forms.Label();
        this.lnkInfo = new System.Windows.Forms.LinkLabel();
        this.openDir = new System.Windows.Forms.OpenFileDialog();
        this.btnExit = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lblVersion
        // 
        this.lblVersion.AutoSize = true;
        this.lblVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblVersion.Location = new System.Drawing.Point(12, 13);
        this.lblVersion.Name = "lblVersion";
        this.lblVersion.Size = new System.Drawing.Size(256, 13);
        this.lblVersion.TabIndex = 6;
        this.lblVersion.Text = "Where would you like your manga to be located?";
        // 
        // btnOK
        // 
        this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btnOK.Location = new System.Drawing.Point(291, 31);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(58, 23);
        this.btnOK.TabIndex = 5;
        this.btnOK.Text = "Browse";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // txtLocation
        // 
        this.txtLocation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtLocation.Location = new System.Drawing.Point(13, 32);
        this.txtLocation.Name = "txtLocation";
        this.txtLocation.Size = new System.Drawing.Size(272, 21);
        this.txtLocation.TabIndex = 4;
        // 
        // lblInfo1
        // 
        this.lblInfo1.AutoSize = true;
        this.lblInfo1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblInfo1.Location = new System.Drawing.Point(12, 108);
        this.lblInfo1.Name = "lblInfo1";
        this.lblInfo1.Size = new System.Drawing.Size(236, 13);
        this.lblInfo1.TabIndex = 7;
        this.lblInfo1.Text = "For more information about JalreLio, please visit: ";
        // 
        // lnkInfo
        // 
        this.lnkInfo.AutoSize = true;
        this.lnkInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lnkInfo.LinkColor = System.Drawing.Color.RoyalBlue;
        this.lnkInfo.Location = new System.Drawing.Point(247, 108);
        this.lnkInfo.Name = "lnkInfo";
        this.lnkInfo.Size = new System.Drawing.Size(32, 13);
        this.lnkInfo.TabIndex = 8;
        this.lnkInfo.TabStop = true;
        this.lnkInfo.Text = "here";
        this.lnkInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInfo_LinkClicked);
        // 
        // btnExit
        // 
        this.btnExit.Location = new System.Drawing.Point(143, 68);
        this.btnExit.Name = "btnExit";
        this.btnExit.Size = new System.Drawing.Size(75, 23);
        this.btnExit.TabIndex = 9;
        this.btnExit.Text = "&OK";
        this.btnExit.UseVisualStyleBackColor = true;
        this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
        // 
        // FileSelectForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(360, 130);
        this.Controls.Add(this.btnExit);
        this.Controls.Add(this.lnkInfo);
        this.Controls.Add(this.lblInfo1);
        this.Controls.Add(this.lblVersion);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.txtLocation);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "GetLocation";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Manga Location";
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.TextBox txtLocation;
    private System.Windows.Forms.Label lblInfo1;
    private System.Windows.Forms.LinkLabel lnkInfo;
    private System.Windows.Forms.OpenFileDialog openDir;
    private System.Windows.Forms.Button btnExit;
}
