/*
 * Lets the user choose which X.509 chain verification errors to ignore for a DigitalCertificate
 * and whether its expiry date is enforced, and shows the verification result live. The caller
 * assigns Certificate, and the setter snapshots the certificate's flags and expiry setting. On
 * Load, the certificate's flags fill eleven check boxes, the expiry box is data-bound to the
 * certificate, and a first verify runs. Every check-box change goes through checkChanged to
 * PerformVerify. PerformVerify writes the box mask into the certificate, verifies a separate
 * wrapper of it, and shows the warnings in green or red in a memo the user cannot edit.
 * Certificate must be assigned before Load, and closing without OK restores the snapshot.
 */
namespace AM.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Security.Cryptography.X509Certificates;
    using System.Windows.Forms;
    using AM.Controls;
    using AM.Language;
    using AM.ObjectModel;
    using AM.Utilities;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;






    // ****************************************************************************
    /// <summary>
    ///   Allows the user to configure the advanced options for the certificate trust validation.
    /// </summary>
    public class AdvancedCertificateOptionsDialog : XtraForm
    {
        /// <summary>
        /// The dialog edits this object directly: PerformVerify writes its ErrorIgnoreFlags, and
        /// the expiry box binding writes its EnforceExpiryDate.
        /// </summary>
        private DigitalCertificate certificate;
        /// <summary>
        /// Raw int snapshot taken by the Certificate setter; keeping the int rather than a box mask
        /// lets a cancel restore bits that no check box represents.
        /// </summary>
        private int m_originalErrorIgnoreFlags;
        private bool m_originalEnforceExpiryDate;
        /// <summary>
        /// While true, memoStatus_EditValueChanging cancels every edit to the memo; only
        /// SetWarnings changes it, and it starts false.
        /// </summary>
        private bool m_supressTextEditing;




        #region Constructors...

        // ****************************************************************************
        /// <summary>
        ///   Initializes a new instance of the
        ///   <see cref="AdvancedCertificateOptionsDialog" />
        ///   class.
        /// </summary>
        public AdvancedCertificateOptionsDialog()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which creates the help layout item hidden;
            // reversing the order would dereference a null lcHelpButton.
            this.SetHelpButtonAvailable(true);
        }
        #endregion




        #region Public Properties...

        // ****************************************************************************
        /// <summary>
        ///   Gets or sets the certificate.
        /// </summary>
        /// <value>The certificate.</value>
        public DigitalCertificate Certificate
        {
            get { return certificate; }
            set
            {
                // Assigning null stores null but leaves the snapshot fields untouched;
                // OnFormClosed then skips the restore because Certificate is null.
                certificate = value;
                if (value != null)
                {
                    // The snapshot is taken at assignment, not at Load, so a cancel returns to
                    // whatever the certificate held when it was handed to the dialog.
                    m_originalErrorIgnoreFlags = value.ErrorIgnoreFlags;
                    m_originalEnforceExpiryDate = value.EnforceExpiryDate;
                }
            }
        }

        // ****************************************************************************
        /// <summary>
        ///   Gets or sets a value indicating whether [enforce expiry date].
        /// </summary>
        /// <value><c>true</c> if [enforce expiry date]; otherwise, <c>false</c>.</value>
        public bool EnforceExpiryDate
        {
            // Passes straight through to Certificate, so it throws NullReferenceException when no
            // certificate is assigned; after Load, checkEnforceExpiry is bound to this same
            // certificate property.
            get { return Certificate.EnforceExpiryDate; }
            set { Certificate.EnforceExpiryDate = value; }
        }

        // ****************************************************************************
        /// <summary>
        ///   Gets or sets the ignore error mask.
        /// </summary>
        /// <value>The ignore error mask.</value>
        public X509VerificationFlags IgnoreErrorMask
        {
            get
            {
                // Starts from NoFlag (zero) and ORs in one distinct flag per checked box, so with
                // nothing checked the result is NoFlag. Example: with only the untrusted-roots and
                // invalid-name boxes checked, it returns AllowUnknownCertificateAuthority |
                // IgnoreInvalidName.
                X509VerificationFlags retVal = X509VerificationFlags.NoFlag;


                if (this.checkAllowUntrustedRoots.Checked)
                {
                    retVal |= X509VerificationFlags.AllowUnknownCertificateAuthority;
                }


                if (this.checkIgnoreBasicConstraint.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreInvalidBasicConstraints;
                }


                if (this.checkIgnoreCARevocation.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown;
                }


                if (this.checkIgnoreCTLNotTimeValid.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreCtlNotTimeValid;
                }


                if (this.checkIgnoreCTLRevocation.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreCtlSignerRevocationUnknown;
                }


                if (this.checkIgnoreEndCertRevocation.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreEndRevocationUnknown;
                }


                if (this.checkIgnoreInvalidName.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreInvalidName;
                }


                if (this.checkIgnoreInvalidPolicy.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreInvalidPolicy;
                }


                if (this.checkIgnoreInvalidUsage.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreWrongUsage;
                }


                if (this.checkIgnoreRootRevocation.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreRootRevocationUnknown;
                }


                if (this.checkIgnoreTimeNesting.Checked)
                {
                    retVal |= X509VerificationFlags.IgnoreNotTimeNested;
                }


                return retVal;
            }


            set
            {
                // Each box ends up checked exactly when its bit is set in value; bits of value
                // that no box represents are dropped here. A box whose state changes can raise
                // CheckedChanged, which is wired to checkChanged, so a verify may run between
                // these assignments. Later boxes still come from the full value parameter, so the
                // final state is complete.
                this.checkAllowUntrustedRoots.Checked =
                    ((value & X509VerificationFlags.AllowUnknownCertificateAuthority) ==
                     X509VerificationFlags.AllowUnknownCertificateAuthority);


                this.checkIgnoreBasicConstraint.Checked =
                    ((value & X509VerificationFlags.IgnoreInvalidBasicConstraints) ==
                     X509VerificationFlags.IgnoreInvalidBasicConstraints);


                this.checkIgnoreCARevocation.Checked =
                    ((value & X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown) ==
                     X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown);


                this.checkIgnoreCTLNotTimeValid.Checked =
                    ((value & X509VerificationFlags.IgnoreCtlNotTimeValid) ==
                     X509VerificationFlags.IgnoreCtlNotTimeValid);


                this.checkIgnoreCTLRevocation.Checked =
                    ((value & X509VerificationFlags.IgnoreCtlSignerRevocationUnknown) ==
                     X509VerificationFlags.IgnoreCtlSignerRevocationUnknown);


                this.checkIgnoreEndCertRevocation.Checked =
                    ((value & X509VerificationFlags.IgnoreEndRevocationUnknown) ==
                     X509VerificationFlags.IgnoreEndRevocationUnknown);


                this.checkIgnoreInvalidName.Checked =
                    ((value & X509VerificationFlags.IgnoreInvalidName) ==
                     X509VerificationFlags.IgnoreInvalidName);


                this.checkIgnoreInvalidPolicy.Checked =
                    ((value & X509VerificationFlags.IgnoreInvalidPolicy) ==
                     X509VerificationFlags.IgnoreInvalidPolicy);


                this.checkIgnoreInvalidUsage.Checked =
                    ((value & X509VerificationFlags.IgnoreWrongUsage) ==
                     X509VerificationFlags.IgnoreWrongUsage);


                this.checkIgnoreRootRevocation.Checked =
                    ((value & X509VerificationFlags.IgnoreRootRevocationUnknown) ==
                     X509VerificationFlags.IgnoreRootRevocationUnknown);


                this.checkIgnoreTimeNesting.Checked =
                    ((value & X509VerificationFlags.IgnoreNotTimeNested) ==
                     X509VerificationFlags.IgnoreNotTimeNested);
            }
        }
        #endregion




        #region Public Methods...

        // ****************************************************************************
        /// <summary>
        ///   Sets the help button available.
        /// </summary>
        /// <param name="value">if set to <c>true</c> then set available.</param>
        public void SetHelpButtonAvailable(bool value)
        {
            // lcHelpButton is created with Visibility Never in InitializeComponent, so the help
            // button stays hidden until this runs with true.
            this.lcHelpButton.SetVisibility(value);
        }
        #endregion




        #region Event Handlers...

        // ****************************************************************************
        private void AdvancedCertificateOptionsDialog_Load(object sender, EventArgs e)
        {
            this.SetResources();


            // Certificate must be non-null by Load, since every step here dereferences it. The
            // cast turns the int stored on the certificate back into the flags enum that the boxes
            // are set from.
            this.IgnoreErrorMask =
                (X509VerificationFlags)this.Certificate.ErrorIgnoreFlags;


            this.Text = Phrase.VerifyCertificateTitle(this.Certificate.IssuedTo);


            // Added after the mask boxes are set. From then on the box's Checked reads and writes
            // the certificate's EnforceExpiryDate, and its CheckedChanged still goes to
            // checkChanged, so a toggle both updates the certificate and re-verifies.
            this.checkEnforceExpiry.DataBindings.Add(
                "Checked",
                this.Certificate,
                "EnforceExpiryDate");


            this.labelExpiryDate.Text =
                Phrase.ExpiryDateLabelText(this.Certificate.ExpiryDate);


            // Called explicitly so the status memo is filled even when no box changed state during
            // Load.
            this.PerformVerify();
        }

        // ****************************************************************************
        /// <summary>
        ///   Creates the
        ///   <see cref="T:System.Windows.Forms.HelpEventArgs" />
        ///   for the dialog.
        /// </summary>
        /// <param name="hevent">The event instance containing the event data.</param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Help is shown before the null check, so a null argument still opens the topic and
            // only then throws. Base is not called, so HelpRequested subscribers are not raised;
            // Handled marks the request as dealt with.
            HelpController.ShowHelp(616);


            if (hevent == null)
            {
                throw new ArgumentNullException("hevent");
            }


            hevent.Handled = true;
        }

        // ****************************************************************************
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closing without OK gives the caller's certificate back as it was assigned,
            // including flag bits that no check box represents. The flags go last: the expiry
            // box is bound to the certificate, and its change runs a verify that writes the mask.
            if (this.DialogResult != DialogResult.OK && this.Certificate != null)
            {
                this.Certificate.EnforceExpiryDate = this.m_originalEnforceExpiryDate;
                this.Certificate.ErrorIgnoreFlags = this.m_originalErrorIgnoreFlags;
            }

            // Base runs after the restore, so FormClosed subscribers already see the certificate
            // as it was assigned.
            base.OnFormClosed(e);
        }

        // ****************************************************************************
        private void checkChanged(object sender, EventArgs e)
        {
            // Shared CheckedChanged handler for all twelve check boxes (the eleven mask boxes plus
            // the expiry box); any toggle re-verifies using the current state of every box.
            this.PerformVerify();
        }

        // ****************************************************************************
        private void helpButton_Click(object sender, EventArgs e)
        {
            // The position is irrelevant because OnHelpRequested never reads MousePos, so
            // Point.Empty is enough to build the arguments.
            this.OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        // ****************************************************************************
        private void memoStatus_EditValueChanging(
            object sender,
            ChangingEventArgs e)
        {
            if (this.m_supressTextEditing)
            {
                // Cancelling the change makes the memo read-only to typing once SetWarnings has
                // run, while the program can still replace its text.
                e.Cancel = true;
            }
        }

        // ****************************************************************************
        private void PerformVerify()
        {
            // Shows the wait cursor for the verify call, and the last line of the method puts the
            // default back.
            this.Cursor = Cursors.WaitCursor;
            // Verification runs on a separate Extensions.DigitalCertificate built from
            // Certificate. The next lines set its mask and expiry setting explicitly, so it checks
            // with the dialog's current choices.
            AM.ObjectModel.Extensions.DigitalCertificate verificationCert =
                new AM.ObjectModel.Extensions.DigitalCertificate(this.Certificate);
            // The mask from the check boxes is written back to Certificate on every verify, so a
            // mask the caller sets before Load is kept. Closing without OK puts back the values
            // the certificate had when it was assigned.
            this.Certificate.ErrorIgnoreFlags = (int)this.IgnoreErrorMask;
            // Read back from Certificate after the write above, so the wrapper and the caller's
            // certificate hold the same int.
            verificationCert.ErrorIgnoreFlags = this.Certificate.ErrorIgnoreFlags;
            // Taken from the box rather than from the certificate, so the verify reflects what is
            // shown on screen.
            verificationCert.EnforceExpiryDate = this.checkEnforceExpiry.Checked;
            X509ChainStatus[] errors;
            // The chain statuses in errors become the memo lines through
            // CertificateWarningText.Build; passed only chooses the text colour.
            bool passed = verificationCert.Verify(true, out errors);
            string[] warningText = CertificateWarningText.Build(errors);


            if (passed)
            {
                this.memoStatus.ForeColor = Color.Green;
            }
            else
            {
                this.memoStatus.ForeColor = Color.Red;
            }


            this.SetWarnings(warningText);
            this.Cursor = Cursors.Default;
        }

        // ****************************************************************************
        private void SetResources()
        {
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        // ****************************************************************************
        private void SetWarnings(string[] warnings)
        {
            // Lowers the guard so that setting Lines is not cancelled by
            // memoStatus_EditValueChanging, then raises it again to block user edits.
            this.m_supressTextEditing = false;
            this.memoStatus.Lines = warnings;
            this.m_supressTextEditing = true;
        }

        // ****************************************************************************
        private void testButton_Click(object sender, EventArgs e)
        {
            this.PerformVerify();
        }
        #endregion




        #region Dispose for cleaning up resources...

        // ****************************************************************************
        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///   true if managed resources should be disposed;
        ///   otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped and only
            // base.Dispose runs.
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }


            base.Dispose(disposing);
        }
        #endregion




        #region Windows Form Designer generated code...

        // ****************************************************************************
        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(AM.Dialogs.AdvancedCertificateOptionsDialog));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.pnlFormLayout =
                new DevExpress.XtraLayout.LayoutControl();
            this.helpButton = new AM.Controls.HelpButton();
            this.labelAdvancedOptionsWarning =
                new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkAllowUntrustedRoots =
                new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreTimeNesting =
                new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreInvalidUsage =
                new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreCTLNotTimeValid =
                new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreBasicConstraint =
                new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreInvalidName =
                new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreInvalidPolicy =
                new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreEndCertRevocation =
                new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreCTLRevocation =
                new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreRootRevocation =
                new DevExpress.XtraEditors.CheckEdit();
            this.labelExpiryDate = new DevExpress.XtraEditors.LabelControl();
            this.labelExpiry = new DevExpress.XtraEditors.LabelControl();
            this.checkEnforceExpiry =
                new DevExpress.XtraEditors.CheckEdit();
            this.memoStatus = new DevExpress.XtraEditors.MemoEdit();
            this.labelCurrentStatus =
                new DevExpress.XtraEditors.LabelControl();
            this.labelAdvancedOptions =
                new DevExpress.XtraEditors.LabelControl();
            this.checkIgnoreCARevocation =
                new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 =
                new DevExpress.XtraLayout.LayoutControlGroup();
            this.lclabelCurrentStatus =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMemoStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelExpiry =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckEnforceExpiry =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelExpiryDate =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelAdvancedOptions =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancelButton =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 =
                new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup2 =
                new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcCheckIgnoreCTLRevocation =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreCARevocation =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreEndCertRevocation =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreRootRevocation =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 =
                new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcCheckIgnoreInvalidName =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreBasicConstraint =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreInvalidPolicy =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreInvalidUsage =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 =
                new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcCheckIgnoreCTLNotTimeValid =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreTimeNesting =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckAllowUntrustedRoots =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelAdvancedOptionsWarning =
                new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelpButton =
                new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFormLayout)).BeginInit();
            this.pnlFormLayout.SuspendLayout();
            this.checkAllowUntrustedRoots.Properties.BeginInit();
            this.checkIgnoreTimeNesting.Properties.BeginInit();
            this.checkIgnoreInvalidUsage.Properties.BeginInit();
            this.checkIgnoreCTLNotTimeValid.Properties.BeginInit();
            this.checkIgnoreBasicConstraint.Properties.BeginInit();
            this.checkIgnoreInvalidName.Properties.BeginInit();
            this.checkIgnoreInvalidPolicy.Properties.BeginInit();
            this.checkIgnoreEndCertRevocation.Properties.BeginInit();
            this.checkIgnoreCTLRevocation.Properties.BeginInit();
            this.checkIgnoreRootRevocation.Properties.BeginInit();
            this.checkEnforceExpiry.Properties.BeginInit();
            this.memoStatus.Properties.BeginInit();
            this.checkIgnoreCARevocation.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lclabelCurrentStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMemoStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExpiry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckEnforceExpiry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExpiryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelAdvancedOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreCTLRevocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreCARevocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreEndCertRevocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreRootRevocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreInvalidName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreBasicConstraint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreInvalidPolicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreInvalidUsage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreCTLNotTimeValid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreTimeNesting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAllowUntrustedRoots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelAdvancedOptionsWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.pnlFormLayout;
            // 
            // pnlFormLayout
            // 
            this.pnlFormLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlFormLayout, "pnlFormLayout");
            this.pnlFormLayout.AutoSizeMode =
                System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlFormLayout.Controls.Add(this.helpButton);
            this.pnlFormLayout.Controls.Add(this.labelAdvancedOptionsWarning);
            this.pnlFormLayout.Controls.Add(this.cancelButton);
            this.pnlFormLayout.Controls.Add(this.checkAllowUntrustedRoots);
            this.pnlFormLayout.Controls.Add(this.okButton);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreTimeNesting);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreInvalidUsage);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreCTLNotTimeValid);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreBasicConstraint);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreInvalidName);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreInvalidPolicy);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreEndCertRevocation);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreCTLRevocation);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreRootRevocation);
            this.pnlFormLayout.Controls.Add(this.labelExpiryDate);
            this.pnlFormLayout.Controls.Add(this.labelExpiry);
            this.pnlFormLayout.Controls.Add(this.checkEnforceExpiry);
            this.pnlFormLayout.Controls.Add(this.memoStatus);
            this.pnlFormLayout.Controls.Add(this.labelCurrentStatus);
            this.pnlFormLayout.Controls.Add(this.labelAdvancedOptions);
            this.pnlFormLayout.Controls.Add(this.checkIgnoreCARevocation);
            this.pnlFormLayout.Name = "pnlFormLayout";
            this.pnlFormLayout.Root = this.layoutControlGroup1;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.pnlFormLayout;
            this.helpButton.Click +=
                new System.EventHandler(this.helpButton_Click);
            // 
            // labelAdvancedOptionsWarning
            // 
            this.labelAdvancedOptionsWarning.AllowHtmlString = true;
            resources.ApplyResources(
                this.labelAdvancedOptionsWarning,
                "labelAdvancedOptionsWarning");
            this.labelAdvancedOptionsWarning.Name =
                "labelAdvancedOptionsWarning";
            this.labelAdvancedOptionsWarning.StyleController =
                this.pnlFormLayout;
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult =
                System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.pnlFormLayout;
            // 
            // checkAllowUntrustedRoots
            // 
            this.checkAllowUntrustedRoots.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkAllowUntrustedRoots,
                "checkAllowUntrustedRoots");
            this.checkAllowUntrustedRoots.Name = "checkAllowUntrustedRoots";
            this.checkAllowUntrustedRoots.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkAllowUntrustedRoots.Properties.Appearance.Options.UseFont =
                true;
            this.checkAllowUntrustedRoots.Properties.Caption =
                resources.GetString(
                    "checkAllowUntrustedRoots.Properties.Caption");
            this.checkAllowUntrustedRoots.StyleController = this.pnlFormLayout;
            this.checkAllowUntrustedRoots.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // checkIgnoreTimeNesting
            // 
            this.checkIgnoreTimeNesting.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreTimeNesting,
                "checkIgnoreTimeNesting");
            this.checkIgnoreTimeNesting.Name = "checkIgnoreTimeNesting";
            this.checkIgnoreTimeNesting.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreTimeNesting.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreTimeNesting.Properties.Caption =
                resources.GetString(
                    "checkIgnoreTimeNesting.Properties.Caption");
            this.checkIgnoreTimeNesting.StyleController = this.pnlFormLayout;
            this.checkIgnoreTimeNesting.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // checkIgnoreInvalidUsage
            // 
            this.checkIgnoreInvalidUsage.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreInvalidUsage,
                "checkIgnoreInvalidUsage");
            this.checkIgnoreInvalidUsage.Name = "checkIgnoreInvalidUsage";
            this.checkIgnoreInvalidUsage.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreInvalidUsage.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreInvalidUsage.Properties.Caption =
                resources.GetString(
                    "checkIgnoreInvalidUsage.Properties.Caption");
            this.checkIgnoreInvalidUsage.StyleController = this.pnlFormLayout;
            this.checkIgnoreInvalidUsage.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // checkIgnoreCTLNotTimeValid
            // 
            this.checkIgnoreCTLNotTimeValid.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreCTLNotTimeValid,
                "checkIgnoreCTLNotTimeValid");
            this.checkIgnoreCTLNotTimeValid.Name = "checkIgnoreCTLNotTimeValid";
            this.checkIgnoreCTLNotTimeValid.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreCTLNotTimeValid.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreCTLNotTimeValid.Properties.Caption =
                resources.GetString(
                    "checkIgnoreCTLNotTimeValid.Properties.Caption");
            this.checkIgnoreCTLNotTimeValid.StyleController = this.pnlFormLayout;
            this.checkIgnoreCTLNotTimeValid.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // checkIgnoreBasicConstraint
            // 
            this.checkIgnoreBasicConstraint.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreBasicConstraint,
                "checkIgnoreBasicConstraint");
            this.checkIgnoreBasicConstraint.Name = "checkIgnoreBasicConstraint";
            this.checkIgnoreBasicConstraint.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreBasicConstraint.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreBasicConstraint.Properties.Caption =
                resources.GetString(
                    "checkIgnoreBasicConstraint.Properties.Caption");
            this.checkIgnoreBasicConstraint.StyleController = this.pnlFormLayout;
            this.checkIgnoreBasicConstraint.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // checkIgnoreInvalidName
            // 
            this.checkIgnoreInvalidName.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreInvalidName,
                "checkIgnoreInvalidName");
            this.checkIgnoreInvalidName.Name = "checkIgnoreInvalidName";
            this.checkIgnoreInvalidName.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreInvalidName.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreInvalidName.Properties.Caption =
                resources.GetString(
                    "checkIgnoreInvalidName.Properties.Caption");
            this.checkIgnoreInvalidName.StyleController = this.pnlFormLayout;
            this.checkIgnoreInvalidName.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // checkIgnoreInvalidPolicy
            // 
            this.checkIgnoreInvalidPolicy.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreInvalidPolicy,
                "checkIgnoreInvalidPolicy");
            this.checkIgnoreInvalidPolicy.Name = "checkIgnoreInvalidPolicy";
            this.checkIgnoreInvalidPolicy.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreInvalidPolicy.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreInvalidPolicy.Properties.Caption =
                resources.GetString(
                    "checkIgnoreInvalidPolicy.Properties.Caption");
            this.checkIgnoreInvalidPolicy.StyleController = this.pnlFormLayout;
            this.checkIgnoreInvalidPolicy.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // checkIgnoreEndCertRevocation
            // 
            this.checkIgnoreEndCertRevocation.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreEndCertRevocation,
                "checkIgnoreEndCertRevocation");
            this.checkIgnoreEndCertRevocation.Name =
                "checkIgnoreEndCertRevocation";
            this.checkIgnoreEndCertRevocation.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreEndCertRevocation.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreEndCertRevocation.Properties.Caption =
                resources.GetString(
                    "checkIgnoreEndCertRevocation.Properties.Caption");
            this.checkIgnoreEndCertRevocation.StyleController = this.pnlFormLayout;
            this.checkIgnoreEndCertRevocation.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // checkIgnoreCTLRevocation
            // 
            this.checkIgnoreCTLRevocation.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreCTLRevocation,
                "checkIgnoreCTLRevocation");
            this.checkIgnoreCTLRevocation.Name = "checkIgnoreCTLRevocation";
            this.checkIgnoreCTLRevocation.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreCTLRevocation.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreCTLRevocation.Properties.Caption =
                resources.GetString(
                    "checkIgnoreCTLRevocation.Properties.Caption");
            this.checkIgnoreCTLRevocation.StyleController = this.pnlFormLayout;
            this.checkIgnoreCTLRevocation.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // checkIgnoreRootRevocation
            // 
            this.checkIgnoreRootRevocation.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreRootRevocation,
                "checkIgnoreRootRevocation");
            this.checkIgnoreRootRevocation.Name = "checkIgnoreRootRevocation";
            this.checkIgnoreRootRevocation.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreRootRevocation.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreRootRevocation.Properties.Caption =
                resources.GetString(
                    "checkIgnoreRootRevocation.Properties.Caption");
            this.checkIgnoreRootRevocation.StyleController = this.pnlFormLayout;
            this.checkIgnoreRootRevocation.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // labelExpiryDate
            // 
            this.labelExpiryDate.AllowHtmlString = true;
            this.labelExpiryDate.Appearance.ForeColor =
                ((System.Drawing.Color)(resources.GetObject(
                    "labelExpiryDate.Appearance.ForeColor")));
            this.labelExpiryDate.Appearance.Options.UseFont = true;
            this.labelExpiryDate.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelExpiryDate, "labelExpiryDate");
            this.labelExpiryDate.Name = "labelExpiryDate";
            this.labelExpiryDate.StyleController = this.pnlFormLayout;
            // 
            // labelExpiry
            // 
            this.labelExpiry.Appearance.Font =
                ((System.Drawing.Font)(resources.GetObject(
                    "labelExpiry.Appearance.Font")));
            this.labelExpiry.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelExpiry, "labelExpiry");
            this.labelExpiry.Name = "labelExpiry";
            this.labelExpiry.StyleController = this.pnlFormLayout;
            // 
            // checkEnforceExpiry
            // 
            this.checkEnforceExpiry.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.checkEnforceExpiry, "checkEnforceExpiry");
            this.checkEnforceExpiry.Name = "checkEnforceExpiry";
            this.checkEnforceExpiry.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkEnforceExpiry.Properties.Caption =
                resources.GetString("checkEnforceExpiry.Properties.Caption");
            this.checkEnforceExpiry.StyleController = this.pnlFormLayout;
            this.checkEnforceExpiry.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // memoStatus
            // 
            resources.ApplyResources(this.memoStatus, "memoStatus");
            this.memoStatus.Name = "memoStatus";
            this.memoStatus.Properties.Appearance.Font =
                ((System.Drawing.Font)(resources.GetObject(
                    "memoStatus.Properties.Appearance.Font")));
            this.memoStatus.Properties.Appearance.ForeColor =
                ((System.Drawing.Color)(resources.GetObject(
                    "memoStatus.Properties.Appearance.ForeColor")));
            this.memoStatus.Properties.Appearance.Options.UseFont = true;
            this.memoStatus.Properties.Appearance.Options.UseForeColor = true;
            this.memoStatus.Properties.BorderStyle =
                DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.memoStatus.StyleController = this.pnlFormLayout;
            this.memoStatus.EditValueChanging +=
                new DevExpress.XtraEditors.Controls.ChangingEventHandler(
                    this.memoStatus_EditValueChanging);
            // 
            // labelCurrentStatus
            // 
            this.labelCurrentStatus.Appearance.Font =
                ((System.Drawing.Font)(resources.GetObject(
                    "labelCurrentStatus.Appearance.Font")));
            this.labelCurrentStatus.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelCurrentStatus, "labelCurrentStatus");
            this.labelCurrentStatus.Name = "labelCurrentStatus";
            this.labelCurrentStatus.StyleController = this.pnlFormLayout;
            // 
            // labelAdvancedOptions
            // 
            this.labelAdvancedOptions.AllowHtmlString = true;
            resources.ApplyResources(this.labelAdvancedOptions, "labelAdvancedOptions");
            this.labelAdvancedOptions.Appearance.Font =
                ((System.Drawing.Font)(resources.GetObject(
                    "labelAdvancedOptions.Appearance.Font")));
            this.labelAdvancedOptions.Appearance.Options.UseFont = true;
            this.labelAdvancedOptions.Name = "labelAdvancedOptions";
            this.labelAdvancedOptions.StyleController = this.pnlFormLayout;
            // 
            // checkIgnoreCARevocation
            // 
            this.checkIgnoreCARevocation.AutoSizeInLayoutControl = true;
            resources.ApplyResources(
                this.checkIgnoreCARevocation,
                "checkIgnoreCARevocation");
            this.checkIgnoreCARevocation.Name = "checkIgnoreCARevocation";
            this.checkIgnoreCARevocation.Properties.AllowHtmlDraw =
                DevExpress.Utils.DefaultBoolean.True;
            this.checkIgnoreCARevocation.Properties.Appearance.Options.UseFont =
                true;
            this.checkIgnoreCARevocation.Properties.Caption =
                resources.GetString(
                    "checkIgnoreCARevocation.Properties.Caption");
            this.checkIgnoreCARevocation.StyleController = this.pnlFormLayout;
            this.checkIgnoreCARevocation.CheckedChanged +=
                new System.EventHandler(this.checkChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders =
                DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.lclabelCurrentStatus, this.lcMemoStatus,
                        this.lcLabelExpiry, this.lcCheckEnforceExpiry,
                        this.lcLabelExpiryDate, this.lcLabelAdvancedOptions,
                        this.lcOkButton, this.lcCancelButton,
                        this.emptySpaceItem2, this.layoutControlGroup2,
                        this.layoutControlGroup3,
                        this.lcLabelAdvancedOptionsWarning, this.lcHelpButton
                    });
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(747, 477);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lclabelCurrentStatus
            // 
            this.lclabelCurrentStatus.Control = this.labelCurrentStatus;
            this.lclabelCurrentStatus.Location = new System.Drawing.Point(0, 0);
            this.lclabelCurrentStatus.Name = "lclabelCurrentStatus";
            this.lclabelCurrentStatus.Size = new System.Drawing.Size(208, 35);
            this.lclabelCurrentStatus.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 5);
            resources.ApplyResources(this.lclabelCurrentStatus, "lclabelCurrentStatus");
            this.lclabelCurrentStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lclabelCurrentStatus.TextVisible = false;
            // 
            // lcMemoStatus
            // 
            this.lcMemoStatus.Control = this.memoStatus;
            this.lcMemoStatus.Location = new System.Drawing.Point(0, 35);
            this.lcMemoStatus.MaxSize = new System.Drawing.Size(0, 157);
            this.lcMemoStatus.MinSize = new System.Drawing.Size(25, 157);
            this.lcMemoStatus.Name = "lcMemoStatus";
            this.lcMemoStatus.Size = new System.Drawing.Size(727, 157);
            this.lcMemoStatus.SizeConstraintsType =
                DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcMemoStatus.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcMemoStatus, "lcMemoStatus");
            this.lcMemoStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcMemoStatus.TextVisible = false;
            // 
            // lcLabelExpiry
            // 
            this.lcLabelExpiry.Control = this.labelExpiry;
            this.lcLabelExpiry.Location = new System.Drawing.Point(0, 192);
            this.lcLabelExpiry.Name = "lcLabelExpiry";
            this.lcLabelExpiry.Size = new System.Drawing.Size(727, 35);
            this.lcLabelExpiry.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 5);
            resources.ApplyResources(this.lcLabelExpiry, "lcLabelExpiry");
            this.lcLabelExpiry.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelExpiry.TextVisible = false;
            // 
            // lcCheckEnforceExpiry
            // 
            this.lcCheckEnforceExpiry.Control = this.checkEnforceExpiry;
            this.lcCheckEnforceExpiry.Location = new System.Drawing.Point(0, 227);
            this.lcCheckEnforceExpiry.Name = "lcCheckEnforceExpiry";
            this.lcCheckEnforceExpiry.Size = new System.Drawing.Size(727, 23);
            this.lcCheckEnforceExpiry.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckEnforceExpiry, "lcCheckEnforceExpiry");
            this.lcCheckEnforceExpiry.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckEnforceExpiry.TextVisible = false;
            // 
            // lcLabelExpiryDate
            // 
            this.lcLabelExpiryDate.Control = this.labelExpiryDate;
            this.lcLabelExpiryDate.Location = new System.Drawing.Point(0, 250);
            this.lcLabelExpiryDate.Name = "lcLabelExpiryDate";
            this.lcLabelExpiryDate.Size = new System.Drawing.Size(727, 17);
            this.lcLabelExpiryDate.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcLabelExpiryDate, "lcLabelExpiryDate");
            this.lcLabelExpiryDate.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelExpiryDate.TextVisible = false;
            // 
            // lcLabelAdvancedOptions
            // 
            this.lcLabelAdvancedOptions.Control = this.labelAdvancedOptions;
            this.lcLabelAdvancedOptions.Location = new System.Drawing.Point(0, 267);
            this.lcLabelAdvancedOptions.Name = "lcLabelAdvancedOptions";
            this.lcLabelAdvancedOptions.Size = new System.Drawing.Size(727, 35);
            this.lcLabelAdvancedOptions.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 5);
            resources.ApplyResources(
                this.lcLabelAdvancedOptions,
                "lcLabelAdvancedOptions");
            this.lcLabelAdvancedOptions.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelAdvancedOptions.TextVisible = false;
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.okButton;
            this.lcOkButton.Location = new System.Drawing.Point(569, 429);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new System.Drawing.Size(79, 28);
            resources.ApplyResources(this.lcOkButton, "lcOkButton");
            this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcOkButton.TextVisible = false;
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new System.Drawing.Point(648, 429);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 28);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 429);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(569, 28);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.lcCheckIgnoreCTLRevocation,
                        this.lcCheckIgnoreCARevocation,
                        this.lcCheckIgnoreEndCertRevocation,
                        this.lcCheckIgnoreRootRevocation
                    });
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 337);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(251, 92);
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.TextVisible = false;
            // 
            // lcCheckIgnoreCTLRevocation
            // 
            this.lcCheckIgnoreCTLRevocation.Control = this.checkIgnoreCTLRevocation;
            this.lcCheckIgnoreCTLRevocation.Location = new System.Drawing.Point(0, 0);
            this.lcCheckIgnoreCTLRevocation.Name = "lcCheckIgnoreCTLRevocation";
            this.lcCheckIgnoreCTLRevocation.Size = new System.Drawing.Size(251, 23);
            this.lcCheckIgnoreCTLRevocation.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(
                this.lcCheckIgnoreCTLRevocation,
                "lcCheckIgnoreCTLRevocation");
            this.lcCheckIgnoreCTLRevocation.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreCTLRevocation.TextVisible = false;
            // 
            // lcCheckIgnoreCARevocation
            // 
            this.lcCheckIgnoreCARevocation.Control = this.checkIgnoreCARevocation;
            this.lcCheckIgnoreCARevocation.Location = new System.Drawing.Point(0, 23);
            this.lcCheckIgnoreCARevocation.Name = "lcCheckIgnoreCARevocation";
            this.lcCheckIgnoreCARevocation.Size = new System.Drawing.Size(251, 23);
            this.lcCheckIgnoreCARevocation.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(
                this.lcCheckIgnoreCARevocation,
                "lcCheckIgnoreCARevocation");
            this.lcCheckIgnoreCARevocation.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreCARevocation.TextVisible = false;
            // 
            // lcCheckIgnoreEndCertRevocation
            // 
            this.lcCheckIgnoreEndCertRevocation.Control =
                this.checkIgnoreEndCertRevocation;
            this.lcCheckIgnoreEndCertRevocation.Location =
                new System.Drawing.Point(0, 46);
            this.lcCheckIgnoreEndCertRevocation.Name =
                "lcCheckIgnoreEndCertRevocation";
            this.lcCheckIgnoreEndCertRevocation.Size =
                new System.Drawing.Size(251, 23);
            this.lcCheckIgnoreEndCertRevocation.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(
                this.lcCheckIgnoreEndCertRevocation,
                "lcCheckIgnoreEndCertRevocation");
            this.lcCheckIgnoreEndCertRevocation.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreEndCertRevocation.TextVisible = false;
            // 
            // lcCheckIgnoreRootRevocation
            // 
            this.lcCheckIgnoreRootRevocation.Control = this.checkIgnoreRootRevocation;
            this.lcCheckIgnoreRootRevocation.Location = new System.Drawing.Point(0, 69);
            this.lcCheckIgnoreRootRevocation.Name = "lcCheckIgnoreRootRevocation";
            this.lcCheckIgnoreRootRevocation.Size = new System.Drawing.Size(251, 23);
            this.lcCheckIgnoreRootRevocation.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(
                this.lcCheckIgnoreRootRevocation,
                "lcCheckIgnoreRootRevocation");
            this.lcCheckIgnoreRootRevocation.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreRootRevocation.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.lcCheckIgnoreInvalidName,
                        this.lcCheckIgnoreBasicConstraint,
                        this.lcCheckIgnoreInvalidPolicy,
                        this.lcCheckIgnoreInvalidUsage, this.layoutControlGroup4
                    });
            this.layoutControlGroup3.Location = new System.Drawing.Point(251, 337);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(476, 92);
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.TextVisible = false;
            // 
            // lcCheckIgnoreInvalidName
            // 
            this.lcCheckIgnoreInvalidName.Control = this.checkIgnoreInvalidName;
            this.lcCheckIgnoreInvalidName.Location = new System.Drawing.Point(0, 23);
            this.lcCheckIgnoreInvalidName.Name = "lcCheckIgnoreInvalidName";
            this.lcCheckIgnoreInvalidName.Size = new System.Drawing.Size(183, 23);
            resources.ApplyResources(
                this.lcCheckIgnoreInvalidName,
                "lcCheckIgnoreInvalidName");
            this.lcCheckIgnoreInvalidName.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreInvalidName.TextVisible = false;
            // 
            // lcCheckIgnoreBasicConstraint
            // 
            this.lcCheckIgnoreBasicConstraint.Control = this.checkIgnoreBasicConstraint;
            this.lcCheckIgnoreBasicConstraint.Location = new System.Drawing.Point(0, 0);
            this.lcCheckIgnoreBasicConstraint.Name =
                "lcCheckIgnoreBasicConstraint";
            this.lcCheckIgnoreBasicConstraint.Size = new System.Drawing.Size(183, 23);
            resources.ApplyResources(
                this.lcCheckIgnoreBasicConstraint,
                "lcCheckIgnoreBasicConstraint");
            this.lcCheckIgnoreBasicConstraint.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreBasicConstraint.TextVisible = false;
            // 
            // lcCheckIgnoreInvalidPolicy
            // 
            this.lcCheckIgnoreInvalidPolicy.Control = this.checkIgnoreInvalidPolicy;
            this.lcCheckIgnoreInvalidPolicy.Location = new System.Drawing.Point(0, 46);
            this.lcCheckIgnoreInvalidPolicy.Name = "lcCheckIgnoreInvalidPolicy";
            this.lcCheckIgnoreInvalidPolicy.Size = new System.Drawing.Size(183, 23);
            resources.ApplyResources(
                this.lcCheckIgnoreInvalidPolicy,
                "lcCheckIgnoreInvalidPolicy");
            this.lcCheckIgnoreInvalidPolicy.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreInvalidPolicy.TextVisible = false;
            // 
            // lcCheckIgnoreInvalidUsage
            // 
            this.lcCheckIgnoreInvalidUsage.Control = this.checkIgnoreInvalidUsage;
            this.lcCheckIgnoreInvalidUsage.Location = new System.Drawing.Point(0, 69);
            this.lcCheckIgnoreInvalidUsage.Name = "lcCheckIgnoreInvalidUsage";
            this.lcCheckIgnoreInvalidUsage.Size = new System.Drawing.Size(183, 23);
            resources.ApplyResources(
                this.lcCheckIgnoreInvalidUsage,
                "lcCheckIgnoreInvalidUsage");
            this.lcCheckIgnoreInvalidUsage.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreInvalidUsage.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.lcCheckIgnoreCTLNotTimeValid,
                        this.lcCheckIgnoreTimeNesting,
                        this.lcCheckAllowUntrustedRoots
                    });
            this.layoutControlGroup4.Location = new System.Drawing.Point(183, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(293, 92);
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.TextVisible = false;
            // 
            // lcCheckIgnoreCTLNotTimeValid
            // 
            this.lcCheckIgnoreCTLNotTimeValid.Control =
                this.checkIgnoreCTLNotTimeValid;
            this.lcCheckIgnoreCTLNotTimeValid.Location =
                new System.Drawing.Point(0, 0);
            this.lcCheckIgnoreCTLNotTimeValid.Name =
                "lcCheckIgnoreCTLNotTimeValid";
            this.lcCheckIgnoreCTLNotTimeValid.Size = new System.Drawing.Size(293, 23);
            resources.ApplyResources(
                this.lcCheckIgnoreCTLNotTimeValid,
                "lcCheckIgnoreCTLNotTimeValid");
            this.lcCheckIgnoreCTLNotTimeValid.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreCTLNotTimeValid.TextVisible = false;
            // 
            // lcCheckIgnoreTimeNesting
            // 
            this.lcCheckIgnoreTimeNesting.Control = this.checkIgnoreTimeNesting;
            this.lcCheckIgnoreTimeNesting.Location = new System.Drawing.Point(0, 23);
            this.lcCheckIgnoreTimeNesting.Name = "lcCheckIgnoreTimeNesting";
            this.lcCheckIgnoreTimeNesting.Size = new System.Drawing.Size(293, 23);
            resources.ApplyResources(
                this.lcCheckIgnoreTimeNesting,
                "lcCheckIgnoreTimeNesting");
            this.lcCheckIgnoreTimeNesting.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreTimeNesting.TextVisible = false;
            // 
            // lcCheckAllowUntrustedRoots
            // 
            this.lcCheckAllowUntrustedRoots.Control = this.checkAllowUntrustedRoots;
            this.lcCheckAllowUntrustedRoots.Location = new System.Drawing.Point(0, 46);
            this.lcCheckAllowUntrustedRoots.Name = "lcCheckAllowUntrustedRoots";
            this.lcCheckAllowUntrustedRoots.Size = new System.Drawing.Size(293, 46);
            resources.ApplyResources(
                this.lcCheckAllowUntrustedRoots,
                "lcCheckAllowUntrustedRoots");
            this.lcCheckAllowUntrustedRoots.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckAllowUntrustedRoots.TextVisible = false;
            // 
            // lcLabelAdvancedOptionsWarning
            // 
            this.lcLabelAdvancedOptionsWarning.Control = this.labelAdvancedOptionsWarning;
            this.lcLabelAdvancedOptionsWarning.Location = new System.Drawing.Point(0, 302);
            this.lcLabelAdvancedOptionsWarning.Name =
                "lcLabelAdvancedOptionsWarning";
            this.lcLabelAdvancedOptionsWarning.Size = new System.Drawing.Size(727, 35);
            this.lcLabelAdvancedOptionsWarning.Spacing =
                new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 5);
            this.lcLabelAdvancedOptionsWarning.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelAdvancedOptionsWarning.TextVisible = false;
            // 
            // lcHelpButton
            // 
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment =
                System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(208, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(519, 35);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            this.lcHelpButton.Visibility =
                DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // AdvancedCertificateOptionsDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlFormLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::AM.Dialogs.DialogResources.Active_verify_certificate_16_ico;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedCertificateOptionsDialog";
            this.ShowInTaskbar = false;
            this.Load +=
                new System.EventHandler(this.AdvancedCertificateOptionsDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFormLayout)).EndInit();
            this.pnlFormLayout.ResumeLayout(false);
            this.checkAllowUntrustedRoots.Properties.EndInit();
            this.checkIgnoreTimeNesting.Properties.EndInit();
            this.checkIgnoreInvalidUsage.Properties.EndInit();
            this.checkIgnoreCTLNotTimeValid.Properties.EndInit();
            this.checkIgnoreBasicConstraint.Properties.EndInit();
            this.checkIgnoreInvalidName.Properties.EndInit();
            this.checkIgnoreInvalidPolicy.Properties.EndInit();
            this.checkIgnoreEndCertRevocation.Properties.EndInit();
            this.checkIgnoreCTLRevocation.Properties.EndInit();
            this.checkIgnoreRootRevocation.Properties.EndInit();
            this.checkEnforceExpiry.Properties.EndInit();
            this.memoStatus.Properties.EndInit();
            this.checkIgnoreCARevocation.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lclabelCurrentStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMemoStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExpiry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckEnforceExpiry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExpiryDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelAdvancedOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreCTLRevocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreCARevocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreEndCertRevocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreRootRevocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreInvalidName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreBasicConstraint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreInvalidPolicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreInvalidUsage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreCTLNotTimeValid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreTimeNesting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAllowUntrustedRoots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelAdvancedOptionsWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion




        #region Private Fields...

        // ****************************************************************************
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private LabelControl labelAdvancedOptions;
        private CheckEdit checkIgnoreCTLRevocation;
        private CheckEdit checkIgnoreBasicConstraint;
        private CheckEdit checkIgnoreInvalidUsage;
        private CheckEdit checkIgnoreCARevocation;
        private CheckEdit checkIgnoreInvalidName;
        private CheckEdit checkIgnoreEndCertRevocation;
        private CheckEdit checkIgnoreTimeNesting;
        private CheckEdit checkIgnoreCTLNotTimeValid;
        private CheckEdit checkIgnoreRootRevocation;
        private CheckEdit checkAllowUntrustedRoots;
        private CheckEdit checkIgnoreInvalidPolicy;
        private LabelControl labelCurrentStatus;
        /// <summary>
        /// Holds one warning per line from the last verify; its colour switches between green and
        /// red per result, and its edits are gated by m_supressTextEditing.
        /// </summary>
        private MemoEdit memoStatus;
        /// <summary>
        /// Not part of IgnoreErrorMask; it is bound to the certificate's EnforceExpiryDate in Load
        /// and also feeds the wrapper directly in PerformVerify.
        /// </summary>
        private CheckEdit checkEnforceExpiry;
        private LabelControl labelExpiryDate;
        private LabelControl labelExpiry;
        /// <summary>
        /// Root layout control that hosts every editor, label and button; layoutControlGroup1 is
        /// its root group.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl pnlFormLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lclabelCurrentStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcMemoStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelExpiry;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckEnforceExpiry;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelExpiryDate;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelAdvancedOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreCTLRevocation;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreCARevocation;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreEndCertRevocation;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreRootRevocation;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreBasicConstraint;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreInvalidName;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreInvalidPolicy;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreInvalidUsage;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreCTLNotTimeValid;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreTimeNesting;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckAllowUntrustedRoots;
        private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private LabelControl labelAdvancedOptionsWarning;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelAdvancedOptionsWarning;
        private AM.Controls.HelpButton helpButton;
        /// <summary>
        /// Layout item around the help button; its visibility, not the button's, is what
        /// SetHelpButtonAvailable switches.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;
        #endregion
    }
}
