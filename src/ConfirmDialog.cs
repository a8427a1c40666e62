/*
 * Shows the given text in a fixed-size modal Yes/No prompt. DontAskAgain takes the check box state
 * only when Yes is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class ConfirmDialog : Form
{
	private Label questionLabel;

	private CheckBox dontAskCheckBox;

	private Button yesButton;

	private Button noButton;

	/// <summary>
	/// Stays false after No, Escape or closing the window, because only the Yes handler copies the
	/// check box.
	/// </summary>
	public bool DontAskAgain = false;

	public ConfirmDialog(string text)
	{
		InitializeComponent();
		questionLabel.Text = text;
	}

	private void yesButton_Click(object sender, EventArgs e)
	{
		DontAskAgain = dontAskCheckBox.Checked;
		DialogResult = DialogResult.Yes;
		Close();
	}

	private void noButton_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.No;
		Close();
	}

	private void InitializeComponent()
	{
		questionLabel = new Label();
		dontAskCheckBox = new CheckBox();
		yesButton = new Button();
		noButton = new Button();
		SuspendLayout();
		questionLabel.Location = new Point(12, 12);
		questionLabel.Size = new Size(296, 40);
		dontAskCheckBox.Location = new Point(12, 58);
		dontAskCheckBox.Size = new Size(296, 20);
		dontAskCheckBox.Text = "Don't ask me again";
		yesButton.Location = new Point(152, 86);
		yesButton.Size = new Size(75, 23);
		yesButton.Text = "Yes";
		yesButton.Click += new EventHandler(yesButton_Click);
		noButton.Location = new Point(233, 86);
		noButton.Size = new Size(75, 23);
		noButton.Text = "No";
		noButton.Click += new EventHandler(noButton_Click);
		ClientSize = new Size(320, 121);
		Controls.Add(questionLabel);
		Controls.Add(dontAskCheckBox);
		Controls.Add(yesButton);
		Controls.Add(noButton);
		AcceptButton = yesButton;
		CancelButton = noButton;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Confirm";
		ResumeLayout(false);
	}
}
