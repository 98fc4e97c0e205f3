#pragma warning disable 1591

namespace MELRERO.Data.Protect.Console.DbAccess
{

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Data.DbAccessLayer;

    using Debug = System.Diagnostics.Debug;

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ConsoleIdentityPersistManager: PersistManagerBase
    {
        internal ConsoleIdentityPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal async Task<ConsoleIdentityAccessor> UpdateObjectAsync(ConsoleIdentityKey key, ConsoleIdentityAccessor accessor, CancellationToken cancellationToken)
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
                await ExecuteNonQueryAsync(cmd, true, cancellationToken)
                    .ConfigureAwait(false);
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
            return accessor;
        }

        private static SqlCommand CreateUpdateObjectCommand(ConsoleIdentityKey key, ConsoleIdentityAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, _columnNames.Length));
                cmd.CommandType = CommandType.Text;

                if (accessor.IsConsoleUIDModified())
                {
                    cmd.Parameters.Add("@pconsoleUID", SqlDbType.UniqueIdentifier).Value = accessor._data.ConsoleUID;
                }
                if (accessor.IsConsoleNameModified())
                {
                    cmd.Parameters.Add("@pconsoleName", SqlDbType.NVarChar, 100).Value = accessor._data.ConsoleName;
                }
                if (accessor.IsConsoleDescModified())
                {
                    cmd.Parameters.Add("@pconsoleDesc", SqlDbType.NVarChar, 4000).Value = accessor._data.ConsoleDesc ?? (object)DBNull.Value;
                }

                cmd.Parameters.Add("@pconsoleID", SqlDbType.Int).Value = key.ConsoleID;
                SqlParameter versionParameter = cmd.Parameters.Add("@pversion", SqlDbType.Timestamp);
                versionParameter.Direction = ParameterDirection.InputOutput;
                versionParameter.Value = accessor._data.Version;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal void InsertIfMissing(ConsoleIdentityAccessor accessor)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertIfMissingCommand(accessor))
            {
                ExecuteNonQuery(cmd, true);
                accessor._data.ConsoleID = (int)cmd.Parameters["@pconsoleID"].Value;
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }

        internal IList<ConsoleIdentityAccessor> SelectAll()
        {
            using (SqlCommand cmd = CreateSelectAllCommand())
            {
                return PopulateList<ConsoleIdentityAccessor>(cmd);
            }
        }

        internal async Task<IList<ConsoleIdentityAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectAllCommand())
            {
                return await PopulateListAsync<ConsoleIdentityAccessor>(cmd, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        internal async Task<ConsoleIdentityAccessor> SelectByConsoleUIDAsync(Guid consoleUID, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByConsoleUIDCommand(consoleUID))
            {
                return await PopulateObjectAsync<ConsoleIdentityAccessor>(cmd, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        private const string TableName = "[dbo].[ConsoleIdentity]";
        private static readonly string[] _keyNames = { "consoleID" };
        private static readonly string[] _columnNames = { "consoleUID", "consoleName", "consoleDesc", "version" };
        private const string InsertIfMissingQuery = "SELECT @pconsoleID = [consoleID], @pversion = [version] FROM [dbo].[ConsoleIdentity] WITH (TABLOCKX) WHERE [consoleUID] = @pConsoleUID IF @pconsoleID IS NULL BEGIN DECLARE @t TABLE(ver BINARY(8)); INSERT INTO [dbo].[ConsoleIdentity] ( [consoleUID], [consoleName], [consoleDesc] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @pConsoleUID, @pConsoleName, @pConsoleDesc ); SELECT @pconsoleID = SCOPE_IDENTITY(); SELECT @pversion = ver FROM @t; END";
        private static SqlCommand CreateInsertIfMissingCommand(ConsoleIdentityAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertIfMissingQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pconsoleID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pConsoleUID", SqlDbType.UniqueIdentifier).Value = accessor._data.ConsoleUID;
                cmd.Parameters.Add("@pConsoleName", SqlDbType.NVarChar, 100).Value = accessor._data.ConsoleName;
                cmd.Parameters.Add("@pConsoleDesc", SqlDbType.NVarChar, 4000).Value = accessor._data.ConsoleDesc ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private const string SelectAllQuery = "SELECT [consoleID], [consoleUID], [consoleName], [consoleDesc], [version] FROM [dbo].[ConsoleIdentity]";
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

        private const string SelectByConsoleUIDQuery = "SELECT [consoleID], [consoleUID], [consoleName], [consoleDesc], [version] FROM [dbo].[ConsoleIdentity] WHERE [consoleUID] = @pconsoleUID";
        private static SqlCommand CreateSelectByConsoleUIDCommand(Guid consoleUID)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByConsoleUIDQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pconsoleUID", SqlDbType.UniqueIdentifier).Value = consoleUID;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

    }

    /// <summary>
    /// Primary Key for ConsoleConfiguration
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34511.0")]
    internal sealed class ConsoleConfigurationKey: KeyBase
    {
        internal ConsoleConfigurationKey(Guid id)
        {
            _id = id;
        }

        internal Guid Id
        {
            get
            {
                return _id;
            }
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }

        private readonly Guid _id;
    }

    [GeneratedCode("DbalGenerator", "2.19.34511.0")]
    internal sealed class ConsoleConfigurationAccessor: AccessorBase
    {
        internal struct DataCapsule
        {
            internal Guid? Id;
            internal string DbVersion;
            internal string XmlVersion;
            internal bool? CreateAdminShare;
            internal byte[] DeploymentValidationKey;
            internal int? SchedulerPort;
            internal byte? SchedulerType;
            internal byte? SchedulerLifetime;
            internal byte[] Version;
            internal string RedHatXmlVersion;
            internal string CentOSXmlVersion;
            internal byte[] LicenseThumbprint;
        }

        internal ConsoleConfigurationAccessor.DataCapsule _data;

        public ConsoleConfigurationAccessor() : base(12)
        {
        }

        internal Guid Id
        {
            get
            {
                Debug.Assert(_data.Id != null);
                return _data.Id.Value;
            }
            set
            {
                _data.Id = value;
            }
        }

        internal string DbVersion
        {
            get
            {
                return _data.DbVersion;
            }
            set
            {
                Validation.ValidateParameter(value, "dbVersion", DbVersionLength);
                _data.DbVersion = value;
                SetFieldModified(DbVersionColumnIndex);
            }
        }

        internal string XmlVersion
        {
            get
            {
                return _data.XmlVersion;
            }
            set
            {
                Validation.ValidateParameter(value, "xmlVersion", XmlVersionLength);
                _data.XmlVersion = value;
                SetFieldModified(XmlVersionColumnIndex);
            }
        }

        internal bool CreateAdminShare
        {
            get
            {
                Debug.Assert(_data.CreateAdminShare != null);
                return _data.CreateAdminShare.Value;
            }
            set
            {
                _data.CreateAdminShare = value;
                SetFieldModified(CreateAdminShareColumnIndex);
            }
        }

        internal byte[] DeploymentValidationKey
        {
            get
            {
                return _data.DeploymentValidationKey;
            }
            set
            {
                Validation.ValidateNullableParameter(value, "deploymentValidationKey", DeploymentValidationKeyLength);
                _data.DeploymentValidationKey = value;
                SetFieldModified(DeploymentValidationKeyColumnIndex);
            }
        }

        internal int SchedulerPort
        {
            get
            {
                Debug.Assert(_data.SchedulerPort != null);
                return _data.SchedulerPort.Value;
            }
            set
            {
                _data.SchedulerPort = value;
                SetFieldModified(SchedulerPortColumnIndex);
            }
        }

        internal byte SchedulerType
        {
            get
            {
                Debug.Assert(_data.SchedulerType != null);
                return _data.SchedulerType.Value;
            }
            set
            {
                _data.SchedulerType = value;
                SetFieldModified(SchedulerTypeColumnIndex);
            }
        }

        internal byte SchedulerLifetime
        {
            get
            {
                Debug.Assert(_data.SchedulerLifetime != null);
                return _data.SchedulerLifetime.Value;
            }
            set
            {
                _data.SchedulerLifetime = value;
                SetFieldModified(SchedulerLifetimeColumnIndex);
            }
        }

        internal byte[] Version
        {
            get
            {
                return _data.Version;
            }
            set
            {
                _data.Version = value;
            }
        }

        internal string RedHatXmlVersion
        {
            get
            {
                return _data.RedHatXmlVersion;
            }
            set
            {
                Validation.ValidateParameter(value, "redHatXmlVersion", RedHatXmlVersionLength);
                _data.RedHatXmlVersion = value;
                SetFieldModified(RedHatXmlVersionColumnIndex);
            }
        }

        internal string CentOSXmlVersion
        {
            get
            {
                return _data.CentOSXmlVersion;
            }
            set
            {
                Validation.ValidateParameter(value, "centOSXmlVersion", CentOSXmlVersionLength);
                _data.CentOSXmlVersion = value;
                SetFieldModified(CentOSXmlVersionColumnIndex);
            }
        }

        internal byte[] LicenseThumbprint
        {
            get
            {
                return _data.LicenseThumbprint;
            }
            set
            {
                Validation.ValidateNullableParameter(value, "licenseThumbprint", LicenseThumbprintLength);
                _data.LicenseThumbprint = value;
                SetFieldModified(LicenseThumbprintColumnIndex);
            }
        }

        internal bool IsDbVersionModified()
        {
            return GetFieldModified(DbVersionColumnIndex);
        }

        internal bool IsXmlVersionModified()
        {
            return GetFieldModified(XmlVersionColumnIndex);
        }

        internal bool IsCreateAdminShareModified()
        {
            return GetFieldModified(CreateAdminShareColumnIndex);
        }

        internal bool IsDeploymentValidationKeyModified()
        {
            return GetFieldModified(DeploymentValidationKeyColumnIndex);
        }

        internal bool IsSchedulerPortModified()
        {
            return GetFieldModified(SchedulerPortColumnIndex);
        }

        internal bool IsSchedulerTypeModified()
        {
            return GetFieldModified(SchedulerTypeColumnIndex);
        }

        internal bool IsSchedulerLifetimeModified()
        {
            return GetFieldModified(SchedulerLifetimeColumnIndex);
        }

        internal bool IsRedHatXmlVersionModified()
        {
            return GetFieldModified(RedHatXmlVersionColumnIndex);
        }

        internal bool IsCentOSXmlVersionModified()
        {
            return GetFieldModified(CentOSXmlVersionColumnIndex);
        }

        internal bool IsLicenseThumbprintModified()
        {
            return GetFieldModified(LicenseThumbprintColumnIndex);
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            _data.Id = reader.GetGuid(IdColumnIndex);
            _data.DbVersion = reader.GetString(DbVersionColumnIndex);
            _data.XmlVersion = reader.GetString(XmlVersionColumnIndex);
            _data.CreateAdminShare = reader.GetBoolean(CreateAdminShareColumnIndex);
            _data.DeploymentValidationKey = reader.IsDBNull(DeploymentValidationKeyColumnIndex)
                ? (byte[])null
                : (byte[])reader.GetValue(DeploymentValidationKeyColumnIndex);
            _data.SchedulerPort = reader.GetInt32(SchedulerPortColumnIndex);
            _data.SchedulerType = reader.GetByte(SchedulerTypeColumnIndex);
            _data.SchedulerLifetime = reader.GetByte(SchedulerLifetimeColumnIndex);
            _data.Version = (byte[])reader.GetValue(VersionColumnIndex);
            _data.RedHatXmlVersion = reader.GetString(RedHatXmlVersionColumnIndex);
            _data.CentOSXmlVersion = reader.GetString(CentOSXmlVersionColumnIndex);
            _data.LicenseThumbprint = reader.IsDBNull(LicenseThumbprintColumnIndex)
                ? (byte[])null
                : (byte[])reader.GetValue(LicenseThumbprintColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var nullFields = new List<string>();
            if (_data.Id == null)
            {
                nullFields.Add("id");
            }
            if (_data.DbVersion == null)
            {
                nullFields.Add("dbVersion");
            }
            if (_data.XmlVersion == null)
            {
                nullFields.Add("xmlVersion");
            }
            if (_data.CreateAdminShare == null)
            {
                nullFields.Add("createAdminShare");
            }
            if (_data.SchedulerPort == null)
            {
                nullFields.Add("schedulerPort");
            }
            if (_data.SchedulerType == null)
            {
                nullFields.Add("schedulerType");
            }
            if (_data.SchedulerLifetime == null)
            {
                nullFields.Add("schedulerLifetime");
            }
            if (_data.RedHatXmlVersion == null)
            {
                nullFields.Add("redHatXmlVersion");
            }
            if (_data.CentOSXmlVersion == null)
            {
                nullFields.Add("centOSXmlVersion");
            }
            return nullFields.ToArray();
        }

        internal const int DbVersionLength = 23;
        internal const int XmlVersionLength = 23;
        internal const int DeploymentValidationKeyLength = 20; // SHA1
        internal const int RedHatXmlVersionLength = 23;
        internal const int CentOSXmlVersionLength = 23;
        internal const int LicenseThumbprintLength = 32; // SHA2_256
        private const int NumberOfColumns = 12;
        private const int IdColumnIndex = 0;
        private const int DbVersionColumnIndex = 1;
        private const int XmlVersionColumnIndex = 2;
        private const int CreateAdminShareColumnIndex = 3;
        private const int DeploymentValidationKeyColumnIndex = 4;
        private const int SchedulerPortColumnIndex = 5;
        private const int SchedulerTypeColumnIndex = 6;
        private const int SchedulerLifetimeColumnIndex = 7;
        private const int VersionColumnIndex = 8;
        private const int RedHatXmlVersionColumnIndex = 9;
        private const int CentOSXmlVersionColumnIndex = 10;
        private const int LicenseThumbprintColumnIndex = 11;
    }

    /// <summary>
    /// PersistManager for ConsoleConfiguration
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34511.0")]
    internal sealed class ConsoleConfigurationPersistManager: PersistManagerBase
    {
        //
        // Constructor
        //
        internal ConsoleConfigurationPersistManager(Connection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Select a record by primary key
        /// </summary>
        internal async Task<ConsoleConfigurationAccessor> SelectObjectAsync(ConsoleConfigurationKey key, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            using (SqlCommand cmd = CreateSelectObjectCommand(key))
            {
                return await PopulateObjectAsync<ConsoleConfigurationAccessor>(cmd, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Inserts a new record
        /// </summary>
        internal void InsertObject(ConsoleConfigurationAccessor accessor)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);
            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(cmd, true);
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }

        /// <summary>
        /// Updates a record selected by primary key
        /// </summary>
        internal async Task<ConsoleConfigurationAccessor> UpdateObjectAsync(ConsoleConfigurationKey key, ConsoleConfigurationAccessor accessor, CancellationToken cancellationToken)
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
                await ExecuteNonQueryAsync(cmd, true, cancellationToken)
                    .ConfigureAwait(false);
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
            return accessor;
        }

        private const string TableName = "[dbo].[ConsoleConfiguration]";
        private static readonly string[] _keyNames = { "id" };
        private static readonly string[] _columnNames = { "dbVersion", "xmlVersion", "createAdminShare", "deploymentValidationKey", "schedulerPort", "schedulerType", "schedulerLifetime", "version", "redHatXmlVersion", "centOSXmlVersion", "licenseThumbprint" };
        private const string SelectObjectQuery = "SELECT [id], [dbVersion], [xmlVersion], [createAdminShare], [deploymentValidationKey], [schedulerPort], [schedulerType], [schedulerLifetime], [version], [redHatXmlVersion], [centOSXmlVersion], [licenseThumbprint] FROM [dbo].[ConsoleConfiguration] WHERE [id] = @pid";
        private static SqlCommand CreateSelectObjectCommand(ConsoleConfigurationKey key)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pid", SqlDbType.UniqueIdentifier).Value = key.Id;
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

        private const string InsertObjectQuery = "DECLARE @t TABLE(ver BINARY(8)); INSERT INTO [dbo].[ConsoleConfiguration] ( [id], [dbVersion], [xmlVersion], [createAdminShare], [deploymentValidationKey], [schedulerPort], [schedulerType], [schedulerLifetime], [redHatXmlVersion], [centOSXmlVersion], [licenseThumbprint] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @pid, @pdbVersion, @pxmlVersion, @pcreateAdminShare, @pdeploymentValidationKey, @pschedulerPort, @pschedulerType, @pschedulerLifetime, @predHatXmlVersion, @pcentOSXmlVersion, @plicenseThumbprint ); SELECT @pversion = ver FROM @t;";
        private static SqlCommand CreateInsertObjectCommand(ConsoleConfigurationAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pid", SqlDbType.UniqueIdentifier).Value = accessor._data.Id;
                cmd.Parameters.Add("@pdbVersion", SqlDbType.NVarChar, ConsoleConfigurationAccessor.DbVersionLength).Value = accessor._data.DbVersion;
                cmd.Parameters.Add("@pxmlVersion", SqlDbType.NVarChar, ConsoleConfigurationAccessor.XmlVersionLength).Value = accessor._data.XmlVersion;
                cmd.Parameters.Add("@pcreateAdminShare", SqlDbType.Bit).Value = accessor._data.CreateAdminShare;
                cmd.Parameters.Add("@pdeploymentValidationKey", SqlDbType.Binary, ConsoleConfigurationAccessor.DeploymentValidationKeyLength).Value = accessor._data.DeploymentValidationKey ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pschedulerPort", SqlDbType.Int).Value = accessor._data.SchedulerPort;
                cmd.Parameters.Add("@pschedulerType", SqlDbType.TinyInt).Value = accessor._data.SchedulerType;
                cmd.Parameters.Add("@pschedulerLifetime", SqlDbType.TinyInt).Value = accessor._data.SchedulerLifetime;
                cmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@predHatXmlVersion", SqlDbType.NVarChar, ConsoleConfigurationAccessor.RedHatXmlVersionLength).Value = accessor._data.RedHatXmlVersion;
                cmd.Parameters.Add("@pcentOSXmlVersion", SqlDbType.NVarChar, ConsoleConfigurationAccessor.CentOSXmlVersionLength).Value = accessor._data.CentOSXmlVersion;
                cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, ConsoleConfigurationAccessor.LicenseThumbprintLength).Value = accessor._data.LicenseThumbprint ?? (object)DBNull.Value;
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

        private static SqlCommand CreateUpdateObjectCommand(ConsoleConfigurationKey key, ConsoleConfigurationAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 8));
                cmd.CommandType = CommandType.Text;

                if (accessor.IsDbVersionModified())
                {
                    cmd.Parameters.Add("@pdbVersion", SqlDbType.NVarChar, ConsoleConfigurationAccessor.DbVersionLength).Value = accessor._data.DbVersion;
                }
                if (accessor.IsXmlVersionModified())
                {
                    cmd.Parameters.Add("@pxmlVersion", SqlDbType.NVarChar, ConsoleConfigurationAccessor.XmlVersionLength).Value = accessor._data.XmlVersion;
                }
                if (accessor.IsCreateAdminShareModified())
                {
                    cmd.Parameters.Add("@pcreateAdminShare", SqlDbType.Bit).Value = accessor._data.CreateAdminShare;
                }
                if (accessor.IsDeploymentValidationKeyModified())
                {
                    cmd.Parameters.Add("@pdeploymentValidationKey", SqlDbType.Binary, ConsoleConfigurationAccessor.DeploymentValidationKeyLength).Value = accessor._data.DeploymentValidationKey ?? (object)DBNull.Value;
                }
                if (accessor.IsSchedulerPortModified())
                {
                    cmd.Parameters.Add("@pschedulerPort", SqlDbType.Int).Value = accessor._data.SchedulerPort;
                }
                if (accessor.IsSchedulerTypeModified())
                {
                    cmd.Parameters.Add("@pschedulerType", SqlDbType.TinyInt).Value = accessor._data.SchedulerType;
                }
                if (accessor.IsSchedulerLifetimeModified())
                {
                    cmd.Parameters.Add("@pschedulerLifetime", SqlDbType.TinyInt).Value = accessor._data.SchedulerLifetime;
                }
                if (accessor.IsRedHatXmlVersionModified())
                {
                    cmd.Parameters.Add("@predHatXmlVersion", SqlDbType.NVarChar, ConsoleConfigurationAccessor.RedHatXmlVersionLength).Value = accessor._data.RedHatXmlVersion;
                }
                if (accessor.IsCentOSXmlVersionModified())
                {
                    cmd.Parameters.Add("@pcentOSXmlVersion", SqlDbType.NVarChar, ConsoleConfigurationAccessor.CentOSXmlVersionLength).Value = accessor._data.CentOSXmlVersion;
                }
                if (accessor.IsLicenseThumbprintModified())
                {
                    cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, ConsoleConfigurationAccessor.LicenseThumbprintLength).Value = accessor._data.LicenseThumbprint ?? (object)DBNull.Value;
                }
                cmd.Parameters.Add("@pid", SqlDbType.UniqueIdentifier).Value = key.Id;
                SqlParameter versionParameter = cmd.Parameters.Add("@pversion", SqlDbType.Timestamp);
                versionParameter.Direction = ParameterDirection.InputOutput;
                versionParameter.Value = accessor._data.Version;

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

        /// <summary>
        /// Select by license thumbprint or id
        /// </summary>
        internal async Task<IList<ConsoleConfigurationAccessor>> SelectByLicenseThumbprintOrIdWithLockAsync(byte[] licenseThumbprint, Guid? id, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(licenseThumbprint, "licenseThumbprint", ConsoleConfigurationAccessor.LicenseThumbprintLength);

            using (SqlCommand cmd = CreateSelectByLicenseThumbprintOrIdWithLockCommand(licenseThumbprint, id))
            {
                return await PopulateListAsync<ConsoleConfigurationAccessor>(cmd, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        private const string SelectByLicenseThumbprintOrIdWithLockQuery = "SELECT [id], [dbVersion], [xmlVersion], [createAdminShare], [deploymentValidationKey], [schedulerPort], [schedulerType], [schedulerLifetime], [version], [redHatXmlVersion], [centOSXmlVersion], [licenseThumbprint] FROM [dbo].[ConsoleConfiguration] WITH(UPDLOCK) WHERE [licenseThumbprint] = @plicenseThumbprint OR [id] = ISNULL(@pid, CONVERT(UNIQUEIDENTIFIER, 0x0))";
        private static SqlCommand CreateSelectByLicenseThumbprintOrIdWithLockCommand(byte[] licenseThumbprint, Guid? id)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByLicenseThumbprintOrIdWithLockQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@plicenseThumbprint", SqlDbType.Binary, ConsoleConfigurationAccessor.LicenseThumbprintLength).Value = licenseThumbprint;
                cmd.Parameters.Add("@pid", SqlDbType.UniqueIdentifier).Value = id ?? (object)DBNull.Value;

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
