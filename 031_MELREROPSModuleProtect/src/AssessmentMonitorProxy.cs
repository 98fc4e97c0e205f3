/*
 * Fixes the generic result-monitor proxy to AssessmentOperationStatus, giving one concrete type
 * for tracking an assessment scan.
 */
using System.Diagnostics.CodeAnalysis;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.PSModule.Protect
{
    public sealed class AssessmentMonitorProxy : AsyncOperationResultMonitorProxy<AsyncOperationResultMonitor<AssessmentOperationStatus>, AssessmentOperationStatus>
    { }
}
