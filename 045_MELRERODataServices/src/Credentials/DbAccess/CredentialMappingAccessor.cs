using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Credentials.DbAccess
{
    /// <summary>
    /// Maps the credential usages to credentials accessor.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class CredentialMappingAccessor : ReadOnlyAccessorBase
    {
        private const int OriginalUidColumnIndex = 0;
        private const int UpdatedUidColumnIndex = 1;
        
        
        internal DataCapsule _data;
        
        public CredentialMappingAccessor() { }
        
        internal Guid OriginalUid
        {
            get
            {
                return _data.OriginalUid.Value;
            }
        }
        
        internal Guid UpdatedUid
        {
            get
            {
                return _data.UpdatedUid.Value;
            }
        }
        
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            
            this._data.OriginalUid = reader.GetGuid(OriginalUidColumnIndex);
            this._data.UpdatedUid = reader.GetGuid(UpdatedUidColumnIndex);
        }

        internal struct DataCapsule
        {
            internal Guid? OriginalUid;
            internal Guid? UpdatedUid;
        }
    }
}
