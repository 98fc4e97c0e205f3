/*
 * Lists the cloud consoles registered under a credential and lets the user unregister selected
 * ones. Bind must supply the presenter and SetCredential the credential before RefreshAsync.
 * RefreshAsync fetches the consoles through the presenter while the spinner runs and binds them to
 * the grid. The unregister click confirms with the user, unregisters each selected console,
 * broadcasts a reload message and refreshes the grid. Selection changes toggle the unregister
 * button.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;

using MELRERO.BusinessObjects;
using MELRERO.Core.Security;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options;

public sealed partial class CloudEnrollmentView : STUserControl
{
    private MELRERO.Core.Security.Credential _cloudCredential;
    private CloudEnrollmentPresenter _enrollmentPresenter;

    public CloudEnrollmentView()
    {
        InitializeComponent();
    }

    #region STUserControl, INavigationView, BaseView

    // Load-Layout
    protected override void LoadLayout()
    {
        gdConsoles.SetDefaultAppearance();
        gdConsoles.SetDefaultColumnValues();
        gdConsoles.LoadLayout(LayoutConfigurationStore.CloudConsoles);
    }

    // Save-Layout
    protected override void SaveLayout() => gdConsoles.SaveLayout();

    protected override void SetResources()
    {
        colConsoleName.FieldName = nameof(CloudConsoleItem.ConsoleName);
        colConsoleVersion.FieldName = nameof(CloudConsoleItem.ConsoleVersion);
        colProvisionalCount.FieldName = nameof(CloudConsoleItem.ProvisionalCount);
        colInUseCount.FieldName = nameof(CloudConsoleItem.InUseCount);
        colQueue.FieldName = nameof(CloudConsoleItem.UsagePercent);
        colLastSync.FieldName = nameof(CloudConsoleItem.LastSync);
    }

    internal void Bind(CloudEnrollmentPresenter presenter)
    {
        _enrollmentPresenter = presenter;
    }

    internal async Task RefreshAsync(CancellationToken cancellationToken)
    {
        // With no credential, the grid gets an empty list keyed by UniqueId and the method returns
        // before the try, so the spinner never starts and the enabled state of the grid and button
        // is left as it was.
        if (_cloudCredential == null)
        {
            gdConsoles.Bind(new ConcurrentFastBindingList<Guid, CloudConsoleItem>(f => f.UniqueId));
            return;
        }

        // Stays null if the fetch throws, so the finally block then disables the grid and the
        // button.
        var consoles = (IReadOnlyCollection<CloudConsoleItem>)null;
        try
        {
            spinner.Start();

            // ConfigureAwait(true) resumes on the UI thread, which the grid, button and spinner
            // updates below require.
            consoles = await _enrollmentPresenter.FindRegisteredConsolesAsync(_cloudCredential, false, cancellationToken).ConfigureAwait(true);

            // A result that arrives after the view was canceled is not bound, but the finally
            // block still updates the enabled state and stops the spinner.
            if (Canceled)
            {
                return;
            }

            gdConsoles.BindWithBestFit(consoles.ToBindingList());
        }
        finally
        {
            // Both are enabled only when consoles were returned: with 0 consoles both are
            // disabled, with 3 both are enabled.
            gdConsoles.Enabled = btnUnregister.Enabled = (consoles != null && consoles.Count != 0);
            spinner.Stop();
        }
    }

    internal void SetCredential(Credential credential)
    {
        _cloudCredential = credential;
    }

    private async void BtnUnregisterClick(object sender, System.EventArgs e)
    {
        var selectedConsoles = gdConsoles.GetSelectedEntities<Guid, CloudConsoleItem>();

        if (selectedConsoles.Count == 0)
        {
            return;
        }

        var consoleNames = string.Join(", ", selectedConsoles.Select(c => c.ConsoleName));
        // The joined names and Environment.NewLine are passed as the two format arguments.
        var message = string.Format(CultureInfo.CurrentCulture, FormResources.UnregisterCloudConsolesWarning_2, consoleNames, Environment.NewLine);

        if (STMessageBox.ShowContinueQuestion(this, message, FormResources.UnregisterConsoles) == DialogResult.No)
        {
            return;
        }

        // Consoles are unregistered one at a time. The first failure throws out of this async void
        // handler, so any remaining consoles are skipped, as are the reload message and the
        // refresh.
        foreach (var console in selectedConsoles)
        {
            try
            {
                await _enrollmentPresenter.UnregisterAsync(_cloudCredential, console.ConsoleName, console.ConsoleId, CancellationToken.None).ConfigureAwait(true);
            }
            catch (Exception ex)
            {
                var exceptionResult = RecoverableExceptionChecker.Check(ex);

                // Falls back to CloudUnregistrationFailed when the checker gives no user message,
                // and keeps the original exception as the inner exception.
                throw new UserViewableException(string.IsNullOrEmpty(exceptionResult.UserViewableErrorMessage) ? FormResources.CloudUnregistrationFailed : exceptionResult.UserViewableErrorMessage, ex);
            }
        }

        // Reached only when every selected console unregistered without error.
        StateEventAggregator.Send(new ReloadCloudSyncMessage());

        await RefreshAsync(CancellationToken.None).ConfigureAwait(true);
    }

    #endregion

    private void GvConsolesSelectionChanged(object sender, SelectionChangedEventArgs e) => btnUnregister.Enabled = gdConsoles.GetSelectedEntities<Guid, CloudConsoleItem>().Count > 0;
}
