namespace MELRERO.Data.Protect.Machines.DbAccess
{
    using MELRERO.Data.DbAccessLayer;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.SqlServer.Server;

    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class MachineMeasuresAccessor : MutableAccessorBase
    {
        #region Declarations

        internal DataCapsule _data = new DataCapsule();

        internal struct DataCapsule
        {
            internal int? MachineId;
            internal int? InstalledPatches;
            internal int? MissingPatches;
            internal int? MissingServicePacks;
            internal string LastMachineGroupName;
            internal int? EndOfLifeProducts;
            internal DateTime? AcEventsLastUploaded;
        }

        private const int NumberOfColumns = 7;

        private const int MachineIdColumnIndex = 0;
        private const int InstalledPatchesColumnIndex = 1;
        private const int MissingPatchesColumnIndex = 2;
        private const int MissingServicePacksColumnIndex = 3;
        private const int LastMachineGroupNameColumnIndex = 4;
        private const int EndOfLifeProductsColumnIndex = 5;
        private const int AcEventsLastUploadedColumnIndex = 6;
        internal const int LastMachineGroupNameLength = 255;

        #endregion

        #region Publics

        #region Public Properties

        internal int MachineId
        {
            get { return _data.MachineId.Value; }
            set { _data.MachineId = value; }
        }

        internal int? InstalledPatches
        {
            get { return _data.InstalledPatches; }
            set { _data.InstalledPatches = value; }
        }

        internal int? MissingPatches
        {
            get { return _data.MissingPatches; }
            set { _data.MissingPatches = value; }
        }

        internal int? MissingServicePacks
        {
            get { return _data.MissingServicePacks; }
            set { _data.MissingServicePacks = value; }
        }

        internal string LastMachineGroupName
        {
            get { return _data.LastMachineGroupName; }
            set
            {
                Validation.ValidateNullableParameter(value, "lastMachineGroupName", LastMachineGroupNameLength);
                _data.LastMachineGroupName = value;
            }
        }

        internal int? EndOfLifeProducts
        {
            get { return _data.EndOfLifeProducts; }
            set { _data.EndOfLifeProducts = value; }
        }

        internal DateTime? AcEventsLastUploaded
        {
            get { return _data.AcEventsLastUploaded; }
            set { _data.AcEventsLastUploaded = value; }
        }

        #endregion

        #region Public Constructors

        public MachineMeasuresAccessor() { }

        #endregion

        #endregion

        #region Internals

        #region Internal Methods

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            _data.MachineId = reader.GetInt32(MachineIdColumnIndex);
            _data.InstalledPatches = reader.IsDBNull(InstalledPatchesColumnIndex) ? null : (Nullable<int>)reader.GetInt32(InstalledPatchesColumnIndex);
            _data.MissingPatches = reader.IsDBNull(MissingPatchesColumnIndex) ? null : (Nullable<int>)reader.GetInt32(MissingPatchesColumnIndex);
            _data.MissingServicePacks = reader.IsDBNull(MissingServicePacksColumnIndex) ? null : (Nullable<int>)reader.GetInt32(MissingServicePacksColumnIndex);
            _data.LastMachineGroupName = reader.IsDBNull(LastMachineGroupNameColumnIndex) ? null : reader.GetString(LastMachineGroupNameColumnIndex);
            _data.EndOfLifeProducts = reader.IsDBNull(EndOfLifeProductsColumnIndex) ? null : (Nullable<int>)reader.GetInt32(EndOfLifeProductsColumnIndex);
            _data.AcEventsLastUploaded = reader.IsDBNull(AcEventsLastUploadedColumnIndex) ? null : (Nullable<DateTime>)reader.GetDateTime(AcEventsLastUploadedColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var nullFields = new List<string>();

            if (!_data.MachineId.HasValue) nullFields.Add("machineId");

            return nullFields.ToArray();
        }

        internal SqlDataRecord ToSqlDataRecord()
        {
            SqlDataRecord record = new SqlDataRecord(_metadata);
            record.SetInt32(0, _data.MachineId.Value);
            if (_data.InstalledPatches.HasValue) record.SetInt32(1, _data.InstalledPatches.Value);
            if (_data.MissingPatches.HasValue) record.SetInt32(2, _data.MissingPatches.Value);
            if (_data.MissingServicePacks.HasValue) record.SetInt32(3, _data.MissingServicePacks.Value);
            if (_data.LastMachineGroupName != null) record.SetString(4, _data.LastMachineGroupName);
            if (_data.EndOfLifeProducts.HasValue) record.SetInt32(5, _data.EndOfLifeProducts.Value);
            if (_data.AcEventsLastUploaded.HasValue) record.SetDateTime(6, _data.AcEventsLastUploaded.Value);

            return record;
        }

        #endregion

        #region Internal Properties

        #endregion

        #endregion

        #region Privates

        #region Private Methods
        #endregion

        #region Private Properties
        #endregion

        #region Private Structures
        #endregion

        #region Private Fields
        // SqlMetaData's for each column in order they are returned
        private static SqlMetaData[] _metadata = 
            new SqlMetaData[] 
            {
                new SqlMetaData("machineId", SqlDbType.Int),
                new SqlMetaData("installedPatches", SqlDbType.Int),
                new SqlMetaData("missingPatches", SqlDbType.Int),
                new SqlMetaData("missingServicePacks", SqlDbType.Int),
                new SqlMetaData("lastMachineGroupName", SqlDbType.NVarChar, 255),
                new SqlMetaData("endOfLifeProducts", SqlDbType.Int),
                new SqlMetaData("acEventsLastUploaded", SqlDbType.DateTime2),
                
            };
        #endregion

        #region Private Constants
        #endregion

        #endregion
    }
}
