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
        ShowUpdateMessage();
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
    private void ShowUpdateMessage()
    {
        // we set main sentence
        string ggj = string.Empty;

        // then we update the splashscreen message
        if (SiteSettings.OutputImageMode == ImageMode.UpdateAvailable)
        {
            ggj = StringResolver.GetString(-128658594);
        }
        else if (SiteSettings.OutputImageMode == ImageMode.PremiumUpdateAvailable)
        {
            ggj = StringResolver.GetString(-128658610);
        }
        else if (SiteSettings.OutputImageMode == ImageMode.CriticalUpdate)
        {
            ggj = StringResolver.GetString(-128658504);
        }
        else if (SiteSettings.OutputImageMode == ImageMode.CriticalPremiumUpdate)
        {
            ggj = StringResolver.GetString(-128658518);
        }

        lblCouldHaveUpdates.Text = string.Format(StringResolver.GetString(-128658534), ggj);
        lblCouldHaveUpdates.Left = (this.Width - lblCouldHaveUpdates.Width) / 2;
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
            LaunchUpdate();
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
    /// Run the updater depending on the situation.
    /// </summary>
    private void LaunchUpdate()
    {
        // if we require an update, we run it !
        if (SiteSettings.OutputImageMode == ImageMode.UpdateAvailable) // normal update
        {
            // we launch the function that install the updater
            fallbackCallback();

            // then we run the updater
            ActionRunner.RunUpdate();
        }
        else if (SiteSettings.OutputImageMode == ImageMode.PremiumUpdateAvailable) // premium update
        {
            // we launch the function that install the updater
            fallbackCallback();

            // then we run the updater
            ActionRunner.RunPremiumUpdate();
        }
        else if (SiteSettings.OutputImageMode == ImageMode.CriticalUpdate) // mandatory update
        {
            ActionRunner.RunCriticalUpdate();
        }
        else if (SiteSettings.OutputImageMode == ImageMode.CriticalPremiumUpdate) // mandatory premium update
        {
            ActionRunner.RunCriticalPremiumUpdate();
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
