/*
 * Builds a fixed catalogue of report definitions once, on first use, and hands it out as a
 * read-only list. Each private factory method returns a new ManualReportDefinition filled in by an
 * object initializer. The values it sets are filter switches, the report category, the automated
 * email filter, the assembly and class name as strings, resource-backed display text, a ReportId
 * and a sample image file name. BuildReportInfo calls all 37 factories in one array literal. The
 * Lazy field runs it on the first read of ReportDefinitions and returns the same array on every
 * later read.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.ReportEngine
{
	/// <summary>
	/// Sealed, with only a private constructor, so the one instance comes from BuildReportInfo
	/// through the Lazy field. Callers never hold an instance; they only see the static
	/// ReportDefinitions list.
	/// </summary>
	public sealed class ManualReportDefinitions
	{
		/// <summary>
		/// The reference is readonly, but the elements can still be changed by anything that holds
		/// the array. The order of the elements is the order of the array literal in
		/// BuildReportInfo, not the order in which the factory methods appear below.
		/// </summary>
		private readonly ManualReportDefinition[] _reportDefinitions;

		// ReSharper disable once InconsistentNaming
		internal const int HF_KM_LINK_TO_IAVA = 0x106000C;

		// ReSharper disable once InconsistentNaming
		internal const int HF_MISC_ASSET_MANAGEMENT = 0x108000D;

		// ReSharper disable once InconsistentNaming
		internal const int HF_MISC_POWER_MANAGEMENT = 0x108000E;

		// ReSharper disable once InconsistentNaming
		internal const int HF_SCAN_PERMITTED = 0x1010035;

		/// <summary>
		/// Only BuildReportInfo calls this constructor. It takes no copy, so the catalogue is
		/// exactly the array built there.
		/// </summary>
		private ManualReportDefinitions(ManualReportDefinition[] reportDefinitions)
		{
			// Stores the caller's array reference as it is, so the list exposed later is that very
			// array.
			_reportDefinitions = reportDefinitions;
		}
		#region Singleton

		/// <summary>
		/// The Lazy&lt;T&gt;(Func&lt;T&gt;) constructor uses ExecutionAndPublication mode.
		/// BuildReportInfo therefore runs at most once even when several threads read
		/// ReportDefinitions together, and later reads reuse the result. In that mode an exception
		/// thrown by the factory is cached and rethrown on each later access.
		/// </summary>
		private static readonly Lazy<ManualReportDefinitions> _reportInfo = new Lazy<ManualReportDefinitions>(BuildReportInfo);

		/// <summary>
		/// Reading this property forces the Lazy value, so the first access pays for building all
		/// definitions. Every later access returns the same array typed as IReadOnlyList. Any code
		/// that depends on an index into this list depends on the order of the array literal below.
		/// </summary>
		public static IReadOnlyList<ManualReportDefinition> ReportDefinitions => _reportInfo.Value._reportDefinitions;

		/// <summary>
		/// Calls every factory exactly once and wraps the results in a single array. Adding a new
		/// factory method has no effect until it is also listed in this array literal.
		/// </summary>
		private static ManualReportDefinitions BuildReportInfo()
		{
			// The array order here is the order callers see. A new entry placed anywhere but at
			// the end shifts the index of every entry after it. Nothing here checks that Id values
			// are distinct; each factory uses a different ReportId member, and a new one should do
			// the same.
			return new ManualReportDefinitions(
				new[]
				{
					SeatLicenseStatus(),
					MachineOSListing(),
					PowerStatus(),
					DeploymentStatusByMachine(),
					ExecutiveSummary(),
					MachinePatchStatusSummary(),
					CondensedPatchListing(),
					DeploymentDetail(),
					DeploymentPercentageByPatch(),
					DeploymentStatusByDeployment(),
					DetailedSummary(),
					EndOfLifeGroupedByProduct(),
					MachineInventory(),
					MachineStatusByPatchCount(),
					MachineStatusSummary(),
					MachinesByPatch(),
					MachinesNotScanned(),
					MissingProductLevels(),
					PatchAnnotationInformation(),
					PatchListing(),
					PatchStatusDetail(),
					PatchStatusSummary(),
					PatchesByMachine(),
					PatchesByMachineDetail(),
					TopTenMissingPatches(),
					TopTenVulnerableMachines(),
					WindowsDeploymentStatusByMachine(),
					WindowsExecutiveSummary(),
					MachineComplianceByIava(),
					MachineNoncomplianceByIava(),
					DeploymentPercentageByPatchIava(),
					DetailedSummaryIava(),
					MachineStatusByPatchCountIava(),
					PatchStatusDetailIava(),
                    MachineHardwareDetail(),
                    MachineSoftwareDetail(),
                    SoftwareCatalog()
				}
			);
		}

		#endregion

		#region Report Definitions

		/// <summary>
		/// Windows patch report with the scan filter and aggregate results enabled. It is the only
		/// factory that sets AllowProductLevelItemTypes, explicitly to false. The simple item and
		/// products filters are on, while the group, console and deployment filters are off.
		/// Automated email uses the Scan filter.
		/// </summary>
		private static ManualReportDefinition CondensedPatchListing()
		{
			// AssemblyName and ClassName are plain strings, so the compiler does not check them.
			// Renaming or moving the target class needs a matching change here.
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowProductLevelItemTypes = false,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = true,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.Scan,
				ClassName = "MELRERO.Protect.Reports.RptCondensedPatches",
				Description = Properties.Resources.CondensedPatchListingDescription,
				SelectionDisplayName = Properties.Resources.CondensedPatchListingDisplayName,
				Id = ReportId.CondensedPatchListing,
				SampleImageName = @"CondensedPatchListing_Sample.JPG"
			};
		}

		/// <summary>
		/// One of four definitions that turn AllowAggregateResults off. It is the only one that
		/// enables both the simple deployment filter and the simple group filter. The scan filter
		/// is off, and no automated email filter is applied.
		/// </summary>
		private static ManualReportDefinition DeploymentDetail()
		{
			// Display name and description come from numbered resource strings (str15371,
			// str15372). Changing those resources changes the text this report shows in selection.
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = false,
				AllowDaysFilter = 0,
				AllowScanFilter = false,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = true,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = true,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				ClassName = "MELRERO.Protect.Reports.RptDeploymentDetails",
				Description = Properties.Resources.str15372,
				SelectionDisplayName = Properties.Resources.str15371,
				Id = ReportId.DeploymentDetail,
				SampleImageName = @"DeploymentDetail_Sample.jpg"
			};
		}

		/// <summary>
		/// Windows patch report that allows aggregation and turns on the scan, console, item and
		/// products simple filters. The group and deployment filters are off. Its IAVA counterpart,
		/// DeploymentPercentageByPatchIava, reuses the same sample image file.
		/// </summary>
		private static ManualReportDefinition DeploymentPercentageByPatch()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = true,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = true,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				ClassName = "MELRERO.Protect.Reports.PatchDeploymentPercentByPatch",
				Description = Properties.Resources.str15411,
				SelectionDisplayName = Properties.Resources.str15387,
				Id = ReportId.DeploymentPercentageByPatch,
				SampleImageName = @"deppercentagebypatch_Sample.png"
			};
		}

		/// <summary>
		/// IAVA variant of DeploymentPercentageByPatch, placed in the WindowsPatchIava category
		/// with IsIava set to true. AllowDaysFilter, AllowScanFilter and AllowSimpleFilter are not
		/// set here, so they keep ManualReportDefinition's default values. The other simple filters
		/// match the non-IAVA version.
		/// </summary>
		private static ManualReportDefinition DeploymentPercentageByPatchIava()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatchIava,
				Id = ReportId.DeploymentPercentageByPatchIava,
				SelectionDisplayName = Properties.Resources.DeploymentPercentagebyPatchIAVA,
				Description = Properties.Resources.DeploymentPercentagebyPatchIAVADescription,
				SampleImageName = @"deppercentagebypatch_Sample.png",
				ClassName = "MELRERO.Protect.Reports.Iava.PatchDeploymentPercentByPatchWithIava",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = true,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
                IsIava = true,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = true
			};
		}

		/// <summary>
		/// Deployment-oriented Windows patch report with aggregation off and the deployment and
		/// scan filters on. The item, products and group filters are off. It is the only definition
		/// whose automated email filter is DeploymentAndScanMachineId.
		/// </summary>
		private static ManualReportDefinition DeploymentStatusByDeployment()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = false,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = true,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = false,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.DeploymentAndScanMachineId,
				ClassName = "MELRERO.Protect.Reports.RptDeploymentStatusByDeployment",
				Description = Properties.Resources.DeploymentStatusByDeploymentDescription,
				SelectionDisplayName = Properties.Resources.DeploymentStatusByDeploymentDisplayName,
				Id = ReportId.DeploymentStatusByDeployment,
				SampleImageName = @"DeploymentStatusByDeployment_Sample.jpg"
			};
		}

		/// <summary>
		/// Patch-category report whose Id is DeploymentStatusByMachineAllPlatforms and whose class
		/// sits in the AllPlatform namespace. It is one of two definitions that set
		/// AllowSimpleOSDistributionFilter to true, and the only one that sets
		/// AllowSimpleLinuxDeploymentFilter, explicitly to false. The advanced, scan, item,
		/// products and deployment filters are off.
		/// </summary>
		private static ManualReportDefinition DeploymentStatusByMachine()
		{
			// DisplayName and SelectionDisplayName use the same resource,
			// DeploymentStatusByMachineDisplayName. WindowsDeploymentStatusByMachine uses that
			// resource for its SelectionDisplayName too, so both entries show the same selection
			// text.
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = false,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = false,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = false,
				AllowSimpleLinuxDeploymentFilter = false,
				AllowSimpleOSDistributionFilter = true,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.Patch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.Deployment,
				ClassName = "MELRERO.Protect.Reports.AllPlatform.DeploymentStatusByMachine",
				Description = Properties.Resources.DeploymentStatusByMachineAllPlatformDescription,
				DisplayName = Properties.Resources.DeploymentStatusByMachineDisplayName,
				SelectionDisplayName = Properties.Resources.DeploymentStatusByMachineDisplayName,
				Id = ReportId.DeploymentStatusByMachineAllPlatforms,
				SampleImageName = @"DeploymentStatusByMachineAllPlatforms_Sample.jpg"
			};
		}

		/// <summary>
		/// Windows patch scan summary with the scan, item and console-free simple filters. Products
		/// and group filters are off, and automated email uses the Scan filter. ClassName points to
		/// RptScanSummaryWithDetails, which does not match the method name.
		/// </summary>
		private static ManualReportDefinition DetailedSummary()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.Scan,
				ClassName = "MELRERO.Protect.Reports.RptScanSummaryWithDetails",
				Description = Properties.Resources.DetailedSummaryDescription,
				SelectionDisplayName = Properties.Resources.DetailedSummaryDisplayName,
				Id = ReportId.DetailedSummary,
				SampleImageName = @"DetailedScanSummary_sample.jpg"
			};
		}

		/// <summary>
		/// IAVA counterpart of DetailedSummary. It differs from the base version by turning the
		/// console filter on and using AutomatedEmailFilter.None instead of Scan. AllowDaysFilter,
		/// AllowScanFilter and AllowSimpleFilter are left at their defaults.
		/// </summary>
		private static ManualReportDefinition DetailedSummaryIava()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatchIava,
				Id = ReportId.DetailedSummaryIava,
				SelectionDisplayName = Properties.Resources.DetailedSummaryIAVADisplayName,
				Description = Properties.Resources.DetailedSummaryIAVADescription,
				SampleImageName = @"DetailedScanSummary_sample.jpg",
				ClassName = "MELRERO.Protect.Reports.Iava.ScanSummaryWithDetails",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				IsIava = true,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = true
			};
		}

		/// <summary>
		/// Windows patch report whose Id is EndOfLifeProduct, with only the advanced and item
		/// filters enabled among those it sets. AllowDaysFilter, AllowScanFilter and
		/// AllowSimpleFilter are not assigned and keep their defaults.
		/// </summary>
		private static ManualReportDefinition EndOfLifeGroupedByProduct()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatch,
				Id = ReportId.EndOfLifeProduct,
				SelectionDisplayName = Properties.Resources.EndOfLifeProductTitle,
				Description = Properties.Resources.EndOfLifeProductDescription,
				SampleImageName = @"EndOfLifeByProduct_Sample.png",
				ClassName = "MELRERO.Protect.Reports.EndOfLifeByProduct",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// Patch-category (all-platform) executive summary. It is the only definition that sets
		/// ForceAggregateResults, to true, alongside AllowAggregateResults. It shares the
		/// SelectionDisplayName resource ExecutiveSummaryDisplayName with WindowsExecutiveSummary,
		/// but sets a separate DisplayName, so selection text alone does not tell the two apart.
		/// </summary>
		private static ManualReportDefinition ExecutiveSummary()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = false,
				AllowSimpleConsoleFilter = true,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = false,
				ForceAggregateResults = true,
				OperationType = ReportCategory.Patch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.ScanAndScanMachineId,
				ClassName = "MELRERO.Protect.Reports.RptExecutiveSummary",
				Description = Properties.Resources.ExecutiveSummaryAllPlatformDescription,
				SelectionDisplayName = Properties.Resources.ExecutiveSummaryDisplayName,
				DisplayName = Properties.Resources.ExecutiveSummaryAllPlatformDisplayName,
				Id = ReportId.AllPlatformExecutiveSummary,
				SampleImageName = @"ExecutiveSummary_Sample.png"
			};
		}

		/// <summary>
		/// IAVA compliance report with the group and products filters on, unlike most IAVA entries.
		/// Its flags match MachineNoncomplianceByIava exactly. The two differ only in Id,
		/// resources, sample image and ClassName.
		/// </summary>
		private static ManualReportDefinition MachineComplianceByIava()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatchIava,
				Id = ReportId.MachineComplianceIava,
				SelectionDisplayName = Properties.Resources.MachineComplianceByIava,
				Description = Properties.Resources.MachineComplianceByIavaDescription,
				SampleImageName = @"MachineComplianceByIava_Sample.png",
				ClassName = "MELRERO.Protect.Reports.Iava.MachineComplianceByIava",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleProductsFilter = true,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
                IsIava = true,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// WindowsAsset report with the scan and console filters on and automated email set to
		/// Scan. Its settings are identical to MachineSoftwareDetail apart from Id, resources,
		/// sample image and ClassName.
		/// </summary>
		private static ManualReportDefinition MachineHardwareDetail()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsAsset,
				Id = ReportId.MachineHardwareDetail,
				SelectionDisplayName = Properties.Resources.str20008,
				Description = Properties.Resources.str20009,
				SampleImageName = @"MachineHardwareDetailReport_Sample.png",
				ClassName = "MELRERO.Protect.Reports.AssetMachineHardwareDetailReport",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
                AutomatedEmailFilter = AutomatedEmailFilter.Scan,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = true,
				AllowScanFilter = true
			};
		}

		/// <summary>
		/// Windows patch inventory report that turns on every simple filter except group and
		/// deployment, and allows aggregation. Automated email uses the Scan filter.
		/// </summary>
		private static ManualReportDefinition MachineInventory()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = true,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = true,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.Scan,
				ClassName = "MELRERO.Protect.Reports.RptMachineInventory",
				Description = Properties.Resources.str15352,
				SelectionDisplayName = Properties.Resources.MachineInventory,
				Id = ReportId.MachineInventory,
				SampleImageName = @"MachineInventory_sample.jpg"
			};
		}

		/// <summary>
		/// Mirrors MachineComplianceByIava flag for flag, including the group and products filters
		/// on and the console filter off. Only the identifying values and target class differ.
		/// </summary>
		private static ManualReportDefinition MachineNoncomplianceByIava()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatchIava,
				Id = ReportId.MachineNoncomplianceIava,
				SelectionDisplayName = Properties.Resources.MachineNonComplianceByIava,
				Description = Properties.Resources.MachineNonComplianceDescription,
				SampleImageName = @"MachineNonComplianceByIava_Sample.jpg",
				ClassName = "MELRERO.Protect.Reports.Iava.MachineNoncomplianceByIava",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleProductsFilter = true,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
                IsIava = true,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// Machine-category listing with the scan and item filters on, and the console, products
		/// and group filters off. It is one of two Machine-category entries, with
		/// SeatLicenseStatus.
		/// </summary>
		private static ManualReportDefinition MachineOSListing()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.Machine,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				ClassName = "MELRERO.Protect.Reports.RptMachineOS",
				Description = Properties.Resources.MachineOSListingDescription,
				SelectionDisplayName = Properties.Resources.MachineOSListingDisplayName,
				Id = ReportId.MachineOsListing,
				SampleImageName = @"MachineOS_Sample.JPG"
			};
		}

		/// <summary>
		/// All-platform patch report with the advanced filter off. It is the only definition that
		/// sets AllowSimpleLinuxPatchGroupFilter, to true, and one of two that enable the OS
		/// distribution filter. The group and console filters are on, while the item and products
		/// filters are off.
		/// </summary>
		private static ManualReportDefinition MachinePatchStatusSummary()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = false,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = false,
				AllowSimpleConsoleFilter = true,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleLinuxPatchGroupFilter = true,
				AllowSimpleOSDistributionFilter = true,
				AllowSimpleItemFilter = false,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.Patch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				ClassName = "MELRERO.Protect.Reports.AllPlatform.RptMachinePatchStatusSummary",
				Description = Properties.Resources.MachinePatchStatusSummaryDescription,
				SelectionDisplayName = Properties.Resources.MachinePatchStatusSummary,
				Id = ReportId.MachinePatchStatusSummary,
				SampleImageName = @"MachinePatchStatusSummary_Sample.jpg"
			};
		}

		/// <summary>
		/// Windows patch report with scan, group, item and products filters all on and no automated
		/// email filter. Its Description resource is PatchStatusSortedByBulletinAndKb, not a name
		/// derived from the method.
		/// </summary>
		private static ManualReportDefinition MachinesByPatch()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = true,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				ClassName = "MELRERO.Protect.Reports.RptMachinesByPatch",
				SelectionDisplayName = Properties.Resources.str15385,
				Description = Properties.Resources.PatchStatusSortedByBulletinAndKb,
				Id = ReportId.MachinesByPatch,
				SampleImageName = @"MachinesByPatch_Sample.JPG"
			};
		}

		/// <summary>
		/// Windows patch report with the scan and item filters on. Automated email uses
		/// ScanAndScanMachineId. ClassName points to RptNotScanned.
		/// </summary>
		private static ManualReportDefinition MachinesNotScanned()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.ScanAndScanMachineId,
				ClassName = "MELRERO.Protect.Reports.RptNotScanned",
				Description = Properties.Resources.MachinesNotScannedDescription,
				SelectionDisplayName = Properties.Resources.MachinesNotScannedDisplayName,
				Id = ReportId.MachinesNotScanned,
				SampleImageName = @"NotScanned_Sample.JPG"
			};
		}

		/// <summary>
		/// Same flag set as MachineHardwareDetail, with scan and console filters on and automated
		/// email set to Scan. It differs only in Id, the str20010 and str20011 resources, sample
		/// image and ClassName.
		/// </summary>
		private static ManualReportDefinition MachineSoftwareDetail()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsAsset,
				Id = ReportId.MachineSoftwareDetail,
				SelectionDisplayName = Properties.Resources.str20010,
				Description = Properties.Resources.str20011,
				SampleImageName = @"MachineSoftwareDetailReport_Sample.png",
				ClassName = "MELRERO.Protect.Reports.AssetMachineSoftwareDetailReport",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
                AutomatedEmailFilter = AutomatedEmailFilter.Scan,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = true,
				AllowScanFilter = true
			};
		}

		/// <summary>
		/// Windows patch report whose ClassName is PatchDeploymentPercentByMachine, not a name
		/// matching the method. The IAVA variant uses a class with that same simple name in the
		/// Iava namespace, so the namespace prefix is the only thing that separates them.
		/// </summary>
		private static ManualReportDefinition MachineStatusByPatchCount()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = true,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.ScanAndScanMachineId,
				ClassName = "MELRERO.Protect.Reports.PatchDeploymentPercentByMachine",
				Description = Properties.Resources.MachineStatusByPatchCountDescription,
				SelectionDisplayName = Properties.Resources.MachineStatusByPatchCountDisplayName,
				Id = ReportId.MachineStatusByPatchCount,
				SampleImageName = @"machstatusbycount_Sample.jpg"
			};
		}

		/// <summary>
		/// IAVA version of MachineStatusByPatchCount. It keeps the console and item filters and
		/// uses AutomatedEmailFilter.None instead of ScanAndScanMachineId. AllowDaysFilter,
		/// AllowScanFilter and AllowSimpleFilter keep their defaults.
		/// </summary>
		private static ManualReportDefinition MachineStatusByPatchCountIava()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatchIava,
				Id = ReportId.MachineStatusByPatchCountIava,
				SelectionDisplayName = Properties.Resources.MachineStatusbyPatchCountIAVA,
				Description = Properties.Resources.MachineStatusbyPatchCountIAVADescription,
				SampleImageName = @"machstatusbycount_Sample.jpg",
				ClassName = "MELRERO.Protect.Reports.Iava.PatchDeploymentPercentByMachine",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
                IsIava = true,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = true
			};
		}

		/// <summary>
		/// Windows patch report with the scan, console and item filters on, and automated email set
		/// to Scan. Its display text comes from the numbered resources str15353 and str15354.
		/// </summary>
		private static ManualReportDefinition MachineStatusSummary()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = true,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.Scan,
				ClassName = "MELRERO.Protect.Reports.RptMachineStatus",
				Description = Properties.Resources.str15354,
				SelectionDisplayName = Properties.Resources.str15353,
				Id = ReportId.MachineStatusSummary,
				SampleImageName = @"MachinePatchStatus_Sample.jpg"
			};
		}

		/// <summary>
		/// Id is MissingServicePacks and ClassName is RptMissingSP, while the selection name
		/// resource is MissingProductLevel. The group, item, products and scan filters are all on.
		/// </summary>
		private static ManualReportDefinition MissingProductLevels()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = true,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				ClassName = "MELRERO.Protect.Reports.RptMissingSP",
				Description = Properties.Resources.str15390,
				SelectionDisplayName = Properties.Resources.MissingProductLevel,
				Id = ReportId.MissingServicePacks,
				SampleImageName = @"MissingSP_Sample.JPG"
			};
		}

		/// <summary>
		/// It is the only definition that sets DefaultToAnnotatedOnly, to true. The group, item and
		/// products filters are on, and the scan filter is off.
		/// </summary>
		private static ManualReportDefinition PatchAnnotationInformation()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = false,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = true,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				ClassName = "MELRERO.Protect.Reports.RptPatchInformation",
				DefaultToAnnotatedOnly = true,
				Description = Properties.Resources.str15392,
				SelectionDisplayName = Properties.Resources.str15391,
				Id = ReportId.PatchAnnotationInformation,
				SampleImageName = @"PatchAnnotation_Sample.JPG"
			};
		}

		/// <summary>
		/// One of four Windows patch definitions (with PatchesByMachineDetail, PatchListing and
		/// PatchStatusDetail) that share an identical flag set: advanced, item, group and products
		/// on; deployment and console off. None of the four sets the days, scan or simple filter.
		/// </summary>
		private static ManualReportDefinition PatchesByMachine()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatch,
				Id = ReportId.PatchesByMachine,
				SelectionDisplayName = Properties.Resources.str15401,
				Description = Properties.Resources.str15402,
				SampleImageName = @"PatchesByMachine_Sample.JPG",
				ClassName = "MELRERO.Protect.Reports.RptPatchByComputer",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleProductsFilter = true,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// Same flags as PatchesByMachine. It differs only in Id, the str15403 and str15404
		/// resources, sample image and ClassName.
		/// </summary>
		private static ManualReportDefinition PatchesByMachineDetail()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatch,
				Id = ReportId.PatchesByMachineDetail,
				SelectionDisplayName = Properties.Resources.str15403,
				Description = Properties.Resources.str15404,
				SampleImageName = @"PatchesByMachineDetail_Sample.JPG",
				ClassName = "MELRERO.Protect.Reports.RptPatchByComputerDetail",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleProductsFilter = true,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// Shares the flag set of PatchesByMachine. Its text comes from named resources rather than
		/// numbered ones.
		/// </summary>
		private static ManualReportDefinition PatchListing()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatch,
				Id = ReportId.PatchListing,
				SelectionDisplayName = Properties.Resources.PatchListing,
				Description = Properties.Resources.PatchListingReportDescription,
				SampleImageName = @"PatchListing_Sample.JPG",
				ClassName = "MELRERO.Protect.Reports.RptPatchListing",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleProductsFilter = true,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// Same flags as PatchesByMachine. PatchStatusDetailIava copies it, adding only the IAVA
		/// category and IsIava.
		/// </summary>
		private static ManualReportDefinition PatchStatusDetail()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatch,
				Id = ReportId.PatchStatusDetail,
				SelectionDisplayName = Properties.Resources.str15357,
				Description = Properties.Resources.str15358,
				SampleImageName = @"PatchSampleDetails_Sample.jpg",
				ClassName = "MELRERO.Protect.Reports.RptPatchStatusDetail",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleProductsFilter = true,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// The IAVA counterpart of PatchStatusDetail. It sets the same flags, plus the
		/// WindowsPatchIava category and IsIava = true, and reuses the same sample image file.
		/// </summary>
		private static ManualReportDefinition PatchStatusDetailIava()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatchIava,
				Id = ReportId.PatchStatusDetailIava,
				SelectionDisplayName = Properties.Resources.PatchStatusDetailIAVA,
				Description = Properties.Resources.PatchStatusDetailIAVADescription,
				SampleImageName = @"PatchSampleDetails_Sample.jpg",
				ClassName = "MELRERO.Protect.Reports.Iava.PatchStatusDetailWithIava",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = true,
				AllowSimpleProductsFilter = true,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
                IsIava = true,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// Windows patch report with the group and products filters off and automated email set to
		/// ScanAndScanMachineId. The days, scan and simple filters are left at their defaults.
		/// </summary>
		private static ManualReportDefinition PatchStatusSummary()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatch,
				Id = ReportId.PatchStatusSummary,
				SelectionDisplayName = Properties.Resources.str15359,
				Description = Properties.Resources.str15360,
				SampleImageName = @"PatchStatusSummary_Sample.jpg",
				ClassName = "MELRERO.Protect.Reports.RptPatchStatusSummary",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.ScanAndScanMachineId,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// The only definition in the Power category. It is one of the four with
		/// AllowAggregateResults false. The scan and console filters are on.
		/// </summary>
		private static ManualReportDefinition PowerStatus()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.Power,
				Id = ReportId.PowerStatus,
				SelectionDisplayName = Properties.Resources.PowerStatusReportTitle,
				Description = Properties.Resources.PowerStatusReportDescription,
				SampleImageName = @"PowerStatusReport_Sample.png",
				ClassName = "MELRERO.Protect.Reports.PowerStatus.PowerStatusReport",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				AllowAggregateResults = false,
				AllowSimpleConsoleFilter = true,
				AllowScanFilter = true
			};
		}

		/// <summary>
		/// Machine-category report with AllowSimpleFilter explicitly false, the only definition to
		/// set it so. Every filter switch it assigns is false; only AllowAggregateResults is true.
		/// </summary>
		private static ManualReportDefinition SeatLicenseStatus()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = false,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = false,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = false,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = false,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.Machine,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				ClassName = "MELRERO.Protect.Reports.RptDeploymentSeats",
				Description = Properties.Resources.str15376,
				SelectionDisplayName = Properties.Resources.str15375,
				Id = ReportId.SeatLicenseStatus,
				SampleImageName = @"DeploySeats_Sample.JPG"
			};
		}

		/// <summary>
		/// WindowsAsset report with the console filter on. Unlike the two machine detail asset
		/// reports, it sets AllowScanFilter false and uses AutomatedEmailFilter.None.
		/// </summary>
		private static ManualReportDefinition SoftwareCatalog()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsAsset,
				Id = ReportId.SoftwareCatalog,
				SelectionDisplayName = Properties.Resources.str20006,
				Description = Properties.Resources.str20007,
				SampleImageName = @"SoftwareCatalogReport_Sample.png",
				ClassName = "MELRERO.Protect.Reports.AssetSoftwareCatalogReport",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = true,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.None,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = true,
				AllowScanFilter = false
			};
		}

		/// <summary>
		/// Windows patch report with the advanced filter off and the item filter on. Automated
		/// email uses the Scan filter.
		/// </summary>
		private static ManualReportDefinition TopTenMissingPatches()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatch,
				Id = ReportId.TopTenMissingPatches,
				SelectionDisplayName = Properties.Resources.str15361,
				Description = Properties.Resources.str15362,
				SampleImageName = @"TopTenMissing_Sample.jpg",
				ClassName = "MELRERO.Protect.Reports.RptTopTenMissingPatches",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.Scan,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = false
			};
		}

		/// <summary>
		/// Like TopTenMissingPatches, with the advanced filter off. It also turns the console
		/// filter on and uses ScanAndScanMachineId for automated email.
		/// </summary>
		private static ManualReportDefinition TopTenVulnerableMachines()
		{
			return new ManualReportDefinition
			{
				OperationType = ReportCategory.WindowsPatch,
				Id = ReportId.TopTenVulnerableMachines,
				SelectionDisplayName = Properties.Resources.str15363,
				Description = Properties.Resources.str15364,
				SampleImageName = @"TopTenVulnerable_Sample.jpg",
				ClassName = "MELRERO.Protect.Reports.RptTopTenVulnerableMachines",
				AssemblyName = "MELRERO.Protect.Reports",
				AllowAdvancedFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleProductsFilter = false,
				AllowSimpleDeploymentFilter = false,
				AutomatedEmailFilter = AutomatedEmailFilter.ScanAndScanMachineId,
				AllowAggregateResults = true,
				AllowSimpleConsoleFilter = true
			};
		}

		/// <summary>
		/// Windows-only deployment-by-machine report, with Id WindowsDeploymentStatusByMachine. It
		/// enables the deployment and scan filters and disables aggregation. Automated email uses
		/// the Deployment filter, the same as the all-platform DeploymentStatusByMachine.
		/// </summary>
		private static ManualReportDefinition WindowsDeploymentStatusByMachine()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = false,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = false,
				AllowSimpleDeploymentFilter = true,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = false,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.Deployment,
				ClassName = "MELRERO.Protect.Reports.RptDeploymentStatusByMachine",
				Description = Properties.Resources.DeploymentStatusByMachineDescription,
				SelectionDisplayName = Properties.Resources.DeploymentStatusByMachineDisplayName,
				Id = ReportId.WindowsDeploymentStatusByMachine,
				SampleImageName = @"DeploymentStatusByMachine_Sample.jpg"
			};
		}

		/// <summary>
		/// Windows patch executive summary. Unlike the all-platform ExecutiveSummary, it turns the
		/// scan filter on, does not set ForceAggregateResults and leaves DisplayName unset. It
		/// shares that report's SelectionDisplayName resource.
		/// </summary>
		private static ManualReportDefinition WindowsExecutiveSummary()
		{
			return new ManualReportDefinition
			{
				AllowAdvancedFilter = true,
				AllowAggregateResults = true,
				AllowDaysFilter = 0,
				AllowScanFilter = true,
				AllowSimpleConsoleFilter = true,
				AllowSimpleDeploymentFilter = false,
				AllowSimpleFilter = true,
				AllowSimpleGroupFilter = false,
				AllowSimpleItemFilter = true,
				AllowSimpleProductsFilter = false,
				OperationType = ReportCategory.WindowsPatch,
				AssemblyName = "MELRERO.Protect.Reports",
				AutomatedEmailFilter = AutomatedEmailFilter.ScanAndScanMachineId,
				ClassName = "MELRERO.Protect.Reports.RptWindowsExecutiveSummary",
				Description = Properties.Resources.ExecutiveSummaryWindowsDescription,
				SelectionDisplayName = Properties.Resources.ExecutiveSummaryDisplayName,
				Id = ReportId.WindowsExecutiveSummary,
				SampleImageName = @"WindowsExecutiveSummary_Sample.jpg"
			};
		}

		#endregion Report Definitions
	}
}
