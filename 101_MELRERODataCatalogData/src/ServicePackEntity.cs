/*
 * Immutable service pack level whose identity is its Guid alone: equality and hashing ignore name,
 * ordinal and dates. Instances come from the public constructor or from Deserialize, which reads
 * the attributes of one level element.
 */
using System;
using System.Xml;
using MELRERO.Core.Xml;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Data.CatalogData
{
    /// <summary> A read-only representation of a parse/indexed service pack (level). </summary>
    public sealed class ServicePackEntity : IEquatable<ServicePackEntity>
    {
        public ServicePackEntity(Guid uid, string name, int ordinal, DateTime? endOfLife, DateTime? updated)
        {
            _uid = uid;
            _name = name;
            _ordinal = ordinal;
            _endOfLife = endOfLife;
            _updated = updated;
        }

        public DateTime? EndOfLife => _endOfLife;

        /// <summary>The human-readable name of the entity (non-unique).</summary>
        public string Name => _name;

        public int Ordinal => _ordinal;

        /// <summary>The globally unique identity of the service pack entity.</summary>
        public Guid Uid => _uid;

        public DateTime? Updated => _updated;

        /// <summary>
        /// Requires the reader to be positioned on a level element and reads only its attributes.
        /// The numeric spId is turned into a Guid through CreateServicePackUid, and both dates are
        /// optional.
        /// </summary>
        internal static ServicePackEntity Deserialize(XmlReader reader)
        {
            reader.MustBeOnElement("level");
            var uid = PatchIdentifierExtensions.CreateServicePackUid(reader.GetAttributeAsInt32("spId"));
            // Interning lets many levels that share a name point at one string instance.
            var name = string.Intern(reader.GetAttributeAsString("name"));
            var ordinal = reader.GetAttributeAsInt32("ordinal");
            var eol = reader.GetOptionalAttributeAsDateTime("endOfLife");
            var updated = reader.GetOptionalAttributeAsDateTime("updatedOn");

            return new ServicePackEntity(uid, name, ordinal, eol, updated);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ServicePackEntity);
        }

        public override int GetHashCode()
        {
            return _uid.GetHashCode();
        }

        /// <summary>
        /// The same instance is equal; otherwise a non-null entity matches when its Uid matches, so
        /// two levels with different names but one Uid are equal. Equals(object) comes here with
        /// null for other types, which gives false.
        /// </summary>
        public bool Equals(ServicePackEntity other)
        {
            return ReferenceEquals(this, other) || !ReferenceEquals(other, null) && _uid == other._uid;
        }

        private readonly DateTime? _endOfLife;
        private readonly string _name;
        private readonly int _ordinal;
        private readonly Guid _uid;
        private readonly DateTime? _updated;
    }
}
