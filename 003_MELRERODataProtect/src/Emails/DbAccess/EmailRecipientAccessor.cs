using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace MELRERO.Data.Protect.Emails.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class EmailRecipientAccessor : AccessorBase
    {
        internal DataCapsule _data;
        
        /// <summary>
        /// Number of columns in the table/view.
        /// </summary>
        private const int NumberOfColumns = 6;
        
        /// <summary>
        /// EmailrecID column ordinal.
        /// </summary>
        private const int EmailrecIDColumnIndex = 0;
        
        /// <summary>
        /// EmailrecName column ordinal.
        /// </summary>
        private const int EmailrecNameColumnIndex = 1;
        
        /// <summary>
        /// EmailrecIsGroup column ordinal.
        /// </summary>
        private const int EmailrecIsGroupColumnIndex = 2;
        
        /// <summary>
        /// EmailrecIsHFAdmin column ordinal.
        /// </summary>
        private const int EmailrecIsHFAdminColumnIndex = 3;
        
        /// <summary>
        /// EmailrecAddress column ordinal.
        /// </summary>
        private const int EmailrecAddressColumnIndex = 4;
        
        /// <summary>
        /// EmailrecReserved column ordinal.
        /// </summary>
        private const int EmailrecReservedColumnIndex = 5;
        
        /// <summary>
        /// Length of EmailrecName in database.
        /// </summary>
        internal const int EmailrecNameLength = 100;
        
        /// <summary>
        /// Length of EmailrecAddress in database.
        /// </summary>
        internal const int EmailrecAddressLength = 255;

        public EmailRecipientAccessor() : base(NumberOfColumns)
        {
        }
        
        internal Int32 EmailrecID
        {
            get
            {
                return _data.EmailrecID.Value;
            }
            set
            {
                _data.EmailrecID = value;
            }
        }

        internal String EmailrecName
        {
            get
            {
                return _data.EmailrecName;
            }
            set
            {
                Validation.ValidateParameter(value, "emailrecName", EmailrecNameLength);
                _data.EmailrecName = value;
                SetFieldModified(EmailrecNameColumnIndex);
            }
        }

        internal Boolean EmailrecIsGroup
        {
            get
            {
                return _data.EmailrecIsGroup.Value;
            }
            set
            {
                _data.EmailrecIsGroup = value;
                SetFieldModified(EmailrecIsGroupColumnIndex);
            }
        }

        internal Boolean EmailrecIsHFAdmin
        {
            get
            {
                return _data.EmailrecIsHFAdmin.Value;
            }
            set
            {
                _data.EmailrecIsHFAdmin = value;
                SetFieldModified(EmailrecIsHFAdminColumnIndex);
            }
        }

        internal String EmailrecAddress
        {
            get
            {
                return _data.EmailrecAddress;
            }
            set
            {
                Validation.ValidateNullableParameter(value, "emailrecAddress", EmailrecAddressLength);
                _data.EmailrecAddress = value;
                SetFieldModified(EmailrecAddressColumnIndex);
            }
        }

        internal Int32 EmailrecReserved
        {
            get
            {
                return _data.EmailrecReserved.Value;
            }
            set
            {
                _data.EmailrecReserved = value;
                SetFieldModified(EmailrecReservedColumnIndex);
            }
        }

        internal bool IsEmailrecNameModified()
        {
            return GetFieldModified(EmailrecNameColumnIndex);
        }
        internal bool IsEmailrecIsGroupModified()
        {
            return GetFieldModified(EmailrecIsGroupColumnIndex);
        }
        internal bool IsEmailrecIsHFAdminModified()
        {
            return GetFieldModified(EmailrecIsHFAdminColumnIndex);
        }
        internal bool IsEmailrecAddressModified()
        {
            return GetFieldModified(EmailrecAddressColumnIndex);
        }
        internal bool IsEmailrecReservedModified()
        {
            return GetFieldModified(EmailrecReservedColumnIndex);
        }

        /// <summary>
        /// Binds data read from the database to the accessor
        /// </summary>
        /// <param name="reader">SqlDataReader instance to read data from</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            this._data.EmailrecID = reader.GetInt32(EmailrecIDColumnIndex);
            this._data.EmailrecName = reader.GetString(EmailrecNameColumnIndex);
            this._data.EmailrecIsGroup = reader.GetBoolean(EmailrecIsGroupColumnIndex);
            this._data.EmailrecIsHFAdmin = reader.GetBoolean(EmailrecIsHFAdminColumnIndex);
            this._data.EmailrecAddress = reader.IsDBNull(
                    EmailrecAddressColumnIndex)
                    ? (String)null :
                    reader.GetString(EmailrecAddressColumnIndex);
            this._data.EmailrecReserved = reader.GetInt32(EmailrecReservedColumnIndex);
        }
        
        /// <summary>
        /// Checks the accessor for fields that can not be null and returns
        /// names for which they are null.
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            var nullFields = new List<string>();
            if (_data.EmailrecName == null)
            {
                nullFields.Add("emailrecName");
            }
            if (!_data.EmailrecIsGroup.HasValue)
            {
                nullFields.Add("emailrecIsGroup");
            }
            if (!_data.EmailrecIsHFAdmin.HasValue)
            {
                nullFields.Add("emailrecIsHFAdmin");
            }
            if (!_data.EmailrecReserved.HasValue)
            {
                nullFields.Add("emailrecReserved");
            }
            return nullFields.ToArray();
        }

        internal struct DataCapsule
        {
            internal Int32? EmailrecID;
            internal String EmailrecName;
            internal Boolean? EmailrecIsGroup;
            internal Boolean? EmailrecIsHFAdmin;
            internal String EmailrecAddress;
            internal Int32? EmailrecReserved;
        }
    }
}
