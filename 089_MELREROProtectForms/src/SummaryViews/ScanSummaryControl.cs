/*
 * Shows a summary of a patch scan in a fixed column of labels and buttons, built by the designer
 * part of this partial class. The control is created first, then OnLoadAsync wires the click and
 * theme handlers, and then a caller runs Bind to fill the labels and store the presenter.
 * ToggleViewBasedOnTotalMachineCount and RefreshOptionsInternalAsync show or hide layout items
 * depending on the model and the email setting. The button handlers all go through the stored
 * presenter, so Bind must run before any of them is clicked.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using MELRERO.BusinessObjects;
    using MELRERO.Console.Client.Messaging;
    using MELRERO.ReportEngine;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers.Scans;
    using MELRERO.UI.UserControls;
    using System;
    using System.Globalization;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// User control for showing summary of Scan.
    /// </summary>
    public sealed partial class ScanSummaryControl : STUserControl
    {
        /// <summary>Presenter </summary>
        private PatchScanSummaryPresenter _presenter;

        /// <summary>
        /// Gets a new ScanSummaryControl instance.
        /// </summary>
        public ScanSummaryControl()
        {
            InitializeComponent();
        }

        protected override Task OnLoadAsync()
        {
            // This event belongs to the shared default look-and-feel, not to this control, so the
            // Dispose override in the designer part removes the handler again.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += new EventHandler(this.ActiveLookAndFeelStyleChanged);
            this.btnSendExec.Click += new EventHandler(this.BtnSendExecClick);
            this.lnkViewErrors.Click += new EventHandler(this.LnkViewErrorsLinkClicked);
            this.lnkViewWindowsExecutiveSummary.Click += new EventHandler(this.LnkViewWindowsExecutiveSummaryClick);

            return base.OnLoadAsync();
        }

        /// <summary>
        /// Set resources in controls.
        /// </summary>
        protected override void SetResources()
        {
            this.lnkViewWindowsExecutiveSummary.Text = FormResources.GenerateExecutiveSummaryReport;
            this.btnSendExec.Text = FormResources.SendExecutiveSummaryReport;
            this.lnkViewErrors.Text = FormResources.ViewErrors;
            // This warning text is only a starting value; ToggleViewBasedOnTotalMachineCount
            // replaces it depending on the model.
            this.lblNoMachinesWarning.ApplyErrorStyle();
            this.lblNoMachinesWarning.SetBoldText(FormResources.PrefixWarning, FormResources.NoMachinesFoundInScan);
            this.lgScanSummary.CaptionImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
            this.lgScanSummary.CaptionImageOptions.SvgImage = SvgImages.PatchBandageGreen;
            this.lnkViewWindowsExecutiveSummary.SetImage(SvgImages.Charts);
            this.btnSendExec.SetImage(SvgImages.MailYellow);
        }

        /// <summary>
        /// Bind user control with the provided presenter.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="presenter">The presenter.</param>
        internal void Bind(PatchScanViewModel model, PatchScanSummaryPresenter presenter)
        {
            // The click handlers read this field, so it must be set before the buttons are used.
            this._presenter = presenter;

            // The scanned count comes from the presenter's machine view, while the not-scanned
            // count comes from the model.
            this.lblMachinesScanned.SetText(FormResources.PrefixMachinesScanned, this._presenter.ViewMachines.ViewItems.Count);
            this.lblMachinesNotScanned.SetText(FormResources.PrefixMachinesNotScanned, model.SelectUnscannedMachinesWithDetail().Count);
            this.lblConsole.SetText(FormResources.PrefixConsole, model.ConsoleName);
            // A null Date passes null on to SetText, whereas a null XmlDate below becomes an empty
            // string.
            this.lblDate.SetText(FormResources.PrefixDate, model.Date?.ToString(CultureInfo.CurrentCulture));
            this.lblName.SetText(FormResources.PrefixName, model.Name);
            this.lblDefinitionVersion.SetText(FormResources.PrefixDefinitionVersion, model.XmlVersion);
            this.lblDefinitionDate.SetText(FormResources.PrefixDefinitionDate, model.XmlDate?.ToShortDatePattern() ?? string.Empty);
            this.lblScannedBy.SetText(FormResources.PrefixScannedBy, model.User);
            this.lblTemplateUsed.SetText(FormResources.PrefixTemplate, model.TemplateName);
        }

        /// <summary>
        /// Disables the display of executive summary if email is not configured.
        /// </summary>
        internal async Task RefreshOptionsInternalAsync()
        {
            // Returning here keeps the designer from running the email configuration check.
            if (this.IsActuallyDesignMode())
            {
                return;
            }

            // ConfigureAwait(true) resumes on the captured UI context, so the layout item is
            // changed on the thread that owns it.
            var isAvailable = await ThreadingExtensions.RunOnDefaultAsync(EmailManager.IsEmailEnabledAsync).ConfigureAwait(true);

            this.lcBtnSendExec.SetVisibility(isAvailable);
        }

        /// <summary>
        /// Toggles views based on the total machine count of the provided <paramref name="model"/>.
        /// </summary>
        /// <param name="model">The model.</param>
        internal void ToggleViewBasedOnTotalMachineCount(PatchScanViewModel model)
        {
            // A null model counts as empty, and the short-circuit means TotalMachineCount and
            // IsScanComplete are never read on null. For example, a non-empty model with 5
            // machines and IsScanComplete false gives false here, and the warning is still visible
            // because the scan is incomplete.
            bool showNotScannedMessagesInLabel = (model?.IsEmpty ?? true) || model.TotalMachineCount == 0;
            bool warningMessageVisible = showNotScannedMessagesInLabel || !model.IsScanComplete;
            bool resolutionErrorsVisible = model != null && model.ContainerResolutionErrorCount > 0;

            this.lcLblNoMachinesWarning.SetVisibility(warningMessageVisible);
            this.lcLnkViewErrors.SetVisibility(resolutionErrorsVisible);
            // The checks are ordered from empty, to incomplete, to no machines. If none of them
            // matches, the label keeps its previous text, but it is hidden because
            // warningMessageVisible is false.
            if (model?.IsEmpty ?? true)
            {
                this.lblNoMachinesWarning.SetBoldText(FormResources.PrefixWarning, FormResources.ScanResultsNotAvailable);
            }
            else if (!model.IsScanComplete)
            {
                this.lblNoMachinesWarning.SetBoldText(FormResources.PrefixWarning, FormResources.IncompleteResults);
            }
            else if (showNotScannedMessagesInLabel)
            {
                this.lblNoMachinesWarning.SetBoldText(FormResources.PrefixWarning, FormResources.NoMachinesFoundInScan);
            }
        }

        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            // Styles are applied again after a theme change so the warning label and the flat
            // button follow the new skin.
            this.lblNoMachinesWarning.ApplyWarningStyle();
            this.lnkViewWindowsExecutiveSummary.ApplyFlatButtonStyle();
        }

        private async void BtnSendExecClick(object sender, EventArgs e)
        {
            // Both lookups finish one after the other before the recipient selection opens, and it
            // receives the scanned machine ids and the current scan id.
            var machines = await this._presenter.SelectScannedMachineIdsAsync().ConfigureAwait(true);
            var scanId = await this._presenter.FindCurrentScanIdAsync().ConfigureAwait(true);
            SendEmailPresenter.SelectEmailRecipients(this.ParentForm, machines, scanId, true, ReportId.WindowsExecutiveSummary);
        }

        private async void LnkViewErrorsLinkClicked(object sender, EventArgs e)
        {
            await this._presenter.DisplayErrorsAsync(this.FindForm()).ConfigureAwait(true);
        }

        private async void LnkViewWindowsExecutiveSummaryClick(object sender, EventArgs e)
        {
            await this.ShowExecutiveSummaryReportAsync().ConfigureAwait(true);
        }

        private async Task ShowExecutiveSummaryReportAsync()
        {
            var scanId = await this._presenter.FindCurrentScanIdAsync().ConfigureAwait(true);
            // The cer method is passed in as the error callback for report generation.
            await Reports.ReportGalleryPresenter.GenerateWindowsExecutiveScanSummaryAsync(this.FindNearestForm(), cer, StateEventAggregator.Default, scanId).ConfigureAwait(true);
        }

        /// <summary>
        /// The error code is ignored; only a non-empty message is published as an ErrorMessage
        /// through StateEventAggregator.
        /// </summary>
        internal static void cer(ErrorCode errorCode, string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                StateEventAggregator.Publish(new ErrorMessage(errorMessage));
            }
        }
    }
}
