/*
 * Converts (int, byte, bool) tuples into three-column SQL records named id, type and include, and
 * hands the finished array to the SqlDataRecordCollection base.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services
{
	public sealed class IdTypeIncludeCollection : SqlDataRecordCollection
	{
		public IdTypeIncludeCollection(IEnumerable<Tuple<int, byte, bool>> data)
			: base(CreateSqlDataRecord(data))
		{
		}

		private static SqlDataRecord[] CreateSqlDataRecord(IEnumerable<Tuple<int, byte, bool>> data)
		{
			// ToArray reads the input sequence once, at construction, and builds one record per
			// tuple.
			return data.Select(id =>
				                   {
					                   var idRecord = new SqlDataRecord(_metadata);
					                   idRecord.SetInt32(0, id.Item1);
					                   idRecord.SetSqlByte(1, id.Item2);
					                   idRecord.SetBoolean(2, id.Item3);
					                   return idRecord;
				                   })
			           .ToArray();
		}

		/// <summary>
		/// Column order must match the ordinals used above: 0 is int, 1 is tinyint and 2 is bit.
		/// </summary>
		private static readonly SqlMetaData[] _metadata = new[]
			{
				new SqlMetaData("id", SqlDbType.Int),
				new SqlMetaData("type", SqlDbType.TinyInt),
				new SqlMetaData("include", SqlDbType.Bit),
			};
	}
}
