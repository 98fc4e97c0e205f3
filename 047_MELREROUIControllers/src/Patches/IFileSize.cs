/*
 * Exposes a size in bytes, which may be null, plus a display label.
 */
namespace MELRERO.UI.Controllers.Patches
{
    public interface IFileSize
    {
        long? FileSizeInBytes { get; }

        string FileSizeLabel { get; }
    }
}
