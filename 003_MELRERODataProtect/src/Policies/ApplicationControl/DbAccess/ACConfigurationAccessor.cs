// Generated with DbalGenerator version 2.19.34467.0
#pragma warning disable 0108
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System.Threading;
using System.Threading.Tasks;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;


namespace MELRERO.Data.Protect.Policies.ApplicationControl.DbAccess
{

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ACConfigurationKey : KeyBase
    {
        private readonly Guid _uid;

        internal ACConfigurationKey(Guid uid)
        {
            _uid = uid;
        }

        internal Guid Uid
        {
            get { return _uid; }
        }

#region Diagnostics
        public override string ToString()
        {
            return String.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                "Uid='{0}'",
                _uid);
        }
#endregion
    }

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ACConfigurationAccessor: AccessorBase
    {
        internal DataCapsule _data;

        private const int NumberOfColumns = 4;
        private const int IdColumnIndex = 0;
        private const int UidColumnIndex = 1;
        private const int NameColumnIndex = 2;
        private const int VersionColumnIndex = 3;

        internal const int NameLength = 255;

        public ACConfigurationAccessor()
            : base(NumberOfColumns)
        {
        }

        internal int Id
        {
            get { return _data.Id.Value; }
            set 
            { 
                _data.Id = value;
                SetFieldModified(IdColumnIndex);
            }
        }

        internal Guid Uid
        {
            get { return _data.Uid.Value; }
            set { _data.Uid = value; }
        }

        internal String Name
        {
            get { return _data.Name; }
            set 
            { 
                Validation.ValidateParameter(value, "Name", NameLength);

                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }

        internal Byte[] Version
        {
            get { return _data.Version; }
            set { _data.Version = value; }
        }

        internal Boolean IsIdModified()
        {
            return GetFieldModified(IdColumnIndex);
        }

        internal Boolean IsNameModified()
        {
            return GetFieldModified(NameColumnIndex);
        }

        internal struct DataCapsule
        {
            internal Int32? Id;
            internal Guid? Uid;
            internal String Name;
            internal Byte[] Version;
        }



        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Uid = reader.GetGuid(UidColumnIndex);
            _data.Name = reader.GetString(NameColumnIndex);
            _data.Version = (Byte[]) reader.GetValue(VersionColumnIndex);
        }


        protected override String[] ValidateNullFields()
        {
            var nullFields = new List<String>();

            if (!_data.Uid.HasValue)
            {
                nullFields.Add("Uid");
            }
            if (_data.Name == null)
            {
                nullFields.Add("Name");
            }

            return nullFields.ToArray();
        }
    }

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ACConfigurationPersistManager : PersistManagerBase
    {
        private const string TableName = "[ApplicationControl].[ACConfiguration]";

        private const string SelectObjectQuery = "SELECT [Id], [Uid], [Name], [Version] FROM [ApplicationControl].[ACConfiguration] WHERE [Uid] = @pUid";
        private const string InsertObjectQuery = "DECLARE @t TABLE(ver [binary](8)); INSERT INTO [ApplicationControl].[ACConfiguration] ( [Uid], [Name] ) OUTPUT INSERTED.[Version] INTO @t VALUES ( @pUid, @pName ); SELECT @pVersion = ver FROM @t; SELECT @pId = SCOPE_IDENTITY();";
        private const string DeleteObjectQuery = "[ApplicationControl].[ACConfiguration_Delete]";

        private static readonly string[] _keyNames = new string[] { "Uid" };
        private static readonly string[] _columnNames = new string[] { "Id", "Name", "Version"  };

        internal ACConfigurationPersistManager(Connection connection) : base(connection)
        {
        }

#region SelectObject
        internal async Task<ACConfigurationAccessor> SelectObjectAsync(ACConfigurationKey key, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            using (var cmd = CreateSelectObjectCommand(key))
            {
                return await base.PopulateObjectAsync<ACConfigurationAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }
#endregion


#region InsertObject
        internal async Task<ACConfigurationAccessor> InsertObjectAsync(ACConfigurationAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);

            using (var cmd = CreateInsertObjectCommand(accessor))
            {
                await base.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.Id = (Int32)cmd.Parameters["@pId"].Value;
                accessor._data.Version = (Byte[])cmd.Parameters["@pVersion"].Value;
            }
            
            PostInsertUpdate(accessor);

            return accessor;
        }
#endregion


#region UpdateObject
        internal async Task<ACConfigurationAccessor> UpdateObjectAsync(ACConfigurationKey key, ACConfigurationAccessor accessor, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            using (var cmd = CreateUpdateObjectCommand(key, accessor))
            {
                await base.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.Version = (Byte[])cmd.Parameters["@pVersion"].Value;
            }

            PostInsertUpdate(accessor);

            return accessor;
        }
#endregion


#region DeleteObject
        internal async Task DeleteObjectAsync(ACConfigurationKey key, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            using (var cmd = CreateDeleteObjectCommand(key))
            {
                await base.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            }
        }
#endregion

#region Creation Methods
        private static SqlCommand CreateSelectObjectCommand(ACConfigurationKey key)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pUid", SqlDbType.UniqueIdentifier).Value = key.Uid;
                
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();

                throw;
            }
        }

        private static SqlCommand CreateInsertObjectCommand(ACConfigurationAccessor accessor)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pId", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pUid", SqlDbType.UniqueIdentifier).Value = accessor._data.Uid;
                cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = accessor._data.Name;
                cmd.Parameters.Add("@pVersion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();

                throw;
            }
        }

        private static SqlCommand CreateUpdateObjectCommand(ACConfigurationKey key, ACConfigurationAccessor accessor)
        {
            SqlCommand cmd = null;
            
            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 3));
                cmd.CommandType = CommandType.Text;

                if (accessor.IsIdModified())
                {
                    cmd.Parameters.Add("@pId", SqlDbType.Int).Value = accessor._data.Id;
                }
                if (accessor.IsNameModified())
                {
                    cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = accessor._data.Name;
                }

                cmd.Parameters.Add("@pUid", SqlDbType.UniqueIdentifier).Value = key.Uid;
                cmd.Parameters.Add(new SqlParameter("@pVersion", SqlDbType.Timestamp)
                    {
                        Direction = ParameterDirection.InputOutput
                    }).Value = accessor._data.Version;
                
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();

                throw;
            }
        }

        private static SqlCommand CreateDeleteObjectCommand(ACConfigurationKey key)
        {
            SqlCommand cmd = null;
            
            try
            {
                cmd = DbCommandFactory.Create(DeleteObjectQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@pUid", SqlDbType.UniqueIdentifier).Value = key.Uid;
                
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();

                throw;
            }
        }
#endregion
#region Custom
        private const string SelectAllQuery = "SELECT [Id], [Uid], [Name], [Version] FROM [ApplicationControl].[ACConfiguration]";
        private const string SelectByNameQuery = "SELECT [Id], [Uid], [Name], [Version] FROM [ApplicationControl].[ACConfiguration] WHERE [Name] = @pName";

        internal async Task<IList<ACConfigurationAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectAllCommand())
            {
                return await base.PopulateListAsync<ACConfigurationAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<ACConfigurationAccessor> SelectByNameAsync(String name, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectByNameCommand(name))
            {
                return await base.PopulateObjectAsync<ACConfigurationAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectAllCommand()
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectAllQuery);
                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();

                throw;
            }
        }

        private static SqlCommand CreateSelectByNameCommand(String name)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByNameQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pName", SqlDbType.NVarChar).Value = name;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();

                throw;
            }
        }
#endregion
    }
}
