/*
 * Lists download source choices under several naming sets; value 2 is left unassigned.
 */
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Console
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public enum DownloadSourceOption
    {
        CalvavexWebsite = 0,
        /// <summary>
        /// Shares value 1 with CustomLocation, so ToString on 1 may give either name.
        /// </summary>
        CustomShare = 1,
        SpecificDistributionServer = 3,
        Vendor = 4,
        // The names the console's forms use.
        CalvavexHostedContent = 5,
        Custom = 6,
        CustomSource = 7,
        DistributionServer = 8,
        VendorSite = 9,
        // The names the business objects use.
        CustomLocation = CustomShare,
        Other = 10,
        Update = 11,
    }
}
