namespace MELRERO.Data.Protect.Policies.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Globalization;
    using MELRERO.Data.DbAccessLayer;

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class RebootOptionsPartKey : KeyBase
    {
        private readonly Guid _partId;

        /// <summary>
        /// Makes key for MELRERO.Data.Protect.Policies.DbAccess.RebootOptionsPartAccessor
        /// </summary>
        internal RebootOptionsPartKey(Guid partId)
        {
            _partId = partId;
        }

        /// <summary>
        /// Gets the PartId component.
        /// </summary>
        internal Guid PartId
        {
            get { return _partId; }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "PartId='{0}'", this.PartId);
        }
    }
}
