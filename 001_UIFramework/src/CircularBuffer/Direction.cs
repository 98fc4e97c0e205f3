/*
 * Names the travel direction NavigationController.Goto passes along with its target.
 */
namespace UIFramework.CircularBuffer
{
	public enum Direction
	{
		Back,
		Forward
	}
}
