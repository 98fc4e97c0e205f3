using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

// Source table: MachineDeploymentStatus

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class MachineDeploymentStatusAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public MachineDeploymentStatusAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal int MachineDeploymentId
		{
			get { return _data.MachineDeploymentId.Value; }
			set { _data.MachineDeploymentId = value; SetFieldModified(MachineDeploymentIdColumnIndex); }
		}

		private const int MachineDeploymentIdColumnIndex = 1;

		internal int Code
		{
			get { return _data.Code.Value; }
			set { _data.Code = value; SetFieldModified(CodeColumnIndex); }
		}

		private const int CodeColumnIndex = 2;

		internal DateTime Created
		{
			get { return _data.Created.Value; }
			set { _data.Created = Normalize(value); SetFieldModified(CreatedColumnIndex); }
		}

		private const int CreatedColumnIndex = 3;

		internal string Message
		{
			get { return _data.Message; }
			set { _data.Message = value; SetFieldModified(MessageColumnIndex); }
		}

		private const int MessageColumnIndex = 4;

		internal int? NativeCode
		{
			get { return _data.NativeCode; }
			set { _data.NativeCode = value; SetFieldModified(NativeCodeColumnIndex); }
		}

		private const int NativeCodeColumnIndex = 5;

		internal byte OverallState
		{
			get { return _data.OverallState.Value; }
			set { _data.OverallState = value; SetFieldModified(OverallStateColumnIndex); }
		}

		private const int OverallStateColumnIndex = 6;

		internal short Sequence
		{
			get { return _data.Sequence.Value; }
			set { _data.Sequence = value; SetFieldModified(SequenceColumnIndex); }
		}

		private const int SequenceColumnIndex = 7;

		internal bool IsMachineDeploymentIdModified()
		{
			return GetFieldModified(MachineDeploymentIdColumnIndex);
		}

		internal bool IsCodeModified()
		{
			return GetFieldModified(CodeColumnIndex);
		}

		internal bool IsCreatedModified()
		{
			return GetFieldModified(CreatedColumnIndex);
		}

		internal bool IsMessageModified()
		{
			return GetFieldModified(MessageColumnIndex);
		}

		internal bool IsNativeCodeModified()
		{
			return GetFieldModified(NativeCodeColumnIndex);
		}

		internal bool IsOverallStateModified()
		{
			return GetFieldModified(OverallStateColumnIndex);
		}

		internal bool IsSequenceModified()
		{
			return GetFieldModified(SequenceColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.MachineDeploymentId = reader.GetInt32(MachineDeploymentIdColumnIndex);
			_data.Code = reader.GetInt32(CodeColumnIndex);
			_data.Created = reader.GetDateTime(CreatedColumnIndex);
			_data.Message = reader.IsDBNull(MessageColumnIndex) ? null : reader.GetString(MessageColumnIndex);
			_data.NativeCode = reader.IsDBNull(NativeCodeColumnIndex) ? null : ((int?)reader.GetInt32(NativeCodeColumnIndex));
			_data.OverallState = reader.GetByte(OverallStateColumnIndex);
			_data.Sequence = reader.GetInt16(SequenceColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.MachineDeploymentId == null)
				unassignedFields.Add("machineDeploymentId");

			if (_data.Code == null)
				unassignedFields.Add("code");

			if (_data.Created == null)
				unassignedFields.Add("created");

			if (_data.OverallState == null)
				unassignedFields.Add("overallState");

			if (_data.Sequence == null)
				unassignedFields.Add("sequence");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(MachineDeploymentIdColumnIndex, "machineDeploymentId");
			mappings.Add(CodeColumnIndex, "code");
			mappings.Add(CreatedColumnIndex, "created");
			mappings.Add(MessageColumnIndex, "message");
			mappings.Add(NativeCodeColumnIndex, "nativeCode");
			mappings.Add(OverallStateColumnIndex, "overallState");
			mappings.Add(SequenceColumnIndex, "sequence");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal int? MachineDeploymentId;
			internal int? Code;
			internal DateTime? Created;
			internal string Message;
			internal int? NativeCode;
			internal byte? OverallState;
			internal short? Sequence;
		}

		private const int NumberOfColumns = 8;
	}
}
