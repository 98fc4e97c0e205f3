#region Using directives

using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

using MELRERO.Data.DbAccessLayer;

#endregion Using directives

namespace MELRERO.Data.Protect.SmartFilters . DbAccess
{
    #region SmartFilterGroupKey code

    /// <summary>
    /// Key class for SmartFilterGroup table.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class SmartFilterGroupKey : KeyBase
    {
        #region Members

        private readonly int _id;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SmartFilterGroupKey class.
        /// </summary>
        /// <param name="id">A <see cref="int"/> value.</param>
        internal SmartFilterGroupKey(int id)
        {
            _id = id;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the value of id.
        /// </summary>
        internal int Id
        {
            get { return _id; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Converts the object to a string.
        /// </summary>
        /// <returns>String representation of the key.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }

        #endregion Methods
    }
    #endregion SmartFilterGroupKey code

    #region SmartFilterGroupAccessor code

    /// <summary>
    /// Accessor class for SmartFilterGroup table.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class SmartFilterGroupAccessor : AccessorBase
    {
        #region Nested types

        internal struct DataCapsule
        {
            internal int? Id;
            internal string Name;
            internal bool? ReadOnly;
            internal int? MatchType;
            internal int? FilterGroupType;
            internal byte[] Version;
        }

        #endregion Nested types

        #region Constants

        #pragma warning disable 1591

        #region Special Validations

        internal const int NameLength = 300;

        #endregion Special Validations

        #endregion Constants

        #region Constants

        private const int NumberOfColumns = 6;

        // ID column indices
        private const int IdColumnIndex = 0;
        private const int NameColumnIndex = 1;
        private const int ReadOnlyColumnIndex = 2;
        private const int MatchTypeColumnIndex = 3;
        private const int FilterGroupTypeColumnIndex = 4;
        private const int VersionColumnIndex = 5;

        #endregion Constants

        #region Members

        internal DataCapsule _data;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SmartFilterGroupAccessor class.
        /// </summary>
        public SmartFilterGroupAccessor()
            : base(NumberOfColumns)
        {
        }

        #endregion Constructors

        #region Properties

        internal int Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }

        internal string Name
        {
            get
            {
                return _data.Name;
            }

            set
            {
                Validation.ValidateParameter(value, "name", NameLength);
                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }

        internal bool ReadOnly
        {
            get
            {
                return _data.ReadOnly.Value;
            }

            set
            {
                _data.ReadOnly = value;
                SetFieldModified(ReadOnlyColumnIndex);
            }
        }

        internal int MatchType
        {
            get
            {
                return _data.MatchType.Value;
            }

            set
            {
                _data.MatchType = value;
                SetFieldModified(MatchTypeColumnIndex);
            }
        }

        internal int FilterGroupType
        {
            get
            {
                return _data.FilterGroupType.Value;
            }

            set
            {
                _data.FilterGroupType = value;
                SetFieldModified(FilterGroupTypeColumnIndex);
            }
        }

        internal byte[] Version
        {
            get { return _data.Version; }
            set { _data.Version = value; }
        }

        #endregion Properties

        #region Methods

        internal bool IsNameModified()
        {
            return GetFieldModified(NameColumnIndex);
        }

        internal bool IsReadOnlyModified()
        {
            return GetFieldModified(ReadOnlyColumnIndex);
        }

        internal bool IsMatchTypeModified()
        {
            return GetFieldModified(MatchTypeColumnIndex);
        }

        internal bool IsFilterGroupTypeModified()
        {
            return GetFieldModified(FilterGroupTypeColumnIndex);
        }

        /// <summary>
        /// Bind values from a database to the object.
        /// </summary>
        /// <param name="reader">A <see cref="SqlDataReader"/> value.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Name = reader.GetString(NameColumnIndex);
            _data.ReadOnly = reader.GetBoolean(ReadOnlyColumnIndex);
            _data.MatchType = reader.GetInt32(MatchTypeColumnIndex);
            _data.FilterGroupType = reader.GetInt32(FilterGroupTypeColumnIndex);
            _data.Version = (byte[])reader.GetValue(VersionColumnIndex);
        }

        protected override String[] ValidateNullFields()
        {
            var nullFields = new List<String>();

            if (_data.Name == null)
            {
                nullFields.Add("name");
            }

            if (_data.ReadOnly == null)
            {
                nullFields.Add("readOnly");
            }

            if (_data.MatchType == null)
            {
                nullFields.Add("matchType");
            }

            if (_data.FilterGroupType == null)
            {
                nullFields.Add("filterGroupType");
            }

            return nullFields.ToArray();
        }

        #endregion Methods

#pragma warning restore 1591
    }
    #endregion SmartFilterGroupAccessor code

    #region SmartFilterGroupPersistManager code

    /// <summary>
    /// SmartFilterGroup persistence object class.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class SmartFilterGroupPersistManager : PersistManagerBase
    {
        #region Constants

        private const string TableName = "[dbo].[SmartFilterGroup]";

        // query statements used by this class
        private const string SelectObjectQuery =
            "SELECT [id], [name], [readOnly], [matchType], [filterGroupType], [version] FROM [dbo].[SmartFilterGroup] WHERE [id] = @pid";

        private const string InsertObjectQuery =
            "DECLARE @t TABLE(ver [binary](8)); " +
            "INSERT INTO [dbo].[SmartFilterGroup] ( [name], [readOnly], [matchType], [filterGroupType] ) OUTPUT INSERTED.[version] INTO @t " +
            "VALUES ( @pname, @preadOnly, @pmatchType, @pfilterGroupType ); " +
            "SELECT @pversion = ver FROM @t; " +
            "SELECT @pid = SCOPE_IDENTITY();";

        private const string DeleteObjectQuery =
            "DELETE FROM [dbo].[SmartFilterGroup] " +
            "WHERE [id] = @pid";

        private const string SelectAllFiltersByTypeQuery =
            "SELECT [id], [name], [readOnly], [matchType], [filterGroupType], [version] FROM [dbo].[SmartFilterGroup] WHERE [filterGroupType]= @pid; " +
            "SELECT sfr.[id], sfr.[field], sfr.[searchText], sfr.[searchOperator], sfr.[smartFilterId] FROM [dbo].[SmartFilterRule] AS sfr " +
            "INNER JOIN [dbo].[SmartFilterGroup] AS sfg ON sfr.[smartFilterId] = sfg.[id] WHERE sfg.[filterGroupType] = @pid;";

        #endregion Constants

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SmartFilterGroupPersistManager class.
        /// </summary>
        /// <param name="connection">A Connection object.</param>
        internal SmartFilterGroupPersistManager(Connection connection) : base(connection)
        {
        }

        #endregion Constructors

        #region Methods

        #region SmartFilterGroupKey operations
        /// <summary>
        /// Selects the object asynchronously.
        /// </summary>
        /// <param name="key">A SmartFilterGroupKey object.</param>
        /// <param name="cancellationToken">An object used to cancel the operation.</param>
        /// <returns>Accessor for the object.</returns>
        internal async Task<SmartFilterGroupAccessor> SelectObjectAsync(SmartFilterGroupKey key, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            using (SqlCommand cmd = CreateSelectObjectCommand(key))
            {
                return await PopulateObjectAsync<SmartFilterGroupAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion SmartFilterGroupKey operations
        #region Accessor operations

        /// <summary>
        /// Inserts an object asynchronously.
        /// </summary>
        /// <param name="accessor">An accessor object.</param>
        /// <param name="cancellationToken">An object used to cancel the operation.</param>
        /// <returns>Accessor for the inserted object.</returns>
        internal async Task<SmartFilterGroupAccessor> InsertObjectAsync(SmartFilterGroupAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);

                SqlParameter parm;

                // manage out parameters
                parm = cmd.Parameters["@pid"];
                accessor._data.Id =(int)parm.Value;

                parm = cmd.Parameters["@pversion"];
                accessor._data.Version = (byte[])parm.Value;
            }

            PostInsertUpdate(accessor);

            return accessor;
        }

        /// <summary>
        /// Updates an object asynchronously.
        /// </summary>
        /// <param name="key">A SmartFilterGroupKey object.</param>
        /// <param name="accessor">A SmartFilterGroupAccessor object.</param>
        /// <param name="cancellationToken">An object used to cancel the operation.</param>
        /// <returns>Accessor for the updated object.</returns>
        internal async Task<SmartFilterGroupAccessor> UpdateObjectAsync(SmartFilterGroupKey key,
                                     SmartFilterGroupAccessor accessor, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);

                SqlParameter parm;

                // manage out parameters
                parm = cmd.Parameters["@pversion"];
                accessor._data.Version = (byte[])parm.Value;
            }

            PostInsertUpdate(accessor);

            return accessor;
        }

        /// <summary>
        /// Deletes an object asynchronously.
        /// </summary>
        /// <param name="key">A SmartFilterGroupKey object.</param>
        /// <param name="cancellationToken">An object used to cancel the operation.</param>
        /// <returns>A task representing the operation.</returns>
        internal async Task DeleteObjectAsync(SmartFilterGroupKey key, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            using (SqlCommand cmd = CreateDeleteObjectCommand(key))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion Accessor operations
        #region Custom operations

        /// <summary>
        /// Selects all filter groups of a type together with their rules asynchronously.
        /// </summary>
        /// <param name="id">The filter group type.</param>
        /// <param name="cancellationToken">An object used to cancel the operation.</param>
        /// <returns>The group accessors and the rule accessors.</returns>
        internal async Task<Tuple<IList<SmartFilterGroupAccessor>, IList<SmartFilterRuleAccessor>>> SelectAllFiltersByTypeAsync(int id, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectAllFiltersByTypeCommand(id))
            {
                return await PopulateMultipleResultListAsync<SmartFilterGroupAccessor, SmartFilterRuleAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion Custom operations
        #region SQL command constructors

        // The following methods create SqlCommand objects

        // CreateSelectObjectCommand
        private static SqlCommand CreateSelectObjectCommand(SmartFilterGroupKey key)
        {
            SqlCommand sqlCmd = null;
            try
            {
                sqlCmd = DbCommandFactory.Create(SelectObjectQuery);
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;
                return sqlCmd;
            }
            catch (Exception)
            {
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                throw;
            }
        }

        // CreateInsertObjectCommand
        private static SqlCommand CreateInsertObjectCommand(SmartFilterGroupAccessor accessor)
        {
            SqlCommand sqlCmd = null;
            try
            {
                sqlCmd = DbCommandFactory.Create(InsertObjectQuery);
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
                sqlCmd.Parameters.Add("@pname", SqlDbType.NVarChar, SmartFilterGroupAccessor.NameLength).Value = accessor._data.Name;
                sqlCmd.Parameters.Add("@preadOnly", SqlDbType.Bit).Value = accessor._data.ReadOnly;
                sqlCmd.Parameters.Add("@pmatchType", SqlDbType.Int).Value = accessor._data.MatchType;
                sqlCmd.Parameters.Add("@pfilterGroupType", SqlDbType.Int).Value = accessor._data.FilterGroupType;
                sqlCmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;

                return sqlCmd;
            }
            catch (Exception)
            {
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                throw;
            }
        }

        // CreateUpdateObjectCommand
        private static SqlCommand CreateUpdateObjectCommand(SmartFilterGroupKey key, SmartFilterGroupAccessor accessor)
        {
            SqlCommand sqlCmd = null;
            try
            {
                sqlCmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName,
                                                _keyNames, _columnNames, 5));
                sqlCmd.CommandType = CommandType.Text;

                if (accessor.IsNameModified()) sqlCmd.Parameters.Add("@pname", SqlDbType.NVarChar, SmartFilterGroupAccessor.NameLength).Value = accessor._data.Name;
                if (accessor.IsReadOnlyModified()) sqlCmd.Parameters.Add("@preadOnly", SqlDbType.Bit).Value = accessor._data.ReadOnly;
                if (accessor.IsMatchTypeModified()) sqlCmd.Parameters.Add("@pmatchType", SqlDbType.Int).Value = accessor._data.MatchType;
                if (accessor.IsFilterGroupTypeModified()) sqlCmd.Parameters.Add("@pfilterGroupType", SqlDbType.Int).Value = accessor._data.FilterGroupType;
                sqlCmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;
                var @parameter = new SqlParameter("@pversion", SqlDbType.Timestamp);
                sqlCmd.Parameters.Add(@parameter).Value = accessor._data.Version;
                @parameter.Direction = ParameterDirection.InputOutput;

                return sqlCmd;
            }
            catch (Exception)
            {
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                throw;
            }
        }

        // CreateDeleteObjectCommand
        private static SqlCommand CreateDeleteObjectCommand(SmartFilterGroupKey key)
        {
            SqlCommand sqlCmd = null;
            try
            {
                sqlCmd = DbCommandFactory.Create(DeleteObjectQuery);
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;
                return sqlCmd;
            }
            catch (Exception)
            {
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                throw;
            }
        }

        // CreateSelectAllFiltersByTypeCommand
        private static SqlCommand CreateSelectAllFiltersByTypeCommand(int id)
        {
            SqlCommand sqlCmd = null;
            try
            {
                sqlCmd = DbCommandFactory.Create(SelectAllFiltersByTypeQuery);
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.Add("@pid", SqlDbType.Int).Value = id;
                return sqlCmd;
            }
            catch (Exception)
            {
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                throw;
            }
        }

        #endregion SQL command constructors

        #region Static data

        // key column names
        private static readonly string[] _keyNames = { "id" };

        // filtered column names
        private static readonly string[] _columnNames = { "name", "readOnly", "matchType", "filterGroupType", "version" };

        #endregion Static data

        #endregion Methods
    }

    #endregion SmartFilterGroupPersistManager code
}
