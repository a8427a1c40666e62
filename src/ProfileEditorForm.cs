/*
 * A dialog edits a list filter through three-state genre boxes, text fields, a status list, option
 * boxes, a match-mode radio pair and a named-profile section. The constructor copies a given
 * filter into the controls with ShowFilter. ReadFilter later copies the controls back into the
 * shared currentFilter field. OK hands currentFilter to Callback and closes the dialog. The
 * profile buttons read and write configStore, then rebuild the combo box, whose item 0 is always
 * the "new profile" entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ProfileEditorForm : Form
{    
    /// <summary>
    /// Has to be assigned before the user presses OK or Enter, because OkButton_Click invokes it
    /// directly.
    /// </summary>
    public ProfileCallback Callback;

#region Member variables
    private IContainer components;
    private GroupBox genresGroupBox;
    private CheckBox genreCheckBox0;
    private CheckBox genreCheckBox4;
    private CheckBox genreCheckBox3;
    private CheckBox genreCheckBox2;
    private CheckBox genreCheckBox1;
    private CheckBox genreCheckBox8;
    private CheckBox genreCheckBox7;
    private CheckBox genreCheckBox6;
    private CheckBox genreCheckBox11;
    private CheckBox genreCheckBox10;
    private CheckBox genreCheckBox9;
    private CheckBox genreCheckBox12;
    private CheckBox genreCheckBox14;
    private CheckBox genreCheckBox13;
    private CheckBox genreCheckBox15;
    private CheckBox genreCheckBox19;
    private CheckBox genreCheckBox18;
    private CheckBox genreCheckBox17;
    private CheckBox genreCheckBox16;
    private CheckBox genreCheckBox22;
    private CheckBox genreCheckBox21;
    private CheckBox genreCheckBox20;
    private CheckBox genreCheckBox24;
    private CheckBox genreCheckBox23;
    private CheckBox genreCheckBox25;
    private CheckBox genreCheckBox26;
    private CheckBox genreCheckBox30;
    private CheckBox genreCheckBox29;
    private CheckBox genreCheckBox28;
    private CheckBox genreCheckBox27;
    private CheckBox genreCheckBox37;
    private CheckBox genreCheckBox36;
    private CheckBox genreCheckBox35;
    private CheckBox genreCheckBox34;
    private CheckBox genreCheckBox33;
    private CheckBox genreCheckBox32;
    private CheckBox genreCheckBox31;
    private CheckBox genreCheckBox5;
    private ToolTip toolTip;
    private GroupBox detailsGroupBox;
    private TextBox artistTextBox;
    private Label yearLabel;
    private TextBox authorTextBox;
    private Label authorLabel;
    private TextBox summaryTextBox;
    private Label artistLabel;
    private ComboBox statusComboBox;
    private Label statusLabel;
    private Button okButton;
    private PictureBox helpPictureBox;
    private CheckBox optionCheckBox1;
    private TextBox titleTextBox;
    private Label titleLabel;
    private CheckBox optionCheckBox3;
    private CheckBox optionCheckBox2;
    private RadioButton secondModeRadioButton;
    private RadioButton firstModeRadioButton;
    private TextBox extraGenresTextBox;
    private Label extraGenresLabel;
    private GroupBox profilesGroupBox;
    private ComboBox profileComboBox;
    private Button saveProfileButton;
    private Button loadProfileButton;
    private Button deleteProfileButton;
    /// <summary>
    /// Filled by ShowFilter from the CheckBox children of genresGroupBox, so ReadFilter sees only
    /// boxes ShowFilter has collected.
    /// </summary>
    private List<CheckBox> genreCheckBoxes = new List<CheckBox>();
    /// <summary>
    /// Sorted copy of the stored profiles; LoadProfileButton_Click searches it by name.
    /// </summary>
    private List<ListFilter> profiles = new List<ListFilter>();
    private ConfigStore configStore = AppDefaults.FilterProfiles;
    /// <summary>
    /// Target of ReadFilter and the value passed to Callback. Loading a profile replaces it with
    /// that entry from profiles, so later reads write into that entry.
    /// </summary>
    private ListFilter currentFilter = new ListFilter();
    /// <summary>
    /// Text of combo item 0. It marks the "new profile" slot and is refused as a name when saving.
    /// </summary>
    private string newProfileEntry = StringResolver.GetString(-128669387);
#endregion

    public ProfileEditorForm(ListFilter filter)
    {
        this.InitializeComponent();

        // Item 0 is an empty status and is selected by default; ShowFilter may later overwrite the
        // text.
        statusComboBox.Items.Add(string.Empty);
        statusComboBox.Items.Add(StringResolver.GetString(-128687156));
        statusComboBox.Items.Add(StringResolver.GetString(-128687042));
        statusComboBox.SelectedIndex = 0;

        // The list is loaded before SelectProfile, which searches the combo items. ShowFilter must
        // run before any ReadFilter, since it builds genreCheckBoxes.
        this.LoadProfileList();        
        this.ShowFilter(filter);
        SelectProfile(filter);
        this.AttachKeyUpHandlers();
    }
        
    /// <summary>
    /// Rebuilds the combo box from the store and leaves item 0 selected, which fires
    /// SelectedIndexChanged and disables Delete.
    /// </summary>
    private void LoadProfileList()
    {
        profileComboBox.Items.Clear();
        profileComboBox.Items.Add(newProfileEntry);

        profiles = configStore.LoadProfiles();
        profiles.Sort(delegate(ListFilter first, ListFilter second) { return first.Name().CompareTo(second.Name()); });

        foreach (ListFilter profile in profiles)
        {
            // The default profile is stored but never listed; OK keeps it up to date instead.
            if (profile.Name() != Constants.DefaultProfileName)
            {
                profileComboBox.Items.Add(profile.Name());
            }
        }

        profileComboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// Each genre box is first reset to Indeterminate, meaning unconstrained. Included genres then
    /// become Checked and excluded ones Unchecked. With a null filter only this reset happens and
    /// the other fields keep their values.
    /// </summary>
    private void ShowFilter(ListFilter filter)
    {
        genreCheckBoxes.Clear();

        CheckBox checkBox;

        foreach (Control control in genresGroupBox.Controls)
        {
            if (control is CheckBox)
            {
                checkBox = control as CheckBox;
                checkBox.CheckState = CheckState.Indeterminate;
                genreCheckBoxes.Add(checkBox);
            }
        }

        CheckBox includedCheckBox, excludedCheckBox;

        if (filter != null)
        {
            titleTextBox.Text = filter.Title();
            artistTextBox.Text = filter.Artist();
            authorTextBox.Text = filter.Author();
            summaryTextBox.Text = filter.Summary();
            statusComboBox.Text = filter.Status();
            optionCheckBox1.Checked = filter.BookmarkedOnly();
            optionCheckBox2.Checked = filter.NewChaptersOnly();
            optionCheckBox3.Checked = filter.AllSites();

            extraGenresTextBox.Text = string.Empty;

            foreach (string included in filter.IncludedGenres())
            {
                includedCheckBox = this.FindCheckBox(genreCheckBoxes, included);

                if (includedCheckBox != null)
                {
                    includedCheckBox.CheckState = CheckState.Checked;
                }
                else
                {
                    // An included genre with no matching box goes into the free-text field,
                    // followed by a separator string.
                    extraGenresTextBox.Text += included + StringResolver.GetString(-128697042);
                }
            }

            // Drops the last character, the separator left after the final extra genre. An empty
            // field is left as it is.
            if (extraGenresTextBox.Text.Length > 1)
            {
                extraGenresTextBox.Text = extraGenresTextBox.Text.Remove(extraGenresTextBox.Text.Length - 1, 1);
            }

            // An excluded genre with no matching box is not shown anywhere.
            foreach (string excluded in filter.ExcludedGenres())
            {
                excludedCheckBox = this.FindCheckBox(genreCheckBoxes, excluded);

                if (excludedCheckBox != null)
                {
                    excludedCheckBox.CheckState = CheckState.Unchecked;
                }
            }

            // Any mode other than ContainsAll selects the second radio button.
            if (filter.Mode() == MatchMode.ContainsAll)
            {
                firstModeRadioButton.Checked = true;
                secondModeRadioButton.Checked = false;
            }
            else
            {
                firstModeRadioButton.Checked = false;
                secondModeRadioButton.Checked = true;
            }
        }
    }

    private void ReadFilter()
    {
        // The lists are cleared in place so repeated reads, such as Save then OK, don't pile up
        // entries.
        currentFilter.IncludedGenres().Clear();        
        currentFilter.ExcludedGenres().Clear();

        foreach (CheckBox checkBox in genreCheckBoxes)
        {
            if (checkBox.CheckState == CheckState.Checked)
            {                 
                currentFilter.IncludedGenres().Add(checkBox.Text);                 
            }
            else if (checkBox.CheckState == CheckState.Unchecked)
            {
                currentFilter.ExcludedGenres().Add(checkBox.Text);
            }
        }

        string extraGenres = extraGenresTextBox.Text.Trim();

        if (extraGenres != string.Empty)
        {
            // Example: "a; b;;c" splits into "a", " b", "", "c". The empty part is dropped and the
            // rest are trimmed, adding a, b and c.
            string[] parts = extraGenres.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string part in parts)
            {
                currentFilter.IncludedGenres().Add(part.Trim());
            }
        }

        if (firstModeRadioButton.Checked)
        {
            currentFilter.Mode(MatchMode.ContainsAll);
        }
        else
        {
            currentFilter.Mode(MatchMode.ContainsAny);
        }

        currentFilter.Title(titleTextBox.Text.Trim());
        currentFilter.Artist(artistTextBox.Text.Trim());
        currentFilter.Author(authorTextBox.Text.Trim());
        currentFilter.Summary(summaryTextBox.Text.Trim());
        // The selected text is stored as shown, which is empty for item 0.
        currentFilter.Status(statusComboBox.Text);
        currentFilter.BookmarkedOnly(optionCheckBox1.Checked);
        currentFilter.AllSites(optionCheckBox3.Checked);
        currentFilter.NewChaptersOnly(optionCheckBox2.Checked);
    }

    /// <summary>
    /// Compares upper-cased texts, so "Drama" matches "DRAMA". Returns the first match, or null
    /// when there is none.
    /// </summary>
    private CheckBox FindCheckBox(List<CheckBox> checkBoxes, string text)
    {
        foreach (CheckBox checkBox in checkBoxes)
        {
            if (checkBox.Text.ToUpper() == text.ToUpper())
            {
                return checkBox;
            }
        }

        return null;
    }

    private void OkButton_Click(object sender, EventArgs args)
    {
        ReadFilter();

        // Remove followed by Save replaces the stored default profile rather than adding a second
        // one with the same name.
        if (currentFilter.Name() == Constants.DefaultProfileName)
        {
            configStore.RemoveProfile(currentFilter.Name());
            configStore.SaveProfile(currentFilter);
        }

        // If Callback throws, the cursor stays as a wait cursor and the form stays open.
        this.Cursor = Cursors.WaitCursor;        
        Callback(currentFilter);
        this.Cursor = Cursors.Default;

        this.Close();
    }

    private void SecondModeRadioButton_CheckedChanged(object sender, EventArgs args)
    {
        UpdateModeRadioButtons();
    }

    private void FirstModeRadioButton_CheckedChanged(object sender, EventArgs args)
    {
        UpdateModeRadioButtons();   
    }

    /// <summary>
    /// Keeps exactly one mode selected, with the first button as the fallback whenever the second
    /// is not checked.
    /// </summary>
    private void UpdateModeRadioButtons()
    {
        if (secondModeRadioButton.Checked == true)
        {
            firstModeRadioButton.Checked = false;
        }
        else
        {
            firstModeRadioButton.Checked = true;
        }
    }

    /// <summary>
    /// With item 0 selected, it asks for a new name and saves only on DialogResult.Yes. Otherwise
    /// it overwrites the selected profile under its own name. Both paths end by reloading the list
    /// and reselecting the saved profile.
    /// </summary>
    private void SaveProfileButton_Click(object sender, EventArgs args)
    {
        ReadFilter();

        if (profileComboBox.SelectedIndex == 0)
        {
            FrmInput dialog = new FrmInput(StringResolver.GetString(-128669402));
            DialogResult result = dialog.ShowDialog(this);

            if (result == DialogResult.Yes)
            {
                string name = dialog.InputValue;
                
                // A taken or reserved name shows a message and returns before the list is
                // reloaded.
                if (configStore.FindProfile(name) != null || name == newProfileEntry)
                {
                    MessageBox.Show(this, StringResolver.GetString(-128669439), StringResolver.GetString(-128688938));
                    return;
                }

                currentFilter.Name(name);
                configStore.SaveProfile(currentFilter);                
            }
        }
        else
        {
            string name = profileComboBox.SelectedItem.ToString();
            configStore.RemoveProfile(name);
            currentFilter.Name(name);
            configStore.SaveProfile(currentFilter);
            MessageBox.Show(StringResolver.GetString(-128669335));
        }

        // Reloading resets the selection to item 0; SelectProfile then moves it back to the saved
        // name.
        this.LoadProfileList();
        SelectProfile(currentFilter);
    }

    /// <summary>
    /// The search starts at index 1 to skip the "new profile" item. An unknown name or the default
    /// name leaves the selection unchanged.
    /// </summary>
    private void SelectProfile(ListFilter filter)
    {
        if (filter != null)
        {
            if (filter.Name() != Constants.DefaultProfileName)
            {
                for (int index = 1; index < profileComboBox.Items.Count; index++)
                {
                    if (profileComboBox.Items[index].ToString() == filter.Name())
                    {
                        profileComboBox.SelectedIndex = index;
                        break;
                    }
                }
            }
        }
    }

    private void LoadProfileButton_Click(object sender, EventArgs args)
    {
        string name = profileComboBox.SelectedItem.ToString();

        if (name != newProfileEntry)
        {
            // If no entry has this name, currentFilter keeps its old value and is shown again.
            foreach (ListFilter profile in profiles)
            {
                if (profile.Name() == name)
                {
                    currentFilter = profile;
                    break;
                }
            }

            this.ShowFilter(currentFilter);
        }
        else
        {
            // The controls are reset from a fresh filter, but currentFilter is left untouched.
            this.ShowFilter(new ListFilter());
        }
    }

    /// <summary>
    /// Delete is disabled while item 0 is selected, so the name here belongs to a listed profile.
    /// </summary>
    private void DeleteProfileButton_Click(object sender, EventArgs args)
    {
        string name = profileComboBox.SelectedItem.ToString();

        configStore.RemoveProfile(name);
        this.LoadProfileList();
    }

    /// <summary>
    /// Switches the Load button caption and Delete availability between the "new profile" entry and
    /// a real profile.
    /// </summary>
    private void ProfileComboBox_SelectedIndexChanged(object sender, EventArgs args)
    {
        if (profileComboBox.SelectedItem.ToString() == newProfileEntry)
        {
            deleteProfileButton.Enabled = false;
            loadProfileButton.Text = StringResolver.GetString(-128669365);
        }
        else
        {
            deleteProfileButton.Enabled = true;
            loadProfileButton.Text = StringResolver.GetString(-128669257);
        }
    }

    private void ProfileEditorForm_Shown(object sender, EventArgs args)
    {
        AppHelpers.OnDialogShown();
    }
#region Key up events
    /// <summary>
    /// Hooks only the direct children of the three group boxes; the OK button itself is not hooked.
    /// </summary>
    private void AttachKeyUpHandlers()
    {
        foreach (Control control in genresGroupBox.Controls)
        {
            control.KeyUp += new KeyEventHandler(this.Control_KeyUp);
        }

        foreach (Control control in profilesGroupBox.Controls)
        {
            control.KeyUp += new KeyEventHandler(this.Control_KeyUp);
        }

        foreach (Control control in detailsGroupBox.Controls)
        {
            control.KeyUp += new KeyEventHandler(this.Control_KeyUp);
        }
    }

    /// <summary>
    /// Releasing Enter in any hooked control behaves like clicking OK, passing null sender and
    /// arguments.
    /// </summary>
    private void Control_KeyUp(object sender, KeyEventArgs args)
    {
        if (args.KeyCode == Keys.Return)
        {
            this.OkButton_Click(null, null);
        }
    }
#endregion

    /// <summary>
    /// Disposes the designer container, which owns the tooltip, and then the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The genre boxes are three-state and start Indeterminate, and they are
    /// added to genresGroupBox from 37 down to 0, which sets the order ShowFilter finds them in.
    /// The first mode radio starts checked.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ProfileEditorForm));
        this.genresGroupBox = new GroupBox();
        this.extraGenresTextBox = new TextBox();
        this.extraGenresLabel = new Label();
        this.secondModeRadioButton = new RadioButton();
        this.firstModeRadioButton = new RadioButton();
        this.helpPictureBox = new PictureBox();
        this.genreCheckBox37 = new CheckBox();
        this.genreCheckBox36 = new CheckBox();
        this.genreCheckBox35 = new CheckBox();
        this.genreCheckBox34 = new CheckBox();
        this.genreCheckBox33 = new CheckBox();
        this.genreCheckBox32 = new CheckBox();
        this.genreCheckBox31 = new CheckBox();
        this.genreCheckBox30 = new CheckBox();
        this.genreCheckBox29 = new CheckBox();
        this.genreCheckBox28 = new CheckBox();
        this.genreCheckBox27 = new CheckBox();
        this.genreCheckBox26 = new CheckBox();
        this.genreCheckBox25 = new CheckBox();
        this.genreCheckBox24 = new CheckBox();
        this.genreCheckBox23 = new CheckBox();
        this.genreCheckBox22 = new CheckBox();
        this.genreCheckBox21 = new CheckBox();
        this.genreCheckBox20 = new CheckBox();
        this.genreCheckBox19 = new CheckBox();
        this.genreCheckBox18 = new CheckBox();
        this.genreCheckBox17 = new CheckBox();
        this.genreCheckBox16 = new CheckBox();
        this.genreCheckBox15 = new CheckBox();
        this.genreCheckBox14 = new CheckBox();
        this.genreCheckBox13 = new CheckBox();
        this.genreCheckBox12 = new CheckBox();
        this.genreCheckBox11 = new CheckBox();
        this.genreCheckBox10 = new CheckBox();
        this.genreCheckBox9 = new CheckBox();
        this.genreCheckBox8 = new CheckBox();
        this.genreCheckBox7 = new CheckBox();
        this.genreCheckBox6 = new CheckBox();
        this.genreCheckBox5 = new CheckBox();
        this.genreCheckBox4 = new CheckBox();
        this.genreCheckBox3 = new CheckBox();
        this.genreCheckBox2 = new CheckBox();
        this.genreCheckBox1 = new CheckBox();
        this.genreCheckBox0 = new CheckBox();
        this.toolTip = new ToolTip(this.components);
        this.detailsGroupBox = new GroupBox();
        this.optionCheckBox2 = new CheckBox();
        this.optionCheckBox3 = new CheckBox();
        this.titleTextBox = new TextBox();
        this.titleLabel = new Label();
        this.optionCheckBox1 = new CheckBox();
        this.statusComboBox = new ComboBox();
        this.statusLabel = new Label();
        this.summaryTextBox = new TextBox();
        this.artistLabel = new Label();
        this.artistTextBox = new TextBox();
        this.yearLabel = new Label();
        this.authorTextBox = new TextBox();
        this.authorLabel = new Label();
        this.okButton = new Button();
        this.profilesGroupBox = new GroupBox();
        this.deleteProfileButton = new Button();
        this.loadProfileButton = new Button();
        this.saveProfileButton = new Button();
        this.profileComboBox = new ComboBox();
        this.genresGroupBox.SuspendLayout();
        ((ISupportInitialize)(this.helpPictureBox)).BeginInit();
        this.detailsGroupBox.SuspendLayout();
        this.profilesGroupBox.SuspendLayout();
        this.SuspendLayout();

        this.genresGroupBox.BackColor = SystemColors.ControlLightLight;
        this.genresGroupBox.Controls.Add(this.extraGenresTextBox);
        this.genresGroupBox.Controls.Add(this.extraGenresLabel);
        this.genresGroupBox.Controls.Add(this.secondModeRadioButton);
        this.genresGroupBox.Controls.Add(this.firstModeRadioButton);
        this.genresGroupBox.Controls.Add(this.helpPictureBox);
        this.genresGroupBox.Controls.Add(this.genreCheckBox37);
        this.genresGroupBox.Controls.Add(this.genreCheckBox36);
        this.genresGroupBox.Controls.Add(this.genreCheckBox35);
        this.genresGroupBox.Controls.Add(this.genreCheckBox34);
        this.genresGroupBox.Controls.Add(this.genreCheckBox33);
        this.genresGroupBox.Controls.Add(this.genreCheckBox32);
        this.genresGroupBox.Controls.Add(this.genreCheckBox31);
        this.genresGroupBox.Controls.Add(this.genreCheckBox30);
        this.genresGroupBox.Controls.Add(this.genreCheckBox29);
        this.genresGroupBox.Controls.Add(this.genreCheckBox28);
        this.genresGroupBox.Controls.Add(this.genreCheckBox27);
        this.genresGroupBox.Controls.Add(this.genreCheckBox26);
        this.genresGroupBox.Controls.Add(this.genreCheckBox25);
        this.genresGroupBox.Controls.Add(this.genreCheckBox24);
        this.genresGroupBox.Controls.Add(this.genreCheckBox23);
        this.genresGroupBox.Controls.Add(this.genreCheckBox22);
        this.genresGroupBox.Controls.Add(this.genreCheckBox21);
        this.genresGroupBox.Controls.Add(this.genreCheckBox20);
        this.genresGroupBox.Controls.Add(this.genreCheckBox19);
        this.genresGroupBox.Controls.Add(this.genreCheckBox18);
        this.genresGroupBox.Controls.Add(this.genreCheckBox17);
        this.genresGroupBox.Controls.Add(this.genreCheckBox16);
        this.genresGroupBox.Controls.Add(this.genreCheckBox15);
        this.genresGroupBox.Controls.Add(this.genreCheckBox14);
        this.genresGroupBox.Controls.Add(this.genreCheckBox13);
        this.genresGroupBox.Controls.Add(this.genreCheckBox12);
        this.genresGroupBox.Controls.Add(this.genreCheckBox11);
        this.genresGroupBox.Controls.Add(this.genreCheckBox10);
        this.genresGroupBox.Controls.Add(this.genreCheckBox9);
        this.genresGroupBox.Controls.Add(this.genreCheckBox8);
        this.genresGroupBox.Controls.Add(this.genreCheckBox7);
        this.genresGroupBox.Controls.Add(this.genreCheckBox6);
        this.genresGroupBox.Controls.Add(this.genreCheckBox5);
        this.genresGroupBox.Controls.Add(this.genreCheckBox4);
        this.genresGroupBox.Controls.Add(this.genreCheckBox3);
        this.genresGroupBox.Controls.Add(this.genreCheckBox2);
        this.genresGroupBox.Controls.Add(this.genreCheckBox1);
        this.genresGroupBox.Controls.Add(this.genreCheckBox0);
        this.genresGroupBox.Font = new Font(StringResolver.GetString(-128680316), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.genresGroupBox.ForeColor = Color.RoyalBlue;
        this.genresGroupBox.Location = new Point(12, 2);
        this.genresGroupBox.Name = StringResolver.GetString(-128669278);
        this.genresGroupBox.Size = new Size(553, 279);
        this.genresGroupBox.TabIndex = 1;
        this.genresGroupBox.TabStop = false;
        this.genresGroupBox.Text = StringResolver.GetString(-128669289);

        this.extraGenresTextBox.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.extraGenresTextBox.Location = new Point(124, 211);
        this.extraGenresTextBox.Name = StringResolver.GetString(-128669309);
        this.extraGenresTextBox.Size = new Size(162, 21);
        this.extraGenresTextBox.TabIndex = 43;
        this.toolTip.SetToolTip(this.extraGenresTextBox, StringResolver.GetString(-128669195));

        this.extraGenresLabel.AutoSize = true;
        this.extraGenresLabel.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.extraGenresLabel.ForeColor = SystemColors.ControlText;
        this.extraGenresLabel.Location = new Point(17, 214);
        this.extraGenresLabel.Name = StringResolver.GetString(-128693046);
        this.extraGenresLabel.Size = new Size(101, 15);
        this.extraGenresLabel.TabIndex = 42;
        this.extraGenresLabel.Text = StringResolver.GetString(-128669122);
        this.toolTip.SetToolTip(this.extraGenresLabel, StringResolver.GetString(-128669195));

        this.secondModeRadioButton.AutoSize = true;
        this.secondModeRadioButton.Font = new Font(StringResolver.GetString(-128680316), 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.secondModeRadioButton.ForeColor = SystemColors.ControlText;
        this.secondModeRadioButton.Location = new Point(278, 244);
        this.secondModeRadioButton.Name = StringResolver.GetString(-128669167);
        this.secondModeRadioButton.Size = new Size(180, 19);
        this.secondModeRadioButton.TabIndex = 40;
        this.secondModeRadioButton.Text = StringResolver.GetString(-128669181);
        this.secondModeRadioButton.UseVisualStyleBackColor = true;
        this.secondModeRadioButton.CheckedChanged += new EventHandler(this.SecondModeRadioButton_CheckedChanged);

        this.firstModeRadioButton.AutoSize = true;
        this.firstModeRadioButton.Checked = true;
        this.firstModeRadioButton.Font = new Font(StringResolver.GetString(-128680316), 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.firstModeRadioButton.ForeColor = SystemColors.ControlText;
        this.firstModeRadioButton.Location = new Point(92, 244);
        this.firstModeRadioButton.Name = StringResolver.GetString(-128669088);
        this.firstModeRadioButton.Size = new Size(159, 19);
        this.firstModeRadioButton.TabIndex = 39;
        this.firstModeRadioButton.TabStop = true;
        this.firstModeRadioButton.Text = StringResolver.GetString(-128669101);
        this.firstModeRadioButton.UseVisualStyleBackColor = true;
        this.firstModeRadioButton.CheckedChanged += new EventHandler(this.FirstModeRadioButton_CheckedChanged);

        this.helpPictureBox.Image = ImageResources.GetBitmap50();
        this.helpPictureBox.InitialImage = ImageResources.GetBitmap50();
        this.helpPictureBox.Location = new Point(499, 168);
        this.helpPictureBox.Name = StringResolver.GetString(-128711568);
        this.helpPictureBox.Size = new Size(32, 32);
        this.helpPictureBox.TabIndex = 38;
        this.helpPictureBox.TabStop = false;
        this.toolTip.SetToolTip(this.helpPictureBox, StringResolver.GetString(-128669107));

        this.genreCheckBox37.AutoSize = true;
        this.genreCheckBox37.Checked = true;
        this.genreCheckBox37.CheckState = CheckState.Indeterminate;
        this.genreCheckBox37.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox37.ForeColor = SystemColors.ControlText;
        this.genreCheckBox37.Location = new Point(445, 137);
        this.genreCheckBox37.Name = StringResolver.GetString(-128668901);
        this.genreCheckBox37.Size = new Size(44, 17);
        this.genreCheckBox37.TabIndex = 37;
        this.genreCheckBox37.Text = StringResolver.GetString(-128668923);
        this.genreCheckBox37.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox37, StringResolver.GetString(-128668816));
        this.genreCheckBox37.UseVisualStyleBackColor = true;

        this.genreCheckBox36.AutoSize = true;
        this.genreCheckBox36.Checked = true;
        this.genreCheckBox36.CheckState = CheckState.Indeterminate;
        this.genreCheckBox36.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox36.ForeColor = SystemColors.ControlText;
        this.genreCheckBox36.Location = new Point(445, 114);
        this.genreCheckBox36.Name = StringResolver.GetString(-128668741);
        this.genreCheckBox36.Size = new Size(47, 17);
        this.genreCheckBox36.TabIndex = 36;
        this.genreCheckBox36.Text = StringResolver.GetString(-128668763);
        this.genreCheckBox36.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox36, StringResolver.GetString(-128668784));
        this.genreCheckBox36.UseVisualStyleBackColor = true;

        this.genreCheckBox35.AutoSize = true;
        this.genreCheckBox35.Checked = true;
        this.genreCheckBox35.CheckState = CheckState.Indeterminate;
        this.genreCheckBox35.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox35.ForeColor = SystemColors.ControlText;
        this.genreCheckBox35.Location = new Point(445, 91);
        this.genreCheckBox35.Name = StringResolver.GetString(-128668715);
        this.genreCheckBox35.Size = new Size(65, 17);
        this.genreCheckBox35.TabIndex = 35;
        this.genreCheckBox35.Text = StringResolver.GetString(-128668726);
        this.genreCheckBox35.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox35, StringResolver.GetString(-128668620));
        this.genreCheckBox35.UseVisualStyleBackColor = true;

        this.genreCheckBox34.AutoSize = true;
        this.genreCheckBox34.Checked = true;
        this.genreCheckBox34.CheckState = CheckState.Indeterminate;
        this.genreCheckBox34.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox34.ForeColor = SystemColors.ControlText;
        this.genreCheckBox34.Location = new Point(445, 68);
        this.genreCheckBox34.Name = StringResolver.GetString(-128668554);
        this.genreCheckBox34.Size = new Size(57, 17);
        this.genreCheckBox34.TabIndex = 34;
        this.genreCheckBox34.Text = StringResolver.GetString(-128668575);
        this.genreCheckBox34.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox34, StringResolver.GetString(-128668563));
        this.genreCheckBox34.UseVisualStyleBackColor = true;

        this.genreCheckBox33.AutoSize = true;
        this.genreCheckBox33.Checked = true;
        this.genreCheckBox33.CheckState = CheckState.Indeterminate;
        this.genreCheckBox33.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox33.ForeColor = SystemColors.ControlText;
        this.genreCheckBox33.Location = new Point(445, 45);
        this.genreCheckBox33.Name = StringResolver.GetString(-128668363);
        this.genreCheckBox33.Size = new Size(86, 17);
        this.genreCheckBox33.TabIndex = 33;
        this.genreCheckBox33.Text = StringResolver.GetString(-128668369);
        this.genreCheckBox33.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox33, StringResolver.GetString(-128668414));
        this.genreCheckBox33.UseVisualStyleBackColor = true;

        this.genreCheckBox32.AutoSize = true;
        this.genreCheckBox32.Checked = true;
        this.genreCheckBox32.CheckState = CheckState.Indeterminate;
        this.genreCheckBox32.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox32.ForeColor = SystemColors.ControlText;
        this.genreCheckBox32.Location = new Point(445, 22);
        this.genreCheckBox32.Name = StringResolver.GetString(-128668253);
        this.genreCheckBox32.Size = new Size(56, 17);
        this.genreCheckBox32.TabIndex = 32;
        this.genreCheckBox32.Text = StringResolver.GetString(-128668269);
        this.genreCheckBox32.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox32, StringResolver.GetString(-128668260));
        this.genreCheckBox32.UseVisualStyleBackColor = true;

        this.genreCheckBox31.AutoSize = true;
        this.genreCheckBox31.Checked = true;
        this.genreCheckBox31.CheckState = CheckState.Indeterminate;
        this.genreCheckBox31.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox31.ForeColor = SystemColors.ControlText;
        this.genreCheckBox31.Location = new Point(343, 183);
        this.genreCheckBox31.Name = StringResolver.GetString(-128668113);
        this.genreCheckBox31.Size = new Size(50, 17);
        this.genreCheckBox31.TabIndex = 31;
        this.genreCheckBox31.Text = StringResolver.GetString(-128668135);
        this.genreCheckBox31.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox31, StringResolver.GetString(-128668156));
        this.genreCheckBox31.UseVisualStyleBackColor = true;

        this.genreCheckBox30.AutoSize = true;
        this.genreCheckBox30.Checked = true;
        this.genreCheckBox30.CheckState = CheckState.Indeterminate;
        this.genreCheckBox30.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox30.ForeColor = SystemColors.ControlText;
        this.genreCheckBox30.Location = new Point(343, 160);
        this.genreCheckBox30.Name = StringResolver.GetString(-128668011);
        this.genreCheckBox30.Size = new Size(81, 17);
        this.genreCheckBox30.TabIndex = 30;
        this.genreCheckBox30.Text = StringResolver.GetString(-128668018);
        this.genreCheckBox30.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox30, resources.GetString(StringResolver.GetString(-128667934)));
        this.genreCheckBox30.UseVisualStyleBackColor = true;

        this.genreCheckBox29.AutoSize = true;
        this.genreCheckBox29.Checked = true;
        this.genreCheckBox29.CheckState = CheckState.Indeterminate;
        this.genreCheckBox29.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox29.ForeColor = SystemColors.ControlText;
        this.genreCheckBox29.Location = new Point(343, 137);
        this.genreCheckBox29.Name = StringResolver.GetString(-128667937);
        this.genreCheckBox29.Size = new Size(81, 17);
        this.genreCheckBox29.TabIndex = 29;
        this.genreCheckBox29.Text = StringResolver.GetString(-128667854);
        this.genreCheckBox29.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox29, StringResolver.GetString(-128667869));
        this.genreCheckBox29.UseVisualStyleBackColor = true;

        this.genreCheckBox28.AutoSize = true;
        this.genreCheckBox28.Checked = true;
        this.genreCheckBox28.CheckState = CheckState.Indeterminate;
        this.genreCheckBox28.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox28.ForeColor = SystemColors.ControlText;
        this.genreCheckBox28.Location = new Point(343, 114);
        this.genreCheckBox28.Name = StringResolver.GetString(-128667725);
        this.genreCheckBox28.Size = new Size(69, 17);
        this.genreCheckBox28.TabIndex = 28;
        this.genreCheckBox28.Text = StringResolver.GetString(-128667744);
        this.genreCheckBox28.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox28, StringResolver.GetString(-128667758));
        this.genreCheckBox28.UseVisualStyleBackColor = true;

        this.genreCheckBox27.AutoSize = true;
        this.genreCheckBox27.Checked = true;
        this.genreCheckBox27.CheckState = CheckState.Indeterminate;
        this.genreCheckBox27.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox27.ForeColor = SystemColors.ControlText;
        this.genreCheckBox27.Location = new Point(343, 91);
        this.genreCheckBox27.Name = StringResolver.GetString(-128667587);
        this.genreCheckBox27.Size = new Size(71, 17);
        this.genreCheckBox27.TabIndex = 27;
        this.genreCheckBox27.Text = StringResolver.GetString(-128667629);
        this.genreCheckBox27.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox27, StringResolver.GetString(-128667645));
        this.genreCheckBox27.UseVisualStyleBackColor = true;

        this.genreCheckBox26.AutoSize = true;
        this.genreCheckBox26.Checked = true;
        this.genreCheckBox26.CheckState = CheckState.Indeterminate;
        this.genreCheckBox26.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox26.ForeColor = SystemColors.ControlText;
        this.genreCheckBox26.Location = new Point(343, 68);
        this.genreCheckBox26.Name = StringResolver.GetString(-128667504);
        this.genreCheckBox26.Size = new Size(59, 17);
        this.genreCheckBox26.TabIndex = 26;
        this.genreCheckBox26.Text = StringResolver.GetString(-128667520);
        this.genreCheckBox26.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox26, StringResolver.GetString(-128667507));
        this.genreCheckBox26.UseVisualStyleBackColor = true;

        this.genreCheckBox25.AutoSize = true;
        this.genreCheckBox25.Checked = true;
        this.genreCheckBox25.CheckState = CheckState.Indeterminate;
        this.genreCheckBox25.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox25.ForeColor = SystemColors.ControlText;
        this.genreCheckBox25.Location = new Point(343, 45);
        this.genreCheckBox25.Name = StringResolver.GetString(-128667380);
        this.genreCheckBox25.Size = new Size(72, 17);
        this.genreCheckBox25.TabIndex = 25;
        this.genreCheckBox25.Text = StringResolver.GetString(-128667294);
        this.genreCheckBox25.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox25, StringResolver.GetString(-128667283));
        this.genreCheckBox25.UseVisualStyleBackColor = true;

        this.genreCheckBox24.AutoSize = true;
        this.genreCheckBox24.Checked = true;
        this.genreCheckBox24.CheckState = CheckState.Indeterminate;
        this.genreCheckBox24.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox24.ForeColor = SystemColors.ControlText;
        this.genreCheckBox24.Location = new Point(343, 22);
        this.genreCheckBox24.Name = StringResolver.GetString(-128667248);
        this.genreCheckBox24.Size = new Size(59, 17);
        this.genreCheckBox24.TabIndex = 24;
        this.genreCheckBox24.Text = StringResolver.GetString(-128667264);
        this.genreCheckBox24.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox24, resources.GetString(StringResolver.GetString(-128667251)));
        this.genreCheckBox24.UseVisualStyleBackColor = true;

        this.genreCheckBox23.AutoSize = true;
        this.genreCheckBox23.Checked = true;
        this.genreCheckBox23.CheckState = CheckState.Indeterminate;
        this.genreCheckBox23.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox23.ForeColor = SystemColors.ControlText;
        this.genreCheckBox23.Location = new Point(234, 183);
        this.genreCheckBox23.Name = StringResolver.GetString(-128667163);
        this.genreCheckBox23.Size = new Size(52, 17);
        this.genreCheckBox23.TabIndex = 23;
        this.genreCheckBox23.Text = StringResolver.GetString(-128667180);
        this.genreCheckBox23.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox23, StringResolver.GetString(-128667199));
        this.genreCheckBox23.UseVisualStyleBackColor = true;

        this.genreCheckBox22.AutoSize = true;
        this.genreCheckBox22.Checked = true;
        this.genreCheckBox22.CheckState = CheckState.Indeterminate;
        this.genreCheckBox22.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox22.ForeColor = SystemColors.ControlText;
        this.genreCheckBox22.Location = new Point(234, 160);
        this.genreCheckBox22.Name = StringResolver.GetString(-128666981);
        this.genreCheckBox22.Size = new Size(79, 17);
        this.genreCheckBox22.TabIndex = 22;
        this.genreCheckBox22.Text = StringResolver.GetString(-128666993);
        this.genreCheckBox22.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox22, StringResolver.GetString(-128666883));
        this.genreCheckBox22.UseVisualStyleBackColor = true;

        this.genreCheckBox21.AutoSize = true;
        this.genreCheckBox21.Checked = true;
        this.genreCheckBox21.CheckState = CheckState.Indeterminate;
        this.genreCheckBox21.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox21.ForeColor = SystemColors.ControlText;
        this.genreCheckBox21.Location = new Point(234, 137);
        this.genreCheckBox21.Name = StringResolver.GetString(-128666838);
        this.genreCheckBox21.Size = new Size(72, 17);
        this.genreCheckBox21.TabIndex = 21;
        this.genreCheckBox21.Text = StringResolver.GetString(-128666853);
        this.genreCheckBox21.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox21, StringResolver.GetString(-128666875));
        this.genreCheckBox21.UseVisualStyleBackColor = true;

        this.genreCheckBox20.AutoSize = true;
        this.genreCheckBox20.Checked = true;
        this.genreCheckBox20.CheckState = CheckState.Indeterminate;
        this.genreCheckBox20.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox20.ForeColor = SystemColors.ControlText;
        this.genreCheckBox20.Location = new Point(234, 114);
        this.genreCheckBox20.Name = StringResolver.GetString(-128666649);
        this.genreCheckBox20.Size = new Size(91, 17);
        this.genreCheckBox20.TabIndex = 20;
        this.genreCheckBox20.Text = StringResolver.GetString(-128666658);
        this.genreCheckBox20.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox20, StringResolver.GetString(-128666574));
        this.genreCheckBox20.UseVisualStyleBackColor = true;

        this.genreCheckBox19.AutoSize = true;
        this.genreCheckBox19.Checked = true;
        this.genreCheckBox19.CheckState = CheckState.Indeterminate;
        this.genreCheckBox19.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox19.ForeColor = SystemColors.ControlText;
        this.genreCheckBox19.Location = new Point(234, 91);
        this.genreCheckBox19.Name = StringResolver.GetString(-128666535);
        this.genreCheckBox19.Size = new Size(62, 17);
        this.genreCheckBox19.TabIndex = 19;
        this.genreCheckBox19.Text = StringResolver.GetString(-128666546);
        this.genreCheckBox19.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox19, StringResolver.GetString(-128666440));
        this.genreCheckBox19.UseVisualStyleBackColor = true;

        this.genreCheckBox18.AutoSize = true;
        this.genreCheckBox18.Checked = true;
        this.genreCheckBox18.CheckState = CheckState.Indeterminate;
        this.genreCheckBox18.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox18.ForeColor = SystemColors.ControlText;
        this.genreCheckBox18.Location = new Point(234, 68);
        this.genreCheckBox18.Name = StringResolver.GetString(-128666425);
        this.genreCheckBox18.Size = new Size(62, 17);
        this.genreCheckBox18.TabIndex = 18;
        this.genreCheckBox18.Text = StringResolver.GetString(-128666316);
        this.genreCheckBox18.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox18, StringResolver.GetString(-128666330));
        this.genreCheckBox18.UseVisualStyleBackColor = true;

        this.genreCheckBox17.AutoSize = true;
        this.genreCheckBox17.Checked = true;
        this.genreCheckBox17.CheckState = CheckState.Indeterminate;
        this.genreCheckBox17.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox17.ForeColor = SystemColors.ControlText;
        this.genreCheckBox17.Location = new Point(234, 45);
        this.genreCheckBox17.Name = StringResolver.GetString(-128666205);
        this.genreCheckBox17.Size = new Size(59, 17);
        this.genreCheckBox17.TabIndex = 17;
        this.genreCheckBox17.Text = StringResolver.GetString(-128666222);
        this.genreCheckBox17.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox17, StringResolver.GetString(-128666210));
        this.genreCheckBox17.UseVisualStyleBackColor = true;

        this.genreCheckBox16.AutoSize = true;
        this.genreCheckBox16.Checked = true;
        this.genreCheckBox16.CheckState = CheckState.Indeterminate;
        this.genreCheckBox16.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox16.ForeColor = SystemColors.ControlText;
        this.genreCheckBox16.Location = new Point(234, 22);
        this.genreCheckBox16.Name = StringResolver.GetString(-128666059);
        this.genreCheckBox16.Size = new Size(59, 17);
        this.genreCheckBox16.TabIndex = 16;
        this.genreCheckBox16.Text = StringResolver.GetString(-128666075);
        this.genreCheckBox16.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox16, StringResolver.GetString(-128666090));
        this.genreCheckBox16.UseVisualStyleBackColor = true;

        this.genreCheckBox15.AutoSize = true;
        this.genreCheckBox15.Checked = true;
        this.genreCheckBox15.CheckState = CheckState.Indeterminate;
        this.genreCheckBox15.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox15.ForeColor = SystemColors.ControlText;
        this.genreCheckBox15.Location = new Point(118, 183);
        this.genreCheckBox15.Name = StringResolver.GetString(-128665890);
        this.genreCheckBox15.Size = new Size(78, 17);
        this.genreCheckBox15.TabIndex = 15;
        this.genreCheckBox15.Text = StringResolver.GetString(-128665805);
        this.genreCheckBox15.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox15, StringResolver.GetString(-128665818));
        this.genreCheckBox15.UseVisualStyleBackColor = true;

        this.genreCheckBox14.AutoSize = true;
        this.genreCheckBox14.Checked = true;
        this.genreCheckBox14.CheckState = CheckState.Indeterminate;
        this.genreCheckBox14.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox14.ForeColor = SystemColors.ControlText;
        this.genreCheckBox14.Location = new Point(118, 160);
        this.genreCheckBox14.Name = StringResolver.GetString(-128665622);
        this.genreCheckBox14.Size = new Size(60, 17);
        this.genreCheckBox14.TabIndex = 14;
        this.genreCheckBox14.Text = StringResolver.GetString(-128665637);
        this.genreCheckBox14.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox14, StringResolver.GetString(-128665659));
        this.genreCheckBox14.UseVisualStyleBackColor = true;

        this.genreCheckBox13.AutoSize = true;
        this.genreCheckBox13.Checked = true;
        this.genreCheckBox13.CheckState = CheckState.Indeterminate;
        this.genreCheckBox13.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox13.ForeColor = SystemColors.ControlText;
        this.genreCheckBox13.Location = new Point(118, 137);
        this.genreCheckBox13.Name = StringResolver.GetString(-128665591);
        this.genreCheckBox13.Size = new Size(50, 17);
        this.genreCheckBox13.TabIndex = 13;
        this.genreCheckBox13.Text = StringResolver.GetString(-128665480);
        this.genreCheckBox13.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox13, StringResolver.GetString(-128665500));
        this.genreCheckBox13.UseVisualStyleBackColor = true;

        this.genreCheckBox12.AutoSize = true;
        this.genreCheckBox12.Checked = true;
        this.genreCheckBox12.CheckState = CheckState.Indeterminate;
        this.genreCheckBox12.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox12.ForeColor = SystemColors.ControlText;
        this.genreCheckBox12.Location = new Point(118, 114);
        this.genreCheckBox12.Name = StringResolver.GetString(-128665311);
        this.genreCheckBox12.Size = new Size(55, 17);
        this.genreCheckBox12.TabIndex = 12;
        this.genreCheckBox12.Text = StringResolver.GetString(-128665327);
        this.genreCheckBox12.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox12, StringResolver.GetString(-128665342));
        this.genreCheckBox12.UseVisualStyleBackColor = true;

        this.genreCheckBox11.AutoSize = true;
        this.genreCheckBox11.Checked = true;
        this.genreCheckBox11.CheckState = CheckState.Indeterminate;
        this.genreCheckBox11.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox11.ForeColor = SystemColors.ControlText;
        this.genreCheckBox11.Location = new Point(118, 91);
        this.genreCheckBox11.Name = StringResolver.GetString(-128665118);
        this.genreCheckBox11.Size = new Size(69, 17);
        this.genreCheckBox11.TabIndex = 11;
        this.genreCheckBox11.Text = StringResolver.GetString(-128665130);
        this.genreCheckBox11.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox11, StringResolver.GetString(-128665145));
        this.genreCheckBox11.UseVisualStyleBackColor = true;

        this.genreCheckBox10.AutoSize = true;
        this.genreCheckBox10.Checked = true;
        this.genreCheckBox10.CheckState = CheckState.Indeterminate;
        this.genreCheckBox10.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox10.ForeColor = SystemColors.ControlText;
        this.genreCheckBox10.Location = new Point(118, 68);
        this.genreCheckBox10.Name = StringResolver.GetString(-128665071);
        this.genreCheckBox10.Size = new Size(57, 17);
        this.genreCheckBox10.TabIndex = 10;
        this.genreCheckBox10.Text = StringResolver.GetString(-128665087);
        this.genreCheckBox10.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox10, StringResolver.GetString(-128664974));
        this.genreCheckBox10.UseVisualStyleBackColor = true;

        this.genreCheckBox9.AutoSize = true;
        this.genreCheckBox9.Checked = true;
        this.genreCheckBox9.CheckState = CheckState.Indeterminate;
        this.genreCheckBox9.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox9.ForeColor = SystemColors.ControlText;
        this.genreCheckBox9.Location = new Point(118, 45);
        this.genreCheckBox9.Name = StringResolver.GetString(-128664953);
        this.genreCheckBox9.Size = new Size(57, 17);
        this.genreCheckBox9.TabIndex = 9;
        this.genreCheckBox9.Text = StringResolver.GetString(-128664842);
        this.genreCheckBox9.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox9, StringResolver.GetString(-128664862));
        this.genreCheckBox9.UseVisualStyleBackColor = true;

        this.genreCheckBox8.AutoSize = true;
        this.genreCheckBox8.Checked = true;
        this.genreCheckBox8.CheckState = CheckState.Indeterminate;
        this.genreCheckBox8.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox8.ForeColor = SystemColors.ControlText;
        this.genreCheckBox8.Location = new Point(118, 22);
        this.genreCheckBox8.Name = StringResolver.GetString(-128664758);
        this.genreCheckBox8.Size = new Size(98, 17);
        this.genreCheckBox8.TabIndex = 8;
        this.genreCheckBox8.Text = StringResolver.GetString(-128664644);
        this.genreCheckBox8.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox8, StringResolver.GetString(-128664688));
        this.genreCheckBox8.UseVisualStyleBackColor = true;

        this.genreCheckBox7.AutoSize = true;
        this.genreCheckBox7.Checked = true;
        this.genreCheckBox7.CheckState = CheckState.Indeterminate;
        this.genreCheckBox7.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox7.ForeColor = SystemColors.ControlText;
        this.genreCheckBox7.Location = new Point(19, 183);
        this.genreCheckBox7.Name = StringResolver.GetString(-128664575);
        this.genreCheckBox7.Size = new Size(63, 17);
        this.genreCheckBox7.TabIndex = 7;
        this.genreCheckBox7.Text = StringResolver.GetString(-128664458);
        this.genreCheckBox7.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox7, StringResolver.GetString(-128664480));
        this.genreCheckBox7.UseVisualStyleBackColor = true;

        this.genreCheckBox6.AutoSize = true;
        this.genreCheckBox6.Checked = true;
        this.genreCheckBox6.CheckState = CheckState.Indeterminate;
        this.genreCheckBox6.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox6.ForeColor = SystemColors.ControlText;
        this.genreCheckBox6.Location = new Point(19, 160);
        this.genreCheckBox6.Name = StringResolver.GetString(-128664423);
        this.genreCheckBox6.Size = new Size(53, 17);
        this.genreCheckBox6.TabIndex = 6;
        this.genreCheckBox6.Text = StringResolver.GetString(-128664440);
        this.genreCheckBox6.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox6, StringResolver.GetString(-128664332));
        this.genreCheckBox6.UseVisualStyleBackColor = true;

        this.genreCheckBox5.AutoSize = true;
        this.genreCheckBox5.Checked = true;
        this.genreCheckBox5.CheckState = CheckState.Indeterminate;
        this.genreCheckBox5.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox5.ForeColor = SystemColors.ControlText;
        this.genreCheckBox5.Location = new Point(19, 137);
        this.genreCheckBox5.Name = StringResolver.GetString(-128664196);
        this.genreCheckBox5.Size = new Size(57, 17);
        this.genreCheckBox5.TabIndex = 5;
        this.genreCheckBox5.Text = StringResolver.GetString(-128664209);
        this.genreCheckBox5.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox5, StringResolver.GetString(-128664229));
        this.genreCheckBox5.UseVisualStyleBackColor = true;

        this.genreCheckBox4.AutoSize = true;
        this.genreCheckBox4.Checked = true;
        this.genreCheckBox4.CheckState = CheckState.Indeterminate;
        this.genreCheckBox4.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox4.ForeColor = SystemColors.ControlText;
        this.genreCheckBox4.Location = new Point(19, 114);
        this.genreCheckBox4.Name = StringResolver.GetString(-128664070);
        this.genreCheckBox4.Size = new Size(69, 17);
        this.genreCheckBox4.TabIndex = 4;
        this.genreCheckBox4.Text = StringResolver.GetString(-128664087);
        this.genreCheckBox4.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox4, StringResolver.GetString(-128664103));
        this.genreCheckBox4.UseVisualStyleBackColor = true;

        this.genreCheckBox3.AutoSize = true;
        this.genreCheckBox3.Checked = true;
        this.genreCheckBox3.CheckState = CheckState.Indeterminate;
        this.genreCheckBox3.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox3.ForeColor = SystemColors.ControlText;
        this.genreCheckBox3.Location = new Point(19, 91);
        this.genreCheckBox3.Name = StringResolver.GetString(-128664042);
        this.genreCheckBox3.Size = new Size(64, 17);
        this.genreCheckBox3.TabIndex = 3;
        this.genreCheckBox3.Text = StringResolver.GetString(-128664058);
        this.genreCheckBox3.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox3, StringResolver.GetString(-128663949));
        this.genreCheckBox3.UseVisualStyleBackColor = true;

        this.genreCheckBox2.AutoSize = true;
        this.genreCheckBox2.Checked = true;
        this.genreCheckBox2.CheckState = CheckState.Indeterminate;
        this.genreCheckBox2.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox2.ForeColor = SystemColors.ControlText;
        this.genreCheckBox2.Location = new Point(19, 68);
        this.genreCheckBox2.Name = StringResolver.GetString(-128663835);
        this.genreCheckBox2.Size = new Size(75, 17);
        this.genreCheckBox2.TabIndex = 2;
        this.genreCheckBox2.Text = StringResolver.GetString(-128663848);
        this.genreCheckBox2.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox2, StringResolver.GetString(-128663864));
        this.genreCheckBox2.UseVisualStyleBackColor = true;

        this.genreCheckBox1.AutoSize = true;
        this.genreCheckBox1.Checked = true;
        this.genreCheckBox1.CheckState = CheckState.Indeterminate;
        this.genreCheckBox1.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox1.ForeColor = SystemColors.ControlText;
        this.genreCheckBox1.Location = new Point(19, 45);
        this.genreCheckBox1.Name = StringResolver.GetString(-128663678);
        this.genreCheckBox1.Size = new Size(50, 17);
        this.genreCheckBox1.TabIndex = 1;
        this.genreCheckBox1.Text = StringResolver.GetString(-128663667);
        this.genreCheckBox1.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox1, StringResolver.GetString(-128663559));
        this.genreCheckBox1.UseVisualStyleBackColor = true;

        this.genreCheckBox0.AutoSize = true;
        this.genreCheckBox0.Checked = true;
        this.genreCheckBox0.CheckState = CheckState.Indeterminate;
        this.genreCheckBox0.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.genreCheckBox0.ForeColor = SystemColors.ControlText;
        this.genreCheckBox0.Location = new Point(19, 22);
        this.genreCheckBox0.Name = StringResolver.GetString(-128679863);
        this.genreCheckBox0.Size = new Size(56, 17);
        this.genreCheckBox0.TabIndex = 0;
        this.genreCheckBox0.Text = StringResolver.GetString(-128679751);
        this.genreCheckBox0.ThreeState = true;
        this.toolTip.SetToolTip(this.genreCheckBox0, StringResolver.GetString(-128679766));
        this.genreCheckBox0.UseVisualStyleBackColor = true;

        this.toolTip.AutoPopDelay = 25000;
        this.toolTip.InitialDelay = 500;
        this.toolTip.IsBalloon = true;
        this.toolTip.ReshowDelay = 100;

        this.detailsGroupBox.BackColor = SystemColors.ControlLightLight;
        this.detailsGroupBox.Controls.Add(this.optionCheckBox2);
        this.detailsGroupBox.Controls.Add(this.optionCheckBox3);
        this.detailsGroupBox.Controls.Add(this.titleTextBox);
        this.detailsGroupBox.Controls.Add(this.titleLabel);
        this.detailsGroupBox.Controls.Add(this.optionCheckBox1);
        this.detailsGroupBox.Controls.Add(this.statusComboBox);
        this.detailsGroupBox.Controls.Add(this.statusLabel);
        this.detailsGroupBox.Controls.Add(this.summaryTextBox);
        this.detailsGroupBox.Controls.Add(this.artistLabel);
        this.detailsGroupBox.Controls.Add(this.artistTextBox);
        this.detailsGroupBox.Controls.Add(this.yearLabel);
        this.detailsGroupBox.Controls.Add(this.authorTextBox);
        this.detailsGroupBox.Controls.Add(this.authorLabel);
        this.detailsGroupBox.Font = new Font(StringResolver.GetString(-128680316), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.detailsGroupBox.ForeColor = Color.RoyalBlue;
        this.detailsGroupBox.Location = new Point(12, 284);
        this.detailsGroupBox.Name = StringResolver.GetString(-128679713);
        this.detailsGroupBox.Size = new Size(553, 161);
        this.detailsGroupBox.TabIndex = 38;
        this.detailsGroupBox.TabStop = false;
        this.detailsGroupBox.Text = StringResolver.GetString(-128679730);

        this.optionCheckBox2.AutoSize = true;
        this.optionCheckBox2.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.optionCheckBox2.ForeColor = SystemColors.ControlText;
        this.optionCheckBox2.Location = new Point(231, 130);
        this.optionCheckBox2.Name = StringResolver.GetString(-128679642);
        this.optionCheckBox2.Size = new Size(134, 17);
        this.optionCheckBox2.TabIndex = 43;
        this.optionCheckBox2.Text = StringResolver.GetString(-128679652);
        this.optionCheckBox2.UseVisualStyleBackColor = true;

        this.optionCheckBox3.AutoSize = true;
        this.optionCheckBox3.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.optionCheckBox3.ForeColor = SystemColors.ControlText;
        this.optionCheckBox3.Location = new Point(393, 130);
        this.optionCheckBox3.Name = StringResolver.GetString(-128679558);
        this.optionCheckBox3.Size = new Size(108, 17);
        this.optionCheckBox3.TabIndex = 42;
        this.optionCheckBox3.Text = StringResolver.GetString(-128679598);
        this.optionCheckBox3.UseVisualStyleBackColor = true;

        this.titleTextBox.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.titleTextBox.Location = new Point(103, 26);
        this.titleTextBox.Name = StringResolver.GetString(-128679608);
        this.titleTextBox.Size = new Size(148, 21);
        this.titleTextBox.TabIndex = 41;

        this.titleLabel.AutoSize = true;
        this.titleLabel.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.titleLabel.ForeColor = SystemColors.ControlText;
        this.titleLabel.Location = new Point(28, 29);
        this.titleLabel.Name = StringResolver.GetString(-128692182);
        this.titleLabel.Size = new Size(30, 15);
        this.titleLabel.TabIndex = 40;
        this.titleLabel.Text = StringResolver.GetString(-128679493);

        this.optionCheckBox1.AutoSize = true;
        this.optionCheckBox1.Font = new Font(StringResolver.GetString(-128680316), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.optionCheckBox1.ForeColor = SystemColors.ControlText;
        this.optionCheckBox1.Location = new Point(31, 130);
        this.optionCheckBox1.Name = StringResolver.GetString(-128679513);
        this.optionCheckBox1.Size = new Size(173, 17);
        this.optionCheckBox1.TabIndex = 39;
        this.optionCheckBox1.Text = StringResolver.GetString(-128679546);
        this.optionCheckBox1.UseVisualStyleBackColor = true;

        this.statusComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.statusComboBox.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.statusComboBox.FormattingEnabled = true;
        this.statusComboBox.Location = new Point(102, 90);
        this.statusComboBox.Name = StringResolver.GetString(-128679449);
        this.statusComboBox.Size = new Size(149, 23);
        this.statusComboBox.TabIndex = 7;

        this.statusLabel.AutoSize = true;
        this.statusLabel.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.statusLabel.ForeColor = SystemColors.ControlText;
        this.statusLabel.Location = new Point(28, 93);
        this.statusLabel.Name = StringResolver.GetString(-128691853);
        this.statusLabel.Size = new Size(35, 15);
        this.statusLabel.TabIndex = 6;
        this.statusLabel.Text = StringResolver.GetString(-128712379);

        this.summaryTextBox.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.summaryTextBox.Location = new Point(371, 26);
        this.summaryTextBox.Name = StringResolver.GetString(-128662668);
        this.summaryTextBox.Size = new Size(148, 21);
        this.summaryTextBox.TabIndex = 5;

        this.artistLabel.AutoSize = true;
        this.artistLabel.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.artistLabel.ForeColor = SystemColors.ControlText;
        this.artistLabel.Location = new Point(286, 29);
        this.artistLabel.Name = StringResolver.GetString(-128691857);
        this.artistLabel.Size = new Size(69, 15);
        this.artistLabel.TabIndex = 4;
        this.artistLabel.Text = StringResolver.GetString(-128679466);

        this.artistTextBox.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.artistTextBox.Location = new Point(371, 59);
        this.artistTextBox.Name = StringResolver.GetString(-128679484);
        this.artistTextBox.Size = new Size(148, 21);
        this.artistTextBox.TabIndex = 3;

        this.yearLabel.AutoSize = true;
        this.yearLabel.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.yearLabel.ForeColor = SystemColors.ControlText;
        this.yearLabel.Location = new Point(322, 62);
        this.yearLabel.Name = StringResolver.GetString(-128691893);
        this.yearLabel.Size = new Size(33, 15);
        this.yearLabel.TabIndex = 2;
        this.yearLabel.Text = StringResolver.GetString(-128679372);

        this.authorTextBox.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.authorTextBox.Location = new Point(103, 59);
        this.authorTextBox.Name = StringResolver.GetString(-128679391);
        this.authorTextBox.Size = new Size(148, 21);
        this.authorTextBox.TabIndex = 1;

        this.authorLabel.AutoSize = true;
        this.authorLabel.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.authorLabel.ForeColor = SystemColors.ControlText;
        this.authorLabel.Location = new Point(28, 62);
        this.authorLabel.Name = StringResolver.GetString(-128691805);
        this.authorLabel.Size = new Size(42, 15);
        this.authorLabel.TabIndex = 0;
        this.authorLabel.Text = StringResolver.GetString(-128679407);

        this.okButton.Font = new Font(StringResolver.GetString(-128680316), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.okButton.ForeColor = Color.RoyalBlue;
        this.okButton.Image = ImageResources.GetBitmap44();
        this.okButton.Location = new Point(243, 532);
        this.okButton.Name = StringResolver.GetString(-128691340);
        this.okButton.Size = new Size(90, 31);
        this.okButton.TabIndex = 8;
        this.okButton.Text = StringResolver.GetString(-128679422);
        this.okButton.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new EventHandler(this.OkButton_Click);

        this.profilesGroupBox.BackColor = SystemColors.ControlLightLight;
        this.profilesGroupBox.Controls.Add(this.deleteProfileButton);
        this.profilesGroupBox.Controls.Add(this.loadProfileButton);
        this.profilesGroupBox.Controls.Add(this.saveProfileButton);
        this.profilesGroupBox.Controls.Add(this.profileComboBox);
        this.profilesGroupBox.Font = new Font(StringResolver.GetString(-128680316), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.profilesGroupBox.ForeColor = Color.RoyalBlue;
        this.profilesGroupBox.Location = new Point(12, 449);
        this.profilesGroupBox.Name = StringResolver.GetString(-128692450);
        this.profilesGroupBox.Size = new Size(553, 68);
        this.profilesGroupBox.TabIndex = 39;
        this.profilesGroupBox.TabStop = false;
        this.profilesGroupBox.Text = StringResolver.GetString(-128679409);

        this.deleteProfileButton.Font = new Font(StringResolver.GetString(-128680316), 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.deleteProfileButton.ForeColor = SystemColors.ControlText;
        this.deleteProfileButton.Location = new Point(328, 28);
        this.deleteProfileButton.Name = StringResolver.GetString(-128712251);
        this.deleteProfileButton.Size = new Size(65, 25);
        this.deleteProfileButton.TabIndex = 11;
        this.deleteProfileButton.Text = StringResolver.GetString(-128706662);
        this.deleteProfileButton.UseVisualStyleBackColor = true;
        this.deleteProfileButton.Click += new EventHandler(this.DeleteProfileButton_Click);

        this.loadProfileButton.Font = new Font(StringResolver.GetString(-128680316), 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.loadProfileButton.ForeColor = SystemColors.ControlText;
        this.loadProfileButton.Location = new Point(257, 28);
        this.loadProfileButton.Name = StringResolver.GetString(-128679323);
        this.loadProfileButton.Size = new Size(65, 25);
        this.loadProfileButton.TabIndex = 10;
        this.loadProfileButton.Text = StringResolver.GetString(-128669257);
        this.loadProfileButton.UseVisualStyleBackColor = true;
        this.loadProfileButton.Click += new EventHandler(this.LoadProfileButton_Click);

        this.saveProfileButton.Font = new Font(StringResolver.GetString(-128680316), 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.saveProfileButton.ForeColor = SystemColors.ControlText;
        this.saveProfileButton.Location = new Point(186, 28);
        this.saveProfileButton.Name = StringResolver.GetString(-128679335);
        this.saveProfileButton.Size = new Size(65, 25);
        this.saveProfileButton.TabIndex = 9;
        this.saveProfileButton.Text = StringResolver.GetString(-128679347);
        this.saveProfileButton.UseVisualStyleBackColor = true;
        this.saveProfileButton.Click += new EventHandler(this.SaveProfileButton_Click);

        this.profileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.profileComboBox.Font = new Font(StringResolver.GetString(-128680316), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.profileComboBox.FormattingEnabled = true;
        this.profileComboBox.Location = new Point(31, 29);
        this.profileComboBox.Name = StringResolver.GetString(-128679240);
        this.profileComboBox.Size = new Size(149, 23);
        this.profileComboBox.TabIndex = 8;
        this.profileComboBox.SelectedIndexChanged += new EventHandler(this.ProfileComboBox_SelectedIndexChanged);

        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.ControlLightLight;
        this.ClientSize = new Size(576, 572);
        this.Controls.Add(this.profilesGroupBox);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.detailsGroupBox);
        this.Controls.Add(this.genresGroupBox);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Icon = ((Icon)(resources.GetObject(StringResolver.GetString(-128690218))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.GetString(-128679251);
        this.ShowInTaskbar = false;
        this.SizeGripStyle = SizeGripStyle.Hide;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.GetString(-128679292);
        this.Shown += new EventHandler(this.ProfileEditorForm_Shown);
        this.genresGroupBox.ResumeLayout(false);
        this.genresGroupBox.PerformLayout();
        ((ISupportInitialize)(this.helpPictureBox)).EndInit();
        this.detailsGroupBox.ResumeLayout(false);
        this.detailsGroupBox.PerformLayout();
        this.profilesGroupBox.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Signature Callback must match; it receives the filter read from the dialog when OK is
    /// pressed.
    /// </summary>
    public delegate void ProfileCallback(ListFilter filter);
}
