/*
 * Immutable bundle of the report's assembly name, class name, options, title and opaque state,
 * built by ReportDriver for each run and read back through internal getters when the report is
 * generated in the background.
 */
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Represents the parameters which are passed to an arbitrary reports.
    /// </summary>
    public sealed class ReportConfiguration
    {
        private readonly string _assembly;
        private readonly string _className;
        private readonly ReportOptions _options;
        private readonly object _state;
        private readonly string _title;

        /// <summary>
        /// Arguments are stored as given with no null checks, so a missing assembly or class name
        /// only fails later when the report is loaded.
        /// </summary>
        internal ReportConfiguration(string assemblyName, string className, ReportOptions options,
            string title, object state)
        {
            _assembly = assemblyName;
            _title = title;
            _state = state;
            _options = options;
            _className = className;
        }

        internal string Assembly
        {
            get { return _assembly; }
        }

        internal string ClassName
        {
            get { return _className; }
        }

        internal ReportOptions Options
        {
            get { return _options; }
        }

        /// <summary>
        /// State is passed untouched to report generation along with the options.
        /// </summary>
        internal object State
        {
            get { return _state; }
        }

        internal string Title
        {
            get { return _title; }
        }

    }
}
