using System.Collections.Generic;

namespace AM.Dialogs.GPDomainUtilities
{
    internal interface IGPOInteractions
    {

        /// <summary>
        /// Called to interact with a domain controller from which the passed in gpoDisplayName is located at and 
        /// return the GUID of the GPO.
        /// </summary>
        /// <returns>The GUID of the GPO.</returns>
        string GetGuidOfGPO(string domainName, string displayName);

        /// <summary>
        /// Called to interact with a domain controller from which the passed in gpoDisplayName is located at and 
        /// return the LDAP path of the GPO.
        /// </summary>
        /// <returns>The LDAP path.</returns>
        string GetLDAPPath(string domainName, string displayName);

        /// <summary>
        /// Called to interact with a domain controller from which the passed in gpoDisplayName is located at and
        /// retrieve the SYSVOL path of the GPO.
        /// </summary>
        string GetSysVolPath(string domainName, string gpoDisplayName, out string linkGpoError);

        /// <summary>
        /// On false, errorValue and extendedError describe the failure.
        /// </summary>
        bool CreateAndLinkGpo(string domainName, string directoryName, string gpoName, out string errorValue, out string extendedError);

        bool DoesGPOExist(string domainName, string gpoDisplayName);

        /// <summary>
        /// Counts the links under parentOUName, so it should agree with GetLinks(...).Count.
        /// </summary>
        int GetLinkCount(string domainName, string parentOUName);

        List<string> GetLinks(string domainName, string parentOUName);

    }
}
