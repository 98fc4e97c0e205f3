using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MELRERO.Core;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;
using MELRERO.Telemetry.Protect;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using System.Threading;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Provides help methods to run reports.
    /// </summary>
    public static class ReportDriver
    {
        /// <summary>
        /// Retrieve the message from a report exception. Could be the message member or inner
        /// exception member if it is a out of memory exception.
        /// </summary>
        /// <param name="ex">report exception instance.</param>
        public static string ExtractErrorMessage(ReportException ex)
        {
            Argument.NotNull(ex, "ex");

            // A non-empty top-level message always wins, even when an inner exception exists.
            if (!string.IsNullOrEmpty(ex.Message))
            {
                return ex.Message;
            }
            if (ex.InnerException != null)
            {
                // Out-of-memory failures get a friendly resource text instead of the raw runtime
                // message, and are traced as an error.
                if (ex.InnerException is OutOfMemoryException)
                {
                    Trace.Error("Report generation failed due to out of memory exception");
                    return Resources.NotEnoughAvailableMemoryReports;
                }
                else
                {
                    return ex.InnerException.Message;
                }
            }
            // An empty string means no message could be found, not that the report succeeded.
            return string.Empty;
        }

        /// <summary>
        /// Runs and displays the report asynchronously
        /// </summary>
        /// <param name="assemblyName">assembly to run a report from</param>
        /// <param name="className">name of the class containing the report</param>
        /// <param name="reportOptionsXml">report options (xml)</param>
        /// <param name="title">report title</param>
        /// <param name="state">additional report state</param>
        /// <param name="eventAggregator">The EventAggregator instance</param>
        /// <param name="cancellationToken">The cancellation token instance</param>
        /// <returns>task producing the in-memory report result</returns>
        public static Task<InMemoryReportResult> GenerateAndDisplayReportAsync(string assemblyName, string className,
            ReportOptions reportOptionsXml, string title, object state, IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // The report starts on a background task as soon as this is called. The caller only
            // receives the task.
            Task<InMemoryReportResult> reportTask = RunReportAsync(new ReportConfiguration(
                assemblyName, className, reportOptionsXml, title, state), cancellationToken);
            
            // Faults are routed to the event aggregator, so the caller does not have to observe
            // the exception itself.
            reportTask.AddOnFaulted(eventAggregator);
            
            return reportTask;
        }

        /// <summary>
        /// Prompts the user to choose report start and end dates and return the updated report
        /// options.
        /// </summary>
        /// <param name="owner">window to be the parent of this operation.</param>
        /// <param name="assemblyName">name of an assembly containing the report</param>
        /// <param name="className">simple class name of report</param>
        /// <param name="reportOptions">report options specifying type, sort order and filters</param>
        /// <returns>report options set according to user criteria or null if cancelled</returns>
        public static ReportOptions InteractiveGetAdvancedFilterCriteria(IWin32Window owner, 
            string assemblyName, string className, XmlDocument reportOptions)
        {
            Argument.NotNull(reportOptions, "reportOptions");

            // This is a snapshot taken before the dialog. It keeps the original criteria so they
            // can be put back after the dialog overwrites FilterCriteria.
            ReportOptions targetRo = new ReportOptions(reportOptions.OuterXml);

            // For the default report id the definition is matched by class name, otherwise by id.
            // First throws if nothing matches.
            ManualReportDefinition definition = targetRo.ReportId == ReportId.Default ?
                ManualReportDefinitions.ReportDefinitions.First(candidate => candidate.ClassName == className) 
                : ManualReportDefinitions.ReportDefinitions.First(
                    candidate => candidate.Id == targetRo.ReportId);

            using (ReportFilter filterForm = new ReportFilter())
            {
                IReport selectedReport = ReportRunner.GetReportFromAssembly(assemblyName, className);

                // Any result other than OK, including closing the dialog, cancels the operation,
                // and reportOptions is left unmodified.
                if (filterForm.GetCriteriaFromUser(owner, selectedReport.SelectAvailableCriteriaFields(), targetRo.ReportType, definition)
                        != DialogResult.OK)
                    return null;

                XmlElement rootElement = reportOptions.DocumentElement;

                XmlNode filterCriteriaNode = reportOptions.SelectSingleNode(
                    "/ReportOptions/FilterCriteria");
                // The element is created when absent. If the document has no root it stays
                // detached and its content is lost from the output.
                if (filterCriteriaNode == null)
                {
                    filterCriteriaNode = reportOptions.CreateElement("FilterCriteria");
                    if (rootElement != null)
                    {
                        rootElement.AppendChild(filterCriteriaNode);
                    }
                }
                // This replaces all existing criteria with the user's dialog selections.
                filterCriteriaNode.InnerXml = filterForm.SettingsXml;

                // The dialog output does not keep the bulletin and QNumber filters the report was
                // opened with, so they are appended again from the snapshot.
                ReApplyInitialFilter(targetRo, filterCriteriaNode, "patchBulletinID");
                ReApplyInitialFilter(targetRo, filterCriteriaNode, "patchQNumbers");

                XmlNode useAggregateQueryNode = reportOptions.SelectSingleNode(
                    "/ReportOptions/UseAggregateQuery");

                if (useAggregateQueryNode == null)
                {
                    useAggregateQueryNode = reportOptions.CreateElement("UseAggregateQuery");
                    if (rootElement != null)
                    {
                        rootElement.AppendChild(useAggregateQueryNode);
                    }
                }
                // XmlConvert writes "true" or "false", the XML Schema boolean form.
                useAggregateQueryNode.InnerXml = XmlConvert.ToString(filterForm.UseAggregateQuery);

            }
            // The caller's XmlDocument is modified in place, and a fresh ReportOptions is parsed
            // from the updated document.
            return new ReportOptions(reportOptions.OuterXml);
        }

        /// <summary>
        /// Does nothing when the snapshot never had this criterion.
        /// </summary>
        private static void ReApplyInitialFilter(ReportOptions ro, XmlNode filterNode, string criteriaName)
        {
            Criteria criteria = ro.CriteriaGroup.GetCriteria(criteriaName);

            if (criteria != null)
            {
                filterNode.AppendChild(SerializeCriteria(filterNode.OwnerDocument, criteria));
            }
        }

        private static Task<InMemoryReportResult> RunReportAsync(ReportConfiguration
            config, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.Run(() => Run(config), cancellationToken);

            InMemoryReportResult Run(ReportConfiguration configuration)
            {
                IReport report = null;

                byte[] fileContents = null;

                // One event name per report class, used both for the run counter and for the timed
                // operation.
                string telemetryEventType = "report.run." + config.ClassName;

                // Usage is counted before generation, so failed or cancelled runs are counted too.
                TelemetryTracker.AddEvent(telemetryEventType, null);

                TelemetryTracker.TraceOperation( () =>
                {
                    (report, fileContents) = ReportRunner.GeneratePdfReportInMemory(config.Assembly, config.ClassName, 
                        config.Options, config.State, cancellationToken);
                }, telemetryEventType );

                // Report and PDF bytes stay null if the traced operation did not assign them.
                return new InMemoryReportResult(report, configuration.Title, fileContents);
            }
        }

        /// <summary>
        /// The element shape (dsName, dsOperator, text value) must match what the dialog writes
        /// into FilterCriteria so both parse alike.
        /// </summary>
        private static XmlElement SerializeCriteria(XmlDocument ownerDoc, CriteriaBase criteria)
        {
            XmlElement criteriaNode = ownerDoc.CreateElement("Criteria");
            criteriaNode.SetAttribute("dsName", criteria.SqlIdentifier);
            criteriaNode.SetAttribute("dsOperator", criteria.ComparisonOperator);
            criteriaNode.InnerText = criteria.ValueAsString;

            return criteriaNode;
        }
    }
}
