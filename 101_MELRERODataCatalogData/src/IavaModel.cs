/*
 * Holds IAVA entries keyed by bulletin and KB pair, filled either by hand through Add or by
 * loading a catalog container. Loading opens one part of the container, passes it through a
 * decoding stream and walks the XML with a forward-only reader. It adds one entry for each
 * bulletinKb element under each iava element. Lookups build keys through a shared static cache
 * with patch level zero, which matches the keys the loader adds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Xml;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Crypto;

namespace MELRERO.Data.CatalogData
{
    public sealed class IavaModel
    {
        private readonly Dictionary<PatchKey, IavaItem> _model = new Dictionary<PatchKey, IavaItem>(4096);

        public IavaModel() { }

        public IavaModel(string catalogPath)
        {
            Argument.NotNullOrEmpty(catalogPath, "catalogPath");
            using (var catalogAccessor = VersionedContainerAccessor.Create(catalogPath))
                using (var stream = catalogAccessor.OpenPart("/metaData/iavas.obf"))
                using (var dStream = EncodedFile.GetDecodeStream(stream))
                using (var reader = XmlReaderExtensions.CreateContentOnly(dStream))
                {
                    if (!reader.ReadToDescendant("iavas"))
                    {
                        return;
                    }
                    // An iava element may hold several bulletinKb children; each one becomes its
                    // own entry that repeats the iava name.
                    reader.ReadToDescendant("iava");
                    while (reader.IsOnElement("iava"))
                    {
                        string iavaName = reader.GetAttributeAsString("name");
                        reader.MoveToElement();
                        reader.ReadToDescendant("bulletinKb");
                        while (reader.IsOnElement("bulletinKb"))
                        {
                            var key = new PatchKey(bulletinId: reader.GetAttributeAsString("bulletinId"), kb: reader.GetAttributeAsString("kb"));
                            var iavaItem = new IavaItem(iavaName, key.BulletinId, key.KB);
                            Add(key, iavaItem);
                            reader.MoveToElement();
                            reader.ReadToNextSibling("bulletinKb");
                        }
                        reader.MoveToElement();
                        // When the iava element ends right after its bulletinKb list, the reader
                        // is already on the end tag. Otherwise it moves forward and skips the
                        // optional cves and patches sections, so the sibling search starts after
                        // them.
                        if (reader.NodeType != XmlNodeType.EndElement || reader.LocalName != "iava")
                        { 
                            reader.Read(); // cves
                            if (reader.IsOnElement("cves"))
                            {
                                reader.Skip(); //skip cves
                            }
                            if (reader.IsOnElement("patches"))
                            {
                                reader.Skip(); // skip patches    
                            }
                        }
                        reader.ReadToNextSibling("iava");
                    } // while
                }
        }

        public int ItemCount => _model.Count;
        public IReadOnlyCollection<IavaItem> Items => _model.Values;

        public void Add(PatchKey key, IavaItem value)
        {
            Argument.NotNull(value, "value");
            // Indexer assignment means a duplicate key replaces the earlier item: if two iava
            // elements list the same bulletin and KB, the later name wins.
            _model[key] = value;
        }
        public bool Contains(PatchKey key)
        {
            return _model.ContainsKey(key);
        }
        public IavaItem Find(string bulletinId, string kb)
        {
            return _model.GetValueOrDefault(FindKey(bulletinId, kb));
        }

        private static readonly Dictionary<string, PatchKey> _keyCache = new Dictionary<string, PatchKey>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Joins the two parts with a dot, so "B1" and "123" give "B1.123", and reuses the PatchKey
        /// cached under that text. The cache ignores case, as PatchKey equality does.
        /// </summary>
        private static PatchKey FindKey(string bulletinId, string qnumber)
        {
            string hashKey = bulletinId + "." + qnumber;
            if (!_keyCache.TryGetValue(hashKey, out PatchKey newKey))
            {
                newKey = new PatchKey(bulletinId, qnumber);
                _keyCache[hashKey] = newKey;
                return newKey;
            }
            return newKey;
        }
    }
}
