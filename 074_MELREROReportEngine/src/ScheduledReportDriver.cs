/*
 * Runs a scheduled report into a file. GenerateReportAsync builds a ReportOptions XML document
 * from the definition. ConvertInstructionsAndRunAsync then loads the report class, reads its
 * criteria metadata and fills FilterCriteria with a CriteriaGroup that
 * MapScheduledSettingsToReportSettings builds from the definition's filter flags, the DTO and the
 * run state. The report then runs on a thread-pool task under the configured culture and is
 * exported to a time-stamped file in the temporary reports directory.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.XPath;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using GrapeCity.ActiveReports.Document;
using MELRERO.Core;
using MELRERO.Data.Protect.Application;
using MELRERO.Data.Protect.Patches;
using MELRERO.ReportEngine.Properties;

namespace MELRERO.ReportEngine
{
    public static class ScheduledReportDriver
    {
        /// <summary>
        /// Wraps a joined value list in parentheses for IN and NOT IN, for example "( 3, 4 )".
        /// </summary>
        private const string DefaultFormatStringInCriteria = "( {0} )";

        /// <summary>
        /// Generates a scheduled report to a file.
        /// </summary>
        /// <param name="reportDefinition">The report definition to generate.</param>
        /// <param name="reportConfiguration">The DTO that contains the scheduled report options.</param>
        public static Task<FileReportResult> GenerateReportAsync(
            ScheduledReportDefinition reportDefinition,
            ScheduledReportDto reportConfiguration,
            ScheduledReportState state, CancellationToken cancellationToken)
        {
            Argument.NotNull(reportDefinition, "reportDefinition");
            Argument.NotNull(reportConfiguration, "reportConfiguration");
            Argument.NotNull(state, "state");

            XmlDocument reportOptions = BuildReportOptionsXml(reportDefinition);
            Trace.Out().Verbose("report assembly = {0}, report name = {1}, config = {2}", reportDefinition.AssemblyName, reportDefinition.ClassName, reportOptions.OuterXml);

            // Everything up to Task.Run in ConvertInstructionsAndRunAsync runs on the caller's
            // thread. Failures there, such as loading the report class, are thrown from this call
            // instead of faulting the returned task.
            return ConvertInstructionsAndRunAsync(reportDefinition, reportConfiguration, state, reportOptions, cancellationToken);
        }

        private static void AddIpRangeSettings(ScheduledReportDto reportConfiguration, XmlDocument settingsXmlDoc, XmlNode criteriaRoot)
        {
            // Both bounds must be present; if either is missing, no IP filter is added.
            // IPAddress.Parse throws FormatException for text that is not an address, and ToString
            // writes the parsed address back in its standard form.
            if (string.IsNullOrEmpty(reportConfiguration.IPRangeLower) || string.IsNullOrEmpty(reportConfiguration.IPRangeUpper)) return;

            string ipRangeLower = IPAddress.Parse(reportConfiguration.IPRangeLower).ToString();
            string ipRangeUpper = IPAddress.Parse(reportConfiguration.IPRangeUpper).ToString();
            
            // We want a group that looks like:
            // <CriteriaGroup link="and|or">
            //  <Criteria dsName="ipAddress" dsOperator=">=|<">*.*.*.*</Criteria>
            //  <Criteria dsName="ipAddress" dsOperator="<=|>">*.*.*.*</Criteria>
            // </CriteriaGroup>
            XmlElement ipRangeGroup = settingsXmlDoc.CreateElement("CriteriaGroup");
            // Include keeps addresses inside the range (>= lower and <= upper). Exclude keeps
            // those outside it, which becomes (ipAddress < lower or ipAddress > upper).
            ipRangeGroup.SetAttribute("link", reportConfiguration.IPRangeFilterStyle == FilterStyle.Include ? "and" : "or");
            criteriaRoot.AppendChild(ipRangeGroup);

            XmlElement lowerIp = settingsXmlDoc.CreateElement("Criteria");
            lowerIp.SetAttribute("dsName", "ipAddress");

            XmlElement upperIp = settingsXmlDoc.CreateElement("Criteria");
            upperIp.SetAttribute("dsName", "ipAddress");

            if (reportConfiguration.IPRangeFilterStyle == FilterStyle.Include)
            {
                lowerIp.SetAttribute("dsOperator", ">=");
                lowerIp.InnerText = ipRangeLower;
            
                upperIp.SetAttribute("dsOperator", "<=");
                upperIp.InnerText = ipRangeUpper;
            }
            else // Exclude
            {
                lowerIp.SetAttribute("dsOperator", "<");
                lowerIp.InnerText = ipRangeLower;
            
                upperIp.SetAttribute("dsOperator", ">");
                upperIp.InnerText = ipRangeUpper;
            }

            ipRangeGroup.AppendChild(lowerIp);
            ipRangeGroup.AppendChild(upperIp);
        }

        private static void AddMachineTypesCriteria(
            ScheduledReportDefinition reportDefinition,
            ScheduledReportDto reportConfiguration,
            XmlDocument settingsXmlDoc,
            XmlNode criteriaRoot)
        {
            if (!reportDefinition.FilterByMachineTypes)
            {
                return;
            }

            // MachineTypes is used as a bit mask; zero means no type was chosen, and no filter is
            // added.
            var activeMachineTypes = (int)reportConfiguration.MachineTypes;
            if (activeMachineTypes == 0)
            {
                return;
            }

            // This produces a group that looks like:
            // <CriteriaGroup link="or">
            //  <Criteria dsName="smachServerType" dsOperator="&">[int]</Criteria>
            // </CriteriaGroup>          
            XmlElement machineTypeGroup = settingsXmlDoc.CreateElement("CriteriaGroup");
            // With only one child in the group, the or link never appears in the output.
            machineTypeGroup.SetAttribute("link", "or");
            criteriaRoot.AppendChild(machineTypeGroup);

            XmlElement machineTypesCriteria = settingsXmlDoc.CreateElement("Criteria");
            machineTypesCriteria.SetAttribute("dsName", "smachServerType");
            machineTypesCriteria.SetAttribute("dsOperator", "&");
            // The whole test sits in the text because Criteria renders as "dsName dsOperator
            // text". Include with mask 6 gives "smachServerType & 6 <> 0 " (any chosen bit set),
            // and Exclude gives "smachServerType & 6 = 0 " (none set).
            if (reportConfiguration.MachineTypeFilterStyle == FilterStyle.Include)
            {
                machineTypesCriteria.InnerText = activeMachineTypes + " <> 0 ";
            }
            else
            {
                machineTypesCriteria.InnerText = activeMachineTypes + " = 0 ";
            }

            machineTypeGroup.AppendChild(machineTypesCriteria);
        }

        private static void AddNullableNumericCriteria(string columnName, int defaultValue, IReadOnlyCollection<int> values, bool includeItemsInList, XmlNode criteriaRootXmlNode, XmlDocument settingsXmlDoc)
        {
            // Nullable columns are compared through ISNULL(column, defaultValue), so NULL rows
            // match an IN list when defaultValue is in that list.
            AppendInCriteria(columnName, true, defaultValue, values, includeItemsInList, criteriaRootXmlNode, DefaultFormatStringInCriteria, settingsXmlDoc);
        }

        private static void AddNumericCriteria(string columnName, IReadOnlyCollection<int> entityIds, bool includeItemsInList, XmlNode criteriaRootXmlNode, XmlDocument settingsXmlDoc)
        {
            // The -1 default takes effect only if -1 is among the ids, which then lets NULL keys
            // match. For example, ids -1 and 5 give ISNULL(mmKey, -1) IN ( -1, 5 ).
            AppendInCriteria(columnName, false, -1, entityIds, includeItemsInList, criteriaRootXmlNode, DefaultFormatStringInCriteria, settingsXmlDoc);
        }

        private static void AddPatchProperties(ScheduledReportDto reportConfiguration, XmlNode criteriaRoot, XmlDocument settingsXmlDoc)
        {
            if (reportConfiguration.PatchProperties == null || reportConfiguration.PatchProperties.Length == 0) return;
            
            string formatMask = DefaultFormatStringInCriteria;
            // When any chosen type is ItemType.Content, the list gets an extra leading 1 ahead of
            // the chosen values. A null or empty PatchProperties adds no filter at all.
            if (reportConfiguration.PatchProperties.Any((patchType) => { return patchType == ItemType.Content; })) { formatMask = "( 1, {0} )"; }

            // itemType is handled as nullable, with NULL item types compared as 255.
            AppendInCriteria("itemType", true, 0xFF, reportConfiguration.PatchProperties.Cast<int>().ToArray(),
                reportConfiguration.PatchPropertiesFilterStyle == FilterStyle.Include,
                criteriaRoot, formatMask, settingsXmlDoc);
        }

        private static void AddStringCriteria(string columnName, IReadOnlyCollection<string> values, bool includeItemsInList, XmlNode criteriaRootXmlNode, XmlDocument settingsXmlDoc)
        {
            AppendInCriteria(columnName, values, includeItemsInList, criteriaRootXmlNode, DefaultFormatStringInCriteria, settingsXmlDoc);
        }

        private static void AppendDateCriteria(ScheduledReportDto reportConfiguration, XPathNavigator nav, XmlNode criteriaRoot, XmlDocument settingsXmlDoc)
        {
            // The cutoff counts back from the current UTC time, so DeploymentDays 7 keeps rows at
            // or after the same moment seven days earlier.
            DateTime filterDate = DateTime.UtcNow.AddDays(-reportConfiguration.DeploymentDays);
            XmlElement dateCriteria = settingsXmlDoc.CreateElement("Criteria");
            // scanDate is used only if the report metadata lists it as a filterable FilterItem;
            // otherwise pdDateTime is used, which is always the case for empty metadata.
            bool machineStateAvailable = nav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='scanDate' and @dsAllowFilter='1']") != null;
            dateCriteria.SetAttribute("dsName", machineStateAvailable ? "scanDate" : "pdDateTime");
            dateCriteria.SetAttribute("dsOperator", ">=");
            dateCriteria.InnerText = filterDate.MakeDelimitedLocaleSafeDate();
            criteriaRoot.AppendChild(dateCriteria);
        }

        private static void AppendInCriteria(string keyName, IReadOnlyCollection<string> values, bool includeItemsInList, XmlNode criteriaRootXmlNode, string formatMask, XmlDocument settingsXmlDoc)
        {
            // An empty list adds nothing, so no empty IN ( ) is ever written.
            if ( values.Count == 0 ) return;

            // Each value is quoted here, with single quotes doubled, because the Criteria carries
            // no dsDelimitAsType and its text is inserted as is. For example, A and B'C become
            // 'A', 'B''C'.
            string items = string.Join(", ", values.Select(id => string.Format(CultureInfo.InvariantCulture, "'{0}'", id.Replace("'", "''"))));

            // The cast requires the criteria root to be an XmlElement; any other node type throws
            // InvalidCastException.
            var parent = (XmlElement)criteriaRootXmlNode;
            XmlElement element = settingsXmlDoc.CreateElement("Criteria");
            element.SetAttribute("dsName", keyName);
            element.SetAttribute("dsOperator", includeItemsInList ? "IN" : "NOT IN");

            element.InnerText = string.Format(
                CultureInfo.InvariantCulture,
                formatMask,
                items);
            parent.AppendChild(element);

        }

        private static void AppendInCriteria(string keyName, bool keyNullable, int keyDefaultValue, IReadOnlyCollection<int> entityIds, bool includeItemsInList, XmlNode criteriaRootXmlNode, string formatMask, XmlDocument settingsXmlDoc)
        {
            if (entityIds.Count == 0) return;

            // Ids are written with invariant digits, for example "( 3, -1, 12 )" after formatting.
            string items = string.Join(", ", entityIds.Select(id => id.ToString(CultureInfo.InvariantCulture.NumberFormat)));

            var parent = (XmlElement)criteriaRootXmlNode;
            XmlElement element = settingsXmlDoc.CreateElement("Criteria");
            element.SetAttribute("dsName", keyName);
            element.SetAttribute("dsOperator", includeItemsInList ? "IN" : "NOT IN");
            
            element.InnerText = string.Format(
                CultureInfo.InvariantCulture,
                formatMask,
                items);

            parent.AppendChild(element);

            // The ISNULL identifier is added for nullable columns, and for any column whenever -1
            // is among the ids.
            if ((keyNullable) || (entityIds.Any((id) => { return id == -1; })))
            {
                element.SetAttribute("dsSqlIdentifier", String.Format(CultureInfo.InvariantCulture, "ISNULL({0}, {1})", keyName, keyDefaultValue));
            }

        }

        private static XmlDocument BuildReportOptionsXml(ScheduledReportDefinition reportDefinition)
        {
            var xmlDoc = new XmlDocument { XmlResolver = null };
            var reportOptions = (XmlElement)xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, "ReportOptions", String.Empty));
            var reportTitleElement = (XmlElement)reportOptions.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, "Title", String.Empty));
            reportTitleElement.InnerText = reportDefinition.DisplayName;
            var reportIdElement = (XmlElement)reportOptions.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, "ReportID", String.Empty));
            // The enums are written as their integer values through XmlConvert.
            reportIdElement.InnerText = XmlConvert.ToString((int)reportDefinition.Id);
            var reportAppTypeElement = (XmlElement)reportOptions.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, "AppType", String.Empty));
            reportAppTypeElement.InnerText = XmlConvert.ToString((int)reportDefinition.OperationType);
            // FilterCriteria starts empty. ConvertInstructionsAndRunAsync finds it by path and
            // replaces its content, and throws if it is missing.
            reportOptions.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, "FilterCriteria", String.Empty));
            var reportUseAggreagateTable = (XmlElement)reportOptions.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, "SortClause", String.Empty));
            reportUseAggreagateTable.InnerText = String.Empty;
            var reportUseAggreagateQuery = (XmlElement)reportOptions.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, "UseAggregateQuery", String.Empty));
            // XmlConvert writes the boolean as lowercase true or false.
            reportUseAggreagateQuery.InnerText = XmlConvert.ToString(reportDefinition.UseAggregateQuery);
            return xmlDoc;
        }

        private static Task<FileReportResult> ConvertInstructionsAndRunAsync(ScheduledReportDefinition reportDefinition, ScheduledReportDto reportConfiguration, ScheduledReportState state, XmlNode reportOptions, CancellationToken cancellationToken)
        {
            IReport report = ReportRunner.GetReportFromAssembly(reportDefinition.AssemblyName, reportDefinition.ClassName);
            string reportMetadata = report.SelectAvailableCriteriaFields();

            var xmlDocMetaData = new XmlDocument {XmlResolver = null};
            // The metadata is parsed only when non-empty; otherwise an empty document is used,
            // which has no FilterItem nodes.
            if (!String.IsNullOrEmpty(reportMetadata))
            {
                using (var txtReader = new StringReader(reportMetadata))
                {
                    using (XmlReader xmlReader = XmlReader.Create(txtReader, new XmlReaderSettings { XmlResolver = null }))
                    {
                        xmlDocMetaData.Load(xmlReader);
                    }
                }
            }

            XmlNode criteriaRootXmlNode = reportOptions.SelectSingleNode("/ReportOptions/FilterCriteria");
            if (criteriaRootXmlNode == null)
            {
                throw new InvalidOperationException(Resources.FilterCriteriaMissing);
            }
            // InnerXml receives the whole <CriteriaGroup link="and">…</CriteriaGroup> markup, or
            // an empty string that leaves FilterCriteria empty.
            criteriaRootXmlNode.InnerXml = MapScheduledSettingsToReportSettings(xmlDocMetaData, reportDefinition, reportConfiguration, state);

            // The file name is computed before the task starts, so its time stamp is the time the
            // run was queued.
            string exportFileName = Path.Combine(STEnvironment.TempReportsDirectory, GenerateFileName(reportConfiguration));
            // Passing the token to Task.Run stops the delegate from starting if the token is
            // already cancelled. Once the report is running, cancellation rests on
            // ReportRunner.RunReport.
            return Task.Run(
                () => RunReportUnderSpecificCulture(reportConfiguration.LanguageLcid, reportDefinition, reportOptions, exportFileName, cancellationToken),
                cancellationToken);
        }

        private static string FormatForXml(ExportType exportType)
        {
            switch (exportType)
            {
                case ExportType.Pdf:
                    return "PDF";
                case ExportType.Xls:
                    return "XLS";
                case ExportType.Csv:
                    return "CSV";
                case ExportType.Tsv:
                    return "TSV";
                case ExportType.Xml:
                    return "XML";
                default:
                    // An unknown export type gives an empty extension, so the file name ends in a
                    // bare dot.
                    return string.Empty;
            }
        }

        private static string GenerateFileName(ScheduledReportDto reportConfiguration)
        {
            // The name is the base, an underscore, local time as yyyy-MM-dd_hh-mm-ss-tt (12-hour
            // clock plus AM/PM) and then the lowercase extension. Its resolution is one second, so
            // two runs with the same base in the same second share a name.
            return String.Format(CultureInfo.InvariantCulture, "{0}_{1}.{2}",
                reportConfiguration.FileNameBase,
                DateTime.Now.ToString("yyyy-MM-dd_hh-mm-ss-tt", CultureInfo.InvariantCulture.DateTimeFormat),
                FormatForXml(reportConfiguration.ExportFormat).ToLowerInvariant());
        }

        private static string MapScheduledSettingsToReportSettings(IXPathNavigable reportMetadata, ScheduledReportDefinition reportDefinition, ScheduledReportDto reportConfiguration, ScheduledReportState state)
        {
            var xml = new XmlDocument { XmlResolver = null };

            // Starts from an empty top-level group joined with and, so every filter added below
            // must hold for a row to match.
            using (var reader = new StringReader("<CriteriaGroup link=\"and\"/>"))
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings {XmlResolver = null}))
            {
                xml.Load(xmlReader);
            }
            XmlNode criteriaGroup = xml.SelectSingleNode("CriteriaGroup");
            if (criteriaGroup == null)
            {
                throw new InvalidOperationException(Resources.CriteriaGroupMissing);
            }

            // Each filter is added only when the definition enables it. Plain criteria appear in
            // the SQL in this order, and the IP and machine-type groups always come after them.
            if (reportDefinition.FilterByDaysInPast)
            {
                AppendDateCriteria(reportConfiguration, reportMetadata.CreateNavigator(), criteriaGroup, xml);
            }

            if (reportDefinition.FilterByPatchGroups)
            {
                // Bulletins from the run state are always included, never excluded; an empty list
                // adds nothing.
                AddStringCriteria("patchBulletinID", 
                    state.Bulletins, true, criteriaGroup, xml);                
            }

            if (reportDefinition.FilterBySeverity)
            {
                // Severities are nullable, and NULL severities compare as 255.
                AddNullableNumericCriteria("pspplMSSeverity", 0xFF, 
                    reportConfiguration.PatchSeverities2.Cast<int>().ToArray(),
                    reportConfiguration.PatchSeverityFilterStyle == FilterStyle.Include, criteriaGroup, 
                    xml);
            }

            if (reportDefinition.FilterByPatchResultType)
            {
                AddPatchProperties(reportConfiguration, criteriaGroup, xml);
            }

            if (reportDefinition.FilterByMachineDomain)
            {
                AddStringCriteria("smachDomainName", 
                    reportConfiguration.Domains, reportConfiguration.DomainsFilterStyle == FilterStyle.Include, criteriaGroup, 
                    xml);
            }

            if (reportDefinition.FilterByMachineIPRange)
            {
                AddIpRangeSettings(reportConfiguration, xml, criteriaGroup);
            }

            // The managed-machine filter has no definition flag; it is skipped only when the state
            // holds no ids.
            AddNumericCriteria("mmKey",
                state.ManagedMachineIds, true, criteriaGroup, xml);

            AddMachineTypesCriteria(reportDefinition, reportConfiguration, xml, criteriaGroup);

            // An empty string, not an empty group, is returned when no filter applies.
            if (criteriaGroup.ChildNodes.Count == 0)
            {
                return String.Empty;
            }
            return xml.OuterXml;
        }

        private static FileReportResult RunReportUnderSpecificCulture(
            int cultureLcid,
            ScheduledReportDefinition reportDefinition,
            XmlNode reportOptions,
            string exportFileName,
            CancellationToken cancellationToken)
        {
            // CultureInfo.GetCultureInfo throws CultureNotFoundException for an unknown LCID. The
            // ThreadCultureOverride scope is disposed when the run returns or throws.
            using (new ThreadCultureOverride(CultureInfo.GetCultureInfo(cultureLcid)))
            {
                // ReportOptions is built from the full options XML, including the filled
                // FilterCriteria; its Title becomes the result's title.
                var options = new ReportOptions(reportOptions.OuterXml);
                return new FileReportResult(ReportRunner.RunReport(reportDefinition.AssemblyName, reportDefinition.ClassName, options, exportFileName, null, cancellationToken), options, exportFileName, reportDefinition);
            }
        }
    }
}
