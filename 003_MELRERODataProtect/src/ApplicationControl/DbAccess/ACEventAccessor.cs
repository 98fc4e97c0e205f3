using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
    /// <summary>
    /// Accessor class around the AppControl.ACEvent ORM table.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class ACEventAccessor : MutableAccessorBase
    {
        internal DataCapsule _data;
        const int NumberOfColumns = 36;
        internal const int UserNameLength = 100;
        internal const int MachineNameLength = 64;
        internal const int FileHashLength = 32;
        const int IdColumnIndex = 0;
        const int MachineIdColumnIndex = 1;
        const int RaisedOnColumnIndex = 2;
        const int UserNameColumnIndex = 3;
        const int EventIdColumnIndex = 4;
        const int MachineNameColumnIndex = 5;
        const int ProcessIdColumnIndex = 6;
        const int CommonPathColumnIndex = 7;
        const int ResolvedBasePathColumnIndex = 8;
        const int SizeColumnIndex = 9;
        const int ProductVersionColumnIndex = 10;
        const int FileVersionColumnIndex = 11;
        const int ProductNameColumnIndex = 12;
        const int CompanyNameColumnIndex = 13;
        const int VendorColumnIndex = 14;
        const int FileDescriptionColumnIndex = 15;
        const int ParentProcessColumnIndex = 16;
        const int WindowsInstallerFileColumnIndex = 17;
        const int WindowsInstallerVendorColumnIndex = 18;
        const int ClientNameColumnIndex = 19;
        const int SessionIdColumnIndex = 20;
        const int RuleNameColumnIndex = 21;
        const int AuditOnlyColumnIndex = 22;
        const int FileOwnerColumnIndex = 23;
        const int EnvironmentVariableBasePathColumnIndex = 24;
        const int ActionTakenColumnIndex = 25;
        const int InformationColumnIndex = 26;
        const int LineColumnIndex = 27;
        const int PositionColumnIndex = 28;
        const int ProhibitedResourceColumnIndex = 29;
        const int RedirectedResourceColumnIndex = 30;
        const int ServiceNameColumnIndex = 31;
        const int SourceColumnIndex = 32;
        const int TimeoutPeriodColumnIndex = 33;
        const int PrivilegeUserNameColumnIndex = 34;
        const int FileHashColumnIndex = 35;

        internal struct DataCapsule
        {
            internal long? Id;
            internal int? MachineId;
            internal System.DateTime? RaisedOn;
            internal string UserName;
            internal short? EventId;
            internal string MachineName;
            internal int? ProcessId;
            internal string CommonPath;
            internal string ResolvedBasePath;
            internal long? Size;
            internal string ProductVersion;
            internal string FileVersion;
            internal string ProductName;
            internal string CompanyName;
            internal string Vendor;
            internal string FileDescription;
            internal string ParentProcess;
            internal string WindowsInstallerFile;
            internal string WindowsInstallerVendor;
            internal string ClientName;
            internal int? SessionId;
            internal string RuleName;
            internal bool? AuditOnly;
            internal string FileOwner;
            internal string EnvironmentVariableBasePath;
            internal string ActionTaken;
            internal string Information;
            internal int? Line;
            internal int? Position;
            internal string ProhibitedResource;
            internal string RedirectedResource;
            internal string ServiceName;
            internal string Source;
            internal int? TimeoutPeriod;
            internal string PrivilegeUserName;
            internal byte[] FileHash;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ACEventAccessor"/> class.
        /// </summary>
        public ACEventAccessor()
        {
        }

        #region Properties

        internal long Id
        {
            get
            {
                return _data.Id.Value;
            }
            set
            {
                _data.Id = value;
            }
        }
         
        internal int? MachineId
        {
            get
            {
                return _data.MachineId;
            }
            set
            {
                _data.MachineId = value;
            }
        }

        internal System.DateTime RaisedOn
        {
            get
            {
                return _data.RaisedOn.Value;
            }
            set
            {
                _data.RaisedOn = value;
            }
        }

        internal string UserName
        {
            get
            {
                return _data.UserName;
            }
            set
            {
                Validation.ValidateParameter(value, "UserName", UserNameLength);
                    
                _data.UserName = value;
            }
        }

        internal short EventId
        {
            get
            {
                return _data.EventId.Value;
            }
            set
            {
                _data.EventId = value;
            }
        }

        internal string MachineName
        {
            get
            {
                return _data.MachineName;
            }
            set
            {
                Validation.ValidateNullableParameter(value, "MachineName", MachineNameLength);
                    
                _data.MachineName = value;
            }
        }

        internal int ProcessId
        {
            get
            {
                return _data.ProcessId.Value;
            }
            set
            {
                _data.ProcessId = value;
            }
        }

        internal string CommonPath
        {
            get
            {
                return _data.CommonPath;
            }
            set
            {
                 
                _data.CommonPath = value;
            }
        }

        internal string ResolvedBasePath
        {
            get
            {
                return _data.ResolvedBasePath;
            }
            set
            {
                 
                _data.ResolvedBasePath = value;
            }
        }

        internal long? Size
        {
            get
            {
                return _data.Size;
            }
            set
            {
                 
                _data.Size = value;
            }
        }

        internal string ProductVersion
        {
            get
            {
                return _data.ProductVersion;
            }
            set
            {
                 
                _data.ProductVersion = value;
            }
        }

        internal string FileVersion
        {
            get
            {
                return _data.FileVersion;
            }
            set
            {
                 
                _data.FileVersion = value;
            }
        }

        internal string ProductName
        {
            get
            {
                return _data.ProductName;
            }
            set
            {
                 
                _data.ProductName = value;
            }
        }

        internal string CompanyName
        {
            get
            {
                return _data.CompanyName;
            }
            set
            {
                 
                _data.CompanyName = value;
            }
        }

        internal string Vendor
        {
            get
            {
                return _data.Vendor;
            }
            set
            {
                 
                _data.Vendor = value;
            }
        }

        internal string FileDescription
        {
            get
            {
                return _data.FileDescription;
            }
            set
            {
                 
                _data.FileDescription = value;
            }
        }

        internal string ParentProcess
        {
            get
            {
                return _data.ParentProcess;
            }
            set
            {
                 
                _data.ParentProcess = value;
            }
        }

        internal string WindowsInstallerFile
        {
            get
            {
                return _data.WindowsInstallerFile;
            }
            set
            {
                 
                _data.WindowsInstallerFile = value;
            }
        }

        internal string WindowsInstallerVendor
        {
            get
            {
                return _data.WindowsInstallerVendor;
            }
            set
            {
                 
                _data.WindowsInstallerVendor = value;
            }
        }

        internal string ClientName
        {
            get
            {
                return _data.ClientName;
            }
            set
            {
                 
                _data.ClientName = value;
            }
        }

        internal int SessionId
        {
            get
            {
                return _data.SessionId.Value;
            }
            set
            {
                _data.SessionId = value;
            }
        }

        internal string RuleName
        {
            get
            {
                return _data.RuleName;
            }
            set
            {
                 
                _data.RuleName = value;
            }
        }

        internal bool AuditOnly
        {
            get
            {
                return _data.AuditOnly.Value;
            }
            set
            {
                _data.AuditOnly = value;
            }
        }

        internal string FileOwner
        {
            get
            {
                return _data.FileOwner;
            }
            set
            {
                 
                _data.FileOwner = value;
            }
        }

        internal string EnvironmentVariableBasePath
        {
            get
            {
                return _data.EnvironmentVariableBasePath;
            }
            set
            {
                 
                _data.EnvironmentVariableBasePath = value;
            }
        }

        internal string ActionTaken
        {
            get
            {
                return _data.ActionTaken;
            }
            set
            {
                 
                _data.ActionTaken = value;
            }
        }

        internal string Information
        {
            get
            {
                return _data.Information;
            }
            set
            {
                 
                _data.Information = value;
            }
        }

        internal int? Line
        {
            get
            {
                return _data.Line;
            }
            set
            {
                 
                _data.Line = value;
            }
        }

        internal int? Position
        {
            get
            {
                return _data.Position;
            }
            set
            {
                 
                _data.Position = value;
            }
        }

        internal string ProhibitedResource
        {
            get
            {
                return _data.ProhibitedResource;
            }
            set
            {
                 
                _data.ProhibitedResource = value;
            }
        }

        internal string RedirectedResource
        {
            get
            {
                return _data.RedirectedResource;
            }
            set
            {
                 
                _data.RedirectedResource = value;
            }
        }

        internal string ServiceName
        {
            get
            {
                return _data.ServiceName;
            }
            set
            {
                 
                _data.ServiceName = value;
            }
        }

        internal string Source
        {
            get
            {
                return _data.Source;
            }
            set
            {
                 
                _data.Source = value;
            }
        }

        internal int? TimeoutPeriod
        {
            get
            {
                return _data.TimeoutPeriod;
            }
            set
            {
                 
                _data.TimeoutPeriod = value;
            }
        }

        internal string PrivilegeUserName
        {
            get
            {
                return _data.PrivilegeUserName;
            }
            set
            {
                 
                _data.PrivilegeUserName = value;
            }
        }

        internal byte[] FileHash
        {
            get
            {
                return _data.FileHash;
            }
            set
            {
                Validation.ValidateNullableParameter(value, "FileHash", FileHashLength);
                    
                _data.FileHash = value;
            }
        }

        #endregion //Properties

        #region Private Methods

        /// <summary>
        /// Binds the fields on this instance to the data reader.
        /// </summary>
        /// <param name="reader">The SqlDataReader.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            _data.Id = reader.GetInt64(IdColumnIndex);
            _data.MachineId = reader.IsDBNull(MachineIdColumnIndex) ? (int?)null : reader.GetInt32(MachineIdColumnIndex);
            _data.RaisedOn = reader.GetDateTime(RaisedOnColumnIndex);
            _data.UserName = reader.GetString(UserNameColumnIndex);
            _data.EventId = reader.GetInt16(EventIdColumnIndex);
            _data.MachineName = reader.IsDBNull(MachineNameColumnIndex) ? null : reader.GetString(MachineNameColumnIndex);
            _data.ProcessId = reader.GetInt32(ProcessIdColumnIndex);
            _data.CommonPath = reader.IsDBNull(CommonPathColumnIndex) ? null : reader.GetString(CommonPathColumnIndex);
            _data.ResolvedBasePath = reader.IsDBNull(ResolvedBasePathColumnIndex) ? null : reader.GetString(ResolvedBasePathColumnIndex);
            _data.Size = reader.IsDBNull(SizeColumnIndex) ? (long?)null : reader.GetInt64(SizeColumnIndex);
            _data.ProductVersion = reader.IsDBNull(ProductVersionColumnIndex) ? null : reader.GetString(ProductVersionColumnIndex);
            _data.FileVersion = reader.IsDBNull(FileVersionColumnIndex) ? null : reader.GetString(FileVersionColumnIndex);
            _data.ProductName = reader.IsDBNull(ProductNameColumnIndex) ? null : reader.GetString(ProductNameColumnIndex);
            _data.CompanyName = reader.IsDBNull(CompanyNameColumnIndex) ? null : reader.GetString(CompanyNameColumnIndex);
            _data.Vendor = reader.IsDBNull(VendorColumnIndex) ? null : reader.GetString(VendorColumnIndex);
            _data.FileDescription = reader.IsDBNull(FileDescriptionColumnIndex) ? null : reader.GetString(FileDescriptionColumnIndex);
            _data.ParentProcess = reader.IsDBNull(ParentProcessColumnIndex) ? null : reader.GetString(ParentProcessColumnIndex);
            _data.WindowsInstallerFile = reader.IsDBNull(WindowsInstallerFileColumnIndex) ? null : reader.GetString(WindowsInstallerFileColumnIndex);
            _data.WindowsInstallerVendor = reader.IsDBNull(WindowsInstallerVendorColumnIndex) ? null : reader.GetString(WindowsInstallerVendorColumnIndex);
            _data.ClientName = reader.IsDBNull(ClientNameColumnIndex) ? null : reader.GetString(ClientNameColumnIndex);
            _data.SessionId = reader.GetInt32(SessionIdColumnIndex);
            _data.RuleName = reader.IsDBNull(RuleNameColumnIndex) ? null : reader.GetString(RuleNameColumnIndex);
            _data.AuditOnly = reader.GetBoolean(AuditOnlyColumnIndex);
            _data.FileOwner = reader.IsDBNull(FileOwnerColumnIndex) ? null : reader.GetString(FileOwnerColumnIndex);
            _data.EnvironmentVariableBasePath = reader.IsDBNull(EnvironmentVariableBasePathColumnIndex) ? null : reader.GetString(EnvironmentVariableBasePathColumnIndex);
            _data.ActionTaken = reader.IsDBNull(ActionTakenColumnIndex) ? null : reader.GetString(ActionTakenColumnIndex);
            _data.Information = reader.IsDBNull(InformationColumnIndex) ? null : reader.GetString(InformationColumnIndex);
            _data.Line = reader.IsDBNull(LineColumnIndex) ? (int?)null : reader.GetInt32(LineColumnIndex);
            _data.Position = reader.IsDBNull(PositionColumnIndex) ? (int?)null : reader.GetInt32(PositionColumnIndex);
            _data.ProhibitedResource = reader.IsDBNull(ProhibitedResourceColumnIndex) ? null : reader.GetString(ProhibitedResourceColumnIndex);
            _data.RedirectedResource = reader.IsDBNull(RedirectedResourceColumnIndex) ? null : reader.GetString(RedirectedResourceColumnIndex);
            _data.ServiceName = reader.IsDBNull(ServiceNameColumnIndex) ? null : reader.GetString(ServiceNameColumnIndex);
            _data.Source = reader.IsDBNull(SourceColumnIndex) ? null : reader.GetString(SourceColumnIndex);
            _data.TimeoutPeriod = reader.IsDBNull(TimeoutPeriodColumnIndex) ? (int?)null : reader.GetInt32(TimeoutPeriodColumnIndex);
            _data.PrivilegeUserName = reader.IsDBNull(PrivilegeUserNameColumnIndex) ? null : reader.GetString(PrivilegeUserNameColumnIndex);
            _data.FileHash = reader.IsDBNull(FileHashColumnIndex) ? null : (byte[])reader.GetValue(FileHashColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var nullFields = new List<string>();

            if (!_data.RaisedOn.HasValue)
            {
                nullFields.Add("RaisedOn");
            }
            
            if (_data.UserName == null)
            {
                nullFields.Add("UserName");
            }
            
            if (!_data.EventId.HasValue)
            {
                nullFields.Add("EventId");
            }
            
            if (!_data.ProcessId.HasValue)
            {
                nullFields.Add("ProcessId");
            }
            
            if (!_data.SessionId.HasValue)
            {
                nullFields.Add("SessionId");
            }
            
            if (!_data.AuditOnly.HasValue)
            {
                nullFields.Add("AuditOnly");
            }
            
            return nullFields.ToArray();
        }

        static SqlMetaData[] _metadata = new[]
        {
            new SqlMetaData("Id", SqlDbType.BigInt), 
            new SqlMetaData("MachineId", SqlDbType.Int), 
            new SqlMetaData("RaisedOn", SqlDbType.DateTime2), 
            new SqlMetaData("UserName", SqlDbType.NVarChar, 100), 
            new SqlMetaData("EventId", SqlDbType.SmallInt), 
            new SqlMetaData("MachineName", SqlDbType.NVarChar, 64), 
            new SqlMetaData("ProcessId", SqlDbType.Int), 
            new SqlMetaData("CommonPath", SqlDbType.NVarChar, -1), 
            new SqlMetaData("ResolvedBasePath", SqlDbType.NVarChar, -1), 
            new SqlMetaData("Size", SqlDbType.BigInt), 
            new SqlMetaData("ProductVersion", SqlDbType.NVarChar, -1), 
            new SqlMetaData("FileVersion", SqlDbType.NVarChar, -1), 
            new SqlMetaData("ProductName", SqlDbType.NVarChar, -1), 
            new SqlMetaData("CompanyName", SqlDbType.NVarChar, -1), 
            new SqlMetaData("Vendor", SqlDbType.NVarChar, -1), 
            new SqlMetaData("FileDescription", SqlDbType.NVarChar, -1), 
            new SqlMetaData("ParentProcess", SqlDbType.NVarChar, -1), 
            new SqlMetaData("WindowsInstallerFile", SqlDbType.NVarChar, -1), 
            new SqlMetaData("WindowsInstallerVendor", SqlDbType.NVarChar, -1), 
            new SqlMetaData("ClientName", SqlDbType.NVarChar, -1), 
            new SqlMetaData("SessionId", SqlDbType.Int), 
            new SqlMetaData("RuleName", SqlDbType.NVarChar, -1), 
            new SqlMetaData("AuditOnly", SqlDbType.Bit), 
            new SqlMetaData("FileOwner", SqlDbType.NVarChar, -1), 
            new SqlMetaData("EnvironmentVariableBasePath", SqlDbType.NVarChar, -1), 
            new SqlMetaData("ActionTaken", SqlDbType.NVarChar, -1), 
            new SqlMetaData("Information", SqlDbType.NVarChar, -1), 
            new SqlMetaData("Line", SqlDbType.Int), 
            new SqlMetaData("Position", SqlDbType.Int), 
            new SqlMetaData("ProhibitedResource", SqlDbType.NVarChar, -1), 
            new SqlMetaData("RedirectedResource", SqlDbType.NVarChar, -1), 
            new SqlMetaData("ServiceName", SqlDbType.NVarChar, -1), 
            new SqlMetaData("Source", SqlDbType.NVarChar, -1), 
            new SqlMetaData("TimeoutPeriod", SqlDbType.Int), 
            new SqlMetaData("PrivilegeUserName", SqlDbType.NVarChar, -1), 
            new SqlMetaData("FileHash", SqlDbType.VarBinary, 32)
        };

        internal SqlDataRecord ToSqlDataRecord()
        {
            var record = new SqlDataRecord(_metadata);
            
            if (_data.Id.HasValue)
            {
                record.SetInt64(IdColumnIndex, _data.Id.Value);
            }
            
            if (_data.MachineId.HasValue)
            {
                record.SetInt32(MachineIdColumnIndex, _data.MachineId.Value);
            }
            
            record.SetDateTime(RaisedOnColumnIndex, _data.RaisedOn.Value);
                
            record.SetString(UserNameColumnIndex, _data.UserName);
            
            record.SetInt16(EventIdColumnIndex, _data.EventId.Value);
            
            if (_data.MachineName != null)
            {
                record.SetString(MachineNameColumnIndex, _data.MachineName);
            }

            record.SetInt32(ProcessIdColumnIndex, _data.ProcessId.Value);
            if (_data.CommonPath != null)
            {
                record.SetString(CommonPathColumnIndex, _data.CommonPath);
            }
            
            if (_data.ResolvedBasePath != null)
            {
                record.SetString(ResolvedBasePathColumnIndex, _data.ResolvedBasePath);
            }
            
            if (_data.Size.HasValue)
            {
                record.SetInt64(SizeColumnIndex, _data.Size.Value);
            }
            
            if (_data.ProductVersion != null)
            {
                record.SetString(ProductVersionColumnIndex, _data.ProductVersion);
            }
            
            if (_data.FileVersion != null)
            {
                record.SetString(FileVersionColumnIndex, _data.FileVersion);
            }
            
            if (_data.ProductName != null)
            {
                record.SetString(ProductNameColumnIndex, _data.ProductName);
            }
            
            if (_data.CompanyName != null)
            {
                record.SetString(CompanyNameColumnIndex, _data.CompanyName);
            }
            
            if (_data.Vendor != null)
            {
                record.SetString(VendorColumnIndex, _data.Vendor);
            }
            
            if (_data.FileDescription != null)
            {
                record.SetString(FileDescriptionColumnIndex, _data.FileDescription);
            }
            
            if (_data.ParentProcess != null)
            {
                record.SetString(ParentProcessColumnIndex, _data.ParentProcess);
            }
            
            if (_data.WindowsInstallerFile != null)
            {
                record.SetString(WindowsInstallerFileColumnIndex, _data.WindowsInstallerFile);
            }
            
            if (_data.WindowsInstallerVendor != null)
            {
                record.SetString(WindowsInstallerVendorColumnIndex, _data.WindowsInstallerVendor);
            }
            
            if (_data.ClientName != null)
            {
                record.SetString(ClientNameColumnIndex, _data.ClientName);
            }
            
            record.SetInt32(SessionIdColumnIndex, _data.SessionId.Value);
            if (_data.RuleName != null)
            {
                record.SetString(RuleNameColumnIndex, _data.RuleName);
            }
            
            record.SetBoolean(AuditOnlyColumnIndex, _data.AuditOnly.Value);
            
            if (_data.FileOwner != null)
            {
                record.SetString(FileOwnerColumnIndex, _data.FileOwner);
            }

            if (_data.EnvironmentVariableBasePath != null)
            {
                record.SetString(EnvironmentVariableBasePathColumnIndex, _data.EnvironmentVariableBasePath);
            }
            
            if (_data.ActionTaken != null)
            {
                record.SetString(ActionTakenColumnIndex, _data.ActionTaken);
            }
            
            if (_data.Information != null)
            {
                record.SetString(InformationColumnIndex, _data.Information);
            }
            
            if (_data.Line.HasValue)
            {
                record.SetInt32(LineColumnIndex, _data.Line.Value);
            }
            
            if (_data.Position.HasValue)
            {
                record.SetInt32(PositionColumnIndex, _data.Position.Value);
            }
            
            if (_data.ProhibitedResource != null)
            {
                record.SetString(ProhibitedResourceColumnIndex, _data.ProhibitedResource);
            }
            
            if (_data.RedirectedResource != null)
            {
                record.SetString(RedirectedResourceColumnIndex, _data.RedirectedResource);
            }
            
            if (_data.ServiceName != null)
            {
                record.SetString(ServiceNameColumnIndex, _data.ServiceName);
            }
            
            if (_data.Source != null)
            {
                record.SetString(SourceColumnIndex, _data.Source);
            }
            
            if (_data.TimeoutPeriod.HasValue)
            {
                record.SetInt32(TimeoutPeriodColumnIndex, _data.TimeoutPeriod.Value);
            }
            
            if (_data.PrivilegeUserName != null)
            {
                record.SetString(PrivilegeUserNameColumnIndex, _data.PrivilegeUserName);
            }
            if (_data.FileHash != null)
            {
                record.SetValue(FileHashColumnIndex, _data.FileHash);
            }

            return record;
        }

        #endregion //Methods
         
    } //ACEventAccessor
}
