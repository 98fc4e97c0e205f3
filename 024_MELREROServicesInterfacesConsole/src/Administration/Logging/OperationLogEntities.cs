/*
 * Converts operation logs, their steps and log search queries between domain types and
 * serializable DTOs. Each DTO has a constructor that copies from the domain object and a To...
 * method that rebuilds one. A log goes from OperationLog to OperationLogDto, across the wire, and
 * back through ToOperationLog, and each step takes the same route through OperationLogStepDto.
 * Enums are converted by casting, the owner SID travels as its string form, and the find response
 * wraps an array of log DTOs.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Principal;

using MELRERO.Core;
using MELRERO.Data.Services.Logging;

namespace MELRERO.Services.Interfaces.Console.Administration.Logging
{
	[DataContract(Name = "OperationgLog", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Logging")]
	public sealed class OperationLogDto
	{
		private bool _acknowledged;
		private DateTime? _ended;
		private int _id;
		private string _name;
		private OperationTypeDto _operationType;
		private string _owner;
		private DateTime _started;
		private OperationStatusDto _status;
		private OperationLogStepDto[] _steps;
		private string _summary;

		/// <summary>
		/// The parameterless constructor leaves Steps null, but ToOperationLog needs Steps to be
		/// set, at least to an empty array.
		/// </summary>
		public OperationLogDto() { }

		public OperationLogDto(OperationLog operationLog)
		{
			Argument.NotNull(operationLog, nameof(operationLog));

			_acknowledged = operationLog.Acknowledged;
			_ended = operationLog.Ended;
			_id = operationLog.Id;
			_name = operationLog.Name;
			// Enum casts keep the underlying integer, so OperationTypeDto and OperationStatusDto
			// must give each member the same numeric value as OperationType and OperationStatus. A
			// value with no match passes through as an unnamed number.
			_operationType = (OperationTypeDto)operationLog.OperationType;
			// Owner must be non-null here. It is stored as the SID string form, which
			// ToOperationLog parses back with new SecurityIdentifier.
			_owner = operationLog.Owner.Value;
			_started = operationLog.Started;
			_status = (OperationStatusDto)operationLog.Status;
			// ToArray materializes the steps now, so the DTO holds a fixed array rather than a
			// query over the domain log.
			_steps = operationLog.Steps.Select((step) => new OperationLogStepDto(step)).ToArray();
			_summary = operationLog.Summary;
		}

		[DataMember]
		public bool Acknowledged
		{
			get { return _acknowledged; }
			set { _acknowledged = value; }
		}

		[DataMember]
		public DateTime? Ended
		{
			get { return _ended; }
			set { _ended = value; }
		}

		[DataMember]
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		[DataMember]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[DataMember]
		public OperationTypeDto OperationType
		{
			get { return _operationType; }
			set { _operationType = value; }
		}

		[DataMember]
		public string Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		[DataMember]
		public DateTime Started
		{
			get { return _started; }
			set { _started = value; }
		}

		[DataMember]
		public OperationStatusDto Status
		{
			get { return _status; }
			set { _status = value; }
		}

		[DataMember]
		public OperationLogStepDto[] Steps
		{
			get { return _steps; }
			set { _steps = value; }
		}

		[DataMember]
		public string Summary
		{
			get { return _summary; }
			set { _summary = value; }
		}

		public OperationLog ToOperationLog()
		{
			// new SecurityIdentifier throws if _owner is null or not a valid SID string, and
			// Select throws if _steps is null. A DTO filled by deserialization must therefore
			// carry both.
			OperationLog retVal = new OperationLog(_id, _name, (OperationType)_operationType, _started, new SecurityIdentifier(_owner), _steps.Select(step => step.ToOperationLogStep()), _acknowledged);
			// Ended, Status and Summary are not constructor parameters, so they are assigned on
			// the new log afterwards.
			retVal.Ended = _ended;
			retVal.Status = (OperationStatus)_status;
			retVal.Summary = _summary;

			return retVal;
		}
	}

	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Logging")]
	public sealed class OperationLogReaderFindRequest
	{
		private DateTime? _from;
		private int _maxCount;
		private OperationTypeDto _operationType;
		private string _ownerSid;
		private OperationStatusDto _status;
		private DateTime? _to;

		public OperationLogReaderFindRequest() { }

		public OperationLogReaderFindRequest(OperationLogFilters filters)
		{
			Argument.NotNull(filters, nameof(filters));

			_from = filters.From;
			_maxCount = filters.MaxCount;
			_operationType = (OperationTypeDto)filters.OperationType;
			// A null Owner means no owner filter. _ownerSid then stays null and
			// ToOperationLogFilters leaves Owner unset, so the absence survives the round trip.
			if (filters.Owner != null)
			{
				_ownerSid = filters.Owner.Value;
			}
			_status = (OperationStatusDto)filters.Status;
			_to = filters.To;
		}

		[DataMember]
		public DateTime? From
		{
			get { return _from; }
			set { _from = value; }
		}

		[DataMember]
		public int MaxCount
		{
			get { return _maxCount; }
			set { _maxCount = value; }
		}

		[DataMember]
		public OperationTypeDto OperationType
		{
			get { return _operationType; }
			set { _operationType = value; }
		}

		[DataMember]
		public string OwnerSid
		{
			get { return _ownerSid; }
			set { _ownerSid = value; }
		}

		[DataMember]
		public OperationStatusDto Status
		{
			get { return _status; }
			set { _status = value; }
		}

		[DataMember]
		public DateTime? To
		{
			get { return _to; }
			set { _to = value; }
		}

		public OperationLogFilters ToOperationLogFilters()
		{
			// MaxCount is copied unchanged, with no range check.
			OperationLogFilters retVal = new OperationLogFilters() { From = _from, MaxCount = _maxCount, OperationType = (OperationType)_operationType };
			if (_ownerSid != null)
			{
				retVal.Owner = new SecurityIdentifier(_ownerSid);
			}
			retVal.Status = (OperationStatus)_status;

			return retVal;
		}
	}

	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Logging")]
	public sealed class OperationLogReaderFindResponse
	{
		private OperationLogDto[] _logs;

		public OperationLogReaderFindResponse() { }

		public OperationLogReaderFindResponse(System.Collections.Generic.IEnumerable<OperationLog> logs)
		{
			Argument.NotNull(logs, nameof(logs));

			_logs = logs.Select((log) => new OperationLogDto(log)).ToArray();
		}

		[DataMember]
		public OperationLogDto[] Logs
		{
			get { return _logs; }
			set { _logs = value; }
		}

		public OperationLog[] ToOperationLogs()
		{
			// Logs must be non-null: a response built with the parameterless constructor and no
			// Logs assigned makes Select throw. An empty array gives an empty result.
			return _logs.Select(log => log.ToOperationLog()).ToArray();
		}
	}

	[DataContract(Name = "OperationgLogStep", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Logging")]
	public sealed class OperationLogStepDto
	{
		private DateTime? _ended;
		private int _id;
		private string _name;
		/// <summary>
		/// Nullable and copied unchanged in both directions, so a null parent id round-trips as
		/// null.
		/// </summary>
		private int? _parentId;
		private short _sequence;
		private DateTime _started;
		private OperationStatusDto _status;
		private string _summary;

		public OperationLogStepDto() { }

		public OperationLogStepDto(OperationLogStep operationLogStep)
		{
			Argument.NotNull(operationLogStep, nameof(operationLogStep));

			_name = operationLogStep.Name;
			_ended = operationLogStep.Ended;
			_id = operationLogStep.Id;
			_parentId = operationLogStep.ParentId;
			_sequence = operationLogStep.Sequence;
			_started = operationLogStep.Started;
			_status = (OperationStatusDto)operationLogStep.Status;
			_summary = operationLogStep.Summary;
		}

		[DataMember]
		public DateTime? Ended
		{
			get { return _ended; }
			set { _ended = value; }
		}

		[DataMember]
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		[DataMember]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[DataMember]
		public int? ParentId
		{
			get { return _parentId; }
			set { _parentId = value; }
		}

		[DataMember]
		public short Sequence
		{
			get { return _sequence; }
			set { _sequence = value; }
		}

		[DataMember]
		public DateTime Started
		{
			get { return _started; }
			set { _started = value; }
		}

		[DataMember]
		public OperationStatusDto Status
		{
			get { return _status; }
			set { _status = value; }
		}

		[DataMember]
		public string Summary
		{
			get { return _summary; }
			set { _summary = value; }
		}

		public OperationLogStep ToOperationLogStep()
		{
			// Id, name, parent id and start time go through the constructor. Ended, Sequence,
			// Status and Summary are set by the initializer, with Status cast back by numeric
			// value.
			return new OperationLogStep(_id, _name, _parentId, _started) { Ended = _ended, Sequence = _sequence, Status = (OperationStatus)_status, Summary = _summary };
		}
	}
}
