namespace MELRERO.Data.Services.Credentials.DbAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.CodeDom.Compiler;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Represents the <c>CredentialAccess</c> table.
    /// </summary>
    [GeneratedCode( "DbalGenerator", "2.19.34521.0" )]
    internal sealed class CredentialAccessAccessor : MutableAccessorBase
    {
        /// <summary>
        /// Holds the accessor data for <c>CredentialAccess</c>.
        /// </summary>
        internal DataCapsule _data;

        private const int NumberOfColumns = 2;

        private const int CredentialIdColumnIndex = 0;
        private const int SubjectKeyIdentifierColumnIndex = 1;

        internal const int SubjectKeyIdentifierLength = 20;

        internal int CredentialId
        {
            get
            {
                return _data.CredentialId.Value;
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
                Validation.ValidateParameter(value, "SubjectKeyIdentifier", SubjectKeyIdentifierLength);
                _data.SubjectKeyIdentifier = value;
            }
        }

        /// <summary>
        /// Holds the data that is bound to the CredentialAccessAccessor.
        /// </summary>
        internal struct DataCapsule
        {
            /// <summary>
            /// Value for the CredentialId column.
            /// </summary>
            internal int? CredentialId;

            /// <summary>
            /// Value for the SubjectKeyIdentifier column.
            /// </summary>
            internal byte[] SubjectKeyIdentifier;
        }

        /// <summary>
        /// Instantiates a new <see cref="CredentialAccessAccessor"/>.
        /// </summary>
        public CredentialAccessAccessor()
        {
        }

        /// <summary>
        /// Binds instance variables to the CredentialAccess table.
        /// </summary>
        protected override void Bind( SqlDataReader reader )
        {
            if ( reader == null )
            {
                throw new ArgumentNullException( "reader" );
            }

            _data.CredentialId = reader.GetInt32( CredentialIdColumnIndex );

            _data.SubjectKeyIdentifier = (byte[])reader.GetValue( SubjectKeyIdentifierColumnIndex );
        }

        /// <summary>
        /// Ensures any non-nullable fields don't have null values.
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            List<string> nullFields = new List<string>();

            if ( !_data.CredentialId.HasValue )
            {
                nullFields.Add( "CredentialId" );
            }
            if ( _data.SubjectKeyIdentifier == null )
            {
                nullFields.Add( "SubjectKeyIdentifier" );
            }

            return nullFields.ToArray();
        }
    }
}
