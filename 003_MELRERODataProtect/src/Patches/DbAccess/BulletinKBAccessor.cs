using System;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class BulletinKBAccessor : ReadOnlyAccessorBase
    {
        private const int IdColumnIndex = 0;
        private const int KbColumnIndex = 1;
        private const int BulletinIdColumnIndex = 2;
        private const int TitleColumnIndex = 3;
        private const int PatchTypeIdColumnIndex = 4;
        private const int PatchBulletinDateColumnIndex = 5;


        internal DataCapsule _data;

        public BulletinKBAccessor()
        {
            // no init
        }


        internal int Id => _data.Id!.Value;

        internal string Kb => _data.Kb!;

        internal string BulletinId => _data.BulletinId!;

        internal string? Title => _data.Title;

        internal int? PatchTypeId => _data.PatchTypeId;

        internal DateTime? PatchBulletinDate => _data.PatchBulletinDate;


        protected override void Bind(SqlDataReader reader)
        {
            if (reader is null)
                throw new ArgumentNullException(nameof(reader));

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Kb = reader.GetString(KbColumnIndex);
            _data.BulletinId = reader.GetString(BulletinIdColumnIndex);
            _data.Title = reader.IsDBNull(TitleColumnIndex) ? null : reader.GetString(TitleColumnIndex);
            _data.PatchTypeId = reader.IsDBNull(PatchTypeIdColumnIndex) ? null : reader.GetInt32(PatchTypeIdColumnIndex);
            _data.PatchBulletinDate = reader.IsDBNull(PatchBulletinDateColumnIndex) ? null : reader.GetDateTime(PatchBulletinDateColumnIndex);
        }

        internal struct DataCapsule
        {
            internal int? Id;
            internal string? Kb;
            internal string? BulletinId;
            internal string? Title;
            internal int? PatchTypeId;
            internal DateTime? PatchBulletinDate;
        }
    } // end of class BulletinKBAccessor
}
