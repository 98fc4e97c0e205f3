/*
 * An unchangeable description of one engine: its id, description, execution prefix and type,
 * install package identifiers, platform upgrade behaviour, signer and the operations it supports.
 * Both constructors check their inputs and copy the package identifiers and operations into
 * arrays, which the properties expose read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Engines.Policy
{
    public sealed class EngineInfo
    {
        private readonly string _description;

        private readonly string _executionPrefix;

        private readonly ExecutionType _executionType;

        private readonly Guid _id;

        private readonly InstallPackageIdentifier[] _installPackageIdentifiers;

        private readonly PlatformUpgradeBehavior _platformUpgradeBehavior;

        private readonly SignerInfo _signerInfo;

        private readonly OperationInfo[] _supportedOperations;

        /// <summary>
        /// description, executionPrefix, packageTags and supportedOperations must each be non-null
        /// and non-empty, and the two objects must be non-null. engineId is not checked, so
        /// Guid.Empty is accepted.
        /// </summary>
        public EngineInfo(Guid engineId, string description, string executionPrefix, ExecutionType executionType, IEnumerable<InstallPackageIdentifier> packageTags, PlatformUpgradeBehavior platformUpgradeBehavior, SignerInfo signerInfo, params OperationInfo[] supportedOperations)
        {
            MELRERO.Core.Argument.NotNullOrEmpty(description, "description");
            MELRERO.Core.Argument.NotNullOrEmpty(executionPrefix, "executionPrefix");
            MELRERO.Core.Argument.NotNullOrEmpty(packageTags, "packageTags");
            MELRERO.Core.Argument.NotNull(platformUpgradeBehavior, "platformUpgradeBehavior");
            MELRERO.Core.Argument.NotNull(signerInfo, "signerInfo");
            MELRERO.Core.Argument.NotNullOrEmpty(supportedOperations, "supportedOperations");
            this._id = engineId;
            this._description = description;
            this._executionPrefix = executionPrefix;
            this._executionType = executionType;
            // ToArray copies the input, so the caller's collection can change afterwards without
            // affecting this engine.
            this._installPackageIdentifiers = packageTags.ToArray();
            this._platformUpgradeBehavior = platformUpgradeBehavior;
            this._signerInfo = signerInfo;
            this._supportedOperations = supportedOperations.ToArray();
        }

        /// <summary>
        /// This overload supplies a PlatformUpgradeBehavior made by its parameterless constructor.
        /// </summary>
        public EngineInfo(Guid engineId, string description, string executionPrefix, ExecutionType executionType, IEnumerable<InstallPackageIdentifier> packageTags, SignerInfo signerInfo, params OperationInfo[] supportedOperations)
            : this(engineId, description, executionPrefix, executionType, packageTags, new PlatformUpgradeBehavior(), signerInfo, supportedOperations)
        {
        }

        public string Description => _description;

        public string ExecutionPrefix => _executionPrefix;

        public ExecutionType ExecutionType => _executionType;

        public Guid Id => _id;

        /// <summary>
        /// The arrays are exposed as IReadOnlyList and keep the order given to the constructor.
        /// </summary>
        public IReadOnlyList<InstallPackageIdentifier> InstallPackageIdentifiers => _installPackageIdentifiers;

        public PlatformUpgradeBehavior PlatformUpgradeBehavior => _platformUpgradeBehavior;

        public SignerInfo SignerInfo => _signerInfo;

        public IReadOnlyList<OperationInfo> SupportedOperations => _supportedOperations;
    }
}
