using MELRERO.Data.Services.Machines;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Scans;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.PSModule.Protect.Credentials;
using MELRERO.PSModule.Protect.Properties;

namespace MELRERO.PSModule.Protect {
	/// <summary>
	/// Immutable snapshot of one operation request; names are trimmed once here so later lookups
	/// compare clean values.
	/// </summary>
	[Serializable]
	internal sealed class OperationInput
	{
		internal OperationInput(Guid credentialReference, string[] endpointNames, string[] machineGroupNames, string name, string templateName, bool useMachineCredential, MachineGroups.ConnectionMethod connectionMethod)
		{
			_credentialReference = credentialReference;
			// Null arrays or null name/template strings throw here; callers must validate first,
			// as QueuePowerStateDeploy does.
			_endpointNames = endpointNames.ToTrimmedArray();
			_machineGroupNames = machineGroupNames.ToTrimmedArray();
			_name = name.Trim();
			_templateName = templateName.Trim();
			_useMachineCredential = useMachineCredential;
			_connectionMethod = (ConnectionMethod)connectionMethod;
		}

		internal ConnectionMethod ConnectionMethod => _connectionMethod;

		internal Guid CredentialReference => _credentialReference;

		internal string[] EndpointNames => _endpointNames;

		internal IReadOnlyList<string> MachineGroupNames => _machineGroupNames;

		internal string Name => _name;

		internal string TemplateName => _templateName;

		internal bool UseMachineCredential => _useMachineCredential;
		
		/// <summary>
		/// Builds one ad hoc group from the listed endpoints. An empty endpoint list still yields a
		/// group, just with no machines.
		/// </summary>
		internal static async Task<ResolvableMachineGroup> CreateDynamicEndpointGroupAsync(OperationInput input, EnvelopedCmsUserCredential credential, CancellationToken cancellationToken)
		{
			// Per-machine credentials are looked up only when requested; a null lookup makes every
			// endpoint fall back to the supplied or default credential.
			var machineCredentialLookup = input.UseMachineCredential ? await MachineCredentialLookup.CreateAsync(input.EndpointNames, cancellationToken).ConfigureAwait(false) : null;

			var credentialFacade = CredentialFacade.Create();
			var key = CredentialUsageKey.Create(credentialFacade.UserCertificateManagerAdapter.GetCurrent(), UserCredentialUsageType.ExecuteTemplate);
			var defaultCred = await credentialFacade.FindAsync(key, cancellationToken).ConfigureAwait(false);
			var actualConnectionMethod = input.ConnectionMethod;
			// AsConfigured is resolved to the console's configured method here, so every machine
			// in the group carries a concrete method.
			if (actualConnectionMethod == ConnectionMethod.Default)
			{
				var environmentSettings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
				actualConnectionMethod = environmentSettings.ConsoleSettings.ConnectionMethod;
			}

			ResolvableMachine CreateResolvableMachine(string endpointName)
			{
				return OperationInput.CreateResolvableMachine(endpointName, machineCredentialLookup, credential, defaultCred, actualConnectionMethod);
			}
			var machines = input.EndpointNames.Select(CreateResolvableMachine).ToArray();
			return new ResolvableMachineGroup(machines);
		}

		internal static async Task<DiscoveryFilterResult> ToResolverGroupInputsAsync(OperationInput input, CancellationToken cancellationToken)
		{
            var credential = await Credentials.CredentialApi.FindUserCredentialAsync(input.CredentialReference, cancellationToken).ConfigureAwait(false);

			var dynamicMachineGroup = await CreateDynamicEndpointGroupAsync(input, credential, cancellationToken).ConfigureAwait(false);
			var optionalResolvedMachineGroups = await EvaluateAndExpandMachineGroupsAsync(input, credential, cancellationToken).ConfigureAwait(false);

			// Union keeps the ad hoc group alongside any expanded named groups; with no group
			// names this is just the ad hoc group.
			var unionizedMachineGroups = optionalResolvedMachineGroups.ResolvableMachineGroups.Union([dynamicMachineGroup]).ToArray();
			return new DiscoveryFilterResult(unionizedMachineGroups, optionalResolvedMachineGroups.ContainerResolutionResults);
		}

		private static ResolvableMachine CreateResolvableMachine(string endpointName, MachineCredentialLookup machineCredentialLookup, EnvelopedCmsUserCredential userSpecifiedCredential, EnvelopedCmsUserCredential defaultCredential, ConnectionMethod connectionMethod)
		{
			var bag = new PropertyBag();
			// Precedence is the machine's own credential, then the caller's, then the stored
			// default; if all are null the machine gets no credential and no CredentialUid entry.
			var credential = machineCredentialLookup?.FindCredential(endpointName) ?? userSpecifiedCredential ?? defaultCredential;
			if (credential != null)
                bag["CredentialUid"] = credential.Uid;

            return new ResolvableMachine(endpointName, credential?.ToCredential(), connectionMethod, bag);
		}

		private static async Task<DiscoveryFilterResult> EvaluateAndExpandMachineGroupsAsync(OperationInput input, EnvelopedCmsUserCredential credential, CancellationToken cancellationToken)
		{
			var groupIds = await ValidateMachineGroupNamesAsync(input, cancellationToken).ConfigureAwait(false);
			// No group names means nothing to resolve, so the resolver is skipped and empty
			// results are returned.
			if (groupIds.Count == 0)
				return new DiscoveryFilterResult([], []);

			var credentialFacade = UserCertificateManagerAdapter.Create();
			return await DiscoveryFilterResolver.ResolveAsync(groupIds, UserRegistryConfigurationSettings.BrowseListOnly, credential, credentialFacade.GetCurrent(), null, cancellationToken).ConfigureAwait(false);
		}

		private static async Task<IReadOnlyList<int>> ValidateMachineGroupNamesAsync(OperationInput input, CancellationToken cancellationToken)
		{
            // Names are converted from their localized display form before matching against stored
            // group names.
            var nonLocalizedNames = input.MachineGroupNames.Select(DataLocalizedResources.FromLocalizedMachineGroupName).ToArray();
            var allMachineGroups = await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>()
				.FindSummariesAsync(count: null, start: null, currentUser: null, name: null, path: null, cancellationToken: cancellationToken)
				.ConfigureAwait(false);

			// Left outer join: every requested name is kept, and a name with no stored group pairs
			// with null, so unknown names can be reported.
			var joinId = nonLocalizedNames
				.GroupJoin(allMachineGroups, name => name, grp => grp.Name, (name, grp) => new {Name = name, Groups = grp}, StringComparer.CurrentCultureIgnoreCase)
				.SelectMany(grps => grps.Groups.DefaultIfEmpty(), (grpName, grp) => new {Name = grpName.Name, Group = grp})
				.ToArray();

            var invalidGroups = joinId.Where(grp => grp.Group == null).Select(grp => grp.Name).ToArray();
            if (invalidGroups.Length != 0)
            {
	            // Any unknown name fails the whole request. At most 15 names are listed, so with
	            // 20 bad names the message shows the first 15.
	            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidMachineGroupNames_1, string.Join(", ", invalidGroups.Take(15))));
            }

			// A name matching several groups under case-insensitive comparison contributes every
			// matching id.
			return joinId.Where(grp => grp.Group != null).Select(grp => grp.Group.Id).ToArray();
		}

		private readonly ConnectionMethod _connectionMethod;

		private readonly Guid _credentialReference;

		private readonly string[] _endpointNames;

		private readonly string[] _machineGroupNames;

		private readonly string _name;

		private readonly string _templateName;

		private readonly bool _useMachineCredential;
	}

}
