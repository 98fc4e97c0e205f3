/*
 * Base form for the activation dialogs, giving derived forms shared status display, proxy checks,
 * expired-license handling and the final commit step. Derived forms supply their own close button,
 * proxy button and status label by overriding the virtual properties, which default to null.
 * Status updates go through ActivationPresenter.SetStatus with the form's status label, and proxy
 * problems are reported both as a dialog and as an error status. Once activation succeeds,
 * CommitActivationAsync refreshes the license subsystem and then commits the registration, while
 * SetChangeActivationType lets a form close and signal that a different activation method should
 * be shown.
 */
#nullable disable
namespace MELRERO.Activation
{
  using System;
  using System.Globalization;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using DevExpress.Utils.Svg;
  using MELRERO.BusinessObjects;
  using MELRERO.UI.Controllers;
  using MELRERO.UI.Controllers.Configuration;
  using MELRERO.UI.UserControls;
  using Properties;

  /// <summary>
  /// Provides functionality for various activation forms.
  /// </summary>
  internal class ActivationForm : STForm
  {
    /// <summary>
    /// The help file identifier for the activation process.
    /// </summary>
    protected const int HelpFileIdActivation = 107;

    /// <summary>
    /// Set only by SetChangeActivationType after the user confirms, and read by callers through
    /// ChangeLicenseMethod once the form has closed.
    /// </summary>
    private bool _changeLicenseMethod;

    /// <summary>
    /// Gets a value indicating whether the license method should be changed to a
    /// different method than the current form. For example, switching from the
    /// LEA serial number form to the activation code form.
    /// </summary>
    internal bool ChangeLicenseMethod => this._changeLicenseMethod;

    /// <summary>
    /// Gets a value that represents the close button.
    /// </summary>
    protected virtual STSimpleButton CloseButton => null;

    /// <summary>
    /// Gets a value that represents the button to invoke proxy configuration.
    /// </summary>
    protected virtual STSimpleButton ProxyButton => null;

    /// <summary>
    /// Gets a value that represents the status label.
    /// </summary>
    protected virtual STLabel StatusLabel => null;

    /// <summary>
    /// Clears the label.
    /// </summary>
    protected void ClearStatus()
    {
      // Uses SvgImages.Empty, whereas the two-argument SetStatus uses SvgImages.Blank.
      this.SetStatus(string.Empty, SvgImages.Empty, Operation.None);
    }

    /// <summary>
    /// Commits the activation.
    /// </summary>
    /// <param name="cancellationToken">
    /// The token to observe for cancellation.
    /// </param>
    /// <returns>
    /// A value indicating whether or not the activation was successfully committed to the
    /// database.
    /// </returns>
    protected static async Task<bool> CommitActivationAsync(
      CancellationToken cancellationToken)
    {
      // Refreshes the license subsystem.
      ActivationController.RefreshLicense();
      // The wait cursor stays visible until the registration update has finished, because the
      // await is inside the using block.
      using (new WaitCursor())
      {
        // ConfigureAwait true to propagate cultural information and UI Thread state.
        return await ActivationController.UpdateRegistrationAsync(cancellationToken)
                                         .ConfigureAwait(true);
      }
    }

    /// <summary>
    /// Configures the proxy credentials.
    /// </summary>
    /// <param name="activationUri">
    /// The Uri to connect to the ILS server API.
    /// </param>
    /// <param name="supportsOfflineActivation">
    /// A value indicating whether or not the activation form supports offline activation.
    /// </param>
    /// <param name="cancellationToken">
    /// The token to observe for cancellation.
    /// </param>
    /// <returns>
    /// A value indicating whether or not a good set of proxy configuration settings have
    /// been configured/set.
    /// </returns>
    protected async Task<bool> ConfigureProxyCredentialsAsync(
      Uri activationUri,
      bool supportsOfflineActivation,
      CancellationToken cancellationToken)
    {
      // Only TaskCanceledException is caught; other failures from the proxy configuration
      // propagate to the caller.
      try
      {
        // ConfigureAwait true to propagate cultural information and UI Thread state.
        var status =
          await ConsoleProxyCredentialController.ConfigureAsync(activationUri, cancellationToken)
                                                .ConfigureAwait(true);

        this.DisplayBadProxyStatusMessage(activationUri, status, supportsOfflineActivation);
        // Any status other than NotNeeded or Configured returns false; only ConfigurationFailed
        // and Misconfigured also show a message.
        return status == ProxyConfigurationStatus.NotNeeded
               || status == ProxyConfigurationStatus.Configured;
      }
      catch (TaskCanceledException ex)
      {
        Trace.Out().Error(ex);
        this.ShowProxyError(activationUri, supportsOfflineActivation);
        return false;
      }
    }

