/*
 * Loads details for one machine or for a set of machine ids, each with a single command that
 * returns three result sets. Each method borrows its command from ManagedMachinesPersistManager,
 * reads the sets in order through PopulateMultipleResultListAsync and wraps the three lists in a
 * ManagedMachinesRelationModel.
 */
namespace MELRERO.Data.Protect.Machines.DbAccess
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Threading;
	using System.Threading.Tasks;

	using MELRERO.Core;
	using MELRERO.Data.DbAccessLayer;
	using MELRERO.Data.Protect.Emails.DbAccess;
	using MELRERO.Data.Services.Machines.DbAccess;

	public sealed class ManagedMachineDetailsPersistManager : PersistManagerBase
	{
		public ManagedMachineDetailsPersistManager( Connection connection ) : base(connection)
		{
		}
		internal async Task<ManagedMachinesRelationModel> SelectDetailsAsync( int machineId, CancellationToken cancellationToken )
		{
			var result= default(Tuple<IList<ManagedMachinesAccessor>, IList<LinkEmailRecMachineAnnotationsAccessor>, IList<LinkEmailRecManagedMachinesAccessor>>);
			
			// The using block wraps the await, so the command is disposed only after all three
			// result sets have been read.
			using( SqlCommand cmd= ManagedMachinesPersistManager.SelectMachineDetails(machineId) )
			{
				result= await base.PopulateMultipleResultListAsync<ManagedMachinesAccessor, LinkEmailRecMachineAnnotationsAccessor, LinkEmailRecManagedMachinesAccessor>( cmd, cancellationToken).ConfigureAwait(false);
			}

			// Result sets one, three and two are passed in that order, so the constructor's
			// parameter order differs from the query's result-set order.
			return new ManagedMachinesRelationModel( result.Item1, result.Item3, result.Item2 );
		}

		internal async Task<ManagedMachinesRelationModel> SelectMultipleMachineDetailsAsync( IdCollection ids, CancellationToken cancellationToken )
		{
			// Null ids are rejected before any command is built.
			Argument.NotNull( ids, nameof(ids) ); 

			var result= default(Tuple<IList<ManagedMachinesAccessor>, IList<LinkEmailRecMachineAnnotationsAccessor>, IList<LinkEmailRecManagedMachinesAccessor>>);

			using( SqlCommand cmd= ManagedMachinesPersistManager.SelectMultipleMachineDetails(ids) )
			{
				result= await base.PopulateMultipleResultListAsync<ManagedMachinesAccessor, LinkEmailRecMachineAnnotationsAccessor, LinkEmailRecManagedMachinesAccessor>( cmd, cancellationToken).ConfigureAwait(false);
			}

			// Uses the same one, three, two mapping as SelectDetailsAsync.
			return new ManagedMachinesRelationModel( result.Item1, result.Item3, result.Item2 );
		}
	}
}
