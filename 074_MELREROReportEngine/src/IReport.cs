/*
 * Defines a report that runs from options and a database connection string with cancellation,
 * exposing its DataSet and ActiveReports SectionDocument.
 */
using System.Data;
using System.Threading;
using GrapeCity.ActiveReports.Document;

namespace MELRERO.ReportEngine {
	public interface IReport {
		DataSet ReportDataSource { get; }
		SectionDocument ReportDocument { get; }

		void RunReport(ReportOptions reportOptions, string dbConnectionString, object state,
			CancellationToken cancellationToken);
		string SelectAvailableCriteriaFields();
	}
}
