using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class PowerShellRunAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public PowerShellRunAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal Guid ScriptUid
		{
			get { return _data.ScriptUid.Value; }
			set { _data.ScriptUid = value; SetFieldModified(ScriptUidColumnIndex); }
		}

		private const int ScriptUidColumnIndex = 1;

		internal string ScriptName
		{
			get { return _data.ScriptName; }
			set { Validation.ValidateParameter(value, "scriptName", ScriptNameLength); _data.ScriptName = value; SetFieldModified(ScriptNameColumnIndex); }
		}

		internal const int ScriptNameLength = 100;
		private const int ScriptNameColumnIndex = 2;

		internal DateTime Ended
		{
			get { return _data.Ended.Value; }
			set { _data.Ended = Normalize(value); SetFieldModified(EndedColumnIndex); }
		}

		private const int EndedColumnIndex = 3;

		internal string TemplateName
		{
			get { return _data.TemplateName; }
			set { Validation.ValidateNullableParameter(value, "templateName", TemplateNameLength); _data.TemplateName = value; SetFieldModified(TemplateNameColumnIndex); }
		}

		internal const int TemplateNameLength = 100;
		private const int TemplateNameColumnIndex = 4;

		internal string ResultFolder
		{
			get { return _data.ResultFolder; }
			set { Validation.ValidateNullableParameter(value, "resultFolder", ResultFolderLength); _data.ResultFolder = value; SetFieldModified(ResultFolderColumnIndex); }
		}

		internal const int ResultFolderLength = 260;
		private const int ResultFolderColumnIndex = 5;

		internal string DisplayResult
		{
			get { return _data.DisplayResult; }
			set { Validation.ValidateNullableParameter(value, "displayResult", DisplayResultLength); _data.DisplayResult = value; SetFieldModified(DisplayResultColumnIndex); }
		}

		internal const int DisplayResultLength = 100;
		private const int DisplayResultColumnIndex = 6;

		internal int ExecutionType
		{
			get { return _data.ExecutionType.Value; }
			set { _data.ExecutionType = value; SetFieldModified(ExecutionTypeColumnIndex); }
		}

		private const int ExecutionTypeColumnIndex = 7;

		internal int Concurrency
		{
			get { return _data.Concurrency.Value; }
			set { _data.Concurrency = value; SetFieldModified(ConcurrencyColumnIndex); }
		}

		private const int ConcurrencyColumnIndex = 8;

		internal string Parameters
		{
			get { return _data.Parameters; }
			set { _data.Parameters = value; SetFieldModified(ParametersColumnIndex); }
		}

		private const int ParametersColumnIndex = 9;

		internal bool Deleted
		{
			get { return _data.Deleted.Value; }
			set { _data.Deleted = value; SetFieldModified(DeletedColumnIndex); }
		}

		private const int DeletedColumnIndex = 10;

		internal bool IsScriptUidModified()
		{
			return GetFieldModified(ScriptUidColumnIndex);
		}

		internal bool IsScriptNameModified()
		{
			return GetFieldModified(ScriptNameColumnIndex);
		}

		internal bool IsEndedModified()
		{
			return GetFieldModified(EndedColumnIndex);
		}

		internal bool IsTemplateNameModified()
		{
			return GetFieldModified(TemplateNameColumnIndex);
		}

		internal bool IsResultFolderModified()
		{
			return GetFieldModified(ResultFolderColumnIndex);
		}

		internal bool IsDisplayResultModified()
		{
			return GetFieldModified(DisplayResultColumnIndex);
		}

		internal bool IsExecutionTypeModified()
		{
			return GetFieldModified(ExecutionTypeColumnIndex);
		}

		internal bool IsConcurrencyModified()
		{
			return GetFieldModified(ConcurrencyColumnIndex);
		}

		internal bool IsParametersModified()
		{
			return GetFieldModified(ParametersColumnIndex);
		}

		internal bool IsDeletedModified()
		{
			return GetFieldModified(DeletedColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.ScriptUid = reader.GetGuid(ScriptUidColumnIndex);
			_data.ScriptName = reader.GetString(ScriptNameColumnIndex);
			_data.Ended = reader.GetDateTime(EndedColumnIndex);
			_data.TemplateName = reader.IsDBNull(TemplateNameColumnIndex) ? null : reader.GetString(TemplateNameColumnIndex);
			_data.ResultFolder = reader.IsDBNull(ResultFolderColumnIndex) ? null : reader.GetString(ResultFolderColumnIndex);
			_data.DisplayResult = reader.IsDBNull(DisplayResultColumnIndex) ? null : reader.GetString(DisplayResultColumnIndex);
			_data.ExecutionType = reader.GetInt32(ExecutionTypeColumnIndex);
			_data.Concurrency = reader.GetInt32(ConcurrencyColumnIndex);
			_data.Parameters = reader.IsDBNull(ParametersColumnIndex) ? null : reader.GetString(ParametersColumnIndex);
			_data.Deleted = reader.GetBoolean(DeletedColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.ScriptUid == null)
				unassignedFields.Add("scriptUid");

			if (_data.ScriptName == null)
				unassignedFields.Add("scriptName");

			if (_data.Ended == null)
				unassignedFields.Add("ended");

			if (_data.ExecutionType == null)
				unassignedFields.Add("executionType");

			if (_data.Concurrency == null)
				unassignedFields.Add("concurrency");

			if (_data.Deleted == null)
				unassignedFields.Add("deleted");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(ScriptUidColumnIndex, "scriptUid");
			mappings.Add(ScriptNameColumnIndex, "scriptName");
			mappings.Add(EndedColumnIndex, "ended");
			mappings.Add(TemplateNameColumnIndex, "templateName");
			mappings.Add(ResultFolderColumnIndex, "resultFolder");
			mappings.Add(DisplayResultColumnIndex, "displayResult");
			mappings.Add(ExecutionTypeColumnIndex, "executionType");
			mappings.Add(ConcurrencyColumnIndex, "concurrency");
			mappings.Add(ParametersColumnIndex, "parameters");
			mappings.Add(DeletedColumnIndex, "deleted");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal Guid? ScriptUid;
			internal string ScriptName;
			internal DateTime? Ended;
			internal string TemplateName;
			internal string ResultFolder;
			internal string DisplayResult;
			internal int? ExecutionType;
			internal int? Concurrency;
			internal string Parameters;
			internal bool? Deleted;
		}

		private const int NumberOfColumns = 11;
	}
}
