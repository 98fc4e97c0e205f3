/*
 * Reads platforms.xml into Platform objects held in an EditableLookup, keyed by a Guid built from
 * each integer platform id, and returns the integer ids of the platforms it skipped. Only Arm32
 * platforms are skipped, and that returned set has the form NixPatch.Parse takes for removing
 * platforms from patches. Each platform gets the distribution the caller passes in. Equality and
 * hashing use the Guid Id alone.
 */
using System;
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Nix.DbAccess;
using MELRERO.Engines;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Data.CatalogData.Nix
{
    public sealed class Platform : IEquatable<Platform>
    {
        /// <summary>
        /// Holds name, id, distribution, architecture, edition and update time, with the two enums
        /// stored as bytes; version and end of life are held separately.
        /// </summary>
        private readonly LinuxPlatformDefinitionSourceAccessor _accessor;
        private readonly DateTime? _endOfLife;
        private readonly string _version;

        /// <summary>
        /// Name, version and edition must all be non-empty, so a platform element with an empty
        /// edition attribute fails here.
        /// </summary>
        public Platform(
            Guid id,
            string name,
            string version,
            Distribution distribution,
            Architecture architecture,
            string edition,
            DateTime? endOfLife,
            DateTime updated)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNullOrEmpty(version, nameof(version));
            Argument.NotNullOrEmpty(edition, nameof(edition));

            _accessor = new LinuxPlatformDefinitionSourceAccessor
            {
                Name = name,
                PlatformId = id,
                Distribution = (byte)distribution,
                Architecture = (byte)architecture,
                Edition = edition,
                Updated = updated
            };
            _version = version;
            _endOfLife = endOfLife;
        }

        internal LinuxPlatformDefinitionSourceAccessor Accessor => _accessor;

        public Architecture Architecture => (Architecture)_accessor.Architecture;

        public Distribution Distribution => (Distribution)_accessor.Distribution;

        public string Edition => _accessor.Edition;

        public DateTime? EndOfLife => _endOfLife;

        public Guid Id => _accessor.PlatformId;

        public string Name => _accessor.Name;

        public DateTime Updated => _accessor.Updated;

        public string Version => _version;

        public override bool Equals(object obj)
        {
            return Equals(obj as Platform);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public bool Equals(Platform other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Id.Equals(other.Id);
        }

        /// <summary>
        /// The distribution comes from the caller and is set on every platform; it is not read from
        /// the file.
        /// </summary>
        internal static (
            EditableLookup<Guid, Platform> Platforms,
            ISet<int> filteredPlatformIds) Parse(Distribution distribution, SecurePackageAccessor containerAccessor)
        {
            EditableLookup<Guid, Platform> platforms = new EditableLookup<Guid, Platform>();
            var filteredPlatformIds = new HashSet<int>();
            using (var platformsStream = containerAccessor.OpenPart("platforms.xml"))
            using (var reader = platformsStream.CreateContentOnly())
            {
                reader.ReadToDescendant("platforms");
                reader.MustBeOnElement("platforms");
                reader.ReadToDescendant("platform");
                while (reader.IsOnElement("platform"))
                {
                    int id = reader.GetAttributeAsInt32("id");
                    var architecture = reader.GetAttributeAsString("architecture").Parse();

                    // Arm32 platforms are skipped before their other attributes are read. Their
                    // integer ids are collected so NixPatch.ParsePlatformIds can leave them out of
                    // every patch.
                    if (architecture == Architecture.Arm32)
                    {
                        filteredPlatformIds.Add(id);
                        reader.ReadToNextSibling("platform");
                        continue;
                    }

                    // The key comes from CreatePlatformUid, the same conversion NixPatch applies
                    // to the platform references of a patch, so both sides produce the same Guid
                    // for a given integer id.
                    var uid = id.CreatePlatformUid();
                    string name = reader.GetAttributeAsString("name");
                    string version = reader.GetAttributeAsString("version");
                    string edition = reader.GetAttributeAsString("edition");
                    DateTime? endOfLife = reader.GetOptionalAttributeAsDateTime("endOfLife");
                    var updated = reader.GetAttributeAsDateTime("updated");
                    platforms.Add(
                        uid,
                        new Platform(uid, name, version, distribution, architecture, edition, endOfLife, updated));

                    reader.ReadToNextSibling("platform");
                }
            }

            return (platforms, filteredPlatformIds);
        }
    }
}
