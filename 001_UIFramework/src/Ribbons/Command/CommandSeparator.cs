/*
 * A divider between sibling commands; every instance is named CommandSeparator.
 */
namespace UIFramework.Ribbons.Command
{
	public class CommandSeparator : CommandNode
	{
		public CommandSeparator() : base("CommandSeparator")
		{
		}
	}
}
