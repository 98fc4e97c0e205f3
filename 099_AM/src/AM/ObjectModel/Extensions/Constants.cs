/*
 * Holds shared constant values: two policy-name strings built on one common prefix, and a table
 * that maps a file extension to the program used to open it.
 */
using System.Collections.Generic;

namespace AM.ObjectModel.Extensions
{
    public static class Constants
    {
        /// <summary>
        /// HID policies guids should end with this 
        /// </summary>
        public const string URMBuiltInAdminElevatePolicyName = "516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMIN";
        /// <summary>
        /// This name is the elevate name above with the RESTRICT suffix added after BUILTINADMIN.
        /// </summary>
        public const string URMBuiltInAdminRestrictPolicyName = "516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMINRESTRICT";

        /// <summary>
        /// Keys are extensions with no leading dot. The dictionary uses the default case-sensitive
        /// comparer, so a lookup with "EXE" misses the "exe" entry. Three entries hold an empty
        /// program name.
        /// </summary>
        public static Dictionary<string, string> DefaultSelfElevationFileExtensionsAndApplications =
            new Dictionary<string, string>
                {
                    {"exe", ""},
                    {"bat", ""},
                    {"cmd", ""},
                    {"vbs", "wscript.exe"},
                    {"wsf", "wscript.exe"},
                    {"vbe", "wscript.exe"},
                    {"msi", "msiexec.exe"},
                    {"msp", "msiexec.exe"},
                    {"ps1", "powershell.exe"},
                    {"msc", "mmc.exe"},
                    {"reg", "regedit.exe"}
                };
    }
}
