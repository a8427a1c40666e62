/*
 * Collects chapter candidates for a profile sync from every site except the one selected in the
 * owner form, along with the selected list item and the exact-match flag. Then shows ResultText in
 * a 500x230 message dialog titled with the update button's text.
 */
using System.Windows.Forms;

public sealed partial class ProfileSyncForm
{
  private sealed partial class SyncContext
  {
    public void CollectSelection()
    {
      foreach (object item in this.Owner.sourceSiteCombo.Items)
      {
        string siteName = item.ToString();
        // Sites are compared by their ToString text. For each other site, the ConfigStore is built
        // from resolved text placed around the site name.
        if (siteName != this.Owner.sourceSiteCombo.SelectedItem.ToString())
          this.Candidates.AddRange(new ConfigStore(StringResolver.GetString(-128710682) + siteName + StringResolver.GetString(-128710702), siteName).LoadChapters());
      }
      // Both the combo and the list need a selection here, since SelectedItem.ToString() is called
      // on them.
      this.SelectedItem = this.Owner.sourceList.SelectedItem.ToString();
      this.ExactMatch = this.Owner.exactMatchCheckBox.Checked;
    }

    public void ShowResult()
    {
      MessageDialog dialog = new MessageDialog(this.Owner.updateButton.Text, this.ResultText, 500, 230);
      dialog.ShowDialog(this.Owner);
    }
  }
}
