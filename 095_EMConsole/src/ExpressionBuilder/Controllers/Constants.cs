/*
 * Holds a single identifier string for the expression builder controllers.
 */
namespace EMConsole.ExpressionBuilder.Controllers
{
    internal static class Constants
    {
        public const string RunConditionID = "UEM.Action.RunNode";
    }
}
