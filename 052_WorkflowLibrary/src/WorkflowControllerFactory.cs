/*
 * Creates a new workflow controller from the given WorkflowFactory each time a schema controller
 * is requested.
 */
using ParseLibrary.Interfaces;
using WorkflowLibrary.Schemas;

namespace WorkflowLibrary
{
	class WorkflowControllerFactory : ISchemaControllerFactory
	{
		WorkflowFactory factory;
		public WorkflowControllerFactory(WorkflowFactory factory)
		{
			this.factory = factory;
		}

		public ISchemaController MakeSchemaController()
		{
			return this.factory.MakeWorkflowController();
		}
	}
}
