using MELRERO.Data.DbAccessLayer;
using System;
using System.CodeDom.Compiler;
using System.Globalization;

namespace MELRERO.Data.Protect.Deployments.StatusUpdates.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class MachineDeploymentStatusUpdateKey : KeyBase
    {
        private readonly Int32 _id;
        
        internal MachineDeploymentStatusUpdateKey(Int32 id)
        {
            _id = id;
        }
        
        internal Int32 Id 
        {
            get { return _id; }
        }

        public override String ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }
    }
}
