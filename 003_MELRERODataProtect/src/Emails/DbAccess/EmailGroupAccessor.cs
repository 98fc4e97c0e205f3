using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;


namespace MELRERO.Data.Protect.Emails.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class EmailGroupAccessor : MutableAccessorBase
    {
        internal DataCapsule _data;
        
        /// <summary>
        /// Number of columns in the table/view.
        /// </summary>
        private const int NumberOfColumns = 3;
        
        /// <summary>
        /// EmailgrpID column ordinal.
        /// </summary>
        private const int EmailgrpIDColumnIndex = 0;
        
        /// <summary>
        /// EmailgrpEmailrecGrpID column ordinal.
        /// </summary>
        private const int EmailgrpEmailrecGrpIDColumnIndex = 1;
        
        /// <summary>
        /// EmailgrpEmailrecID column ordinal.
        /// </summary>
        private const int EmailgrpEmailrecIDColumnIndex = 2;

        public EmailGroupAccessor()
        {
        }
        
        internal Int32 EmailgrpID
        {
            get
            {
                return _data.EmailgrpID.Value;
            }
            set
            {
                _data.EmailgrpID = value;
            }
        }

        internal Int32 EmailgrpEmailrecGrpID
        {
            get
            {
                return _data.EmailgrpEmailrecGrpID.Value;
            }
            set
            {
                _data.EmailgrpEmailrecGrpID = value;
            }
        }

        internal Int32 EmailgrpEmailrecID
        {
            get
            {
                return _data.EmailgrpEmailrecID.Value;
            }
            set
            {
                _data.EmailgrpEmailrecID = value;
            }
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
            this._data.EmailgrpID = reader.GetInt32(EmailgrpIDColumnIndex);
            this._data.EmailgrpEmailrecGrpID = reader.GetInt32(EmailgrpEmailrecGrpIDColumnIndex);
            this._data.EmailgrpEmailrecID = reader.GetInt32(EmailgrpEmailrecIDColumnIndex);
        }
        
        /// <summary>
        /// Checks the accessor for fields that can not be null and returns
        /// names for which they are null.
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            var nullFields = new List<string>();
            if (!_data.EmailgrpEmailrecGrpID.HasValue)
            {
                nullFields.Add("emailgrpEmailrecGrpID");
            }
            if (!_data.EmailgrpEmailrecID.HasValue)
            {
                nullFields.Add("emailgrpEmailrecID");
            }
            return nullFields.ToArray();
        }

        internal struct DataCapsule
        {
            internal Int32? EmailgrpID;
            internal Int32? EmailgrpEmailrecGrpID;
            internal Int32? EmailgrpEmailrecID;
        }
    }
}
