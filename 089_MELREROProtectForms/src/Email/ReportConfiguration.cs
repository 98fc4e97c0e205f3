/*
 * Lets the user choose which email recipients receive each report. The top grid has one
 * ReportRecipient row per report, and the contact list below shows the recipients checked for the
 * focused report. BindOwner supplies the IHasEmail whose EmailLinks decide what is checked;
 * BuildReportTable fills rows from those links only when an owner is set. Checking or unchecking a
 * contact adds or removes a link on the owner, after which the grid is rebuilt from the links and
 * the same report is reselected. RecipientsItemCheck is detached whenever this code changes check
 * states itself, so those changes never write links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Emails;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;
// ReSharper disable UnusedParameter.Local

namespace MELRERO.Protect.Forms.Email
{
    public sealed partial class ReportConfiguration : STUserControl
    {
        /// <summary>
        /// Source of the email links. While it is null, grid rows keep empty recipient sets and
        /// checking a contact writes nothing.
        /// </summary>
        IHasEmail _owner;
        /// <summary>
        /// Holds one row per report and is built in SetReports. It is null until then, which makes
        /// BuildReportTable return without doing anything.
        /// </summary>
        ConcurrentFastBindingList<ReportId, ReportRecipient> _reportRecipients;
        /// <summary>
        /// The report whose recipients the contact list currently shows. RecipientsItemCheck adds
        /// and removes links against its Id.
        /// </summary>
        ReportRecipient _selectedReport;

        /// <summary>
        /// The three events forward subscriptions to the embedded contact list; this control keeps
        /// no handler list of its own.
        /// </summary>
        public event EventHandler CloseClick
        {
            add { recipients.CloseClick += value; }
            remove { recipients.CloseClick -= value; }
        }

        public event EventHandler NewContactClick
        {
            add { recipients.NewContactClick += value; }
            remove { recipients.NewContactClick -= value; }
        }

        public event EventHandler PropertiesClick
        {
            add { recipients.PropertiesClick += value; }
            remove { recipients.PropertiesClick -= value; }
        }

        public ReportConfiguration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the contact list has no selected item.
        /// </summary>
        internal EmailRecipient SelectedContact
        {
            get
            {
                var selectedContact = recipients.SelectedItem;

                return selectedContact?.Item;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skips the grid setup when running inside the designer.
            if (this.IsActuallyDesignMode())
            {
                return;
            }

            gdReports.SetDefaultAppearance();
            gdReports.SetDefaultColumnValues();

            gvReports.OptionsSelection.MultiSelect = false;
        }

        /// <summary>
        /// The grid columns bind by property name: the report column shows each row's ReportItem
        /// and the recipients column shows the joined names.
        /// </summary>
        protected override void SetResources()
        {
            description.Text = string.Empty;
            colReports.FieldName = nameof(ReportRecipient.ReportItem);
            colRecipients.FieldName = nameof(ReportRecipient.RecipientsFormatted);
        }

        internal void Bind(IList<EmailRecipient> emailRecipients, IEnumerable<ReportItem> reports)
        {
            SetRecipients(emailRecipients);
            SetReports(reports);
        }

        internal void BindOwner(IHasEmail value)
        {
            _owner = value;
        }

        internal void FocusAcceptButton()
        {
            recipients.FocusAcceptButton();
        }

        internal void HideCloseButton()
        {
            recipients.HideCloseButton();
        }

        /// <summary>
        /// Gives the contact list new contacts and rebuilds it, then reapplies the focused report's
        /// checks to the new list.
        /// </summary>
        internal void SetRecipients(IList<EmailRecipient> emailRecipients)
        {
            recipients.Contacts = emailRecipients;
            BuildRecipientsList();
            ReportsSelectedRowChanged();
        }

        void BuildRecipientsList()
        {
            recipients.BuildList();
        }

        /// <summary>
        /// Refreshes every row's Recipients from the owner's links for that report's Id, keeping
        /// only links whose DeleteEmailReference is false, then rebinds the grid. FocusedRowChanged
        /// is detached around Bind so rebinding does not fire a reselect part-way through. One
        /// explicit ReportsSelectedRowChanged afterwards syncs the checks once.
        /// </summary>
        void BuildReportTable()
        {
            if (_reportRecipients == null)
            {
                return;
            }

            if (_owner != null)
            {
                foreach (var row in _reportRecipients)
                {
                    var x = row;

                    // Clearing first ensures that links removed from the owner also disappear from
                    // the row.
                    row.Recipients.Clear();

                    if (_owner.EmailLinks == null)
                    {
                        continue;
                    }

                    foreach (var link in _owner.EmailLinks.Where(link => link.ReportId == (int) x.ReportItem.Id && link.DeleteEmailReference == false))
                    {
                        // Each link's EmailRecipientId is resolved through the contact list;
                        // Recipients.Add skips a null result and any duplicate.
                        row.Recipients.Add(recipients.GetRecipientFromId(link.EmailRecipientId));
                    }
                }
            }

            gvReports.FocusedRowChanged -= ReportsSelectedRowChanged;

            gdReports.Bind(_reportRecipients);

            gvReports.FocusedRowChanged += ReportsSelectedRowChanged;
            ReportsSelectedRowChanged();
        }

        void GvReportsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdReports.CustomDrawCell(e);
        }

        void GvReportsCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdReports.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// Runs only for user-driven check changes, because every programmatic check path detaches
        /// it first. Checking a contact adds a link for it and the selected report; unchecking
        /// removes a link only if one exists.
        /// </summary>
        void RecipientsItemCheck(object sender, ItemCheckingEventArgs e)
        {
            var rectipient = recipients.ItemAt(e.Index);

            var update = false;

            // HACK: non obvious negative recipient id is being possibly returned
            if (rectipient?.Item != null && (rectipient.Item.Id > 0) && (_owner != null))
            {
                if (e.NewValue == CheckState.Checked)
                {
                    _owner.AddEmailLink(rectipient.Item.Id, (int) _selectedReport.ReportItem.Id);
                    update = true;
                }
                else if (_owner.HasEmailLink(rectipient.Item.Id, (int) _selectedReport.ReportItem.Id))
                {
                    _owner.RemoveEmailLink(rectipient.Item.Id, (int) _selectedReport.ReportItem.Id);
                    update = true;
                }
            }

            // The report is saved first because BuildReportTable re-enters
            // ReportsSelectedRowChanged and may replace _selectedReport with whatever row the
            // rebind focuses. Select then returns focus to the edited report by its Id.
            if (update)
            {
                var editedReport = _selectedReport;
                BuildReportTable();
                gdReports.Select<ReportId, ReportRecipient>(editedReport.UniqueId);
            }
        }

        /// <summary>
        /// Both buttons end by rebuilding the checks from the owner's links for the focused report
        /// through ReportsSelectedRowChanged.
        /// </summary>
        void RecipientsSelectAllClick(object sender, EventArgs e)
        {
            ReportsSelectedRowChanged();
        }

        void RecipientsUncheckAllClick(object sender, EventArgs e)
        {
            ReportsSelectedRowChanged();
        }

        void ReportsSelectedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ReportsSelectedRowChanged();
        }

        /// <summary>
        /// Clears all checks first, then takes the first selected grid row. If there is none, the
        /// list stays unchecked and _selectedReport keeps its previous value.
        /// </summary>
        void ReportsSelectedRowChanged()
        {
            UncheckAllRecipients();

            var item = gdReports.GetSelectedEntities<ReportId, ReportRecipient>().FirstOrDefault();

            if (item?.ReportItem != null)
            {
                _selectedReport = item;

                description.Text = _selectedReport.ReportItem.Description;

                SetSelectedRecipientsForReport(_selectedReport);
            }
        }

        /// <summary>
        /// Every report starts with an empty Recipients set, which BuildReportTable then fills from
        /// the owner's links. After building, the first row is taken as the selection.
        /// </summary>
        void SetReports(IEnumerable<ReportItem> allReports)
        {
            _reportRecipients = allReports.Select(x => new ReportRecipient(x, new Recipients())).ToBindingList<ReportId, ReportRecipient>();
            BuildReportTable();

            _selectedReport = _reportRecipients[0];
        }

        /// <summary>
        /// Checks each contact that has a live link to this report, passing group contacts to
        /// SetGroup before checking them. ItemCheck is detached so these checks do not write links
        /// back to the owner.
        /// </summary>
        void SetSelectedRecipientsForReport(ReportRecipient selectedReport)
        {
            if ((selectedReport == null) || (_owner?.EmailLinks == null))
            {
                return;
            }

            recipients.ItemCheck -= RecipientsItemCheck;

            foreach (var recipient in recipients.Contacts)
            {
                if (!_owner.EmailLinks.Any(t => t.ReportId == (int) selectedReport.ReportItem.Id && t.EmailRecipientId == recipient.Id && t.DeleteEmailReference == false))
                {
                    continue;
                }

                if (recipient.IsGroup)
                {
                    recipients.SetGroup(recipient);
                }

                recipients.PerformCheckOn(recipient.Id);
            }

            recipients.ItemCheck += RecipientsItemCheck;
        }

        /// <summary>
        /// Detached for the same reason: clearing the checks must not remove links from the owner.
        /// </summary>
        void UncheckAllRecipients()
        {
            recipients.ItemCheck -= RecipientsItemCheck;

            recipients.UnCheckAll();

            recipients.ItemCheck += RecipientsItemCheck;
        }
    }
}
