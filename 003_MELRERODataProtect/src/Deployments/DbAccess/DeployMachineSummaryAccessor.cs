#pragma warning disable 1591

namespace MELRERO.Data.Protect.Deployments.DbAccess {
    
    /// <summary>
    /// There are no comments for DeployMachineSummaryAccessor in the schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeployMachineSummaryAccessor : global::MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase {
        /// <summary>
        /// These indexes must match the column order of the SELECT in
        /// DeployMachineSummaryPersistManager; reordering either side breaks binding.
        /// </summary>
        private const int SmachIDColumnIndex = 0;

        private const int SmachmmKeyColumnIndex = 1;

        private const int SmachDomainNameColumnIndex = 2;

        private const int SmachNameColumnIndex = 3;

        private const int IpAddressColumnIndex = 4;

        private const int SmachMachineTypeColumnIndex = 5;

        private const int TotalPatchesColumnIndex = 6;

        private const int DsilpdIDColumnIndex = 7;

        /// <summary>
        /// Every field is nullable so an unbound instance can be told apart from one that holds
        /// zeros. Reading a property before Bind throws InvalidOperationException.
        /// </summary>
        internal DataCapsule _data;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public DeployMachineSummaryAccessor() {
        }
        
        /// <summary>
        /// There are no comments for SmachID in the schema.
        /// </summary>
        internal int SmachID {
            get {
                return _data.SmachID.Value;
            }
        }
        
        /// <summary>
        /// There are no comments for SmachmmKey in the schema.
        /// </summary>
        internal int SmachmmKey {
            get {
                return _data.SmachmmKey.Value;
            }
        }
        
        /// <summary>
        /// There are no comments for SmachDomainName in the schema.
        /// </summary>
        internal string SmachDomainName {
            get {
                return _data.SmachDomainName;
            }
        }
        
        /// <summary>
        /// There are no comments for SmachName in the schema.
        /// </summary>
        internal string SmachName {
            get {
                return _data.SmachName;
            }
        }
        
        /// <summary>
        /// There are no comments for IpAddress in the schema.
        /// </summary>
        internal byte[] IpAddress {
            get {
                // Raw bytes from the column, with no copying; null when the database value is
                // NULL.
                return _data.IpAddress;
            }
        }
        
        /// <summary>
        /// There are no comments for SmachMachineType in the schema.
        /// </summary>
        internal int SmachMachineType {
            get {
                return _data.SmachMachineType.Value;
            }
        }
        
        /// <summary>
        /// There are no comments for TotalPatches in the schema.
        /// </summary>
        internal int TotalPatches {
            get {
                // The COUNT of scan items this machine has in the deployment. Because of the GROUP
                // BY it is at least 1 for every row returned.
                return _data.TotalPatches.Value;
            }
        }
        
        /// <summary>
        /// There are no comments for DsilpdID in the schema.
        /// </summary>
        internal int DsilpdID {
            get {
                return _data.DsilpdID.Value;
            }
        }

        /// <summary>
        /// Transfers SqlDataReader data into an instance of this class
        /// </summary>
        /// <param name="reader">A data reader with cursor in a valid position</param>
        protected override void Bind(global::System.Data.SqlClient.SqlDataReader reader) {
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            _data.SmachID = reader.GetInt32(SmachIDColumnIndex);
            _data.SmachmmKey = reader.GetInt32(SmachmmKeyColumnIndex);
            // Domain name and IP address are the only columns read as nullable. Every other column
            // must be non-NULL, or GetInt32 or GetString throws.
            _data.SmachDomainName = reader.IsDBNull(SmachDomainNameColumnIndex) ? null : reader.GetString(SmachDomainNameColumnIndex);
            _data.SmachName = reader.GetString(SmachNameColumnIndex);
            _data.IpAddress = reader.IsDBNull(IpAddressColumnIndex) ? null : (byte[])reader.GetValue(IpAddressColumnIndex);
            _data.SmachMachineType = reader.GetInt32(SmachMachineTypeColumnIndex);
            _data.TotalPatches = reader.GetInt32(TotalPatchesColumnIndex);
            _data.DsilpdID = reader.GetInt32(DsilpdIDColumnIndex);
        }

        internal struct DataCapsule {
            internal global::System.Nullable<int> SmachID;

            internal global::System.Nullable<int> SmachmmKey;

            internal string SmachDomainName;

            internal string SmachName;

            internal byte[] IpAddress;

            internal global::System.Nullable<int> SmachMachineType;

            internal global::System.Nullable<int> TotalPatches;

            internal global::System.Nullable<int> DsilpdID;
        }
    }
}

#pragma warning restore 1591
