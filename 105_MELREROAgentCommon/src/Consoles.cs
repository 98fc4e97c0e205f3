/*
 * Read-only records the cloud gives back about consoles and agent activation keys.
 * RegisteredConsole wraps a ConsoleInformation with storage and agent counts, and ActivationKey
 * wraps an ActivationKeyDetail, which holds a key's counts, console, policy and validity window
 * and decides whether the key can be used at a given moment. Constructors reject null only for the
 * console identity, the wrapped console information and the key details; every other value is
 * stored as given, with no range checks.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.Agent.Common
{
    /// <summary>A console as the cloud knows it.</summary>
    public sealed class ConsoleInformation
    {
        public ConsoleInformation(ConsoleIdentity consoleId, string friendlyName, Version version, Guid companyId, DateTime? lastSynchronizedOn)
        {
            ConsoleId = consoleId ?? throw new ArgumentNullException(nameof(consoleId));
            // The name, version and last synchronization time may be null; only the identity is
            // required.
            FriendlyName = friendlyName;
            Version = version;
            CompanyId = companyId;
            LastSynchronizedOn = lastSynchronizedOn;
        }

        public ConsoleIdentity ConsoleId { get; }

        public string FriendlyName { get; }

        public Version Version { get; }

        public Guid CompanyId { get; }

        public DateTime? LastSynchronizedOn { get; }

        /// <summary>
        /// Returns null for a console without a friendly name.
        /// </summary>
        public override string ToString() => FriendlyName;
    }

    /// <summary>A console registered with the cloud, with its storage and agent counts.</summary>
    public sealed class RegisteredConsole
    {
        public RegisteredConsole(ConsoleInformation consoleInformation, long currentStorageUsage, long maxStorageAllowed, int provisionalAgents, int registeredAgents)
        {
            ConsoleInformation = consoleInformation ?? throw new ArgumentNullException(nameof(consoleInformation));
            // Usage and maximum are not compared, so usage above the maximum is stored as given.
            CurrentStorageUsage = currentStorageUsage;
            MaxStorageAllowed = maxStorageAllowed;
            ProvisionalAgents = provisionalAgents;
            RegisteredAgents = registeredAgents;
        }

        public ConsoleInformation ConsoleInformation { get; }

        public long CurrentStorageUsage { get; }

        public long MaxStorageAllowed { get; }

        public int ProvisionalAgents { get; }

        public int RegisteredAgents { get; }
    }

    /// <summary>What an agent activation key allows: how often, for which console and policy, and when.</summary>
    public sealed class ActivationKeyDetail
    {
        public ActivationKeyDetail(int initialActivationCount, int availableActivationCount, Guid consoleId, string consoleName, Version consoleVersion,
            string createdBy, DateTime notBefore, DateTime notOnOrAfter, Guid policyId, string policyName, IReadOnlyDictionary<string, string> additionalProperties)
        {
            InitialActivationCount = initialActivationCount;
            AvailableActivationCount = availableActivationCount;
            ConsoleId = consoleId;
            ConsoleName = consoleName;
            ConsoleVersion = consoleVersion;
            CreatedBy = createdBy;
            NotBefore = notBefore;
            NotOnOrAfter = notOnOrAfter;
            PolicyId = policyId;
            PolicyName = policyName;
            // A null dictionary becomes an empty one, so callers can look up properties without a
            // null check.
            AdditionalProperties = additionalProperties ?? new Dictionary<string, string>();
        }

        public int InitialActivationCount { get; }

        public int AvailableActivationCount { get; }

        public Guid ConsoleId { get; }

        public string ConsoleName { get; }

        public Version ConsoleVersion { get; }

        public string CreatedBy { get; }

        public DateTime NotBefore { get; }

        public DateTime NotOnOrAfter { get; }

        public Guid PolicyId { get; }

        public string PolicyName { get; }

        public IReadOnlyDictionary<string, string> AdditionalProperties { get; }

        /// <summary>True when the key may be used at the given time and has activations left.</summary>
        public bool IsValidAt(DateTime utcNow) => AvailableActivationCount > 0 && utcNow >= NotBefore && utcNow < NotOnOrAfter;
    }

    /// <summary>An agent activation key with its details.</summary>
    public sealed class ActivationKey
    {
        public ActivationKey(string activationKeyValue, ActivationKeyDetail information)
        {
            // The key value may be null; only the details are required.
            ActivationKeyValue = activationKeyValue;
            Information = information ?? throw new ArgumentNullException(nameof(information));
        }

        public string ActivationKeyValue { get; }

        public ActivationKeyDetail Information { get; }
    }
}