    /// <summary>
    /// Displays a bad proxy status message for display during the activation process.
    /// </summary>
    /// <param name="activationUri">
    /// The Uri to connect to the ILS server API.
    /// </param>
    /// <param name="status">
    /// The proxy status.
    /// </param>
    /// <param name="supportsOfflineActivation">
    /// A value indicating whether or not the activation form supports offline activation.
    /// </param>
    protected void DisplayBadProxyStatusMessage(
      Uri activationUri,
      ProxyConfigurationStatus status,
      bool supportsOfflineActivation)
    {
      // Other statuses leave both the dialog and the status label unchanged.
      switch (status)
      {
        case ProxyConfigurationStatus.ConfigurationFailed:
          STMessageBox.ShowError(
            this,
            Properties.Resources.FailedToLoadProxyCredentials,
            this.Text);

          this.SetStatus(Properties.Resources.ErrorServerUnavailable, Operation.Error);
          break;

        case ProxyConfigurationStatus.Misconfigured:
          this.ShowProxyError(activationUri, supportsOfflineActivation);
          this.SetStatus(Properties.Resources.ErrorServerUnavailable, Operation.Error);
          break;
      }
    }

    /// <summary>
    /// Handles and sets the expired license status.
    /// </summary>
    /// <returns>
    /// A value indicating whether and expired status was detected and handled.
    /// </returns>
    protected bool HandleAndSetExpiredLicenseStatus()
    {
      (string message, Uri renewalsUrl) = ConsoleController.CheckExpiredLicense(mentionRefreshNow: false);
      // An empty message from CheckExpiredLicense means nothing has expired, so the form status is
      // left as it is.
      if (string.IsNullOrEmpty(message))
      {
        return false;
      }

      this.SetStatus(Resources.WarningExpired, Operation.Error);
      // With a renewal address the user is offered to open it; without one only an error box is
      // shown.
      if (renewalsUrl != null)
      {
        var renewButton = new TaskDialogButton(
          ButtonId.Ok,
          Resources.OpenRenewalsSite);

        var result = STMessageBox.ShowActionCancelQuestion(this, message, Text, renewButton);
        if (result == DialogResult.Yes)
        {
          ProcessUtilities.OpenUrl(renewalsUrl);
        }
      }
      else
      {
        STMessageBox.ShowError(this, message, Text);
      }

      return true;
    }

    /// <summary>
    /// Sets the status to change the license activation type.
    /// </summary>
    protected void SetChangeActivationType()
    {
      // If the user declines the prompt, neither the flag nor the form changes.
      if (!ActivationPresenter.ContinueChangeActivationPrompt(this))
      {
        return;
      }

      // The flag is set before Close so that code reading ChangeLicenseMethod after the dialog
      // returns sees the request.
      this._changeLicenseMethod = true;

      this.Close();
    }

    /// <summary>
    /// Sets the label.
    /// </summary>
    /// <param name="text">The status text to display.</param>
    /// <param name="image">The image to display.</param>
    /// <param name="operation">The operation status to display.</param>
    protected void SetStatus(string text, SvgImage image, Operation operation)
    {
      // Passes whatever StatusLabel the derived form supplies, which is null unless overridden.
      ActivationPresenter.SetStatus(this.StatusLabel, text, image, operation);
    }

    /// <summary>
    /// Sets the label without an image.
    /// </summary>
    /// <param name="text">The status text to display.</param>
    /// <param name="operation">The operation status to display.</param>
    protected void SetStatus(string text, Operation operation)
    {
      ActivationPresenter.SetStatus(this.StatusLabel, text, SvgImages.Blank, operation);
    }

    /// <summary>
    /// Shows the proxy error dialog.
    /// </summary>
    /// <param name="activationUri">
    /// The Uri to connect to the ILS server API.
    /// </param>
    /// <param name="supportsOfflineActivation">
    /// A value indicating whether or not the activation form supports offline activation.
    /// </param>
    private void ShowProxyError(
      Uri activationUri, bool supportsOfflineActivation)
    {
      // Reads ProxyButton.Text, so any form that can reach this path must override ProxyButton;
      // ampersands are stripped so a mnemonic caption such as "&Proxy" reads as "Proxy" in the
      // message.
      string proxyText = string.Format(
        CultureInfo.CurrentCulture,
        Properties.Resources.NoNetConnection_1,
        this.ProxyButton.Text.Replace("&", string.Empty));
      // The hint carries a leading space so it can be appended directly after the proxy text.
      string offlineText = supportsOfflineActivation
                             ? string.Format(
                               CultureInfo.InvariantCulture,
                               " {0}",
                               Properties.Resources.ManualActivationHint)
                             : string.Empty;

      // The dialog names only the host of the activation address (DnsSafeHost), not the full URI.
      TaskDialog.ShowStandardButtons(
        this,
        this.Text,
        string.Format(
          CultureInfo.CurrentCulture,
          Properties.Resources.UnableToReach_1,
          activationUri.DnsSafeHost),
        string.Format(
          CultureInfo.InvariantCulture,
          "{0}{1}",
          proxyText,
          offlineText),
        new[] { TaskDialogButtons.Ok },
        TaskDialogIcon.Error);
    }
  }
}
