using System;
using System.Runtime.CompilerServices;
using MELRERO.Core;
using MELRERO.Data.Protect.PowerShell.DbAccess;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Data.Protect.PowerShell
{
	/// <summary>
	/// Represents the run data that is to be persisted as part of a batch.
	/// </summary>
	public sealed class ScriptRunPersistModel
	{
		private readonly PowerShellRunAccessor _accessor;

		/// <summary>
		/// The run shares its scan's identity: Uid is the scan's UniqueId and the row Id is the
		/// scan's Id.
		/// </summary>
		private readonly ScanResult _scanResult;

		/// <summary>
		/// Gets or sets the display result.
		/// </summary>
		/// <remarks>
		/// The display result length is expected to be no more than the length specified by the
		/// description when saved to the database.
		/// </remarks>
		public string DisplayResult
		{
			get
			{
				return _accessor.DisplayResult;
			}
			set
			{
				// Chopped to 100 characters so the value fits the stored length.
				_accessor.DisplayResult = value?.Chop(100);
			}
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		internal int Id => _accessor.Id;

		public string Parameters
		{
			get
			{
				return _accessor.Parameters;
			}
			set
			{
				_accessor.Parameters = value;
			}
		}

		/// <summary>
		/// Gets or sets the result folder.
		/// </summary>
		public string ResultFolder
		{
			get
			{
				return _accessor.ResultFolder;
			}
			set
			{
				_accessor.ResultFolder = value;
			}
		}

		/// <summary>
		/// Gets the scan.
		/// </summary>
		internal ScanResult ScanResult => _scanResult;

		/// <summary>
		/// Gets or sets the name of the template.
		/// </summary>
		public string TemplateName
		{
			get
			{
				return _accessor.TemplateName;
			}
			set
			{
				_accessor.TemplateName = value;
			}
		}

		/// <summary>
		/// Gets the uid.
		/// </summary>
		public Guid Uid => _scanResult.UniqueId;

		internal ScriptRunPersistModel(ScanResult scanResult, ScriptReference scriptReference, DateTime ended, ScriptExecutionTypes executionType, int concurrency)
		{
			Argument.NotNull(scanResult, "scanResult");
			Argument.NotNull(scriptReference, "scriptReference");
			_accessor = new PowerShellRunAccessor
			{
				Deleted = false,
				Concurrency = concurrency,
				ExecutionType = (int)executionType,
				Ended = ended,
				ScriptUid = scriptReference.Uid,
				ScriptName = scriptReference.Name
			};
			_scanResult = scanResult;
		}

		/// <summary>
		/// Prepares the insert.
		/// </summary>
		/// <returns>Create access models to be persisted.</returns>
		internal PowerShellRunAccessor PrepareInsert()
		{
			// The run row uses the scan's id as its own, so the scan must be saved first.
			_accessor.Id = _scanResult.Id;
			return _accessor;
		}

		/// <summary>
		/// Updates the state.
		/// </summary>
		/// <param name="newRunState">New state of the run.</param>
		internal void UpdateState(ScriptRunPersistModel newRunState)
		{
			// Equal or earlier end times leave the state unchanged, so the latest run end and its
			// display result win whatever the call order.
			if (!(newRunState._accessor.Ended <= _accessor.Ended))
			{
				_accessor.Ended = newRunState._accessor.Ended;
				_accessor.DisplayResult = newRunState.DisplayResult;
			}
		}
	}
}
