using System.Collections.Generic;
using System.Linq;
using MELRERO.ReportEngine;

namespace MELRERO.Services.Messaging.Email
{
    /// <summary>
    /// Keeps one report per report ID and machine set, so that a report is run once for all the
    /// recipients who get it.
    /// </summary>
    internal sealed class ReportCache
    {
        readonly List<Report> _reports = new List<Report>();

        internal Report FindReport(ReportId id, int[] scanMachines)
        {
            int[] machines = scanMachines.OrderBy(machine => machine).ToArray();
            Report report = _reports.FirstOrDefault(cached => cached.Id == id && cached.ScanMachines.SequenceEqual(machines));
            if (report == null)
            {
                report = new Report(id, machines);
                _reports.Add(report);
            }

            return report;
        }
    }
}
