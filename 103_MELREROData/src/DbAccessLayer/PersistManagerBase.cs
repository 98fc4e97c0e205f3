using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.SqlServer;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// The base of the generated persist managers: runs their commands on one open
    /// <see cref="Connection"/> and binds the rows read into accessors.
    /// <list type="bullet">
    /// <item>Every command runs on the connection's SqlConnection; the connection is opened first if
    /// it is closed. A connection enlisted in a transaction runs the command in it.</item>
    /// <item>A <see cref="SqlException"/> is raised as the matching <see cref="DbAccessLayerException"/>
    /// (see <see cref="SqlErrorTranslator"/>).</item>
    /// <item>A structured (table-valued) parameter whose value is an empty
    /// <see cref="SqlDataRecordCollection"/> is sent as an empty table; one without a type name
    /// whose value is an id, uid or long id collection gets that collection's selection type.</item>
    /// <item>A non-query run with its row count checked raises <see cref="NoRowsAffectedException"/>
    /// when it changed no row.</item>
    /// </list>
    /// </summary>
    public abstract class PersistManagerBase
    {
        protected const string InlineQueryJustification = "The query text is a constant; every value is passed as a parameter.";

        protected const string ProhibitLiteralsJustification = "Parameter and column names are not localizable.";

        private readonly Connection _connection;

        protected PersistManagerBase(Connection connection)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        /// <summary>
        /// Checks that every column that may not be null has a value, before an insert.
        /// </summary>
        /// <exception cref="DbAccessLayerException">A column that may not be null is null.</exception>
        public static void PrepareInsert(AccessorBase accessor)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException(nameof(accessor));
            }

            string[] nullFields = accessor.GetNullFields();
            if (nullFields.Length > 0)
            {
                throw new DbAccessLayerException(string.Format(
                    CultureInfo.CurrentCulture,
                    "{0} cannot be saved: {1} may not be null.",
                    accessor.GetType().Name,
                    string.Join(", ", nullFields)));
            }
        }

        /// <summary>
        /// Marks the accessor as saved: no column counts as changed any more.
        /// </summary>
        public static void PostInsertUpdate(AccessorBase accessor)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException(nameof(accessor));
            }

            accessor.ClearModified();
        }

        public static string ConstructUpdateSql(AccessorBase accessor, string tableName, string[] keyNames, string[] columnNames)
        {
            return ConstructUpdateSql(accessor, tableName, keyNames, columnNames, -1);
        }

        /// <summary>
        /// Builds the UPDATE of one row that writes only the columns the accessor marks as changed.
        /// The accessor's columns are the keys first, then <paramref name="columnNames"/>: the column
        /// <c>columnNames[j]</c> has the index <c>keyNames.Length + j</c>. Each value is the parameter
        /// <c>@p</c> + column name, which the caller adds for the changed columns and the keys. The row
        /// is found by its keys (<c>[key] = @pkey</c>). When <paramref name="versionColumnIndex"/> names
        /// a rowversion column, the row must also still have the version in <c>@p</c>+version, and the
        /// new version is read back into that (input/output) parameter.
        /// </summary>
        public static string ConstructUpdateSql(AccessorBase accessor, string tableName, string[] keyNames, string[] columnNames, int versionColumnIndex)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException(nameof(accessor));
            }

            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException(nameof(tableName));
            }

            if (keyNames == null || keyNames.Length == 0)
            {
                throw new ArgumentNullException(nameof(keyNames));
            }

            if (columnNames == null)
            {
                throw new ArgumentNullException(nameof(columnNames));
            }

            string versionName = null;
            if (versionColumnIndex >= 0)
            {
                int versionPosition = versionColumnIndex - keyNames.Length;
                if (versionPosition < 0 || versionPosition >= columnNames.Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(versionColumnIndex));
                }

                versionName = columnNames[versionPosition];
            }

            var assignments = new List<string>();
            for (int j = 0; j < columnNames.Length; j++)
            {
                int columnIndex = keyNames.Length + j;
                if (columnIndex != versionColumnIndex && accessor.IsColumnModified(columnIndex))
                {
                    assignments.Add(string.Format(CultureInfo.InvariantCulture, "{0} = @p{1}", QuoteName(columnNames[j]), columnNames[j]));
                }
            }

            if (assignments.Count == 0)
            {
                // Nothing changed: set a column to itself, so that the statement still finds (and
                // counts) the row and a version check still applies. Key columns may be identities,
                // which cannot be set, so the first other column is taken.
                string column = columnNames.Where((name, j) => keyNames.Length + j != versionColumnIndex).FirstOrDefault();
                if (column == null)
                {
                    throw new ArgumentException("There is no column to update.", nameof(columnNames));
                }

                assignments.Add(string.Format(CultureInfo.InvariantCulture, "{0} = {0}", QuoteName(column)));
            }

            string where = string.Join(" AND ", keyNames.Select(key => string.Format(CultureInfo.InvariantCulture, "{0} = @p{1}", QuoteName(key), key)));
            var sql = new StringBuilder();
            sql.Append("UPDATE ").Append(tableName).Append(" SET ").Append(string.Join(", ", assignments))
               .Append(" WHERE ").Append(where);
            if (versionName != null)
            {
                sql.AppendFormat(CultureInfo.InvariantCulture, " AND {0} = @p{1}", QuoteName(versionName), versionName);
                sql.AppendFormat(CultureInfo.InvariantCulture, "; IF @@ROWCOUNT > 0 SELECT @p{0} = {1} FROM {2} WHERE {3}", versionName, QuoteName(versionName), tableName, where);
            }

            return sql.ToString();
        }

        protected SqlConnection GetInternalConnection()
        {
            return _connection.SqlConnection;
        }

        protected Task<int> ExecuteNonQueryAsync(SqlCommand cmd, CancellationToken cancellationToken)
        {
            return ExecuteNonQueryAsync(cmd, false, cancellationToken);
        }

        /// <summary>
        /// Runs the command and returns the number of rows it changed.
        /// </summary>
        /// <param name="chkRowCount">When true, a run that changed no row raises <see cref="NoRowsAffectedException"/>.</param>
        protected async Task<int> ExecuteNonQueryAsync(SqlCommand cmd, bool chkRowCount, CancellationToken cancellationToken)
        {
            await PrepareCommandAsync(cmd, cancellationToken).ConfigureAwait(false);
            int rows;
            try
            {
                rows = await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }

            CheckRowCount(cmd, chkRowCount, rows);
            return rows;
        }

        protected int ExecuteNonQuery(SqlCommand cmd)
        {
            return ExecuteNonQuery(cmd, false);
        }

        protected int ExecuteNonQuery(SqlCommand cmd, bool chkRowCount)
        {
            PrepareCommand(cmd);
            int rows;
            try
            {
                rows = cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }

            CheckRowCount(cmd, chkRowCount, rows);
            return rows;
        }

        protected async Task<object> ExecuteScalarAsync(SqlCommand cmd, CancellationToken cancellationToken)
        {
            await PrepareCommandAsync(cmd, cancellationToken).ConfigureAwait(false);
            try
            {
                return await cmd.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        protected object ExecuteScalar(SqlCommand cmd)
        {
            PrepareCommand(cmd);
            try
            {
                return cmd.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        /// <summary>
        /// Runs the command and binds every row of its first result set into a new accessor.
        /// </summary>
        protected async Task<IList<T>> PopulateListAsync<T>(SqlCommand cmd, CancellationToken cancellationToken)
            where T : AccessorBase, new()
        {
            await PrepareCommandAsync(cmd, cancellationToken).ConfigureAwait(false);
            try
            {
                using (var reader = await cmd.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false))
                {
                    return await ReadListAsync<T>(reader, cancellationToken).ConfigureAwait(false);
                }
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        protected IList<T> PopulateList<T>(SqlCommand cmd)
            where T : AccessorBase, new()
        {
            PrepareCommand(cmd);
            try
            {
                using (var reader = cmd.ExecuteReader())
                {
                    var list = new List<T>();
                    while (reader.Read())
                    {
                        list.Add(BindRow<T>(reader));
                    }

                    return list;
                }
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        /// <summary>
        /// Runs the command and reads the first column of every row of its first result set as
        /// <typeparamref name="T"/>; a NULL is read as the default of <typeparamref name="T"/>.
        /// </summary>
        protected async Task<IReadOnlyList<T>> PopulateTListAsync<T>(SqlCommand cmd, CancellationToken cancellationToken)
        {
            await PrepareCommandAsync(cmd, cancellationToken).ConfigureAwait(false);
            try
            {
                using (var reader = await cmd.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false))
                {
                    var list = new List<T>();
                    while (await reader.ReadAsync(cancellationToken).ConfigureAwait(false))
                    {
                        list.Add(await reader.IsDBNullAsync(0, cancellationToken).ConfigureAwait(false)
                                     ? default(T)
                                     : await reader.GetFieldValueAsync<T>(0, cancellationToken).ConfigureAwait(false));
                    }

                    return list;
                }
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        /// <summary>
        /// Runs the command and binds the first row of its result into an accessor; null when there
        /// is no row.
        /// </summary>
        protected async Task<T> PopulateObjectAsync<T>(SqlCommand cmd, CancellationToken cancellationToken)
            where T : AccessorBase, new()
        {
            await PrepareCommandAsync(cmd, cancellationToken).ConfigureAwait(false);
            try
            {
                using (var reader = await cmd.ExecuteReaderAsync(CommandBehavior.SingleResult, cancellationToken).ConfigureAwait(false))
                {
                    return await reader.ReadAsync(cancellationToken).ConfigureAwait(false) ? BindRow<T>(reader) : null;
                }
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        protected T PopulateObject<T>(SqlCommand cmd)
            where T : AccessorBase, new()
        {
            PrepareCommand(cmd);
            try
            {
                using (var reader = cmd.ExecuteReader(CommandBehavior.SingleResult))
                {
                    return reader.Read() ? BindRow<T>(reader) : null;
                }
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        /// <summary>
        /// Runs the command and binds its result sets, in order, into lists of the given accessors.
        /// A result set that is missing gives an empty list.
        /// </summary>
        protected async Task<Tuple<IList<T1>, IList<T2>>> PopulateMultipleResultListAsync<T1, T2>(SqlCommand cmd, CancellationToken cancellationToken)
            where T1 : AccessorBase, new()
            where T2 : AccessorBase, new()
        {
            await PrepareCommandAsync(cmd, cancellationToken).ConfigureAwait(false);
            try
            {
                using (var reader = await cmd.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false))
                {
                    var list1 = await ReadListAsync<T1>(reader, cancellationToken).ConfigureAwait(false);
                    var list2 = await ReadNextListAsync<T2>(reader, cancellationToken).ConfigureAwait(false);
                    return Tuple.Create(list1, list2);
                }
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        protected async Task<Tuple<IList<T1>, IList<T2>, IList<T3>>> PopulateMultipleResultListAsync<T1, T2, T3>(SqlCommand cmd, CancellationToken cancellationToken)
            where T1 : AccessorBase, new()
            where T2 : AccessorBase, new()
            where T3 : AccessorBase, new()
        {
            await PrepareCommandAsync(cmd, cancellationToken).ConfigureAwait(false);
            try
            {
                using (var reader = await cmd.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false))
                {
                    var list1 = await ReadListAsync<T1>(reader, cancellationToken).ConfigureAwait(false);
                    var list2 = await ReadNextListAsync<T2>(reader, cancellationToken).ConfigureAwait(false);
                    var list3 = await ReadNextListAsync<T3>(reader, cancellationToken).ConfigureAwait(false);
                    return Tuple.Create(list1, list2, list3);
                }
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        protected async Task<Tuple<IList<T1>, IList<T2>, IList<T3>, IList<T4>>> PopulateMultipleResultListAsync<T1, T2, T3, T4>(SqlCommand cmd, CancellationToken cancellationToken)
            where T1 : AccessorBase, new()
            where T2 : AccessorBase, new()
            where T3 : AccessorBase, new()
            where T4 : AccessorBase, new()
        {
            await PrepareCommandAsync(cmd, cancellationToken).ConfigureAwait(false);
            try
            {
                using (var reader = await cmd.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false))
                {
                    var list1 = await ReadListAsync<T1>(reader, cancellationToken).ConfigureAwait(false);
                    var list2 = await ReadNextListAsync<T2>(reader, cancellationToken).ConfigureAwait(false);
                    var list3 = await ReadNextListAsync<T3>(reader, cancellationToken).ConfigureAwait(false);
                    var list4 = await ReadNextListAsync<T4>(reader, cancellationToken).ConfigureAwait(false);
                    return Tuple.Create(list1, list2, list3, list4);
                }
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        protected async Task<Tuple<IList<T1>, IList<T2>, IList<T3>, IList<T4>, IList<T5>>> PopulateMultipleResultListAsync<T1, T2, T3, T4, T5>(SqlCommand cmd, CancellationToken cancellationToken)
            where T1 : AccessorBase, new()
            where T2 : AccessorBase, new()
            where T3 : AccessorBase, new()
            where T4 : AccessorBase, new()
            where T5 : AccessorBase, new()
        {
            await PrepareCommandAsync(cmd, cancellationToken).ConfigureAwait(false);
            try
            {
                using (var reader = await cmd.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false))
                {
                    var list1 = await ReadListAsync<T1>(reader, cancellationToken).ConfigureAwait(false);
                    var list2 = await ReadNextListAsync<T2>(reader, cancellationToken).ConfigureAwait(false);
                    var list3 = await ReadNextListAsync<T3>(reader, cancellationToken).ConfigureAwait(false);
                    var list4 = await ReadNextListAsync<T4>(reader, cancellationToken).ConfigureAwait(false);
                    var list5 = await ReadNextListAsync<T5>(reader, cancellationToken).ConfigureAwait(false);
                    return Tuple.Create(list1, list2, list3, list4, list5);
                }
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.Translate(ex);
            }
        }

        /// <summary>
        /// Copies the accessors into <paramref name="tableName"/> (usually a temporary table made on
        /// the same connection) with SqlBulkCopy, inside the connection's transaction. The rows are
        /// the values of each accessor's data capsule in declaration (column) order;
        /// <paramref name="createColumnMappings"/> maps those ordinals to the table's columns.
        /// </summary>
        protected async Task BulkInsertAsync<T>(string tableName, IEnumerable<T> accessors, Action<SqlBulkCopyColumnMappingCollection> createColumnMappings, CancellationToken cancellationToken)
            where T : AccessorBase
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException(nameof(tableName));
            }

            if (accessors == null)
            {
                throw new ArgumentNullException(nameof(accessors));
            }

            var table = ToDataTable(accessors);
            if (table.Rows.Count == 0)
            {
                return;
            }

            await EnsureOpenAsync(cancellationToken).ConfigureAwait(false);
            using (var bulkCopy = new SqlBulkCopy(_connection.SqlConnection))
            {
                bulkCopy.DestinationTableName = tableName;
                double seconds = Configuration.DatabaseConfiguration.BulkCopyTimeout.TotalSeconds;
                bulkCopy.BulkCopyTimeout = seconds <= 0 ? 0 : seconds >= int.MaxValue ? int.MaxValue : (int)Math.Ceiling(seconds);
                createColumnMappings?.Invoke(bulkCopy.ColumnMappings);
                try
                {
                    await bulkCopy.WriteToServerAsync(table, cancellationToken).ConfigureAwait(false);
                }
                catch (SqlException ex)
                {
                    throw SqlErrorTranslator.Translate(ex);
                }
            }
        }

        private static DataTable ToDataTable<T>(IEnumerable<T> accessors)
            where T : AccessorBase
        {
            var table = new DataTable { Locale = CultureInfo.InvariantCulture };
            FieldInfo dataField;
            FieldInfo[] fields = AccessorBase.GetCapsuleFields(typeof(T), out dataField);
            foreach (var field in fields)
            {
                Type type = Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType;
                table.Columns.Add(field.Name, type);
            }

            foreach (var accessor in accessors)
            {
                if (accessor == null)
                {
                    continue;
                }

                object capsule = dataField.GetValue(accessor);
                var values = new object[fields.Length];
                for (int i = 0; i < fields.Length; i++)
                {
                    values[i] = fields[i].GetValue(capsule) ?? DBNull.Value;
                }

                table.Rows.Add(values);
            }

            return table;
        }

        private static async Task<IList<T>> ReadListAsync<T>(SqlDataReader reader, CancellationToken cancellationToken)
            where T : AccessorBase, new()
        {
            var list = new List<T>();
            while (await reader.ReadAsync(cancellationToken).ConfigureAwait(false))
            {
                list.Add(BindRow<T>(reader));
            }

            return list;
        }

        private static async Task<IList<T>> ReadNextListAsync<T>(SqlDataReader reader, CancellationToken cancellationToken)
            where T : AccessorBase, new()
        {
            if (!await reader.NextResultAsync(cancellationToken).ConfigureAwait(false))
            {
                return new List<T>();
            }

            return await ReadListAsync<T>(reader, cancellationToken).ConfigureAwait(false);
        }

        private static T BindRow<T>(SqlDataReader reader)
            where T : AccessorBase, new()
        {
            var accessor = new T();
            accessor.BindRow(reader);
            return accessor;
        }

        private static void CheckRowCount(SqlCommand cmd, bool chkRowCount, int rows)
        {
            if (chkRowCount && rows == 0)
            {
                throw new NoRowsAffectedException(string.Format(CultureInfo.CurrentCulture, "The statement changed no row: {0}", cmd.CommandText));
            }
        }

        private static string QuoteName(string name)
        {
            return name.StartsWith("[", StringComparison.Ordinal) ? name : "[" + name.Replace("]", "]]") + "]";
        }

        private void PrepareCommand(SqlCommand cmd)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            if (_connection.SqlConnection.State != ConnectionState.Open)
            {
                _connection.Open();
            }

            Attach(cmd);
        }

        private async Task PrepareCommandAsync(SqlCommand cmd, CancellationToken cancellationToken)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            await EnsureOpenAsync(cancellationToken).ConfigureAwait(false);
            Attach(cmd);
        }

        private Task EnsureOpenAsync(CancellationToken cancellationToken)
        {
            return _connection.SqlConnection.State == ConnectionState.Open
                       ? Task.CompletedTask
                       : _connection.OpenAsync(cancellationToken);
        }

        private void Attach(SqlCommand cmd)
        {
            cmd.Connection = _connection.SqlConnection;
            foreach (SqlParameter parameter in cmd.Parameters)
            {
                var records = parameter.Value as SqlDataRecordCollection;
                if (parameter.SqlDbType != SqlDbType.Structured || records == null)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(parameter.TypeName))
                {
                    parameter.TypeName = records is IdCollection ? SelectionTypeNames.IdSelection
                                       : records is UidCollection ? SelectionTypeNames.UidSelection
                                       : records is LongIdCollection ? SelectionTypeNames.LongIdSelection
                                       : null;
                }

                if (records.Count == 0)
                {
                    parameter.Value = null;
                }
            }
        }
    }
}
