using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
    /// <summary>
    /// Accessor for the Virtual.VirtualOwnership object.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class VirtualOwnershipAccessor : MutableAccessorBase
    {
        #region Constants

        private const int NumberOfColumns = 3;
        private const int EntityIdColumnIndex = 0;
        private const int UsageTypeColumnIndex = 1;
        private const int OwnerSidColumnIndex = 2;

        internal const int OwnerSidLength = 68;

        #endregion

        #region Data

        internal DataCapsule _data;

        #endregion

        #region Constructors

        public VirtualOwnershipAccessor()
        {
        }

        #endregion

        #region Public properties

        internal int EntityId
        {
            get => _data.EntityId.Value;
            set => _data.EntityId = value;
        }

        internal byte UsageType
        {
            get => _data.UsageType.Value;
            set => _data.UsageType = value;
        }

        internal byte[] OwnerSid
        {
            get => _data.OwnerSid;
            set
            {
                Validation.ValidateParameter(value, "ownerSid", OwnerSidLength);
                _data.OwnerSid = value;
            }
        }

        #endregion

        #region Instance methods

        protected override void Bind(SqlDataReader reader)
        {
            if (reader is null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            _data.EntityId = reader.GetInt32(EntityIdColumnIndex);
            _data.UsageType = reader.GetByte(UsageTypeColumnIndex);
            _data.OwnerSid = (byte[])reader.GetValue(OwnerSidColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            List<string> nullFields = new List<string>();
            if (!_data.EntityId.HasValue)
            {
                nullFields.Add("entityId");
            }

            if (!_data.UsageType.HasValue)
            {
                nullFields.Add("usageType");
            }

            if (_data.OwnerSid is null)
            {
                nullFields.Add("ownerSid");
            }

            return nullFields.ToArray();
        }

        #endregion

        #region Nested types

        internal struct DataCapsule
        {
            internal int? EntityId;
            internal byte? UsageType;
            internal byte[] OwnerSid;
        }

        #endregion
    }
}
