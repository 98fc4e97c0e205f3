using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Credentials.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class CredentialAccessor : MutableAccessorBase
    {
        internal struct DataCapsule
        {
            internal Guid? Uid;
            internal int? Id;
            internal String Name;
            internal String UserName;
            internal Byte[] EncryptedPassword;
            internal Byte[] OwnerSid;
            internal Byte[] OwnerMachineSid;
        }
        
        internal DataCapsule _data;
        private const int NumberOfColumns = 7;
        private const int UidColumnIndex = 0;
        private const int IdColumnIndex = 1;
        private const int NameColumnIndex = 2;
        private const int UserNameColumnIndex = 3;
        private const int EncryptedPasswordColumnIndex = 4;
        private const int OwnerSidColumnIndex = 5;
        private const int OwnerMachineSidColumnIndex = 6;
        internal const Int32 NameLength = 100;
        internal const Int32 UserNameLength = 256;
        internal const Int32 OwnerSidLength = 68;
        internal const Int32 OwnerMachineSidLength = 68;

        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialAccessor"/> class.
        /// </summary>
        public CredentialAccessor() { }
        
        /// <summary>
        /// Gets or sets the Uid column value of the current instance.
        /// </summary>
        internal Guid Uid
        {
            get
            {
                return _data.Uid.Value;
            }
            set
            {
                _data.Uid = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Id column value of the current instance.
        /// </summary>
        internal Int32 Id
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
        
        /// <summary>
        /// Gets or sets the Name column value of the current instance.
        /// </summary>
        internal String Name
        {
            get
            {
                return _data.Name;
            }
            set
            {
                Validation.ValidateParameter(value, nameof(Name), NameLength);
                
                _data.Name = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the UserName column value of the current instance.
        /// </summary>
        internal String UserName
        {
            get
            {
                return _data.UserName;
            }
            set
            {
                Validation.ValidateParameter(value, nameof(UserName), UserNameLength);
                
                _data.UserName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the EncryptedPassword column value of the current instance.
        /// </summary>
        internal Byte[] EncryptedPassword
        {
            get
            {
                return _data.EncryptedPassword;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                
                this._data.EncryptedPassword = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OwnerSid column value of the current instance.
        /// </summary>
        internal Byte[] OwnerSid
        {
            get
            {
                return _data.OwnerSid;
            }
            set
            {
                Validation.ValidateParameter(value, nameof(OwnerSid), OwnerSidLength);

                _data.OwnerSid = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OwnerMachineSid column value of the current instance.
        /// </summary>
        internal Byte[] OwnerMachineSid
        {
            get
            {
                return _data.OwnerMachineSid;
            }
            set
            {
                Validation.ValidateParameter(value, nameof(OwnerMachineSid), OwnerMachineSidLength);

                _data.OwnerMachineSid = value;
            }
        }
        
        /// <summary>
        /// Binds a SqlDataReader column set to the current instance.
        /// </summary>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            
            this._data.Uid = reader.GetGuid(UidColumnIndex);
            this._data.Id = reader.GetInt32(IdColumnIndex);
            this._data.Name = reader.GetString(NameColumnIndex);
            this._data.UserName = reader.GetString(UserNameColumnIndex);
            this._data.EncryptedPassword = (byte[])reader.GetValue(EncryptedPasswordColumnIndex);
            this._data.OwnerSid = (byte[])reader.GetValue(OwnerSidColumnIndex);
            this._data.OwnerMachineSid = (byte[])reader.GetValue(OwnerMachineSidColumnIndex);
            
        }
        
        /// <summary>
        /// Validates all the non-nullable columns of the current instance.
        /// </summary>
        protected override String[] ValidateNullFields()
        {
            const Int32 NonNullableColumnCount = 6;
            
            var output = new List<String>(NonNullableColumnCount);
            
            if (!_data.Uid.HasValue)
            {
                output.Add(nameof(CredentialAccessor.Uid));
            }
            if (_data.Name == null)
            {
                output.Add(nameof(CredentialAccessor.Name));
            }
            if (_data.UserName == null)
            {
                output.Add(nameof(CredentialAccessor.UserName));
            }
            if (_data.EncryptedPassword == null)
            {
                output.Add(nameof(CredentialAccessor.EncryptedPassword));
            }
            if (_data.OwnerSid == null)
            {
                output.Add(nameof(CredentialAccessor.OwnerSid));
            }
            if (_data.OwnerMachineSid == null)
            {
                output.Add(nameof(CredentialAccessor.OwnerMachineSid));
            }
            
            return output.ToArray();
        }
        
        internal SqlDataRecord ToSqlDataRecord()
        {
            var output = new SqlDataRecord(_metadata);
            output.SetGuid(0, _data.Uid.Value);
            if (_data.Id.HasValue)
            {
                output.SetInt32(1, _data.Id.Value);
            }
            output.SetString(2, _data.Name);
            output.SetString(3, _data.UserName);
            output.SetValue(4, _data.EncryptedPassword);
            output.SetValue(5, _data.OwnerSid);
            output.SetValue(6, _data.OwnerMachineSid);
            
            return output;
        }
        
        private static SqlMetaData[] _metadata = new SqlMetaData[]
        {
            new SqlMetaData("Uid", System.Data.SqlDbType.UniqueIdentifier),
            new SqlMetaData("Id", System.Data.SqlDbType.Int),
            new SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 100),
            new SqlMetaData("UserName", System.Data.SqlDbType.NVarChar, 256),
            new SqlMetaData("EncryptedPassword", System.Data.SqlDbType.VarBinary, -1),
            new SqlMetaData("OwnerSid", System.Data.SqlDbType.VarBinary, 68),
            new SqlMetaData("OwnerMachineSid", System.Data.SqlDbType.VarBinary, 68),
        };
    }
}
