using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// A selection of unique identifiers for a table-valued parameter ([dbo].[UidSelection]): one row per value, in
    /// the order given, in the single column [Uid].
    /// </summary>
    public sealed class UidCollection : SqlDataRecordCollection
    {
        public UidCollection(IEnumerable<Guid> ids)
            : base(CreateRecords(ids))
        {
        }

        private static IEnumerable<SqlDataRecord> CreateRecords(IEnumerable<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException(nameof(ids));
            }

            return ids.Select(id =>
                              {
                                  var record = new SqlDataRecord(_metadata);
                                  record.SetGuid(0, id);
                                  return record;
                              })
                      .ToArray();
        }

        private static readonly SqlMetaData[] _metadata = new[]
            {
                new SqlMetaData("Uid", SqlDbType.UniqueIdentifier),
            };
    }
}
