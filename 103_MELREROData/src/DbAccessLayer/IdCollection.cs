using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// A selection of integer ids for a table-valued parameter ([dbo].[IdSelection]): one row per value, in
    /// the order given, in the single column [Id].
    /// </summary>
    public sealed class IdCollection : SqlDataRecordCollection
    {
        public IdCollection(IEnumerable<int> ids)
            : base(CreateRecords(ids))
        {
        }

        private static IEnumerable<SqlDataRecord> CreateRecords(IEnumerable<int> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException(nameof(ids));
            }

            return ids.Select(id =>
                              {
                                  var record = new SqlDataRecord(_metadata);
                                  record.SetInt32(0, id);
                                  return record;
                              })
                      .ToArray();
        }

        private static readonly SqlMetaData[] _metadata = new[]
            {
                new SqlMetaData("Id", SqlDbType.Int),
            };
    }
}
