/*
 * Immutable holder for the identifiers of a scan-and-deploy run: what is deployed, the source
 * type, the scan id and, for deployments, the template id, deployment id and target machines. The
 * three constructors chain, each checking its own extra arguments, so the rescan form leaves the
 * deployment id empty, the template id zero and the machine list null.
 */
using System;
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Engines;

namespace MELRERO.Deployment.Protect
{
	/// <summary>
	/// This specification holds all the parameters that describe a running deployment.
	/// </summary>
	public sealed class ScanAndDeploySpecification
	{
		private readonly Guid _deployUid;
		private readonly DeployWhat _deployWhat;
		private readonly IReadOnlyCollection<MachineDeploySpec> _machines;
		private readonly Guid _scanUid;
		private readonly SourceType _sourceType;
		private readonly Int32 _templateId;

		/// <summary>
		/// This constructor is used for rescans.
		/// </summary>
		public ScanAndDeploySpecification(DeployWhat deployWhat, SourceType sourceType, Guid scanUid)
		{
			Argument.NotEmpty(scanUid, "scanUid");

			_deployWhat = deployWhat;
			_sourceType = sourceType;
			_scanUid = scanUid;
		}

		/// <summary>
		/// Repeats the scan id check and the assignments of the chained constructor, then requires
		/// a positive template id and a non-empty deployment id.
		/// </summary>
		public ScanAndDeploySpecification(DeployWhat deployWhat, SourceType sourceType, Guid scanUid, Int32 templateId, Guid deployUid)
			: this(deployWhat, sourceType, scanUid)
		{
			Argument.NotEmpty(scanUid, "scanUid");
			Argument.Positive(templateId, "templateId");
			Argument.NotEmpty(deployUid, "deployUid");

			_deployWhat = deployWhat;
			_sourceType = sourceType;
			_scanUid = scanUid;
			_deployUid = deployUid;
			_templateId = templateId;
		}

		/// <summary>
		/// The machine list must hold at least one entry; the other checks come from the chained
		/// constructors.
		/// </summary>
		public ScanAndDeploySpecification(DeployWhat deployWhat, SourceType sourceType, Guid scanUid, Int32 templateId, Guid deployUid, IReadOnlyCollection<MachineDeploySpec> machines)
			: this(deployWhat, sourceType, scanUid, templateId, deployUid)
		{
			Argument.NotNullOrEmpty(machines, "machines");

			_machines = machines;
		}

		public Guid DeployUid
		{
			get { return _deployUid; }
		}

		/// <summary>
		/// Returns the scan id under a different name.
		/// </summary>
		public Guid AssessmentId
		{
			get { return _scanUid; }
		}

		internal IReadOnlyCollection<MachineDeploySpec> Machines
		{
			get { return _machines; }
		}

		internal SourceType SourceType
		{
			get { return _sourceType; }
		}

		internal Int32 TemplateId
		{
			get { return _templateId; }
		}

		internal DeployWhat WhatIsBeingDeployed
		{
			get { return _deployWhat; }
		}
	}
}
