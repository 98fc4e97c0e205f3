using System;

namespace MELRERO.Engines.ResultEntities.Patch
{
    /// <summary>
    /// Turns the patch catalog's numeric identifiers (patches, products, notifications, service
    /// packs, platforms) into the Guids results and the database key them by, and back. The same
    /// number always gives the same Guid, on the engine and on the console alike; the kinds of
    /// identifier map to distinct Guids. Guids not made here (custom patches and products) are not
    /// catalog identifiers.
    /// </summary>
    public static class PatchIdentifierExtensions
    {
        private const short CatalogMark = 0;
        private const short UidKind = 0;
        private const short ServicePackKind = 1;
        private const short PlatformKind = 2;

        // Marks the last eight bytes of every catalog Guid.
        private static readonly byte[] CatalogTail = { 0x53, 0x54, 0x43, 0x41, 0x54, 0x41, 0x4C, 0x47 };

        /// <summary>The Guid of a catalog patch, product or notification number.</summary>
        public static Guid CreateUid(this int id)
        {
            return Create(id, UidKind);
        }

        /// <summary>The Guid of a catalog service pack number.</summary>
        public static Guid CreateServicePackUid(this int id)
        {
            return Create(id, ServicePackKind);
        }

        /// <summary>The Guid of a catalog platform number.</summary>
        public static Guid CreatePlatformUid(this int id)
        {
            return Create(id, PlatformKind);
        }

        /// <summary>Whether the Guid was made from a catalog number.</summary>
        public static bool IsCatalogId(this Guid uid)
        {
            byte[] bytes = uid.ToByteArray();
            short mark = BitConverter.ToInt16(bytes, 4);
            short kind = BitConverter.ToInt16(bytes, 6);
            if (mark != CatalogMark || kind < UidKind || kind > PlatformKind)
                return false;

            for (int i = 0; i < CatalogTail.Length; i++)
            {
                if (bytes[8 + i] != CatalogTail[i])
                    return false;
            }

            return true;
        }

        /// <summary>The catalog number the Guid was made from.</summary>
        public static int ConvertToCatalogId(this Guid uid)
        {
            if (!uid.IsCatalogId())
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "'{0}' is not a catalog identifier.", uid), nameof(uid));

            return BitConverter.ToInt32(uid.ToByteArray(), 0);
        }

        private static Guid Create(int id, short kind)
        {
            return new Guid(id, CatalogMark, kind, CatalogTail);
        }
    }
}
