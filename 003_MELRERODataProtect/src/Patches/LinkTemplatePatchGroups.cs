/*
 * Links a patch group to a scan template and writes that link to the database. The data lives in
 * an accessor, which is either created fresh with TpID -1 or taken from a loaded row. TpID decides
 * what persistence does. Save inserts only when TpID is below 1, and Delete removes a row only
 * when it is 1 or more. Delete finds the row by the patch group and scan template pair.
 */
using MELRERO.Data.DbAccessLayer;
using System.Collections.Generic;
using Accessor = MELRERO.Data.Protect.Patches.DbAccess.LinkTemplatePatchGroupsAccessor;
using PersistManager = MELRERO.Data.Protect.Patches.DbAccess.LinkTemplatePatchGroupsPersistManager;
using PrimaryKey = MELRERO.Data.Protect.Patches.DbAccess.LinkTemplatePatchGroupsKey;

namespace MELRERO.Data.Protect.Patches
{
    public sealed class LinkTemplatePatchGroups
    {
        /// <summary>
        /// All state lives here, and the properties read it directly, so a changed ScanTemplateId
        /// is what Save inserts and what Delete keys on.
        /// </summary>
        readonly Accessor _accessor;

        public LinkTemplatePatchGroups(int patchGroupId, int scanTemplateId)
        {
            _accessor = new Accessor
            {
                TpID = -1, // Unsaved identifier, will be updated after a successful save.
                TppgrpID = patchGroupId,
                TpscantID = scanTemplateId
            };
        }

        /// <summary>
        /// Wraps a row read from the database; TpID is whatever was loaded.
        /// </summary>
        internal LinkTemplatePatchGroups(Accessor accessor)
        {
            _accessor = accessor;
        }

        public int Id
        {
            get { return _accessor.TpID; }
        }

        public int PatchGroupId
        {
            get { return _accessor.TppgrpID; }
        }

        public int ScanTemplateId
        {
            get { return _accessor.TpscantID; }
            // Changing this also changes the key Delete builds, because that key is rebuilt from
            // the accessor fields on each call.
            internal set { _accessor.TpscantID = value; }
        }

        #region ETL

        internal static IList<LinkTemplatePatchGroups> Bind(IReadOnlyCollection<Accessor> links)
        {
            // The capacity is preset from Count, and an empty input gives an empty list.
            IList<LinkTemplatePatchGroups> coll = new List<LinkTemplatePatchGroups>(links.Count);
            foreach (var link in links)
                coll.Add(new LinkTemplatePatchGroups(link));
            return coll;
        }

        internal void Delete(Connection connection)
        {
            if (_accessor.TpID < 1)
                return; // NOTE: If this is a brand new link, we have nothing to do.
            var manager = new PersistManager(connection);
            // The row is keyed by patch group and scan template, not by TpID; for example, group 4
            // and template 9 give the key (4, 9).
            manager.DeleteObject(new PrimaryKey(_accessor.TppgrpID, _accessor.TpscantID));
        }

        internal void Save(Connection connection)
        {
            if (_accessor.TpID >= 1)
                return; // NOTE: If this link is already saved, we have nothing to do.
            var manager = new PersistManager(connection);
            // Inserts the accessor as it stands; nothing in this method changes TpID afterward.
            manager.InsertObject(_accessor);
        }

        #endregion ETL
    }
}
