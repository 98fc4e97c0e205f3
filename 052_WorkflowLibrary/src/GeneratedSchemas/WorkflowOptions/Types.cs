/*
 * Declares visitors for the WorkflowOptions schema's Path and WorkflowOptions types.
 */
#pragma warning disable
namespace WorkflowLibrary.GeneratedSchemas.WorkflowOptions {
public interface IPathVisitor { void Visit(Path x); }

public interface IWorkflowOptionsVisitor { void Visit(WorkflowOptions x); }
}
#pragma warning restore
