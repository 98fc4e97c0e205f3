#pragma warning disable 1591

namespace MELRERO.Data.Protect.Machines.DbAccess {
    using System;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.CodeDom.Compiler;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Implements the KeyCapsule for the <see cref="DirectoryServerAccessor">DirectoryServer</see> table.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class DirectoryServerKey : KeyBase {
        private readonly int _id;

        internal DirectoryServerKey(int id) {
            _id = id;
        }
        internal int Id { get { return _id; } }
        
        public override string ToString() {
            return String.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }
    }
}
#pragma warning restore 1591
