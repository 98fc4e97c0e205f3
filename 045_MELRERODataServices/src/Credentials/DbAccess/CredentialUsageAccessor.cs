using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Credentials.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode( "DbalGenerator", "2.19.34506.0" )]
    internal sealed class CredentialUsageAccessor : MutableAccessorBase
    {
        #region Lifecycle

        public CredentialUsageAccessor() : base()
        {
        
        }

        #endregion

        #region Public properties

        internal Guid CredentialId
        {
            get
            {
                return ( _data.CredentialId.Value );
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
                return ( _data.SubjectKeyIdentifier );
            }
            set
            {
                Validation.ValidateParameter( value, "SubjectKeyIdentifier", SubjectKeyIdentifierLength );
                _data.SubjectKeyIdentifier = value;
            }
        }

        internal byte UsageType
        {
            get
            {
                return ( _data.UsageType.Value );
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
                return ( _data.EntityId );
            }
            set
            {
                if ( value == null )
                {
                    throw new ArgumentNullException( "value" );
                }
                _data.EntityId = value;
            }
        }

        #endregion

        #region MutableAccessorBase members

        protected override void Bind( SqlDataReader reader )
        {
            if ( reader == null )
            {
                throw new ArgumentNullException( "reader" );
            }

            _data.CredentialId = reader.GetGuid( CredentialIdColumnIndex );
            _data.SubjectKeyIdentifier = ( byte[] )reader.GetValue( SubjectKeyIdentifierColumnIndex );
            _data.UsageType = reader.GetByte( UsageTypeColumnIndex );
            _data.EntityId = reader.GetValue( EntityIdColumnIndex );
        }

        protected override string[] ValidateNullFields()
        {
            var nullFields = new List<string>();
            if ( _data.CredentialId == null )
            {
                nullFields.Add( "CredentialId" );
            }
            if ( _data.SubjectKeyIdentifier == null )
            {
                nullFields.Add( "SubjectKeyIdentifier" );
            }
            if ( _data.UsageType == null )
            {
                nullFields.Add( "UsageType" );
            }
            if ( _data.EntityId == null )
            {
                nullFields.Add( "EntityId" );
            }

            return ( nullFields.ToArray() );
        }

        #endregion

        #region Internal methods

        internal SqlDataRecord ToSqlDataRecord()
        {
            var sdr = new SqlDataRecord( _metadata );
            sdr.SetGuid( CredentialIdColumnIndex, _data.CredentialId.Value );
            sdr.SetValue( SubjectKeyIdentifierColumnIndex, _data.SubjectKeyIdentifier );
            sdr.SetByte( UsageTypeColumnIndex, _data.UsageType.Value );
            sdr.SetValue( EntityIdColumnIndex, _data.EntityId );
            return ( sdr );
        }

        #endregion

        #region Internals

        internal struct DataCapsule
        {
            internal Guid? CredentialId;
            internal byte[] SubjectKeyIdentifier;
            internal byte? UsageType;
            internal object EntityId;
        }
        internal DataCapsule _data;

        #endregion

        #region Private fields

        private const int NumberOfColumns         = 4;
        private const int CredentialIdColumnIndex = 0;
        private const int SubjectKeyIdentifierColumnIndex = 1;
        private const int UsageTypeColumnIndex = 2;
        private const int EntityIdColumnIndex = 3;
        internal  const int SubjectKeyIdentifierLength = 20;

        #endregion

        #region Private metadata

        private static SqlMetaData[] _metadata = new SqlMetaData[ NumberOfColumns ]{
         new SqlMetaData( "CredentialId", System.Data.SqlDbType.UniqueIdentifier ),
         new SqlMetaData( "SubjectKeyIdentifier", System.Data.SqlDbType.Binary, 20 ),
         new SqlMetaData( "UsageType", System.Data.SqlDbType.TinyInt ),
         new SqlMetaData( "EntityId", System.Data.SqlDbType.Variant )
        };

        #endregion
    }
}
