using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.ServicePacks.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ServicePackGroupAccessor : AccessorBase
    {
        #region Fields

        internal DataCapsule _data;

        private const int NumberOfColumns = 4;
        private const int IdColumnIndex = 0;
        private const int NameColumnIndex = 1;
        private const int OwnerColumnIndex = 2;
        private const int VersionColumnIndex = 3;

        internal const int NameLength = 255;
        internal const int OwnerLength = 195;
        #endregion

        #region Constructors

        public ServicePackGroupAccessor() : base(NumberOfColumns) { }

        #endregion

        #region Properties

        internal int Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }

        internal string Name
        {
            get { return _data.Name; }
            set
            {
                Validation.ValidateParameter(value, "name", NameLength);

                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }

        internal string Owner
        {
            get { return _data.Owner; }
            set
            {
                Validation.ValidateParameter(value, "owner", OwnerLength);

                _data.Owner = value;
                SetFieldModified(OwnerColumnIndex);
            }
        }

        internal byte[] Version
        {
            get { return _data.Version; }
            set { _data.Version = value; }
        }

        #endregion

        #region Methods

        internal bool IsNameModified()
        { return GetFieldModified(NameColumnIndex); }

        internal bool IsOwnerModified()
        { return GetFieldModified(OwnerColumnIndex); }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Name = reader.GetString(NameColumnIndex);
            _data.Owner = reader.GetString(OwnerColumnIndex);
            _data.Version = (byte[])reader.GetValue(VersionColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var fields = new List<string>();

            if (_data.Name == null)
                fields.Add("name");
            if (_data.Owner == null)
                fields.Add("owner");

            return fields.ToArray();
        }

        #endregion

        #region DataCapsule

        internal struct DataCapsule
        {
            internal int? Id;
            internal string Name;
            internal string Owner;
            internal byte[] Version;
        }

        #endregion
    }
}
