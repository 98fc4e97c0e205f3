/*
 * Loads an application control configuration by id, and by version when one is given, then turns
 * its stored blob into a capability using the given event upload trigger. It returns null when the
 * configuration or its specific version is not found.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AppControl.Capability;
using MELRERO.Data;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.Engines.Policy;

namespace MELRERO.Agent.Client.Protect.Policy
{
	internal static class AppControlCapabilityAdapter
	{
		internal static async Task<Capability> CreateAsync(Guid acConfigurationId, int? versionId, TimeTrigger eventUploadTrigger, CancellationToken cancellationToken)
		{
			ACConfiguration acConfiguration = await RepositoryFactory.Current.CreateInstance<IACConfigurationRepository>().FindAsync(acConfigurationId, versionId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			if (acConfiguration?.SpecificVersion == null)
			{
				return null;
			}
			return AppControlCapability.CreateFromAamp(acConfiguration.SpecificVersion.GetBlob(), eventUploadTrigger);
		}
	}
}
