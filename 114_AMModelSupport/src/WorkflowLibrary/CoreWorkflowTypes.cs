namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
    /// <summary>
    /// The events a 'when' can name (enum_def event). The core workflow grammar defines none; task
    /// schemas add theirs to the enum_def.
    /// </summary>
    public enum Event
    {
    }

    /// <summary>
    /// Visitor for getters. The core grammar has no getter kinds of its own, so there is nothing
    /// to visit yet.
    /// </summary>
    public interface IGetterVisitor
    {
    }
}
