/*
 * Saves and restores window layout in the config, one entry per control under "Layout" plus the
 * control name. Each entry holds width, height, left and top, then any extra values, all joined by
 * a resolved separator. Restore applies the form bounds, the grid column widths from the extra
 * values, the combo index and each splitter distance, in that order.
 */
using System;
using System.Windows.Forms;

public sealed class LayoutStore
{
    private string separator = StringResolver.GetString(-128689114);

    /// <summary>
    /// Returns null when the stored text splits into fewer than four non-empty parts. Parts after
    /// the fourth are rejoined into the extra value, each followed by the separator. For example,
    /// with separator S, "800S600S10S20S50S70S" yields width 800, height 600, left 10, top 20 and
    /// extra "50S70S". Because empty entries are dropped, an empty field shifts every later field
    /// one position left.
    /// </summary>
    private ControlSnapshot Read(Control control)
    {
        string value = AppDefaults.Config.GetValue("Layout" + control.Name);
        string[] parts = value.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 4)
        {
            return null;
        }
        ControlSnapshot snapshot = new ControlSnapshot();
        snapshot.SetControlName(control.Name);
        snapshot.SetControlWidth(parts[0]);
        snapshot.SetControlHeight(parts[1]);
        snapshot.SetControlLeft(parts[2]);
        snapshot.SetControlTop(parts[3]);
        for (int i = 4; i < parts.Length; i++)
        {
            snapshot.SetExtraValue(snapshot.GetExtraValue() + parts[i] + separator);
        }
        return snapshot;
    }

    private void Write(ControlSnapshot snapshot)
    {
        // Extra values already end with the separator, so nothing is appended after them. The
        // result splits back the same way in Read.
        AppDefaults.Config.SetValue("Layout" + snapshot.GetControlName(), snapshot.GetControlWidth() + separator + snapshot.GetControlHeight() + separator + snapshot.GetControlLeft() + separator + snapshot.GetControlTop() + separator + snapshot.GetExtraValue());
    }

    public void Restore(Form form, DataGridView grid, ComboBox combo, SplitContainer split1, SplitContainer split2)
    {
        // Any exception, including a missing config value reaching Split, is swallowed and skips
        // every later step of the restore.
        try
        {
            ControlSnapshot snapshot = Read(form);
            if (snapshot != null)
            {
                form.Width = NumberParser.ParseInt(snapshot.GetControlWidth(), form.Width);
                form.Height = NumberParser.ParseInt(snapshot.GetControlHeight(), form.Height);
                form.Left = NumberParser.ParseInt(snapshot.GetControlLeft(), form.Left);
                form.Top = NumberParser.ParseInt(snapshot.GetControlTop(), form.Top);
            }
            snapshot = Read(grid);
            if (snapshot != null)
            {
                string[] widths = snapshot.GetExtraValue().Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                // Applies only as many widths as both the stored list and the grid have. An
                // unparsable width keeps the current width.
                for (int i = 0; i < widths.Length && i < grid.Columns.Count; i++)
                {
                    grid.Columns[i].Width = NumberParser.ParseInt(widths[i], grid.Columns[i].Width);
                }
            }
            snapshot = Read(combo);
            if (snapshot != null)
            {
                // Removing the separators merges the extra value into one number. If parsing
                // fails, the result is -1, which passes the check below and clears the selection.
                int index = NumberParser.ParseInt(snapshot.GetExtraValue().Replace(separator, string.Empty), -1);
                if (index < combo.Items.Count)
                {
                    combo.SelectedIndex = index;
                }
            }
            foreach (SplitContainer split in new SplitContainer[] { split1, split2 })
            {
                snapshot = Read(split);
                if (snapshot != null)
                {
                    // An unparsable value keeps the current distance. A distance out of range for
                    // the container's current size can throw, which ends the restore.
                    split.SplitterDistance = NumberParser.ParseInt(snapshot.GetExtraValue().Replace(separator, string.Empty), split.SplitterDistance);
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Unlike Restore, this method catches nothing, so a failure while writing one control stops
    /// the remaining writes.
    /// </summary>
    public void Save(Form form, DataGridView grid, ComboBox combo, SplitContainer split1, SplitContainer split2)
    {
        Write(new ControlSnapshot(form));
        Write(new ControlSnapshot(grid));
        Write(new ControlSnapshot(combo));
        Write(new ControlSnapshot(split1));
        Write(new ControlSnapshot(split2));
    }
}
