#pragma warning disable 1591

namespace MELRERO.Data.Services.Machines.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using MELRERO.Core;
    using MELRERO.Core.Diagnostics;
    using MELRERO.Data.DbAccessLayer;
    using Microsoft.SqlServer.Server;
    using CodeGenHelpers = MELRERO.Data.DbAccessLayer.CodeGenHelpers;


    /// <summary>
    /// Implementation of the 'Platform' DAC.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PlatformAccessor : MutableAccessorBase
    {
        #region Accessor struct

        internal struct DataCapsule
        {
            internal Int32? Id;
            internal Byte? OSType;
            internal Byte? Architecture;
            internal String Distribution;
            internal String PlatformVersion;
        }

        #endregion


        // ----- Properties for accessing the data -----
        internal DataCapsule _data;


        internal Int32 Id
        {
            get { return this._data.Id.Value; }
            set { this._data.Id = value; }
        }


        internal Byte OSType
        {
            get { return this._data.OSType.Value; }
            set { this._data.OSType = value; }
        }


        internal Byte Architecture
        {
            get { return this._data.Architecture.Value; }
            set { this._data.Architecture = value; }
        }


        internal String Distribution
        {
            get { return this._data.Distribution; }
            set
            {
                Validation.ValidateNullableParameter(value, "Distribution", 100);
                this._data.Distribution = value;
            }
        }


        internal String PlatformVersion
        {
            get { return this._data.PlatformVersion; }
            set
            {
                Validation.ValidateNullableParameter(value, "PlatformVersion", 100);
                this._data.PlatformVersion = value;
            }
        }


        #region Protected methods

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            this._data.Id = reader.GetInt32(IdColumnIndex);
            this._data.OSType = reader.GetByte(OSTypeColumnIndex);
            this._data.Architecture = reader.GetByte(ArchitectureColumnIndex);
            this._data.Distribution = (reader.IsDBNull(DistributionColumnIndex))
                                              ? null
                                              : reader.GetString(DistributionColumnIndex);
            this._data.PlatformVersion = (reader.IsDBNull(PlatformVersionColumnIndex))
                                              ? null
                                              : reader.GetString(PlatformVersionColumnIndex);
        }


        protected override String[] ValidateNullFields()
        {
            var badFields = new List<String>();
            if (this._data.OSType == null)
                badFields.Add("OSType");
            if (this._data.Architecture == null)
                badFields.Add("Architecture");

            return badFields.ToArray();
        }

        #endregion


        #region Internal methods

        internal SqlDataRecord ToSqlDataRecord()
        {
            var record = new SqlDataRecord(_metadata);
            if (this._data.Id != null)
                record.SetInt32(IdColumnIndex, this._data.Id.Value);
            record.SetByte(OSTypeColumnIndex, this._data.OSType.Value);
            record.SetByte(ArchitectureColumnIndex, this._data.Architecture.Value);
            if (this._data.Distribution != null)
                record.SetString(DistributionColumnIndex, this._data.Distribution);
            if (this._data.PlatformVersion != null)
                record.SetString(PlatformVersionColumnIndex, this._data.PlatformVersion);
            return record;
        }


        #endregion


        #region Ctors

        public PlatformAccessor()
        {
            // Nothing needed here yet...
        }

        #endregion

        #region Private fields

        private const Int32 NumberOfColumns = 5;

        private const Int32 IdColumnIndex = 0;
        private const Int32 OSTypeColumnIndex = 1;
        private const Int32 ArchitectureColumnIndex = 2;
        private const Int32 DistributionColumnIndex = 3;
        private const Int32 PlatformVersionColumnIndex = 4;

        internal const Int32 DistributionLength = 100;
        internal const Int32 PlatformVersionLength = 100;

        private static SqlMetaData[] _metadata = new[]
        {
            new SqlMetaData("Id", SqlDbType.Int),
            new SqlMetaData("OSType", SqlDbType.TinyInt),
            new SqlMetaData("Architecture", SqlDbType.TinyInt),
            new SqlMetaData("Distribution", SqlDbType.NVarChar, 100),
            new SqlMetaData("PlatformVersion", SqlDbType.NVarChar, 100)
        };

        #endregion
    }
}
