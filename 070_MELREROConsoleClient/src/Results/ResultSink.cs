/*
 * Entry points for creating result sinks and for journaling a result on this machine.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Engines;
using System.IdentityModel.Selectors;
using System.ServiceModel;

namespace MELRERO.Console.Client.Results
{
    public static class ResultSink
    {
        /// <summary>
        /// Cancellation is checked only once, before journaling. The journaling itself runs
        /// synchronously, so the returned task is already completed.
        /// </summary>
        public static Task AddLocalAsync(Stream result, CancellationToken cancellationToken)
        {
            Argument.NotNull(result, nameof(result));
            cancellationToken.ThrowIfCancellationRequested();

            LocalResultSink.JournalResults(result);
            return Task.CompletedTask;
        }

        public static IResultSink CreateLocal()
        {
            return new LocalResultSink();
        }

        /// <summary>
        /// The validator may be null, in which case endpoint configuration decides server
        /// certificate checks.
        /// </summary>
        public static IResultSink CreateRemote(EndpointAddress endpointAddress, X509CertificateValidator validator)
        {
            Argument.NotNull(endpointAddress, nameof(endpointAddress));
            return new RemoteResultSink(endpointAddress, validator);
        }
    }
}
