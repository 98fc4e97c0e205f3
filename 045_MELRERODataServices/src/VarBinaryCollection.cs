using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services
{
	/// <summary>
	/// A collection of binary values that can be used as a table valued parameter for the [dbo.VarBinaryTable] system type.
	/// </summary>
	public sealed class VarBinaryCollection : SqlDataRecordCollection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VarBinaryCollection"/> class.
		/// </summary>
		/// <param name="data">
		/// VarBinary values to be contained in the table valued parameter.
		/// </param>
		public VarBinaryCollection(IEnumerable<byte[]> data)
			: base(CreateSqlDataRecord(data))
		{
		}

		/// <summary>
		/// A null entry leaves the column unset, so the row holds DBNull and not an empty binary
		/// value.
		/// </summary>
		private static SqlDataRecord[] CreateSqlDataRecord(IEnumerable<byte[]> data)
		{
			return data.Select(d =>
				                   {
					                   var idRecord = new SqlDataRecord(_metadata);
					                   if (d != null)
						                   idRecord.SetBytes(0, 0, d, 0, d.Length);
					                   return idRecord;
				                   })
			           .ToArray();
		}

		/// <summary>
		/// VARBINARY(MAX), so blobs of any size fit.
		/// </summary>
		private static readonly SqlMetaData[] _metadata = new[]
			{
				new SqlMetaData("blob", SqlDbType.VarBinary, SqlMetaData.Max)
			};
	}
}
