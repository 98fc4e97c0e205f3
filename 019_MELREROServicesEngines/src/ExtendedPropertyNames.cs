/*
 * Constant key names for extended properties, used as shared string identifiers.
 */
namespace MELRERO.Services.Engines
{
    internal static class ExtendedPropertyNames
    {
        internal const string ContextUserSid = "ContextUserSid";
        internal const string CredentialUid = "CredentialUid";
        internal const string MachineGroupName = "MachineGroupName";
    }
}
