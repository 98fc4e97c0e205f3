/*
 * Pairs a deployment id with the deployment's per-machine summaries. The only way to create one is
 * the internal Bind, and it converts the accessor rows when constructed.
 */
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments {
	public sealed class DeployDetail {
		private readonly int _deploymentId;
		private readonly IList<DeployMachineSummary> _summaries;

		private DeployDetail(int deploymentId, IList<DeployMachineSummaryAccessor> summaries) {
			_deploymentId = deploymentId;
			// The accessor rows are converted once here. DeployMachineSummaries then returns the
			// same array on every read.
			_summaries = DeployMachineSummary.Bind(summaries);
		}

		public IEnumerable<DeployMachineSummary> DeployMachineSummaries => _summaries;

		public int Id => _deploymentId;

		internal static DeployDetail Bind(int deploymentId, IList<DeployMachineSummaryAccessor> summaries) {
			return new DeployDetail(deploymentId, summaries);
		}
	}
}
