/*
 * Lists the directories to search at run time. If SetRuntimeWorkspaceDirectories has supplied
 * paths, only those that exist are returned. Otherwise, when not installed, it yields each Source
 * folder's Output/platform/Release under the workspace root, then EcaTasks under the application
 * base, then the base directory itself. The method is an iterator, so the static field and the
 * file system are read during enumeration, not when it is called.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ParseLibrary.Utilities
{
    public class WorkspaceDirectories
    {
        public enum Platform
        {
            SameAsCurrentProcess,
            x64,
            AnyCpu,
            Win32
        }

        /// <summary>
        /// Shared static state; while it is null, GetWorkspaceDirectories uses the default search.
        /// </summary>
        private static IEnumerable<string> _runtimeWorkspaceDirectories;


        public static string PlatformToString(Platform platform)
        {
            if(platform == Platform.SameAsCurrentProcess)
            {
                // An 8-byte pointer means a 64-bit process and gives "x64"; otherwise "Win32".
                // Explicit values print their enum name, for example "AnyCpu".
                var isProcess64Bits = IntPtr.Size == 8;
                bool isDotNetClr64Bits = isProcess64Bits;
                platform = isDotNetClr64Bits ? Platform.x64 : Platform.Win32;
            }
            return platform.ToString();
        }

        public static string CurrentPlatform { get { return PlatformToString(Platform.SameAsCurrentProcess); } }
        public static string CurrentConfiguration { get { return "Release"; } }

        public static void SetRuntimeWorkspaceDirectories(IEnumerable<string> paths)
        {
            // Stores the sequence itself, which is enumerated again on every pass over
            // GetWorkspaceDirectories.
            _runtimeWorkspaceDirectories = paths;
        }
        
        public static IEnumerable<DirectoryInfo> GetWorkspaceDirectories(Platform platform = Platform.SameAsCurrentProcess)
        {
            if (_runtimeWorkspaceDirectories != null)
            {
                foreach (var path in _runtimeWorkspaceDirectories)
                {
                    var workspaceOutput = new DirectoryInfo(path);
                    if (workspaceOutput.Exists)
                    {
                        yield return workspaceOutput;
                    }
                }
            }
            else
            {
                // The platform argument only matters in this default branch; runtime paths ignore
                // it.
                var platformString = PlatformToString(platform);
                var configuration = CurrentConfiguration;

                if (!Constants.IsInstalled)
                {
                    // Searches recursively for every directory named Source under the workspace
                    // root.
                    var directories = Directory.EnumerateDirectories(Constants.WorkspaceRoot_ThrowsWhenInstalled, "Source", SearchOption.AllDirectories);
                    foreach (var sourceFolder in directories)
                    {
                        var outputFolder = Path.Combine(sourceFolder, "Output", platformString, configuration);
                        var workspaceOutput = new DirectoryInfo(outputFolder);
                        if (workspaceOutput.Exists)
                        {
                            yield return workspaceOutput;
                        }
                    }
                }
                // EcaTasks is looked up under the application base directory.
                var eca_base_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"EcaTasks\");
                var eca = new DirectoryInfo(eca_base_path);
                if (eca.Exists)
                {
                    yield return eca;
                }

                var base_path = AppDomain.CurrentDomain.BaseDirectory;

                var baseDir = new DirectoryInfo(base_path);
                if (baseDir.Exists)
                {
                    yield return baseDir;
                }
            }
        }
    }
}
