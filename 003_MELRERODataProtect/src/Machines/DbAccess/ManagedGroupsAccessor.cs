using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Machines.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class ManagedGroupsAccessor : AccessorBase
	{
		internal DataCapsule _data;

		public ManagedGroupsAccessor() : base(NumberOfColumns)
		{}

		internal int GrpID
		{
			get { return _data.GrpID.Value; }
			set { _data.GrpID = value; }
		}

		private const int GrpIDColumnIndex = 0;

		internal string GrpName
		{
			get { return _data.GrpName; }
			set { Validation.ValidateParameter(value, "grpName", GrpNameLength); _data.GrpName = value; SetFieldModified(GrpNameColumnIndex); }
		}

		internal const int GrpNameLength = 255;
		private const int GrpNameColumnIndex = 1;

		internal string GrpDescription
		{
			get { return _data.GrpDescription; }
			set { Validation.ValidateNullableParameter(value, "grpDescription", GrpDescriptionLength); _data.GrpDescription = value; SetFieldModified(GrpDescriptionColumnIndex); }
		}

		internal const int GrpDescriptionLength = 255;
		private const int GrpDescriptionColumnIndex = 2;

		internal bool GrpSystem
		{
			get { return _data.GrpSystem.Value; }
			set { _data.GrpSystem = value; SetFieldModified(GrpSystemColumnIndex); }
		}

		private const int GrpSystemColumnIndex = 3;

		internal string GrpCreatorName
		{
			get { return _data.GrpCreatorName; }
			set { Validation.ValidateNullableParameter(value, "grpCreatorName", GrpCreatorNameLength); _data.GrpCreatorName = value; SetFieldModified(GrpCreatorNameColumnIndex); }
		}

		internal const int GrpCreatorNameLength = 256;
		private const int GrpCreatorNameColumnIndex = 4;

		internal DateTime? GrpCreateDate
		{
			get { return _data.GrpCreateDate; }
			set { _data.GrpCreateDate = Normalize(value); SetFieldModified(GrpCreateDateColumnIndex); }
		}

		private const int GrpCreateDateColumnIndex = 5;

		internal DateTime? GrpUpdateDate
		{
			get { return _data.GrpUpdateDate; }
			set { _data.GrpUpdateDate = Normalize(value); SetFieldModified(GrpUpdateDateColumnIndex); }
		}

		private const int GrpUpdateDateColumnIndex = 6;

		internal bool GrpTemp
		{
			get { return _data.GrpTemp.Value; }
			set { _data.GrpTemp = value; SetFieldModified(GrpTempColumnIndex); }
		}

		private const int GrpTempColumnIndex = 7;

		internal short? GrpSystemGrpOrder
		{
			get { return _data.GrpSystemGrpOrder; }
			set { _data.GrpSystemGrpOrder = value; SetFieldModified(GrpSystemGrpOrderColumnIndex); }
		}

		private const int GrpSystemGrpOrderColumnIndex = 8;

		internal int GrpServerFilter
		{
			get { return _data.GrpServerFilter.Value; }
			set { _data.GrpServerFilter = value; SetFieldModified(GrpServerFilterColumnIndex); }
		}

		private const int GrpServerFilterColumnIndex = 9;

		internal byte[] Version { get { return _data.Version; } set { _data.Version = value; } }

		internal string Path
		{
			get { return _data.Path; }
			set { Validation.ValidateNullableParameter(value, "path", PathLength); _data.Path = value; SetFieldModified(PathColumnIndex); }
		}

		internal const int PathLength = 500;
		private const int PathColumnIndex = 11;

		internal byte ConnectionMethod
		{
			get { return _data.ConnectionMethod.Value; }
			set { _data.ConnectionMethod = value; SetFieldModified(ConnectionMethodColumnIndex); }
		}

		private const int ConnectionMethodColumnIndex = 12;

		internal bool IsGrpNameModified()
		{
			return GetFieldModified(GrpNameColumnIndex);
		}

		internal bool IsGrpDescriptionModified()
		{
			return GetFieldModified(GrpDescriptionColumnIndex);
		}

		internal bool IsGrpSystemModified()
		{
			return GetFieldModified(GrpSystemColumnIndex);
		}

		internal bool IsGrpCreatorNameModified()
		{
			return GetFieldModified(GrpCreatorNameColumnIndex);
		}

		internal bool IsGrpCreateDateModified()
		{
			return GetFieldModified(GrpCreateDateColumnIndex);
		}

		internal bool IsGrpUpdateDateModified()
		{
			return GetFieldModified(GrpUpdateDateColumnIndex);
		}

		internal bool IsGrpTempModified()
		{
			return GetFieldModified(GrpTempColumnIndex);
		}

		internal bool IsGrpSystemGrpOrderModified()
		{
			return GetFieldModified(GrpSystemGrpOrderColumnIndex);
		}

		internal bool IsGrpServerFilterModified()
		{
			return GetFieldModified(GrpServerFilterColumnIndex);
		}

		internal bool IsPathModified()
		{
			return GetFieldModified(PathColumnIndex);
		}

		internal bool IsConnectionMethodModified()
		{
			return GetFieldModified(ConnectionMethodColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.GrpID = reader.GetInt32(GrpIDColumnIndex);
			_data.GrpName = reader.GetString(GrpNameColumnIndex);
			_data.GrpDescription = reader.IsDBNull(GrpDescriptionColumnIndex) ? null : reader.GetString(GrpDescriptionColumnIndex);
			_data.GrpSystem = reader.GetBoolean(GrpSystemColumnIndex);
			_data.GrpCreatorName = reader.IsDBNull(GrpCreatorNameColumnIndex) ? null : reader.GetString(GrpCreatorNameColumnIndex);
			_data.GrpCreateDate = reader.IsDBNull(GrpCreateDateColumnIndex) ? null : ((DateTime?)reader.GetDateTime(GrpCreateDateColumnIndex));
			_data.GrpUpdateDate = reader.IsDBNull(GrpUpdateDateColumnIndex) ? null : ((DateTime?)reader.GetDateTime(GrpUpdateDateColumnIndex));
			_data.GrpTemp = reader.GetBoolean(GrpTempColumnIndex);
			_data.GrpSystemGrpOrder = reader.IsDBNull(GrpSystemGrpOrderColumnIndex) ? null : ((short?)reader.GetInt16(GrpSystemGrpOrderColumnIndex));
			_data.GrpServerFilter = reader.GetInt32(GrpServerFilterColumnIndex);
			_data.Version = (byte[])reader.GetValue(VersionColumnIndex);
			_data.Path = reader.IsDBNull(PathColumnIndex) ? null : reader.GetString(PathColumnIndex);
			_data.ConnectionMethod = reader.GetByte(ConnectionMethodColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.GrpName == null)
				unassignedFields.Add("grpName");

			if (_data.GrpSystem == null)
				unassignedFields.Add("grpSystem");

			if (_data.GrpTemp == null)
				unassignedFields.Add("grpTemp");

			if (_data.GrpServerFilter == null)
				unassignedFields.Add("grpServerFilter");

			if (_data.ConnectionMethod == null)
				unassignedFields.Add("connectionMethod");

			return unassignedFields.ToArray();
		}

		internal struct DataCapsule
		{
			internal int? GrpID;
			internal string GrpName;
			internal string GrpDescription;
			internal bool? GrpSystem;
			internal string GrpCreatorName;
			internal DateTime? GrpCreateDate;
			internal DateTime? GrpUpdateDate;
			internal bool? GrpTemp;
			internal short? GrpSystemGrpOrder;
			internal int? GrpServerFilter;
			internal byte[] Version;
			internal string Path;
			internal byte? ConnectionMethod;
		}

		private const int NumberOfColumns = 13;
		private const int VersionColumnIndex = 10;
	}
}
