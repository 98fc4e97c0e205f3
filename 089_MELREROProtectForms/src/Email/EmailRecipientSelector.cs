/*
 * Dialog that picks email recipients and sends them either a report file or a scan or deploy
 * notification. ShowSendEmailDialog sets a file path and subject before showing the dialog.
 * AdhocEmailTo instead builds an instance carrying scan or deploy details. When shown, the dialog
 * binds its Send action, loads the recipients, filters them and fills the list. The new group, new
 * contact and properties buttons each reload the list while keeping the checked rows. Whether a
 * file path was set decides which kind of send runs.
 */
namespace MELRERO.Protect.Forms.Email
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    using MELRERO.Console.Client.Messaging;
    using MELRERO.Data.Protect.Emails;
    using MELRERO.ReportEngine;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;
    using Trace = MELRERO.Protect.Forms.Trace;

    public sealed partial class EmailRecipientSelector : STForm, ISendEmailWithFile
    {
        private readonly bool _isScan;
        private readonly ReportId _reportId;
        private readonly int[] _scanMachineIds;
        private readonly int _scanOrDeployId;
        /// <summary>
        /// Set only by ShowSendEmailDialog; a non-null path makes SendEmailClickAsync send the file
        /// instead of a notification.
        /// </summary>
        private string _reportFilePath;
        private string _subject;

        public EmailRecipientSelector() => InitializeComponent();

        private EmailRecipientSelector(int scanOrDeployId, bool isScan, IEnumerable<int> scanMachineIds, ReportId reportId)
            : this()
        {
            _isScan = isScan;
            _scanOrDeployId = scanOrDeployId;
            // ToArray copies the ids at construction, so the caller's sequence is enumerated once.
            _scanMachineIds = scanMachineIds.ToArray();
            _reportId = reportId;
        }

        protected override async Task OnShownAsync()
        {
            contacts.BindAction(SendEmailClickAsync, FormResources.SendEmail);

            var result = await RecipientController.FindEmailRecipientsAsync().ConfigureAwait(true);
            ContactsReceived(result);
        }

        protected override void SetResources() => GetHelpProvider().Register(this, 406);

        public void ShowSendEmailDialog(IWin32Window owner, string filePath, string subject)
        {
            _reportFilePath = filePath;
            _subject = subject;
            ShowDialog(owner);
        }

        internal static DialogResult AdhocEmailTo(
            IWin32Window owner,
            int scanOrDeployId,
            bool isScan,
            IEnumerable<int> scanMachineIds,
            ReportId reportId)
        {
            // The dialog is disposed after ShowDialog returns, and its DialogResult is read before
            // that disposal.
            using (var dialog = new EmailRecipientSelector(scanOrDeployId, isScan, scanMachineIds, reportId))
            {
                dialog.ShowDialog(owner);
                return dialog.DialogResult;
            }
        }

        private async void ContactsNewGroupClick(object sender, EventArgs e)
        {
            var newGroup = false;
            // An id of -1 opens EditEmailGroup in create mode. The recipients are fetched again
            // only if that dialog reports a save.
            using (var dlg = new EditEmailGroup(-1))
            {
                newGroup = dlg.ShowModal(this);
            }

            if (newGroup)
            {
                var result = await RecipientController.FindEmailRecipientsAsync()
                                                      .AddOnFaulted(StateEventAggregator.Default)
                                                      .ConfigureAwait(true);
                ContactsReceived(result);
            }
        }

        private void ContactsOnCloseClick(object sender, EventArgs e) => Hide();

        [StateChangeListener(ListenForStateChange.None)]
        private async void ContactsOnNewContactClick(object sender, EventArgs e)
        {
            var newContactResult = await RecipientPresenter.NewContactAsync(this).ConfigureAwait(true);
            if (newContactResult != null)
            {
                ContactsReceived(newContactResult);
            }
        }

        private async void ContactsOnPropertiesClick(object sender, EventArgs e)
        {
            // Nothing opens when no row is selected.
            if (contacts.SelectedItem is null)
            {
                return;
            }

            var result = (await RecipientPresenter.EditPropertiesAsync(this, contacts.SelectedItem.Item)
                                          .ConfigureAwait(true));
            if (result != null)
            {
                ContactsReceived(result);
            }
        }

        private void ContactsReceived(IList<EmailRecipient> result)
        {
            if (result is null)
            {
                return;
            }

            // ToList snapshots the checked rows before the list is rebuilt; each one is then
            // checked again by id.
            var checkedItems = contacts.CheckedItems.ToList();
            contacts.Contacts = Filter(result);
            contacts.BuildList();

            checkedItems.ForEach(recipient =>
            {
                contacts.PerformCheckOn(recipient.Id);
            });
        }

        private IList<EmailRecipient> Filter(IList<EmailRecipient> emailDetails)
        {
            // Filtering applies only when the dialog is not for a scan and has no positive id.
            // This is the case with the parameterless constructor, where the fields keep their
            // defaults of false and 0.
            if (_isScan || _scanOrDeployId > 0)
            {
                return emailDetails;
            }

            // Keeps unreserved recipients and the AdhocAdmin entry, and drops any other reserved
            // kind.
            var details = emailDetails.Where(
                                          recipient => (recipient.EmailRecordReserved
                                                  == EmailRecordReserved.None)
                                                  || (recipient.EmailRecordReserved
                                                  == EmailRecordReserved.AdhocAdmin))
                                      .ToList();

            // For example, if the only IsAdmin recipient has an empty EmailAddress, the first
            // AdhocAdmin entry is removed. If some admin has an address, that entry stays.
            if (!details.Any(recipient => recipient.IsAdmin && !string.IsNullOrEmpty(recipient.EmailAddress)))
            {
                var adHocAdmin
                    = details.FirstOrDefault(
                        recipient => recipient.EmailRecordReserved == EmailRecordReserved.AdhocAdmin);

                if (adHocAdmin != null)
                {
                    details.Remove(adHocAdmin);
                }
            }

            return details;
        }

        private async Task SendEmailClickAsync()
        {
            // With nothing checked the user is told and the dialog stays visible. This return
            // comes before the try, so the finally Hide does not run.
            if (contacts.CheckedItemsCount == 0)
            {
                STMessageBox.Show(this, FormResources.AtLeastOneRecipientRequired, FormResources.SendEmailTitle);
                return;
            }

            try
            {
                var emailRecipientIds = contacts.GetSelectedRecipientIds();

                // A file path chooses the report send. Otherwise the details given at construction
                // go to the notification send, with the report id passed as its int value.
                if (_reportFilePath != null)
                {
                    await EmailManager.SendReportAsync(emailRecipientIds,_reportFilePath, _subject, CancellationToken.None).ConfigureAwait(true);
                }
                else
                {
                    await EmailManager.SendNotificationEmailAsync(
                                           emailRecipientIds,
                                           _scanOrDeployId,
                                           _isScan,
                                           _scanMachineIds,
                                           (int)_reportId,
                                           CancellationToken.None).ConfigureAwait(true);
                }

                // Published only when the send did not throw.
                StateEventAggregator.Publish(new Notification(
                                      FormResources.ReportEmailedToRecipients,
                                      FormResources.SendEmailTitle,
                                      SvgImages.MailYellow));
            }
            catch (MELRERO.BusinessObjects.UserViewableException exception)
            {
                // Only UserViewableException is caught, logged and published as an error message;
                // any other exception leaves the method once the finally has run.
                Trace.Out().Error(exception);
                StateEventAggregator.Publish(new MELRERO.BusinessObjects.ErrorMessage(exception.Message, exception.SecondaryMessage));
            }
            finally
            {
                // Runs after every send attempt that reaches the try, whether it succeeded or
                // failed.
                Hide();
            }
        }
    }
}
