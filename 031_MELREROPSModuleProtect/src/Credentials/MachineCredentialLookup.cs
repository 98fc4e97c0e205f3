/*
 * Maps endpoint names to stored credentials in two steps. CreateAsync finds the machines for the
 * names, matches each machine to a requested name, and fetches the current user's credentials for
 * all matched machine ids in one call. The instance keeps the two read-only dictionaries, and
 * FindCredential walks from name to machine id to credential.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;

namespace MELRERO.PSModule.Protect.Credentials
{
    internal sealed class MachineCredentialLookup
    {
        private readonly IReadOnlyDictionary<int, EnvelopedCmsUserCredential> _credentialByMachineId;

        private readonly IReadOnlyDictionary<string, int> _machineIdsByEndpointName;

        internal MachineCredentialLookup(IReadOnlyDictionary<string, int> machineIdsByEndpointName, IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialByMachineId)
        {
            _machineIdsByEndpointName = machineIdsByEndpointName;

            _credentialByMachineId = credentialByMachineId;
        }

        internal static async Task<MachineCredentialLookup> CreateAsync(string[] endpointNames, CancellationToken cancellationToken)
        {
            IReadOnlyList<Machine> machines = await RepositoryFactory.Current.CreateInstance<IMachineRepository>().FindAsync(endpointNames, cancellationToken).ConfigureAwait(false);

            // Names are compared ignoring case, and each requested name can be matched only once,
            // because Remove succeeds only while the name is still in the set; this also keeps Add
            // from hitting a duplicate key.
            HashSet<string> unmatchedEndpointNames = new HashSet<string>(endpointNames, StringComparer.OrdinalIgnoreCase);

            Dictionary<string, int> matchedEndpointIdsByName = new Dictionary<string, int>(unmatchedEndpointNames.Count, StringComparer.OrdinalIgnoreCase);

            foreach (Machine machine in machines)
            {
                // The DNS name is tried before the plain name, so if one machine's DNS name and
                // plain name were both requested, only the DNS name is matched to it; the plain
                // name stays unmatched unless another machine claims it.
                if (unmatchedEndpointNames.Remove(machine.DnsName))
                {
                    matchedEndpointIdsByName.Add(machine.DnsName, machine.Id);
                }

                else if (unmatchedEndpointNames.Remove(machine.Name))
                {
                    matchedEndpointIdsByName.Add(machine.Name, machine.Id);
                }
            }

            ICredentialFacade credentialFacade = CredentialFacade.Create();

            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialByMachineId = await credentialFacade.FindCredentialsByMachineId(credentialFacade.UserCertificateManagerAdapter.GetCurrent(), matchedEndpointIdsByName.Values, cancellationToken).ConfigureAwait(false);

            return new MachineCredentialLookup(matchedEndpointIdsByName, credentialByMachineId);
        }

        internal EnvelopedCmsUserCredential FindCredential(string endpointName)
        {
            // When built by CreateAsync this lookup ignores case. Null comes back for a name that
            // matched no machine, and also for a machine with no credential for the current user.
            if (!_machineIdsByEndpointName.TryGetValue(endpointName, out int machineId))
            {
                return null;
            }

            if (!_credentialByMachineId.TryGetValue(machineId, out EnvelopedCmsUserCredential credential))
            {
                return null;
            }

            return credential;
        }
    }
}
