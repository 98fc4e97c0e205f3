/*
 * Builds a fixed catalogue of scheduled report definitions and exposes it as a read-only list.
 * Each private factory method returns one ScheduledReportDefinition set through object
 * initializers, and BuildReportInfo puts their results into one array. The static Lazy field runs
 * BuildReportInfo on the first read of ReportDefinitions, and every later read returns that same
 * array. Any filter flag a factory leaves unset stays false. AllowInformationalItems and
 * UseAggregateQuery keep their default of true unless a factory sets them.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.ReportEngine
{
    /// <summary>
    /// Static collection of scheduled report data, based on descriptive metadata attributes.
    /// </summary>
    public sealed class ScheduledReportDefinitions
    {
        /// <summary>
        /// Being a const, this value is fixed at compile time, so every factory can use it
        /// regardless of where static fields sit in the class.
        /// </summary>
        const string ReportAssembly = "ST.Protect.Reports";
        /// <summary>
        /// The array built once by BuildReportInfo. ReportDefinitions hands it out directly and
        /// does not copy it.
        /// </summary>
        private readonly ScheduledReportDefinition[] _reportDefinitions;

        /// <summary>
        /// Private, so the only instance is the one the Lazy field creates.
        /// </summary>
        private ScheduledReportDefinitions(ScheduledReportDefinition[] reportDefinitions)
        {
            _reportDefinitions = reportDefinitions;
        }

        /// <summary>
        /// Gets all available report info.
        /// </summary>
        public static IReadOnlyList<ScheduledReportDefinition> ReportDefinitions => _reportInfo.Value._reportDefinitions;

        /// <summary>
        /// Lazy with its default thread-safety mode runs BuildReportInfo once, even when threads
        /// race on the first access. If the factory throws, that exception is kept and thrown again
        /// on every later access.
        /// </summary>
        private static readonly Lazy<ScheduledReportDefinitions> _reportInfo = new Lazy<ScheduledReportDefinitions>(BuildReportInfo);

        /// <summary>
        /// The order here is the order callers see in ReportDefinitions. It differs from the order
        /// of the factory methods below. There are twelve entries, one per factory.
        /// </summary>
        private static ScheduledReportDefinitions BuildReportInfo() => new ScheduledReportDefinitions(new ScheduledReportDefinition[] {
            MachineOsListing(),
            ExecutiveSummary(),
            CondensedPatchListing(),
            DeploymentStatusByDeployment(),
            DetailedSummary(),
            EndOfLifeGroupedByProduct(),
            MachinesNotScanned(),
            MachineStatusByPatchCount(),
            WindowsDeploymentStatusByMachine(),
            WindowsExecutiveSummary(),
            MachineComplianceByIava(),
            MachineNoncomplianceByIava()
        });

        /// <summary>
        /// Enables seven of the eight filters; only FilterByDaysInPast stays false. It is the only
        /// definition here that turns AllowInformationalItems off. UseAggregateQuery = true matches
        /// the default.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition CondensedPatchListing()
        {
            return new ScheduledReportDefinition
            {
                OperationType = MELRERO.ReportEngine.ReportCategory.WindowsPatch,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.RptCondensedPatches",
                Description = MELRERO.ReportEngine.Properties.Resources.CondensedPatchListingDescription,
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.CondensedPatchListingDisplayName,
                Id = ReportId.CondensedPatchListing,
                AllowInformationalItems = false,
                FilterBySeverity = true,
                FilterByPatchResultType = true,
                FilterByMachineDomain = true,
                FilterByMachineIPRange = true,
                FilterByManagedGroupsAndCustomFields = true,
                FilterByMachineTypes = true,
                FilterByPatchGroups = true,
                UseAggregateQuery = true
            };
        }

        /// <summary>
        /// Only FilterByDaysInPast is enabled. Setting FilterByManagedGroupsAndCustomFields to
        /// false restates the default. Because neither AllowInformationalItems nor
        /// UseAggregateQuery is set, both stay true.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition DeploymentStatusByDeployment()
        {
            return new ScheduledReportDefinition
            {
                OperationType = MELRERO.ReportEngine.ReportCategory.WindowsPatch,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.RptDeploymentStatusByDeployment",
                Description = MELRERO.ReportEngine.Properties.Resources.DeploymentStatusByDeploymentDescription,
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.DeploymentStatusByDeploymentDisplayName,
                Id = ReportId.DeploymentStatusByDeployment,
                FilterByDaysInPast = true,
                FilterByManagedGroupsAndCustomFields = false
            };
        }

        /// <summary>
        /// Enables the domain, IP range and managed group filters. It is the only definition here
        /// that sets UseAggregateQuery to false; all the others keep it true.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition DetailedSummary()
        {
            return new ScheduledReportDefinition
            {
                OperationType = MELRERO.ReportEngine.ReportCategory.WindowsPatch,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.RptScanSummaryWithDetails",
                Description = MELRERO.ReportEngine.Properties.Resources.DetailedSummaryDescription,
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.DetailedSummaryDisplayName,
                Id = ReportId.DetailedSummary,
                FilterByMachineDomain = true,
                FilterByMachineIPRange = true,
                FilterByManagedGroupsAndCustomFields = true,
                UseAggregateQuery = false
            };
        }

        /// <summary>
        /// Enables the same three filters as DetailedSummary (domain, IP range, managed groups),
        /// but keeps UseAggregateQuery true. Setting it to true matches the default.
        /// </summary>
        private static ScheduledReportDefinition EndOfLifeGroupedByProduct()
        {
            return new ScheduledReportDefinition
            {
                OperationType = ReportCategory.WindowsPatch,
                Id = ReportId.EndOfLifeProduct,
                SelectionDisplayName = Properties.Resources.EndOfLifeProductTitle,
                Description = Properties.Resources.EndOfLifeProductDescription,
                ClassName = "ST.Protect.Reports.EndOfLifeByProduct",
                AssemblyName = ReportAssembly,

                FilterByMachineDomain = true,
                FilterByMachineIPRange = true,
                FilterByManagedGroupsAndCustomFields = true,
                UseAggregateQuery = true
            };
        }

        /// <summary>
        /// The only definition here whose OperationType is ReportCategory.Patch rather than a
        /// Windows category. No filter flag ends up true, so all eight filters stay off.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition ExecutiveSummary()
        {
            return new ScheduledReportDefinition
            {
                OperationType = MELRERO.ReportEngine.ReportCategory.Patch,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.RptExecutiveSummary",
                Description = MELRERO.ReportEngine.Properties.Resources.ExecutiveSummaryAllPlatformDescription,
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.ExecutiveSummaryAllPlatformDisplayName,
                Id = ReportId.AllPlatformExecutiveSummary,
                FilterByManagedGroupsAndCustomFields = false
            };
        }

        /// <summary>
        /// Uses ReportCategory.WindowsPatchIava and sets IsIava. It enables the same seven filters
        /// as CondensedPatchListing, but AllowInformationalItems stays true because it is not set.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition MachineComplianceByIava()
        {
            return new ScheduledReportDefinition
            {
                OperationType = ReportCategory.WindowsPatchIava,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.Iava.MachineComplianceByIava",
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.MachineComplianceByIava,
                Description = MELRERO.ReportEngine.Properties.Resources.MachineComplianceByIavaDescription,
                Id = ReportId.MachineComplianceIava,
                FilterBySeverity = true,
                FilterByPatchResultType = true,
                FilterByMachineDomain = true,
                FilterByMachineIPRange = true,
                FilterByManagedGroupsAndCustomFields = true,
                FilterByMachineTypes = true,
                FilterByPatchGroups = true,
                UseAggregateQuery = true,
                IsIava = true
            };
        }

        /// <summary>
        /// Has the same category, IsIava setting and filter flags as MachineComplianceByIava. Only
        /// ClassName, the two resource texts and Id differ.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition MachineNoncomplianceByIava()
        {
            return new ScheduledReportDefinition
            {
                OperationType = ReportCategory.WindowsPatchIava,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.Iava.MachineNoncomplianceByIava",
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.MachineNonComplianceByIava,
                Description = MELRERO.ReportEngine.Properties.Resources.MachineNonComplianceDescription,
                Id = ReportId.MachineNoncomplianceIava,
                FilterBySeverity = true,
                FilterByPatchResultType = true,
                FilterByMachineDomain = true,
                FilterByMachineIPRange = true,
                FilterByManagedGroupsAndCustomFields = true,
                FilterByMachineTypes = true,
                FilterByPatchGroups = true,
                UseAggregateQuery = true,
                IsIava = true
            };
        }

        /// <summary>
        /// Only FilterByManagedGroupsAndCustomFields is enabled; the other filters stay false and
        /// both defaults stay true.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition MachineOsListing()
        {
            return new ScheduledReportDefinition
            {
                OperationType = MELRERO.ReportEngine.ReportCategory.WindowsPatch,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.RptMachineOS",
                Description = MELRERO.ReportEngine.Properties.Resources.MachineOSListingDescription,
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.MachineOSListingDisplayName,
                Id = ReportId.MachineOsListing,
                FilterByManagedGroupsAndCustomFields = true
            };
        }

        /// <summary>
        /// Only FilterByDaysInPast ends up true. Setting FilterByManagedGroupsAndCustomFields to
        /// false restates the default.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition MachinesNotScanned()
        {
            return new ScheduledReportDefinition
            {
                OperationType = MELRERO.ReportEngine.ReportCategory.WindowsPatch,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.RptNotScanned",
                Description = MELRERO.ReportEngine.Properties.Resources.MachinesNotScannedDescription,
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.MachinesNotScannedDisplayName,
                Id = ReportId.MachinesNotScanned,
                FilterByManagedGroupsAndCustomFields = false,
                FilterByDaysInPast = true
            };
        }

        /// <summary>
        /// Enables the domain, IP range, managed group and machine type filters; patch, severity,
        /// result type and days-in-past filters stay off.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition MachineStatusByPatchCount()
        {
            return new ScheduledReportDefinition
            {
                OperationType = MELRERO.ReportEngine.ReportCategory.WindowsPatch,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.PatchDeploymentPercentByMachine",
                Description = MELRERO.ReportEngine.Properties.Resources.MachineStatusByPatchCountDescription,
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.MachineStatusByPatchCountDisplayName,
                Id = ReportId.MachineStatusByPatchCount,
                FilterByMachineDomain = true,
                FilterByMachineIPRange = true,
                FilterByManagedGroupsAndCustomFields = true,
                FilterByMachineTypes = true,
                UseAggregateQuery = true
            };
        }

        /// <summary>
        /// Enables six filters: domain, IP range, managed groups, machine types, days in past and
        /// patch groups. Severity and patch result type stay off. UseAggregateQuery is not set, so
        /// it stays true.
        /// </summary>
        private static ScheduledReportDefinition WindowsDeploymentStatusByMachine()
        {
            return new ScheduledReportDefinition
            {
                OperationType = ReportCategory.WindowsPatch,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.RptDeploymentStatusByMachine",
                Description = Properties.Resources.DeploymentStatusByMachineDescription,
                SelectionDisplayName = Properties.Resources.DeploymentStatusByMachineDisplayName,
                Id = ReportId.WindowsDeploymentStatusByMachine,
                FilterByMachineDomain = true,
                FilterByMachineIPRange = true,
                FilterByManagedGroupsAndCustomFields = true,
                FilterByMachineTypes = true,
                FilterByDaysInPast = true,
                FilterByPatchGroups = true
            };
        }

        /// <summary>
        /// Like ExecutiveSummary, no filter is enabled, but the category is WindowsPatch instead of
        /// Patch, and it uses its own description resource and Id.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static ScheduledReportDefinition WindowsExecutiveSummary()
        {
            return new ScheduledReportDefinition
            {
                OperationType = ReportCategory.WindowsPatch,
                AssemblyName = ReportAssembly,
                ClassName = "ST.Protect.Reports.RptWindowsExecutiveSummary",
                Description = MELRERO.ReportEngine.Properties.Resources.ExecutiveSummaryWindowsDescription,
                SelectionDisplayName = MELRERO.ReportEngine.Properties.Resources.ExecutiveSummaryDisplayName,
                Id = ReportId.WindowsExecutiveSummary,
                FilterByManagedGroupsAndCustomFields = false
            };
        }
    }
}
