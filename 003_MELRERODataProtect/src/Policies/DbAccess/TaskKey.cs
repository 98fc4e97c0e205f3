#pragma warning disable 1591  // Disable warning on missing comments.
using System;
using MELRERO.Data.DbAccessLayer;
using System.Globalization;


namespace MELRERO.Data.Protect.Policies.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed  class TaskKey : KeyBase 
    {
        private readonly  Guid _id;

        internal TaskKey(  Guid  id  )
        {
            _id = id;
        }

        internal  Guid Id
        {
            get { return _id; }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                    @"Id='{0}'",
                    _id);
        }
    }
}
#pragma warning restore 1591  // Restore warning on missing comments.
