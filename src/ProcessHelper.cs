/*
 * Counts running processes by name, and hides tray icons on open forms with a given title.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

public static class ProcessHelper
{
    public static int CountProcesses(string name)
    {
        return Process.GetProcessesByName(name).Length;
    }

    public static void RemoveTrayIcon(string title)
    {
        foreach (Form form in Application.OpenForms)
        {
            if (form.Text != title)
            {
                continue;
            }
            // Reads every instance field declared on the form's own type, public or not. Any field
            // holding a NotifyIcon is hidden, which removes its icon from the tray. Fields
            // declared on base classes are not included.
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                NotifyIcon icon = field.GetValue(form) as NotifyIcon;
                if (icon != null)
                {
                    icon.Visible = false;
                }
            }
        }
    }
}
