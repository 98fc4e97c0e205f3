/*
 * Declares three delegates; the metadata and certificate delegates take an owner window, file name
 * and FileMetadata.
 */
using System.Windows.Forms;

namespace AM.Dialogs.Helper_Classes
{
    public delegate bool CommitDel();

    public delegate bool PopulateMetadataDel(IWin32Window window, string fileName, FileMetadata metadata, bool noUI);

    public delegate bool VerifyCertificateDel(IWin32Window window, string fileName, FileMetadata metadata);
}
