/*
 * Dialog that asks where manga should be stored. Browse copies the file chosen in an open-file
 * dialog into the text box. OK saves the text to the config store, reloads SiteSettings, passes
 * the constructor's path to AppHelpers.GetLocation and closes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

public sealed partial class FileSelectForm : Form
{
    ConfigStore reg = AppDefaults.Config;
    string path = String.Empty;

    #region Private Methods

    public FileSelectForm(string path)
    {
        InitializeComponent();
        this.path = path;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        if (this.openDir.ShowDialog() == DialogResult.OK)
        {
            this.txtLocation.Text = this.openDir.FileName;
        }
    }

    private void lnkInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start("http://www.vendor.example/app/");
    }

    private void btnExit_Click(object sender, EventArgs e)
    {
        // The value is saved before ReloadSettings so the reload reads it.
        reg.SetValue(StringResolver.GetString(-128702016), this.txtLocation.Text);
        SiteSettings.ReloadSettings();
        AppHelpers.GetLocation(path);
        this.Close();
    }

    #endregion
}
