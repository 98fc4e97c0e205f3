/*
 * Implements IFileSystem directly on System.IO, so code written against the interface can be given
 * another implementation. GetSingleton returns the one shared instance.
 */
using System.Collections.Generic;
using System.IO;

namespace ParseLibrary.Interfaces
{
    public class FileSystem : IFileSystem
    {
        private static FileSystem singleton = new FileSystem();

        public static IFileSystem GetSingleton()
        {
            return singleton;
        }

        /// <summary>
        /// Being an iterator, nothing runs until the caller starts iterating, so a missing
        /// directory throws at that point rather than at the call.
        /// </summary>
        public IEnumerable<string> EnumerateFiles(string dirName, string filter)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(dirName);
            foreach( FileInfo fileinfo in dirInfo.EnumerateFiles(filter))
            {
                yield return fileinfo.FullName;
            }
        }

        public bool DoesFileExist(string filename)
        {
            // Null, empty or whitespace names return false before they reach FileInfo.
            if (string.IsNullOrWhiteSpace(filename))
                return false;
            return new FileInfo(filename).Exists;
        }

        public bool DoesDirectoryExist(string directoryName)
        {
            if (string.IsNullOrWhiteSpace(directoryName))
                return false;
            return new DirectoryInfo(directoryName).Exists;
        }

        public void WriteAllText(string filename, string contents)
        {
            File.WriteAllText(filename, contents);
        }

        public string ReadAllText(string filename)
        {
            return File.ReadAllText(filename);
        }

        public void CreateDirectory(string path)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            // Creates any missing parent directories and does nothing if the directory already
            // exists.
            directoryInfo.Create();
        }
    }
}
