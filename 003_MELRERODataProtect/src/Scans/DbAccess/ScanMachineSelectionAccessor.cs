using System;

namespace MELRERO.Data.Protect.Scans.DbAccess {
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ScanMachineSelectionAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase {
        internal struct DataCapsule {
            internal System.Nullable<int> Id;
            internal System.Nullable<int> MachineId;
            internal System.Nullable<int> ScanId;
        }

        internal DataCapsule _data;
        private const int IdColumnIndex = 0;
        private const int MachineIdColumnIndex = 1;
        private const int ScanIdColumnIndex = 2;
        public ScanMachineSelectionAccessor() {
        }
        internal int Id {
            get {
                return ((int)(_data.Id.Value));
            }
        }

        /// <summary>Gets the Row's MachineId for a record in the database.</summary>
        internal int MachineId {
            get {
                return ((int)(_data.MachineId.Value));
            }
        }

        /// <summary>Gets the Row's ScanId for a record in the database.</summary>
        internal int ScanId {
            get {
                return ((int)(_data.ScanId.Value));
            }
        }

        /// <summary>Bind the current data reader row to the current instance.</summary>
        /// <param name="reader">The data reader to bind from.</param>
        /// <exception cref="System.ArgumentNullException">
        ///   <paramref name="reader" /> is <see langword="null" />.</exception>
        protected override void Bind(System.Data.SqlClient.SqlDataReader reader) {
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }

            _data.Id = new System.Nullable<int>(reader.GetInt32(0));
            _data.MachineId = new System.Nullable<int>(reader.GetInt32(1));
            _data.ScanId = new System.Nullable<int>(reader.GetInt32(2));
        }
    }
}
