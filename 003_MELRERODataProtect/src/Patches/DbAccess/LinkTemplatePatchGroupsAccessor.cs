using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class LinkTemplatePatchGroupsAccessor : AccessorBase
    {
        private const int NumberOfColumns = 3;
        private const int TpIDColumnIndex = 0;
        private const int TppgrpIDColumnIndex = 1;
        private const int TpscantIDColumnIndex = 2;

        internal DataCapsule _data;

        public LinkTemplatePatchGroupsAccessor() : base(NumberOfColumns)
        {
            // no init
        }

        public int TpID
        {
            get => _data.TpID!.Value;
            set
            {
                _data.TpID = value;
                SetFieldModified(TpIDColumnIndex);
            }
        }

        public int TppgrpID
        {
            get => _data.TppgrpID!.Value;
            set => _data.TppgrpID = value;
        }

        public int TpscantID
        {
            get => _data.TpscantID!.Value;
            set => _data.TpscantID = value;
        }

        internal bool IsTpIDModified()
        {
            return GetFieldModified(TpIDColumnIndex);
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader is null)
                throw new ArgumentNullException(nameof(reader));

            _data.TpID = reader.GetInt32(TpIDColumnIndex);
            _data.TppgrpID = reader.GetInt32(TppgrpIDColumnIndex);
            _data.TpscantID = reader.GetInt32(TpscantIDColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var missingFields = new List<String>();

            if (!_data.TppgrpID.HasValue)
                missingFields.Add("tppgrpID");

            if (!_data.TpscantID.HasValue)
                missingFields.Add("tpscantID");

            return missingFields.ToArray();
        }

        internal struct DataCapsule
        {
            public int? TpID;
            public int? TppgrpID;
            public int? TpscantID;
        }
    } // end of class LinkTemplatePatchGroupsAccessor
}
