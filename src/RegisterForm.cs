/*
 * Takes a name and key, stores both trimmed under resolved settings keys, calls
 * LicenseManager.RefreshLicenseState, raises Registered with true and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class RegisterForm : Form
{
	public delegate void RegisteredHandler(bool checkOnline);

	public RegisteredHandler Registered;

	private Label nameLabel;

	private TextBox nameTextBox;

	private Label keyLabel;

	private TextBox keyTextBox;

	private Button okButton;

	public RegisterForm()
	{
		InitializeComponent();
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// Both values are stored before RefreshLicenseState is called. Empty text is stored as
		// well.
		AppDefaults.Instance.SetValue(StringResolver.GetString(-128699026), nameTextBox.Text.Trim());
		AppDefaults.Instance.SetValue(StringResolver.GetString(-128699043), keyTextBox.Text.Trim());
		LicenseManager.RefreshLicenseState();
		if (Registered != null)
		{
			Registered(true);
		}
		Close();
	}

	private void InitializeComponent()
	{
		nameLabel = new Label();
		nameTextBox = new TextBox();
		keyLabel = new Label();
		keyTextBox = new TextBox();
		okButton = new Button();
		SuspendLayout();
		nameLabel.Location = new Point(12, 15);
		nameLabel.Size = new Size(40, 13);
		nameLabel.Text = "Name";
		nameTextBox.Location = new Point(58, 12);
		nameTextBox.Size = new Size(250, 20);
		keyLabel.Location = new Point(12, 41);
		keyLabel.Size = new Size(40, 13);
		keyLabel.Text = "Key";
		keyTextBox.Location = new Point(58, 38);
		keyTextBox.Size = new Size(250, 20);
		okButton.Location = new Point(233, 66);
		okButton.Size = new Size(75, 23);
		okButton.Text = "OK";
		okButton.Click += new EventHandler(okButton_Click);
		ClientSize = new Size(320, 101);
		Controls.Add(nameLabel);
		Controls.Add(nameTextBox);
		Controls.Add(keyLabel);
		Controls.Add(keyTextBox);
		Controls.Add(okButton);
		AcceptButton = okButton;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Register";
		ResumeLayout(false);
		PerformLayout();
	}
}
