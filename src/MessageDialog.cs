/*
 * Shows a resizable message box. The constructor runs the designer layout first, then overrides
 * title, text and size and recenters the OK button. Clicking OK closes the form, and showing it
 * calls a shared AppHelpers hook.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

public sealed class MessageDialog : Form
{
    public MessageDialog(string title, string msg, int w, int h)
    {
        InitializeComponent();
        this.Text = title;
        txtData.Text = msg;
        this.Width = w;
        this.Height = h;
        // This centers the button on the outer width set just above. For example, a width of 400
        // with the 61-pixel button gives a left of 169.
        btnOk.Left = (this.Width - btnOk.Width) / 2;
        btnOk.Focus();
    }

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox txtData;
    private System.Windows.Forms.Button btnOk;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDialog));
        this.txtData = new System.Windows.Forms.TextBox();
        this.btnOk = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // txtData
        // 
        this.txtData.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right;
        this.txtData.Location = new System.Drawing.Point(4, 8);
        this.txtData.Multiline = true;
        this.txtData.Name = "txtData";
        this.txtData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.txtData.Size = new System.Drawing.Size(310, 136);
        this.txtData.TabIndex = 1;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.btnOk.Image = ImageResources.GetBitmap49();
        this.btnOk.Location = new System.Drawing.Point(129, 153);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(61, 26);
        this.btnOk.TabIndex = 0;
        this.btnOk.Text = "OK";
        this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // MessageDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.ClientSize = new System.Drawing.Size(318, 188);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.txtData);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "alert";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "alert";
        this.Shown += new System.EventHandler(this.frmMessageBox_Shown);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

    private void btnOk_Click(object sender, System.EventArgs e)
    {
        this.Close();
    }

    private void frmMessageBox_Shown(object sender, System.EventArgs e)
    {
        AppHelpers.OnDialogShown();
    }
}
