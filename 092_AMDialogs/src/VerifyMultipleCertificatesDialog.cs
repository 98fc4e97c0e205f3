/*
 * A DevExpress dialog that verifies a list of digital certificates and shows each certificate's
 * name and pass or fail text in a read-only, multi-select grid. SetupCertificates must be called
 * before the form is shown, because the Load handler runs VerifyAll and then binds
 * _certificateStatuses as the grid's data source. For a single selected row, the user can change
 * that certificate's verify options, which re-verifies it if they change, or open it in the
 * Windows certificate viewer. Any number of rows can be removed, and removed certificates collect
 * in RemovedCertificates for the caller. Button states follow the selection count, and failed rows
 * have red status text.
 */
namespace AM.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Language;
    using ObjectModel;

    /// <summary>
    /// dialog for checking multiple certificates 
    /// </summary>
    public class VerifyMultipleCertificatesDialog : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private SimpleButton cancelButton;
        private SimpleButton buttonOK;
        private DevExpress.XtraGrid.GridControl gridControlCertificatesList;
        private GridView gridViewVerifyCertificates;
        private GridColumn gridColumnCertificate;
        private GridColumn gridColumnStatus;
        private LabelControl labelControlVerifyCertificates;
        private SimpleButton verifyOptionsButton;
        private SimpleButton viewButton;
        private SimpleButton removeButton;

        /// <summary>
        /// One row object per certificate, in input order. The grid is bound to this same list
        /// instance, so GetSelected maps grid row handles back to indexes in it, and every change
        /// to it must be followed by RefreshDataSource.
        /// </summary>
        private readonly List<CertificateResult> _certificateStatuses = new List<CertificateResult>();
        /// <summary>
        /// Certificates the user confirmed for removal, in removal order. Only Remove adds to this
        /// list, and nothing in this class clears it.
        /// </summary>
        private readonly List<DigitalCertificate> _removedCertificates = new List<DigitalCertificate>();

        /// <summary>
        /// constructs this dialog.
        /// </summary>
        public VerifyMultipleCertificatesDialog()
        {
            // Besides building the controls, this wires the Load handler, which does the
            // verification and the grid binding.
            this.InitializeComponent();
        }

        /// <summary>
        /// gets a list of certificates that were removed after the verify check
        /// </summary>
        public List<DigitalCertificate> RemovedCertificates
        {
            get
            {
                // Returns the live list rather than a copy, so a caller holding it sees removals
                // made later.
                return this._removedCertificates;
            }
        }

        /// <summary>
        /// sets up the certificates in the dialog.
        /// </summary>
        /// <param name="inputCertificates">the certificate list to verify.</param>
        public void SetupCertificates(List<DigitalCertificate> inputCertificates)
        {
            // A null argument leaves any rows from an earlier call in place instead of clearing
            // them.
            if (inputCertificates == null)
            {
                return;
            }

            // A second call replaces the rows rather than appending to them.
            if (this._certificateStatuses.Count != 0)
            {
                this._certificateStatuses.Clear();
            }

            foreach (DigitalCertificate certificate in inputCertificates)
            {
                // DisplayName is copied from IssuedTo once, here; the certificate column binds to
                // it. VerificationStatus stays null until GetVerifyStatus runs for this row.
                var result = new CertificateResult { Certificate = certificate, DisplayName = certificate.IssuedTo };
                this._certificateStatuses.Add(result);
            }
        }

        /// <summary>
        /// performs verification on all certificates
        /// </summary>
        public void VerifyAll()
        {
            // Updates each row object in place, so the list needs no rebuild; Load calls this
            // once, before binding.
            foreach (var result in this._certificateStatuses)
            {
                GetVerifyStatus(result);
            }
        }

        private static void GetVerifyStatus(CertificateResult certStatus)
        {
            // Sets the boolean and the status text from a single verification. The failure text
            // must be exactly DialogResources.CertificateVerificationFailed, because the
            // RowCellStyle handler turns the cell red by comparing against that string.
            DigitalCertificate certificate = certStatus.Certificate;

            certStatus.VerifyStatusOK = PerformVerify(certificate);
            if (certStatus.VerifyStatusOK)
            {
                certStatus.VerificationStatus = DialogResources.CertificateVerificationSuccessful;
            }
            else
            {
                certStatus.VerificationStatus = DialogResources.CertificateVerificationFailed;
            }
        }

        private static bool PerformVerify(DigitalCertificate certificate)
        {
            // The certificate is wrapped in the extension type and the result of its Verify(true)
            // call is returned unchanged.
            AM.ObjectModel.Extensions.DigitalCertificate objectModelCertificate = new AM.ObjectModel.Extensions.DigitalCertificate(certificate);
            return objectModelCertificate.Verify(true);
        }

        private void GetSelected(out List<CertificateResult> selectedItems)
        {
            // Built fresh on every call from the grid's current selection; the result is empty
            // when the main view is not a ColumnView or nothing is selected.
            selectedItems = new List<CertificateResult>();

            var view = this.gridControlCertificatesList.MainView as ColumnView;
            if (view != null)
            {
                foreach (int rowHandle in view.GetSelectedRows())
                {
                    if (rowHandle > -1)
                    {
                        // Row handles are visible positions, so they are turned into list indexes
                        // first. For example, if sorting shows list item 2 at the top, row handle
                        // 0 maps to data source index 2. Negative handles are skipped before this
                        // step.
                        CertificateResult item = this._certificateStatuses[view.GetDataSourceRowIndex(rowHandle)];
                        selectedItems.Add(item);
                    }
                }
            }
        }

        private void gridControlCertificatesList_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-button release opens the menu, and the menu reads the selection at that
            // moment.
            if (e.Button == MouseButtons.Right)
            {
                this.ShowContextMenu(e.Location);
            }
        }

        private void gridViewVerifyCertificates_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var view = sender as GridView;
            // The check uses the cell's displayed text with an ordinal comparison, not
            // VerifyStatusOK, so only the exact failure string makes the text red.
            if (e.Column.FieldName == "VerificationStatus"
               && String.Compare(view.GetRowCellDisplayText(e.RowHandle, view.Columns["VerificationStatus"]), DialogResources.CertificateVerificationFailed, StringComparison.Ordinal) == 0)
            {
                e.Appearance.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void gridViewVerifyCertificates_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // there are some problems with SelectedRowsCount in grid, because it raised the event but the SelectedRowsCount value is not updated.
            // so calculate the selected rows explicitly

            List<CertificateResult> selectedItems;
            // GetSelected reads the selection from the grid directly, so the button states match
            // the rows selected at the moment of the event.
            this.GetSelected(out selectedItems);

            // Verify options and view act on exactly one certificate, while remove accepts any
            // number. For example, with three rows selected, only Remove stays enabled.
            if (selectedItems.Count == 0)
            {
                this.verifyOptionsButton.Enabled = false;
                this.viewButton.Enabled = false;
                this.removeButton.Enabled = false;
            }
            else if (selectedItems.Count == 1)
            {
                this.verifyOptionsButton.Enabled = true;
                this.viewButton.Enabled = true;
                this.removeButton.Enabled = true;
            }
            else
            {
                this.verifyOptionsButton.Enabled = false;
                this.viewButton.Enabled = false;
                this.removeButton.Enabled = true;
            }
        }

        /// <summary>
        /// triggered when the options dialog's help is requested
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="hlpevent">the help event arguments</param>
        private void optionsDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Re-raises the options dialog's help request as this dialog's own HelpRequested, with
            // an empty point.
            this.OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
        }

        private void Remove()
        {
            List<CertificateResult> selectedItems;
            GetSelected(out selectedItems);
            // An empty selection does nothing: there is no prompt and no change.
            if (selectedItems.Count > 0)
            {
                string caption = Phrase.ConfirmRemoveCaption;
                string message;
                if (selectedItems.Count == 1)
                {
                    // With a single selection, the prompt names the certificate; with several, it
                    // uses a general text.
                    message = Phrase.RemoveSelectedCertificateText(selectedItems[0].DisplayName);
                }
                else
                {
                    message = Phrase.RemoveSelectedCertificatesText;
                }

                // The buttons are Yes and No, so any answer other than No goes on to remove the
                // rows.
                if (XtraMessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Rows leave the bound list by reference, and each certificate is added to
                // RemovedCertificates. The grid still shows the removed rows until
                // RefreshDataSource runs.
                foreach (CertificateResult result in selectedItems)
                {
                    this._removedCertificates.Add(result.Certificate);
                    this._certificateStatuses.Remove(result);
                }

                // Nothing in this class sets the OK button back to enabled, so it stays disabled
                // once the list is empty.
                if (this._certificateStatuses.Count == 0)
                {
                    // enable OK button only when at least one certificate is left.
                    this.buttonOK.Enabled = false;
                }

                // refresh data source
                this.gridControlCertificatesList.RefreshDataSource();
                // The grid is refreshed because the plain List gives it no change notice. Focus
                // goes back to the grid after the message box closes.
                this.gridControlCertificatesList.Focus();
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            Remove();
        }

        /// <summary>
        /// focus the first item in the list.
        /// </summary>
        private void SelectFirstItem()
        {
            // Does nothing for an empty list. Otherwise row handle 0, the first visible row, is
            // both selected and focused, and the grid gets input focus.
            if (this._certificateStatuses.Count > 0)
            {
                var view = this.gridControlCertificatesList.MainView as ColumnView;
                if (view != null)
                {
                    view.SelectRow(0);
                    view.FocusedRowHandle = 0;
                    this.gridControlCertificatesList.Select();
                }
            }
        }

        /// <summary>
        /// Show context menu
        /// </summary>
        /// <param name="location">the location of the right click</param>
        private void ShowContextMenu(System.Drawing.Point location)
        {
            // Context menu for the certificates grid
            UIFramework.Ribbons.Command.ContextCommandSet contextMenu = new UIFramework.Ribbons.Command.ContextCommandSet(GetType().Name + "gridContextMenu");

            // The menu is rebuilt on every right-click from the selection at that moment.
            List<CertificateResult> selectedItems;
            GetSelected(out selectedItems);

            UIFramework.Ribbons.Command.SimpleCommand verifyOptionsCommand = new UIFramework.Ribbons.Command.SimpleCommand(
                "Verify Options...",
                delegate(object commandSender, UIFramework.Ribbons.Command.CommandExecuteEventArgs commandArgs)
                {
                    this.ViewStatus();
                });
            verifyOptionsCommand.Glyph = DialogResources.Active_verify_certificate_16;
            contextMenu.Add(verifyOptionsCommand);
            // The item is disabled only when more than one row is selected. With none selected it
            // stays enabled, but ViewStatus returns at once unless exactly one row is selected.
            if (selectedItems.Count > 1)
            {
                verifyOptionsCommand.Enabled = false;
            }

            UIFramework.Ribbons.Command.SimpleCommand viewCertificCommand = new UIFramework.Ribbons.Command.SimpleCommand(
                "View Certificate...",
                delegate(object commandSender, UIFramework.Ribbons.Command.CommandExecuteEventArgs commandArgs)
                {
                    this.ViewCertificate();
                });
            contextMenu.Add(viewCertificCommand);
            // ViewCertificate has the same rule as ViewStatus: it does nothing unless exactly one
            // row is selected.
            if (selectedItems.Count > 1)
            {
                viewCertificCommand.Enabled = false;
            }

            UIFramework.Ribbons.Command.SimpleCommand removeCommand = new UIFramework.Ribbons.Command.SimpleCommand(
                "Remove",
                delegate(object commandSender, UIFramework.Ribbons.Command.CommandExecuteEventArgs commandArgs)
                {
                    this.Remove();
                });
            removeCommand.Glyph = DialogResources.Active_remove_trusted_vendors_16;
            // Remove is always enabled here; Remove itself does nothing when the selection is
            // empty.
            contextMenu.Add(removeCommand);
            
            // Show context menu
            location.Offset(this.gridControlCertificatesList.Location);
            // The offset above turns the grid-relative mouse point into form coordinates for
            // Show(this, ...). The menu appears only when the view has rows.
            if (!(this.gridControlCertificatesList.MainView as ColumnView).IsEmpty)
            {
                contextMenu.Show(this, location);
            }
        }

        /// <summary>
        /// Help button click event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The cancellable event.</param>
        private void VerifyMultipleCertificatesDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the form's default help mode, and the help request is raised
            // directly instead.
            e.Cancel = true;
            this.OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
        }

        private void VerifyMultipleCertificatesDialog_Load(object sender, EventArgs e)
        {
            // Verification runs before binding so that every row has its status text when the grid
            // first draws it.
            this.VerifyAll();
            this.gridControlCertificatesList.DataSource = this._certificateStatuses;
            this.gridControlCertificatesList.Focus();
            this.SelectFirstItem();
        }

        private void verifyOptiomsButton_Click(object sender, EventArgs e)
        {
            this.ViewStatus();
        }

        private void viewButton_Click(object sender, EventArgs e)
        {
            this.ViewCertificate();
        }

        private void ViewCertificate()
        {
            List<CertificateResult> selectedItems;
            this.GetSelected(out selectedItems);
            // Viewing works on exactly one selected row; any other count returns silently.
            if (selectedItems.Count != 1)
            {
                return;
            }

            DigitalCertificate selectedCert = selectedItems[0].Certificate;
            if (selectedCert != null)
            {
                using (var certificate2 = new System.Security.Cryptography.X509Certificates.X509Certificate2())
                {
                    try
                    {
                        // RawCertificateData is decoded from Base64 and imported into a temporary
                        // X509Certificate2. The viewer is modal over this form, and the using
                        // block disposes the certificate once the viewer closes.
                        certificate2.Import(Convert.FromBase64String(selectedCert.RawCertificateData));
                        System.Security.Cryptography.X509Certificates.X509Certificate2UI.DisplayCertificate(certificate2, this.Handle);
                    }
                    // ignore certificates that cannot be imported or displayed.
                    catch (System.Security.Cryptography.CryptographicException)
                    {
                        return;
                    }
                }
            }
        }

        private void ViewStatus()
        {
            List<CertificateResult> selectedItems;
            this.GetSelected(out selectedItems);
            // Options can be edited for only one certificate at a time.
            if (selectedItems.Count != 1)
            {
                return;
            }

            using (AdvancedCertificateOptionsDialog optionsDlg = new AdvancedCertificateOptionsDialog())
            {
                optionsDlg.Certificate = selectedItems[0].Certificate;
                // The stored int flags are cast to X509VerificationFlags here and cast back to int
                // when saved, so the value round-trips as the same bit mask.
                optionsDlg.IgnoreErrorMask = ((System.Security.Cryptography.X509Certificates.X509VerificationFlags)selectedItems[0].Certificate.ErrorIgnoreFlags);
                optionsDlg.EnforceExpiryDate = selectedItems[0].Certificate.EnforceExpiryDate;
                optionsDlg.HelpRequested += this.optionsDlg_HelpRequested;

                // remember the previous options
                System.Security.Cryptography.X509Certificates.X509VerificationFlags ignoreErrorMask = optionsDlg.IgnoreErrorMask;
                // The starting values are read back from the dialog after assignment, so the later
                // comparison is against what the dialog started with.
                bool enforceExpiryDate = optionsDlg.EnforceExpiryDate;

                // update verify status if the options change
                if (optionsDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Nothing is written unless the user pressed OK.
                    System.Security.Cryptography.X509Certificates.X509VerificationFlags newIgnoreErrorMask = optionsDlg.IgnoreErrorMask;
                    bool newEnforceExpiryDate = optionsDlg.EnforceExpiryDate;

                    // refresh only if any property changed
                    if (!newIgnoreErrorMask.Equals(ignoreErrorMask) || (newEnforceExpiryDate != enforceExpiryDate))
                    {
                        // The new options are written onto the certificate object the caller
                        // passed in, then only this row is re-verified and the grid redrawn. For
                        // example, pressing OK with both values unchanged skips re-verification.
                        selectedItems[0].Certificate.ErrorIgnoreFlags = (int)optionsDlg.IgnoreErrorMask;
                        selectedItems[0].Certificate.EnforceExpiryDate = optionsDlg.EnforceExpiryDate;
                        GetVerifyStatus(selectedItems[0]);
                        this.gridControlCertificatesList.RefreshDataSource();
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid is read-only, multi-select, and has grouping, filtering, find
        /// and column menus turned off. Its columns bind by field name to DisplayName and
        /// VerificationStatus, so renaming those properties breaks the binding without a compile
        /// error. Cancel is the form's CancelButton, and OK closes the form with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerifyMultipleCertificatesDialog));
            this.cancelButton = new SimpleButton();
            this.buttonOK = new SimpleButton();
            this.gridControlCertificatesList = new DevExpress.XtraGrid.GridControl();
            this.gridViewVerifyCertificates = new GridView();
            this.gridColumnCertificate = new GridColumn();
            this.gridColumnStatus = new GridColumn();
            this.labelControlVerifyCertificates = new LabelControl();
            this.verifyOptionsButton = new SimpleButton();
            this.viewButton = new SimpleButton();
            this.removeButton = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCertificatesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVerifyCertificates)).BeginInit();
            this.SuspendLayout();

            // cancelButton
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";

            // buttonOK
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Name = "buttonOK";

            // gridControlCertificatesList
            resources.ApplyResources(this.gridControlCertificatesList, "gridControlCertificatesList");
            this.gridControlCertificatesList.MainView = this.gridViewVerifyCertificates;
            this.gridControlCertificatesList.Name = "gridControlCertificatesList";
            this.gridControlCertificatesList.ViewCollection.AddRange(new BaseView[] { this.gridViewVerifyCertificates });
            this.gridControlCertificatesList.MouseUp += new MouseEventHandler(this.gridControlCertificatesList_MouseUp);

            // gridViewVerifyCertificates
            this.gridViewVerifyCertificates.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewVerifyCertificates.Columns.AddRange(new GridColumn[] { this.gridColumnCertificate, this.gridColumnStatus });
            this.gridViewVerifyCertificates.GridControl = this.gridControlCertificatesList;
            this.gridViewVerifyCertificates.Name = "gridViewVerifyCertificates";
            this.gridViewVerifyCertificates.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewVerifyCertificates.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewVerifyCertificates.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewVerifyCertificates.OptionsBehavior.Editable = false;
            this.gridViewVerifyCertificates.OptionsBehavior.ReadOnly = true;
            this.gridViewVerifyCertificates.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewVerifyCertificates.OptionsCustomization.AllowFilter = false;
            this.gridViewVerifyCertificates.OptionsCustomization.AllowGroup = false;
            this.gridViewVerifyCertificates.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewVerifyCertificates.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewVerifyCertificates.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewVerifyCertificates.OptionsFilter.AllowFilterEditor = false;
            this.gridViewVerifyCertificates.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridViewVerifyCertificates.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewVerifyCertificates.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gridViewVerifyCertificates.OptionsFind.AllowFindPanel = false;
            this.gridViewVerifyCertificates.OptionsMenu.EnableColumnMenu = false;
            this.gridViewVerifyCertificates.OptionsMenu.EnableFooterMenu = false;
            this.gridViewVerifyCertificates.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewVerifyCertificates.OptionsSelection.MultiSelect = true;
            this.gridViewVerifyCertificates.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewVerifyCertificates.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gridViewVerifyCertificates.OptionsView.ShowGroupPanel = false;
            this.gridViewVerifyCertificates.OptionsView.ShowIndicator = false;
            this.gridViewVerifyCertificates.RowCellStyle += new RowCellStyleEventHandler(this.gridViewVerifyCertificates_RowCellStyle);
            this.gridViewVerifyCertificates.SelectionChanged += new SelectionChangedEventHandler(this.gridViewVerifyCertificates_SelectionChanged);

            // gridColumnCertificate
            resources.ApplyResources(this.gridColumnCertificate, "gridColumnCertificate");
            this.gridColumnCertificate.FieldName = "DisplayName";
            this.gridColumnCertificate.Name = "gridColumnCertificate";
            this.gridColumnCertificate.OptionsColumn.AllowEdit = false;
            this.gridColumnCertificate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnCertificate.OptionsColumn.AllowMove = false;
            this.gridColumnCertificate.OptionsColumn.ReadOnly = true;
            this.gridColumnCertificate.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnCertificate.OptionsFilter.AllowFilter = false;

            // gridColumnStatus
            resources.ApplyResources(this.gridColumnStatus, "gridColumnStatus");
            this.gridColumnStatus.FieldName = "VerificationStatus";
            this.gridColumnStatus.Name = "gridColumnStatus";
            this.gridColumnStatus.OptionsColumn.AllowEdit = false;
            this.gridColumnStatus.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnStatus.OptionsColumn.ReadOnly = true;
            this.gridColumnStatus.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnStatus.OptionsFilter.AllowFilter = false;

            // labelControlVerifyCertificates
            resources.ApplyResources(this.labelControlVerifyCertificates, "labelControlVerifyCertificates");
            this.labelControlVerifyCertificates.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControlVerifyCertificates.Appearance.Font");
            this.labelControlVerifyCertificates.Appearance.Options.UseFont = true;
            this.labelControlVerifyCertificates.Name = "labelControlVerifyCertificates";

            // verifyOptionsButton
            resources.ApplyResources(this.verifyOptionsButton, "verifyOptionsButton");
            this.verifyOptionsButton.Name = "verifyOptionsButton";
            this.verifyOptionsButton.Click += new EventHandler(this.verifyOptiomsButton_Click);

            // viewButton
            resources.ApplyResources(this.viewButton, "viewButton");
            this.viewButton.Name = "viewButton";
            this.viewButton.Click += new EventHandler(this.viewButton_Click);

            // removeButton
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.Click += new EventHandler(this.removeButton_Click);

            // VerifyMultipleCertificatesDialog
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.viewButton);
            this.Controls.Add(this.verifyOptionsButton);
            this.Controls.Add(this.labelControlVerifyCertificates);
            this.Controls.Add(this.gridControlCertificatesList);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.cancelButton);
            this.HelpButton = true;
            this.Icon = DialogResources.Active_verify_certificate_16_ico;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerifyMultipleCertificatesDialog";
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.VerifyMultipleCertificatesDialog_HelpButtonClicked);
            this.Load += new EventHandler(this.VerifyMultipleCertificatesDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCertificatesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVerifyCertificates)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A utility internal class holding a certificate's verify status.
        /// </summary>
        private class CertificateResult
        {
            /// <summary>
            /// A row object whose public properties the grid reads by name. VerifyStatusOK holds
            /// the boolean outcome that sits alongside the displayed status text.
            /// </summary>
            private DigitalCertificate _certificate;
            private string _displayName;
            private string _verificationStatus;
            private bool _verifyStatusOk;

            public DigitalCertificate Certificate
            {
                get
                {
                    return this._certificate;
                }

                set
                {
                    this._certificate = value;
                }
            }

            public string DisplayName
            {
                get
                {
                    return this._displayName;
                }

                set
                {
                    this._displayName = value;
                }
            }

            public string VerificationStatus
            {
                get
                {
                    return this._verificationStatus;
                }

                set
                {
                    this._verificationStatus = value;
                }
            }

            public bool VerifyStatusOK
            {
                get
                {
                    return this._verifyStatusOk;
                }

                set
                {
                    this._verifyStatusOk = value;
                }
            }
        }
    }
}
