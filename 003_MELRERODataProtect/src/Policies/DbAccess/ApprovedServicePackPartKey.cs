#pragma warning disable 1591  // Disable warning on missing comments.
using System;
using MELRERO.Data.DbAccessLayer;
using System.Globalization;


namespace MELRERO.Data.Protect.Policies.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed  class ApprovedServicePackPartKey : KeyBase 
    {
        private readonly  Guid _partId;

        internal ApprovedServicePackPartKey(  Guid  partId  )
        {
            _partId = partId;
        }

        internal  Guid PartId
        {
            get { return _partId; }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                    @"PartId='{0}'",
                    _partId);
        }
    }
}
#pragma warning restore 1591  // Restore warning on missing comments.
