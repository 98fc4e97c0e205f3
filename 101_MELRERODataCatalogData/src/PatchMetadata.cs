/*
 * Describes one catalog patch: identity, bulletin, KB, severity, name and type, plus lists of
 * affected products, file tests and registry test ids that are filled in after construction. Each
 * list starts as null and is created on its first add with room for two items. Its getter returns
 * the live list, or an empty array when nothing was added, so readers never see null. Release
 * date, replacement id and guidance comment are set later by code in this assembly, while severity
 * and update time are publicly writable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Data.CatalogData
{
    [DebuggerDisplay("KB = {KB}, Name = {Name}")]
    public sealed class PatchMetadata
    {
        public PatchMetadata(
            Guid patchUid,
            Assessment.Bulletin bulletin,
            string kb,
            int severityId,
            string name,
            KnownPatchType patchType)
        {
            // Bulletin and a non-empty KB are required; name is stored unchecked and may be null.
            Argument.NotNull(bulletin, nameof(bulletin));
            Argument.NotNullOrEmpty(kb, nameof(kb));

            _patchUid = patchUid;
            _kb = kb;
            _severityId = severityId;
            _bulletin = bulletin;
            _name = name;
            _patchType = patchType;
        }

        public IReadOnlyList<AffectedProduct> AffectedProducts => (IReadOnlyList<AffectedProduct>)_affectedProducts ?? Array.Empty<AffectedProduct>();
        public Bulletin Bulletin => _bulletin;
        public string GuidanceComment
        {
            get => _guidanceComment;
            internal set => _guidanceComment = value;
        }
        public IReadOnlyList<FileTest> FileTests => (IReadOnlyList<FileTest>)_fileTests ?? Array.Empty<FileTest>();
        /// <summary>
        /// Computed on first read and cached in the nullable field; a patch id that isn't
        /// recognised as a catalog id counts as custom.
        /// </summary>
        public bool IsCustom => _isCustom ??= !PatchIdentifierExtensions.IsCatalogId(_patchUid);
        public string KB => _kb;
        public string Name => _name;
        public KnownPatchType PatchType => _patchType;
        public Guid PatchUid => _patchUid;
        public IReadOnlyList<int> RegistryTests => (IReadOnlyList<int>)_changedRegKeys ?? Array.Empty<int>();
        public DateTime? Released
        {
            get => _released;
            internal set => _released = value;
        }
        public int ReplacedById
        {
            get => _replacedById;
            internal set => _replacedById = value;
        }
        /// <summary>
        /// Publicly settable, unlike the internal setters above, so any caller may change it after
        /// construction.
        /// </summary>
        public int SeverityId
        {
            get => _severityId;
            set => _severityId = value;
        }
        public DateTime Updated
        {
            get => _updated;
            set => _updated = value;
        }
        public void AddAffectedProduct(AffectedProduct affectedProduct)
        {
            Argument.NotNull(affectedProduct, nameof(affectedProduct));
            _affectedProducts ??= new List<AffectedProduct>(2);
            _affectedProducts.Add(affectedProduct);
        }

        public void AddFileTest(AssessmentFile assessmentFile, bool required, bool mustNotExist, string expectedVersion)
        {
            Argument.NotNull(assessmentFile, nameof(assessmentFile));
            Argument.NotNull(expectedVersion, nameof(expectedVersion));

            _fileTests ??= new List<FileTest>(2);
            _fileTests.Add(new FileTest(assessmentFile, required, mustNotExist, expectedVersion));
        }

        /// <summary>
        /// Ids are appended as given, and duplicates are kept.
        /// </summary>
        public void AddRegistryKey(int id)
        {
            _changedRegKeys ??= new List<int>(2);
            _changedRegKeys.Add(id);
        }

        /// <summary>
        /// Adds one FileTest for each branch version, all sharing the same file and flags, so three
        /// versions give three tests. An empty list adds none but still creates the list, which
        /// FileTests then returns as empty.
        /// </summary>
        internal void AddFileTest(AssessmentFile assessmentFile, bool required, bool mustNotExist, IReadOnlyList<string> branchVersions)
        {
            Argument.NotNull(assessmentFile, nameof(assessmentFile));
            Argument.NotNull(branchVersions, nameof(branchVersions));

            _fileTests ??= new List<FileTest>(2);
            foreach (var version in branchVersions)
                _fileTests.Add(new FileTest(assessmentFile, required, mustNotExist, version));
        }

        private readonly Assessment.Bulletin _bulletin;
        private readonly string _kb;
        private readonly string _name;
        private readonly KnownPatchType _patchType;
        private readonly Guid _patchUid;
        private List<AffectedProduct> _affectedProducts;
        private List<int> _changedRegKeys;
        private string _guidanceComment;
        private List<FileTest> _fileTests;
        private bool? _isCustom;
        private DateTime? _released;
        private int _replacedById;
        private int _severityId;
        private DateTime _updated;
    }
}
