/*
 * Builds and runs reports for the report gallery: it loads the scan and deployment lists shown as
 * report choices, fills the filter combo lists, and turns the user's choices into report options
 * XML for the report engine. A report run goes through several steps in order. GenerateReportAsync
 * looks up the report definition and checks the license. Two builder methods then turn ReportInput
 * into Windows and Linux CriteriaGroup documents, and BuildReportOptionsXml wraps them in a
 * ReportOptions document. The advanced filter dialog may be shown before RunReportAsync queues the
 * work item behind a progress window. Every "all" entry in a list has id 0, which the criteria
 * builders treat as no filter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DevExpress.Utils;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.Scans;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.PatchGroups;
using MELRERO.Protect.Reports;
using MELRERO.ReportEngine;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Reports
{
    /// <summary>
    /// Presenter for ProtectReportGallery, loading data from server and creating the report
    /// </summary>
    internal sealed class ReportGalleryPresenter
    {
        /// <summary>
        /// Event lists fetched once by CreateAsync; the presenter only reads them through the
        /// properties below and never reloads them.
        /// </summary>
        private readonly ReportableItems _reportableItems;

        /// <summary>
        /// Private so that instances come only from CreateAsync, which fetches the items from the
        /// server before building the presenter.
        /// </summary>
        private ReportGalleryPresenter(ReportableItems reportableItems)
        {
            _reportableItems = reportableItems;
        }

        /// <summary>
        /// Each property passes one list from the items loaded at creation straight through, so its
        /// contents stay fixed for the life of the presenter.
        /// </summary>
        internal IReadOnlyList<EventSummary> AllPlatformPatchScans => _reportableItems.AllPlatformsPatchScans;

        internal IReadOnlyList<EventSummary> AssetScans => _reportableItems.AssetScans;

        internal IReadOnlyList<EventSummary> LinuxPatchDeployments => _reportableItems.LinuxPatchDeployments;

        internal IReadOnlyList<EventSummary> PatchDeployments => _reportableItems.WindowsPatchDeployments;

        internal IReadOnlyList<EventSummary> PowerStatusScans => _reportableItems.PowerStatusScans;

        internal IReadOnlyList<EventSummary> WindowsPatchScans => _reportableItems.WindowsPatchScans;

        /// <summary>
        /// Adds six images in a fixed order; DetermineImageIndex returns positions 0 to 4, so
        /// changing this order changes which image each report shows when both use the same
        /// collection.
        /// </summary>
        internal static void AddReportListImages(SvgImageCollection reportImages)
        {
            reportImages.Add(SvgImages.QuameniaIcon);
            reportImages.Add(SvgImages.PatchScan);
            reportImages.Add(SvgImages.PatchBandageGreen);
            reportImages.Add(SvgImages.AssetScanTemplate);
            reportImages.Add(SvgImages.PowerGray);
            reportImages.Add(SvgImages.Windows);
        }

        /// <summary>
        /// Builds a ReportOptions document with Title, ReportID, AppType, FilterCriteria,
        /// LinuxFilterCriteria, SortClause and UseAggregateQuery children, in that order. Throws if
        /// criteria is null; linuxCriteria is read without a check.
        /// </summary>
        internal static XmlDocument BuildReportOptionsXml(ManualReportDefinition reportDefinition, ReportInput input,
            bool useAggregateQuery, XmlDocument criteria, XmlDocument linuxCriteria)
        {
            Argument.NotNull(criteria, nameof(criteria));

            var basicRptOptions = new XmlDocument { XmlResolver = null };

            var reportOptions = (XmlElement)basicRptOptions.AppendChild(
                basicRptOptions.CreateNode(XmlNodeType.Element, "ReportOptions", string.Empty));

            var title = (XmlElement)reportOptions.AppendChild(
                basicRptOptions.CreateNode(XmlNodeType.Element, "Title", string.Empty));

            // Both titles are always formatted, but only the two executive scan summary reports
            // use one; for example, with the distribution filter allowed and selected, the title
            // becomes "DisplayName - distribution", and otherwise "DisplayName - " plus the
            // all-platforms text.
            var basicTitle = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", reportDefinition.DisplayName, input.OSDistribution);
            var simpleTitle = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", reportDefinition.DisplayName, FormResources.AllPlatforms);
            var simpleFilterBasedTitle = reportDefinition.AllowSimpleOSDistributionFilter && input.OSDistributionSelected
                ? basicTitle
                : simpleTitle;

            // All other report ids use the plain display name as the title.
            title.InnerText =
                reportDefinition.Id == ReportId.ExecutiveScanSummaryPlatform ||
                reportDefinition.Id == ReportId.ExecutiveScanSummaryBySite
                ? simpleFilterBasedTitle
                : reportDefinition.DisplayName;

            ((XmlElement)reportOptions.AppendChild(
                    basicRptOptions.CreateNode(XmlNodeType.Element, "ReportID", string.Empty))).InnerText =
                XmlConvert.ToString((int)reportDefinition.Id);
            ((XmlElement)reportOptions.AppendChild(
                    basicRptOptions.CreateNode(XmlNodeType.Element, "AppType", string.Empty))).InnerText =
                XmlConvert.ToString((int)reportDefinition.OperationType);
            // The FilterCriteria element is always added, even when it stays empty.
            var filterCriteria = (XmlElement)reportOptions.AppendChild(
                basicRptOptions.CreateNode(XmlNodeType.Element, "FilterCriteria", string.Empty));

            // The criteria are parsed again into a separate document with no XmlResolver so that
            // its root can be inspected without changing the caller's document.
            if (!string.IsNullOrEmpty(criteria.OuterXml))
            {
                // only add criteria if there's something to write
                var criteriaDoc = new XmlDocument { XmlResolver = null };

                // The reader settings also set no resolver, so external references are not fetched
                // while loading.
                using (var sreader = new StringReader(criteria.OuterXml))
                using (var xmlReader = XmlReader.Create(sreader, new XmlReaderSettings { XmlResolver = null }))
                {
                    criteriaDoc.Load(xmlReader);
                }

                var criteriaNav = criteriaDoc.CreateNavigator();
                // FilterCriteria is filled only when the root is a CriteriaGroup with child nodes.
                // A group that holds just its "link" attribute counts as having no children, so a
                // request with no filters leaves the element empty.
                if (criteriaNav.SelectSingleNode("CriteriaGroup") is XPathNavigator criteriaGroupNav)
                {
                    if (criteriaGroupNav.HasChildren && filterCriteria != null)
                    {
                        filterCriteria.InnerXml = criteria.OuterXml;
                    }
                }
            }

            // Same steps as for the Windows criteria, applied to the Linux criteria and written
            // into LinuxFilterCriteria.
            var linuxFilterCriteria = (XmlElement)reportOptions.AppendChild(
                basicRptOptions.CreateNode(XmlNodeType.Element, "LinuxFilterCriteria", string.Empty));
            if (!string.IsNullOrEmpty(linuxCriteria.OuterXml))
            {
                // only add criteria if there's something to write
                var criteriaDoc = new XmlDocument { XmlResolver = null };

                using (var sreader = new StringReader(linuxCriteria.OuterXml))
                using (var xmlReader = XmlReader.Create(sreader, new XmlReaderSettings { XmlResolver = null }))
                {
                    criteriaDoc.Load(xmlReader);
                }

                var criteriaNav = criteriaDoc.CreateNavigator();
                if (criteriaNav.SelectSingleNode("CriteriaGroup") is XPathNavigator criteriaGroupNav)
                {
                    if (criteriaGroupNav.HasChildren && linuxFilterCriteria != null)
                    {
                        linuxFilterCriteria.InnerXml = linuxCriteria.OuterXml;
                    }
                }
            }

            ((XmlElement)reportOptions.AppendChild(
                basicRptOptions.CreateNode(XmlNodeType.Element, "SortClause", string.Empty))).InnerText =
                string.Empty;

            ((XmlElement)reportOptions.AppendChild(
                basicRptOptions.CreateNode(XmlNodeType.Element, "UseAggregateQuery", string.Empty))).InnerText =
                XmlConvert.ToString(useAggregateQuery);

            // The caller either passes this document to the advanced filter dialog or sends its
            // OuterXml straight to ReportOptions.
            return basicRptOptions;
        }

        /// <summary>
        /// Awaits the reportable items without capturing the context, so the presenter may be built
        /// off the UI thread; callers get it only after the fetch completes.
        /// </summary>
        internal static async Task<ReportGalleryPresenter> CreateAsync(CancellationToken cancellationToken)
        {
            var reportableItems = await EventSummaryController.FindReportingItemsAsync(cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);

            return new ReportGalleryPresenter(reportableItems);
        }

        /// <summary>
        /// Maps a report id to an image position. Ids that are not listed, like the first two
        /// cases, get 0, so adding a report id without a case here gives it the first image.
        /// </summary>
        internal static int DetermineImageIndex(ReportDefinitionItem report)
        {
            switch (report.Definition.Id)
            {
                case ReportId.OpenVulnerabilitiesByDeployment:
                case ReportId.OpenVulnerabilitiesByDeploymentXlsx:
                    return 0;
                case ReportId.ExecutiveScanSummary:
                case ReportId.ScanResultsBySite:
                case ReportId.DetectionsWithIavaInformation:
                case ReportId.ExceptionsReportExceptionName:
                case ReportId.ExceptionsReportExceptionType:
                case ReportId.ScansReport:
                case ReportId.ScanTemplates:
                case ReportId.ConfigurationImport:
                case ReportId.ConfigurationVuln:
                case ReportId.ConfigurationPower:
                case ReportId.ConfigurationSettings:
                case ReportId.EndpointStatus:
                case ReportId.Patches:
                case ReportId.PatchContent:
                case ReportId.DailySummary:
                case ReportId.WindowsPatchStatus:
                case ReportId.LinuxPatchStatus:
                case ReportId.LinuxPatchStatusSummary:
                case ReportId.LinuxVulnerabilityReport:
                case ReportId.ReasonCodes:
                case ReportId.PatchMappingV2:
                case ReportId.IntuneWin32AppSummary:
                    return 1;
                case ReportId.ExecutiveAssetSummary:
                case ReportId.MissingPatches:
                case ReportId.MailingServerEvents:
                case ReportId.AuditTrace:
                case ReportId.Inventory:
                case ReportId.Encryption:
                case ReportId.ExecutiveScanSummaryPlatform:
                case ReportId.ExecutiveScanVulnerabilityDistribution:
                    return 2;
                case ReportId.DeployResponse:
                case ReportId.DeployResponseDetails:
                case ReportId.DeploySummary:
                case ReportId.NeverDeployList:
                    return 3;
                case ReportId.LogReports:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns products sorted by name with LogicalStringComparer.Default, with an all-products
        /// entry of id 0 placed first.
        /// </summary>
        internal static async Task<IReadOnlyList<ComboBoxItem<int>>> FindAllProductsAsync()
        {
            var products = await ProductController.SelectAllProductsAsync()
                .ConfigureAwait(continueOnCapturedContext: false);

            // The sort runs before the all-products entry is inserted, so that entry always stays
            // first whatever its text.
            var items = products
                .OrderBy(p => p.Name, LogicalStringComparer.Default)
                .Select(product => new ComboBoxItem<int>(product.Name, product.Id))
                .ToList();

            items.Insert(0, new ComboBoxItem<int>(FormResources.BracketsAllProducts, 0));

            return items;
        }

        /// <summary>
        /// Consoles are kept in the order the controller returns them; only the all-consoles entry
        /// (id 0) is put in front.
        /// </summary>
        internal static async Task<IReadOnlyList<ComboBoxItem<int>>> FindConsolesAsync()
        {
            var consoles = await ConsoleController.SelectConsoleIdentitiesAsync(CancellationToken.None)
                .ConfigureAwait(continueOnCapturedContext: false);
 
            var result =  new List<ComboBoxItem<int>>
            {
                new ComboBoxItem<int>(FormResources.AllConsolesSubheader, 0)
            };

            result.AddRange(consoles.Select(console => new ComboBoxItem<int>(console.Name, console.Id)));

            return result;
        }

        /// <summary>
        /// Distributions are plain names; the all-distributions text is inserted at index 0. The
        /// criteria builders use the OSDistributionSelected flag rather than this position to
        /// decide whether to filter.
        /// </summary>
        internal static async Task<IReadOnlyList<string>> FindDistributionsAsync()
        {
            var distributions = await DistributionController.FindAllAsync(CancellationToken.None)
                .ConfigureAwait(continueOnCapturedContext: false);

            var items = distributions.ToList();
            items.Insert(0, string.Format(CultureInfo.CurrentCulture, FormResources.ReportsAllDistributions));

            return items;
        }

        /// <summary>
        /// Wraps each Linux patch group in a summary item and puts an all-groups entry first.
        /// </summary>
        internal static async Task<IReadOnlyList<NixPatchGroupSummaryItem>> FindNixPatchGroupsAsync()
        {
            var groups = await MELRERO.UI.Controllers.Nix.PatchGroupController.FindAllAsync().ConfigureAwait(continueOnCapturedContext: false);

            var items = groups.Select(g => NixPatchGroupSummaryItem.Create(g.PatchGroup)).ToList();

            items.Insert(0, NixPatchGroupSummaryItem.Create(FormResources.ReportsAllPatchGroups));

            return items;
        }

        /// <summary>
        /// Same shape as FindNixPatchGroupsAsync, but for Windows patch group summaries.
        /// </summary>
        internal static async Task<IReadOnlyList<PatchGroupSummaryItem>> FindPatchGroupsAsync()
        {
            var groups = await PatchGroupController.FindAllSummariesAsync()
                .ConfigureAwait(continueOnCapturedContext: false);

            var items = groups.Select(p => new PatchGroupSummaryItem(p)).ToList();

            items.Insert(0, new PatchGroupSummaryItem(FormResources.ReportsAllPatchGroups));

            return items;
        }

        /// <summary>
        /// Runs a report chosen by id. If the license check fails, it returns without calling
        /// completeCallback. Otherwise it builds the Windows and Linux criteria and passes them on
        /// to GenerateReportInternalAsync.
        /// </summary>
        internal static async Task GenerateReportAsync(Form owner, Action<ErrorCode, string> completeCallback,
            IEventAggregator eventAggregator, ReportId reportKey, ReportInput input)
        {
            // First throws if no loaded definition has this id, so every ReportId passed here must
            // exist among the loaded reports.
            var reportDefinition = ReportPresenter.LoadAllReportsSortedByOperationType()
                .First(definition => definition.Id == reportKey);

            if (!CheckLicenseAndReportIfNotAvailable(owner, eventAggregator, reportDefinition))
            {
                return;
            }

            // The advanced filter dialog is shown only when the report allows it and the user
            // turned it on; a user flag is ignored for reports that do not allow the feature.
            var displayAdvancedCriteria = reportDefinition.AllowAdvancedFilter && input.AdvancedFilterEnabled;
            // This flag is only a starting value; the criteria builders return false instead
            // whenever the report has a days filter.
            var usingAggregateResults = reportDefinition.AllowAggregateResults && input.AggregateResultsChecked;

            // ConfigureAwait(true) brings control back to the captured context, so the dialog and
            // status window that follow are created on the same thread as owner.
            var (xmlCriteria, aggregateResultsFlag) =
                await BuildCriteriaGroupForAdvancedFilterDialogAsync(input, reportDefinition, usingAggregateResults)
                    .ConfigureAwait(true);

            // The Linux builder gets the same aggregate flag, but only the flag from the Windows
            // builder is passed on to the report options.
            var (xmlLinuxCriteria, aggregateResultsFlagLinux) =
                await BuildLinuxCriteriaGroupForAdvancedFilterDialogAsync(input, reportDefinition,
                    usingAggregateResults).ConfigureAwait(true);

            await GenerateReportInternalAsync(owner, completeCallback, xmlCriteria, xmlLinuxCriteria, input,
                    reportDefinition, displayAdvancedCriteria, aggregateResultsFlag)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// Runs the executive scan summary for one scan with only the scan filter set. Every other
        /// selection is off, and fields not set here keep their ReportInput defaults.
        /// </summary>
        internal static Task GenerateWindowsExecutiveScanSummaryAsync(Form owner,
            Action<ErrorCode, string> completeCallback, IEventAggregator eventAggregator, int scanId)
        {
            // Create the options needed to generate a windows platform executive summary report
            var input = new ReportInput
            {
                AdvancedFilterEnabled = false,
                AggregateResultsChecked = false,
                ConsoleSelected = false,
                ConsoleId = 0,
                DeploymentSelected = false,
                DeploymentId = 0,
                PatchGroupSelected = false,
                PatchGroupId = 0,
                ProductSelected = false,
                ProductId = 0,
                ScanSelected = true,
                ScanId = scanId
            };

            return GenerateReportAsync(owner, completeCallback, eventAggregator, ReportId.ExecutiveScanSummary, input);
        }

        /// <summary>
        /// The all-deployments entry with id 0 comes first, followed by one entry per event in the
        /// order given, labelled by the event summary display text with the "G" format.
        /// </summary>
        internal static IReadOnlyList<ComboBoxItem<int>> GetDeployments(IEnumerable<EventSummary> events)
        {
            var values = new List<ComboBoxItem<int>>
            {
                new ComboBoxItem<int>(FormResources.ReportsAllDeployments, 0)
            };

            values.AddRange(events.Select(evt => new ComboBoxItem<int>(EventSummaryController.GetEventSummaryDisplayText(evt, "G"), evt.Id)));

            return values;
        }

        /// <summary>
        /// Returns null when the resource is missing or is not an Image, because of the "as" cast;
        /// callers must handle a null preview.
        /// </summary>
        internal static Image GetReportPreview(string resourceName)
        {
            Argument.NotNull(resourceName, nameof(resourceName));

            // The lookup uses the current UI culture, so a localized preview is chosen when one
            // exists.
            return ReportPreviews.ResourceManager.GetObject(resourceName, CultureInfo.CurrentUICulture) as Image;
        }

        /// <summary>
        /// Formats a scan as "Name (Machines)". A scan with a null or empty name yields an empty
        /// string, and its machine count is not shown.
        /// </summary>
        internal static string GetScanName(EventSummary evt)
        {
            if (string.IsNullOrEmpty(evt.Name))
            {
                return string.Empty;
            }

            var name = string.Format(CultureInfo.CurrentCulture,"{0} ({1})", evt.Name, evt.Machines);

            // remove the '\' or it will mess up the logic later
            if (name.Contains(@"\'"))
            {
                // Once the text contains a backslash followed by a quote, every backslash in the
                // name is removed, not only the one before the quote; for example "a\'b\c (3)"
                // becomes "a'bc (3)".
                name = name.Replace(@"\", string.Empty);
            }

            return name;
        }

        /// <summary>
        /// Each scan entry joins the local scan date text and GetScanName through the PrefixXY
        /// format; the all-scans entry with id 0 comes first.
        /// </summary>
        internal static IReadOnlyList<ComboBoxItem<int>> GetScans(IEnumerable<EventSummary> events)
        {
            var values = new List<ComboBoxItem<int>>();

            values.Add(new ComboBoxItem<int>(FormResources.ReportsAllScans, 0));

            foreach (var scan in events)
            {
                var name =
                    string.Format(CultureInfo.CurrentCulture, FormResources.PrefixXY, scan.ScanDate.ToLocalTime().ToGeneralDateString(), GetScanName(scan));

                values.Add(new ComboBoxItem<int>(name, scan.Id));
            }

            return values;
        }

        /// <summary>
        /// Runs a report for a set of IAVA items. The options come from ReportOptionsBuilder
        /// instead of BuildReportOptionsXml, and the sort flag goes to the work item as report
        /// state.
        /// </summary>
        internal static Task RunIavaReportAsync(Form owner, Action<ErrorCode, string> completeCallback,
            ManualReportDefinition report, string reportTitle, IReadOnlyCollection<IavaItem> selectedIavaItems,
            bool promptForAdvancedOptions, bool sortByIavaId)
        {
            var xml = ReportOptionsBuilder.BuildReportOptions(report.ClassName, report.Id, reportTitle,
                selectedIavaItems, report.AllowAggregateResults);

            Trace.Verbose("report assembly = {0}, report name = {1}, config = {2}", report.AssemblyName,
                report.ClassName, xml.OuterXml);

            ReportOptions reportOptions;
            // When prompting, a null result from the dialog means the user cancelled: the callback
            // gets UserCancelled with an empty message and no report runs.
            if (promptForAdvancedOptions)
            {
                reportOptions =
                    ReportDriver.InteractiveGetAdvancedFilterCriteria(owner, report.AssemblyName, report.ClassName,
                        xml);

                if (reportOptions == null)
                {
                    completeCallback(ErrorCode.UserCancelled, string.Empty);
                    return Task.CompletedTask;
                }
            }
            else
            {
                // Without prompting, the built XML is used as is.
                reportOptions = new ReportOptions(xml.OuterXml);
            }

            // sortByIavaId is boxed into the object reportState; GenerateReportInternalAsync
            // passes null in the same place.
            return RunReportAsync(owner, completeCallback, report, reportOptions, sortByIavaId);
        }

        /// <summary>
        /// Adds a Linux patch group criterion when a group is selected. It returns without adding
        /// anything when the id is 0 or the selected flag is off.
        /// </summary>
        private static async Task ApplyLinuxPatchGroupAsync(XmlNode rootNode, ReportInput input)
        {
            if (input.LinuxPatchGroupId == 0 || !input.LinuxPatchGroupSelected)
            {
                return;
            }

            var groupId = input.LinuxPatchGroupId;
            var nixPatchGroup = await MELRERO.UI.Controllers.Nix.PatchGroupController.FindPatchGroupAsync(groupId)
                .ConfigureAwait(continueOnCapturedContext: false);

            // A missing group or a null id list gives an empty string; otherwise each id is
            // wrapped as a Unicode string literal, so ids x and y become "N'x', N'y'".
            var patchIDs = nixPatchGroup == null || nixPatchGroup.PatchIds == null
                ? string.Empty
                : nixPatchGroup.PatchIds
                    .Select(a => string.Format(CultureInfo.InvariantCulture, "N'{0}'", a))
                    .JoinNonNull(", ");

            // With ids, the criterion becomes PatchUid IN "( N'x', N'y')". The text starts with "(
            // " and ends with ")" without a space.
            if (patchIDs.Length > 0)
            {
                var criteriaNode = rootNode.AppendChild(
                    rootNode.OwnerDocument.CreateNode(XmlNodeType.Element, "Criteria", string.Empty));

                var domAttribute = rootNode.OwnerDocument.CreateAttribute("dsName");
                domAttribute.Value = "PatchUid";
                criteriaNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = rootNode.OwnerDocument.CreateAttribute("dsOperator");
                domAttribute.Value = "IN";
                criteriaNode.Attributes.SetNamedItem(domAttribute);

                criteriaNode.InnerText = "( " + patchIDs + ")";
            }
            else
            {
                // When there are no ids, a criterion is still appended, this time on patchId with
                // "(-1)" as its IN list. The group filter therefore stays in place, instead of
                // being dropped, which would widen the report to all patches.
                var criteriaNode = rootNode.AppendChild(
                    rootNode.OwnerDocument.CreateNode(XmlNodeType.Element, "Criteria", string.Empty));

                var domAttribute = rootNode.OwnerDocument.CreateAttribute("dsName");
                domAttribute.Value = "patchId";
                criteriaNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = rootNode.OwnerDocument.CreateAttribute("dsOperator");
                domAttribute.Value = "IN";
                criteriaNode.Attributes.SetNamedItem(domAttribute);

                criteriaNode.InnerText = "(-1)";
            }
        }

        /// <summary>
        /// Windows version of the patch group criterion. Its guard skips any id below 1, so
        /// negative ids are ignored as well as 0.
        /// </summary>
        private static async Task ApplyPatchGroupAsync(XmlNode rootNode, ReportInput input)
        {
            if (input.PatchGroupId < 1 || !input.PatchGroupSelected)
            {
                return;
            }

            var patchIDs = string.Empty;
            var groupId = input.PatchGroupId;
            var patchGrp = await PatchGroupController.FindPatchGroupAsync(groupId)
                .ConfigureAwait(continueOnCapturedContext: false);

            if (patchGrp != null)
            {
                // The ids are joined with ", " and not quoted, so ids 5 and 9 give the text "( 5,
                // 9)".
                patchIDs = patchGrp.SelectPatchIds().JoinNonNull(", ");
            }

            if (patchIDs.Length > 0)
            {
                var criteriaNode = rootNode.AppendChild(
                    rootNode.OwnerDocument.CreateNode(XmlNodeType.Element, "Criteria", string.Empty));

                var domAttribute = rootNode.OwnerDocument.CreateAttribute("dsName");
                domAttribute.Value = "patchId";
                criteriaNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = rootNode.OwnerDocument.CreateAttribute("dsOperator");
                domAttribute.Value = "IN";
                criteriaNode.Attributes.SetNamedItem(domAttribute);

                criteriaNode.InnerText = "( " + patchIDs + ")";
            }
            else
            {
                // As in the Linux method, an empty or missing group still adds a patchId IN "(-1)"
                // criterion, so the group filter is kept.
                var criteriaNode = rootNode.AppendChild(
                    rootNode.OwnerDocument.CreateNode(XmlNodeType.Element, "Criteria", string.Empty));

                var domAttribute = rootNode.OwnerDocument.CreateAttribute("dsName");
                domAttribute.Value = "patchId";
                criteriaNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = rootNode.OwnerDocument.CreateAttribute("dsOperator");
                domAttribute.Value = "IN";
                criteriaNode.Attributes.SetNamedItem(domAttribute);

                criteriaNode.InnerText = "(-1)";
            }
        }

        /// <summary>
        /// Builds the Windows CriteriaGroup from the simple filters the report definition allows.
        /// Each filter needs both its Allow flag and a user selection. It returns the document and
        /// the aggregate flag, which is cleared when a days filter applies.
        /// </summary>
        private static async Task<(XmlDocument, bool aggregateQuery)> BuildCriteriaGroupForAdvancedFilterDialogAsync(
            ReportInput input, ManualReportDefinition reportDefinition, bool usingAggregateResults)
        {
            var xmlCriteria = new XmlDocument { XmlResolver = null };
            // The root CriteriaGroup is always created, so BuildReportOptionsXml always finds it;
            // it is written out only if at least one Criteria child is added.
            var rootNode = (XmlElement)xmlCriteria.AppendChild(xmlCriteria.CreateNode(XmlNodeType.Element,
                "CriteriaGroup", string.Empty));

            // link="and" means that every Criteria child added below must hold together.
            var domAttribute = xmlCriteria.CreateAttribute("link");
            domAttribute.Value = "and";
            rootNode.Attributes.SetNamedItem(domAttribute);

            // simple filter conditions
            if (reportDefinition.AllowSimpleDeploymentFilter)
            {
                // Id filters need a positive id and the selected flag; id 0, the "all" entry in
                // each list, adds nothing.
                if (input.DeploymentId > 0 && input.DeploymentSelected)
                {
                    CreateNode(xmlCriteria, rootNode, "pdID").InnerText = input.DeploymentId.ToString(NumberFormatInfo.InvariantInfo);
                }
            }

            if (reportDefinition.AllowSimpleOSDistributionFilter)
            {
                if (input.OSDistributionSelected)
                {
                    // Single quotes are doubled before the value is wrapped as N'...', so a'b
                    // becomes N'a''b'. A null distribution formats as N''.
                    CreateNode(xmlCriteria, rootNode, "[DistributionName]").InnerText = string.Format(CultureInfo.InvariantCulture, "N'{0}'", input.OSDistribution?.Replace("'", "''"));
                }
            }

            if (reportDefinition.AllowSimpleItemFilter)
            {
                if (input.ScanId > 0 && input.ScanSelected)
                {
                    CreateNode(xmlCriteria, rootNode, "scanID").InnerText = input.ScanId.ToString(NumberFormatInfo.InvariantInfo);
                }
            }

            if (reportDefinition.AllowSimpleConsoleFilter)
            {
                if (input.ConsoleId > 0 && input.ConsoleSelected)
                {
                    CreateNode(xmlCriteria, rootNode, "consoleID").InnerText = input.ConsoleId.ToString(NumberFormatInfo.InvariantInfo);
                }
            }

            if (reportDefinition.AllowSimpleGroupFilter)
            {
                // The patch group and product filters are added only for users who may scan or
                // deploy, even when the report allows them.
                if (ClientPermissions.CanScan || ClientPermissions.CanDeploy)
                {
                    await ApplyPatchGroupAsync(rootNode, input).ConfigureAwait(false);
                }
            }

            if (reportDefinition.AllowSimpleProductsFilter)
            {
                if (ClientPermissions.CanScan || ClientPermissions.CanDeploy)
                {
                    if (input.ProductId > 0 && input.ProductSelected)
                    {
                        CreateNode(xmlCriteria, rootNode, "prodID").InnerText = input.ProductId.ToString(NumberFormatInfo.InvariantInfo);
                    }
                }
            }

            // default to true criteria
            if (reportDefinition.DefaultToAnnotatedOnly)
            {
                // The two annotation criteria both go into the and-linked group, so rows must have
                // an annotation that is neither empty nor null. The second criterion has no text
                // because IS NOT NULL takes no operand.
                var criteriaParentNode =
                    (XmlElement)rootNode.AppendChild(xmlCriteria.CreateNode(XmlNodeType.Element, "Criteria",
                        string.Empty));
                domAttribute = xmlCriteria.CreateAttribute("dsName");
                domAttribute.Value = "pspplAnnotation";
                criteriaParentNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = xmlCriteria.CreateAttribute("dsOperator");
                domAttribute.Value = "<>";
                criteriaParentNode.Attributes.SetNamedItem(domAttribute);

                criteriaParentNode.InnerText = "''";

                var criteriaChildNode =
                    (XmlElement)rootNode.AppendChild(xmlCriteria.CreateNode(XmlNodeType.Element, "Criteria",
                        string.Empty));
                domAttribute = xmlCriteria.CreateAttribute("dsName");
                domAttribute.Value = "pspplAnnotation";
                criteriaChildNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = xmlCriteria.CreateAttribute("dsOperator");
                domAttribute.Value = "IS NOT NULL";
                criteriaChildNode.Attributes.SetNamedItem(domAttribute);
            }

            // A nonzero AllowDaysFilter turns on the date filter; its value is the default number
            // of days.
            var daysFilter = reportDefinition.AllowDaysFilter;
            if (daysFilter != 0)
            {
                usingAggregateResults = false; // aggregations can't be combined with the advanced criteria where clauses
                // A user value of 0 keeps the default: with a default of 30, input 0 gives 30 days
                // and input 7 gives 7.
                daysFilter = input.NumberOfDays == 0 ? daysFilter : input.NumberOfDays;

                var criteriaDaysNode =
                    (XmlElement)rootNode.AppendChild(xmlCriteria.CreateNode(XmlNodeType.Element, "Criteria",
                        string.Empty));
                domAttribute = xmlCriteria.CreateAttribute("dsName");
                domAttribute.Value = "scanDate";
                criteriaDaysNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = xmlCriteria.CreateAttribute("dsOperator");
                domAttribute.Value = ">=";
                criteriaDaysNode.Attributes.SetNamedItem(domAttribute);

                const string comma = "'";
                // The cutoff is local midnight today minus the day count, converted to UTC. At
                // UTC+2, for example, the time part becomes 22:00 on the day before the local
                // cutoff date.
                var dt = DateTime.Today;
                dt = dt.AddDays(daysFilter * -1);
                dt = dt.ToUniversalTime();
                // The invariant format keeps the date in ISO form whatever the user's culture; the
                // quote constant wraps it as a string literal for the scanDate >= comparison.
                criteriaDaysNode.InnerText = comma + dt.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo) + comma;
            }

            // The returned flag is false whenever a days filter was added, whatever was passed in.
            return (xmlCriteria, usingAggregateResults);
        }

        /// <summary>
        /// Linux version of the criteria builder. It supports console, Linux deployment,
        /// distribution, Linux patch group, annotation and days filters, but has no scan or product
        /// filter.
        /// </summary>
        private static async Task<(XmlDocument, bool aggregateQuery)> BuildLinuxCriteriaGroupForAdvancedFilterDialogAsync(ReportInput input, ManualReportDefinition reportDefinition, bool usingAggregateResults)
        {
            var xmlCriteria = new XmlDocument { XmlResolver = null };
            var rootNode = (XmlElement)xmlCriteria.AppendChild(xmlCriteria.CreateNode(XmlNodeType.Element, "CriteriaGroup", string.Empty));

            var domAttribute = xmlCriteria.CreateAttribute("link");
            domAttribute.Value = "and";
            rootNode.Attributes.SetNamedItem(domAttribute);

            // simple filter linux conditions
            if (reportDefinition.AllowSimpleConsoleFilter)
            {
                if (input.ConsoleId > 0 && input.ConsoleSelected)
                {
                    CreateNode(xmlCriteria, rootNode, "consoleID").InnerText = input.ConsoleId.ToString(NumberFormatInfo.InvariantInfo);
                }
            }

            // The Linux deployment id uses the same "pdID" name as the Windows deployment filter,
            // but is read from LinuxDeploymentId and LinuxDeploymentSelected.
            if (reportDefinition.AllowSimpleLinuxDeploymentFilter)
            {
                if (input.LinuxDeploymentId > 0 && input.LinuxDeploymentSelected)
                {
                    CreateNode(xmlCriteria, rootNode, "pdID").InnerText = input.LinuxDeploymentId.ToString(NumberFormatInfo.InvariantInfo);
                }
            }

            if (reportDefinition.AllowSimpleOSDistributionFilter)
            {
                if (input.OSDistributionSelected)
                {
                    CreateNode(xmlCriteria, rootNode, "[DistributionName]").InnerText = string.Format(CultureInfo.InvariantCulture, "N'{0}'", input.OSDistribution?.Replace("'", "''"));
                }
            }

            // Same permission gate as the Windows patch group filter, applied to the Linux patch
            // group.
            if (reportDefinition.AllowSimpleLinuxPatchGroupFilter)
            {
                if (ClientPermissions.CanScan || ClientPermissions.CanDeploy)
                {
                    await ApplyLinuxPatchGroupAsync(rootNode, input).ConfigureAwait(false);
                }
            }

            // default to true criteria
            if (reportDefinition.DefaultToAnnotatedOnly)
            {
                var criteriaParentNode = (XmlElement)rootNode.AppendChild(xmlCriteria.CreateNode(XmlNodeType.Element, "Criteria", string.Empty));
                domAttribute = xmlCriteria.CreateAttribute("dsName");
                domAttribute.Value = "pspplAnnotation";
                criteriaParentNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = xmlCriteria.CreateAttribute("dsOperator");
                domAttribute.Value = "<>";
                criteriaParentNode.Attributes.SetNamedItem(domAttribute);

                criteriaParentNode.InnerText = "''";

                var criteriaChildNode = (XmlElement)rootNode.AppendChild(xmlCriteria.CreateNode(XmlNodeType.Element, "Criteria", string.Empty));
                domAttribute = xmlCriteria.CreateAttribute("dsName");
                domAttribute.Value = "pspplAnnotation";
                criteriaChildNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = xmlCriteria.CreateAttribute("dsOperator");
                domAttribute.Value = "IS NOT NULL";
                criteriaChildNode.Attributes.SetNamedItem(domAttribute);
            }

            // Same days logic as the Windows builder, so both documents get the same UTC cutoff
            // and both clear the aggregate flag.
            var daysFilter = reportDefinition.AllowDaysFilter;
            if (daysFilter != 0)
            {
                usingAggregateResults = false; // aggregations can't be combined with the advanced criteria where clauses
                daysFilter = input.NumberOfDays == 0 ? daysFilter : input.NumberOfDays;

                var criteriaDaysNode = (XmlElement)rootNode.AppendChild(xmlCriteria.CreateNode(XmlNodeType.Element, "Criteria", string.Empty));
                domAttribute = xmlCriteria.CreateAttribute("dsName");
                domAttribute.Value = "scanDate";
                criteriaDaysNode.Attributes.SetNamedItem(domAttribute);

                domAttribute = xmlCriteria.CreateAttribute("dsOperator");
                domAttribute.Value = ">=";
                criteriaDaysNode.Attributes.SetNamedItem(domAttribute);

                const string comma = "'";
                var dt = DateTime.Today;
                dt = dt.AddDays(daysFilter * -1);
                dt = dt.ToUniversalTime();
                criteriaDaysNode.InnerText = comma + dt.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo) + comma;
            }
            return (xmlCriteria, usingAggregateResults);
        }

        /// <summary>
        /// Reports in the common, patch, vulnerability, power and asset categories always pass.
        /// IAVA reports pass only when IAVA licensing is enabled. Any other category publishes a
        /// not-licensed message and fails.
        /// </summary>
        private static bool CheckLicenseAndReportIfNotAvailable(IWin32Window owner, IEventAggregator eventAggregator, BaseReportDefinition reportDefinition)
        {
            if (reportDefinition.OperationType == ReportCategory.Common ||
                reportDefinition.OperationType == ReportCategory.Patch ||
                reportDefinition.OperationType == ReportCategory.Vulnerability ||
                reportDefinition.OperationType == ReportCategory.Power ||
                reportDefinition.OperationType == ReportCategory.Asset)
            {
                return true;
            }

            // A disabled IAVA license returns false here without publishing any message, so that
            // case fails silently.
            if (reportDefinition.OperationType == ReportCategory.VulnerabilityIava && reportDefinition.IsIava)
            {
                return MELRERO.Licensing.Protect.Licensing.IsIavaEnabled;
            }

            // With a null aggregator the denial is still returned, but no message is shown.
            if (eventAggregator != null)
            {
                eventAggregator.Publish(new OwnerErrorMessage(owner, FormResources.NotLicensedToPrintReport));
            }

            return false;
        }

        /// <summary>
        /// Appends a Criteria element that has only a dsName attribute and no dsOperator; the
        /// caller sets the value through InnerText.
        /// </summary>
        private static XmlElement CreateNode(XmlDocument xmlCriteria, XmlElement rootNode, string attributeValue)
        {
            var criteriaChildNode = (XmlElement)rootNode.AppendChild(xmlCriteria.CreateNode(XmlNodeType.Element, "Criteria", string.Empty));
            var xmlAttribute = xmlCriteria.CreateAttribute("dsName");
            xmlAttribute.Value = attributeValue;
            criteriaChildNode.Attributes.SetNamedItem(xmlAttribute);

            return criteriaChildNode;
        }

        /// <summary>
        /// advancedOnly decides whether the user edits the built options in the advanced filter
        /// dialog before the report runs, or whether they are used unchanged.
        /// </summary>
        private static Task GenerateReportInternalAsync(Form owner, Action<ErrorCode, string> completeCallback,
            XmlDocument criteria, XmlDocument linuxCriteria,
            ReportInput input, ManualReportDefinition reportDefinition,
            bool advancedOnly, bool aggregateQuery)
        {
            var xml = BuildReportOptionsXml(reportDefinition, input, aggregateQuery, criteria, linuxCriteria);

            Trace.Verbose("report assembly = {0}, report name = {1}, config = {2}", reportDefinition.AssemblyName,
                reportDefinition.ClassName, xml.OuterXml);

            ReportOptions reportOptions;
            if (advancedOnly)
            {
                reportOptions = ReportDriver.InteractiveGetAdvancedFilterCriteria(owner, reportDefinition.AssemblyName,
                    reportDefinition.ClassName, xml);
                // Cancelling the dialog reports UserCancelled right away and skips RunReportAsync.
                if (reportOptions == null)
                {
                    completeCallback(ErrorCode.UserCancelled, string.Empty);
                    return Task.CompletedTask;
                }
            }
            else
            {
                reportOptions = new ReportOptions(xml.OuterXml);
            }

            // Non-IAVA reports pass no report state.
            return RunReportAsync(owner, completeCallback, reportDefinition, reportOptions, null);
        }

        /// <summary>
        /// Turns a result code into the message given to callers. Success and UserCancelled give a
        /// null message; other codes get a localized text.
        /// </summary>
        private static Tuple<ErrorCode, string> LocalizeReturnCodes(ErrorCode errorCode, string message)
        {
            string localizedErrorMsg = null;
            switch (errorCode)
            {
                // LicenseFailed ignores the incoming message and names the application in a fixed
                // localized text.
                case ErrorCode.LicenseFailed:
                    var prettyName = PropertiesController.GetApplicationName();
                    localizedErrorMsg = string.Format(CultureInfo.CurrentCulture, FormResources.LicenseDoesNotAllowReport, prettyName);
                    break;

                case ErrorCode.Success:
                    break;

                case ErrorCode.UserCancelled:
                    break;

                // Any other code keeps the engine's message, unless it is null or whitespace, in
                // which case the generic report-failed text is used.
                default:
                    // if message is null generate a msg
                    localizedErrorMsg = string.IsNullOrWhiteSpace(message) ? FormResources.ReportFailed : message;
                    break;
            }

            return Tuple.Create(errorCode, localizedErrorMsg);
        }

        /// <summary>
        /// Shows a non-modal progress window while a work item generates the report. The wrapped
        /// callback passes results through LocalizeReturnCodes before they reach the caller.
        /// </summary>
        private static async Task RunReportAsync(Form owner, Action<ErrorCode, string> completeCallback,
            ManualReportDefinition reportDefinition, ReportOptions reportOptions, object reportState)
        {
            // Both the status window and the work item are disposed only after
            // ShowNonModalStatusAsync completes, so neither outlives the progress display.
            using (var status = new LongRunningTask(FormResources.GenerateReportTitle, true))
            using (var workItem = new WorkItemRunReport(reportDefinition.DisplayName,
                (ec, message) =>
                {
                    var results = LocalizeReturnCodes(ec, message);
                    completeCallback(results.Item1, results.Item2);
                }, reportDefinition, reportOptions, reportState))
            {
                // The work item is queued and progress is bound to the status window before the
                // window is shown for the controller.
                var controller = new WorkItemController(StateEventAggregator.Default);
                controller.AddWorkItem(workItem);
                controller.Bind((IProgress<StepProgress>)status);

                // ConfigureAwait(true) keeps disposal of the status window on the captured
                // context.
                await status.ShowNonModalStatusAsync(owner, controller).ConfigureAwait(true);
            }
        }
    }
}
