#pragma warning disable 1591

namespace MELRERO.Data.Protect.Machines.DbAccess {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.CodeDom.Compiler;
    using System.Security.Permissions;
    using System.Linq;
    using System.Xml.Serialization;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Implements the Accessor for the <see cref="DirectoryServerAccessor">DirectoryServer</see> table.
    /// </summary>
 
    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class DirectoryServerAccessor : AccessorBase {
        
        #region Properties

        internal int Id {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }
        internal string Name {
            get { return _data.Name; }
            set {
                Validation.ValidateParameter(value, "name", NameLength);
                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }
        
        internal bool IsNameModified() {
            return GetFieldModified(NameColumnIndex);
        }

        #endregion
        #region Methods

        protected override void Bind(SqlDataReader reader) {
            if (reader == null)
                throw new ArgumentNullException("reader");
            _data.Id = reader.GetInt32(0);
            _data.Name = reader.GetString(1);
        }
        
        protected override string[] ValidateNullFields() {
            List<String> columns = new List<String>();
            if (_data.Name == null) columns.Add("name");
            return columns.ToArray();
        }
        #endregion

        #region Constants

        private const int NumberOfColumns = 2;

        private const int IdColumnIndex = 0;
        private const int NameColumnIndex = 1;

    internal const int NameLength = 255;        

        #endregion    

        #region Capsule
        internal DataCapsule _data;
        internal struct DataCapsule {
            internal int? Id;
            internal string Name;
        }
        #endregion

        public DirectoryServerAccessor() : base(NumberOfColumns) {
        }
    }
}
#pragma warning restore 1591
