using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.ServicePacks.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ServicePackGroupPersistManager : PersistManagerBase
    {
        #region Constants

        private const string TableName = "[dbo].[ServicePackGroup]";
        private const string InsertObjectQuery = "DECLARE @t TABLE(ver [binary](8)); INSERT INTO [dbo].[ServicePackGroup] ( [name], [owner] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @pname, @powner ); SELECT @pversion = ver FROM @t; SELECT @pid = SCOPE_IDENTITY();";
        private const string DeleteObjectQuery = "DELETE FROM [dbo].[ServicePackGroupProduct] WHERE [servicePackGroupId] = @pid; DELETE FROM [dbo].[ServicePackGroup] WHERE [id] = @pid;";
        private const string SelectByOwnerQuery = "SELECT [id], [name], [owner], [version] FROM [dbo].[ServicePackGroup] WHERE [owner] = @powner OR @powner IS NULL; SELECT product.[id], product.[servicePackGroupId], product.[catalogProductUid], product.[selectedServicePackOrdinal], product.[selectedServicePackName], product.[useLatest] FROM [dbo].[ServicePackGroupProduct] AS product INNER JOIN [dbo].[ServicePackGroup] AS spg ON spg.[id] = product.[servicePackGroupId] WHERE spg.[owner] = @powner OR @powner IS NULL;";
        private const string SelectByIdQuery = "SELECT [id], [name], [owner], [version] FROM [dbo].[ServicePackGroup] WHERE [id] = @pid; SELECT [id], [servicePackGroupId], [catalogProductUid], [selectedServicePackOrdinal], [selectedServicePackName], [useLatest] FROM [dbo].[ServicePackGroupProduct] WHERE [servicePackGroupId] = @pid;";

        private static readonly string[] _keyNames = new string[] { "id" };
        private static readonly string[] _columnNames = new string[] { "name", "owner", "version" };

        #endregion

        #region Constructors

        internal ServicePackGroupPersistManager(DbAccessLayer.Connection connection)
            : base(connection) { }

        #endregion

        #region Insert

        internal async Task<ServicePackGroupAccessor> InsertObjectAsync(ServicePackGroupAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken)
                    .ConfigureAwait(false);

                accessor._data.Id = (int)cmd.Parameters["@pid"].Value;
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);

            return accessor;
        }

        #endregion

        #region Update

        internal async Task<ServicePackGroupAccessor> UpdateObjectAsync(ServicePackGroupKey key, ServicePackGroupAccessor accessor, CancellationToken cancellationToken)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken)
                    .ConfigureAwait(false);

                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);

            return accessor;
        }

        #endregion

        #region Delete

        internal async Task DeleteObjectAsync(ServicePackGroupKey key, CancellationToken cancellationToken)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            using (SqlCommand cmd = CreateDeleteObjectCommand(key))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        #endregion

        #region Command factory

        static SqlCommand CreateInsertObjectCommand(ServicePackGroupAccessor accessor)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add("@pid", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@pname", System.Data.SqlDbType.NVarChar, ServicePackGroupAccessor.NameLength).Value = (object)accessor._data.Name;
                cmd.Parameters.Add("@powner", System.Data.SqlDbType.NVarChar, ServicePackGroupAccessor.OwnerLength).Value = (object)accessor._data.Owner;
                cmd.Parameters.Add("@pversion", System.Data.SqlDbType.Timestamp).Direction = System.Data.ParameterDirection.Output;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();

                throw;
            }
        }

        static SqlCommand CreateUpdateObjectCommand(ServicePackGroupKey key, ServicePackGroupAccessor accessor)
        {
            SqlCommand cmd = null;

            try
            {
                string sql = ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 3);

                cmd = DbCommandFactory.Create(sql);

                cmd.CommandType = System.Data.CommandType.Text;
                if (accessor.IsNameModified())
                    cmd.Parameters.Add("@pname", System.Data.SqlDbType.NVarChar, ServicePackGroupAccessor.NameLength).Value = (object)accessor._data.Name;
                if (accessor.IsOwnerModified())
                    cmd.Parameters.Add("@powner", System.Data.SqlDbType.NVarChar, ServicePackGroupAccessor.OwnerLength).Value = (object)accessor._data.Owner;
                cmd.Parameters.Add("@pid", System.Data.SqlDbType.Int).Value = (object)key.Id;
                cmd.Parameters.Add(new SqlParameter("@pversion", System.Data.SqlDbType.Timestamp)
                {
                    Direction = System.Data.ParameterDirection.InputOutput
                }).Value = (object)accessor._data.Version;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();

                throw;
            }
        }

        static SqlCommand CreateDeleteObjectCommand(ServicePackGroupKey key)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(DeleteObjectQuery);

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add("@pid", System.Data.SqlDbType.Int).Value = (object)key.Id;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();

                throw;
            }
        }

        internal async Task<Tuple<IList<ServicePackGroupAccessor>, IList<ServicePackGroupProductAccessor>>> SelectByOwnerAsync(string owner, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(owner, "owner", ServicePackGroupAccessor.OwnerLength);

            using (SqlCommand cmd = CreateSelectByOwnerCommand(owner))
            {
                return await PopulateMultipleResultListAsync<ServicePackGroupAccessor, ServicePackGroupProductAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<Tuple<IList<ServicePackGroupAccessor>, IList<ServicePackGroupProductAccessor>>> SelectByIdAsync(int id, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByIdCommand(id))
            {
                return await PopulateMultipleResultListAsync<ServicePackGroupAccessor, ServicePackGroupProductAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        static SqlCommand CreateSelectByOwnerCommand(string owner)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByOwnerQuery);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add("@powner", System.Data.SqlDbType.NVarChar, ServicePackGroupAccessor.OwnerLength).Value = (object)owner ?? System.DBNull.Value;
                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();

                throw;
            }
        }

        static SqlCommand CreateSelectByIdCommand(int id)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByIdQuery);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add("@pid", System.Data.SqlDbType.Int).Value = (object)id;
                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();

                throw;
            }
        }
        #endregion
    }
}
