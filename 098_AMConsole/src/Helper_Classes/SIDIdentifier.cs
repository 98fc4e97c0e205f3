using System.Security.Principal;

namespace AMConsole.Helper_Classes
{

    public static class SIDIdentifier
    {
        /// <summary>
        /// Checks whether a SID is of the given well known SID type.
        /// </summary>
        /// <param name="inSID">The SID as a string</param>
        /// <param name="sidType">The well known SID type to use</param>
        /// <returns>Returns <c>true</c> if the SID is of the given well known type; 
        /// <c>false</c> if it is not or the string is empty.</returns>
        public static bool IsValidWellKnownSID(string inSID, WellKnownSidType sidType)
        {
            // Null or empty input gives false instead of going to the constructor.
            if (string.IsNullOrEmpty(inSID))
            {
                return false;
            }
            // The SecurityIdentifier constructor throws on a string that is not in SID form, so
            // malformed input surfaces as an exception, not as false.
            SecurityIdentifier sid = new SecurityIdentifier(inSID);
            if (sid.IsWellKnown(sidType))
            {
                return true;
            }

            return false;
        }
    }
}
