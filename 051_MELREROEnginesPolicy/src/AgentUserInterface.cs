using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Engines.Policy.Agent;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Describes a specific AgentUserInterface.
    /// </summary>
    public abstract class AgentUserInterface : IDataItemBuilder
    {
        private readonly string _description;
        private readonly InstallPackageIdentifier[] _installPackageIdentifiers;
        private readonly SignerInfo _signerInfo;

        /// <summary>
        /// Creates an AgentUserInterface.
        /// </summary>
        /// <param name="description">markdown string to describe this structure.</param>
        protected AgentUserInterface(string description)
            : this(AgentConfiguration.GetDefaultAgentPlatformPackageTags(), description, new SignerInfo())
        {
        }

        /// <summary>
        /// Creates an AgentUserInterface with a subset of packages to show.
        /// </summary>
        /// <param name="packageTags">tags of packages that must exist for this to be evaluated.</param>
        /// <param name="description">markdown string to describe this structure.</param>
        /// <param name="signerInfo">signerinfo used to help determine whether to show anything.</param>
        protected AgentUserInterface(IEnumerable<InstallPackageIdentifier> packageTags, string description, SignerInfo signerInfo)
        {
            // An empty tag list is rejected, so every UI has at least one package to match.
            Argument.NotNullOrEmpty(packageTags, "packageTags");
            Argument.NotNullOrEmpty(description, "description");
            Argument.NotNull(signerInfo, "signerInfo");

            _description = description;
            // The tags are copied into an array, so later changes to the caller's sequence have no
            // effect.
            _installPackageIdentifiers = packageTags.ToArray();
            _signerInfo = signerInfo;
        }

        /// <summary>
        /// Gets the description of this UI.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets the installation package identifiers that determine if this is applicable for a specific device.
        /// </summary>
        public IReadOnlyList<InstallPackageIdentifier> InstallPackageIdentifiers
        {
            get { return _installPackageIdentifiers; }
        }

        /// <summary>
        /// Gets the signer information used to show the UI.
        /// </summary>
        public SignerInfo SignerInfo
        {
            get { return _signerInfo; }
        }

        /// <summary>
        /// Generates a list of DataItems that will be merged with an existing policy.
        /// </summary>
        /// <param name="capabilities">all the capabilities that are applicable.  Recommended to base any decisions on specific capabilities on what is actually in the final policy.</param>
        /// <returns>list of DataItems.</returns>
        public virtual IReadOnlyList<PolicyDataItemWriter> BuildDataItems(IEnumerable<Capability> capabilities)
        {
            return new PolicyDataItemWriter[0];
        }
    }
}
