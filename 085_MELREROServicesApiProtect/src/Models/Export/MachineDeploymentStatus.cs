/*
 * Immutable export record of one deployment status entry for a machine. The internal constructor
 * fills every field once, and the public properties only read them back. StringEnumConverter makes
 * Json.NET write OverallState and Status as member names rather than numbers.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELRERO.Services.Api.Protect.Models.Export
{
	using DeploymentResult = MELRERO.Data.Protect.Deployments.DeploymentResult;
	using DeploymentState = MELRERO.Data.Protect.Deployments.DeploymentState;

	public sealed class MachineDeploymentStatus
	{
		readonly string _message;
		readonly int? _nativeCode;
		readonly DeploymentState _overallState;
		readonly short _sequence;
		readonly DeploymentResult _status;
		readonly DateTime _statusTime;

		/// <summary>
		/// The parameter order differs from the field order: status comes before statusTime, and
		/// sequence comes last. Callers must match this order by position.
		/// </summary>
		internal MachineDeploymentStatus(
			string message,
			int? nativeCode,
			DeploymentState overallState,
			DeploymentResult status,
			DateTime statusTime,
			short sequence)
		{
			_message = message;
			_nativeCode = nativeCode;
			_overallState = overallState;
			_status = status;
			_statusTime = statusTime;
			_sequence = sequence;
		}

		public string Message
		{
			get { return _message; }
		}

		public int? NativeCode
		{
			get { return _nativeCode; }
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public DeploymentState OverallState
		{
			get { return _overallState; }
		}

		public short Sequence
		{
			get { return _sequence; }
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public DeploymentResult Status
		{
			get { return _status; }
		}

		public DateTime StatusTime
		{
			get { return _statusTime; }
		}
	}
}
