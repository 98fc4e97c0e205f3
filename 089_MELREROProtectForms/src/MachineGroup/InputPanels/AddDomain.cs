/*
 * Collects one domain name and an include/exclude flag and hands them to whoever listens through
 * the panel's events. Add checks the text, wraps it in a TemporaryDiscoveryFilter of category
 * Domain and raises NewItemAdded. Browse, import and link-file raise their own events with only
 * the checkbox state. Each of these four handlers then calls Clear, so the panel is reset for the
 * next entry. Typing in the name box clears the error icon, and Enter runs the same path as Add.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
    internal sealed partial class AddDomain : STUserControl
    {
        internal event EventHandler<BrowseNetworkEventArgs> BrowseNetworkClick;

        internal event EventHandler<DiscoveryFilterType> CancelClick;

        internal event EventHandler<ImportFromFileEventArgs> ImportFromFileClick;

        internal event EventHandler<LinkFileEventArgs> LinkFileClick;

        internal event EventHandler<NewDiscoveryFilterEventArgs> NewItemAdded;

        public AddDomain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the error icon, the name and the checkbox, so old entries and messages don't
        /// carry over to the next action.
        /// </summary>
        public void Clear()
        {
            ClearErrorProvider();
            txtDomainName.Text = string.Empty;
            chkExclude.Checked = false;
        }

        public void SetAddButtonText(string text)
        {
            btnAdd.Text = text;
        }

        public void SetCancelBtnVisibility(bool makeVisible)
        {
            lcBtnCancel.SetVisibility(makeVisible);
        }

        /// <summary>
        /// Clear runs first so an error from an earlier attempt doesn't stay on the new value.
        /// Selecting all the text lets the user overwrite it at once.
        /// </summary>
        public void SetValues(string domainName, bool exclude)
        {
            Clear();
            txtDomainName.Text = domainName;
            txtDomainName.Focus();
            txtDomainName.SelectAll();
            chkExclude.Checked = exclude;
        }

        void BtnAddClick(object sender, EventArgs e)
        {
            // The empty check runs before the space check. A blank-looking entry such as three
            // spaces passes this test but fails the next one.
            if (string.IsNullOrEmpty(txtDomainName.Text))
            {
                errorProvider.SetIconAlignment(txtDomainName, ErrorIconAlignment.MiddleLeft);
                errorProvider.SetError(txtDomainName, string.Format(CultureInfo.CurrentCulture, FormResources.AddBlankPriortoClickingAddButton_1, FormResources.DomainName));
                txtDomainName.Focus();
                return;
            }

            // Any space rejects the name, so "corp domain" shows the no-spaces error and nothing
            // is raised.
            if (txtDomainName.Text.Contains(" "))
            {
                errorProvider.SetIconAlignment(txtDomainName, ErrorIconAlignment.MiddleLeft);
                errorProvider.SetError(txtDomainName, string.Format(CultureInfo.CurrentCulture, FormResources.DomainNamesCannotHaveSpaces, FormResources.DomainName));
                txtDomainName.Focus();
                return;
            }

            // The checkbox is read here, before Clear resets it to false.
            var newFilter = new TemporaryDiscoveryFilter(txtDomainName.Text, DiscoveryFilterType.Domain, chkExclude.Checked);
            NewItemAdded?.Invoke(this, new NewDiscoveryFilterEventArgs(newFilter));
            Clear();
            txtDomainName.Text = string.Empty;
            txtDomainName.Focus();
        }

        void BtnBrowseNetworkClick(object sender, EventArgs e)
        {
            // The flag is captured before the event because Clear afterwards unchecks the box.
            bool exclude = chkExclude.Checked;
            BrowseNetworkClick?.Invoke(this, new BrowseNetworkEventArgs(DiscoveryFilterType.Domain, exclude));
            Clear();
        }

        void BtnCancelClick(object sender, EventArgs e)
        {
            CancelClick?.Invoke(this, DiscoveryFilterType.Domain);
        }

        void BtnImportFromFileClick(object sender, EventArgs e)
        {
            var exclude = chkExclude.Checked;
            ImportFromFileClick?.Invoke(this, new ImportFromFileEventArgs(DiscoveryFilterType.Domain, exclude));
            Clear();
        }

        void BtnLinkFileClick(object sender, EventArgs e)
        {
            var exclude = chkExclude.Checked;
            // Unlike the other buttons, this one tags the request as LinkFileDomain rather than
            // Domain.
            LinkFileClick?.Invoke(this, new LinkFileEventArgs(DiscoveryFilterType.LinkFileDomain, exclude));
            Clear();
        }

        void ClearErrorProvider()
        {
            errorProvider.SetError(txtDomainName, string.Empty);
            errorProvider.ClearErrors();
        }

        /// <summary>
        /// Any key press removes a shown error. Enter goes through PerformClick, so it gets the
        /// same checks as clicking Add.
        /// </summary>
        void TxtDomainNameKeyDown(object sender, KeyEventArgs e)
        {
            ClearErrorProvider();
            if (e.KeyCode == Keys.Return)
            {
                btnAdd.PerformClick();
            }
        }
    }
}
