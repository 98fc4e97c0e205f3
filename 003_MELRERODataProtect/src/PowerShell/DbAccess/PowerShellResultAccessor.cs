using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class PowerShellResultAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public PowerShellResultAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal int PowerShellRunId
		{
			get { return _data.PowerShellRunId.Value; }
			set { _data.PowerShellRunId = value; SetFieldModified(PowerShellRunIdColumnIndex); }
		}

		private const int PowerShellRunIdColumnIndex = 1;

		internal int MachineId
		{
			get { return _data.MachineId.Value; }
			set { _data.MachineId = value; SetFieldModified(MachineIdColumnIndex); }
		}

		private const int MachineIdColumnIndex = 2;

		internal string MachineGroupName
		{
			get { return _data.MachineGroupName; }
			set { Validation.ValidateNullableParameter(value, "machineGroupName", MachineGroupNameLength); _data.MachineGroupName = value; SetFieldModified(MachineGroupNameColumnIndex); }
		}

		internal const int MachineGroupNameLength = 100;
		private const int MachineGroupNameColumnIndex = 3;

		internal string ResultFolder
		{
			get { return _data.ResultFolder; }
			set { Validation.ValidateNullableParameter(value, "resultFolder", ResultFolderLength); _data.ResultFolder = value; SetFieldModified(ResultFolderColumnIndex); }
		}

		internal const int ResultFolderLength = 260;
		private const int ResultFolderColumnIndex = 4;

		internal DateTime Ended
		{
			get { return _data.Ended.Value; }
			set { _data.Ended = Normalize(value); SetFieldModified(EndedColumnIndex); }
		}

		private const int EndedColumnIndex = 5;

		internal string DisplayResult
		{
			get { return _data.DisplayResult; }
			set { Validation.ValidateParameter(value, "displayResult", DisplayResultLength); _data.DisplayResult = value; SetFieldModified(DisplayResultColumnIndex); }
		}

		internal const int DisplayResultLength = 100;
		private const int DisplayResultColumnIndex = 6;

		internal bool IsPowerShellRunIdModified()
		{
			return GetFieldModified(PowerShellRunIdColumnIndex);
		}

		internal bool IsMachineIdModified()
		{
			return GetFieldModified(MachineIdColumnIndex);
		}

		internal bool IsMachineGroupNameModified()
		{
			return GetFieldModified(MachineGroupNameColumnIndex);
		}

		internal bool IsResultFolderModified()
		{
			return GetFieldModified(ResultFolderColumnIndex);
		}

		internal bool IsEndedModified()
		{
			return GetFieldModified(EndedColumnIndex);
		}

		internal bool IsDisplayResultModified()
		{
			return GetFieldModified(DisplayResultColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.PowerShellRunId = reader.GetInt32(PowerShellRunIdColumnIndex);
			_data.MachineId = reader.GetInt32(MachineIdColumnIndex);
			_data.MachineGroupName = reader.IsDBNull(MachineGroupNameColumnIndex) ? null : reader.GetString(MachineGroupNameColumnIndex);
			_data.ResultFolder = reader.IsDBNull(ResultFolderColumnIndex) ? null : reader.GetString(ResultFolderColumnIndex);
			_data.Ended = reader.GetDateTime(EndedColumnIndex);
			_data.DisplayResult = reader.GetString(DisplayResultColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.PowerShellRunId == null)
				unassignedFields.Add("powerShellRunId");

			if (_data.MachineId == null)
				unassignedFields.Add("machineId");

			if (_data.Ended == null)
				unassignedFields.Add("ended");

			if (_data.DisplayResult == null)
				unassignedFields.Add("displayResult");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(PowerShellRunIdColumnIndex, "powerShellRunId");
			mappings.Add(MachineIdColumnIndex, "machineId");
			mappings.Add(MachineGroupNameColumnIndex, "machineGroupName");
			mappings.Add(ResultFolderColumnIndex, "resultFolder");
			mappings.Add(EndedColumnIndex, "ended");
			mappings.Add(DisplayResultColumnIndex, "displayResult");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal int? PowerShellRunId;
			internal int? MachineId;
			internal string MachineGroupName;
			internal string ResultFolder;
			internal DateTime? Ended;
			internal string DisplayResult;
		}

		private const int NumberOfColumns = 7;
	}
}
