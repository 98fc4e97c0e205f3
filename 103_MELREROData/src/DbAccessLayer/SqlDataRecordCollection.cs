using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Server;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// The rows of a table-valued parameter. An instance is given as the value of a
    /// <see cref="System.Data.SqlDbType.Structured"/> parameter; its records must match the
    /// parameter's table type column for column. The rows are fixed when the collection is made.
    /// An empty collection is sent as an empty table (see <see cref="PersistManagerBase"/>), since
    /// SQL Server takes no empty record enumeration.
    /// </summary>
    public class SqlDataRecordCollection : IEnumerable<SqlDataRecord>
    {
        private readonly SqlDataRecord[] _records;

        public SqlDataRecordCollection(IEnumerable<SqlDataRecord> records)
        {
            if (records == null)
            {
                throw new ArgumentNullException(nameof(records));
            }

            _records = records.ToArray();
        }

        public int Count => _records.Length;

        public IEnumerator<SqlDataRecord> GetEnumerator()
        {
            return ((IEnumerable<SqlDataRecord>)_records).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
