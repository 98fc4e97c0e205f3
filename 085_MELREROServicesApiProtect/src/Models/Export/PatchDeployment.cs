/*
 * Immutable export record of one patch deployment on a target, produced by FromDto from the engine
 * PatchDeploymentDto. The DTO's deploy status and overall state are cast to the DeploymentResult
 * and DeploymentState enums. Service pack name, path, native code, the optional schedule, install
 * and update times, and sequence pass through unchanged. Only DeployStatus carries
 * StringEnumConverter, so Json.NET writes it by name while OverallState keeps the default numeric
 * form.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Services.Api.Protect.Models.Export
{
	using DTO = MELRERO.Engines.ResultEntities.Patch.PatchDeploymentDto;
	using DeploymentResult = MELRERO.Data.Protect.Deployments.DeploymentResult;
	using DeploymentState = MELRERO.Data.Protect.Deployments.DeploymentState;

	public sealed class PatchDeployment
	{
		readonly string _deployedServicePackName;
		readonly Guid _deploymentId;
		readonly DeploymentResult _deployStatus;
		readonly DateTime? _installEnd;
		readonly DateTime? _installStart;
		readonly DateTime? _lastUpdated;
		readonly int? _nativeCode;
		readonly DeploymentState _overallState;
		readonly DateTime? _scheduledTime;
		readonly short _sequence;
		readonly string _targetPath;

		/// <summary>
		/// The constructor's parameter order differs from the field order, with deployStatus first
		/// and deployedServicePackName second. FromDto depends on matching it by position.
		/// </summary>
		internal PatchDeployment(
			DeploymentResult deployStatus,
			string deployedServicePackName,
			Guid deploymentId,
			DateTime? lastUpdated,
			string targetPath,
			DateTime? installStart,
			DateTime? installEnd,
			int? nativeCode,
			DeploymentState overallState,
			DateTime? scheduledTime,
			short sequence)
		{
			_deployStatus = deployStatus;
			_deployedServicePackName = deployedServicePackName;
			_deploymentId = deploymentId;
			_lastUpdated = lastUpdated;
			_targetPath = targetPath;
			_installStart = installStart;
			_installEnd = installEnd;
			_nativeCode = nativeCode;
			_overallState = overallState;
			_scheduledTime = scheduledTime;
			_sequence = sequence;
		}

		public string DeployedServicePackName
		{
			get { return _deployedServicePackName; }
		}

		public Guid DeploymentId
		{
			get { return _deploymentId; }
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public DeploymentResult DeployStatus
		{
			get { return _deployStatus; }
		}

		public DateTime? InstallEnd
		{
			get { return _installEnd; }
		}

		public DateTime? InstallStart
		{
			get { return _installStart; }
		}

		public DateTime? LastUpdated
		{
			get { return _lastUpdated; }
		}

		public int? NativeCode
		{
			get { return _nativeCode; }
		}

		public DeploymentState OverallState
		{
			get { return _overallState; }
		}

		public DateTime? ScheduledTime
		{
			get { return _scheduledTime; }
		}

		public short Sequence
		{
			get { return _sequence; }
		}

		public string TargetPath
		{
			get { return _targetPath; }
		}

		/// <summary>
		/// The casts convert the DTO values into the target enums by underlying value. Both sides'
		/// members must therefore share numbers for the exported names to stay right.
		/// </summary>
		internal static PatchDeployment FromDto(DTO dto)
		{
			return new PatchDeployment(
				(DeploymentResult)dto.DeployStatus,
				dto.DeployedServicePackName,
				dto.DeploymentId,
				dto.LastUpdated,
				dto.TargetPath,
				dto.InstallStart,
				dto.InstallEnd,
				dto.NativeCode,
				(DeploymentState)dto.OverallState,
				dto.ScheduledTime,
				dto.Sequence);
		}
	}
}
