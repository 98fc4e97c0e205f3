using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// The base of every generated accessor: one row of a table or query. The row is read from a
    /// <see cref="SqlDataReader"/> by <see cref="Bind"/>; setters mark the columns they change with
    /// <see cref="SetFieldModified"/>, so that an update writes only those columns (see
    /// <see cref="PersistManagerBase.ConstructUpdateSql"/>). Column indexes are the ones the
    /// accessor declares (its ...ColumnIndex constants).
    /// </summary>
    public abstract class AccessorBase
    {
        private const string DataFieldName = "_data";

        private readonly HashSet<int> _modifiedColumns = new HashSet<int>();

        protected AccessorBase()
        {
        }

        protected AccessorBase(int numberOfColumns)
        {
            if (numberOfColumns < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(numberOfColumns));
            }
        }

        /// <summary>
        /// True when any column was changed since the accessor was read or last saved.
        /// </summary>
        public bool IsDirty()
        {
            return _modifiedColumns.Count > 0;
        }

        /// <summary>
        /// Reads the current row of <paramref name="reader"/> into the accessor.
        /// </summary>
        protected abstract void Bind(SqlDataReader reader);

        /// <summary>
        /// The names of the columns that may not be null but are; empty when the row can be
        /// inserted.
        /// </summary>
        protected virtual string[] ValidateNullFields()
        {
            return new string[0];
        }

        protected void SetFieldModified(int columnIndex)
        {
            _modifiedColumns.Add(columnIndex);
        }

        protected bool GetFieldModified(int columnIndex)
        {
            return _modifiedColumns.Contains(columnIndex);
        }

        /// <summary>
        /// Rounds the time to the precision SQL Server's datetime keeps (1/300 s), so that the value
        /// held in memory equals the value read back after saving. A time outside datetime's range
        /// is kept as it is. The kind is kept.
        /// </summary>
        public static DateTime Normalize(DateTime value)
        {
            if (value < SqlDateTime.MinValue.Value || value > SqlDateTime.MaxValue.Value)
            {
                return value;
            }

            return DateTime.SpecifyKind(new SqlDateTime(value).Value, value.Kind);
        }

        public static DateTime? Normalize(DateTime? value)
        {
            return value.HasValue ? Normalize(value.Value) : (DateTime?)null;
        }

        internal void BindRow(SqlDataReader reader)
        {
            Bind(reader);
            _modifiedColumns.Clear();
        }

        internal string[] GetNullFields()
        {
            return ValidateNullFields() ?? new string[0];
        }

        internal bool IsColumnModified(int columnIndex)
        {
            return _modifiedColumns.Contains(columnIndex);
        }

        internal void ClearModified()
        {
            _modifiedColumns.Clear();
        }

        /// <summary>
        /// The values of the accessor's data capsule (its <c>_data</c> field), in the order the
        /// capsule declares them, which is the column order; null for unset values. Used to stream
        /// accessors into a bulk copy.
        /// </summary>
        internal static FieldInfo[] GetCapsuleFields(Type accessorType, out FieldInfo dataField)
        {
            dataField = accessorType.GetField(DataFieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (dataField == null)
            {
                throw new InvalidOperationException(accessorType.FullName + " has no data capsule to copy from.");
            }

            return dataField.FieldType
                            .GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                            .OrderBy(field => field.MetadataToken)
                            .ToArray();
        }
    }
}
