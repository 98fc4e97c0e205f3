/*
 * An immutable pair of a domain name and a user credential. The one-argument constructor leaves
 * Credential null.
 */
namespace MELRERO.Protect.Forms.MachineGroup
{
    using MELRERO.Data.Services.Credentials;

    internal sealed class Domain
    {
        private readonly UserCredential _credential;
        private readonly string _name;

        internal Domain(string name)
        {
            _name = name;
        }

        internal Domain(string name, UserCredential credential)
        {
            _name = name;
            _credential = credential;
        }

        internal UserCredential Credential => _credential;

        internal string Name => _name;
    }
}
