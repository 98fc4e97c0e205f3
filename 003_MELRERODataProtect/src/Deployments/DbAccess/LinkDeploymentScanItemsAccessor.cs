using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System.CodeDom.Compiler;

// Source table: LinkDeploymentScanItems

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class LinkDeploymentScanItemsAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public LinkDeploymentScanItemsAccessor() : base(NumberOfColumns)
		{}

		internal long DsilID
		{
			get { return _data.DsilID.Value; }
			set { _data.DsilID = value; }
		}

		private const int DsilIDColumnIndex = 0;

		internal long DsilitemID
		{
			get { return _data.DsilitemID.Value; }
			set { _data.DsilitemID = value; SetFieldModified(DsilitemIDColumnIndex); }
		}

		private const int DsilitemIDColumnIndex = 1;

		internal int DsilpdID
		{
			get { return _data.DsilpdID.Value; }
			set { _data.DsilpdID = value; SetFieldModified(DsilpdIDColumnIndex); }
		}

		private const int DsilpdIDColumnIndex = 2;

		internal string DsilTargetPath
		{
			get { return _data.DsilTargetPath; }
			set { _data.DsilTargetPath = value; SetFieldModified(DsilTargetPathColumnIndex); }
		}

		private const int DsilTargetPathColumnIndex = 3;

		internal short DsilDeployStatus
		{
			get { return _data.DsilDeployStatus.Value; }
			set { _data.DsilDeployStatus = value; SetFieldModified(DsilDeployStatusColumnIndex); }
		}

		private const int DsilDeployStatusColumnIndex = 4;

		internal DateTime? DsilScheduledTime
		{
			get { return _data.DsilScheduledTime; }
			set { _data.DsilScheduledTime = Normalize(value); SetFieldModified(DsilScheduledTimeColumnIndex); }
		}

		private const int DsilScheduledTimeColumnIndex = 5;

		internal DateTime? DsilStatusTime
		{
			get { return _data.DsilStatusTime; }
			set { _data.DsilStatusTime = Normalize(value); SetFieldModified(DsilStatusTimeColumnIndex); }
		}

		private const int DsilStatusTimeColumnIndex = 6;

		internal int? DsilSPDeployed
		{
			get { return _data.DsilSPDeployed; }
			set { _data.DsilSPDeployed = value; SetFieldModified(DsilSPDeployedColumnIndex); }
		}

		private const int DsilSPDeployedColumnIndex = 7;

		internal DateTime? InstallStart
		{
			get { return _data.InstallStart; }
			set { _data.InstallStart = Normalize(value); SetFieldModified(InstallStartColumnIndex); }
		}

		private const int InstallStartColumnIndex = 8;

		internal DateTime? InstallEnd
		{
			get { return _data.InstallEnd; }
			set { _data.InstallEnd = Normalize(value); SetFieldModified(InstallEndColumnIndex); }
		}

		private const int InstallEndColumnIndex = 9;

		internal int? NativeCode
		{
			get { return _data.NativeCode; }
			set { _data.NativeCode = value; SetFieldModified(NativeCodeColumnIndex); }
		}

		private const int NativeCodeColumnIndex = 10;

		internal byte OverallState
		{
			get { return _data.OverallState.Value; }
			set { _data.OverallState = value; SetFieldModified(OverallStateColumnIndex); }
		}

		private const int OverallStateColumnIndex = 11;

		internal short Sequence
		{
			get { return _data.Sequence.Value; }
			set { _data.Sequence = value; SetFieldModified(SequenceColumnIndex); }
		}

		private const int SequenceColumnIndex = 12;

		internal bool IsDsilitemIDModified()
		{
			return GetFieldModified(DsilitemIDColumnIndex);
		}

		internal bool IsDsilpdIDModified()
		{
			return GetFieldModified(DsilpdIDColumnIndex);
		}

		internal bool IsDsilTargetPathModified()
		{
			return GetFieldModified(DsilTargetPathColumnIndex);
		}

		internal bool IsDsilDeployStatusModified()
		{
			return GetFieldModified(DsilDeployStatusColumnIndex);
		}

		internal bool IsDsilScheduledTimeModified()
		{
			return GetFieldModified(DsilScheduledTimeColumnIndex);
		}

		internal bool IsDsilStatusTimeModified()
		{
			return GetFieldModified(DsilStatusTimeColumnIndex);
		}

		internal bool IsDsilSPDeployedModified()
		{
			return GetFieldModified(DsilSPDeployedColumnIndex);
		}

		internal bool IsInstallStartModified()
		{
			return GetFieldModified(InstallStartColumnIndex);
		}

		internal bool IsInstallEndModified()
		{
			return GetFieldModified(InstallEndColumnIndex);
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

			_data.DsilID = reader.GetInt64(DsilIDColumnIndex);
			_data.DsilitemID = reader.GetInt64(DsilitemIDColumnIndex);
			_data.DsilpdID = reader.GetInt32(DsilpdIDColumnIndex);
			_data.DsilTargetPath = reader.IsDBNull(DsilTargetPathColumnIndex) ? null : reader.GetString(DsilTargetPathColumnIndex);
			_data.DsilDeployStatus = reader.GetInt16(DsilDeployStatusColumnIndex);
			_data.DsilScheduledTime = reader.IsDBNull(DsilScheduledTimeColumnIndex) ? null : ((DateTime?)reader.GetDateTime(DsilScheduledTimeColumnIndex));
			_data.DsilStatusTime = reader.IsDBNull(DsilStatusTimeColumnIndex) ? null : ((DateTime?)reader.GetDateTime(DsilStatusTimeColumnIndex));
			_data.DsilSPDeployed = reader.IsDBNull(DsilSPDeployedColumnIndex) ? null : ((int?)reader.GetInt32(DsilSPDeployedColumnIndex));
			_data.InstallStart = reader.IsDBNull(InstallStartColumnIndex) ? null : ((DateTime?)reader.GetDateTime(InstallStartColumnIndex));
			_data.InstallEnd = reader.IsDBNull(InstallEndColumnIndex) ? null : ((DateTime?)reader.GetDateTime(InstallEndColumnIndex));
			_data.NativeCode = reader.IsDBNull(NativeCodeColumnIndex) ? null : ((int?)reader.GetInt32(NativeCodeColumnIndex));
			_data.OverallState = reader.GetByte(OverallStateColumnIndex);
			_data.Sequence = reader.GetInt16(SequenceColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.DsilitemID == null)
				unassignedFields.Add("dsilitemID");

			if (_data.DsilpdID == null)
				unassignedFields.Add("dsilpdID");

			if (_data.DsilDeployStatus == null)
				unassignedFields.Add("dsilDeployStatus");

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

			mappings.Add(DsilIDColumnIndex, "dsilID");
			mappings.Add(DsilitemIDColumnIndex, "dsilitemID");
			mappings.Add(DsilpdIDColumnIndex, "dsilpdID");
			mappings.Add(DsilTargetPathColumnIndex, "dsilTargetPath");
			mappings.Add(DsilDeployStatusColumnIndex, "dsilDeployStatus");
			mappings.Add(DsilScheduledTimeColumnIndex, "dsilScheduledTime");
			mappings.Add(DsilStatusTimeColumnIndex, "dsilStatusTime");
			mappings.Add(DsilSPDeployedColumnIndex, "dsilSPDeployed");
			mappings.Add(InstallStartColumnIndex, "installStart");
			mappings.Add(InstallEndColumnIndex, "installEnd");
			mappings.Add(NativeCodeColumnIndex, "nativeCode");
			mappings.Add(OverallStateColumnIndex, "overallState");
			mappings.Add(SequenceColumnIndex, "sequence");
		}

		internal SqlDataRecord ToSqlDataRecord()
		{
			var record = new SqlDataRecord(_metadata);
			record.SetInt64(0, _data.DsilitemID.Value);
			record.SetInt32(1, _data.DsilpdID.Value);
			if (_data.DsilTargetPath != null)
				record.SetString(2, _data.DsilTargetPath);
			record.SetInt16(3, _data.DsilDeployStatus.Value);
			if (_data.DsilScheduledTime != null)
				record.SetDateTime(4, _data.DsilScheduledTime.Value);
			if (_data.DsilStatusTime != null)
				record.SetDateTime(5, _data.DsilStatusTime.Value);
			if (_data.DsilSPDeployed != null)
				record.SetInt32(6, _data.DsilSPDeployed.Value);
			if (_data.InstallStart != null)
				record.SetDateTime(7, _data.InstallStart.Value);
			if (_data.InstallEnd != null)
				record.SetDateTime(8, _data.InstallEnd.Value);
			if (_data.NativeCode != null)
				record.SetInt32(9, _data.NativeCode.Value);
			record.SetByte(10, _data.OverallState.Value);
			record.SetInt16(11, _data.Sequence.Value);
			return record;
		}

		// The columns of the table type [dbo].[LinkDeploymentScanItems] that the bulk insert reads:
		// every column but the identity, in column order.
		private static readonly SqlMetaData[] _metadata = new[]
		{
			new SqlMetaData("dsilitemID", SqlDbType.BigInt),
			new SqlMetaData("dsilpdID", SqlDbType.Int),
			new SqlMetaData("dsilTargetPath", SqlDbType.NVarChar, SqlMetaData.Max),
			new SqlMetaData("dsilDeployStatus", SqlDbType.SmallInt),
			new SqlMetaData("dsilScheduledTime", SqlDbType.DateTime),
			new SqlMetaData("dsilStatusTime", SqlDbType.DateTime),
			new SqlMetaData("dsilSPDeployed", SqlDbType.Int),
			new SqlMetaData("installStart", SqlDbType.DateTime),
			new SqlMetaData("installEnd", SqlDbType.DateTime),
			new SqlMetaData("nativeCode", SqlDbType.Int),
			new SqlMetaData("overallState", SqlDbType.TinyInt),
			new SqlMetaData("sequence", SqlDbType.SmallInt),
		};

		internal struct DataCapsule
		{
			internal long? DsilID;
			internal long? DsilitemID;
			internal int? DsilpdID;
			internal string DsilTargetPath;
			internal short? DsilDeployStatus;
			internal DateTime? DsilScheduledTime;
			internal DateTime? DsilStatusTime;
			internal int? DsilSPDeployed;
			internal DateTime? InstallStart;
			internal DateTime? InstallEnd;
			internal int? NativeCode;
			internal byte? OverallState;
			internal short? Sequence;
		}

		private const int NumberOfColumns = 13;
	}
}
