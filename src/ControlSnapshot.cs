using System;
using System.Windows.Forms;


/// <summary>
/// Stores the name, size, position and extra state of a control.
/// </summary>
public sealed class ControlSnapshot
{
    private string controlName = string.Empty;
    private string controlWidth = string.Empty;
    private string controlHeight = string.Empty;
    private string controlLeft = string.Empty;
    private string controlTop = string.Empty;
    private string extraValue = string.Empty;

    #region Constructor

    /// <summary>
    /// Lazy constructor. Used by the viewinfocontrol to retrieve the info of the saved file.
    /// </summary>
    public ControlSnapshot()
    {

    }

    /// <summary>
    /// Managed constructor. Used by the commons controls to save the list of the file.
    /// </summary>
    /// <param name="ctl">Control to managed.</param>
    public ControlSnapshot(Control ctl)
    {
        SetControlName(ctl.Name);
        SetControlWidth(ctl.Width.ToString());
        SetControlHeight(ctl.Height.ToString());
        SetControlLeft(ctl.Left.ToString());
        SetControlTop(ctl.Top.ToString());

        if (ctl is SplitContainer)
        {
            SplitContainer sc = (ctl as SplitContainer);
            SetExtraValue(sc.SplitterDistance.ToString());
        }
        else if (ctl is DataGridView)
        {
            DataGridView dgv = (ctl as DataGridView);
            foreach (DataGridViewColumn dcv in dgv.Columns)
            {
                SetExtraValue(GetExtraValue() + dcv.Width + StringResolver.GetString(-128689114));
            }
        }
        else if (ctl is ComboBox)
        {
            SetExtraValue((ctl as ComboBox).SelectedIndex.ToString());
        }
    }

    #endregion

    #region variables

    /// <summary>
    /// Return the extra state of the control.
    /// </summary>
    public string GetExtraValue()
    {
        return extraValue;
    }

    /// <summary>
    /// Set the extra state of the control.
    /// </summary>
    public void SetExtraValue(string value)
    {
        extraValue = value;
    }

    /// <summary>
    /// Return the top of the control.
    /// </summary>
    public string GetControlTop()
    {
        return controlTop;
    }

    /// <summary>
    /// Set the top of the control.
    /// </summary>
    public void SetControlTop(string value)
    {
        controlTop = value;
    }

    /// <summary>
    /// Return the left of the control.
    /// </summary>
    public string GetControlLeft()
    {
        return controlLeft;
    }

    /// <summary>
    /// Set the left of the control.
    /// </summary>
    public void SetControlLeft(string value)
    {
        controlLeft = value;
    }

    /// <summary>
    /// Return the height of the control.
    /// </summary>
    public string GetControlHeight()
    {
        return controlHeight;
    }

    /// <summary>
    /// Set the height of the control.
    /// </summary>
    public void SetControlHeight(string value)
    {
        controlHeight = value;
    }

    /// <summary>
    /// Return the width of the control.
    /// </summary>
    public string GetControlWidth()
    {
        return controlWidth;
    }

    /// <summary>
    /// Set the width of the control.
    /// </summary>
    public void SetControlWidth(string value)
    {
        controlWidth = value;
    }

    /// <summary>
    /// Return the name of the control.
    /// </summary>
    public string GetControlName()
    {
        return controlName;
    }

    /// <summary>
    /// Set the name of the control.
    /// </summary>
    public void SetControlName(string value)
    {
        controlName = value;
    }
    #endregion
}
