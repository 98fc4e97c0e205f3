using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers.Configuration;	
using MELRERO.UI.Controllers.Sorters;

namespace MELRERO.UI.Controllers.Scans
{
    using Protect = MELRERO.UI.Controllers.Configuration.Protect;
	/// <summary>
	/// Provides controller logic for patch scan template access.
	/// </summary>
	public static class PatchScanTemplateController
	{
		/// <summary>
		/// Finds all patch scan templates.
		/// </summary>
		/// <returns>List of all patch scan templates.</returns>
		public static Task<IReadOnlyList<PatchScanTemplateItem>> FindAllAsync(CancellationToken cancellationToken = default)
		{
			return ThreadingExtensions.RunOnDefaultAsync(() => FindAllnternalAsync(cancellationToken));
		}

		/// <summary>
		/// Finds the patch scan template by id.
		/// </summary>
		/// <param name="templateId">Template to find.</param>
		/// <returns>Templates with the given id.</returns>
		public static Task<PatchScanTemplate> FindAsync(int templateId, CancellationToken cancellationToken)
		{
			return ThreadingExtensions.RunOnDefaultAsync(() =>
				RepositoryFactory.Current
					.CreateInstance<IPatchScanTemplateRepository>()
					.FindAsync(templateId, cancellationToken)
			);
		}

		/// <summary>
		/// Finds the patch scan template by part id.
		/// </summary>
		/// <param name="scanTemplatePartId">Template Part Guid to find.</param>
		/// <returns>Templates with the given id.</returns>
		public static Task<PatchScanTemplate> FindAsync(Guid scanTemplatePartId)
		{
			return ThreadingExtensions.RunOnDefaultAsync(() =>
				RepositoryFactory.Current
					.CreateInstance<IPatchScanTemplateRepository>()
					.FindAsync(scanTemplatePartId, CancellationToken.None)
				);
		}

		/// <summary>
		/// Finds the best matching scan template based on the input template id.
		/// </summary>
		public static async Task<PatchScanTemplateItem> FindBestScanTemplateAsync(int templateId, CancellationToken cancellationToken)
		{
			// first see if we can find the desired scan template
			var scanTemplate = await FindAsync(templateId, cancellationToken).ConfigureAwait(false);

			// whatever we found, return as processing entity
			if (scanTemplate != null)
			{
				return new PatchScanTemplateItem(scanTemplate);
			}

			// otherwise, return the default security patch scan for allowing us to continue processing
			return await FindSecurityPatchScanTemplateAsync(cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Finds the entities affected on delete.
		/// </summary>
		/// <param name="templateId">Id of template being deleted</param>
		/// <returns>Entities affected by deletion.</returns>
		public static Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(int templateId, CancellationToken cancellationToken)
		{
			return ThreadingExtensions.RunOnDefaultAsync(() =>
				RepositoryFactory.Current
					.CreateInstance<IPatchScanTemplateRepository>()
					.FindEntitiesAffectedByDeleteAsync(templateId, cancellationToken)
			);
		}

		/// <summary>
		/// Finds the policies which are associated with the given template.
		/// </summary>
		/// <param name="templateId">Id of template to find related policies for.</param>
		/// <returns>Policies associated with the template.</returns>
		public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int templateId, CancellationToken cancellationToken = default)
		{
			return ThreadingExtensions.RunOnDefaultAsync(() =>
				RepositoryFactory.Current
					.CreateInstance<IPatchScanTemplateRepository>()
					.FindRelatedPoliciesAsync(templateId, cancellationToken)
			);
		}

		/// <summary>
		/// Finds the scan template matching the all patches template.
		/// </summary>
		/// <returns>Patch scan template.</returns>
		public static async Task<PatchScanTemplateItem> FindAllPatchesTemplateAsync(CancellationToken cancellationToken)
		{
			// This reloads every template on each call; there is no cache.
			var templates = await FindAllnternalAsync(cancellationToken).ConfigureAwait(false);

			// Only system templates match, and the name is compared case-insensitively with the
			// localized resource name, so a user template with the same name is never returned.
			// Returns null when none match.
			return templates.FirstOrDefault(
				t => t.IsSystem && String.Equals(t.Name, DataLocalizedResources.WindowsAllPatchesScanTemplateName, StringComparison.OrdinalIgnoreCase)
			);
		}

		/// <summary>
		/// Finds the best matching template using the security patch scan template default.
		/// </summary>
		/// <returns>Scan template.</returns>
		public static async Task<PatchScanTemplateItem> FindSecurityPatchScanTemplateAsync(CancellationToken cancellationToken)
		{
			var templates = await FindAllnternalAsync(cancellationToken).ConfigureAwait(false);

			// Same match rule as the all-patches lookup, but against the localized security
			// template name; null when absent.
			return templates.FirstOrDefault(
				t => t.IsSystem && String.Equals(t.Name, DataLocalizedResources.WindowsSecurityPatchScanTemplateName, StringComparison.OrdinalIgnoreCase)
			);
		}

		/// <summary>
		/// Finds all patch scan templates which are not system templates.
		/// </summary>
		/// <returns>User created scan templates.</returns>
		public static async Task<IReadOnlyList<PatchScanTemplateItem>> FindUserScanTemplatesAsync(CancellationToken cancellationToken)
		{
			var templates = await FindAllnternalAsync(cancellationToken).ConfigureAwait(false);

			// Narrows the full list to templates not flagged as system ones.
			return templates.SelectUserCreated();
		}

		/// <summary>
		/// The shared loader for every lookup in this class. It wraps each repository template in
		/// an item and returns them in SortEntities order, which FirstOrDefault callers rely on
		/// when names repeat.
		/// </summary>
		static async Task<IReadOnlyList<PatchScanTemplateItem>> FindAllnternalAsync(CancellationToken cancellationToken)
		{
			var repo = RepositoryFactory.Current
							.CreateInstance<IPatchScanTemplateRepository>();

			var repoTemplates = await repo.FindAllAsync(Protect.UserNameForCreatedItems, cancellationToken).ConfigureAwait(false);

			return repoTemplates
				.Select(s => new PatchScanTemplateItem(s))
				.SortEntities();
		}
	}
}
