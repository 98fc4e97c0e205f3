/*
 * Lists the programs registered under the Windows Uninstall registry keys of a named machine.
 * GetInstalledApplications reads two key paths from the LocalMachine hive, each through both the
 * 32-bit and the 64-bit registry view, and then one path from the CurrentUser hive. For each read,
 * GetProgramsFromRegistryKey opens the hive and key, and GetApplicationsForKey turns the
 * qualifying subkeys into InstalledApplication records. The combined list is then reduced with
 * DistinctBy so that each name and version pair appears once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;

namespace AM.Dialogs
{
    public static class InstalledApplicationsHelper
    {
        #region Private Constants

        /// <summary>
        /// Both paths are read under both registry views, so one program can be found several times
        /// before duplicates are removed.
        /// </summary>
        private const string REG_KEY_HKLM_32 = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string REG_KEY_HKLM_64 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

        #endregion Private Constants

        #region Public Methods

        public static List<InstalledApplication> GetInstalledApplications(string machineName)
        {
            var apps = new List<InstalledApplication>();

            try
            {
                // The order of these reads matters because DistinctBy keeps the first record for
                // each name and version, so a program seen in several places keeps the Publisher
                // from its earliest read here.
                apps.AddRange(GetProgramsFromRegistryKey(RegistryHive.LocalMachine, machineName, REG_KEY_HKLM_32, RegistryView.Registry32));
                apps.AddRange(GetProgramsFromRegistryKey(RegistryHive.LocalMachine, machineName, REG_KEY_HKLM_32, RegistryView.Registry64));

                apps.AddRange(GetProgramsFromRegistryKey(RegistryHive.LocalMachine, machineName, REG_KEY_HKLM_64, RegistryView.Registry32));
                apps.AddRange(GetProgramsFromRegistryKey(RegistryHive.LocalMachine, machineName, REG_KEY_HKLM_64, RegistryView.Registry64));

                // Anything found in HKCU in this function aren't actually per user, and they aren't readable by a standard user
                // The current user hive cannot be opened on a remote machine; it is skipped there.
                try
                {
                    // Any failure reading CurrentUser is swallowed so the LocalMachine results
                    // gathered above are still returned; failures in the LocalMachine reads reach
                    // the caller.
                    apps.AddRange(GetProgramsFromRegistryKey(RegistryHive.CurrentUser, machineName, REG_KEY_HKLM_32, RegistryView.Registry32));
                }
                catch (Exception)
                {
                }

                // We distinct by application name and version
                return apps.DistinctBy(p => new { p.ApplicationName, p.Version }).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Reads the registry key for the given hive value.
        /// </summary>
        /// <param name="key">Key to check.</param>
        /// <returns>List of applications found.</returns>
        private static List<InstalledApplication> GetApplicationsForKey(RegistryKey key)
        {
            var foundApp = new InstalledApplication();
            var installedApps = new List<InstalledApplication>();

            string[] keyNames = key.GetSubKeyNames();
            // All subkeys are opened first into an array sized by SubKeyCount, then read in a
            // second loop.
            RegistryKey[] subKeys = new RegistryKey[key.SubKeyCount];

            for (int i = 0; i < key.SubKeyCount; i++)
            {
                subKeys[i] = key.OpenSubKey(keyNames[i]);
            }

            foreach (var subKey in subKeys)
            {
                foundApp = new InstalledApplication();

                // A subkey that could not be opened is null, so reading its values throws; that
                // exception, like any other here, is caught and only that entry is skipped.
                try
                {
                    // An entry is kept only when it has no ParentKeyName, its SystemComponent is
                    // not 1, and its DisplayName is non-empty. A missing SystemComponent converts
                    // to 0, so that entry is kept. A value that is not a string reads as null
                    // through the as casts, so a numeric DisplayName counts as empty.
                    if (string.IsNullOrEmpty(subKey.GetValue("ParentKeyName") as string) && (Convert.ToInt32(subKey.GetValue("SystemComponent"), CultureInfo.CurrentCulture) != 1)
                        && (string.IsNullOrEmpty(subKey.GetValue("DisplayName") as string) == false))
                    {
                        foundApp.ApplicationName = subKey.GetValue("DisplayName") as string;
                        // Publisher and Version stay null when the value is missing or is not a
                        // string.
                        foundApp.Publisher = subKey.GetValue("Publisher") as string;
                        foundApp.Version = subKey.GetValue("DisplayVersion") as string;

                        installedApps.Add(foundApp);
                    }
                }
                catch (Exception)
                {
                }
            }

            return installedApps;
        }

        private static List<InstalledApplication> GetProgramsFromRegistryKey(RegistryHive hive, string machineName, string regKey, RegistryView view)
        {
            var foundApps = new List<InstalledApplication>();

            try
            {
                using (RegistryKey rootKey = RegistryKey.OpenRemoteBaseKey(hive, machineName, view))
                {
                    // A missing key gives null, and the empty list is returned.
                    RegistryKey key = rootKey.OpenSubKey(regKey);
                    if (key != null)
                    {
                        foundApps = GetApplicationsForKey(key);
                    }
                }
                return foundApps;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Private Methods
    }

    public class InstalledApplication
    {
        #region Private Fields

        private string _applicationName;
        private string _publisher;
        private string _version;

        #endregion Private Fields

        #region Public Properties

        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }

        public string Publisher
        {
            get { return _publisher; }
            set { _publisher = value; }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        #endregion Public Properties
    }

    public static class LinqExtra
    {
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
               Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                // HashSet.Add returns false for a key already seen, so only the first element for
                // each key is yielded, lazily and in source order; with the anonymous key used
                // above, two entries that differ only in Publisher count as one.
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
    }
}
