namespace MELRERO.Backup.Protect.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// A row of the [#UserCredential] table: a credential's uid and its re-encrypted user name and
    /// password. The columns follow the table's order (id, uid, parentUid, name, userName,
    /// password, ownerSid, ownerMachineSid).
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class UserCredentialAccessor : ReadOnlyAccessorBase
    {
        internal DataCapsule _data;

        private const int IdColumnIndex = 0;
        private const int UidColumnIndex = 1;
        private const int ParentUidColumnIndex = 2;
        private const int NameColumnIndex = 3;
        private const int UserNameColumnIndex = 4;
        private const int PasswordColumnIndex = 5;
        private const int OwnerSidColumnIndex = 6;
        private const int OwnerMachineSidColumnIndex = 7;
        private const int NumberOfColumns = 8;

        public UserCredentialAccessor()
        : base(NumberOfColumns)
        {
        }

        internal int? Id
        {
            get { return _data.Id; }
            set { _data.Id = value; SetFieldModified(IdColumnIndex); }
        }

        internal Guid Uid
        {
            get { return _data.Uid.Value; }
            set { _data.Uid = value; SetFieldModified(UidColumnIndex); }
        }

        internal Guid? ParentUid
        {
            get { return _data.ParentUid; }
            set { _data.ParentUid = value; SetFieldModified(ParentUidColumnIndex); }
        }

        internal string Name
        {
            get { return _data.Name; }
            set { _data.Name = value; SetFieldModified(NameColumnIndex); }
        }

        internal byte[] UserName
        {
            get { return _data.UserName; }
            set { _data.UserName = value; SetFieldModified(UserNameColumnIndex); }
        }

        internal byte[] Password
        {
            get { return _data.Password; }
            set { _data.Password = value; SetFieldModified(PasswordColumnIndex); }
        }

        internal byte[] OwnerSid
        {
            get { return _data.OwnerSid; }
            set { _data.OwnerSid = value; SetFieldModified(OwnerSidColumnIndex); }
        }

        internal byte[] OwnerMachineSid
        {
            get { return _data.OwnerMachineSid; }
            set { _data.OwnerMachineSid = value; SetFieldModified(OwnerMachineSidColumnIndex); }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.Id = reader.IsDBNull(IdColumnIndex) ? (int?)null : reader.GetInt32(IdColumnIndex);
            _data.Uid = reader.GetGuid(UidColumnIndex);
            _data.ParentUid = reader.IsDBNull(ParentUidColumnIndex) ? (Guid?)null : reader.GetGuid(ParentUidColumnIndex);
            _data.Name = reader.IsDBNull(NameColumnIndex) ? (string)null : reader.GetString(NameColumnIndex);
            _data.UserName = (byte[])reader.GetValue(UserNameColumnIndex);
            _data.Password = (byte[])reader.GetValue(PasswordColumnIndex);
            _data.OwnerSid = reader.IsDBNull(OwnerSidColumnIndex) ? null : (byte[])reader.GetValue(OwnerSidColumnIndex);
            _data.OwnerMachineSid = reader.IsDBNull(OwnerMachineSidColumnIndex) ? null : (byte[])reader.GetValue(OwnerMachineSidColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            List<string> unassignedFields = new List<string>();

            if (_data.Uid == null)
                unassignedFields.Add("uid");

            if (_data.UserName == null)
                unassignedFields.Add("userName");

            if (_data.Password == null)
                unassignedFields.Add("password");

            return unassignedFields.ToArray();
        }

        internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
        {
            if (mappings == null)
            {
                throw new ArgumentNullException("mappings");
            }

            mappings.Add(IdColumnIndex, "id");
            mappings.Add(UidColumnIndex, "uid");
            mappings.Add(ParentUidColumnIndex, "parentUid");
            mappings.Add(NameColumnIndex, "name");
            mappings.Add(UserNameColumnIndex, "userName");
            mappings.Add(PasswordColumnIndex, "password");
            mappings.Add(OwnerSidColumnIndex, "ownerSid");
            mappings.Add(OwnerMachineSidColumnIndex, "ownerMachineSid");
        }

        internal struct DataCapsule
        {
            internal int? Id;
            internal Guid? Uid;
            internal Guid? ParentUid;
            internal string Name;
            internal byte[] UserName;
            internal byte[] Password;
            internal byte[] OwnerSid;
            internal byte[] OwnerMachineSid;
        }
    }
}
