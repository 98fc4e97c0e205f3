/*
 * Drains a local event-log channel and posts its formatted messages in batches to a remote
 * telemetry endpoint, and registers the scheduled task that runs this every two hours. The channel
 * is cleared into a temporary .evtx file first, and the events are then read back from that file
 * through the native event-log API. Each event is formatted as one text line using the publisher's
 * metadata. Up to 500 lines are joined into one upload, which is retried up to three times. A
 * Win32 failure in the native calls becomes RunAsync's return code.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.ApplicationInsights.Extensibility.Implementation;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using MELRERO.Services.Administration.Properties;
using Action = System.Action;

namespace MELRERO.Services.Administration
{
    public static class TelemetrySync
    {
        /// <summary>
        /// Publisher whose metadata supplies the message templates for formatting each event.
        /// </summary>
        private const string PublisherId = "Quamenia-Security Controls-Telemetry";
        private const string TaskName = "TelemetrySync";
        /// <summary>
        /// Channel that is cleared and drained on every run.
        /// </summary>
        private const string TelemetryChannelName = "Quamenia-Security Controls-Telemetry/Operational";
        /// <summary>
        /// Largest number of events read into one upload, counting events whose formatting failed.
        /// </summary>
        private const int UploadBatchSize = 500;

        private static readonly Uri TelemetryEndpoint = new Uri("https://dc.services.visualstudio.com/v2/track");

        public static async Task<int> RunAsync(CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting telemetry sync.");

            // This returns control to the caller before the blocking native event-log calls begin.
            await Task.Yield();

            try
            {
                await ProcessTelemetryAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Win32Exception e)
            {
                Trace.Out().Error(e);

                // The native error code becomes the task's result, and exceptions of other types
                // propagate to the caller.
                return e.NativeErrorCode;
            }

            Trace.Out().Information("Finished telemetry sync.");

            return 0;
        }

        #region Task Setup

        internal static void Initialize()
        {
            // With telemetry disabled, no task is registered at all.
            if (!STEnvironment.TelemetryEnabled)
                return;

            using (var service = new TaskService())
            using (var folder = service.GetOrCreateFolder("\\Quamenia\\Security Controls\\Infrastructure"))
            using (var task = service.NewTask())
            {
                task.Principal.LogOnType = Environment.UserInteractive
                    ? TaskLogOnType.InteractiveToken
                    : TaskLogOnType.ServiceAccount;

                task.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(NTAccount)).Value;

                ProtectTaskScheduler.SetRegistrationInfo(task.RegistrationInfo);

                task.Settings.DisallowStartIfOnBatteries = false;
                task.Settings.Enabled = true;
                task.Settings.StartWhenAvailable = true;

                using (var trigger = task.Triggers.Create<TimeTrigger>())
                {
                    // The first run is 3 minutes after registration, and it then repeats every 2
                    // hours.
                    trigger.StartBoundary = DateTime.UtcNow + TimeSpan.FromMinutes(3);
                    trigger.Repetition.Interval = TimeSpan.FromHours(2);
                }

                using (var action = task.Actions.Create<ComHandlerAction>())
                {
                    ProtectTaskScheduler.SetComHandlerCommand(action, typeof(TelemetrySync), nameof(RunAsync));
                }

                using (folder.RegisterTaskDefinition(TaskName, task))
                { }
            }
        }

        /// <summary>
        /// Disables the existing task by registering its changed definition again, and returns
        /// quietly when no task exists.
        /// </summary>
        internal static void Shutdown()
        {
            using (var service = new TaskService())
            using (var folder = service.GetOrCreateFolder("\\Quamenia\\Security Controls\\Infrastructure"))
            using (var task = folder.GetTask(TaskName))
            {
                if (task == null)
                    return;

                task.Definition.Settings.Enabled = false;

                using (folder.RegisterTaskDefinition(TaskName, task.Definition))
                { }
            }
        }

        #endregion

        #region Send

        private static async Task ProcessTelemetryAsync(CancellationToken cancellationToken)
        {
            // Checked only once here. Afterwards, cancellation reaches only the HTTP upload.
            cancellationToken.ThrowIfCancellationRequested();

            using (var evtStorage = new TemporaryFile("evtx"))
            {
                // Clear the channel, saving its events to our own file
                if (!NativeMethods.EvtClearLog(UIntPtr.Zero, TelemetryChannelName, evtStorage.FilePath, 0))
                    throw new Win32Exception(Marshal.GetLastWin32Error());

                // The publisher metadata handle is opened once and reused to format every event in
                // the file.
                using (var metadata = NativeMethods.EvtOpenPublisherMetadata(UIntPtr.Zero, PublisherId, null, 0, 0))
                {
                    if (metadata.IsInvalid)
                        throw new Win32Exception(Marshal.GetLastWin32Error());

                    using (var httpClient = new HttpClient())
                    using (var results = NativeMethods.EvtQuery(UIntPtr.Zero, evtStorage.FilePath, null, NativeMethods.EVT_QUERY_FLAGS.EvtQueryFilePath))
                    {
                        if (results.IsInvalid)
                            throw new Win32Exception(Marshal.GetLastWin32Error());

                        // Both builders are reused across batches. The message buffer keeps
                        // whatever capacity EvtFormatMessage has grown it to.
                        var itemsToSend = new StringBuilder(2048);
                        var buffer = new StringBuilder(512);
                        var done = false;

                        while (true)
                        {
                            var processed = 0;

                            // Each pass reads up to UploadBatchSize events. For example, 1,200
                            // events give batches of 500, 500 and 200, and the last batch ends on
                            // ERROR_NO_MORE_ITEMS with done set.
                            for (; processed < UploadBatchSize; processed++)
                            {
                                // Events are read one at a time, and the uint.MaxValue timeout
                                // waits without limit.
                                if (!NativeMethods.EvtNext(results, 1, out var evt, uint.MaxValue, 0, out _))
                                {
                                    var error = Marshal.GetLastWin32Error();

                                    // Only ERROR_NO_MORE_ITEMS counts as the end of the data. Any
                                    // other error ends this batch with done left false.
                                    done = error == NativeMethods.ERROR_NO_MORE_ITEMS;
                                    break;
                                }

                                string item;

                                // The event handle is disposed as soon as its text is formatted,
                                // so only one is open at a time.
                                using (evt)
                                {
                                    item = EvtFormatMessage(metadata, evt, buffer);
                                }

                                // An event that could not be formatted is skipped but still counts
                                // toward the batch size.
                                if (item == null)
                                    continue;

                                itemsToSend.AppendLine(item);
                            }

                            // A pass that reads nothing ends the run. With exactly 1,000 events,
                            // the third pass reads zero and returns without posting.
                            if (processed == 0)
                                return;

                            await UploadTelemetryAsync(httpClient, itemsToSend.ToString(), cancellationToken).ConfigureAwait(false);

                            if (done)
                                return;

                            // The text is cleared only after a successful upload call, so each
                            // batch is posted once.
                            itemsToSend.Clear();
                        }
                    }
                }
            }
        }

        private static async Task UploadTelemetryAsync(HttpClient httpClient, string itemsToSend, CancellationToken cancellationToken)
        {
            // When telemetry is disabled, the batch is discarded even though its events have
            // already been cleared from the channel.
            if (!STEnvironment.TelemetryEnabled)
                return;

            var buffer = JsonSerializer.ConvertToByteArray(itemsToSend);

            // max of 3 attempts
            for (var attempt = 1; attempt <= 3; attempt++)
            {
                // New content is built on every attempt from the same byte array. The content
                // encoding and type headers come from JsonSerializer so that they match how the
                // bytes were produced.
                using (var content = new ByteArrayContent(buffer))
                {
                    content.Headers.ContentEncoding.Add(JsonSerializer.CompressionType);
                    content.Headers.ContentType = new MediaTypeHeaderValue(JsonSerializer.ContentType);

                    try
                    {
                        using (var response = await httpClient.PostAsync(TelemetryEndpoint, content, cancellationToken).ConfigureAwait(false))
                        {
                            // An HTTP error status stops all attempts, and only exceptions lead to
                            // a retry.
                            if (!response.IsSuccessStatusCode)
                            {
                                Trace.Out().Information("Failed to upload telemetry batch: {0} - {1}", response.StatusCode, response.ReasonPhrase);
                                break;
                            }

                            var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                            Trace.Out().Information("Uploaded telemetry batch, result: {0}", body);
                            break;
                        }
                    }
                    catch (OperationCanceledException e)
                    {
                        // A cancellation requested through the caller's token ends the upload at
                        // once. Any other OperationCanceledException counts as a failed attempt.
                        if (cancellationToken.IsCancellationRequested)
                            throw;

                        Trace.Out().Information("Failed to upload telemetry batch on attempt {0}: {1}", attempt, e);

                        // The attempts follow one another with no delay, and the third failure
                        // propagates out of the sync.
                        if (attempt == 3)
                            throw;
                    }
                    catch (HttpRequestException e)
                    {
                        Trace.Out().Information("Failed to upload telemetry batch on attempt {0}: {1}", attempt, e);

                        if (attempt == 3)
                            throw;
                    }
                }
            }
        }

        #endregion

        #region Implementation

        private static string EvtFormatMessage(NativeMethods.SafeEvtHandle metadata, NativeMethods.SafeEvtHandle evt, StringBuilder buffer)
        {
            // On input the size holds the buffer's current capacity in characters, and on output
            // the call reports how much it needed.
            var bufferUsed = (uint) buffer.Capacity;

            if (!NativeMethods.EvtFormatMessage(metadata, evt, 0, 0, UIntPtr.Zero, NativeMethods.EVT_FORMAT_MESSAGE_FLAGS.EvtFormatMessageEvent, bufferUsed, buffer, out bufferUsed))
            {
                var error = Marshal.GetLastWin32Error();

                // Only a buffer that was too small is retried, and any other formatting error
                // drops this event.
                if (error != NativeMethods.ERROR_INSUFFICIENT_BUFFER)
                {
                    Trace.Out().Warning("Failed to process event item: {0}.", error);

                    return null;
                }

                // The buffer grows to the size the failed call reported and is tried once more.
                // For example, 512 characters with a 900-character message fails first, grows to
                // at least 900, then succeeds.
                buffer.EnsureCapacity((int) bufferUsed);
                bufferUsed = (uint) buffer.Capacity;

                if (!NativeMethods.EvtFormatMessage(metadata, evt, 0, 0, UIntPtr.Zero, NativeMethods.EVT_FORMAT_MESSAGE_FLAGS.EvtFormatMessageEvent, bufferUsed, buffer, out bufferUsed))
                {
                    error = Marshal.GetLastWin32Error();

                    Trace.Out().Warning("Failed to process event item: {0}.", error);

                    return null;
                }
            }

            return buffer.ToString();
        }

        #endregion
    }
}
