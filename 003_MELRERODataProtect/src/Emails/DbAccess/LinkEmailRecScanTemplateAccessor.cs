using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Emails.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinkEmailRecScanTemplateAccessor : MutableAccessorBase
    {
        internal DataCapsule _data;

        private const int NumberOfColumns = 4;

        private const int ErecStIDColumnIndex = 0;
        private const int ErecStscantIDColumnIndex = 1;
        private const int ErecStemailrecIDColumnIndex = 2;
        private const int ErecStReportColumnIndex = 3;

        public LinkEmailRecScanTemplateAccessor()
        {
        }

        internal int ErecStID
        {
            get { return _data.ErecStID.Value; }
            set { _data.ErecStID = value; }
        }

        internal Int32? ErecStscantID
        {
            get { return _data.ErecStscantID; }
            set { _data.ErecStscantID = value; }
        }

        internal Int32? ErecStemailrecID
        {
            get { return _data.ErecStemailrecID; }
            set { _data.ErecStemailrecID = value; }
        }

        internal Int32? ErecStReport
        {
            get { return _data.ErecStReport; }
            set { _data.ErecStReport = value; }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.ErecStID = reader.GetInt32(ErecStIDColumnIndex);
            _data.ErecStscantID = reader.IsDBNull(ErecStscantIDColumnIndex) ? (Int32?)null : reader.GetInt32(ErecStscantIDColumnIndex);
            _data.ErecStemailrecID = reader.IsDBNull(ErecStemailrecIDColumnIndex) ? (Int32?)null : reader.GetInt32(ErecStemailrecIDColumnIndex);
            _data.ErecStReport = reader.IsDBNull(ErecStReportColumnIndex) ? (Int32?)null : reader.GetInt32(ErecStReportColumnIndex);
        }

        protected override String[] ValidateNullFields()
        {
            var columns = new List<String>();
            return columns.ToArray();
        }

        internal struct DataCapsule
        {
            internal Int32? ErecStID;
            internal Int32? ErecStscantID;
            internal Int32? ErecStemailrecID;
            internal Int32? ErecStReport;
        }
    }
}
