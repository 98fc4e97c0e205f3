namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// The names of the extended properties a resolved machine carries for the engines, which read
    /// them back by the same names.
    /// </summary>
    internal static class MachineProperties
    {
        internal const string CredentialUser = "CredentialUser";
        internal const string CredentialUid = "CredentialUid";
    }
}
