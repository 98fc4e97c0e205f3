/*
 * Reads machine summaries, and every read takes a CredentialUser. Machines can be found as a whole
 * set, by one id, by a set of managed ids, by a filtered query, or by names and addresses. The
 * patch lookups find machines where a patch is installed or missing, either by patch id within
 * given machine ids or by bulletin id. One write removes the uninstall agent for a machine.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Machines
{
	public interface IMachineSummaryRepository : IRepository
	{
		Task<IReadOnlyList<MachineSummary>> FindAsync(CredentialUser credentialUser, CancellationToken cancellationToken);

		Task<MachineSummary> FindAsync(int machineId, CredentialUser credentialUser, CancellationToken cancellationToken);

		Task<IReadOnlyList<MachineSummary>> FindAsync(IEnumerable<int> managedMachineIds, CredentialUser credentialUser, CancellationToken cancellationToken);

		/// <summary>
		/// count and start are nullable, and name, domain and an IPAddress narrow the result.
		/// </summary>
		Task<IReadOnlyList<MachineSummary>> FindAsync(int? count, int? start, string name, string domain, IPAddress address, CredentialUser credentialUser, CancellationToken cancellationToken);

		Task<IReadOnlyList<MachineSummary>> FindAsync(IEnumerable<string> names, IEnumerable<IPAddress> addresses, CredentialUser credentialUser, CancellationToken cancellationToken);

		/// <summary>
		/// Returns MachineSummaryModel rather than MachineSummary, and is keyed by scan machine
		/// ids.
		/// </summary>
		Task<IReadOnlyList<MachineSummaryModel>> FindSummaryModelAsync(IEnumerable<int> scanMachineIds, CredentialUser credentialUser, CancellationToken cancellationToken);

		Task<IReadOnlyList<MachineSummary>> FindWithInstalledPatchAsync(int patchId, IReadOnlyList<int> machineIds, CredentialUser credentialUser, CancellationToken cancellationToken);

		Task<IReadOnlyList<MachineSummary>> FindWithInstalledPatchAsync(string bulletinId, CredentialUser credentialUser, CancellationToken cancellationToken);

		Task<IReadOnlyList<MachineSummary>> FindWithMissingPatchAsync(int patchId, IReadOnlyList<int> machineIds, CredentialUser credentialUser, CancellationToken cancellationToken);

		Task<IReadOnlyList<MachineSummary>> FindWithMissingPatchAsync(string bulletinId, CredentialUser credentialUser, CancellationToken cancellationToken);

		Task RemoveUninstallAgentAsync(int machineId, CancellationToken cancellationToken);
	}
}
