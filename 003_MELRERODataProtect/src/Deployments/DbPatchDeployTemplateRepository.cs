/*
 * Reads patch deployment templates, and the policies that use them, through
 * DeployTemplatesPersistManager and PolicyPersistManager, opening one connection per call. The
 * template queries return a tuple of template rows, custom action rows and email-recipient link
 * rows. Single-result lookups bind the first template row with all the custom action and email
 * rows in the tuple. List lookups group those child rows by template id, so each template is bound
 * only with its own rows. Lookups that find nothing return null for a single result or an empty
 * array for a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Emails.DbAccess;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.DbAccess;

namespace MELRERO.Data.Protect.Deployments {
	public sealed class DbPatchDeployTemplateRepository : IPatchDeployTemplateRepository {
		private readonly ConnectionDispenser _conn;

		public DbPatchDeployTemplateRepository()
			: this(Configuration.DatabaseConfiguration.ConnectionString) {
		}

		public DbPatchDeployTemplateRepository(string connectionString) {
			_conn = new ConnectionDispenser(connectionString);
		}

		public DbPatchDeployTemplateRepository(Connection existingConnection) {
			_conn = new ConnectionDispenser(existingConnection);
		}

		public async Task<IReadOnlyList<PatchDeployTemplate>> FindAsync(IReadOnlyCollection<Guid> partIds
			, CancellationToken cancellationToken) {

			Argument.NotNull(partIds, nameof(partIds));

			// An empty id set returns at once without opening a connection.
			if (partIds.Count == 0) return Array.Empty<PatchDeployTemplate>();

			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var man = new DeployTemplatesPersistManager(conn);
				var tuple = await man.SelectByPartIdsAsync(new UidCollection(partIds), cancellationToken).ConfigureAwait(false);

				// Item1 holds the template rows, and Item2 and Item3 hold the custom action and
				// email link rows for all of them together. The helper splits the child rows per
				// template before binding.
				return PatchDeployTemplate.Bind(tuple.Item1, CreateDeployTemplateDataWrapperDictionary(tuple.Item1, tuple.Item2, tuple.Item3));
			}
		}

		public async Task<PatchDeployTemplate> FindAsync(Guid partId, CancellationToken cancellationToken) {
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var man = new DeployTemplatesPersistManager(conn);
				var tuple = await man.SelectByPartIdAsync(partId, cancellationToken).ConfigureAwait(false);

				// No matching row gives null, not an exception. Only the first row is bound, and
				// the child lists in Item2 and Item3 are passed whole.
				if (tuple.Item1.Count == 0) return null;

				return PatchDeployTemplate.Bind(tuple.Item1[0], new DeployTemplateDataWrapper(tuple.Item2, tuple.Item3));
			}
		}

		public async Task<PatchDeployTemplate> FindAsync(int id, CancellationToken cancellationToken) {
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var man = new DeployTemplatesPersistManager(conn);
				// Reuses the id-set query with a one-element IdCollection to look up a single
				// template.
				var tuple = await man.SelectDeploymentTemplateAsync(new IdCollection(new[] { id }), cancellationToken).ConfigureAwait(false);

				if (tuple.Item1.Count == 0) return null;

				return PatchDeployTemplate.Bind(tuple.Item1[0], new DeployTemplateDataWrapper(tuple.Item2, tuple.Item3));
			}
		}

		public async Task<PatchDeployTemplate> FindAsync(string name, CancellationToken cancellationToken) {
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var man = new DeployTemplatesPersistManager(conn);
				var tuple = await man.SelectDeploymentTemplateByNameAsync(name, cancellationToken).ConfigureAwait(false);

				if (tuple.Item1.Count == 0) return null;

				return PatchDeployTemplate.Bind(tuple.Item1[0], new DeployTemplateDataWrapper(tuple.Item2, tuple.Item3));
			}
		}

		public async Task<IReadOnlyList<PatchDeployTemplate>> FindAsync(int? count, int? start, string currentUser
			, string name, string path, CancellationToken cancellationToken) {

			// count must be positive and start non-negative when they are given. name must not be
			// empty, while path and currentUser are passed through unchecked.
			Argument.PositiveIfNotNull(count, nameof(count));
			Argument.NonnegativeIfNotNull(start, nameof(start));
			Argument.NotEmpty(name, nameof(name));

			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var man = new DeployTemplatesPersistManager(conn);
				// A null count becomes int.MaxValue, meaning no page limit. start is passed
				// through as given, even when null.
				var tuple = await man.SelectByCreatorPathTempIndexAndCountAsync(count ?? int.MaxValue, start, currentUser
					, name, path, null, cancellationToken).ConfigureAwait(false);

				if (tuple.Item1.Count == 0) return Array.Empty<PatchDeployTemplate>();

				return PatchDeployTemplate.Bind(tuple.Item1, CreateDeployTemplateDataWrapperDictionary(tuple.Item1, tuple.Item2, tuple.Item3));
			}
		}

		public async Task<IReadOnlyList<PatchDeployTemplate>> FindByCreatorAsync(string currentUser, CancellationToken cancellationToken) {
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var man = new DeployTemplatesPersistManager(conn);
				// Same query as the paged search, but with no page limit, offset 0, no name or
				// path filter, and false in the argument that the paged search leaves null.
				var tuple = await man.SelectByCreatorPathTempIndexAndCountAsync(int.MaxValue, 0, currentUser
					, null, null, false, cancellationToken).ConfigureAwait(false);

				if (tuple.Item1.Count == 0) return Array.Empty<PatchDeployTemplate>();

				return PatchDeployTemplate.Bind(tuple.Item1, CreateDeployTemplateDataWrapperDictionary(tuple.Item1, tuple.Item2, tuple.Item3));
			}
		}

		public async Task<PatchDeployTemplate> FindByDeploymentIdAsync(int deploymentId, CancellationToken cancellationToken) {
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var man = new DeployTemplatesPersistManager(conn);
				var tuple = await man.SelectDeploymentTemplateBypdIDAsync(deploymentId, cancellationToken).ConfigureAwait(false);

				if (tuple.Item1.Count == 0) return null;

				return PatchDeployTemplate.Bind(tuple.Item1[0], new DeployTemplateDataWrapper(tuple.Item2, tuple.Item3));
			}
		}

		public async Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int templateId, CancellationToken cancellationToken) {
			IList<PolicyAccessor> accessors;

			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var man = new PolicyPersistManager(conn);
				accessors = await man.SelectAffectedPoliciesByDeploymentTemplateAsync(templateId, cancellationToken).ConfigureAwait(false);
			}

			// Policy rows are bound after the connection has been disposed.
			return Policy.Bind(accessors);
		}

		/// <summary>
		/// Builds two lookups keyed by every template id, so a template with no custom actions or
		/// email links still gets an empty list. For example, ids [5, 7] with actions for templates
		/// 5, 5 and 9 give {5: two actions, 7: none}, and the action for 9 is dropped. The template
		/// ids must be unique, because ToDictionary throws on a duplicate key.
		/// </summary>
		private static Dictionary<int, DeployTemplateDataWrapper> CreateDeployTemplateDataWrapperDictionary(
			IList<DeployTemplatesAccessor> deployTemplateAccessorList,
			IList<CustomActionAccessor> customActionList,
			IList<LinkEmailRecDeploymentTemplatesAccessor> linkEmailList) {

			int[] ids = deployTemplateAccessorList.Select(result => result.DeploytID).ToArray();

			// A group join (join … into) keeps each id even when nothing matches it, unlike an
			// inner join.
			Dictionary<int, List<CustomActionAccessor>> customActionDictionary = (
				from id in ids
				join ca in customActionList	on id equals ca.CaDeployTemplateID into result
				select new { id, actions = result.ToList() }
			).ToDictionary(grp => grp.id, grp => grp.actions);

			Dictionary<int, List<LinkEmailRecDeploymentTemplatesAccessor>> emailRecDictionary = (
				from id in ids
				join linkEmailRec in linkEmailList on id equals linkEmailRec.ErecDtDeploytID into result
				select new { id, recs = result.ToList() }
			).ToDictionary(grp => grp.id, grp => grp.recs);

			return DeployTemplateDataWrapper.Bind(customActionDictionary, emailRecDictionary);
		}
	}
}
