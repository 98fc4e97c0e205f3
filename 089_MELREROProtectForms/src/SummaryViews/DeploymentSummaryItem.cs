/*
 * Holds one row of deployment summary data: a patch, its status, a detail text and an optional
 * date, each set once in the constructor and exposed through read-only properties.
 */
using System;
using MELRERO.BusinessObjects;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed class DeploymentSummaryItem : UniqueObject
    {
        private readonly DateTime? _date;
        private readonly string? _detail;
        private readonly string? _patch;
        private readonly string? _status;

        public DeploymentSummaryItem(string? patch, DateTime? date, string? status, string? detail)
        {
            _patch = patch;
            // The date is converted with ToLocalTime once, here, so Date returns the converted
            // value; a null date stays null.
            _date = date?.ToLocalTime();
            _status = status;
            _detail = detail;
        }

        public DateTime? Date => _date;
        public string? Detail => _detail;
        public string? Patch => _patch;
        public string? Status => _status;
    }
}
