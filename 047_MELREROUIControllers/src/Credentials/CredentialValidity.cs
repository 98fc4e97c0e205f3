/*
 * Validity states; NotDefined and Recertify are aliases of Undefined and Invalid.
 */
namespace MELRERO.UI.Controllers.Credentials
{
    public enum CredentialValidity
    {
        Undefined,
        Valid,
        Invalid,
        NotDefined = Undefined,
        Recertify = Invalid
    }
}
