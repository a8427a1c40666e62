/*
 * Asks for one line of text. OK or Enter trims the text into InputValue. Only a non-empty result
 * sets DialogResult to Yes and closes the dialog. An empty result shows the title in a notice box
 * and keeps the dialog open.
 */
using System;
using System.Windows.Forms;

public sealed class FrmInput : Form
{
	private System.ComponentModel.IContainer components;

	private TextBox txtInput;

	private Button btnOK;

	public string InputValue = string.Empty;

	public FrmInput(string title)
	{
		InitializeComponent();
		Text = title;
	}

	public FrmInput(string title, string initialValue)
	{
		InitializeComponent();
		Text = title;
		txtInput.Text = initialValue;
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		InputValue = txtInput.Text.Trim();
		if (InputValue.Length == 0)
		{
			MessageBox.Show(this, Text, "Notice");
		}
		else
		{
			DialogResult = DialogResult.Yes;
			Close();
		}
	}

	private void txtInput_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			// Passing null sender and args is harmless because btnOK_Click reads neither.
			btnOK_Click(null, null);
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
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmInput));
		txtInput = new System.Windows.Forms.TextBox();
		btnOK = new System.Windows.Forms.Button();
		SuspendLayout();
		txtInput.Location = new System.Drawing.Point(11, 6);
		txtInput.Name = "txtInput";
		txtInput.Size = new System.Drawing.Size(261, 20);
		txtInput.TabIndex = 0;
		txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(txtInput_KeyDown);
		btnOK.Location = new System.Drawing.Point(104, 36);
		btnOK.Name = "btnOK";
		btnOK.Size = new System.Drawing.Size(75, 23);
		btnOK.TabIndex = 1;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += new System.EventHandler(btnOK_Click);
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.ControlLightLight;
		ClientSize = new System.Drawing.Size(283, 63);
		Controls.Add(btnOK);
		Controls.Add(txtInput);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "FrmInput";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Input";
		ResumeLayout(performLayout: false);
		PerformLayout();
	}
}
