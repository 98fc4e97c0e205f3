/*
 * Routes both action and task visitors to their ActionList-specific Visit overload through double
 * dispatch.
 */
namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
	public partial class ActionList
	{
		public override void Accept(IActionVisitor visitor)
		{
			visitor.Visit(this);
		}
		public override void Accept(ITaskVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
