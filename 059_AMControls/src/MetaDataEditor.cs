/*
 * A DevExpress user control that edits the match criteria held in a FileMetadata object: four text
 * fields (product name, vendor, company name, file description), each with an enable checkbox and
 * a regular-expression toggle, plus optional minimum and maximum file and product versions. When
 * the control loads, it binds each editor and checkbox to FileMetadata properties whose names are
 * built from a base name plus a suffix, and records them in _fields and _boundControls.
 * RefreshControls then enables or disables editors to follow their checkboxes, and it runs again
 * on every enable-checkbox change. ValidateAll clears earlier errors, checks version patterns and
 * min/max order, then checks that ticked fields have values and valid regular expressions. The
 * buttons call optional callbacks, and disposal removes every binding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AM.Language;
using AM.Utilities;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AM.Controls
{
    public partial class MetaDataEditor : XtraUserControl
    {
        /// <summary>
        /// Every control that received a data binding, kept so UnbindControls can clear exactly
        /// those bindings when the control is disposed.
        /// </summary>
        private readonly List<Control> _boundControls = new List<Control>();
        /// <summary>
        /// One entry per editor row set up in BindControls, eight in all when FileMetadata is set.
        /// It stays empty if the control loads without metadata. ValidateAll uses it to clear
        /// errors, and ValidateSelectedFieldsHaveValues iterates it.
        /// </summary>
        private readonly List<MetadataField> _fields = new List<MetadataField>();
        /// <summary>
        /// Read only inside RefreshControls, so changing it after load has no effect until the next
        /// refresh, which happens on the next enable-checkbox change.
        /// </summary>
        private bool _verifyOptionAvailable = true;

        // ***********************************************************************
        /// <summary>
        /// Initializes a new instance of the <see cref="MetaDataEditor"/> class.
        /// </summary>
        // ***********************************************************************
        public MetaDataEditor()
        {
            InitializeComponent();

            // The generated Dispose only disposes the components container, so bindings and the
            // field list are released through this handler instead.
            Disposed += MetaDataEditor_Disposed;
        }

        /// <summary>
        /// Gets or sets the file metadata.
        /// </summary>
        /// <value>
        /// The file metadata.
        /// </value>
        public FileMetadata FileMetadata { get; set; }

        // ***********************************************************************
        /// <summary>
        /// Gets or sets a value indicating whether populate button enabled.
        /// </summary>
        /// <value><c>true</c> if populate button enabled; otherwise, <c>false</c>.</value>
        // ***********************************************************************
        public bool PopulateButtonEnabled
        {
            get => buttonPopulateMetadata.Enabled;
            set => buttonPopulateMetadata.Enabled = value;
        }

        // ***********************************************************************
        /// <summary>
        /// Gets or sets the populate editor metadata.
        /// </summary>
        /// <value>The populate editor metadata.</value>
        // ***********************************************************************
        public PopulateEditorMetadataCallback PopulateEditorMetadata { get; set; }

        // ***********************************************************************
        /// <summary>
        /// Gets or sets the verify certificate.
        /// </summary>
        /// <value>The verify certificate.</value>
        // ***********************************************************************
        public VerifyCertificateCallback VerifyCertificate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [verify option available].
        /// </summary>
        /// <value><c>true</c> if [verify option available]; otherwise, <c>false</c>.</value>
        public bool VerifyOptionAvailable {
            get => _verifyOptionAvailable;
            set => _verifyOptionAvailable = value;
        }

        // ***********************************************************************
        /// <summary>
        /// Selects the general tab.
        /// </summary>
        // ***********************************************************************
        public void SelectGeneralTab()
        {
            metadataTabsGroup.SelectedTabPage = generalTabGroup;
        }

        // ***********************************************************************
        /// <summary>
        /// Selects the version tab.
        /// </summary>
        // ***********************************************************************
        public void SelectVersionTab()
        {
            metadataTabsGroup.SelectedTabPage = versionTabGroup;
        }

        // ***********************************************************************
        /// <summary>
        /// Validates all fields.
        /// </summary>
        // ***********************************************************************
        public bool ValidateAll()
        {
            var returnValue = true;
            // Clears errors from earlier runs on every registered editor, including the four
            // version editors. If FileMetadata was null at load, the list is empty and nothing is
            // cleared here.
            _fields.ForEach(f =>
            {
                errorProvider.SetError(f.Value, null, DevExpress.XtraEditors.DXErrorProvider.ErrorType.None);
            });

            var result = true;

            // On bools, &= does not short-circuit, so both ValidateVersion calls always run and
            // both editors can be marked in one pass.
            result &= ValidateVersion(checkFileMinimum, editFileMinimum);
            result &= ValidateVersion(checkFileMaximum, editFileMaximum);
            // Order is compared only when both bounds are ticked and both passed the pattern
            // check. For example, if the minimum is unticked, any maximum is accepted.
            if (result && checkFileMinimum.Checked && checkFileMaximum.Checked)
            {
                result &= ValidateMinMaxVersions(editFileMinimum, editFileMaximum);
            }

            returnValue &= result;

            // The product group starts from a fresh result, so a file-version failure neither
            // skips nor masks the product-version checks.
            result = true;
            result &= ValidateVersion(checkProductMinimum, editProductMinimum);
            result &= ValidateVersion(checkProductMaximum, editProductMaximum);
            if (result && checkProductMinimum.Checked && checkProductMaximum.Checked)
            {
                result &= ValidateMinMaxVersions(editProductMinimum, editProductMaximum);
            }

            returnValue &= result;
            // Runs even when a version check failed, because &= still evaluates its right side, so
            // required-value errors are set in the same pass.
            returnValue &= ValidateSelectedFieldsHaveValues();

            if (!returnValue)
            {
                // Called only on failure, after every error has been set, so it can see all marked
                // editors.
                metadataTabsGroup.ActivateTabWithValidationError(errorProvider);
            }

            return (returnValue);
        }

        // *****************************************************************************
        /// <summary>
        /// Binds and refreshes the controls, then raises the Load event.
        /// </summary>
        // *****************************************************************************
        protected override void OnLoad(EventArgs e)
        {
            // Binding has to come first: RefreshControls reads the checkbox states, which only
            // reflect FileMetadata once the bindings exist.
            BindControls();
            RefreshControls();

            base.OnLoad(e);
        }

        // ***********************************************************************
        /// <summary>
        /// Binds a control to data.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="property">The property.</param>
        /// <param name="data">The data.</param>
        /// <param name="dataMember">The data member.</param>
        // ***********************************************************************
        private void BindControl(Control control, string property, object data, string dataMember)
        {
            // Recorded before binding so that UnbindControls covers this control.
            _boundControls.Add(control);
            control.DataBindings.Add(property, data, dataMember);
        }

        // ***********************************************************************
        /// <summary>
        /// Binds the controls to data.
        /// </summary>
        // ***********************************************************************
        private void BindControls()
        {
            // Without metadata nothing is bound and _fields stays empty, so
            // ValidateSelectedFieldsHaveValues passes with nothing to check.
            if (FileMetadata == null)
            {
                return;
            }

            // Property names are derived from the base name. For example, ProductName binds the
            // editor to ProductName, the checkbox to ProductNameEnabled and the regex toggle to
            // ProductNameUseRegularExpression.
            SetupMetadataFieldEx(editProductName, checkProductName, nameof(FileMetadata.ProductName), checkProductNameRegExpr);
            SetupMetadataFieldEx(editVendor, checkVendor, nameof(FileMetadata.VendorName), checkVendorRegExpr);
            SetupMetadataFieldEx(editCompanyName, checkCompanyName, nameof(FileMetadata.CompanyName), checkCompanyNameRegExpr);
            SetupMetadataFieldEx(editFileDescription, checkFileDescription, nameof(FileMetadata.FileDescription), checkDescRegExpr);

            // Version fields have no regex toggle. Their MetadataField gets a null UseRegEx, which
            // the regex check skips.
            SetupMetadataField(editFileMinimum, checkFileMinimum, nameof(FileMetadata.FileVersionMinimum));
            SetupMetadataField(editFileMaximum, checkFileMaximum, nameof(FileMetadata.FileVersionMaximum));
            SetupMetadataField(editProductMinimum, checkProductMinimum, nameof(FileMetadata.ProductVersionMinimum));
            SetupMetadataField(editProductMaximum, checkProductMaximum, nameof(FileMetadata.ProductVersionMaximum));

            // Bound directly rather than through a MetadataField, so the verify checkbox is never
            // part of required-value validation.
            BindControl(checkVerify, "Checked", FileMetadata, nameof(FileMetadata.VerifyTrustEnabled));
        }

        private void buttonPopulateMetadata_Click(object sender, EventArgs e)
        {
            // With no callback assigned, a click does nothing.
            if (PopulateEditorMetadata != null)
            {
                PopulateEditorMetadata();
            }
        }

        private void buttonVerifyTest_Click(object sender, EventArgs e)
        {
            if (VerifyCertificate != null)
            {
                VerifyCertificate();
            }
        }

        // ***********************************************************************
        /// <summary>
        /// Handles the CheckedChanged event of the check control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        // ***********************************************************************
        private void check_CheckedChanged(object sender, EventArgs e)
        {
            // The enable checkboxes and the verify checkbox are wired to this handler. The regex
            // toggles are not, since they affect no other control's enabled state.
            RefreshControls();
        }

        // ***********************************************************************
        /// <summary>
        /// Handles the Disposed event of the MetaDataEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        // ***********************************************************************
        private void MetaDataEditor_Disposed(object sender, EventArgs e)
        {
            UnbindControls();
            // Clearing the list drops its references to the editors. The controls themselves are
            // disposed with the container.
            _fields.Clear();
        }

        // ***********************************************************************
        /// <summary>
        /// Refreshes the Control.
        /// </summary>
        // ***********************************************************************
        private void RefreshControls()
        {
            // Each editor and its regex toggle are usable only while the row's checkbox is ticked.
            // Disabling a row does not clear its bound value.
            editProductName.Enabled = checkProductName.Checked;
            checkProductNameRegExpr.Enabled = checkProductName.Checked;

            editVendor.Enabled = checkVendor.Checked;
            checkVendorRegExpr.Enabled = checkVendor.Checked;

            editCompanyName.Enabled = checkCompanyName.Checked;
            checkCompanyNameRegExpr.Enabled = checkCompanyName.Checked;

            editFileDescription.Enabled = checkFileDescription.Checked;
            checkDescRegExpr.Enabled = checkFileDescription.Checked;

            editFileMinimum.Enabled = checkFileMinimum.Checked;
            editFileMaximum.Enabled = checkFileMaximum.Checked;

            editProductMinimum.Enabled = checkProductMinimum.Checked;
            editProductMaximum.Enabled = checkProductMaximum.Checked;

            // The verify checkbox follows the vendor checkbox, and the test button needs both. For
            // example, vendor ticked but verify unticked leaves the checkbox enabled and the
            // button disabled. When the option is unavailable, both are disabled whatever the
            // bound values are.
            if (_verifyOptionAvailable)
            {
                checkVerify.Enabled = checkVendor.Checked;
                buttonVerifyTest.Enabled = checkVendor.Checked && checkVerify.Checked;
            }
            else
            {
                checkVerify.Enabled = false;
                buttonVerifyTest.Enabled = false;
            }
        }

        // ***********************************************************************
        /// <summary>
        /// Sets up a metadata field.
        /// </summary>
        /// <param name="editControl">The edit control.</param>
        /// <param name="checkControl">The check control.</param>
        /// <param name="fieldName">Name of the field.</param>
        // ***********************************************************************
        private void SetupMetadataField(TextEdit editControl, CheckEdit checkControl, string fieldName)
        {
            // UseRegEx is null here, which is how ValidateSelectedFieldsHaveValues tells version
            // rows apart from text rows.
            var field = new MetadataField {Check = checkControl, Value = editControl, UseRegEx = null};
            _fields.Add(field);

            BindControl(editControl, "EditValue", FileMetadata, fieldName);
            // For example, FileVersionMinimum binds the checkbox to FileVersionMinimumEnabled.
            BindControl(checkControl, "Checked", FileMetadata, fieldName + "Enabled");
        }

        // ***********************************************************************
        /// <summary>
        /// Sets up a metadata field.
        /// </summary>
        /// <param name="editControl">The edit control.</param>
        /// <param name="checkControl">The check control.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="checkUseRegEx">Check control fot use of regular expressions.</param>
        // ***********************************************************************
        private void SetupMetadataFieldEx(TextEdit editControl, CheckEdit checkControl, string fieldName, CheckEdit checkUseRegEx)
        {
            var field = new MetadataField { Check = checkControl, Value = editControl, UseRegEx = checkUseRegEx };
            _fields.Add(field);

            BindControl(editControl, "EditValue", FileMetadata, fieldName );
            BindControl(checkControl, "Checked", FileMetadata, fieldName + "Enabled");
            BindControl(checkUseRegEx, "Checked", FileMetadata, fieldName + "UseRegularExpression");
        }

        // ***********************************************************************
        /// <summary>
        /// Unbinds the controls from data.
        /// </summary>
        // ***********************************************************************
        private void UnbindControls()
        {
            _boundControls.ForEach(c =>
            {
                // Removes each binding so the disposed controls no longer write to or listen to
                // FileMetadata.
                c.DataBindings.Clear();
            });

            _boundControls.Clear();
        }

        // ***********************************************************************
        /// <summary>
        /// Validates the minimum maximum versions.
        /// </summary>
        /// <param name="minVersionEdit">The minimum version edit.</param>
        /// <param name="maxVersionEdit">The maximum version edit.</param>
        // ***********************************************************************
        private bool ValidateMinMaxVersions(TextEdit minVersionEdit, TextEdit maxVersionEdit)
        {
            // A false result from VersionUtilities.Compare marks both editors with the same
            // phrase, because either bound may be the one to change.
            if (!VersionUtilities.Compare(minVersionEdit.Text, maxVersionEdit.Text))
            {
                Phrase phrase = Phrase.WebInstallationErrorMaxLessThanMin;
                errorProvider.SetError(minVersionEdit, phrase);
                errorProvider.SetError(maxVersionEdit, phrase);
                return false;
            }
            return true;
        }

        private bool ValidateSelectedFieldsHaveValues ()
        {
            var returnValue = true;

            foreach (var field in _fields)
            {
                // Whitespace-only text counts as empty. An unticked row is never required to have
                // a value.
                if (field.Check.Checked && string.IsNullOrWhiteSpace(field.Value.Text))
                {
                    returnValue = false;
                    errorProvider.SetError(field.Value, Phrase.MetadataFieldMustHaveAValueOrBeDeselected);
                }

                // returnValue carries over between iterations. After any earlier field fails, the
                // regex check is skipped for this and every later field. For example, an empty
                // product name suppresses the regex checks for vendor, company name and
                // description.
                if (returnValue && field.UseRegEx != null && field.UseRegEx.Checked)
                {
                    var validationMsg = string.Empty;
                    // The message returned through validationMsg is used directly as the editor's
                    // error text.
                    if (!RegularExpressionInterop.ValidateRegularExpressionString(field.Value.Text, out validationMsg))
                    {
                        errorProvider.SetError(field.Value, validationMsg);
                        returnValue = false;
                    }
                }
            }

            return (returnValue);
        }

        // ***********************************************************************
        /// <summary>
        /// Validates the version.
        /// </summary>
        /// <param name="checkEdit">The check edit.</param>
        /// <param name="textEdit">The text edit.</param>
        // ***********************************************************************
        private bool ValidateVersion(CheckEdit checkEdit, TextEdit textEdit)
        {
            // An unticked version bound is accepted without reading its text.
            if (!checkEdit.Checked)
            {
                return true;
            }

            Phrase phrase;
            // VersionUtilities.ValidatePattern returns the phrase that is shown on the editor when
            // the pattern check fails.
            if (!VersionUtilities.ValidatePattern(textEdit.Text, out phrase))
            {
                errorProvider.SetError(textEdit, phrase);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Groups one row's enable checkbox, its editor and its optional regex toggle, so
        /// validation can walk all rows the same way.
        /// </summary>
        private sealed class MetadataField
        {
            public CheckEdit Check { get; set; }
            public TextEdit Value { get; set; }
            public CheckEdit UseRegEx { get; set; }
        }
    }
}
