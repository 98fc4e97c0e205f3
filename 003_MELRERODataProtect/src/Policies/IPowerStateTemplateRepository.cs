/*
 * Reads power state templates as PowerRebootOptionsPart by name, int id, Guid or Guid collection,
 * and lists the ones that FindNonAgentRebootOptionsAsync returns. It also finds the related
 * policies and the entities affected by deleting a template.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Policies
{
	/// <summary>
	/// Defines the persistence of power state templates
	/// </summary>
	public interface IPowerStateTemplateRepository : IRepository
	{
		Task<PowerRebootOptionsPart> FindAsync(String name, CancellationToken cancellationToken);

		Task<PowerRebootOptionsPart> FindAsync(int templateId, CancellationToken cancellationToken);

		/// <summary>
		/// Unlike the other list lookups, this one returns a mutable IList.
		/// </summary>
		Task<IList<PowerRebootOptionsPart>> FindAsync(IReadOnlyCollection<System.Guid> templateUidCollection, CancellationToken cancellationToken);

		Task<PowerRebootOptionsPart> FindAsync(System.Guid templateUid, CancellationToken cancellationToken);

		Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(int powerStateTemplateId, CancellationToken cancellationToken);

		Task<IReadOnlyList<PowerRebootOptionsPart>> FindNonAgentRebootOptionsAsync(CancellationToken cancellationToken);

		Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int templateId, CancellationToken cancellationToken);
	}
}
