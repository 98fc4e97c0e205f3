using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.AssetInventory.Software.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class SoftwareAssetAccessor : ReadOnlyAccessorBase
    {
        internal DataCapsule _data;

        #region Columns

        private const int IdColumnIndex = 0;

        private const int NameColumnIndex = 1;

        private const int DisplayVersionColumnIndex = 2;

        private const int LanguageIdColumnIndex = 3;

        private const int PublisherColumnIndex = 4;

        private const int InstallDateColumnIndex = 5;

        private const int MachineNameColumnIndex = 6;

        #endregion // Columns


        public SoftwareAssetAccessor()
        {
        }

        internal int Id { get { return _data.Id.Value; } }


        internal string Name { get { return _data.Name; } }


        internal string DisplayVersion { get { return _data.DisplayVersion; } }


        internal int? LanguageId { get { return _data.LanguageId; } }


        internal string Publisher { get { return _data.Publisher; } }


        internal DateTime? InstallDate { get { return _data.InstallDate; } }


        internal string MachineName { get { return _data.MachineName; } }


        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Name = reader.GetString(NameColumnIndex);
            _data.DisplayVersion = (reader.IsDBNull(DisplayVersionColumnIndex)) ? null : reader.GetString(DisplayVersionColumnIndex);
            _data.LanguageId = (reader.IsDBNull(LanguageIdColumnIndex)) ? null : new Int32?(reader.GetInt32(LanguageIdColumnIndex));
            _data.Publisher = (reader.IsDBNull(PublisherColumnIndex)) ? null : reader.GetString(PublisherColumnIndex);
            _data.InstallDate = (reader.IsDBNull(InstallDateColumnIndex)) ? null : new DateTime?(reader.GetDateTime(InstallDateColumnIndex));
            _data.MachineName = (reader.IsDBNull(MachineNameColumnIndex)) ? null : reader.GetString(MachineNameColumnIndex);
        }

        internal struct DataCapsule
        {
            internal int? Id;

            internal string Name;

            internal string DisplayVersion;

            internal int? LanguageId;

            internal string Publisher;

            internal DateTime? InstallDate;

            internal string MachineName;
        }
    }
}
