/*
 * Lets the user enter discovery filters in three rows: a single IPv4 address, an IPv6 address and
 * an address range, each with its own exclude check box and add and cancel buttons. A valid entry
 * becomes a TemporaryDiscoveryFilter raised through NewItemAdded, and its row is then cleared. An
 * invalid entry shows an error beside the input and takes focus. Cancel, import and link buttons
 * do no work themselves; they only raise events carrying a filter type and, for import and link,
 * the row's exclude state. The IPv4 and range rows report errors through the WinForms
 * errorProvider, while the IPv6 row uses the DevExpress dxErrorProvider, so every clear or set
 * path must use the matching provider.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls;
using DevExpress.XtraLayout;

namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
    internal sealed partial class AddIPAddress : STUserControl
    {

        /// <summary>
        /// InitializeComponent creates the controls and wires every click, key and validation
        /// handler below, so no other member may touch a control before it runs.
        /// </summary>
        public AddIPAddress() {
            InitializeComponent();
        }

        /// <summary>
        /// The cancel events pass back only the filter type of the row whose button was pressed, so
        /// one subscriber can tell the three rows apart.
        /// </summary>
        internal event EventHandler<DiscoveryFilterType> CancelIndividualClick;

        internal event EventHandler<DiscoveryFilterType> CancelIPv6Click;

        internal event EventHandler<DiscoveryFilterType> CancelRangeClick;

        /// <summary>
        /// Import and link events carry a filter type plus an exclude flag. The individual buttons
        /// read chkExcludeIP and the range buttons read chkExcludeRange.
        /// </summary>
        internal event EventHandler<ImportFromFileEventArgs> ImportFromIndividualFileClick;

        internal event EventHandler<ImportFromFileEventArgs> ImportFromRangeFileClick;

        internal event EventHandler<LinkFileEventArgs> LinkFileIndividualClick;

        internal event EventHandler<LinkFileEventArgs> LinkFileRangeClick;

        /// <summary>
        /// Raised after an add button passes validation. If nothing is subscribed, the entry is
        /// dropped, but the row is still cleared.
        /// </summary>
        internal event EventHandler<NewDiscoveryFilterEventArgs> NewItemAdded;

        public void Clear() {
            ClearIndividual();
            ClearIndividualIPv6();
            ClearRange();
        }

        /// <summary>
        /// Setting an empty string as the error removes any error icon still shown for the control.
        /// </summary>
        public void ClearIndividual() {
            txtIPAddress.Text = string.Empty;
            chkExcludeIP.Checked = false;
            errorProvider.SetError(txtIPAddress, string.Empty);
        }

        public void ClearIndividualIPv6() {
            txtIPv6Address.Text = string.Empty;
            chkExcludev6.Checked = false;
            dxErrorProvider.SetError(txtIPv6Address, string.Empty);
        }

        /// <summary>
        /// The range input is emptied through its own ClearAddresses call rather than through Text,
        /// and its error is cleared on the same errorProvider as the IPv4 row.
        /// </summary>
        public void ClearRange() {
            uxIPRange.ClearAddresses();
            chkExcludeRange.Checked = false;
            errorProvider.SetError(uxIPRange, string.Empty);
        }

        public void SetAddIndividualButtonText(string text) {
            btnAddIndividual.Text = text;
        }

        public void SetAddIPv6ButtonText(string text) {
            btnAddv6.Text = text;
        }

        public void SetAddRangeButtonText(string text) {
            btnAddRange.Text = text;
        }

        public void SetAddress(string address, bool exclude) {
            IPAddress ipAddress = IPAddress.Parse(address);
            if (ipAddress.AddressFamily == AddressFamily.InterNetwork) {
                errorProvider.SetError(this.txtIPAddress, string.Empty);
                this.txtIPAddress.Text = address;
                this.chkExcludeIP.Checked = exclude;
            } else if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6) {
                dxErrorProvider.SetError(this.txtIPv6Address, string.Empty);
                this.txtIPv6Address.Text = address;
                this.chkExcludev6.Checked = exclude;
            }
        }

        /// <summary>
        /// Visibility is toggled on the layout item that hosts the button, not on the button
        /// itself.
        /// </summary>
        public void SetCancelIndividualBtnVisibility(bool makeVisible) {
            lcBtnCancelIndividual.SetVisibility(makeVisible);
        }

        public void SetCancelIPv6BtnVisibility(bool makeVisible) {
            lcBtnCancelv6.SetVisibility(makeVisible);
        }

        public void SetCancelRangeBtnVisibility(bool makeVisible) {
            lcBtnCancelRange.SetVisibility(makeVisible);
        }

        /// <summary>
        /// The error is cleared and the exclude flag is set even when parsing fails. In that case
        /// the range input keeps whatever bounds it already held.
        /// </summary>
        public void SetRange(string range, bool exclude) {
            errorProvider.SetError(this.uxIPRange, string.Empty);
            MELRERO.Core.Net.IPRange parsedRange;
            if (MELRERO.Core.Net.IPRange.TryParse(range, out parsedRange)) {
                this.uxIPRange.SetLower(parsedRange.LowerBound);
                this.uxIPRange.SetUpper(parsedRange.UpperBound);
            }

            this.chkExcludeRange.Checked = exclude;
        }

        /// <summary>
        /// Only the WinForms provider gets the warning icon; the IPv6 row's DevExpress provider is
        /// left unchanged.
        /// </summary>
        protected override void SetResources() {
            this.errorProvider.Icon = Icons.Warning;
        }

        private void BtnAddIndividualClick(object sender, EventArgs e) {
            // On success, the filter value is the typed text unchanged.
            if (IPValidation.IsValidIPAddress(txtIPAddress.Text)) {
                var newFilter = new TemporaryDiscoveryFilter(txtIPAddress.Text, DiscoveryFilterType.IPAddress, chkExcludeIP.Checked);
                if (NewItemAdded != null) {
                    NewItemAdded(this, new NewDiscoveryFilterEventArgs(newFilter));
                }
                ClearIndividual();
                // This runs after ClearIndividual, so it acts on the already emptied input.
                txtIPAddress.ResetPosition();
            } else {
                // On failure, the icon is placed to the left, the message is shown, and focus
                // returns to the input so the user can correct it.
                this.errorProvider.SetIconAlignment(this.txtIPAddress, ErrorIconAlignment.MiddleLeft);
                this.errorProvider.SetError(this.txtIPAddress, FormResources.ErrorInvalidIPAddress);
                txtIPAddress.Focus();
            }
        }

        private void BtnAddIPv6Click(object sender, EventArgs e) {
            if (IPValidation.IsValidIPAddress(this.txtIPv6Address.Text)) {
                // The filter type is IPAddressIPV6 because the entry came from this row.
                var newFilter = new TemporaryDiscoveryFilter(txtIPv6Address.Text, DiscoveryFilterType.IPAddressIPV6, chkExcludev6.Checked);
                if (this.NewItemAdded != null) {
                    this.NewItemAdded(this, new NewDiscoveryFilterEventArgs(newFilter));
                }
                this.ClearIndividualIPv6();
            } else {
                this.dxErrorProvider.SetIconAlignment(this.txtIPv6Address, ErrorIconAlignment.MiddleLeft);
                this.dxErrorProvider.SetError(this.txtIPv6Address, FormResources.InvalidIPSpecified);
                this.txtIPv6Address.Focus();
            }
        }

        private void BtnAddRangeClick(object sender, EventArgs e) {
            if (uxIPRange.IsValidRange()) {
                var newFilter = new TemporaryDiscoveryFilter(uxIPRange.Lower + "-" + uxIPRange.Upper, DiscoveryFilterType.IPRange, chkExcludeRange.Checked);
                if (NewItemAdded != null) {
                    NewItemAdded(this, new NewDiscoveryFilterEventArgs(newFilter));
                }
                ClearRange();
            } else {
                errorProvider.SetIconAlignment(uxIPRange, ErrorIconAlignment.MiddleLeft);
                // The message is built by inserting the range caption into a shared "add before
                // clicking" template, formatted for the current culture.
                errorProvider.SetError(uxIPRange, string.Format(CultureInfo.CurrentCulture, FormResources.AddBlankPriortoClickingAddButton_1, 
                    FormResources.IPAddressRange));
                uxIPRange.Focus();
            }
        }

        private void BtnCancelIndividualClick(object sender, EventArgs e) {
            if (CancelIndividualClick != null) {
                CancelIndividualClick(this, DiscoveryFilterType.IPAddress);
            }
        }

        private void BtnCancelIPv6Click(object sender, EventArgs e) {
            if (CancelIPv6Click != null) {
                CancelIPv6Click(this, DiscoveryFilterType.IPAddressIPV6);
            }
        }

        private void BtnCancelRangeClick(object sender, EventArgs e) {
            if (CancelRangeClick != null) {
                CancelRangeClick(this, DiscoveryFilterType.IPRange);
            }
        }

        private void BtnImportFileIndividualClick(object sender, EventArgs e) {
            bool exclude = chkExcludeIP.Checked;
            if (ImportFromIndividualFileClick != null) {
                ImportFromIndividualFileClick(this, new ImportFromFileEventArgs(DiscoveryFilterType.IPAddress, exclude));
            }
        }

        private void BtnImportFileRangeClick(object sender, EventArgs e) {
            bool exclude = chkExcludeRange.Checked;
            if (ImportFromRangeFileClick != null) {
                ImportFromRangeFileClick(this, new ImportFromFileEventArgs(DiscoveryFilterType.IPRange, exclude));
            }
        }

        private void BtnLinkFileIndividualClick(object sender, EventArgs e) {
            bool exclude = chkExcludeIP.Checked;

            if (LinkFileIndividualClick != null) {
                LinkFileIndividualClick(this, new LinkFileEventArgs(DiscoveryFilterType.UrlListIPAddress, exclude));
            }
        }

        private void BtnLinkFileRangeClick(object sender, EventArgs e) {
            bool exclude = chkExcludeRange.Checked;

            if (LinkFileRangeClick != null) {
                LinkFileRangeClick(this, new LinkFileEventArgs(DiscoveryFilterType.UrlListIPRange, exclude));
            }
        }

        private void IPAddressValidating(object sender, CancelEventArgs e) {
            // Checking is delegated to the input control, which sets or clears the error on
            // errorProvider. Because of the as-cast, a sender of any other type is ignored.
            var ctrl = sender as IPAddressInput;
            ctrl?.ValidateOrSetError(this.errorProvider, FormResources.ErrorInvalidIPAddress);
        }

        private void TxtIPAddressKeyPressed(object sender, KeyEventArgs e) {
            // Every key press clears a stale error first. Enter then goes through PerformClick, so
            // the same validation path runs as for a mouse click.
            this.errorProvider.SetError(this.txtIPAddress, string.Empty);
            if (e.KeyCode == Keys.Enter) {
                btnAddIndividual.PerformClick();
            }
        }

        private void TxtIPv6AddressKeyDown(object sender, KeyEventArgs e) {
            // This is the IPv6 counterpart of the IPv4 key handler, hooked to KeyDown and clearing
            // the DevExpress provider.
            dxErrorProvider.SetError(txtIPv6Address, string.Empty);
            if (e.KeyCode == Keys.Enter) {
                this.btnAddv6.PerformClick();
            }
        }

        private void TxtIPv6AddressValidating(object sender, CancelEventArgs e) {
            // Blank or whitespace text shows no error, so tabbing away from an empty box is not
            // flagged. Only non-blank text that fails the check gets an icon.
            if (string.IsNullOrWhiteSpace(this.txtIPv6Address.Text)) {
                this.dxErrorProvider.SetError(this.txtIPv6Address, string.Empty);
            } else if (IPValidation.IsValidIPAddress(this.txtIPv6Address.Text)) {
                this.dxErrorProvider.SetError(this.txtIPv6Address, string.Empty);
            } else {
                this.dxErrorProvider.SetIconAlignment(this.txtIPv6Address, ErrorIconAlignment.MiddleLeft);
                this.dxErrorProvider.SetError(this.txtIPv6Address, FormResources.ErrorInvalidIPAddress);
            }
        }

        private void UxIPRangeKeyPressed(object sender, KeyEventArgs e) {
            // Typing in either bound clears the range error, and Enter submits the range through
            // the add button's handler.
            this.errorProvider.SetError(this.uxIPRange, string.Empty);
            if (e.KeyCode == Keys.Enter) {
                btnAddRange.PerformClick();
            }
        }
    }
}
