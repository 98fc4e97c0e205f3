/*
 * Holds one report request: the report id, its manual report definition, an optional set of scan
 * machine ids, the output file path and a flag saying whether a run succeeded. A caller sets
 * FileName before calling RunReport. RunReport turns the filter into an XML options string and
 * hands it to ReportRunner, which writes that file. ReportGenerated becomes true only when the
 * runner returns without a ReportException. Dispose deletes the output file if a path was set, so
 * the file lasts only as long as the object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using MELRERO.ReportEngine;
using Resources = MELRERO.Services.Messaging.Properties.Resources;

namespace MELRERO.Services.Messaging.Email
{
    internal class Report : IDisposable
    {
        readonly ReportId _id;
        readonly ManualReportDefinition _reportDefinition;
        /// <summary>
        /// Copied to an array at construction, so later changes to the caller's sequence do not
        /// change the filter; an empty list means no machine criterion is added.
        /// </summary>
        readonly IReadOnlyList<int> _scanMachines;
        string _fileName;
        string _reportBody;
        /// <summary>
        /// Set by RunReport on success but also writable from outside; ReportNotification resets
        /// and sets it itself without running the engine.
        /// </summary>
        bool _reportGenerated;

        public Report(ReportId id)
            : this(id, null)
        {
        }

        internal Report(ReportId id, IEnumerable<int> scanMachines)
        {
            _id = id;
            // ManualDeploy skips the lookup and leaves the definition null; any other id must
            // match a definition, or First throws InvalidOperationException.
            if (id != ReportId.ManualDeploy)
                _reportDefinition = ManualReportDefinitions.ReportDefinitions.First(reportDefiniiton => reportDefiniiton.Id == _id);
            _scanMachines = scanMachines?.ToArray() ?? Array.Empty<int>();
        }

        public string FileName
        {
            get => _fileName;
            set => _fileName = value;
        }

        internal ReportId Id
        {
            get { return _id; }
        }

        internal string ReportBody
        {
            get => _reportBody;
            set => _reportBody = value;
        }

        internal ManualReportDefinition ReportDefinition
        {
            get { return _reportDefinition; }
        }

        internal bool ReportGenerated
        {
            get => _reportGenerated;
            set => _reportGenerated = value;
        }

        internal IReadOnlyList<int> ScanMachines
        {
            get { return _scanMachines; }
        }

        public void Dispose()
        {
            // Only a non-empty path is deleted, and clearing it afterwards makes a second Dispose
            // do nothing.
            if (string.IsNullOrEmpty(_fileName) == false)
            {
                File.Delete(_fileName);
                _fileName = null;
            }

            GC.SuppressFinalize(this);
        }

        internal void RunReport(string criteriaName, int criteriaValue)
        {
            var reportOptions = new StringBuilder();
            // Disposing both writers at the end of this block flushes the XML into reportOptions
            // before it is read to build ReportOptions below.
            using (var stringWriter = new StringWriter(reportOptions, CultureInfo.InvariantCulture))
            using (var xmlWriter = new XmlTextWriter(stringWriter))
            {
                xmlWriter.WriteStartElement("ReportOptions");

                xmlWriter.WriteElementString("Title", _reportDefinition.DisplayName);
                xmlWriter.WriteElementString("ReportId", XmlConvert.ToString((int)_id));
                xmlWriter.WriteElementString("AppType", XmlConvert.ToString((int)_reportDefinition.OperationType));

                xmlWriter.WriteStartElement("FilterCriteria");
                xmlWriter.WriteStartElement("CriteriaGroup");
                xmlWriter.WriteAttributeString("link", "AND");

                // The primary filter: for example, criteriaName "ScanID" and value 42 give
                // <Criteria dsName="ScanID">42</Criteria>.
                xmlWriter.WriteStartElement("Criteria");
                xmlWriter.WriteAttributeString("dsName", criteriaName);
                xmlWriter.WriteValue(criteriaValue);
                xmlWriter.WriteEndElement();

                // With machine ids 3 and 7 this adds an IN criterion whose text is "(3,7)"; with
                // no ids, only the primary criterion filters the report.
                if (_scanMachines.Count > 0)
                {
                    xmlWriter.WriteStartElement("Criteria");
                    xmlWriter.WriteAttributeString("dsName", "sm.[smachID]");
                    xmlWriter.WriteAttributeString("dsOperator", "IN");
                    xmlWriter.WriteValue(string.Format(CultureInfo.InvariantCulture, "({0})", string.Join(",", _scanMachines)));
                    xmlWriter.WriteEndElement();
                }

                // Closes CriteriaGroup, so SortClause below is written inside FilterCriteria; the
                // last two end-element calls close FilterCriteria and then ReportOptions.
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SortClause");
                xmlWriter.WriteElementString("UseAggregateQuery", "0");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }

            try
            {
                Trace.Out().Verbose("Generating report '{0}' to '{1}'.", _reportDefinition.SelectionDisplayName, _fileName);
                // Writes the report to _fileName, so the path must be set first, as the
                // ScanReports callers do.
                ReportRunner.RunReport(_reportDefinition.AssemblyName, _reportDefinition.ClassName, new ReportOptions(reportOptions.ToString()), _fileName, null, CancellationToken.None);
                _reportGenerated = true;
            }
            catch (ReportException e)
            {
                // A ReportException is logged and swallowed, leaving ReportGenerated unchanged, so
                // callers check that flag rather than catching; other exception types propagate.
                Trace.Out().Error(e);
            }
        }
    }
}
