/*
 * Licence clients. The base reads the licences this machine stored through an ILeaStorageStrategy
 * and marks them expired once a grace-adjusted date has passed. LeaClient adds server operations
 * that report progress and then return a faulted task holding a LeaException with
 * LicenseServerUnavailable. Every result is built on the calling thread before its task is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core.Security;
using MELRERO.Licensing.Common;

namespace MELRERO.Licensing.Lea
{
    /// <summary>Where a licence client keeps what it consumed and how it should consume.</summary>
    public interface ILeaStorageStrategy
    {
        /// <summary>The licences stored on this machine (never trusted without a server answer).</summary>
        IReadOnlyList<ConsumedLicense> LoadConsumed();
    }

    /// <summary>Reads the licences stored on this machine, without asking a server.</summary>
    public class StorageOnlyLeaClient : IDisposable
    {
        private readonly ILeaStorageStrategy _storage;
        /// <summary>
        /// Maps a stored expiry to the date the licence stops counting; a null function becomes the
        /// identity.
        /// </summary>
        private readonly Func<DateTime, DateTime> _applyGracePeriod;

        public StorageOnlyLeaClient(string machineId, ILeaStorageStrategy storage, Func<DateTime, DateTime> applyGracePeriod)
        {
            MachineId = machineId;
            _storage = storage ?? throw new ArgumentNullException(nameof(storage));
            _applyGracePeriod = applyGracePeriod ?? (date => date);
        }

        public string MachineId { get; }

        protected ILeaStorageStrategy Storage => _storage;

        /// <summary>
        /// The stored licences, each with its expiry moved by the grace period and marked expired
        /// once that has passed.
        /// </summary>
        public Task<CategorizedLicenseResults> LoadLocalConsumedAsync(CancellationToken cancellationToken)
        {
            // Cancellation is checked only once, before any work starts.
            cancellationToken.ThrowIfCancellationRequested();
            var licenses = _storage.LoadConsumed().Select(license =>
            {
                DateTime expires = _applyGracePeriod(license.ExpirationDate);
                // Only licences the server had handed out are turned to Expired; other statuses
                // stay as stored. For example, a function adding 30 days keeps a licence that
                // expired 10 days ago as Received for 20 more days.
                ServerLicenseStatus status = license.StatusFromServer == ServerLicenseStatus.Received && expires <= DateTime.UtcNow
                    ? ServerLicenseStatus.Expired
                    : license.StatusFromServer;
                return new ConsumedLicense(license.Name, license.SeatCount, expires, status);
            });
            // The lazy Select runs once, inside the CategorizedLicenseResults constructor, which
            // copies its results to an array.
            return Task.FromResult(new CategorizedLicenseResults(licenses));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// An empty hook that derived types override to free their own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// Stand-in for the licence server client: the licence server is not part of this build, so
    /// every request to it is refused with <see cref="ServerLicenseStatus.LicenseServerUnavailable"/>.
    /// Nothing is consumed or stored.
    /// </summary>
    public sealed class LeaClient : StorageOnlyLeaClient
    {
        private readonly IReadOnlyList<SeatConsumptionRule> _rules;

        public LeaClient(Uri serverUri, IReadOnlyList<SeatConsumptionRule> rules, string machineId, Credential credential,
            ILeaStorageStrategy storage, Func<DateTime, DateTime> applyGracePeriod)
            : base(machineId, storage, applyGracePeriod)
        {
            ServerUri = serverUri;
            // A null rule list becomes empty.
            _rules = rules ?? Array.Empty<SeatConsumptionRule>();
            Credential = credential;
        }

        public Uri ServerUri { get; }

        public Credential Credential { get; }

        public IReadOnlyList<SeatConsumptionRule> Rules => _rules;

        public Task<IReadOnlyList<Entitlement>> GetEntitlementInformationAsync(string productGroup, string productVersion,
            IProgress<LicenseOperationStatus> progress, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            progress?.Report(LicenseOperationStatus.GettingEntitlement);
            progress?.Report(LicenseOperationStatus.GetEntitlementInformationCalling);
            // The cancellation check and progress reports happen at once, but the refusal surfaces
            // only when the returned task is awaited.
            return Refuse<IReadOnlyList<Entitlement>>();
        }

        public Task<CategorizedLicenseResults> ConsumeLicensesAsync(string productGroup, string productVersion,
            IProgress<LicenseOperationStatus> progress, CancellationToken cancellationToken)
        {
            // Passes null for the entitlement list.
            return ConsumeLicensesAsync(productGroup, productVersion, null, progress, cancellationToken);
        }

        public Task<CategorizedLicenseResults> ConsumeLicensesAsync(string productGroup, string productVersion, IReadOnlyList<Entitlement> entitlements,
            IProgress<LicenseOperationStatus> progress, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            progress?.Report(LicenseOperationStatus.ConsumingLicense);
            progress?.Report(LicenseOperationStatus.CallingILicConsumeService);
            return Refuse<CategorizedLicenseResults>();
        }

        private Task<T> Refuse<T>()
        {
            var refusal = new TaskCompletionSource<T>();
            // TaskCompletionSource yields a task already in the Faulted state, and the message
            // names ServerUri when one was given.
            refusal.SetException(new LeaException(ServerLicenseStatus.LicenseServerUnavailable,
                "The licence server is not available" + (ServerUri == null ? "." : " at '" + ServerUri + "'.")));
            return refusal.Task;
        }
    }
}
