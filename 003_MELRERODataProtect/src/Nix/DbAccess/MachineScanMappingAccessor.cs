using System;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    /// <summary>
    /// Describes how to access fields and classify columns for the Nix.MachineScanMapping object.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class MachineScanMappingAccessor : ReadOnlyAccessorBase
    {
        #region Member fields and constructor
        internal DataCapsule _data;

        private const int MachineIdColumnIndex = 0;
        private const int ScanMachineIdColumnIndex = 1;
        private const int ScanIdColumnIndex = 2;
        private const int NixOSIdColumnIndex = 3;

        /// <summary>
        /// Constructor
        /// </summary>
        public MachineScanMappingAccessor()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the contents of the MachineId field in the capsule.
        /// </summary>
        internal int MachineId
        {
            get
            {
                return _data.MachineId.Value;
            }
        }

        /// <summary>
        /// Gets the contents of the ScanMachineId field in the capsule.
        /// </summary>
        internal int ScanMachineId
        {
            get
            {
                return _data.ScanMachineId.Value;
            }
        }

        /// <summary>
        /// Gets the contents of the ScanId field in the capsule.
        /// </summary>
        internal int ScanId
        {
            get
            {
                return _data.ScanId.Value;
            }
        }

        /// <summary>
        /// Gets the contents of the NixOSId field in the capsule.
        /// </summary>
        internal Guid? NixOSId
        {
            get
            {
                return _data.NixOSId;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Binds the values read while iterating over a sqlDataReader to a specific capsule,
        /// which gets loaded into the accessor instance.
        /// </summary>
        protected override void Bind(SqlDataReader reader)
        {
            if (null == reader)
                throw new ArgumentNullException("reader");

            _data.MachineId = reader.GetInt32(MachineIdColumnIndex);
            _data.ScanMachineId = reader.GetInt32(ScanMachineIdColumnIndex);
            _data.ScanId = reader.GetInt32(ScanIdColumnIndex);
            _data.NixOSId = reader.IsDBNull(NixOSIdColumnIndex) ?(Guid?)null : reader.GetGuid(NixOSIdColumnIndex);
        }
        #endregion

        #region Internal structures
        internal struct DataCapsule {
            internal Nullable<System.Int32> MachineId;
            internal Nullable<System.Int32> ScanMachineId;
            internal Nullable<System.Int32> ScanId;
            internal Nullable<System.Guid> NixOSId;
        } // struct DataCapsule
        #endregion
    }
}
