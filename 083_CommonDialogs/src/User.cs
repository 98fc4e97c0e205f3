/*
 * Wraps one picker selection as a user or group. Name, path and principal name come straight from
 * the native record. The SID is built from the fetched ObjectSid attribute, and the account name
 * is translated from that SID. Both return null when the SID was not fetched or is not a byte
 * array.
 */
using System;
using System.Security.Principal;

namespace CommonDialogs
{
    public class User
    {
        readonly Selection m_selection;

        public User(Selection selection)
        {
            this.m_selection = selection;
        }

        public string AdsPath
        {
            get { return this.m_selection.AdsPath; }
        }

        public string Name
        {
            get { return this.m_selection.Name; }
        }

        public NTAccount NTAccount
        {
            get
            {
                // Translate throws when the SID cannot be mapped to an account. The shared handler
                // decides which exceptions propagate, and the rest give null.
                try
                {
                    SecurityIdentifier sid = this.Sid;
                    if (null != sid)
                        return sid.Translate(typeof(NTAccount)) as NTAccount;
                }
                catch(Exception ex)
                {
                    if (AM.Utilities.ExceptionHandler.ShouldRethrow(ex))
                        throw;
                }
                return null;
            }
        }

        public Selection Selection
        {
            get { return this.m_selection; }
        }

        public SecurityIdentifier Sid
        {
            get
            {
                object sidObject;
                if (this.m_selection.TryGetAttributeValue(UserPicker.ObjectSidDefaultAttribute, out sidObject))
                {
                    // The SID is parsed from offset 0 of the fetched bytes.
                    byte[] sidBytes = sidObject as byte[];
                    if (null != sidBytes)
                        return new SecurityIdentifier(sidBytes, 0);
                }
                return null;
            }
        }

        public UserType Type
        {
            get
            {
                // Only the class "group", in any letter case, counts as a group; every other class
                // maps to UserType.User.
                if (this.m_selection.Class.Equals(
                    "group", StringComparison.OrdinalIgnoreCase))
                    return UserType.Group;
                return UserType.User;
            }
        }

        public string UserPrincipalName
        {
            get { return this.m_selection.UserPrincipalName; }
        }
    }
}
