using System;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Custom form for managing Splashscreen.
/// </summary>
public sealed partial class CountdownForm : Form
{
    #region Atributes
    
    /// <summary>
    /// Delegate for the Runapplication function.
    /// </summary>
    public delegate void ProceedCallback();

    /// <summary>
    /// Delegate for the Shutdown function.
    /// </summary>
    public delegate void FallbackCallback();

    /// <summary>
    /// Delegate for the OK function.
    /// </summary>
    public ProceedCallback proceedCallback;

    /// <summary>
    /// Delegate for the Cancel function.
    /// </summary>
    public FallbackCallback fallbackCallback;

    /// <summary>
    /// Countdown management.
    /// </summary>
    private int countdown = 29;

    #endregion

    #region Constructor

    public CountdownForm()
    {
        InitializeComponent();
        tmastart.Start();
        ShowShutdownMessage();
    }

    #endregion

    #region Overrided Form

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Display the message.
    /// </summary>
    private void ShowShutdownMessage()
    {
        // we set main sentence
        string actionText = string.Empty;

        // then we update the splashscreen message
        if (SiteSettings.ShutdownWhenDone == ShutdownMode.ShutDown)
        {
            actionText = StringResolver.GetString(-128658594);
        }
        else if (SiteSettings.ShutdownWhenDone == ShutdownMode.Restart)
        {
            actionText = StringResolver.GetString(-128658610);
        }
        else if (SiteSettings.ShutdownWhenDone == ShutdownMode.Hibernate)
        {
            actionText = StringResolver.GetString(-128658504);
        }
        else if (SiteSettings.ShutdownWhenDone == ShutdownMode.Standby)
        {
            actionText = StringResolver.GetString(-128658518);
        }

        lblShutdownMessage.Text = string.Format(StringResolver.GetString(-128658534), actionText);
        lblShutdownMessage.Left = (this.Width - lblShutdownMessage.Width) / 2;
    }

    // ---------------------- Event

    /// <summary>
    /// Update the countdown management.
    /// </summary>
    private void tmastart_Tick(object sender, EventArgs e)
    {
        lblSeconds.Text = countdown.ToString() + StringResolver.GetString(-128697702);
        countdown--;
        if (countdown == -1)
        {
            tmastart.Stop();
            Close();
            LaunchShutdown();
        }
    }

    /// <summary>
    /// Cancel the countdown and run the application.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        tmastart.Stop();
        proceedCallback();
        Close();
    }

    /// <summary>
    /// Run the power action that the shutdown setting chooses.
    /// </summary>
    private void LaunchShutdown()
    {
        if (SiteSettings.ShutdownWhenDone == ShutdownMode.ShutDown)
        {
            // the program closes without asking first
            fallbackCallback();

            ActionRunner.ShutDown();
        }
        else if (SiteSettings.ShutdownWhenDone == ShutdownMode.Restart)
        {
            // the program closes without asking first
            fallbackCallback();

            ActionRunner.Restart();
        }
        else if (SiteSettings.ShutdownWhenDone == ShutdownMode.Hibernate)
        {
            ActionRunner.Hibernate();
        }
        else if (SiteSettings.ShutdownWhenDone == ShutdownMode.Standby)
        {
            ActionRunner.Standby();
        }
    }

    /// <summary>
    /// Safely close the countdown if we close the form.
    /// </summary>
    private void frmSplash_FormClosing(object sender, FormClosingEventArgs e)
    {
        tmastart.Stop();
    }
}
