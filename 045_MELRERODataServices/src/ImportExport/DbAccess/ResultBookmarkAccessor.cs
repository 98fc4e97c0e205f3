using System;
using System.CodeDom.Compiler;
using System.Data;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.ImportExport.DbAccess
{
	/// <summary>
	/// provides access to the [dbo].[ResultBookmark] view.<para>
	/// [DX] Readable accessor for scans ordered by their result's ResultImportExport bookmark within a subdiagnostic.
	/// By definition, this only include closed scans.
	/// This accessor may be strongly typed using the ResultBookmark_T user-defined
	/// </para></summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class ResultBookmarkAccessor : ReadOnlyAccessorBase
	{

#region Column Indexes
		/*
		 * Ordinal positions of columns in the [dbo].[ResultBookmark] view
		 */
		private const int ScanMachineIdColumnIndex = 0;
		private const int VersionColumnIndex = 1;

#endregion

		internal DataCapsule _data;

		public ResultBookmarkAccessor()
		{
			// empty
		}

		internal int ScanMachineId
		{
			get { return _data.ScanMachineId.Value; }
		}

		internal byte[] Version
		{
			get { return _data.Version; }
		}

		// Binds reader column values to the data context
		override protected void Bind(System.Data.SqlClient.SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.ScanMachineId = reader.GetInt32(ScanMachineIdColumnIndex);
			_data.Version = (byte[])reader.GetValue(VersionColumnIndex);
		}

		// Binds data context values to a SqlDataRecord
		internal SqlDataRecord ToSqlDataRecord()
		{
			var r = new SqlDataRecord(_metadata);

			r.SetInt32(ScanMachineIdColumnIndex, _data.ScanMachineId.Value);
			r.SetValue(VersionColumnIndex, _data.Version);

			return r;
		}

		static SqlMetaData[] _metadata = new SqlMetaData[]{
			new SqlMetaData("ScanMachineId", SqlDbType.Int),
			new SqlMetaData("Version", SqlDbType.VarBinary, 8)
		};

		// represents a single source data record
		internal struct DataCapsule
		{
			internal int? ScanMachineId;
			internal byte[] Version;
		}
	}
}
