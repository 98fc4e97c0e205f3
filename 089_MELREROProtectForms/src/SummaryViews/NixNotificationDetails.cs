/*
 * Shows the notifications passed to Bind in one of three layouts: nothing for an empty array, the
 * title and summary text of a single notification, or a grid of name and summary rows for several.
 * OnLoadAsync binds the grid to a keyed list field once. Later Bind calls only change that list's
 * contents and refresh the grid, so the grid reads the same list object throughout.
 */
using MELRERO.Data.CatalogData.Nix;
using MELRERO.UI.UserControls;
using System.Linq;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed partial class NixNotificationDetails : STUserControl
    {
        /// <summary>
        /// Keyed by each item's UniqueId, which NixNotificationItem takes from the notification's
        /// Id.
        /// </summary>
        private readonly ConcurrentFastBindingList<System.Guid, NixNotificationItem> _nixNotificationItems = new ConcurrentFastBindingList<System.Guid, NixNotificationItem>(item => item.UniqueId);

        public NixNotificationDetails()
        {
            InitializeComponent();
        }

        protected override Task OnLoadAsync()
        {
            txtSummary.ApplyReadOnlyStyle();

            // These field names match the Name and Summary properties of NixNotificationItem, the
            // row type held in the list.
            colName.FieldName = "Name";
            colSummary.FieldName = "Summary";

            gdNotification.SetDefaultAppearance();
            gdNotification.SetDefaultColumnValues();
            gdNotification.Bind(_nixNotificationItems);

            return Task.CompletedTask;
        }

        internal void Bind(Notification[] notifications)
        {
            // The array must not be null, since Length is read first.
            if (notifications.Length == 0)
            {
                Clear();
            }
            else if (notifications.Length == 1)
            {
                lblNotificationTitle.Text = notifications[0].Title;

                txtSummary.Visible = true;
                txtSummary.Text = notifications[0].Summary;
                gdNotification.Visible = false;
            }
            else
            {
                lblNotificationTitle.Text = string.Empty;

                _nixNotificationItems.Replace(notifications.Select(NixNotificationItem.Create), false);
                gdNotification.RefreshDataSource();

                txtSummary.Visible = false;
                gdNotification.Visible = true;
            }
        }

        private void Clear()
        {
            lblNotificationTitle.Text = string.Empty;

            _nixNotificationItems.Clear();
            gdNotification.RefreshDataSource();
            gdNotification.Visible = false;

            txtSummary.Text = string.Empty;
            txtSummary.Visible = false;
        }
    }
}
