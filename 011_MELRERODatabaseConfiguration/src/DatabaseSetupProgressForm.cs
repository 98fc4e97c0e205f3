/*
 * Runs a database install through a presenter while showing its progress, then saves the resulting
 * configuration. On load only the Cancel button is visible. When the form is first shown, the
 * presenter's install starts with the shared cancellation token. Its completion callback is
 * scheduled on the UI scheduler, which hides Cancel, shows Close and, if the install succeeded,
 * saves the configuration. A successful save sets the auto-close flag and clicks Close.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.DatabaseConfiguration.Properties;
using MELRERO.UI.UserControls;

namespace MELRERO.DatabaseConfiguration
{
    /// <summary>
    /// Database setup progress form.
    /// </summary>
    public sealed partial class DatabaseSetupProgressForm : STForm
    {
        private readonly CancellationTokenSource _cancellationToken;
        private readonly DatabaseInstallerPresenter _presenter;
        private bool _shouldAutoClose;

        /// <summary>
        /// Leaves _presenter and _cancellationToken null, and OnLoadAsync and OnShownAsync
        /// dereference _presenter, so showing the form needs the internal constructor.
        /// </summary>
        public DatabaseSetupProgressForm()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
        }

        internal DatabaseSetupProgressForm(DatabaseInstallerPresenter presenter, CancellationTokenSource cancellationToken)
            : this()
        {
            _presenter = presenter;
            _cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Set only by SaveDatabaseConfigInternalAsync; it stays false after a failed install, a
        /// failed save or an exception.
        /// </summary>
        internal bool ShouldAutoClose => _shouldAutoClose;

        protected override Task OnLoadAsync()
        {
            grpProgress.BeginUpdate();
            lcBtnCancel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            lcBtnClose.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            grpProgress.EndUpdate();

            uxInstaller.Bind(_presenter.Controller);
            return base.OnLoadAsync();
        }

        protected override Task OnShownAsync()
        {
            // OnInstallComplete is handed to the presenter as the completion callback, so the
            // button swap and save happen only once it invokes it.
            return _presenter.InstallAsync(OnInstallComplete, _cancellationToken.Token);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // The null-conditional covers a form built with the parameterless constructor, where
            // no token source exists.
            _cancellationToken?.Cancel();
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private Task CompleteInstallAsync()
        {
            grpProgress.BeginUpdate();
            lcBtnCancel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            lcBtnClose.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            grpProgress.EndUpdate();

            if (_presenter.CompletedSuccessfully)
            {
                return SaveDatabaseConfigInternalAsync();
            }
            else
            {
                return Task.CompletedTask;
            }
        }

        private void OnInstallComplete()
        {
            // Runs CompleteInstallAsync on UIScheduler, so the layout and button changes happen on
            // that scheduler whichever thread calls back.
            ThreadingExtensions.RunOnSchedulerAsync(CompleteInstallAsync, UIScheduler);
        }

        private async Task SaveDatabaseConfigInternalAsync()
        {
            try
            {
                // ConfigureAwait(true) resumes on the captured context, so PerformClick and
                // SetCompleteError below touch controls from that context.
                var completedSuccessfully = await _presenter.SaveDatabaseConfigurationAsync(this).ConfigureAwait(true);
                _shouldAutoClose = completedSuccessfully;

                if (_shouldAutoClose)
                {
                    btnClose.PerformClick();
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.Error(ex, Resources.FailedToCommit);
                uxInstaller.SetCompleteError(Resources.FailedToCommit, Resources.UnauthorizedCommit);
            }
            catch (UserViewableException ex)
            {
                Trace.Error(ex, Resources.FailedToCommitOrSave);
                uxInstaller.SetCompleteError(Resources.FailedToCommitOrSave, string.Format(CultureInfo.CurrentCulture, Resources.XSpaceY_2, ex.Message, ex.InnerException?.Message ?? string.Empty));
            }
            catch (Exception ex)
            {
                Trace.Error(ex, Resources.FailedToCommitOrSave);
                uxInstaller.SetCompleteError(Resources.FailedToCommitInstallOrUpgrade, Resources.UnauthorizedCommit);
                // The error is shown first, then rethrown so the returned task still faults.
                throw;
            }
        }
    }
}
