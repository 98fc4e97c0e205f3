/*
 * Service kinds, numbered from zero with None first.
 */
namespace MELRERO.UI.Controllers
{
    public enum Service
    {
        None,
        ConsoleServiceHost,
        AgentDeployment,
        ConsoleService,
        Coordinator,
        Manager,
        ProtectService
    }
}
