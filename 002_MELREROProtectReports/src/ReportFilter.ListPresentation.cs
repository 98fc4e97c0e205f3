/*
 * Fills the report filter dialog's lists and option boxes, taking data from ReportFilterController
 * and fixed values from the report enums and resources, and turns controls on, off or out of view
 * according to the Allow/Hide/Is flags, the report category and the aggregate option. Check boxes
 * in the machine name list are tracked in two sets, one for scanned and one for unscanned
 * machines, and the view chosen in cboViewMachineNamesBy decides which set a check touches.
 * Selecting a node in the filter tree brings the control held in that node's Tag to the front and
 * marks the node's parent with a folder image. Dispose removes the look-and-feel style handler
 * before the base class disposes.
 */
using DevExpress.XtraEditors.Controls;
using GrapeCity.ActiveReports;
using MELRERO.BusinessObjects;
using MELRERO.Data.Protect.Scans;
using MELRERO.Licensing.Common;
using MELRERO.Licensing.Protect;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.XPath;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Report filter.
    /// </summary>
    public sealed partial class ReportFilter : STForm
    {
        /// <summary>
        /// Load microsoft severity filters.
        /// </summary>
        void LoadSeverityFilters()
        {
            // Each item's key is the int value of its ReportMsSeverity member, so a checked item
            // maps back to a severity by its key, not by its place in the list.
            lstMSSeverities.Items.Add(new KeyValuePairInt((int)ReportMsSeverity.Critical, Properties.Resources.Critical));
            lstMSSeverities.Items.Add(new KeyValuePairInt((int)ReportMsSeverity.Important, Properties.Resources.Important));
            lstMSSeverities.Items.Add(new KeyValuePairInt((int)ReportMsSeverity.Moderate, Properties.Resources.Moderate));
            lstMSSeverities.Items.Add(new KeyValuePairInt((int)ReportMsSeverity.Low, Properties.Resources.Low));
            lstMSSeverities.Items.Add(new KeyValuePairInt((int)ReportMsSeverity.NotSet, Properties.Resources.NotSet));
            // The whole severity panel follows AllowThirdPartyFilter; the items above are added in
            // both cases, but they can be checked only when the flag is set.
            plSeverities.Enabled = AllowThirdPartyFilter;
        }

        /// <summary>
        /// Lsts the machine names item check event action.
        /// </summary>
        /// <param name="sender">Object that represents this event.</param>
        /// <param name="e">Event arguments for item check.</param>
        void LstMachineNamesItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // The key comes from the three choices PresentScanMachineNames adds: 0 for all
            // machines, 1 for scanned machines and 2 for machines not scanned.
            int viewMachinesByKey = ((KeyValuePairInt)cboViewMachineNamesBy.SelectedItem).Key;
            // Only CheckState.Checked counts as a check; any other new state takes the name out of
            // the sets.
            bool check = e.State == CheckState.Checked;
            string machineName = lstMachineNames.ItemAt<string>(e.Index);
            switch (viewMachinesByKey)
            {
                // In the all-machines view one check counts for both sets, so checking a machine
                // here adds its name to the scanned and the unscanned set alike, and unchecking it
                // removes it from both.
                case 0:
                    if (check)
                    {
                        _checkedScannedMachines.Add(machineName);
                        _checkedUnscannedMachines.Add(machineName);
                    }
                    else
                    {
                        _checkedScannedMachines.Remove(machineName);
                        _checkedUnscannedMachines.Remove(machineName);
                    }

                    break;
                // In the scanned view the unscanned set is left alone, so a name checked earlier
                // in the all-machines view stays there.
                case 1:
                    if (check)
                    {
                        _checkedScannedMachines.Add(machineName);
                    }
                    else
                    {
                        _checkedScannedMachines.Remove(machineName);
                    }

                    break;
                // There is no default branch, so a key other than 0, 1 or 2 leaves both sets as
                // they are.
                case 2:
                    if (check)
                    {
                        _checkedUnscannedMachines.Add(machineName);
                    }
                    else
                    {
                        _checkedUnscannedMachines.Remove(machineName);
                    }

                    break;
            }
        }

        /// <summary>
        /// Maps report type to scan type.
        /// </summary>
        /// <param name="reportType">Type of the report.</param>
        /// <returns>System.Nullable&lt;ScanType&gt;.</returns>
        static ScanType? MapReportToScanType(ReportCategory reportType)
        {
            // Four patch categories share the application scan type; any category not listed falls
            // through to null.
            switch (reportType)
            {
                case ReportCategory.DataCollectionreport:
                    return ScanType.DataCollection;
                case ReportCategory.AggregateScanandpatchreport:
                case ReportCategory.AggregatePatchreport:
                case ReportCategory.Patchreport:
                case ReportCategory.FreeformPatchreport:
                    return ScanType.ApplicationScan;
                case ReportCategory.Policycompliancereport:
                    return ScanType.CPAScan;
            }

            return null;
        }

        /// <summary>
        /// The optional dates click
        /// </summary>
        /// <param name="sender">Object that represents this event.</param>
        /// <param name="e">Event arguments for click.</param>
        void OptDatesClick(object sender, EventArgs e)
        {
            // The sender is compared by reference with each option, so exactly one group is
            // enabled for optDatesSingle or optDatesBetween, and for any other sender, such as
            // optDatesAll, both groups are disabled.
            cboDatesSingle.Enabled = sender == optDatesSingle;
            dtpSingleDate.Enabled = cboDatesSingle.Enabled;
            dtpSingleTime.Enabled = cboDatesSingle.Enabled;

            // Clicking optDatesBetween, for example, enables the start and end pickers and the
            // label, while the first block has already disabled the single-date combo and pickers.
            dtpStartDate.Enabled = sender == optDatesBetween;
            dtpStartTime.Enabled = dtpStartDate.Enabled;
            lblDatesBetween.Enabled = dtpStartDate.Enabled;
            dtpEndDate.Enabled = dtpStartDate.Enabled;
            dtpEndTime.Enabled = dtpStartTime.Enabled;
        }

        /// <summary>
        /// Optionses the use aggregate CHECKED changed.
        /// </summary>
        /// <param name="sender">Object that represents this event.</param>
        /// <param name="e">Event arguments for checked changed.</param>
        void OptUseAggregateCheckedChanged(object sender, EventArgs e)
        {
            // In aggregate mode no individual scans can be picked, so the scan list and its
            // check-all and uncheck-all buttons are disabled.
            lstScans.Enabled = !optUseAggregate.Checked;
            cmdCheckAllScans.Enabled = !optUseAggregate.Checked;
            cmdUncheckAllScans.Enabled = !optUseAggregate.Checked;
            // The creator controls are disabled only when the creator filter is marked
            // non-aggregate and aggregate mode is on; in every other case they stay enabled.
            bool enable = !IsCreatorFilterNonAggregate || !optUseAggregate.Checked;
            lstUsers.Enabled = enable;
            cmdCheckAllCreators.Enabled = enable;
            cmdUncheckAllCreators.Enabled = enable;
            optCreatorsExclude.Enabled = enable;
            optCreatorsInclude.Enabled = enable;
            // When disabled, the panel caption gets the incompatible-with-current-status text
            // appended to it, so the user sees why the controls are grey.
            plCreatorNames.Text = enable ? Properties.Resources.CreatorNames : String.Format(CultureInfo.CurrentCulture, "{0}{1}", Properties.Resources.CreatorNames, Properties.Resources.IncompatibleWithViewCurrentStatus);
            // The same test is repeated for the date filter, reusing the enable variable; all date
            // options and pickers then take the one value.
            enable = !IsDateFilterNonAggregate || !optUseAggregate.Checked;
            optDatesAll.Enabled = enable;
            lblDatesBetween.Enabled = enable;
            dtpEndTime.Enabled = enable;
            dtpEndDate.Enabled = enable;
            dtpStartTime.Enabled = enable;
            dtpStartDate.Enabled = enable;
            cboDatesSingle.Enabled = enable;
            optDatesBetween.Enabled = enable;
            optDatesSingle.Enabled = enable;
            dtpSingleTime.Enabled = enable;
            dtpSingleDate.Enabled = enable;
            plDates.Text = enable ? Properties.Resources.Dates : String.Format(CultureInfo.CurrentCulture, "{0}{1}", Properties.Resources.Dates, Properties.Resources.IncompatibleWithViewCurrentStatus);
        }

        /// <summary>
        /// Presents the assessments.
        /// </summary>
        /// <param name="useAggregate">Use aggregation or not.</param>
        /// <param name="scanType">Type of scan.</param>
        void PresentAssessments(bool useAggregate, ScanType? scanType)
        {
            // The layout item is shown only in aggregate mode.
            layoutControlItem16.SetVisibility(useAggregate);
            // scanType may be null, as MapReportToScanType returns for categories without a scan
            // type; the controller decides what that means.
            List<KeyValuePairInt> assessments = ReportFilterController.FindAssessments(scanType);
            // AddRange appends to the items already in the list; this method does not clear it
            // first.
            lstScans.Items.AddRange(assessments.ToArray());
        }

        /// <summary>
        /// Loads bulletin ids.
        /// </summary>
        void PresentBulletins()
        {
            plBulletinIDs.Text = Properties.Resources.BulletinIds;
            // The bulletins offered depend on the report category held in _reportType.
            List<KeyValuePairString> bulletins = ReportFilterController.FindBulletins(_reportType);
            lstBulletinIDs.Items.AddRange(bulletins.ToArray());
        }

        /// <summary>
        /// Loads Consoles
        /// </summary>
        void PresentConsoles()
        {
            // Console names are appended as key/value items, so a checked console is known by its
            // int key.
            List<KeyValuePairInt> consoles = ReportFilterController.GetConsoleNames();
            lstConsoles.Items.AddRange(consoles.ToArray());
        }

        /// <summary>
        /// Loads a list of creator names.
        /// </summary>
        /// <param name="scanType">Type of the scan.</param>
        /// <param name="isAssessment">Is application</param>
        void PresentCreatorNames(ScanType? scanType, bool isAssessment)
        {
            // isAssessment and scanType are passed straight to the controller to pick which user
            // names to list.
            List<StringListItem> names = ReportFilterController.FindUserNames(isAssessment, scanType);
            lstUsers.Items.AddRange(names.ToArray());
        }

        /// <summary>
        /// Loads deployments for freeform patch.
        /// </summary>
        void PresentDeployments()
        {
            // Deployments are appended, and the panel caption is set from resources after the list
            // is filled.
            List<KeyValuePairInt> deployments = ReportFilterController.FindDeployments();
            lstDeployments.Items.AddRange(deployments.ToArray());
            plDeploymentNames.Text = Properties.Resources.DeploymentNames;
        }

        /// <summary>
        /// Presents the domains.
        /// </summary>
        void PresentDomains()
        {
            // The controller returns an array here, so it is added directly without ToArray.
            StringListItem[] domains = ReportFilterController.FindScanDomainNames();
            lstDomains.Items.AddRange(domains);
        }

        /// <summary>
        /// Loads managed machine names.
        /// </summary>
        void PresentMachineNames()
        {
            // The list is cleared first, so calling this again replaces the machines rather than
            // adding them twice.
            lstManagedMachines.Items.Clear();
            List<KeyValuePairInt> machines = ReportFilterController.GetMachineNames();
            lstManagedMachines.Items.AddRange(machines.ToArray());
        }

        /// <summary>
        /// Presents the machine properties.
        /// </summary>
        void PresentMachineProperties()
        {
            // When comment filtering is not allowed, the comment text box and the
            // only-with-comments check box are disabled but stay visible.
            if (!AllowMachineCommentFilter)
            {
                txtComment.Enabled = false;
                chkMachineOnlyComments.Enabled = false;
            }

            // Operating systems are loaded only when the filter is allowed; otherwise the list,
            // its include/exclude options, label and buttons are disabled and the list stays
            // empty.
            if (AllowOSFilter)
            {
                PresentOperatingSystems();
            }
            else
            {
                lstOperatingSystems.Enabled = false;
                optOperatingSystemsExclude.Enabled = false;
                optOperatingSystemsInclude.Enabled = false;
                lblOperatingSystems.Enabled = false;
                cmdCheckAllOperatingSystems.Enabled = false;
                cmdUncheckAllOperatingSystems.Enabled = false;
            }

            // The machine result type panel is hidden, not just disabled, when this flag is set.
            if (HideScanResultTypeFilter)
            {
                lcPlMachineResultType.SetVisibility(false);
            }

            // Server types are fixed enum values, not loaded from data; when the filter is not
            // allowed the whole panel is hidden instead.
            if (AllowServerTypeFilter)
            {
                lstMachineTypes.Items.Add(new KeyValuePairInt((int)ReportServerType.Workstation, Properties.Resources.Workstation));
                lstMachineTypes.Items.Add(new KeyValuePairInt((int)ReportServerType.Server, Properties.Resources.Server));
                lstMachineTypes.Items.Add(new KeyValuePairInt((int)ReportServerType.SqlServer, Properties.Resources.SQLServer));
                lstMachineTypes.Items.Add(new KeyValuePairInt((int)ReportServerType.DomainController, Properties.Resources.DomainController));
                lstMachineTypes.Items.Add(new KeyValuePairInt((int)ReportServerType.PrintServer, Properties.Resources.PrintServer));
            }
            else
            {
                lcPlServerTypes.SetVisibility(false);
            }
        }

        /// <summary>
        /// Presents the operating systems.
        /// </summary>
        void PresentOperatingSystems()
        {
            List<KeyValuePairInt> operatingSystems = ReportFilterController.GetOperatingSystems();
            lstOperatingSystems.Items.AddRange(operatingSystems.ToArray());
        }

        /// <summary>
        /// Presents the patch properties.
        /// </summary>
        void PresentPatchProperties()
        {
            // All six result-type layout items follow the one flag, so they appear or disappear
            // together.
            lcLblResultType.SetVisibility(AllowItemTypeFilter);
            lcOptPatchResultTypeInclude.SetVisibility(AllowItemTypeFilter);
            lcOptPatchResultTypeExclude.SetVisibility(AllowItemTypeFilter);
            lcLstPatchResultType.SetVisibility(AllowItemTypeFilter);
            lcCmdCheckAllPatchResultTypes.SetVisibility(AllowItemTypeFilter);
            lcCmdUncheckAllPatchResultTypes.SetVisibility(AllowItemTypeFilter);

            if (AllowItemTypeFilter)
            {
                // Only the plain, freeform and aggregate patch categories get result types; for
                // any other category the list is shown when allowed but left empty.
                if (_reportType == ReportCategory.Patchreport || _reportType == ReportCategory.FreeformPatchreport || _reportType == ReportCategory.AggregatePatchreport)
                {
                    lstPatchResultType.Items.Add(new KeyValuePairInt((int)ReportPatchResult.Found, Properties.Resources.Found));
                    lstPatchResultType.Items.Add(new KeyValuePairInt((int)ReportPatchResult.Missing, Properties.Resources.Missing));
                    lstPatchResultType.Items.Add(new KeyValuePairInt((int)ReportPatchResult.EffectivelyInstalled, Properties.Resources.EffectivelyInstalled));
                    // Warning and Informational are offered only when the report definition allows
                    // product-level item types, giving five items instead of three.
                    if (_reportDefinition.AllowProductLevelItemTypes)
                    {
                        lstPatchResultType.Items.Add(new KeyValuePairInt((int)ReportPatchResult.Warning, Properties.Resources.Warning));
                        lstPatchResultType.Items.Add(new KeyValuePairInt((int)ReportPatchResult.Informational, Properties.Resources.Informational));
                    }
                }
            }

            plPatchProperties.Text = Properties.Resources.PatchProperties;
        }

        /// <summary>
        /// Loads product view choices and the products.
        /// </summary>
        void PresentProducts()
        {
            cboViewProductBy.Items.Add(new KeyValuePairInt(0, Properties.Resources.ProductNamesOnly));
            // The XPath query checks the report metadata for a FilterItem whose dsName is 'spplID'
            // and whose dsAllowFilter is '1'; only then is the product-level view offered.
            if (_metaNav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='spplID' and @dsAllowFilter='1']") != null)
            {
                cboViewProductBy.Items.Add(new KeyValuePairInt(1, Properties.Resources.SpecificProductLevelCombos));
            }

            // Index 0 is always the names-only choice, so the products first shown use key 0.
            cboViewProductBy.SelectedIndex = 0;
            PresentProducts(((KeyValuePairInt)cboViewProductBy.SelectedItem).Key);
            // With only the names-only choice the count is 1 and the combo is disabled; the
            // metadata match above raises it to 2 and enables it.
            cboViewProductBy.Enabled = cboViewProductBy.Items.Count > 1;
        }

        /// <summary>
        /// Presents products based on a key.
        /// </summary>
        /// <param name="key">The key.</param>
        void PresentProducts(int key)
        {
            // Clearing first lets a change of view swap the product list instead of piling both
            // views into it.
            lstProducts.Items.Clear();
            lstProducts.Items.AddRange(ReportFilterController.FindProducts(key));
        }

        /// <summary>
        /// Loads QNumber/KB items.
        /// </summary>
        void PresentQNumbers()
        {
            // The controller's result is added as it is, with no clearing first.
            lstKbs.Items.AddRange(ReportFilterController.GetQNumbers());
        }

        /// <summary>
        /// Setups machine names selection choices (all scanned machines, machines not scanned).
        /// </summary>
        void PresentScanMachineNames()
        {
            // These keys 0, 1 and 2 are the ones LstMachineNamesItemCheck switches on to pick
            // which checked-machine sets to update.
            cboViewMachineNamesBy.Items.Add(new KeyValuePairInt(0, Properties.Resources.AllMachines));
            cboViewMachineNamesBy.Items.Add(new KeyValuePairInt(1, Properties.Resources.ScannedMachines));
            cboViewMachineNamesBy.Items.Add(new KeyValuePairInt(2, Properties.Resources.MachinesNotScanned));
            // The all-machines view is selected first, and the list is loaded for its key.
            cboViewMachineNamesBy.SelectedIndex = 0;
            LoadMachineNameList(((KeyValuePairInt)cboViewMachineNamesBy.SelectedItem).Key);
        }

        /// <summary>
        /// Presents the service packs.
        /// </summary>
        private void PresentServicePacks()
        {
            // Service packs are appended to clbProductLevels as key/value items.
            List<KeyValuePairInt> servicePacks = ReportFilterController.GetServicePacks();
            clbProductLevels.Items.AddRange(servicePacks.ToArray());
        }

        /// <summary>
        /// Sets RadioButton Defaults
        /// </summary>
        private void SetRadioButtonDefaults()
        {
            // The click handler is called directly with optDatesAll as sender, so both date groups
            // end up disabled just as if the user had clicked that option; this is skipped when it
            // is already checked.
            if (!optDatesAll.Checked)
            {
                OptDatesClick(optDatesAll, EventArgs.Empty);
                optDatesAll.Checked = true;
            }

            // Every include/exclude pair is reset to include, and the range option and all machines
            // (scanned or not) are selected, so an unchecked list means no restriction in include
            // mode and the scanned state adds no criterion.
            optBulletinIDsInclude.Checked = true;
            optCreatorsInclude.Checked = true;
            optDeploymentsInclude.Checked = true;
            optDomainsInclude.Checked = true;
            optMachinesInclude.Checked = true;
            optManagedMachinesInclude.Checked = true;
            optMachineTypesInclude.Checked = true;
            optMSSeverityInclude.Checked = true;
            optOperatingSystemsInclude.Checked = true;
            optPatchResultTypeInclude.Checked = true;
            optProductsInclude.Checked = true;
            optQNumbersInclude.Checked = true;
            optScanNamesInclude.Checked = true;
            rbProductLevelInclude.Checked = true;
            optIPInclude.Checked = true;
            optUseRange.Checked = true;
            optConsolesInclude.Checked = true;
            optMachinesAll.Checked = true;
        }

        /// <summary>
        /// Try to match DevExpress style
        /// </summary>
        void TryToMatchDevExpressStyle()
        {
            // The image list uses the current default glyph size so the tree icons match the rest
            // of the skinned UI.
            Size size = STUserLookAndFeel.DefaultGlyphSize;
            treeImages.ImageSize = size;
            treeImages.Images.Clear();
            // The order fixes the indexes the tree uses: 0 is the plain folder, 1 the blue folder
            // and 2 the arrow.
            treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.Folder, size));
            treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.FolderBlue, size));
            treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.ArrowRight, size));
            // With the three images just added, Count is 3, so both indexes are set to 4.
            tvFilter.ImageIndex = treeImages.Images.Count + 1;
            tvFilter.SelectedImageIndex = treeImages.Images.Count + 1;
        }

        /// <summary>
        /// Tvs the filter after select.
        /// </summary>
        /// <param name="sender">Object that represents this event.</param>
        /// <param name="e">Event arguments for select.</param>
        void TvFilterAfterSelect(object sender, TreeViewEventArgs e)
        {
            // A root node only groups its children, so selecting it moves the selection to its
            // first child; Nodes[0].Index is 0, so this is Nodes[0].
            if (e.Node.Parent == null)
            {
                // Setting SelectedNode raises AfterSelect again, this time for the child, which
                // then runs the code below.
                this.tvFilter.SelectedNode = e.Node.Nodes[e.Node.Nodes[0].Index];
                return;
            }

            // BeginUpdate and EndUpdate hold back repainting while the images change, so the tree
            // redraws once.
            tvFilter.BeginUpdate();
            // tvFilter.Nodes holds only the root nodes, so every root goes back to the plain
            // folder image.
            foreach (TreeNode node in tvFilter.Nodes)
            {
                node.ImageIndex = 0;
            }

            // The selected child's parent gets the blue folder, marking which group is active; the
            // child's Tag control, if any, is brought to the front next.
            e.Node.Parent.ImageIndex = 1;
            (e.Node.Tag as Control)?.BringToFront();
            tvFilter.EndUpdate();
        }

        /// <summary>
        /// Patch comment text changed event.
        /// </summary>
        /// <param name="sender">Object that represents this event.</param>
        /// <param name="e">Event arguments for text changed.</param>
        void TxtPatchCommentTextChanged(object sender, EventArgs e)
        {
            // The only-with-comments check box is enabled only while the patch comment text is
            // empty; typing any text disables it.
            chkPatchesOnlyWithComments.Enabled = String.IsNullOrEmpty(txtPatchComment.Text);
        }

        #region Form Hooks

        /// <summary>
        /// Dispose of the object. This usually happens when one is attempting
        /// to close a form/app.
        /// </summary>
        /// <param name="disposing">Disposing (true) or cleaning up unmanaged objects (false).</param>
        protected override void Dispose(bool disposing)
        {
            // A new delegate for the same method and instance equals the one subscribed, so this
            // removes the form's handler from the global look-and-feel event.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= new EventHandler(ActiveLookAndFeelStyleChanged);
            // The designer components are disposed only on an explicit Dispose call, not when
            // cleaning up from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
