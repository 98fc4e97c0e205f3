namespace MELRERO.Backup.Protect.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// A row of the [#LinkedFile] table: a discovery filter (link type 1) or scan template (link
    /// type 2) id and the file path it refers to.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinkedFileAccessor : ReadOnlyAccessorBase
    {
        internal DataCapsule _data;

        private const int IdColumnIndex = 0;
        private const int LinkTypeColumnIndex = 1;
        private const int NameColumnIndex = 2;
        private const int NumberOfColumns = 3;

        public LinkedFileAccessor()
        : base(NumberOfColumns)
        {
        }

        internal int Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; SetFieldModified(IdColumnIndex); }
        }

        internal int LinkType
        {
            get { return _data.LinkType.Value; }
            set { _data.LinkType = value; SetFieldModified(LinkTypeColumnIndex); }
        }

        internal string Name
        {
            get { return _data.Name; }
            set { _data.Name = value; SetFieldModified(NameColumnIndex); }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.LinkType = reader.GetInt32(LinkTypeColumnIndex);
            _data.Name = reader.IsDBNull(NameColumnIndex) ? (string)null : reader.GetString(NameColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            List<string> unassignedFields = new List<string>();

            if (_data.Id == null)
                unassignedFields.Add("id");

            if (_data.LinkType == null)
                unassignedFields.Add("linkType");

            if (_data.Name == null)
                unassignedFields.Add("name");

            return unassignedFields.ToArray();
        }

        internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
        {
            if (mappings == null)
            {
                throw new ArgumentNullException("mappings");
            }

            mappings.Add(IdColumnIndex, "id");
            mappings.Add(LinkTypeColumnIndex, "linkType");
            mappings.Add(NameColumnIndex, "name");
        }

        internal struct DataCapsule
        {
            internal int? Id;
            internal int? LinkType;
            internal string Name;
        }
    }
}
