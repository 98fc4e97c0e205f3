/*
 * Reads resolution parameters for a set of scan machine ids and returns them as a read-only list,
 * with a CredentialUser passed along.
 */
using MELRERO.Data.Services.Credentials;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Machines
{
	public interface IMachineResolutionParametersRepository : IRepository
	{
		Task<IReadOnlyList<MachineResolutionParameters>> FindAsync(IReadOnlyCollection<int> scanMachineIds, CredentialUser credentialUser, CancellationToken cancellationToken);
	}
}
