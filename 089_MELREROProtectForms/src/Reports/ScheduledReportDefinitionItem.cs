/*
 * Pairs a ScheduledReportDefinition with display text for lists that show their entries through
 * ToString; the definition is fixed, while the text can be replaced later.
 */
using System.ComponentModel;
using System.Diagnostics;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Forms.Reports
{
    /// <summary>
    /// The debugger shows the definition as the value and VisibleText as the row name.
    /// </summary>
    [DebuggerDisplay("{Value}", Name = "{VisibleText}")]
    public sealed class ScheduledReportDefinitionItem
    {
        readonly ScheduledReportDefinition _value;
        string _visibleText;

        public ScheduledReportDefinitionItem([Localizable(true)] string visibleText, ScheduledReportDefinition value)
        {
            _visibleText = visibleText;
            _value = value;
        }

        public ScheduledReportDefinition Value
        {
            get { return _value; }
        }

        [Localizable(true)]
        public string VisibleText
        {
            get { return _visibleText; }
            set { _visibleText = value; }
        }

        public override string ToString()
        {
            return _visibleText;
        }
    }
}
