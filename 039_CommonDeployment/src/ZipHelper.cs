/*
 * Writes byte or string content as new zip entries and reads an entry back as bytes or text. A
 * missing entry raises FileNotFoundException carrying the entry name. The package reader relies on
 * that exception to treat a missing file dictionary as empty.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.IO;

namespace Common.Deployment
{
    internal class ZipHelper
    {
        public static void AddFile(System.IO.Compression.ZipArchive zipHandle, string fileName, string fileContent)
        {
            // Text is stored as UTF-8 with no byte order mark, the same bytes the writer hashes.
            AddFile(zipHandle, fileName, PackageHelpers.StrToByteArray(fileContent));
        }

        public static void AddFile(System.IO.Compression.ZipArchive zipHandle,string fileName,byte[] fileContent)
        {
            //For zip archive
            ZipArchiveEntry zipArchiveEntry = zipHandle.CreateEntry(fileName);
            // The entry stream is disposed before returning, which a Create-mode archive needs
            // before another entry can be opened.
            using (Stream compressionStream = zipArchiveEntry.Open())
            {
                compressionStream.Write(fileContent, 0, fileContent.Length);
            }
        }

        public static void ReadFile(System.IO.Compression.ZipArchive zipHandle, String filename, out byte[] fileContents)
        {
            fileContents = null;

            //For zip archive
            var zipArchEntry = zipHandle.GetEntry(filename);
            if (zipArchEntry == null)
                throw new FileNotFoundException(filename);


            using (var entryStream = zipArchEntry.Open())
            {
                // Load data
                using (var stream = new MemoryStream())
                {
                    entryStream.CopyTo(stream);
                    fileContents = stream.ToArray();
                    return;
                }
            }
        }

        public static void ReadFile(System.IO.Compression.ZipArchive zipHandle, String filename, out string fileContent)
        {
            fileContent = string.Empty;

            //For zip archieve
            var zipArchEntry = zipHandle.GetEntry(filename);
            if (zipArchEntry == null)
                throw new FileNotFoundException(filename);


            using (var entryStream = zipArchEntry.Open())
            {
                // StreamReader defaults to UTF-8 and honours a byte order mark, matching what
                // AddFile writes.
                using (var reader = new StreamReader(entryStream))
                {
                    // Load data
                    fileContent = reader.ReadToEnd();
                    return;
                }
            }
        }
    }
}
