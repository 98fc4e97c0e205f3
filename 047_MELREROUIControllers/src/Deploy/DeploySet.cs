/*
 * Five named choices; None is 0, so unset fields read None.
 */
namespace MELRERO.UI.Controllers.Deploy
{
    public enum DeploySet
    {
        None,
        AllAvailable,
        UserSelected,
        SpecificProductLevel,
        ServicePack
    }
}
