/*
 * Groups three read-only accessor collections given at construction so they can be passed around
 * together, and exposes each one unchanged through its own internal property.
 */
namespace MELRERO.Data.Protect.Scans.DbAccess
{
    using System.Collections.Generic;
    using MELRERO.Data.Protect.Emails.DbAccess;
    using MELRERO.Data.Protect.Patches.DbAccess;

    internal sealed class ScanTemplateRelationsModel
    {
        private readonly IReadOnlyCollection<LinkEmailRecScanTemplateAccessor> _emailList;
        private readonly IReadOnlyCollection<LinkTemplatePatchGroupsAccessor> _patchGroupLinks;
        private readonly IReadOnlyCollection<PatchGroupAccessor> _patchGroupList;

        /// <summary>
        /// Each collection is stored by reference with no null check, so a null argument comes back
        /// as null from its property; note that the parameter order differs from the field order.
        /// </summary>
        internal ScanTemplateRelationsModel(IReadOnlyCollection<PatchGroupAccessor> patchGroupList, IReadOnlyCollection<LinkEmailRecScanTemplateAccessor> emailList, IReadOnlyCollection<LinkTemplatePatchGroupsAccessor> patchGroupLinks)
        {
            _patchGroupList = patchGroupList;
            _emailList = emailList;
            _patchGroupLinks = patchGroupLinks;
        }

        internal IReadOnlyCollection<LinkEmailRecScanTemplateAccessor> EmailList => _emailList;

        internal IReadOnlyCollection<LinkTemplatePatchGroupsAccessor> PatchGroupLinks => _patchGroupLinks;

        internal IReadOnlyCollection<PatchGroupAccessor> PatchGroupList => _patchGroupList;
    }
}
