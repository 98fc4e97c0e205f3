using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Console.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34511.0")]
    internal sealed class DeploymentSeatPersistManager : PersistManagerBase
    {
        private const string TableName = "[dbo].[DeploymentSeat]";
        private static readonly string[] _keyNames = new string[] { "id" };
        private static readonly string[] _columnNames = new string[] { "name", "type", "date", "validationKey", "licenseThumbprint" };
        private const string InsertObjectQuery = "INSERT INTO [dbo].[DeploymentSeat] ( [name], [type], [date], [validationKey], [licenseThumbprint] ) VALUES ( @pname, @ptype, @pdate, @pvalidationKey, @plicenseThumbprint ); SELECT @pid = SCOPE_IDENTITY();";
        private const string DeleteByLicenseThumbprintTypeDateQuery = "DELETE FROM [dbo].[DeploymentSeat] WHERE [licenseThumbprint] = @plicenseThumbprint AND [type] = @ptype AND [date] <= @pdate";
        private const string DeleteByLicenseThumbprintTypeAndSelectCountByLicenseThumbprintQuery = @"SET NOCOUNT ON; DECLARE @ids TABLE ( [id] INT NOT NULL ); INSERT INTO @ids SELECT TOP (@pSeatCount) [id] FROM [dbo].[DeploymentSeat] WHERE [licenseThumbprint] = @plicenseThumbprint AND [type] = @ptype ORDER BY [date] DESC; DELETE seat FROM [dbo].[DeploymentSeat] AS seat LEFT OUTER JOIN @ids AS toKeep ON [toKeep].[id] = seat.[id] WHERE [licenseThumbprint] = @plicenseThumbprint AND [type] = @ptype AND [toKeep].[id] IS NULL; SELECT COUNT(*) FROM [dbo].[DeploymentSeat] WHERE [licenseThumbprint] = @plicenseThumbprint;";
        private const string SelectCountByLicenseThumbprintTypeQuery = "SELECT COUNT(*) FROM [dbo].[DeploymentSeat] WHERE [licenseThumbprint] = @plicenseThumbprint AND [type] = ISNULL(@ptype, [type])";
        private const string SelectCountByLicenseThumbprintTypeDateQuery = "SELECT COUNT(*) FROM [dbo].[DeploymentSeat] WHERE [licenseThumbprint] = @plicenseThumbprint AND [type] = @ptype AND [date] > @pdate";
        private const string SelectByNameTypeLicenseThumbprintQuery = "SELECT [id], [name], [type], [date], [validationKey], [licenseThumbprint] FROM [dbo].[DeploymentSeat] WITH(UPDLOCK) WHERE [name] = @pname AND [type] = @ptype AND [licenseThumbprint] = @plicenseThumbprint";

        internal DeploymentSeatPersistManager(Connection connection) : base(connection)
        {
        }

        internal async Task<DeploymentSeatAccessor> InsertObjectAsync(DeploymentSeatAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }
            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                accessor._data.Id = (System.Int32)cmd.Parameters["@pid"].Value;
            }

            PostInsertUpdate(accessor);
            return accessor;
        }

        internal async Task<DeploymentSeatAccessor> UpdateObjectAsync(DeploymentSeatKey key, DeploymentSeatAccessor accessor, CancellationToken cancellationToken)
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
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            PostInsertUpdate(accessor);
            return accessor;
        }

        private static SqlCommand CreateInsertObjectCommand(DeploymentSeatAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 255).Value = accessor._data.Name;
                cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = accessor._data.Type;
                cmd.Parameters.Add("@pdate", SqlDbType.DateTime).Value = accessor._data.Date;
                cmd.Parameters.Add("@pvalidationKey", SqlDbType.Binary, 20).Value = accessor._data.ValidationKey;
                cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, 32).Value = accessor._data.LicenseThumbprint;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private static SqlCommand CreateUpdateObjectCommand(DeploymentSeatKey key, DeploymentSeatAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                string query = ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames);
                cmd = DbCommandFactory.Create(query);
                cmd.CommandType = CommandType.Text;

                if (accessor.IsNameModified())
                {
                    cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 255).Value = accessor._data.Name;
                }
                if (accessor.IsTypeModified())
                {
                    cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = accessor._data.Type;
                }
                if (accessor.IsDateModified())
                {
                    cmd.Parameters.Add("@pdate", SqlDbType.DateTime).Value = accessor._data.Date;
                }
                if (accessor.IsValidationKeyModified())
                {
                    cmd.Parameters.Add("@pvalidationKey", SqlDbType.Binary, 20).Value = accessor._data.ValidationKey;
                }
                if (accessor.IsLicenseThumbprintModified())
                {
                    cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, 32).Value = accessor._data.LicenseThumbprint;
                }
                cmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        internal async Task DeleteByLicenseThumbprintTypeDateAsync(Byte[] licenseThumbprint, System.Int32 type, System.DateTime date, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(licenseThumbprint, "licenseThumbprint", 32);

            using (SqlCommand cmd = CreateDeleteByLicenseThumbprintTypeDateCommand(licenseThumbprint, type, date))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal System.Int32 SelectCountByLicenseThumbprintTypeDate(Byte[] licenseThumbprint, System.Int32 type, System.DateTime date)
        {
            Validation.ValidateParameter(licenseThumbprint, "licenseThumbprint", 32);

            using (SqlCommand cmd = CreateSelectCountByLicenseThumbprintTypeDateCommand(licenseThumbprint, type, date))
            {
                return (System.Int32)ExecuteScalar(cmd);
            }
        }

        internal async Task<System.Int32> DeleteByLicenseThumbprintTypeAndSelectCountByLicenseThumbprintAsync(Byte[] licenseThumbprint, System.Int32 type, System.Int32 seatCount, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(licenseThumbprint, "licenseThumbprint", 32);

            using (SqlCommand cmd = CreateDeleteByLicenseThumbprintTypeAndSelectCountByLicenseThumbprintCommand(licenseThumbprint, type, seatCount))
            {
                return (System.Int32)await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal async Task<System.Int32> SelectCountByLicenseThumbprintTypeAsync(Byte[] licenseThumbprint, System.Nullable<System.Int32> type, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(licenseThumbprint, "licenseThumbprint", 32);

            using (SqlCommand cmd = CreateSelectCountByLicenseThumbprintTypeCommand(licenseThumbprint, type))
            {
                return (System.Int32)await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal async Task<System.Int32> SelectCountByLicenseThumbprintTypeDateAsync(Byte[] licenseThumbprint, System.Int32 type, System.DateTime date, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(licenseThumbprint, "licenseThumbprint", 32);

            using (SqlCommand cmd = CreateSelectCountByLicenseThumbprintTypeDateCommand(licenseThumbprint, type, date))
            {
                return (System.Int32)await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal async Task<DeploymentSeatAccessor> SelectByNameTypeLicenseThumbprintAsync(System.String name, System.Int32 type, Byte[] licenseThumbprint, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(name, "name", 255);
            Validation.ValidateParameter(licenseThumbprint, "licenseThumbprint", 32);

            using (SqlCommand cmd = CreateSelectByNameTypeLicenseThumbprintCommand(name, type, licenseThumbprint))
            {
                return await PopulateObjectAsync<DeploymentSeatAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        private static SqlCommand CreateDeleteByLicenseThumbprintTypeDateCommand(Byte[] licenseThumbprint, System.Int32 type, System.DateTime date)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteByLicenseThumbprintTypeDateQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, 32).Value = licenseThumbprint;
                cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = type;
                cmd.Parameters.Add("@pdate", SqlDbType.DateTime).Value = date;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private static SqlCommand CreateDeleteByLicenseThumbprintTypeAndSelectCountByLicenseThumbprintCommand(Byte[] licenseThumbprint, System.Int32 type, System.Int32 seatCount)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteByLicenseThumbprintTypeAndSelectCountByLicenseThumbprintQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, 32).Value = licenseThumbprint;
                cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = type;
                cmd.Parameters.Add("@pSeatCount", SqlDbType.Int).Value = seatCount;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private static SqlCommand CreateSelectCountByLicenseThumbprintTypeCommand(Byte[] licenseThumbprint, System.Nullable<System.Int32> type)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectCountByLicenseThumbprintTypeQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, 32).Value = licenseThumbprint;
                cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = type.HasValue ? (object)type.GetValueOrDefault() : DBNull.Value;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private static SqlCommand CreateSelectCountByLicenseThumbprintTypeDateCommand(Byte[] licenseThumbprint, System.Int32 type, System.DateTime date)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectCountByLicenseThumbprintTypeDateQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, 32).Value = licenseThumbprint;
                cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = type;
                cmd.Parameters.Add("@pdate", SqlDbType.DateTime).Value = date;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private static SqlCommand CreateSelectByNameTypeLicenseThumbprintCommand(System.String name, System.Int32 type, Byte[] licenseThumbprint)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByNameTypeLicenseThumbprintQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 255).Value = name;
                cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = type;
                cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, 32).Value = licenseThumbprint;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }
    }
}
