using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// A selection of 64-bit ids for a table-valued parameter ([dbo].[LongIdSelection]): one row per value, in
    /// the order given, in the single column [Id].
    /// </summary>
    public sealed class LongIdCollection : SqlDataRecordCollection
    {
        public LongIdCollection(IEnumerable<long> ids)
            : base(CreateRecords(ids))
        {
        }

        private static IEnumerable<SqlDataRecord> CreateRecords(IEnumerable<long> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException(nameof(ids));
            }

            return ids.Select(id =>
                              {
                                  var record = new SqlDataRecord(_metadata);
                                  record.SetInt64(0, id);
                                  return record;
                              })
                      .ToArray();
        }

        private static readonly SqlMetaData[] _metadata = new[]
            {
                new SqlMetaData("Id", SqlDbType.BigInt),
            };
    }
}
