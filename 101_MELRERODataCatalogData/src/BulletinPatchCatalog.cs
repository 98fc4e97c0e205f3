/*
 * Builds the in-memory bulletin and patch catalog from two container parts. The first is an
 * encoded bulletins document that defines each bulletin, its patches, affected products and
 * service packs, file tests and registry tests. The second is a plain metadata document that then
 * fills in titles, dates, links and patch comments. Parse fills three tables (patches by uid,
 * bulletins by id, and a lookup from product/service-pack pairs to patches) before it builds the
 * catalog and runs ParseBulletinMetaData, which rejects metadata for any bulletin or patch the
 * first pass did not create. File tests resolve against a FilePatchCatalog, so that catalog must
 * be parsed first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Crypto;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Data.CatalogData
{
    public sealed class BulletinPatchCatalog
    {
        /// <summary>
        /// Maps each (product uid, service pack uid) key to patches; it gets an entry for every
        /// servicePack element read in Parse and for every AddAffectedServicePack call.
        /// </summary>
        readonly EditableLookup<AffectedProductKey, PatchMetadata> _affectedProducts;
        /// <summary>
        /// Parse creates this dictionary with OrdinalIgnoreCase, so ids that differ only in letter
        /// case count as the same bulletin.
        /// </summary>
        readonly Dictionary<string, Bulletin> _bulletins;
        /// <summary>
        /// Every patch read in Parse, keyed by the uid derived from its integer id;
        /// ParseBulletinMetaData looks patches up here, and WindowsPatchCatalog exposes and extends
        /// this same dictionary.
        /// </summary>
        readonly Dictionary<Guid, PatchMetadata> _patchesByUid;
        /// <summary>
        /// Handed in by the caller of Parse and returned unchanged by KBLinkFormat; nothing in this
        /// class formats it.
        /// </summary>
        readonly string _kbFormatUrl;

        BulletinPatchCatalog(
            EditableLookup<AffectedProductKey, PatchMetadata> affectedProducts, Dictionary<string, Bulletin> bulletins,
            Dictionary<Guid, PatchMetadata> patchesByUid, string kbFormatUrl)
        {
            _affectedProducts = affectedProducts;
            _bulletins = bulletins;
            _patchesByUid = patchesByUid;
            _kbFormatUrl = kbFormatUrl;
        }

        /// <summary>
        /// Returns the field itself, so changes made through it or through AddAffectedServicePack
        /// are seen by every holder.
        /// </summary>
        internal EditableLookup<AffectedProductKey, PatchMetadata> AffectedProducts
        {
            get
            {
                return _affectedProducts;
            }
        }

        public int BulletinCount
        {
            get
            {
                return _bulletins.Count;
            }
        }

        /// <summary>
        /// A live view over the dictionary's values, so bulletins added later through AddBulletin
        /// appear in it.
        /// </summary>
        public IEnumerable<Bulletin> Bulletins
        {
            get
            {
                return _bulletins.Values;
            }
        }

        public string KBLinkFormat
        {
            get
            {
                return _kbFormatUrl;
            }
        }

        internal Dictionary<Guid, PatchMetadata> PatchesByUid
        {
            get
            {
                return _patchesByUid;
            }
        }

        /// <summary>
        /// Uses the same static helper as Parse, so entries added after load are keyed the same way
        /// as parsed ones.
        /// </summary>
        public void AddAffectedServicePack(PatchMetadata newPatch, Guid productUid, Guid servicePackUid)
        {
            Argument.NotNull(newPatch, "newPatch");

            AddAffectedServicePack(newPatch, productUid, servicePackUid, _affectedProducts);
        }

        /// <summary>
        /// A bulletin whose id is already present (ignoring case) is logged as a warning and
        /// dropped, and the existing entry is kept.
        /// </summary>
        public void AddBulletin(Bulletin bulletin)
        {
            Argument.NotNull(bulletin, "bulletin");

            AddBulletin(bulletin, _bulletins);
        }

        /// <summary>
        /// Case-insensitive lookup that gives null for an unknown id, the same result
        /// ParseBulletinMetaData tests for.
        /// </summary>
        internal Bulletin FindBulletin(string bulletinId)
        {
            return _bulletins.GetValueOrDefault(bulletinId);
        }

        /// <summary>
        /// filePatchData must already hold every file id this document references, because each
        /// file element is resolved with the dictionary indexer, which throws KeyNotFoundException
        /// for an unknown id.
        /// </summary>
        internal static BulletinPatchCatalog Parse(VersionedContainerAccessor containerAccessor,
                                                   FilePatchCatalog filePatchData, string kbLinkFormat)
        {
            var patchesByUid = new Dictionary<Guid, PatchMetadata>(30293);
            var bulletinsById = new Dictionary<string, Bulletin>(8419, StringComparer.OrdinalIgnoreCase);
            var affectedProducts = new EditableLookup<AffectedProductKey, PatchMetadata>();

            using(Stream rootStream = containerAccessor.OpenPart("/assessment/bulletins.obf"))
            using(Stream contentStream = EncodedFile.GetDecodeStream(rootStream))
            using(XmlReader reader = contentStream.CreateContentOnly())
            {
                // Without a bulletins root the catalog comes back empty, and the metadata pass is
                // not run.
                if(!reader.ReadToDescendant("bulletins"))
                {
                    return new BulletinPatchCatalog(affectedProducts, bulletinsById, patchesByUid, kbLinkFormat);
                }

                reader.ReadToDescendant("bulletin");
                while(
                    reader.IsOnElement(
                                       "bulletin"))
                {
                    // The two empty strings are placeholders; the descriptive fields are assigned
                    // later in ParseBulletinMetaData. Interning makes repeated id, name and kb
                    // values share one string instance.
                    var bulletin = new Bulletin(string.Intern(reader.GetAttributeAsString("id")),
                                                String.Empty,
                                                String.Empty);
                    // If this id repeats an earlier bulletin, the dictionary keeps the earlier
                    // one, yet the loop below still attaches patches to this new object and still
                    // adds them to patchesByUid.
                    AddBulletin(bulletin, bulletinsById);
                    // Moves the reader back from any attribute node to the element, so
                    // ReadToDescendant searches the element's children.
                    reader.MoveToElement();
                    reader.ReadToDescendant("patch");
                    while(reader.IsOnElement("patch"))
                    {
                        // patchesByUid.Add below throws ArgumentException if two patch elements
                        // produce the same uid.
                        Guid patchUid = reader.GetAttributeAsInt32("id")
                                              .CreateUid();
                        string name = string.Intern(reader.GetAttributeAsString("name"));
                        string kb = string.Intern(reader.GetAttributeAsString("kb"));
                        // An absent severityId becomes 0, as does an absent replacedById below.
                        int severityId = reader.GetOptionalAttributeAsInt32("severityId").GetValueOrDefault();
                        // The integer is cast without a range check, so an id with no named
                        // KnownPatchType member is kept as its raw numeric value.
                        var patchType = (KnownPatchType)reader.GetAttributeAsInt32("patchTypeId");
                        var patch = new PatchMetadata(patchUid, bulletin, kb, severityId, name, patchType)
                                    {
                                        ReplacedById =
                                            reader.GetOptionalAttributeAsInt32("replacedById").GetValueOrDefault()
                                    };

                        patchesByUid.Add(patchUid, patch);
                        bulletin.AddOrUpdatePatch(patch);

                        reader.MoveToElement();
                        // Steps from the patch start tag to its first child. The children are
                        // expected in the order detectionScript, affectedProduct, fileTests,
                        // regTests, and each loop consumes only elements of its own name.
                        reader.Read();
                        if(reader.IsOnElement("detectionScript"))
                        {
                            // The detection script is not read here; Skip moves past its whole
                            // subtree.
                            reader.Skip();
                        }
                        while(reader.IsOnElement("affectedProduct"))
                        {
                            Guid productUid = reader.GetAttributeAsInt32("id")
                                                    .CreateUid();
                            reader.MoveToElement();
                            // Example: an affectedProduct with service packs 1 and 2 produces two
                            // lookup entries, (product, sp1) and (product, sp2), plus one
                            // AffectedProduct that carries both service pack uids.
                            var servicePackUids = new List<Guid>(1);
                            reader.ReadToDescendant("servicePack");
                            while(reader.IsOnElement("servicePack"))
                            {
                                Guid servicePackUid = reader.GetAttributeAsInt32("id")
                                                            .CreateServicePackUid();

                                servicePackUids.Add(servicePackUid);
                                AddAffectedServicePack(patch, productUid, servicePackUid, affectedProducts);

                                reader.ReadToNextSibling("servicePack");
                            }
                            patch.AddAffectedProduct(new AffectedProduct(productUid, servicePackUids));
                            // Consumes the affectedProduct end tag, so the loop condition sees the
                            // next sibling.
                            reader.Read();
                        }
                        while(reader.IsOnElement("fileTests"))
                        {
                            reader.ReadToDescendant("file");
                            while(reader.IsOnElement("file"))
                            {
                                AssessmentFile file =
                                    filePatchData.FilesById[reader.GetAttributeAsInt32("id")];
                                // A missing required or mustNotExist flag defaults to false.
                                bool required =
                                    reader.GetOptionalAttributeAsBoolean("required")
                                          .GetValueOrDefault();
                                bool mustNotExist =
                                    reader.GetOptionalAttributeAsBoolean("mustNotExist")
                                          .GetValueOrDefault();
                                string appliesVersion = string.Intern(reader.GetOptionalAttributeAsString(
                                                                                                          "appliesVersion") ??
                                                                      string.Empty);
                                // A file-level appliesVersion gives exactly one test; otherwise
                                // the versions come from the child test elements.
                                if(!string.IsNullOrEmpty(appliesVersion))
                                {
                                    patch.AddFileTest(file, required, mustNotExist, appliesVersion);
                                }
                                else
                                {
                                    // Example: tests (no branchId, 1.0), (branchId 2, 1.1),
                                    // (branchId 3, 1.2) give one AddFileTest with 1.0 alone, then
                                    // one AddFileTest with the list [1.1, 1.2]. A branchId of 0 or
                                    // an absent one counts as unbranched.
                                    var branchVersions = new List<string>(1);
                                    reader.Read();
                                    reader.ReadToDescendant("test");

                                    while(reader.IsOnElement("test"))
                                    {
                                        int? branchId = reader.GetOptionalAttributeAsInt32("branchId");
                                        if(branchId.GetValueOrDefault() > 0)
                                        {
                                            branchVersions.Add(
                                                               string.Intern(
                                                                             reader.GetAttributeAsString(
                                                                                                         "appliesVersion")));
                                        }
                                        else
                                        {
                                            patch.AddFileTest(file, required, mustNotExist,
                                                              string.Intern(reader.GetAttributeAsString("appliesVersion")));
                                        }

                                        reader.ReadToNextSibling("test");
                                    }

                                    // This call runs even when no test had a positive branchId,
                                    // and then the list it passes is empty.
                                    patch.AddFileTest(file, required, mustNotExist, branchVersions);
                                }

                                reader.ReadToNextSibling("file");
                            }

                            reader.Read(); //</fileTests>
                            reader.Read(); //</fileScanTest>
                        }

                        // Each registry test adds only its integer id to the patch.
                        if(reader.IsOnElement("regTests"))
                        {
                            reader.ReadToDescendant("test");
                            while(reader.IsOnElement("test"))
                            {
                                patch.AddRegistryKey(reader.GetAttributeAsInt32("id"));
                                reader.ReadToNextSibling("test");
                            }
                            // Consumes the regTests end tag.
                            reader.Read();
                        }

                        reader.ReadToNextSibling("patch");
                    }

                    // Consumes the bulletin end tag before searching for the next bulletin
                    // sibling.
                    reader.Read();
                    reader.ReadToNextSibling("bulletin");
                }
            }

            // The metadata pass reads the finished bulletin and patch tables through this
            // instance, so it can run only after the catalog is constructed.
            var catalog = new BulletinPatchCatalog(affectedProducts, bulletinsById, patchesByUid, kbLinkFormat);
            catalog.ParseBulletinMetaData(containerAccessor);

            return catalog;
        }

        /// <summary>
        /// Static so that Parse can fill its local lookup before the catalog instance exists.
        /// </summary>
        static void AddAffectedServicePack(PatchMetadata newPatch, Guid productUid, Guid servicePackUid,
                                           EditableLookup<AffectedProductKey, PatchMetadata> affectedProducts)
        {
            affectedProducts.Add(new AffectedProductKey(productUid, servicePackUid), newPatch);
        }

        /// <summary>
        /// Whether an id counts as a duplicate depends on the dictionary's comparer, which ignores
        /// case for the dictionary Parse creates.
        /// </summary>
        static void AddBulletin(Bulletin bulletin, IDictionary<string, Bulletin> bulletins)
        {
            if(bulletins.ContainsKey(bulletin.BulletinId))
            {
                Trace.Out().Warning("Tried to add a duplicate bulletin '{0}'.", bulletin);
                return;
            }
            bulletins.Add(bulletin.BulletinId, bulletin);
        }

        void ParseBulletinMetaData(VersionedContainerAccessor containerAccessor)
        {
            // Unlike the bulletins part, this part is opened as plain XML, without the decode
            // stream.
            using (Stream rootStream = containerAccessor.OpenPart("/metaData/patchBulletinMetaData.xml"))
            using (XmlReader reader = rootStream.CreateContentOnly())
            {
                // A missing root leaves every bulletin with the placeholder values set in Parse.
                if(!reader.ReadToDescendant("bulletinAndPatchMetaData"))
                {
                    return;
                }
                reader.ReadToDescendant("bulletin");
                while(
                    reader.IsOnElement(
                                       "bulletin"))
                {
                    string bulletinNumber = string.Intern(reader.GetAttributeAsString("id"));
                    Bulletin bulletin = _bulletins.GetValueOrDefault(bulletinNumber);
                    // Metadata for a bulletin that the first pass did not create stops loading
                    // with InvalidDataException.
                    if(bulletin == null)
                    {
                        throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture,
                                                                     "no bulletin for {0}", bulletinNumber));
                    }

                    // Summary and url default to an empty string, while title is required.
                    bulletin.Summary = string.Intern(reader.GetOptionalAttributeAsString("summary") ?? string.Empty);
                    bulletin.Title = reader.GetAttributeAsString("title");
                    bulletin.Posted = reader.GetOptionalAttributeAsDateTime("posted");
                    bulletin.Revised = reader.GetOptionalAttributeAsDateTime("revised");
                    // This is a lifted nullable comparison and is false when either date is
                    // missing, so it logs only when both dates are present and out of order.
                    if(bulletin.Posted > bulletin.Revised)
                    {
                        Trace.Out().Verbose("'{0}' has posted date '{1}' newer than revised date '{2}'.",
                                            bulletinNumber, bulletin.Posted, bulletin.Revised);
                    }
                    bulletin.BulletinUrl = string.Intern(reader.GetOptionalAttributeAsString("url") ?? string.Empty);
                    reader.MoveToElement();
                    reader.ReadToDescendant("patch");
                    while(reader.IsOnElement("patch"))
                    {
                        int localPatchId = reader.GetAttributeAsInt32("id");
                        Guid uid = localPatchId.CreateUid();
                        // The uid is derived the same way as in Parse, so the lookup matches the
                        // parsed patch.
                        PatchMetadata patch = this.PatchesByUid.GetValueOrDefault(uid);
                        if(patch == null)
                        {
                            throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture,
                                                                         "no patch for {0}", uid));
                        }

                        patch.Released = reader.GetOptionalAttributeAsDateTime("released");
                        // Released is optional and Updated is required; the comparison below is
                        // false when Released is absent.
                        patch.Updated = reader.GetAttributeAsDateTime("updated");
                        if(patch.Released > patch.Updated)
                        {
                            Trace.Out().Verbose("PatchId '{0}' has released date '{1}' newer than updated date '{2}'.",
                                                localPatchId, patch.Released, patch.Updated);
                        }
                        patch.GuidanceComment = reader.GetOptionalAttributeAsString("comment");

                        // Registers the patch again with the bulletin named in this metadata
                        // element, now that its dates and comment are set.
                        bulletin.AddOrUpdatePatch(patch);

                        reader.ReadToNextSibling("patch");
                    }

                    // Moves back to the bulletin element before looking for its next sibling.
                    reader.MoveToElement();
                    reader.ReadToNextSibling("bulletin");
                }
            }
        }
    }
}
