using System;

namespace MELRERO.Agent.Common
{
    /// <summary>Names one version of a policy.</summary>
    public sealed class PolicyIdentification
    {
        [CLSCompliant(false)]
        public PolicyIdentification(Guid policyId, uint version, string name)
        {
            PolicyId = policyId;
            Version = version;
            Name = name;
        }

        public Guid PolicyId { get; }

        [CLSCompliant(false)]
        public uint Version { get; }

        public string Name { get; }

        public override string ToString() => (Name ?? PolicyId.ToString()) + " v" + Version;
    }

    /// <summary>A policy an agent asked for by name, or one offered for selection (id and name).</summary>
    public sealed class PolicySelection
    {
        public PolicySelection(string policyName)
        {
            PolicyName = policyName;
        }

        public PolicySelection(Guid policyId, string policyName)
        {
            PolicyId = policyId;
            PolicyName = policyName;
        }

        public Guid? PolicyId { get; }

        public string PolicyName { get; }

        public override string ToString() => PolicyName;
    }

    /// <summary>A serialized policy together with its identification, as sent to one console's agents.</summary>
    public sealed class PolicyPerConsole
    {
        private readonly byte[] _policy;

        public PolicyPerConsole(PolicyIdentification identification, byte[] policy)
        {
            Identification = identification ?? throw new ArgumentNullException(nameof(identification));
            _policy = policy;
        }

        public PolicyIdentification Identification { get; }

        public byte[] GetPolicy() => _policy;
    }
}
