/*
 * Holds one bulletin's id, texts and dates, together with the patches filed under it, keyed by
 * patch uid. Callers build the bulletin and then add patches with AddOrUpdatePatch. PatchMetadata
 * hands out a read-only view of that same dictionary, so patches added later also show through it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.Data.CatalogData.Assessment
{
    public sealed class Bulletin
    {
        private readonly String _bulletinId;
        private readonly Boolean _isCustom;
        private readonly Dictionary<Guid, PatchMetadata> _patchMetadata;
        private String _bulletinUrl;
        private DateTime? _posted;
        private DateTime? _revised;
        private String _summary;
        private String _title;

        /// <summary>
        /// Shorthand for a bulletin that is not custom.
        /// </summary>
        public Bulletin(String bulletinId, String title, String summary) : this(bulletinId, title, summary, false)
        {
        }

        public Bulletin(String bulletinId, String title, String summary, Boolean isCustom)
        {
            _bulletinId = bulletinId;
            _isCustom = isCustom;
            _summary = summary;
            _title = title;
            _patchMetadata = new Dictionary<Guid, PatchMetadata>();
        }

        public String BulletinId         => _bulletinId;

        public String BulletinUrl        { get { return _bulletinUrl; } internal set { _bulletinUrl = value; } }

        public Boolean IsCustom          => _isCustom;

        public IReadOnlyDictionary<Guid, PatchMetadata> PatchMetadata  => _patchMetadata;

        /// <summary>
        /// Unlike the other dates and texts, Posted has a public setter, so it can be set from
        /// outside this assembly.
        /// </summary>
        public DateTime? Posted          { get { return _posted; } set { _posted = value; } }

        public DateTime? Revised         { get { return _revised; } internal set { _revised = value; } }

        public String Summary            { get { return _summary; } internal set { _summary = value; } }

        public String Title              { get { return _title; } internal set { _title = value; } }

        /// <summary>
        /// A patch whose PatchUid is already stored replaces the earlier entry, so each uid keeps
        /// only its latest metadata. A null patch is rejected by the argument check before the
        /// dictionary is touched.
        /// </summary>
        public void AddOrUpdatePatch(PatchMetadata newPatch)
        {
            Argument.NotNull(newPatch, "newPatch");
            _patchMetadata[newPatch.PatchUid] = newPatch;
        }

        override public String ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "BulletinId: {1}{0}, Summary: {2}{0}, Title: {3}{0}, Patches Count: {4}", Environment.NewLine, _bulletinId, _summary, _title, _patchMetadata.Count);
        }
    }
}
