/*
 * Dialog hosting a ReportConfiguration control bound to an IHasEmail owner, which shows email
 * recipients and reports. ShowEmailReportSelectorAsync starts the recipient fetch, awaits it, and
 * passes the results and all reports to the ShowDialog overload. That overload stores them, and
 * OnShown binds them to the control. Adding a contact or editing one's properties pushes the
 * returned recipients to the control through SetRecipients.
 */
namespace MELRERO.Protect.Forms.Email
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using MELRERO.Data.Protect.Emails;
    using MELRERO.ReportEngine;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;

    public sealed partial class ReportRecipients : STForm
    {
        private IList<EmailRecipient> _emailRecipients;
        private IReadOnlyList<ReportItem> _reports;

        public ReportRecipients(IHasEmail owner)
        {
            InitializeComponent();

            reportConfig.BindOwner(owner);
            reportConfig.FocusAcceptButton();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Binding waits for OnShown because the recipient and report lists are stored by
            // ShowDialog just before it opens the window.
            reportConfig.Bind(_emailRecipients, _reports);
        }

        /// <summary>
        /// Positions the dialog relative to the Owner form's bounds and location, passing 85 to the
        /// base helper.
        /// </summary>
        protected override void SetWindowSizeAndLocation() => SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 85);

        internal static async Task ShowEmailReportSelectorAsync(IWin32Window owner, IHasEmail machine)
        {
            // The fetch starts before the dialog is built and is awaited only at ShowDialog, so
            // the query overlaps construction of the form.
            var emailRecipientTask = RecipientController.FindEmailRecipientsAsync();

            using (var emailOptions = new ReportRecipients(machine))
            {
                emailOptions.ShowDialog(owner, await emailRecipientTask.ConfigureAwait(true), Reports.ReportPresenter.GetAllReports());
            }
        }

        internal void ShowDialog(
            IWin32Window owner,
            IList<EmailRecipient> emailRecipients,
            IReadOnlyList<ReportItem> reports)
        {
            _emailRecipients = emailRecipients;
            _reports = reports;
            ShowDialog(owner);
        }

        private void ContactsReceived(IList<EmailRecipient> result) => SetRecipients(result);

        [StateChangeListener(ListenForStateChange.None)]
        private void ReportConfigOnCancelClick(object sender, EventArgs e)
        {
            // Cancel is set before closing, so callers that check DialogResult see the dialog as
            // cancelled.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        [StateChangeListener(ListenForStateChange.None)]
        private async void ReportConfigOnNewContactClick(object sender, EventArgs e)
        {
            var newContactResult = await RecipientPresenter.NewContactAsync(this).ConfigureAwait(true);
            if (newContactResult != null)
            {
                ContactsReceived(newContactResult);
            }
        }

        [StateChangeListener(ListenForStateChange.None)]
        private async void ReportConfigOnPropertiesClick(object sender, EventArgs e)
        {
            // A non-null result replaces the control's recipient list.
            var result = (await RecipientPresenter.EditPropertiesAsync(this, reportConfig.SelectedContact)
                                          .ConfigureAwait(true));
            if (result != null)
            {
                ContactsReceived(result);
            }
        }

        private void SetRecipients(IList<EmailRecipient> emailRecipients)
            => reportConfig.SetRecipients(emailRecipients);
    }
}
