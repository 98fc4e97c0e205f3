/*
 * Gathers, for one patch, what a report shows about it. Bulletin id, title and summary come from
 * its bulletin; file tests and dates come from its metadata; the superseding bulletin comes from
 * the replacing patch. Most properties read straight through to the patch metadata, while registry
 * entries are resolved once, at construction, against the catalog model.
 */
using System;

using MELRERO.Core;
using MELRERO.Core.Collections.Generic;

using IReadOnlyFileChangeList = System.Collections.Generic.IReadOnlyList<MELRERO.Data.CatalogData.Assessment.FileTest>;
using IReadOnlyRegistryEntries = System.Collections.Generic.IReadOnlyList<MELRERO.Data.CatalogData.Assessment.RegistryDetails>;

namespace MELRERO.Data.CatalogData.Assessment
{
    public sealed class PatchInformation
    {
        private readonly PatchMetadata _patchMetadata;

        private readonly IReadOnlyRegistryEntries _registryValues;

        private readonly PatchMetadata _replacementPatch;

        internal PatchInformation(PatchMetadata patchMetadata, PatchMetadata replacementPatch, WindowsPatchCatalog model)
        {
            _patchMetadata = patchMetadata;
            _replacementPatch = replacementPatch;
            // A patch with no registry tests gets a shared empty array and the model is not
            // consulted. Otherwise the model resolves the tests into registry details.
            _registryValues = _patchMetadata.RegistryTests.Count == 0 ? Array.Empty<RegistryDetails>() : model.FindRegistryDetails(_patchMetadata.RegistryTests);
        }

        public string BulletinId                    => _patchMetadata.Bulletin.BulletinId;

        public IReadOnlyFileChangeList FileChanges  => _patchMetadata.FileTests;

        public string ItemId                        => _patchMetadata.KB;

        public PatchMetadata PatchMetadata          => _patchMetadata;

        public string PatchName                     => _patchMetadata.Name;

        public IReadOnlyRegistryEntries RegistryValues => _registryValues;

        public DateTime? ReleaseDate                => _patchMetadata.Released;

        public string Summary                       => _patchMetadata.Bulletin.Summary;

        /// <summary>
        /// Returns an empty string, not null, when no replacement patch was given.
        /// </summary>
        public string SupersededByBulletin          => _replacementPatch == null ? String.Empty : _replacementPatch.Bulletin.BulletinId;

        public string Title                         => _patchMetadata.Bulletin.Title;

        public DateTime UpdatedOn                   => _patchMetadata.Updated;
    }
}
