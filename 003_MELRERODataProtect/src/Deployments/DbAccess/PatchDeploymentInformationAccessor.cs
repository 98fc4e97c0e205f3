using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeploymentInformationAccessor : ReadOnlyAccessorBase
    {
        internal DataCapsule _data;
        // ▼▼▼ TokenReplace:ClassConstant03 ▼▼▼
        private const Int32 PatchIdColumnIndex = 0;
        // ▲▲▲ TokenReplace:ClassConstant03 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant04 ▼▼▼
        private const Int32 PatchQNumberColumnIndex = 1;
        // ▲▲▲ TokenReplace:ClassConstant04 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant05 ▼▼▼
        private const Int32 PatchBulletinIdColumnIndex = 2;
        // ▲▲▲ TokenReplace:ClassConstant05 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant06 ▼▼▼
        private const Int32 PatchUidColumnIndex = 3;
        // ▲▲▲ TokenReplace:ClassConstant06 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant07 ▼▼▼
        private const Int32 PspplidColumnIndex = 4;
        // ▲▲▲ TokenReplace:ClassConstant07 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant08 ▼▼▼
        private const Int32 CatalogPatchIdColumnIndex = 5;
        // ▲▲▲ TokenReplace:ClassConstant08 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant09 ▼▼▼
        private const Int32 SpNameColumnIndex = 6;
        // ▲▲▲ TokenReplace:ClassConstant09 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant10 ▼▼▼
        private const Int32 ProdNameColumnIndex = 7;
        // ▲▲▲ TokenReplace:ClassConstant10 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant11 ▼▼▼
        private const Int32 SmachNameColumnIndex = 8;
        // ▲▲▲ TokenReplace:ClassConstant11 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant12 ▼▼▼
        private const Int32 IsAgentColumnIndex = 9;
        // ▲▲▲ TokenReplace:ClassConstant12 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant13 ▼▼▼
        private const Int32 SmachIdColumnIndex = 10;
        // ▲▲▲ TokenReplace:ClassConstant13 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant14 ▼▼▼
        private const Int32 MachineIdColumnIndex = 11;
        // ▲▲▲ TokenReplace:ClassConstant14 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant15 ▼▼▼
        private const Int32 IpAddressColumnIndex = 12;
        // ▲▲▲ TokenReplace:ClassConstant15 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant16 ▼▼▼
        private const Int32 SmachMachineTypeColumnIndex = 13;
        // ▲▲▲ TokenReplace:ClassConstant16 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant17 ▼▼▼
        private const Int32 ItemIdColumnIndex = 14;
        // ▲▲▲ TokenReplace:ClassConstant17 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant18 ▼▼▼
        private const Int32 LanguageColumnIndex = 15;
        // ▲▲▲ TokenReplace:ClassConstant18 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant19 ▼▼▼
        private const Int32 ItemInstanceNameColumnIndex = 16;
        // ▲▲▲ TokenReplace:ClassConstant19 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant21 ▼▼▼
        private const Int32 IsServicePackColumnIndex = 17;
        // ▲▲▲ TokenReplace:ClassConstant21 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant23 ▼▼▼
        private const Int32 PatchTypeColumnIndex = 18;
        // ▲▲▲ TokenReplace:ClassConstant23 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant25 ▼▼▼
        private const Int32 PatchBulletinDateColumnIndex = 19;
        // ▲▲▲ TokenReplace:ClassConstant25 ▲▲▲
        // ▼▼▼ TokenReplace:ClassConstant26 ▼▼▼
        private const Int32 DsilIDColumnIndex = 20;
        // ▲▲▲ TokenReplace:ClassConstant26 ▲▲▲
        #region Nested Types

        // ▼▼▼ TokenReplace:DataCapsuleStruct ▼▼▼
        internal struct DataCapsule
        {
            internal Int32? PatchId;
            internal String PatchQNumber;
            internal String PatchBulletinId;
            internal Guid? PatchUid;
            internal Int32? Pspplid;
            internal Byte[] CatalogPatchId;
            internal String SpName;
            internal String ProdName;
            internal String SmachName;
            internal Boolean? IsAgent;
            internal Int32? SmachId;
            internal Int32? MachineId;
            internal Byte[] IpAddress;
            internal Int32? SmachMachineType;
            internal Int64? ItemId;
            internal Int32? Language;
            internal String ItemInstanceName;
            internal Boolean? IsServicePack;
            internal Int32? PatchType;
            internal DateTime? PatchBulletinDate;
            internal Int64? DsilID;
        }
        // ▲▲▲ TokenReplace:DataCapsuleStruct ▲▲▲
        #endregion
        // ▼▼▼ TokenReplace:Constructor ▼▼▼
        public PatchDeploymentInformationAccessor()
        {
        }
        // ▲▲▲ TokenReplace:Constructor ▲▲▲
        #region Properties
        // ▼▼▼ TokenReplace:ReadOnlyProperty ▼▼▼
        internal Int32 PatchId
        {
            get
            {  
                return _data.PatchId.Value;
            }
        }

        internal String PatchQNumber
        {
            get
            {  
                return _data.PatchQNumber;
            }
        }

        internal String PatchBulletinId
        {
            get
            {  
                return _data.PatchBulletinId;
            }
        }

        internal Guid? PatchUid
        {
            get
            {  
                return _data.PatchUid;
            }
        }

        internal Int32 Pspplid
        {
            get
            {  
                return _data.Pspplid.Value;
            }
        }

        internal Byte[] CatalogPatchId
        {
            get
            {  
                return _data.CatalogPatchId;
            }
        }

        internal String SpName
        {
            get
            {  
                return _data.SpName;
            }
        }

        internal String ProdName
        {
            get
            {  
                return _data.ProdName;
            }
        }

        internal String SmachName
        {
            get
            {  
                return _data.SmachName;
            }
        }

        internal Boolean IsAgent
        {
            get
            {  
                return _data.IsAgent.Value;
            }
        }

        internal Int32 SmachId
        {
            get
            {  
                return _data.SmachId.Value;
            }
        }

        internal Int32 MachineId
        {
            get
            {  
                return _data.MachineId.Value;
            }
        }

        internal Byte[] IpAddress
        {
            get
            {  
                return _data.IpAddress;
            }
        }

        internal Int32 SmachMachineType
        {
            get
            {  
                return _data.SmachMachineType.Value;
            }
        }

        internal Int64 ItemId
        {
            get
            {  
                return _data.ItemId.Value;
            }
        }

        internal Int32? Language
        {
            get
            {  
                return _data.Language;
            }
        }

        internal String ItemInstanceName
        {
            get
            {  
                return _data.ItemInstanceName;
            }
        }

        internal Boolean IsServicePack
        {
            get
            {  
                return _data.IsServicePack.Value;
            }
        }

        internal Int32? PatchType
        {
            get
            {  
                return _data.PatchType;
            }
        }

        internal DateTime? PatchBulletinDate
        {
            get
            {  
                return _data.PatchBulletinDate;
            }
        }

        internal Int64 DsilID
        {
            get
            {  
                return _data.DsilID.Value;
            }
        }
        // ▲▲▲ TokenReplace:ReadOnlyProperty ▲▲▲
        #endregion
        #region Methods
        // ▼▼▼ TokenReplace:BindMethod ▼▼▼
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            _data.PatchId = reader.GetInt32(PatchIdColumnIndex);
            _data.PatchQNumber = reader.GetString(PatchQNumberColumnIndex);
            _data.PatchBulletinId = reader.GetString(PatchBulletinIdColumnIndex);
            _data.PatchUid = reader.IsDBNull(PatchUidColumnIndex) ? (Guid?) null : reader.GetGuid(PatchUidColumnIndex);
            _data.Pspplid = reader.GetInt32(PspplidColumnIndex);
            _data.CatalogPatchId = reader.IsDBNull(CatalogPatchIdColumnIndex) ? (Byte[]) null : (Byte[]) reader.GetValue(CatalogPatchIdColumnIndex);
            _data.SpName = reader.GetString(SpNameColumnIndex);
            _data.ProdName = reader.GetString(ProdNameColumnIndex);
            _data.SmachName = reader.GetString(SmachNameColumnIndex);
            _data.IsAgent = reader.GetBoolean(IsAgentColumnIndex);
            _data.SmachId = reader.GetInt32(SmachIdColumnIndex);
            _data.MachineId = reader.GetInt32(MachineIdColumnIndex);
            _data.IpAddress = reader.IsDBNull(IpAddressColumnIndex) ? (Byte[]) null : (Byte[]) reader.GetValue(IpAddressColumnIndex);
            _data.SmachMachineType = reader.GetInt32(SmachMachineTypeColumnIndex);
            _data.ItemId = reader.GetInt64(ItemIdColumnIndex);
            _data.Language = reader.IsDBNull(LanguageColumnIndex) ? (Int32?) null : reader.GetInt32(LanguageColumnIndex);
            _data.ItemInstanceName = reader.IsDBNull(ItemInstanceNameColumnIndex) ? (String) null : reader.GetString(ItemInstanceNameColumnIndex);
            _data.IsServicePack = reader.GetBoolean(IsServicePackColumnIndex);
            _data.PatchType = reader.IsDBNull(PatchTypeColumnIndex) ? (Int32?) null : reader.GetInt32(PatchTypeColumnIndex);
            _data.PatchBulletinDate = reader.IsDBNull(PatchBulletinDateColumnIndex) ? (DateTime?) null : reader.GetDateTime(PatchBulletinDateColumnIndex);
            _data.DsilID = reader.GetInt64(DsilIDColumnIndex);
        }
        // ▲▲▲ TokenReplace:BindMethod ▲▲▲
        #endregion
    }
}
