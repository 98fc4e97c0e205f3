/*
 * Loads the per-machine summary rows of one deployment and wraps them, with the deployment id, in
 * a DeployDetail. Each call opens its own connection from the dispenser and reads through
 * DeployMachineSummaryPersistManager. The connection is released before the domain object is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments {
	public sealed class DbDeployDetailRepository : IDeployDetailRepository {
		private readonly ConnectionDispenser _conn;

		/// <summary>
		/// Reads the connection string from Configuration.DatabaseConfiguration once, when the
		/// repository is constructed.
		/// </summary>
		public DbDeployDetailRepository()
			: this(Configuration.DatabaseConfiguration.ConnectionString) {
		}

		public DbDeployDetailRepository(string connectionString) {
			_conn = new ConnectionDispenser(connectionString);
		}

		public DbDeployDetailRepository(Connection existingConnection) {
			_conn = new ConnectionDispenser(existingConnection);
		}

		public async Task<DeployDetail> FindAsync(int deploymentId, CancellationToken cancellationToken) {
			IList<DeployMachineSummaryAccessor> accessors;

			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var man = new DeployMachineSummaryPersistManager(conn);
				accessors = await man.SelectByDeploymentIdAsync(deploymentId, cancellationToken).ConfigureAwait(false);
			}

			// Binding runs after the using block has closed, so the connection is not held while
			// the accessor rows are turned into domain objects.
			return DeployDetail.Bind(deploymentId, accessors);
		}
	}
}
