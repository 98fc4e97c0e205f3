namespace MELRERO.Data.Services.Credentials.DbAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.CodeDom.Compiler;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Represents the <c>CredentialUsageFilter</c> table.
    /// </summary>
    [GeneratedCode( "DbalGenerator", "2.19.34521.0" )]
    internal sealed class CredentialUsageFilterAccessor : MutableAccessorBase
    {
        /// <summary>
        /// Holds the accessor data for <c>CredentialUsageFilter</c>.
        /// </summary>
        internal DataCapsule _data;

        private const int NumberOfColumns = 4;

        private const int CredentialIdColumnIndex = 0;
        private const int SubjectKeyIdentifierColumnIndex = 1;
        private const int UsageTypeColumnIndex = 2;
        private const int EntityIdColumnIndex = 3;

        internal const int SubjectKeyIdentifierLength = 20;

        /// <summary>
        /// Describes the columns of a <c>CredentialUsageFilter</c> record.
        /// </summary>
        private static SqlMetaData[] _metadata = new SqlMetaData[]
        {
            new SqlMetaData( "CredentialId", SqlDbType.UniqueIdentifier ),
            new SqlMetaData( "SubjectKeyIdentifier", SqlDbType.Binary, SubjectKeyIdentifierLength ),
            new SqlMetaData( "UsageType", SqlDbType.TinyInt ),
            new SqlMetaData( "EntityId", SqlDbType.Variant )
        };

        internal Guid? CredentialId
        {
            get
            {
                return _data.CredentialId;
            }
            set
            {
                _data.CredentialId = value;
            }
        }

        internal byte[] SubjectKeyIdentifier
        {
            get
            {
                return _data.SubjectKeyIdentifier;
            }
            set
            {
                Validation.ValidateNullableParameter(value, "SubjectKeyIdentifier", SubjectKeyIdentifierLength);
                _data.SubjectKeyIdentifier = value;
            }
        }

        internal byte? UsageType
        {
            get
            {
                return _data.UsageType;
            }
            set
            {
                _data.UsageType = value;
            }
        }

        internal object EntityId
        {
            get
            {
                return _data.EntityId;
            }
            set
            {
                _data.EntityId = value;
            }
        }

        /// <summary>
        /// Holds the data that is bound to the CredentialUsageFilterAccessor.
        /// </summary>
        internal struct DataCapsule
        {
            /// <summary>
            /// Value for the CredentialId column.
            /// </summary>
            internal Guid? CredentialId;

            /// <summary>
            /// Value for the SubjectKeyIdentifier column.
            /// </summary>
            internal byte[] SubjectKeyIdentifier;

            /// <summary>
            /// Value for the UsageType column.
            /// </summary>
            internal byte? UsageType;

            /// <summary>
            /// Value for the EntityId column.
            /// </summary>
            internal object EntityId;
        }

        /// <summary>
        /// Instantiates a new <see cref="CredentialUsageFilterAccessor"/>.
        /// </summary>
        public CredentialUsageFilterAccessor()
        {
        }

        /// <summary>
        /// Binds instance variables to the CredentialUsageFilter table.
        /// </summary>
        protected override void Bind( SqlDataReader reader )
        {
            if ( reader == null )
            {
                throw new ArgumentNullException( "reader" );
            }

            _data.CredentialId = reader.IsDBNull( CredentialIdColumnIndex ) ? (Guid?)null : reader.GetGuid( CredentialIdColumnIndex );

            _data.SubjectKeyIdentifier = reader.IsDBNull( SubjectKeyIdentifierColumnIndex ) ? null : (byte[])reader.GetValue( SubjectKeyIdentifierColumnIndex );

            _data.UsageType = reader.IsDBNull( UsageTypeColumnIndex ) ? (byte?)null : reader.GetByte( UsageTypeColumnIndex );

            _data.EntityId = reader.IsDBNull( EntityIdColumnIndex ) ? null : reader.GetValue( EntityIdColumnIndex );
        }

        /// <summary>
        /// Ensures any non-nullable fields don't have null values.
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            List<string> nullFields = new List<string>();

            return nullFields.ToArray();
        }

        /// <summary>
        /// Converts the accessor data into a <see cref="SqlDataRecord"/>.
        /// </summary>
        internal SqlDataRecord ToSqlDataRecord()
        {
            SqlDataRecord record = new SqlDataRecord( _metadata );

            if ( _data.CredentialId.HasValue )
            {
                record.SetGuid( CredentialIdColumnIndex, _data.CredentialId.Value );
            }
            if ( _data.SubjectKeyIdentifier != null )
            {
                record.SetValue( SubjectKeyIdentifierColumnIndex, _data.SubjectKeyIdentifier );
            }
            if ( _data.UsageType.HasValue )
            {
                record.SetByte( UsageTypeColumnIndex, _data.UsageType.Value );
            }
            if ( _data.EntityId != null )
            {
                record.SetValue( EntityIdColumnIndex, _data.EntityId );
            }

            return record;
        }
    }
}
