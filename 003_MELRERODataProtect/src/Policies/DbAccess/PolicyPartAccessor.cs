namespace MELRERO.Data.Protect.Policies.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Accessor class for fetching policy parts.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PolicyPartAccessor : ReadOnlyAccessorBase
    {
        [GeneratedCode("DbalGenerator", "2.19.34467.0")]
        internal struct DataCapsule
        {
            internal Guid? PartId;

            internal byte? PolicyPartType;
        }

        internal DataCapsule _data;

        private const int PartIdColumnIndex = 0;
        private const int PolicyPartTypeColumnIndex = 1;

        public PolicyPartAccessor() { }

        internal Guid PartId
        {
            get { return _data.PartId.Value; }
        }

        internal byte PolicyPartType
        {
            get { return _data.PolicyPartType.Value; }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.PartId = reader.GetGuid(0);
            _data.PolicyPartType = reader.GetByte(1);
        }
    }
}
