/*
 * Group connection choice, cast by numeric value to the data-layer enum.
 */
namespace MELRERO.PSModule.Protect.MachineGroups
{
    public enum ConnectionMethod
    {
        Inherit,
        IPAddress,
        Fqdn,
    }
}
