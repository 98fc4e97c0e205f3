/*
 * Shows one patch's catalog details in three layout groups (summary, bulletin details, detection)
 * and turns link and button clicks into events for the host. ShowPatchDetail works out evidence,
 * installer and install date from the patch, then passes a call to SetStateInternal to Send.
 * SetStateInternal stores the patch and runs a fixed series of Set steps while the panel is hidden
 * and batched; each step fills controls and switches layout items between shown and hidden. A null
 * patch is accepted by every step and hides or clears most items. Click handlers read the stored
 * patch or the link tags filled during that pass, raise DownloadClicked or LinkClicked, and most
 * also publish a telemetry message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.BusinessObjects.Patch;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.Protect.Patches;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using ScanState = MELRERO.Data.Protect.Patches.ItemType;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed class PatchCompositeTextDetails : STUserControl
    {
        /// <summary>
        /// Builds the designer layout. Only the more-info button gets its handler here; every other
        /// handler is attached later in OnLoadAsync.
        /// </summary>
        public PatchCompositeTextDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Carries the patch stored by the last SetStateInternal call, which is null if a null
        /// patch was shown last.
        /// </summary>
        internal event EventHandler<GenericEventArgs<PatchComposite>> DownloadClicked;

        /// <summary>
        /// Raised for every link on the control. The Uri is null when a link's Tag holds no Uri.
        /// </summary>
        internal event EventHandler<GenericEventArgs<Uri>> LinkClicked;

        /// <summary>
        /// The patch currently on screen. SetStateInternal writes it first, and the download and
        /// more-info handlers read it later.
        /// </summary>
        private PatchComposite _patch;

        protected override void OnSizeChanged(EventArgs e)
        {
            // Before the handle exists, size changes are not passed to the base class at all.
            // After that, the base handling is queued with BeginInvoke, so it runs after the
            // current message has been processed.
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)(() => base.OnSizeChanged(e)));
            }
        }

        protected override System.Threading.Tasks.Task OnLoadAsync()
        {
            // Handlers are attached here rather than in InitializeComponent. The summary link and
            // the guidance link share LnkGuidanceCommentOpenLink, because both only open their own
            // text as a Uri.
            lnkTechSupport.OpenLink += LnkTechSupportClick;
            lnkBulletinId.OpenLink += LnkBulletinIdLinkClicked;
            lnkReplacedBy.OpenLink += LnkReplacedByLinkClicked;
            lnkMicrosoftKb.OpenLink += LnkMicrosoftKbLinkClicked;
            btnDownloadPatch.Click += BtnDownloadClick;
            lnkGuidanceComment.OpenLink += LnkGuidanceCommentOpenLink;
            lnkSummary.OpenLink += LnkGuidanceCommentOpenLink;
            lnkEndOfLife.OpenLink += LnkEndOfLifeLinkClicked;
            pbImage.Cursor = Cursors.Default;
            uxProductLevels.AutoScrollToBottom = false;

            // Sets grid appearance and column defaults. The column field names themselves come
            // from SetColumnFieldNames, which SetResources calls.
            gdFileTests.SetDefaultAppearance();
            gdFileTests.SetDefaultColumnValues();
            gdRegistryDetails.SetDefaultAppearance();
            gdRegistryDetails.SetDefaultColumnValues();

            // All of this work is synchronous, so an already completed task is returned.
            return System.Threading.Tasks.Task.CompletedTask;
        }

        protected override void SetResources()
        {
            pbImage.ApplyReadOnlyDefaults();
            // This red-X image sits beside the evidence text in the detection group, and
            // SetEvidence shows or hides the two together.
            pbImage.SetImage(SvgImages.PatchRedX, new System.Drawing.Size(32, 32));
            // This is only the starting image. SetVendorSeverity replaces it with a 24-pixel
            // severity image each time a patch is shown.
            lblSeverityValue.SetImage(SvgImages.LightningRed, 32);
            lcTxtGuidanceComment.SetImage(SvgImages.QuameniaIcon, 32);
            lblMissingPatchContent.ApplyWarningStyle();
            lcLnkTechSupport.ApplyWarningStyle();
            txtSummary.ApplyReadOnlyStyle();
            txtBaseFileName.ApplyReadOnlyStyle();
            SetColumnFieldNames();
        }

        internal void ShowPatchDetail(PatchComposite patch, WindowsPatchCatalog model)
        {
            // These values are computed here, before Send, so SetStateInternal only reads them. A
            // null patch gives empty strings and a null date, and the later steps treat those as
            // nothing to show.
            var evidence = patch == null ? string.Empty : patch.FindReasonMissing();
            var installedBy = patch == null ? string.Empty : patch.FindInstalledBy();
            var installedOn = patch?.FindInstalledOn();

            Send(() => SetStateInternal(patch, evidence, installedBy, installedOn, model));
        }

        private void BtnDownloadClick(Object sender, EventArgs e)
        {
            // _patch can be null if a null patch was displayed, so subscribers receive whatever
            // was shown last.
            DownloadClicked?.Invoke(this, GenericEventArgs.Create(_patch));

            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.TriggerAction,
                                                             "patchInformation.download"));
        }

        private void BtnDownloadMoreInfoClick(Object sender, EventArgs e)
        {
            // SetDownload only shows this button when VendorLocation is non-null, but the
            // null-conditional still guards the case where _patch is null.
            OnLinkClicked(_patch?.VendorLocation);

            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.TriggerAction, 
                                                             "patchInformation.vendorUri"));
        }

        private void BuildFileChanges(PatchComposite patch)
        {
            // With a null patch the null-conditional chain yields null, and ?? true treats that as
            // empty, so the file-test grid item is hidden.
            if (patch?.FileChanges.IsEmpty() ?? true)
            {
                lcGdFileTests.SetVisibility(false);
                return;
            }

            // Each file change becomes one FileTestItem row. The rows are bound as a binding list
            // and the columns are best-fitted to their content.
            var list = FileTestItem.Map(patch.FileChanges).ToBindingList();
            gdFileTests.BindWithBestFit(list);
            lcGdFileTests.SetVisibility(true);
        }

        private void BuildRegistryKeyChanges(PatchComposite patch)
        {
            // A null patch or zero registry details hides the registry grid item. SetDetection
            // reads that visibility afterwards.
            if (patch == null || patch.RegistryDetails.Count == 0)
            {
                lcGdRegistryDetails.SetVisibility(false);
                return;
            }

            var list = CatalogData.RegistryEntry
                                  .Map(patch.RegistryDetails)
                                  .ToBindingList();

            gdRegistryDetails.BindWithBestFit(list);
            lcGdRegistryDetails.SetVisibility(true);
        }

        private void LnkBulletinIdLinkClicked(Object sender, EventArgs e)
        {
            // SetBulletin stored BulletinUrl in the Tag. The as-cast gives null if the Tag is not
            // a Uri, and that null is passed on.
            OnLinkClicked(lnkBulletinId.Tag as Uri);

            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.TriggerAction,
                                                             "patchInformation.uri.bulletin"));
        }

        private void LnkEndOfLifeLinkClicked(Object sender, EventArgs e)
        {
            OnLinkClicked(lnkEndOfLife.Tag as Uri);

            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.TriggerAction,
                                                             "patchInformation.uri.eol"));
        }

        private void LnkGuidanceCommentOpenLink(Object sender, OpenLinkEventArgs e)
        {
            // The label's text was set to the first hyperlink match by SetHeading or
            // SetGuidanceComment. This handler publishes no telemetry, unlike the other link
            // handlers.
            if (sender is STLinkLabel linkLabel)
            {
                LinkClicked?.Invoke(this, GenericEventArgs.Create(new Uri(linkLabel.Text)));
            }
        }

        private void LnkMicrosoftKbLinkClicked(Object sender, EventArgs e)
        {
            OnLinkClicked(lnkMicrosoftKb.Tag as Uri);

            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.TriggerAction,
                                                             "patchInformation.uri.msftKb"));
        }

        private async void LnkReplacedByLinkClicked(Object sender, EventArgs e)
        {
            // The replacement bulletin is looked up by the identifier shown in the link.
            // ConfigureAwait(true) resumes on the captured context, so LinkClicked and the
            // telemetry message follow there once the lookup returns.
            var uri = await CatalogData.CatalogDataController.FindBulletinUrlAsync(lnkReplacedBy.Text, StateEventAggregator.Default, System.Threading.CancellationToken.None).ConfigureAwait(true);
            OnLinkClicked(uri);

            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.TriggerAction,
                                                             "patchInformation.uri.replacedBy"));
        }

        private void LnkTechSupportClick(Object sender, EventArgs e)
        {
            // The address comes from branding and does not depend on the displayed patch.
            OnLinkClicked(Branding.Branded.TechSupportUrl);

            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.TriggerAction,
                                                             "patchInformation.uri.techSupport"));
        }

        private void OnLinkClicked(Uri location)
        {
            LinkClicked?.Invoke(this, GenericEventArgs.Create(location));
        }

        private void SetBulletin(PatchBase patch)
        {
            // Service packs never show the bulletin link. For them the text and tag are still
            // written, but the item stays hidden.
            var isAvailable = false;

            if (patch != null)
            {
                isAvailable = !patch.IsServicePack;
                lnkBulletinId.Text = patch.BulletinId;
                lnkBulletinId.Tag = patch.BulletinUrl;
            }

            lcLnkBulletinId.SetVisibility(isAvailable);
        }

        private void SetColumnFieldNames()
        {
            // These names bind the columns to properties of the rows built by FileTestItem.Map and
            // RegistryEntry.Map. Both grids bind a column named Path.
            colFileLocation.FieldName = "Path";
            colFileName.FieldName = "Name";
            colVersion.FieldName = "Version";
            colFileMustNotExist.FieldName = "MustNotExist";
            colFileRequired.FieldName = "Required";

            colRegistryKey.FieldName = "Path";
            colRegistryValue.FieldName = "RegistryValue";
        }

        private void SetCveId(PatchComposite patch, ICatalogPatchModel model)
        {
            // Null patches and service packs skip the CVE lookup entirely.
            if (patch == null || 
                patch.IsServicePack)
            {
                return;
            }

            // The builder receives the patch id, the model's CVE lookup method and its link
            // format, so the model is queried through that delegate.
            var list = CveListBuilder.Build(patch.PatchUid,
                                        model.FindCveIdsByPatchId,
                                        model.CveLinkFormat);

            uxCves.Bind(list);
            // The item is shown only when the list is non-null and has at least one entry.
            lcUxCves.SetVisibility(list != null && list.Count > 0);
            uxCves.BestFitColumns();
        }

        private void SetDetection(PatchComposite patch)
        {
            // The group is forced visible while its child items are rebuilt inside one update
            // batch.
            grpDetection.BeginUpdate();
            grpDetection.SetVisibility(true);

            BuildFileChanges(patch);
            BuildRegistryKeyChanges(patch);

            // After the rebuild, the group stays visible only if at least one of the two grid
            // items ended up Always. If neither grid has rows, the whole group is hidden.
            grpDetection.SetVisibility(lcGdRegistryDetails.Visibility == LayoutVisibility.Always ||
                                       lcGdFileTests.Visibility == LayoutVisibility.Always);

            grpDetection.EndUpdate();
        }

        private void SetDownload(PatchComposite patch)
        {
            var isAvailable = false;
            // Example: public download with file name "a.msu" and deploy permission shows the
            // download button and hides more-info. A non-public patch with a VendorLocation and a
            // non-custom Patch shows more-info instead.
            if (patch != null && patch.IsAvailableForPublicDownload)
            {
                isAvailable = !string.IsNullOrWhiteSpace(patch.DownloadFileName);
            }

            lcBtnDownloadPatch.SetVisibility(ClientPermissions.CanDeploy && isAvailable);
            // The Patch?.IsCustom == false test is false when Patch is null, so more-info stays
            // hidden in that case.
            lcBtnDownloadMoreInfo.SetVisibility(ClientPermissions.CanDeploy && !isAvailable && patch?.VendorLocation != null && patch.Patch?.IsCustom == false);

            // The file name box is shown whenever a name exists, even without download. A
            // whitespace-only name is shown here, yet it does not count as downloadable above.
            if (string.IsNullOrEmpty(patch?.DownloadFileName))
            {
                lcTxtBaseFileName.SetVisibility(false);
            }
            else
            {
                txtBaseFileName.Text = patch.DownloadFileName;
                lcTxtBaseFileName.SetVisibility(true);
            }
        }

        private void SetEndOfLife(PatchBase patch)
        {
            if (patch != null && patch.EndOfLife != null)
            {
                // The link is enabled exactly when an end-of-life location exists. Visibility
                // below follows the same Tag, so a visible link is always enabled.
                lnkEndOfLife.Tag = patch.EndOfLifeLocation;
                lnkEndOfLife.Enabled = lnkEndOfLife.Tag != null;
            }
            else
            {
                lnkEndOfLife.Tag = null;
            }

            lcLnkEndOfLife.SetVisibility(lnkEndOfLife.Tag != null);
        }

        private void SetEvidence(String evidence)
        {
            // Null, empty or whitespace evidence hides both the text and the red-X image.
            if (String.IsNullOrWhiteSpace(evidence))
            {
                txtEvidence.Text = String.Empty;
                lcTxtEvidence.SetVisibility(false);
                lcPbImage.SetVisibility(false);
            }
            else
            {
                txtEvidence.Text = evidence;
                lcTxtEvidence.SetVisibility(true);
                lcPbImage.SetVisibility(true);
            }
        }

        private void SetGuidanceComment(PatchBase patch)
        {
            var evidenceValid = false;
            if (patch != null)
            {
                evidenceValid = !String.IsNullOrWhiteSpace(patch.GuidanceComment);
            }

            // The comment needs non-blank text and the branding feature flag; either one missing
            // hides it.
            var isVisible = evidenceValid && Branding.Features.ShowGuidanceComment;

            lcTxtGuidanceComment.SetVisibility(isVisible);
            // The link item is hidden first, so a link from the previously shown patch cannot
            // remain visible.
            lcLnkGuidanceComment.SetVisibility(false);

            if (isVisible)
            {
                txtGuidanceComment.Text = patch.GuidanceComment;
                // Only the first hyperlink found in the comment becomes a clickable link.
                MatchCollection matches = ViewExtensions.HyperLinkParser.Matches(patch.GuidanceComment);

                if (matches.Count > 0)
                {
                    lnkGuidanceComment.Text = matches[0].Value;
                    lcLnkGuidanceComment.SetVisibility(true);
                }
            }
        }

        private void SetHeading(PatchComposite patch)
        {
            var hasSummary = false;
            // The summary is cleared up front, so the hyperlink search further down only ever sees
            // this patch's summary.
            txtSummary.Text = string.Empty;

            if (patch == null)
            {
                lblProductTitle.Text   = string.Empty;
                lcLblProductTitle.SetVisibility(false);
                lcTxtSummary.Text = String.Empty;
                lcTxtSummary.SetVisibility(false);
                lcLnkSummary.SetVisibility(false);
                return;
            }

            // A service pack is titled by its product name, any other patch by its title.
            lblProductTitle.Text = patch.IsServicePack
                                       ? patch.ProductName
                                       : patch.Title;

            if (string.IsNullOrEmpty(lblProductTitle.Text))
            {
                // If that title is empty, a resource format combines product name, service pack
                // name and download file name.
                lblProductTitle.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.XSpaceYDashZ_3, patch.ProductName, patch.ServicePackName, patch.DownloadFileName);
            }

            // Service packs never get a summary. The summary item is still made visible below,
            // just empty.
            if (!patch.IsServicePack)
            {
                hasSummary = !string.IsNullOrWhiteSpace(patch.Summary);
            }

            if (hasSummary)
            {
                txtSummary.Text = patch.Summary;
            }

            lcTxtSummary.SetVisibility(true);
            lcLblProductTitle.SetVisibility(true);

            lcLnkSummary.SetVisibility(false);
            // Because service packs leave txtSummary empty, they never show a summary link.
            MatchCollection matches = ViewExtensions.HyperLinkParser.Matches(txtSummary.Text);

            if (matches.Count > 0)
            {
                lnkSummary.Text = matches[0].Value;
                lcLnkSummary.SetVisibility(true);
            }
        }

        private void SetInstalledInfo(PatchComposite patch, String installedBy, DateTime? installedOn)
        {
            if (patch == null)
            {
                lcLblInstalledByValue.SetVisibility(false);
                lcLblInstalledOnValue.SetVisibility(false);
                return;
            }

            var showInstalledBy = !String.IsNullOrWhiteSpace(installedBy);
            lcLblInstalledByValue.SetVisibility(showInstalledBy);
            if (showInstalledBy)
            {
                lblInstalledByValue.Text = installedBy;
            }

            lcLblInstalledOnValue.SetVisibility(installedOn != null);
            if (installedOn != null)
            {
                // ToGeneralDateString formats the date. A null install date hides the item
                // instead.
                lblInstalledOnValue.Text = installedOn.Value.ToGeneralDateString();
            }
        }

        private void SetInvalidPatch(PatchBase patch)
        {
            lcLblMissingPatchContent.SetVisibility(patch?.IsMissingPatchInformation ?? false);
            // ScanState is the alias for ItemType declared in the usings. The tech-support link
            // appears only for NotSupported.
            lcLnkTechSupport.SetVisibility(patch != null && (patch.ScanState == ScanState.NotSupported));
        }

        private void SetKbInformation(PatchBase patch, WindowsPatchCatalog model)
        {
            if (patch != null)
            {
                if (patch.IsPublishedByMicrosoft &&
                    !patch.IsServicePack)
                {
                    lnkMicrosoftKb.Text = patch.KB;
                    // Every capital Q is stripped before formatting. For example, KB "Q123456" is
                    // inserted into the model's KB link format as "123456", using invariant
                    // culture.
                    lnkMicrosoftKb.Tag = new Uri(string.Format(CultureInfo.InvariantCulture,
                                                               model.BulletinPatchData.KBLinkFormat,
                                                               patch.KB.Replace("Q", string.Empty)));
                }
                else
                {
                    lnkMicrosoftKb.Text = string.Empty;
                    lnkMicrosoftKb.Tag = null;
                }
            }

            // Visibility follows the Tag, so the link shows only when a Uri was built.
            lcLnkMicrosoftKb.SetVisibility(lnkMicrosoftKb.Tag != null);
        }

        private void SetReplacedBy(PatchComposite patch)
        {
            var replacedByValid = false;
            if (patch != null)
            {
                replacedByValid = !string.IsNullOrWhiteSpace(patch.ReplacedByBulletin);
            }

            lnkReplacedBy.Text = replacedByValid ? patch.ReplacedByBulletin : String.Empty;
            lcLnkReplacedBy.SetVisibility(replacedByValid);
        }

        private void SetServicePacks(PatchBase patch, ICatalogPatchModel model)
        {
            try
            {
                // BeginUpdate sits inside the try, so the finally block ends the update on every
                // early return too.
                uxProductLevels.BeginUpdate();
                uxProductLevels.Clear();

                if (patch == null)
                {
                    return;
                }

                var product = model.FindProduct(patch.ProductUid);
                if (product == null)
                {
                    return;
                }

                // Highest Ordinal first. Service packs with ordinals 1, 2 and 3 are listed 3, 2,
                // 1.
                var sps = product.ServicePacks.OrderByDescending(x => x.Ordinal);
                foreach (var sp in sps)
                {
                    // With an end-of-life date the line reads "Name (date)". Otherwise the
                    // NotApplicable resource follows the name.
                    var suffix = sp.EndOfLife == null
                                     ? FormResources.NotApplicable
                                     : string.Format(CultureInfo.InvariantCulture, "({0})", sp.EndOfLife.Value.ToShortDatePattern());

                    uxProductLevels.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", sp.Name, suffix));
                }
            }
            finally
            {
                uxProductLevels.EndUpdate();
            }
        }

        private void SetStateInternal(PatchComposite patch, String evidence, String installedBy, DateTime? installedOn, WindowsPatchCatalog model)
        {
            // The patch is stored first, so click handlers act on the patch being displayed.
            _patch = patch;
            // Hiding the panel and batching its layout avoids showing a half-updated view while
            // the fourteen steps run.
            pnlPatchDetails.Hide();
            pnlPatchDetails.BeginUpdate();
            try
            {
                SetHeading(patch);
                SetVendorSeverity(patch);
                SetDownload(patch);
                SetEndOfLife(patch);
                SetReplacedBy(patch);
                SetBulletin(patch);
                SetKbInformation(patch, model);
                SetServicePacks(patch, model);
                SetInvalidPatch(patch);
                SetGuidanceComment(patch);
                SetInstalledInfo(patch, installedBy, installedOn);
                SetDetection(patch);
                SetCveId(patch, model);
                SetEvidence(evidence);
            }
            finally
            {
                // The finally block ends the batch and shows the panel again even if one of the
                // steps throws.
                pnlPatchDetails.EndUpdate();
                pnlPatchDetails.Show();
            }
        }

        private void SetVendorSeverity(PatchBase patch)
        {
            if (patch != null)
            {
                // Replaces the 32-pixel image from SetResources with a 24-pixel image for the
                // patch's severity.
                lblSeverityValue.SetImage(patch.VendorSeverityValue.ToImage(), 24);
                lblSeverityValue.Text = patch.VendorSeverityValue.SeverityToString();
                return;
            }

            // With no patch, the None severity image and text are shown instead of leaving the
            // previous patch's values.
            lblSeverityValue.SetImage(PatchSeverity.None.ToImage(), 24);
            lblSeverityValue.Text = PatchSeverity.None.SeverityToString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            // Nothing in this class assigns components, so the null check makes this branch a
            // no-op.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchCompositeTextDetails));
            this.uxCves = new CveGridView();
            this.pnlPatchDetails = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxProductLevels = new MELRERO.UI.UserControls.ScrollingStatusControl();
            this.btnDownloadMoreInfo = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtSummary = new MELRERO.UI.UserControls.STMemoEdit();
            this.txtGuidanceComment = new MELRERO.UI.UserControls.STMemoEdit();
            this.lnkSummary = new MELRERO.UI.UserControls.STLinkLabel();
            this.lnkGuidanceComment = new MELRERO.UI.UserControls.STLinkLabel();
            this.gdFileTests = new FileTestItemGrid();
            this.gvFileTests = new MELRERO.UI.UserControls.STGridView();
            this.colFileLocation = new MELRERO.UI.UserControls.STGridColumn();
            this.colFileName = new MELRERO.UI.UserControls.STGridColumn();
            this.colVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colFileMustNotExist = new MELRERO.UI.UserControls.STGridColumn();
            this.colFileRequired = new MELRERO.UI.UserControls.STGridColumn();
            this.gdRegistryDetails = new RegistryEntryGrid();
            this.gvRegistryDetails = new MELRERO.UI.UserControls.STGridView();
            this.colRegistryKey = new MELRERO.UI.UserControls.STGridColumn();
            this.colRegistryValue = new MELRERO.UI.UserControls.STGridColumn();
            this.pbImage = new DevExpress.XtraEditors.PictureEdit();
            this.lblProductTitle = new MELRERO.UI.UserControls.STLabel();
            this.lblMissingPatchContent = new MELRERO.UI.UserControls.STLabel();
            this.lnkTechSupport = new MELRERO.UI.UserControls.STLinkLabel();
            this.txtEvidence = new MELRERO.UI.UserControls.STMemoEdit();
            this.btnDownloadPatch = new MELRERO.UI.UserControls.STSimpleButton();
            this.lnkBulletinId = new MELRERO.UI.UserControls.STLinkLabel();
            this.lnkMicrosoftKb = new MELRERO.UI.UserControls.STLinkLabel();
            this.lblInstalledOnValue = new MELRERO.UI.UserControls.STLabel();
            this.lblInstalledByValue = new MELRERO.UI.UserControls.STLabel();
            this.txtBaseFileName = new MELRERO.UI.UserControls.STTextBox();
            this.lblSeverityValue = new MELRERO.UI.UserControls.STLabel();
            this.lnkEndOfLife = new MELRERO.UI.UserControls.STLinkLabel();
            this.lnkReplacedBy = new MELRERO.UI.UserControls.STLinkLabel();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpDetection = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtEvidence = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPbImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGdRegistryDetails = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGdFileTests = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpBulletinDetails = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnDownloadPatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkBulletinId = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblInstalledByValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkMicrosoftKb = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnDownloadMoreInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblSeverityValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblInstalledOnValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkReplacedBy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxCves = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtBaseFileName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxProductLevels = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkEndOfLife = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpSummary = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLnkTechSupport = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMissingPatchContent = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblProductTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtSummary = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtGuidanceComment = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkGuidanceComment = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkSummary = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchDetails)).BeginInit();
            this.pnlPatchDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSummary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGuidanceComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkSummary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkGuidanceComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdFileTests)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFileTests)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdRegistryDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRegistryDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkTechSupport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEvidence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkBulletinId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkMicrosoftKb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkEndOfLife.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkReplacedBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtEvidence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdRegistryDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdFileTests)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBulletinDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDownloadPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkBulletinId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblInstalledByValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkMicrosoftKb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDownloadMoreInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSeverityValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblInstalledOnValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkReplacedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxCves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtBaseFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxProductLevels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkEndOfLife)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkTechSupport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMissingPatchContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblProductTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtGuidanceComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkGuidanceComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // uxCves
            // 
            resources.ApplyResources(this.uxCves, "uxCves");
            this.uxCves.Name = "uxCves";
            // 
            // pnlPatchDetails
            // 
            this.pnlPatchDetails.AllowCustomization = false;
            this.pnlPatchDetails.Controls.Add(this.uxProductLevels);
            this.pnlPatchDetails.Controls.Add(this.btnDownloadMoreInfo);
            this.pnlPatchDetails.Controls.Add(this.txtSummary);
            this.pnlPatchDetails.Controls.Add(this.txtGuidanceComment);
            this.pnlPatchDetails.Controls.Add(this.lnkSummary);
            this.pnlPatchDetails.Controls.Add(this.lnkGuidanceComment);
            this.pnlPatchDetails.Controls.Add(this.gdFileTests);
            this.pnlPatchDetails.Controls.Add(this.gdRegistryDetails);
            this.pnlPatchDetails.Controls.Add(this.pbImage);
            this.pnlPatchDetails.Controls.Add(this.lblProductTitle);
            this.pnlPatchDetails.Controls.Add(this.lblMissingPatchContent);
            this.pnlPatchDetails.Controls.Add(this.lnkTechSupport);
            this.pnlPatchDetails.Controls.Add(this.txtEvidence);
            this.pnlPatchDetails.Controls.Add(this.btnDownloadPatch);
            this.pnlPatchDetails.Controls.Add(this.lnkBulletinId);
            this.pnlPatchDetails.Controls.Add(this.lnkMicrosoftKb);
            this.pnlPatchDetails.Controls.Add(this.lblInstalledOnValue);
            this.pnlPatchDetails.Controls.Add(this.lblInstalledByValue);
            this.pnlPatchDetails.Controls.Add(this.txtBaseFileName);
            this.pnlPatchDetails.Controls.Add(this.lblSeverityValue);
            this.pnlPatchDetails.Controls.Add(this.lnkEndOfLife);
            this.pnlPatchDetails.Controls.Add(this.lnkReplacedBy);
            this.pnlPatchDetails.Controls.Add(this.uxCves);
            resources.ApplyResources(this.pnlPatchDetails, "pnlPatchDetails");
            this.pnlPatchDetails.Name = "pnlPatchDetails";
            this.pnlPatchDetails.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2304, 452, 661, 798);
            this.pnlPatchDetails.Root = this.root;
            // 
            // uxProductLevels
            // 
            resources.ApplyResources(this.uxProductLevels, "uxProductLevels");
            this.uxProductLevels.Name = "uxProductLevels";
            // 
            // btnDownloadMoreInfo
            // 
            this.btnDownloadMoreInfo.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnDownloadMoreInfo, "btnDownloadMoreInfo");
            this.btnDownloadMoreInfo.Name = "btnDownloadMoreInfo";
            this.btnDownloadMoreInfo.StyleController = this.pnlPatchDetails;
            this.btnDownloadMoreInfo.Click += new System.EventHandler(this.BtnDownloadMoreInfoClick);
            // 
            // txtSummary
            // 
            resources.ApplyResources(this.txtSummary, "txtSummary");
            this.txtSummary.Name = "txtSummary";
            this.txtSummary.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtSummary.StyleController = this.pnlPatchDetails;
            // 
            // txtGuidanceComment
            // 
            resources.ApplyResources(this.txtGuidanceComment, "txtGuidanceComment");
            this.txtGuidanceComment.Name = "txtGuidanceComment";
            this.txtGuidanceComment.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtGuidanceComment.StyleController = this.pnlPatchDetails;
            // 
            // lnkSummary
            // 
            this.lnkSummary.CausesValidation = false;
            resources.ApplyResources(this.lnkSummary, "lnkSummary");
            this.lnkSummary.Name = "lnkSummary";
            this.lnkSummary.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkSummary.Properties.Appearance.Options.UseBackColor = true;
            this.lnkSummary.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkSummary.Properties.ReadOnly = true;
            this.lnkSummary.StyleController = this.pnlPatchDetails;
            // 
            // lnkGuidanceComment
            // 
            this.lnkGuidanceComment.CausesValidation = false;
            resources.ApplyResources(this.lnkGuidanceComment, "lnkGuidanceComment");
            this.lnkGuidanceComment.Name = "lnkGuidanceComment";
            this.lnkGuidanceComment.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkGuidanceComment.Properties.Appearance.Options.UseBackColor = true;
            this.lnkGuidanceComment.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkGuidanceComment.Properties.ReadOnly = true;
            this.lnkGuidanceComment.StyleController = this.pnlPatchDetails;
            // 
            // gdFileTests
            // 
            resources.ApplyResources(this.gdFileTests, "gdFileTests");
            this.gdFileTests.MainView = this.gvFileTests;
            this.gdFileTests.Name = "gdFileTests";
            this.gdFileTests.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFileTests});
            // 
            // gvFileTests
            // 
            this.gvFileTests.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFileLocation,
            this.colFileName,
            this.colVersion,
            this.colFileMustNotExist,
            this.colFileRequired});
            this.gvFileTests.GridControl = this.gdFileTests;
            this.gvFileTests.Name = "gvFileTests";
            this.gvFileTests.OptionsFind.AllowFindPanel = false;
            this.gvFileTests.OptionsView.ShowGroupPanel = false;
            this.gvFileTests.OptionsView.ShowIndicator = false;
            this.gvFileTests.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            // 
            // colFileLocation
            // 
            resources.ApplyResources(this.colFileLocation, "colFileLocation");
            this.colFileLocation.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileLocation.Name = "colFileLocation";
            this.colFileLocation.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colFileName
            // 
            resources.ApplyResources(this.colFileName, "colFileName");
            this.colFileName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileName.Name = "colFileName";
            this.colFileName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colVersion
            // 
            resources.ApplyResources(this.colVersion, "colVersion");
            this.colVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colVersion.Name = "colVersion";
            this.colVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colFileMustNotExist
            // 
            resources.ApplyResources(this.colFileMustNotExist, "colFileMustNotExist");
            this.colFileMustNotExist.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileMustNotExist.Name = "colFileMustNotExist";
            this.colFileMustNotExist.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colFileRequired
            // 
            resources.ApplyResources(this.colFileRequired, "colFileRequired");
            this.colFileRequired.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileRequired.Name = "colFileRequired";
            this.colFileRequired.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // gdRegistryDetails
            // 
            resources.ApplyResources(this.gdRegistryDetails, "gdRegistryDetails");
            this.gdRegistryDetails.MainView = this.gvRegistryDetails;
            this.gdRegistryDetails.Name = "gdRegistryDetails";
            this.gdRegistryDetails.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRegistryDetails});
            // 
            // gvRegistryDetails
            // 
            this.gvRegistryDetails.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRegistryKey,
            this.colRegistryValue});
            this.gvRegistryDetails.GridControl = this.gdRegistryDetails;
            this.gvRegistryDetails.Name = "gvRegistryDetails";
            this.gvRegistryDetails.OptionsView.ShowGroupPanel = false;
            this.gvRegistryDetails.OptionsView.ShowIndicator = false;
            this.gvRegistryDetails.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colRegistryKey, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvRegistryDetails.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            // 
            // colRegistryKey
            // 
            resources.ApplyResources(this.colRegistryKey, "colRegistryKey");
            this.colRegistryKey.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colRegistryKey.Name = "colRegistryKey";
            this.colRegistryKey.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colRegistryValue
            // 
            resources.ApplyResources(this.colRegistryValue, "colRegistryValue");
            this.colRegistryValue.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colRegistryValue.Name = "colRegistryValue";
            this.colRegistryValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // pbImage
            // 
            resources.ApplyResources(this.pbImage, "pbImage");
            this.pbImage.Name = "pbImage";
            this.pbImage.Properties.AllowFocused = false;
            this.pbImage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pbImage.Properties.Appearance.Options.UseBackColor = true;
            this.pbImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pbImage.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.pbImage.Properties.ShowMenu = false;
            this.pbImage.StyleController = this.pnlPatchDetails;
            // 
            // lblProductTitle
            // 
            this.lblProductTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblProductTitle.Appearance.FontSizeDelta")));
            this.lblProductTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblProductTitle.Appearance.FontStyleDelta")));
            this.lblProductTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblProductTitle, "lblProductTitle");
            this.lblProductTitle.Name = "lblProductTitle";
            this.lblProductTitle.StyleController = this.pnlPatchDetails;
            // 
            // lblMissingPatchContent
            // 
            this.lblMissingPatchContent.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblMissingPatchContent.Appearance.FontSizeDelta")));
            this.lblMissingPatchContent.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblMissingPatchContent, "lblMissingPatchContent");
            this.lblMissingPatchContent.Name = "lblMissingPatchContent";
            this.lblMissingPatchContent.StyleController = this.pnlPatchDetails;
            // 
            // lnkTechSupport
            // 
            this.lnkTechSupport.CausesValidation = false;
            resources.ApplyResources(this.lnkTechSupport, "lnkTechSupport");
            this.lnkTechSupport.Name = "lnkTechSupport";
            this.lnkTechSupport.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("lnkTechSupport.Properties.Appearance.FontSizeDelta")));
            this.lnkTechSupport.Properties.Appearance.Options.UseFont = true;
            this.lnkTechSupport.Properties.ReadOnly = true;
            this.lnkTechSupport.StyleController = this.pnlPatchDetails;
            // 
            // txtEvidence
            // 
            resources.ApplyResources(this.txtEvidence, "txtEvidence");
            this.txtEvidence.Name = "txtEvidence";
            this.txtEvidence.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtEvidence.Properties.ReadOnly = true;
            this.txtEvidence.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtEvidence.StyleController = this.pnlPatchDetails;
            // 
            // btnDownloadPatch
            // 
            this.btnDownloadPatch.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnDownloadPatch, "btnDownloadPatch");
            this.btnDownloadPatch.Name = "btnDownloadPatch";
            this.btnDownloadPatch.StyleController = this.pnlPatchDetails;
            // 
            // lnkBulletinId
            // 
            this.lnkBulletinId.CausesValidation = false;
            resources.ApplyResources(this.lnkBulletinId, "lnkBulletinId");
            this.lnkBulletinId.Name = "lnkBulletinId";
            this.lnkBulletinId.Properties.ReadOnly = true;
            this.lnkBulletinId.StyleController = this.pnlPatchDetails;
            // 
            // lnkMicrosoftKb
            // 
            this.lnkMicrosoftKb.CausesValidation = false;
            resources.ApplyResources(this.lnkMicrosoftKb, "lnkMicrosoftKb");
            this.lnkMicrosoftKb.Name = "lnkMicrosoftKb";
            this.lnkMicrosoftKb.Properties.ReadOnly = true;
            this.lnkMicrosoftKb.StyleController = this.pnlPatchDetails;
            // 
            // lblInstalledOnValue
            // 
            resources.ApplyResources(this.lblInstalledOnValue, "lblInstalledOnValue");
            this.lblInstalledOnValue.Name = "lblInstalledOnValue";
            this.lblInstalledOnValue.StyleController = this.pnlPatchDetails;
            // 
            // lblInstalledByValue
            // 
            resources.ApplyResources(this.lblInstalledByValue, "lblInstalledByValue");
            this.lblInstalledByValue.Name = "lblInstalledByValue";
            this.lblInstalledByValue.StyleController = this.pnlPatchDetails;
            // 
            // txtBaseFileName
            // 
            resources.ApplyResources(this.txtBaseFileName, "txtBaseFileName");
            this.txtBaseFileName.MaxLength = 0;
            this.txtBaseFileName.Name = "txtBaseFileName";
            this.txtBaseFileName.StyleController = this.pnlPatchDetails;
            this.txtBaseFileName.UseSystemPasswordChar = false;
            // 
            // lblSeverityValue
            // 
            resources.ApplyResources(this.lblSeverityValue, "lblSeverityValue");
            this.lblSeverityValue.Name = "lblSeverityValue";
            this.lblSeverityValue.StyleController = this.pnlPatchDetails;
            // 
            // lnkEndOfLife
            // 
            this.lnkEndOfLife.CausesValidation = false;
            resources.ApplyResources(this.lnkEndOfLife, "lnkEndOfLife");
            this.lnkEndOfLife.Name = "lnkEndOfLife";
            this.lnkEndOfLife.Properties.ReadOnly = true;
            this.lnkEndOfLife.StyleController = this.pnlPatchDetails;
            // 
            // lnkReplacedBy
            // 
            this.lnkReplacedBy.CausesValidation = false;
            resources.ApplyResources(this.lnkReplacedBy, "lnkReplacedBy");
            this.lnkReplacedBy.Name = "lnkReplacedBy";
            this.lnkReplacedBy.Properties.ReadOnly = true;
            this.lnkReplacedBy.StyleController = this.pnlPatchDetails;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpDetection,
            this.grpBulletinDetails,
            this.grpSummary});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(1244, 925);
            // 
            // grpDetection
            // 
            resources.ApplyResources(this.grpDetection, "grpDetection");
            this.grpDetection.ExpandButtonVisible = true;
            this.grpDetection.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtEvidence,
            this.lcPbImage,
            this.lcGdRegistryDetails,
            this.lcGdFileTests});
            this.grpDetection.Location = new System.Drawing.Point(0, 481);
            this.grpDetection.Name = "grpDetection";
            this.grpDetection.Size = new System.Drawing.Size(1244, 444);
            this.grpDetection.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // lcTxtEvidence
            // 
            this.lcTxtEvidence.Control = this.txtEvidence;
            this.lcTxtEvidence.Location = new System.Drawing.Point(52, 0);
            this.lcTxtEvidence.Name = "lcTxtEvidence";
            this.lcTxtEvidence.Size = new System.Drawing.Size(1172, 54);
            this.lcTxtEvidence.TextSize = new System.Drawing.Size(0, 0);
            this.lcTxtEvidence.TextVisible = false;
            // 
            // lcPbImage
            // 
            this.lcPbImage.Control = this.pbImage;
            this.lcPbImage.Location = new System.Drawing.Point(0, 0);
            this.lcPbImage.Name = "lcPbImage";
            this.lcPbImage.Size = new System.Drawing.Size(52, 54);
            resources.ApplyResources(this.lcPbImage, "lcPbImage");
            this.lcPbImage.TextSize = new System.Drawing.Size(0, 0);
            this.lcPbImage.TextVisible = false;
            // 
            // lcGdRegistryDetails
            // 
            this.lcGdRegistryDetails.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcGdRegistryDetails.AppearanceItemCaption.FontStyleDelta")));
            this.lcGdRegistryDetails.AppearanceItemCaption.Options.UseFont = true;
            this.lcGdRegistryDetails.Control = this.gdRegistryDetails;
            this.lcGdRegistryDetails.Location = new System.Drawing.Point(0, 54);
            this.lcGdRegistryDetails.MaxSize = new System.Drawing.Size(0, 100);
            this.lcGdRegistryDetails.MinSize = new System.Drawing.Size(500, 100);
            this.lcGdRegistryDetails.Name = "lcGdRegistryDetails";
            this.lcGdRegistryDetails.Size = new System.Drawing.Size(1224, 100);
            this.lcGdRegistryDetails.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            resources.ApplyResources(this.lcGdRegistryDetails, "lcGdRegistryDetails");
            this.lcGdRegistryDetails.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcGdRegistryDetails.TextSize = new System.Drawing.Size(400, 13);
            // 
            // lcGdFileTests
            // 
            this.lcGdFileTests.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcGdFileTests.AppearanceItemCaption.FontStyleDelta")));
            this.lcGdFileTests.AppearanceItemCaption.Options.UseFont = true;
            this.lcGdFileTests.Control = this.gdFileTests;
            this.lcGdFileTests.Location = new System.Drawing.Point(0, 154);
            this.lcGdFileTests.MaxSize = new System.Drawing.Size(0, 400);
            this.lcGdFileTests.MinSize = new System.Drawing.Size(500, 200);
            this.lcGdFileTests.Name = "lcGdFileTests";
            this.lcGdFileTests.Size = new System.Drawing.Size(1224, 248);
            this.lcGdFileTests.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            resources.ApplyResources(this.lcGdFileTests, "lcGdFileTests");
            this.lcGdFileTests.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcGdFileTests.TextSize = new System.Drawing.Size(400, 13);
            // 
            // grpBulletinDetails
            // 
            resources.ApplyResources(this.grpBulletinDetails, "grpBulletinDetails");
            this.grpBulletinDetails.ExpandButtonVisible = true;
            this.grpBulletinDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnDownloadPatch,
            this.lcLnkBulletinId,
            this.lcLblInstalledByValue,
            this.lcLnkMicrosoftKb,
            this.lcBtnDownloadMoreInfo,
            this.lcLblSeverityValue,
            this.lcLblInstalledOnValue,
            this.lcLnkReplacedBy,
            this.lcUxCves,
            this.lcTxtBaseFileName,
            this.lcUxProductLevels,
            this.lcLnkEndOfLife});
            this.grpBulletinDetails.Location = new System.Drawing.Point(524, 0);
            this.grpBulletinDetails.Name = "grpBulletinDetails";
            this.grpBulletinDetails.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AutoSize;
            this.grpBulletinDetails.Size = new System.Drawing.Size(720, 481);
            this.grpBulletinDetails.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // lcBtnDownloadPatch
            // 
            this.lcBtnDownloadPatch.Control = this.btnDownloadPatch;
            this.lcBtnDownloadPatch.Location = new System.Drawing.Point(0, 0);
            this.lcBtnDownloadPatch.Name = "lcBtnDownloadPatch";
            this.lcBtnDownloadPatch.Size = new System.Drawing.Size(79, 27);
            this.lcBtnDownloadPatch.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcBtnDownloadPatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnDownloadPatch.TextToControlDistance = 0;
            this.lcBtnDownloadPatch.TextVisible = false;
            // 
            // lcLnkBulletinId
            // 
            this.lcLnkBulletinId.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcLnkBulletinId.AppearanceItemCaption.FontStyleDelta")));
            this.lcLnkBulletinId.AppearanceItemCaption.Options.UseFont = true;
            this.lcLnkBulletinId.Control = this.lnkBulletinId;
            this.lcLnkBulletinId.Location = new System.Drawing.Point(0, 51);
            this.lcLnkBulletinId.Name = "lcLnkBulletinId";
            this.lcLnkBulletinId.Size = new System.Drawing.Size(454, 24);
            resources.ApplyResources(this.lcLnkBulletinId, "lcLnkBulletinId");
            this.lcLnkBulletinId.TextSize = new System.Drawing.Size(61, 13);
            // 
            // lcLblInstalledByValue
            // 
            this.lcLblInstalledByValue.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcLblInstalledByValue.AppearanceItemCaption.FontStyleDelta")));
            this.lcLblInstalledByValue.AppearanceItemCaption.Options.UseFont = true;
            this.lcLblInstalledByValue.Control = this.lblInstalledByValue;
            this.lcLblInstalledByValue.Location = new System.Drawing.Point(186, 140);
            this.lcLblInstalledByValue.Name = "lcLblInstalledByValue";
            this.lcLblInstalledByValue.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcLblInstalledByValue.Size = new System.Drawing.Size(268, 17);
            resources.ApplyResources(this.lcLblInstalledByValue, "lcLblInstalledByValue");
            this.lcLblInstalledByValue.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcLblInstalledByValue.TextSize = new System.Drawing.Size(70, 13);
            this.lcLblInstalledByValue.TextToControlDistance = 5;
            // 
            // lcLnkMicrosoftKb
            // 
            this.lcLnkMicrosoftKb.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcLnkMicrosoftKb.AppearanceItemCaption.FontStyleDelta")));
            this.lcLnkMicrosoftKb.AppearanceItemCaption.Options.UseFont = true;
            this.lcLnkMicrosoftKb.Control = this.lnkMicrosoftKb;
            this.lcLnkMicrosoftKb.Location = new System.Drawing.Point(0, 99);
            this.lcLnkMicrosoftKb.Name = "lcLnkMicrosoftKb";
            this.lcLnkMicrosoftKb.Size = new System.Drawing.Size(454, 24);
            resources.ApplyResources(this.lcLnkMicrosoftKb, "lcLnkMicrosoftKb");
            this.lcLnkMicrosoftKb.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcLnkMicrosoftKb.TextSize = new System.Drawing.Size(17, 13);
            this.lcLnkMicrosoftKb.TextToControlDistance = 5;
            // 
            // lcBtnDownloadMoreInfo
            // 
            this.lcBtnDownloadMoreInfo.Control = this.btnDownloadMoreInfo;
            this.lcBtnDownloadMoreInfo.Location = new System.Drawing.Point(79, 0);
            this.lcBtnDownloadMoreInfo.Name = "lcBtnDownloadMoreInfo";
            this.lcBtnDownloadMoreInfo.Size = new System.Drawing.Size(375, 27);
            this.lcBtnDownloadMoreInfo.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnDownloadMoreInfo.TextVisible = false;
            this.lcBtnDownloadMoreInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcLblSeverityValue
            // 
            this.lcLblSeverityValue.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcLblSeverityValue.AppearanceItemCaption.FontStyleDelta")));
            this.lcLblSeverityValue.AppearanceItemCaption.Options.UseFont = true;
            this.lcLblSeverityValue.Control = this.lblSeverityValue;
            this.lcLblSeverityValue.Location = new System.Drawing.Point(0, 123);
            this.lcLblSeverityValue.Name = "lcLblSeverityValue";
            this.lcLblSeverityValue.Size = new System.Drawing.Size(454, 17);
            resources.ApplyResources(this.lcLblSeverityValue, "lcLblSeverityValue");
            this.lcLblSeverityValue.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcLblSeverityValue.TextSize = new System.Drawing.Size(93, 13);
            this.lcLblSeverityValue.TextToControlDistance = 5;
            // 
            // lcLblInstalledOnValue
            // 
            this.lcLblInstalledOnValue.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcLblInstalledOnValue.AppearanceItemCaption.FontStyleDelta")));
            this.lcLblInstalledOnValue.AppearanceItemCaption.Options.UseFont = true;
            this.lcLblInstalledOnValue.Control = this.lblInstalledOnValue;
            this.lcLblInstalledOnValue.Location = new System.Drawing.Point(0, 140);
            this.lcLblInstalledOnValue.Name = "lcLblInstalledOnValue";
            this.lcLblInstalledOnValue.Size = new System.Drawing.Size(186, 17);
            resources.ApplyResources(this.lcLblInstalledOnValue, "lcLblInstalledOnValue");
            this.lcLblInstalledOnValue.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcLblInstalledOnValue.TextSize = new System.Drawing.Size(70, 13);
            this.lcLblInstalledOnValue.TextToControlDistance = 5;
            // 
            // lcLnkReplacedBy
            // 
            this.lcLnkReplacedBy.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcLnkReplacedBy.AppearanceItemCaption.FontStyleDelta")));
            this.lcLnkReplacedBy.AppearanceItemCaption.Options.UseFont = true;
            this.lcLnkReplacedBy.Control = this.lnkReplacedBy;
            this.lcLnkReplacedBy.Location = new System.Drawing.Point(0, 75);
            this.lcLnkReplacedBy.Name = "lcLnkReplacedBy";
            this.lcLnkReplacedBy.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcLnkReplacedBy.Size = new System.Drawing.Size(454, 24);
            resources.ApplyResources(this.lcLnkReplacedBy, "lcLnkReplacedBy");
            this.lcLnkReplacedBy.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcLnkReplacedBy.TextSize = new System.Drawing.Size(72, 13);
            this.lcLnkReplacedBy.TextToControlDistance = 5;
            // 
            // lcUxCves
            // 
            this.lcUxCves.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcUxCves.AppearanceItemCaption.FontStyleDelta")));
            this.lcUxCves.AppearanceItemCaption.Options.UseFont = true;
            this.lcUxCves.Control = this.uxCves;
            this.lcUxCves.Location = new System.Drawing.Point(0, 157);
            this.lcUxCves.Name = "lcUxCves";
            this.lcUxCves.Size = new System.Drawing.Size(454, 282);
            resources.ApplyResources(this.lcUxCves, "lcUxCves");
            this.lcUxCves.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUxCves.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxCves.TextVisible = false;
            // 
            // lcTxtBaseFileName
            // 
            this.lcTxtBaseFileName.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcTxtBaseFileName.AppearanceItemCaption.FontStyleDelta")));
            this.lcTxtBaseFileName.AppearanceItemCaption.Options.UseFont = true;
            this.lcTxtBaseFileName.Control = this.txtBaseFileName;
            resources.ApplyResources(this.lcTxtBaseFileName, "lcTxtBaseFileName");
            this.lcTxtBaseFileName.Location = new System.Drawing.Point(0, 27);
            this.lcTxtBaseFileName.Name = "lcTxtBaseFileName";
            this.lcTxtBaseFileName.Size = new System.Drawing.Size(454, 24);
            this.lcTxtBaseFileName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcTxtBaseFileName.TextSize = new System.Drawing.Size(57, 13);
            this.lcTxtBaseFileName.TextToControlDistance = 5;
            // 
            // lcUxProductLevels
            // 
            this.lcUxProductLevels.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcUxProductLevels.AppearanceItemCaption.FontStyleDelta")));
            this.lcUxProductLevels.AppearanceItemCaption.Options.UseFont = true;
            this.lcUxProductLevels.Control = this.uxProductLevels;
            this.lcUxProductLevels.Location = new System.Drawing.Point(454, 24);
            this.lcUxProductLevels.Name = "lcUxProductLevels";
            this.lcUxProductLevels.Size = new System.Drawing.Size(246, 415);
            resources.ApplyResources(this.lcUxProductLevels, "lcUxProductLevels");
            this.lcUxProductLevels.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUxProductLevels.TextSize = new System.Drawing.Size(142, 13);
            // 
            // lcLnkEndOfLife
            // 
            this.lcLnkEndOfLife.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcLnkEndOfLife.AppearanceItemCaption.FontStyleDelta")));
            this.lcLnkEndOfLife.AppearanceItemCaption.Options.UseFont = true;
            this.lcLnkEndOfLife.Control = this.lnkEndOfLife;
            this.lcLnkEndOfLife.Location = new System.Drawing.Point(454, 0);
            this.lcLnkEndOfLife.Name = "lcLnkEndOfLife";
            this.lcLnkEndOfLife.Size = new System.Drawing.Size(246, 24);
            resources.ApplyResources(this.lcLnkEndOfLife, "lcLnkEndOfLife");
            this.lcLnkEndOfLife.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcLnkEndOfLife.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkEndOfLife.TextToControlDistance = 0;
            this.lcLnkEndOfLife.TextVisible = false;
            // 
            // grpSummary
            // 
            resources.ApplyResources(this.grpSummary, "grpSummary");
            this.grpSummary.ExpandButtonVisible = true;
            this.grpSummary.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLnkTechSupport,
            this.lcLblMissingPatchContent,
            this.lcLblProductTitle,
            this.lcTxtSummary,
            this.lcTxtGuidanceComment,
            this.lcLnkGuidanceComment,
            this.lcLnkSummary});
            this.grpSummary.Location = new System.Drawing.Point(0, 0);
            this.grpSummary.Name = "grpSummary";
            this.grpSummary.Size = new System.Drawing.Size(524, 481);
            this.grpSummary.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // lcLnkTechSupport
            // 
            this.lcLnkTechSupport.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lcLnkTechSupport.AppearanceItemCaption.FontSizeDelta")));
            this.lcLnkTechSupport.AppearanceItemCaption.Options.UseFont = true;
            this.lcLnkTechSupport.Control = this.lnkTechSupport;
            this.lcLnkTechSupport.Location = new System.Drawing.Point(0, 207);
            this.lcLnkTechSupport.Name = "lcLnkTechSupport";
            this.lcLnkTechSupport.Size = new System.Drawing.Size(504, 28);
            resources.ApplyResources(this.lcLnkTechSupport, "lcLnkTechSupport");
            this.lcLnkTechSupport.TextSize = new System.Drawing.Size(400, 17);
            // 
            // lcLblMissingPatchContent
            // 
            this.lcLblMissingPatchContent.Control = this.lblMissingPatchContent;
            this.lcLblMissingPatchContent.Location = new System.Drawing.Point(0, 169);
            this.lcLblMissingPatchContent.Name = "lcLblMissingPatchContent";
            this.lcLblMissingPatchContent.Size = new System.Drawing.Size(504, 38);
            this.lcLblMissingPatchContent.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMissingPatchContent.TextVisible = false;
            this.lcLblMissingPatchContent.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcLblProductTitle
            // 
            this.lcLblProductTitle.Control = this.lblProductTitle;
            this.lcLblProductTitle.Location = new System.Drawing.Point(0, 257);
            this.lcLblProductTitle.Name = "lcLblProductTitle";
            this.lcLblProductTitle.Size = new System.Drawing.Size(504, 21);
            resources.ApplyResources(this.lcLblProductTitle, "lcLblProductTitle");
            this.lcLblProductTitle.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblProductTitle.TextVisible = false;
            // 
            // lcTxtSummary
            // 
            this.lcTxtSummary.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lcTxtSummary.AppearanceItemCaption.FontSizeDelta")));
            this.lcTxtSummary.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcTxtSummary.AppearanceItemCaption.FontStyleDelta")));
            this.lcTxtSummary.AppearanceItemCaption.Options.UseFont = true;
            this.lcTxtSummary.Control = this.txtSummary;
            this.lcTxtSummary.Location = new System.Drawing.Point(0, 278);
            this.lcTxtSummary.Name = "lcTxtSummary";
            this.lcTxtSummary.Size = new System.Drawing.Size(504, 161);
            resources.ApplyResources(this.lcTxtSummary, "lcTxtSummary");
            this.lcTxtSummary.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtSummary.TextSize = new System.Drawing.Size(0, 0);
            this.lcTxtSummary.TextVisible = false;
            // 
            // lcTxtGuidanceComment
            // 
            this.lcTxtGuidanceComment.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lcTxtGuidanceComment.AppearanceItemCaption.FontSizeDelta")));
            this.lcTxtGuidanceComment.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcTxtGuidanceComment.AppearanceItemCaption.FontStyleDelta")));
            this.lcTxtGuidanceComment.AppearanceItemCaption.Options.UseFont = true;
            this.lcTxtGuidanceComment.Control = this.txtGuidanceComment;
            this.lcTxtGuidanceComment.Location = new System.Drawing.Point(0, 0);
            this.lcTxtGuidanceComment.Name = "lcTxtGuidanceComment";
            this.lcTxtGuidanceComment.Size = new System.Drawing.Size(504, 147);
            resources.ApplyResources(this.lcTxtGuidanceComment, "lcTxtGuidanceComment");
            this.lcTxtGuidanceComment.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtGuidanceComment.TextSize = new System.Drawing.Size(400, 17);
            // 
            // lcLnkGuidanceComment
            // 
            this.lcLnkGuidanceComment.Control = this.lnkGuidanceComment;
            this.lcLnkGuidanceComment.Location = new System.Drawing.Point(0, 147);
            this.lcLnkGuidanceComment.Name = "lcLnkGuidanceComment";
            this.lcLnkGuidanceComment.Size = new System.Drawing.Size(504, 22);
            resources.ApplyResources(this.lcLnkGuidanceComment, "lcLnkGuidanceComment");
            this.lcLnkGuidanceComment.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkGuidanceComment.TextVisible = false;
            // 
            // lcLnkSummary
            // 
            this.lcLnkSummary.Control = this.lnkSummary;
            this.lcLnkSummary.Location = new System.Drawing.Point(0, 235);
            this.lcLnkSummary.Name = "lcLnkSummary";
            this.lcLnkSummary.Size = new System.Drawing.Size(504, 22);
            this.lcLnkSummary.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkSummary.TextVisible = false;
            // 
            // PatchCompositeTextDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPatchDetails);
            this.Name = "PatchCompositeTextDetails";
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchDetails)).EndInit();
            this.pnlPatchDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSummary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGuidanceComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkSummary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkGuidanceComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdFileTests)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFileTests)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdRegistryDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRegistryDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkTechSupport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEvidence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkBulletinId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkMicrosoftKb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkEndOfLife.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkReplacedBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtEvidence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdRegistryDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdFileTests)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBulletinDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDownloadPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkBulletinId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblInstalledByValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkMicrosoftKb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnDownloadMoreInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSeverityValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblInstalledOnValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkReplacedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxCves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtBaseFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxProductLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkEndOfLife)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkTechSupport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMissingPatchContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblProductTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtGuidanceComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkGuidanceComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkSummary)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// No code here assigns this container, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STMemoEdit txtEvidence;
        private MELRERO.UI.UserControls.STLinkLabel lnkTechSupport;
        private MELRERO.UI.UserControls.STLabel lblInstalledOnValue;
        private MELRERO.UI.UserControls.STLabel lblInstalledByValue;
        private MELRERO.UI.UserControls.STLabel lblSeverityValue;
        private MELRERO.UI.UserControls.STLinkLabel lnkMicrosoftKb;
        private MELRERO.UI.UserControls.STLinkLabel lnkReplacedBy;
        private MELRERO.UI.UserControls.STLinkLabel lnkBulletinId;
        private MELRERO.UI.UserControls.STLinkLabel lnkEndOfLife;
        private MELRERO.UI.UserControls.STSimpleButton btnDownloadPatch;
        /// <summary>
        /// The layout control that hosts every item. SetStateInternal hides and batches it for each
        /// update.
        /// </summary>
        private MELRERO.UI.UserControls.STLayoutControl pnlPatchDetails;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private MELRERO.UI.UserControls.STLabel lblMissingPatchContent;
        private MELRERO.UI.UserControls.STTextBox txtBaseFileName;
        private MELRERO.UI.UserControls.STLabel lblProductTitle;
        private DevExpress.XtraEditors.PictureEdit pbImage;
        /// <summary>
        /// Holds the evidence, image, registry and file-test items. SetDetection computes its
        /// visibility only from the two grid items.
        /// </summary>
        private MELRERO.UI.UserControls.STLayoutControlGroup grpDetection;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtEvidence;
        private DevExpress.XtraLayout.LayoutControlItem lcPbImage;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpSummary;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkTechSupport;
        /// <summary>
        /// Starts hidden in the designer. SetInvalidPatch shows it only for patches flagged as
        /// missing information.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lcLblMissingPatchContent;
        private DevExpress.XtraLayout.LayoutControlItem lcLblProductTitle;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpBulletinDetails;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnDownloadPatch;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkBulletinId;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkMicrosoftKb;
        private DevExpress.XtraLayout.LayoutControlItem lcLblInstalledOnValue;
        private DevExpress.XtraLayout.LayoutControlItem lcLblInstalledByValue;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtBaseFileName;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkReplacedBy;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkEndOfLife;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSeverityValue;
        private FileTestItemGrid gdFileTests;
        private MELRERO.UI.UserControls.STGridView gvFileTests;
        private RegistryEntryGrid gdRegistryDetails;
        private MELRERO.UI.UserControls.STGridView gvRegistryDetails;
        private MELRERO.UI.UserControls.STGridColumn colRegistryKey;
        private MELRERO.UI.UserControls.STGridColumn colRegistryValue;
        private DevExpress.XtraLayout.LayoutControlItem lcGdRegistryDetails;
        private DevExpress.XtraLayout.LayoutControlItem lcGdFileTests;
        private MELRERO.UI.UserControls.STGridColumn colFileLocation;
        private MELRERO.UI.UserControls.STGridColumn colFileName;
        private MELRERO.UI.UserControls.STGridColumn colVersion;
        private MELRERO.UI.UserControls.STGridColumn colFileMustNotExist;
        private MELRERO.UI.UserControls.STGridColumn colFileRequired;
        private MELRERO.UI.UserControls.STLinkLabel lnkGuidanceComment;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkGuidanceComment;
        private MELRERO.UI.UserControls.STMemoEdit txtGuidanceComment;
        private MELRERO.UI.UserControls.STLinkLabel lnkSummary;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkSummary;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtGuidanceComment;
        private MELRERO.UI.UserControls.STMemoEdit txtSummary;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtSummary;
        /// <summary>
        /// Filled only for patches that are not service packs. Its layout item is shown when the
        /// CVE list has entries.
        /// </summary>
        private CveGridView uxCves;
        private DevExpress.XtraLayout.LayoutControlItem lcUxCves;
        private MELRERO.UI.UserControls.STSimpleButton btnDownloadMoreInfo;
        /// <summary>
        /// Starts hidden in the designer, and SetDownload decides its visibility on each display.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lcBtnDownloadMoreInfo;
        /// <summary>
        /// Cleared and refilled by SetServicePacks with one line per service pack. Automatic
        /// scrolling to the bottom is turned off in OnLoadAsync.
        /// </summary>
        private MELRERO.UI.UserControls.ScrollingStatusControl uxProductLevels;
        private DevExpress.XtraLayout.LayoutControlItem lcUxProductLevels;
    }
}
