/*
 * Root type shared by the connection, transaction and method commands.
 */
namespace ValroTro.Aom.MacroGeneration.Commands
{
	#region CommandBase Class

    public class CommandBase
    {
	}
	#endregion // CommandBase Class
}
