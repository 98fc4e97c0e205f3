/*
 * Wraps an Application Insights operation holder so that callers end a tracked operation by
 * disposing this object.
 */
using System;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;

namespace MELRERO.Telemetry.Protect
{
    public sealed class OperationMetric : IDisposable
    {
        private readonly IOperationHolder<RequestTelemetry> _operation;

        internal OperationMetric(IOperationHolder<RequestTelemetry> operation)
        {
            _operation = operation;
        }

        public void Dispose()
        {
            // The holder is null when telemetry is disabled, so disposing is then a no-op.
            _operation?.Dispose();
        }
    }
}
