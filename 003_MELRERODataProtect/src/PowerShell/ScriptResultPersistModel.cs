using System;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.PowerShell.DbAccess;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Data.Protect.PowerShell
{
	/// <summary>
	/// Represents the state of a machine in a run of an assembly.
	/// </summary>
	public sealed class ScriptResultPersistModel
	{
		/// <summary>
		/// Holds the row values; machine and run ids are filled in only at PrepareInsert, once they
		/// have been saved.
		/// </summary>
		private readonly PowerShellResultAccessor _accessor;

		private readonly MachineResult _machine;

		private readonly ScriptRunPersistModel _run;

		/// <summary>
		/// Gets the end.
		/// </summary>
		internal DateTime Ended => _accessor.Ended;

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		internal int Id => _accessor.Id;

		/// <summary>
		/// Gets or sets the name of the machine group.
		/// </summary>
		/// <remarks>This is a remote script specific property.</remarks>
		public string MachineGroupName
		{
			get
			{
				return _accessor.MachineGroupName;
			}
			set
			{
				_accessor.MachineGroupName = value;
			}
		}

		/// <summary>
		/// Gets the machine identifier.
		/// </summary>
		internal int MachineId => _machine.Id;

		/// <summary>
		/// Gets the machine key.
		/// </summary>
		internal MachineKey MachineKey => _machine.UniqueId;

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
		/// Gets the run identifier.
		/// </summary>
		internal Guid RunId => _run.Uid;

		/// <summary>
		/// Gets the virtual machine model.
		/// </summary>
		internal VirtualMachineModel VirtualMachineModel => _machine.VirtualMachine;

		internal ScriptResultPersistModel(ScriptRunPersistModel inModelRun, MachineResult inModelMachine, string displayResult, DateTime ended)
		{
			_run = inModelRun;
			_machine = inModelMachine;
			_accessor = new PowerShellResultAccessor
			{
				Id = -1,
				DisplayResult = displayResult?.Chop(100),
				Ended = ended
			};
		}

		/// <summary>
		/// Prepares the insert.
		/// </summary>
		/// <returns>Create access models to be persisted.</returns>
		internal PowerShellResultAccessor PrepareInsert()
		{
			// Read at save time, since the machine and run get their ids only after their own
			// merges.
			_accessor.MachineId = _machine.Id;
			_accessor.PowerShellRunId = _run.Id;
			return _accessor;
		}
	}
}
