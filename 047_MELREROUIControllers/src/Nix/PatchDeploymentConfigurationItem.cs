/*
 * Wraps a PatchDeploymentConfiguration for user-entity lists and passes most properties straight
 * through to it, but keeps its own Name. The name is converted with ToDeploymentTemplateName using
 * the configuration's Uid, both at construction and on every set. The stored name can therefore
 * differ from the wrapped configuration's Name, and setting it does not change the wrapped object.
 */
#nullable enable

using System;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Nix;

namespace MELRERO.UI.Controllers.Nix
{
    /// <summary>A patch deployment configuration item.</summary>
    public sealed class PatchDeploymentConfigurationItem : UniqueObject, IUserEntity
    {
        private readonly PatchDeploymentConfiguration _deploymentConfiguration;
        private string _name;

        public PatchDeploymentConfigurationItem(PatchDeploymentConfiguration deploymentConfiguration)
        {
            Argument.NotNull(deploymentConfiguration, "deploymentConfiguration");
            _deploymentConfiguration = deploymentConfiguration;
            // The field must be assigned before this call, because SetNameInternal reads
            // _deploymentConfiguration.Uid.
            SetNameInternal(_deploymentConfiguration.Name);
        }

        public string Description => _deploymentConfiguration.Description;

        public int Id => _deploymentConfiguration.Id;

        public bool IsSystem => _deploymentConfiguration.IsSystem;

        public string Path => _deploymentConfiguration.Path;

        public PatchDeploymentConfiguration Summary => _deploymentConfiguration;

        public Guid Uid => _deploymentConfiguration.Uid;

        public string Name
        {
            get => _name;
            set => SetNameInternal(value);
        }

        public string Creator => _deploymentConfiguration.Creator;

        private void SetNameInternal(string value) => _name = value.ToDeploymentTemplateName(_deploymentConfiguration.Uid);
    }
}
