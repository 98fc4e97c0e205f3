/*
 * Adds to a virtual server definition the UserCredential tied to that server, exposed read-only.
 */
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Virtual
{
    public interface IVirtualServerFacade : IVirtualServerDefinition
    {
        #region Properties

        UserCredential ServerCredential { get; }

        #endregion
    } //End interface IVirtualServerFacade
} //End namespace MELRERO.Data.Protect.Virtual
