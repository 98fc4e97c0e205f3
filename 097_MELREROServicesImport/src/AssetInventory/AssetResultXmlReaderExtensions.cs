using System.Xml;
using MELRERO.Core.Xml;

namespace MELRERO.Services.Import.AssetInventory
{
    /// <summary>
    ///     Helper method extensions for working with asset XML results.
    /// </summary>
    internal static class AssetResultXmlReaderExtensions
    {
        /// <summary>
        ///     Moves to required element, this is the first attempt that locates the desired element, the fallback is
        ///     to attempt to move to the next sibling.  If neither can be performed the reader must be on the element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="localName">The local name.</param>
        internal static void MoveToRequiredElementOrSibling(this XmlReader reader, string localName)
        {
            // If the reader already sits on the element, it is kept there, because
            // ReadToNextSibling would skip past it.
            if (reader.IsOnElement(localName))
            {
                return;
            }

            // Next, check for immediate sibling
            if (reader.ReadToNextSibling(localName))
            {
                return;
            }

            // If no sibling is found, this throws, because the reader is not on the required
            // element.
            reader.MustBeOnElement(localName);
        }
    }
}
