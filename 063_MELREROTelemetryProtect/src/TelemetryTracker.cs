/*
 * Sends usage, request, metric, page-view and exception telemetry through lazily created
 * Application Insights clients whose channel writes every item to an ETW provider. Telemetry is
 * switched on or off once, when the type initializes. Every public method checks that flag before
 * touching a client, so when the flag is off no client is built. The standard client picks its
 * instrumentation key from a QA override. Exceptions go to a separate client only in EU regions
 * without the override, and otherwise reuse the standard one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.ApplicationInsights.Extensibility.Implementation;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Licensing.Client;
using MELRERO.Licensing.Protect;
using MELRERO.Telemetry.Protect.Diagnostics;

namespace MELRERO.Telemetry.Protect
{
    public static class TelemetryTracker
    {
        /// <summary>
        /// The message is validated before the flag check, so bad input is caught whether telemetry
        /// is on or off.
        /// </summary>
        public static void AddEvent(string eventMessage, IDictionary<string, string> properties)
        {
            Argument.NotNullOrEmpty(eventMessage, nameof(eventMessage));

            if (!_isTelemetryEnabled)
            {
                return;
            }

            _client.Value.TrackEvent(eventMessage, properties);
        }

        public static OperationMetric StartOperation(string operationName)
        {
            // When telemetry is off, the OperationMetric wraps null, so callers can dispose the
            // result without checking it.
            var operation = _isTelemetryEnabled
                ? _client.Value.StartOperation<RequestTelemetry>(operationName)
                : null;

            return new OperationMetric(operation);
        }

        /// <summary>
        /// The caller's member name fills source through CallerMemberName unless it is passed
        /// explicitly, and it is sent as the Source property.
        /// </summary>
        public static void TraceFailure(Exception ex, [CallerMemberName] string source = null)
        {
            Argument.NotNull(ex, nameof(ex));

            if (!_isTelemetryEnabled)
            {
                return;
            }

            var properties = new Dictionary<string, string>
            {
                ["Source"] = source
            };

            _exceptionClient.Value.TrackException(ex, properties);
        }

        public static void TraceOperation(Action operation, string operationName)
        {
            Argument.NotNull(operation, nameof(operation));
            Argument.NotNullOrEmpty(operationName, nameof(operationName));

            if (!_isTelemetryEnabled)
            {
                operation();
                return;
            }

            // The using block ends the tracked operation even if the delegate throws, and the
            // exception still propagates to the caller.
            using (_client.Value.StartOperation<RequestTelemetry>(operationName))
            {
                operation();
            }
        }

        public static async Task TraceOperationAsync(Func<Task> operation, string operationName)
        {
            Argument.NotNull(operation, nameof(operation));
            Argument.NotNullOrEmpty(operationName, nameof(operationName));

            if (!_isTelemetryEnabled)
            {
                await operation().ConfigureAwait(false);
                return;
            }

            // The holder is disposed only after the awaited task finishes, so the operation spans
            // the whole asynchronous work; ConfigureAwait(false) avoids resuming on the caller's
            // context.
            using (_client.Value.StartOperation<RequestTelemetry>(operationName))
            {
                await operation().ConfigureAwait(false);
            }
        }

        public static void TraceRequest(string path,
                                        DateTimeOffset start,
                                        TimeSpan duration,
                                        string method,
                                        Int32 responseCode,
                                        bool isSuccess)
        {
            // path only has to be non-null, so an empty path is allowed, while method must be
            // non-empty.
            Argument.NotNull(path, nameof(path));
            Argument.NotNullOrEmpty(method, nameof(method));

            if (!_isTelemetryEnabled)
            {
                return;
            }

            // For example, GET and /api/items give "GET /api/items", and a responseCode of 404 is
            // sent as the string "404".
            var name = $"{method} {path}";

            _client.Value.TrackRequest(name,
                                       start,
                                       duration,
                                       responseCode.ToString(CultureInfo.InvariantCulture),
                                       isSuccess);
        }

        public static void TrackMetric(string metricName,
                                       double value)
        {
            if (!_isTelemetryEnabled)
            {
                return;
            }

            _client.Value.GetMetric(metricName).TrackValue(value);
        }

        public static void TrackPageView(string name, IDictionary<string, string> properties)
        {
            // This overload requires at least one property; the overload below covers page views
            // without properties.
            Argument.NotNullOrEmpty(properties, nameof(properties));

            if (!_isTelemetryEnabled)
            {
                return;
            }

            var telemetry = new PageViewTelemetry(name);

            foreach (var kvp in properties)
            {
                telemetry.Properties.Add(kvp.Key, kvp.Value);
            }

            _client.Value.TrackPageView(telemetry);
        }

        public static void TrackPageView(string name)
        {
            if (!_isTelemetryEnabled)
            {
                return;
            }

            _client.Value.TrackPageView(new PageViewTelemetry(name));
        }

        private static TelemetryClient CreateClient(string instrumentationKey)
        {
            // Every client built here sends through an EtwChannel, so each tracked item is
            // serialized and written by EtwChannel.Send.
            var configuration = new TelemetryConfiguration(instrumentationKey, new EtwChannel());

            try
            {
                // The context sets the product version, a hex machine id as the device id, and the
                // process-wide session id that both clients share.
                var client = new TelemetryClient(configuration)
                {
                    Context =
                    {
                        Component =
                        {
                            Version = STEnvironment.ProductVersion.ToString()
                        },
                        Device =
                        {
                            Id = MachineId.Calculate().GetMachineId().ToHexString()
                        },
                        Session =
                        {
                            Id = _sessionId
                        }
                    }
                };

                var organizationThumbprint = MELRERO.Licensing.Protect.Licensing.GetLicenseThumbprint();
                // Falls back to "Unknown" when no license thumbprint is available.
                client.Context.User.Id = organizationThumbprint?.ToHexString() ?? "Unknown";

                client.Context.Device.OperatingSystem = Environment.OSVersion.VersionString;

                // Global properties are attached to every item this client sends. The numeric and
                // boolean ones use invariant formatting, so their text does not vary by locale.
                client.Context.GlobalProperties.Add("InstalledUICulture", CultureInfo.InstalledUICulture.ToString());
                client.Context.GlobalProperties.Add("CurrentRegionDisplayName", RegionInfo.CurrentRegion.DisplayName);
                client.Context.GlobalProperties.Add("CurrentCulture", CultureInfo.CurrentCulture.ToString());
                client.Context.GlobalProperties.Add("ProcessorCount", Environment.ProcessorCount.ToString(NumberFormatInfo.InvariantInfo));
                client.Context.GlobalProperties.Add("Internal", MELRERO.Licensing.Protect.Licensing.IsInternal.ToString(CultureInfo.InvariantCulture));
                client.Context.GlobalProperties.Add("OrganizationId",
                                                    MELRERO.Licensing.Protect.Licensing.OrganizationId.ToString(NumberFormatInfo.InvariantInfo));
                client.Context.GlobalProperties.Add("Trial", MELRERO.Licensing.Protect.Licensing.IsTrial.ToString(CultureInfo.InvariantCulture));

                client.Context.Cloud.RoleInstance = "ISeC";

                return client;
            }
            catch (Exception)
            {
                // If any step fails after the configuration is created, the configuration is
                // disposed before the exception is rethrown.
                configuration.Dispose();
                throw;
            }
        }

        private static TelemetryClient CreateExceptionClient()
        {
            var useStagingKey = QAOverride.FindTelemetryOverride();
            var isInEU = IsInEU();

            // For example, a Polish region without the QA override gets its own EU exception
            // client. With the override, or in a region not counted as EU, exceptions go through
            // the standard client instance.
            if (!useStagingKey && isInEU)
            {
                return CreateClient(EUExceptionInstrumentationKey);
            }

            // Reading _client.Value here creates the standard client if it does not exist yet.
            return _client.Value;
        }

        private static TelemetryClient CreateStandardClient()
        {
            var useStagingKey = QAOverride.FindTelemetryOverride();
            return CreateClient(useStagingKey ? StagingInstrumentationKey : StandardInstrumentationKey);
        }

        private static bool IsInEU()
        {
            var regionInfo = RegionInfo.CurrentRegion;

            // Any region whose currency is the euro counts as EU without consulting the list.
            if (string.Equals(regionInfo.ISOCurrencySymbol, "EUR", StringComparison.Ordinal))
            {
                return true;
            }

            // BinarySearch needs the array in ordinal order, so new codes must be inserted in
            // sorted position. A non-negative index means a match; for example, "PL" is found at
            // index 7.
            return Array.BinarySearch(
                new[]
                {
                    "BG", "CH", "CZ", "DK", "GB", "HR", "HU", "PL", "RO", "SE"
                }, regionInfo.Name, StringComparer.Ordinal) >= 0;
        }

        private const string EUExceptionInstrumentationKey = "<eu-exception-instrumentation-key>";
        private const string StagingInstrumentationKey = "<staging-instrumentation-key>";
        private const string StandardInstrumentationKey = "<standard-instrumentation-key>";
        /// <summary>
        /// Created once per process at type initialization and placed on every item from either
        /// client.
        /// </summary>
        private static readonly string _sessionId = Guid.NewGuid().ToString();

        /// <summary>
        /// ExecutionAndPublication lets only one thread run the factory. If the factory throws,
        /// Lazy caches the exception and rethrows it on every later Value access.
        /// </summary>
        private static readonly Lazy<TelemetryClient> _client = new Lazy<TelemetryClient>(
            CreateStandardClient,
            LazyThreadSafetyMode.ExecutionAndPublication);

        private static readonly Lazy<TelemetryClient> _exceptionClient = new Lazy<TelemetryClient>(
            CreateExceptionClient,
            LazyThreadSafetyMode.ExecutionAndPublication);

        /// <summary>
        /// Read once when the type initializes, so later changes to the setting are not seen.
        /// </summary>
        private static readonly bool _isTelemetryEnabled = STEnvironment.TelemetryEnabled;

        private sealed class EtwChannel : ITelemetryChannel
        {
            private readonly TelemetryProvider _provider = new TelemetryProvider();

            public void Dispose()
            {
                _provider.Dispose();
            }

            public bool? DeveloperMode { get; set; }
            public string EndpointAddress { get; set; }

            public void Flush()
            {

            }

            public void Send(ITelemetry item)
            {
                // Each item is serialized alone as a one-element JSON array without compression.
                // The UTF-8 bytes are then decoded back into the string that is logged as one ETW
                // event.
                var message = Encoding.UTF8.GetString(JsonSerializer.Serialize(new[] {item}, false));
                _provider.EventWriteMessage(message);
            }
        }
    }
}
