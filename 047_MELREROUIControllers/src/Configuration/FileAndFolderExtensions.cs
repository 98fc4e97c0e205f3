/*
 * Extension that creates the directory for an absolute local path, skipping relative and UNC
 * paths, and logs then rethrows any creation failure.
 */
using MELRERO.Core;
using System;
using System.IO;

namespace MELRERO.UI.Controllers.Configuration
{
    public static class FileAndFolderExtensions
    {
        public static void EnsureFolderExists(this string rawPath)
        {
            Argument.NotNull(rawPath, nameof(rawPath));

            if (!Uri.TryCreate(rawPath, UriKind.Absolute, out var uri))
            {
                return;
            }

            try
            {
                // A UNC path returns here without creating anything, while a path such as
                // C:\Data\Logs reaches CreateDirectory, which does nothing if the folder already
                // exists.
                if (uri.IsUnc)
                {
                    return;
                }

                Directory.CreateDirectory(uri.LocalPath);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex, $@"Failed to create directory: {uri.LocalPath}");
                throw;
            }
        }
    }
}
