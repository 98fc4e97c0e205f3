/*
 * Reads notifications.xml into Notification objects in file order, each identified by a Guid made
 * from its integer id. Id, name and dates are stored in a
 * LinuxNotificationDefinitionSourceAccessor exposed internally, while title and summary are kept
 * in fields. Equality and hashing depend only on Id, and NotificationCatalog.Bind later matches
 * these Ids against the notification references of patches.
 */
using System;
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Nix.DbAccess;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Data.CatalogData.Nix
{
    public sealed class Notification : IEquatable<Notification>
    {
        /// <summary>
        /// Holds id, name and the posted, revised and updated dates; title and summary are held in
        /// the fields below.
        /// </summary>
        private readonly LinuxNotificationDefinitionSourceAccessor _accessor;
        private readonly string _summary;
        private readonly string _title;

        /// <summary>
        /// Name and title must be non-empty. Summary is not checked and may be null, which Parse
        /// produces when the summary attribute is missing.
        /// </summary>
        public Notification(
            Guid id,
            string name,
            string title,
            DateTime posted,
            DateTime? revised,
            string summary,
            DateTime updated)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNullOrEmpty(title, nameof(title));

            _accessor = new LinuxNotificationDefinitionSourceAccessor
            {
                Name = name,
                NotificationId = id,
                Posted = posted,
                Revised = revised,
                Updated = updated
            };
            _title = title;
            _summary = summary;
        }

        internal LinuxNotificationDefinitionSourceAccessor Accessor => _accessor;

        public Guid Id => _accessor.NotificationId;

        public string Name => _accessor.Name;

        public DateTime Posted => _accessor.Posted;

        public DateTime? Revised => _accessor.Revised;

        public string Summary => _summary;

        public string Title => _title;

        public DateTime Updated => _accessor.Updated;

        public override bool Equals(object obj)
        {
            return Equals(obj as Notification);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Null gives false, the same instance gives true, and otherwise the Guid Ids decide.
        /// </summary>
        public bool Equals(Notification other)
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
        /// Reads the attributes directly off each notification element, without a subtree reader;
        /// ReadToNextSibling skips any child content. The list does not reject duplicate ids, but
        /// the ToDictionary call in NotificationCatalog.Bind throws on them.
        /// </summary>
        internal static IReadOnlyList<Notification> Parse(SecurePackageAccessor containerAccessor)
        {
            var items = new List<Notification>();
            using (var notificationsStream = containerAccessor.OpenPart("notifications.xml"))
            using (var reader = Core.Xml.XmlReaderExtensions.CreateContentOnly(notificationsStream))
            {
                reader.ReadToDescendant("notifications");
                reader.MustBeOnElement("notifications");
                reader.ReadToDescendant("notification");
                while (reader.IsOnElement("notification"))
                {
                    // The integer id becomes a Guid through CreateUid below, matching the
                    // conversion NixPatch applies to its notification references.
                    int id = reader.GetAttributeAsInt32("id");
                    string name = reader.GetAttributeAsString("name");
                    string title = reader.GetAttributeAsString("title");
                    var posted = reader.GetAttributeAsDateTime("posted");
                    var revised = reader.GetOptionalAttributeAsDateTime("revised");
                    string summary = reader.GetOptionalAttributeAsString("summary");
                    var updated = reader.GetAttributeAsDateTime("updated");
                    items.Add(
                        new Notification(
                            id.CreateUid(),
                            name,
                            title,
                            posted,
                            revised,
                            summary,
                            updated)
                    );

                    reader.ReadToNextSibling("notification");
                }
            }

            return items;
        }
    }
}
