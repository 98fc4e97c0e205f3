using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services
{
	/// <summary>
	/// A collection containing pairs of NChar values.
	/// </summary>
	public sealed class NCharNCharCollection : SqlDataRecordCollection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NCharNCharCollection"/> class.
		/// </summary>
		/// <param name="ids">
		/// NChar value pairs to be contained in the table valued parameter.
		/// </param>
		public NCharNCharCollection(IEnumerable<IdPair<string, string>> ids)
			: base(CreateSqlDataRecord(ids))
		{
		}

		/// <summary>
		/// Each null side of a pair leaves its column unset, so that column is DBNull for the row.
		/// </summary>
		private static SqlDataRecord[] CreateSqlDataRecord(IEnumerable<IdPair<string, string>> ids)
		{
			return ids.Select(id =>
				                  {
					                  var idRecord = new SqlDataRecord(_metadata);
					                  if (id.First != null)
						                  idRecord.SetString(0, id.First);
					                  if (id.Second != null)
						                  idRecord.SetString(1, id.Second);
					                  return idRecord;
				                  })
			          .ToArray();
		}

		/// <summary>
		/// Both columns are NVARCHAR(MAX); ordinals 0 and 1 follow this order.
		/// </summary>
		private static readonly SqlMetaData[] _metadata = new[]
			{
				new SqlMetaData("first", SqlDbType.NVarChar, SqlMetaData.Max),
				new SqlMetaData("second", SqlDbType.NVarChar, SqlMetaData.Max)
			};
	}
}
