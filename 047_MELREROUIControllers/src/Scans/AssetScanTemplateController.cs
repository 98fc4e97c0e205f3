/*
 * Provides the asset scan template lookups for the UI as static calls over a repository from
 * RepositoryFactory.Current, with a new repository instance created for each call. The work in
 * each call is handed to ThreadingExtensions.RunOnDefaultAsync, directly or through FindAllAsync.
 * FindAllInternalAsync loads the templates scoped to Protect.UserNameForCreatedItems, wraps them
 * as AssetScanTemplateItem and sorts them. The full asset scan and the user-created templates are
 * not separate queries: they are found by filtering that same list.
 */
namespace MELRERO.UI.Controllers.Scans
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using MELRERO.BusinessObjects;
	using MELRERO.Core;
	using MELRERO.Data;
	using MELRERO.Data.Protect;
	using MELRERO.Data.Protect.Machines;
	using MELRERO.Data.Protect.Policies;
	using MELRERO.Data.Protect.Scans;
	using MELRERO.UI.Controllers.Configuration;
	using MELRERO.UI.Controllers.Sorters;

	public static class AssetScanTemplateController
	{
		public static Task<IReadOnlyList<AssetScanTemplateItem>> FindAllAsync( CancellationToken cancellationToken )
		{
			return ThreadingExtensions.RunOnDefaultAsync( () =>
				FindAllInternalAsync( cancellationToken ) );
		}

		public static Task<AssetScanTemplate> FindAsync( int templateId, CancellationToken cancellationToken )
		{
			return ThreadingExtensions.RunOnDefaultAsync( () =>
				RepositoryFactory.Current
					.CreateInstance<IAssetScanTemplateRepository>()
					.FindAsync( templateId, cancellationToken ) );
		}

		public static Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync( int templateId, CancellationToken cancellationToken )
		{
			return ThreadingExtensions.RunOnDefaultAsync( () =>
				RepositoryFactory.Current
					.CreateInstance<IAssetScanTemplateRepository>()
					.FindEntitiesAffectedByDeleteAsync( templateId, cancellationToken ) );
		}

		public static async Task<AssetScanTemplateItem> FindFullAssetScanTemplateAsync( CancellationToken cancellationToken )
		{
			// Matches a system template whose name equals the localized FullAssetScan resource,
			// ignoring case; if no template matches, the result is null.
			return ( await FindAllAsync( cancellationToken ).ConfigureAwait( false ) )
				.FirstOrDefault( t => t.IsSystem &&
				                      string.Equals( t.Name, Properties.Resources.FullAssetScan, StringComparison.OrdinalIgnoreCase ) );
		}

		public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync( int templateId, CancellationToken cancellationToken )
		{
			return ThreadingExtensions.RunOnDefaultAsync( () =>
				RepositoryFactory.Current
					.CreateInstance<IAssetScanTemplateRepository>()
					.FindRelatedPoliciesAsync( templateId, cancellationToken ) );
		}

		public static async Task<IReadOnlyList<AssetScanTemplateItem>> FindUserScanTemplatesAsync( CancellationToken cancellationToken )
		{
			// Reloads the whole template list on every call and then keeps only the user-created
			// items via SelectUserCreated.
			return ( await FindAllAsync( cancellationToken ).ConfigureAwait( false ) ).SelectUserCreated();
		}

		private static async Task<IReadOnlyList<AssetScanTemplateItem>> FindAllInternalAsync( CancellationToken cancellationToken )
		{
			// The repository query is scoped by Protect.UserNameForCreatedItems rather than by any
			// caller-supplied user.
			IReadOnlyList<AssetScanTemplate> scanTemplates = await RepositoryFactory.Current
				.CreateInstance<IAssetScanTemplateRepository>()
				.FindAsync( Protect.UserNameForCreatedItems, cancellationToken )
				.ConfigureAwait( false );

			// Each template is wrapped before SortEntities runs, so callers get item objects in
			// sorted order rather than raw repository entities.
			return scanTemplates.Select( t => new AssetScanTemplateItem( t ) ).SortEntities();
		}
	}
}
