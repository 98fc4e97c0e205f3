// Stand-in for Microsoft.Owin.Security (Katana's authentication types), which no package registry
// serves because Owin is not served: a ticket of an authenticated identity and the format that
// turns it into text and back.
using System.Collections.Generic;
using System.Security.Claims;

namespace Microsoft.Owin.Security
{
    public class AuthenticationProperties
    {
        public AuthenticationProperties()
        {
            Dictionary = new Dictionary<string, string>();
        }

        public IDictionary<string, string> Dictionary { get; private set; }
    }

    /// <summary>Stand-in: who was authenticated, and how.</summary>
    public class AuthenticationTicket
    {
        public AuthenticationTicket(ClaimsIdentity identity, AuthenticationProperties properties)
        {
            Identity = identity;
            Properties = properties ?? new AuthenticationProperties();
        }

        public ClaimsIdentity Identity { get; private set; }

        public AuthenticationProperties Properties { get; private set; }
    }

    /// <summary>Stand-in: writes data as protected text and reads it back (null when it does not validate).</summary>
    public interface ISecureDataFormat<TData>
    {
        string Protect(TData data);

        TData Unprotect(string protectedText);
    }

    public enum AuthenticationMode
    {
        Active,
        Passive
    }
}
