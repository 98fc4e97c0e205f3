/*
 * Abstracts the file and directory operations the library uses, so its callers can run without the
 * real disk.
 */
using System.Collections.Generic;

namespace ParseLibrary.Interfaces
{
    public interface IFileSystem
    {
        bool DoesFileExist(string filename);
        bool DoesDirectoryExist(string directoryName);
        void WriteAllText(string filename, string contents);
        string ReadAllText(string filename);
        IEnumerable<string> EnumerateFiles(string dirName, string filter);
        void CreateDirectory(string path);
    }
}
