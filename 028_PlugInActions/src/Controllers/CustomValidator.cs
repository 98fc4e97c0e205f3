/*
 * Delegate shape for custom validation handlers that receive a sender and ValidationArgs.
 */
namespace PlugInActions.Controllers
{
    public delegate void CustomValidator(object sender, ValidationArgs args);
}
