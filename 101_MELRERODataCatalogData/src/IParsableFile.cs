/*
 * Contract for types that fill themselves by parsing a stream.
 */
using System.IO;

namespace MELRERO.Data.CatalogData
{
    public interface IParsableFile
    {
        void Parse(Stream stream);
    }
}
