/*
 * Declares the RulesEngine enums and the visitor interfaces over its execution objects, with one
 * overload per node type.
 */
#pragma warning disable
namespace WorkflowLibrary.GeneratedSchemas.RulesEngine {
/// <summary>
/// ForEach is 0 and ForFirst is 1, just as AndOperator is 0 and OrOperator is 1 in OperatorType.
/// Stored numbers depend on member order.
/// </summary>
public enum ForType { ForEach, ForFirst }
public enum OperatorType { AndOperator, OrOperator }
/// <summary>
/// This has the same name as IxralioComponent.CreateInSession but is a separate type; code that
/// uses both namespaces must qualify the name.
/// </summary>
public enum CreateInSession { System, User, Session }
public enum DataSource { Fixed, Ui, Reference, Extension, Variable, Custom }

public interface IForVisitor { void Visit(For x); }

public interface ITriggerVisitor { void Visit(Trigger x); }

public interface IRulesEngineConfigurationVisitor { void Visit(RulesEngineConfiguration x); }

public interface INodeCollectionVisitor { void Visit(NodeCollection x); }

public interface IConditionCollectionVisitor { void Visit(ConditionCollection x); }

public interface INodeVisitor { void Visit(Node x); }

public interface IOperatorVisitor { void Visit(Operator x); }

/// <summary>
/// Unlike the IxralioComponent ITaskVisitor, this one also takes Task itself.
/// </summary>
public interface ITaskVisitor { void Visit(Action x); void Visit(Condition x); void Visit(Task x); }

public interface IActionVisitor { void Visit(Action x); }

public interface IConditionVisitor { void Visit(Condition x); }

public interface IFlowControlVisitor { void Visit(FlowControl x); }

public interface IComponentVersionVisitor { void Visit(ComponentVersion x); }

public interface IIdRefVisitor { void Visit(IdRef x); }

public interface IDataReferenceVisitor { void Visit(DataReference x); }

/// <summary>
/// Declares eleven overloads: ten concrete kinds plus ExecutionObject itself, so one class can walk
/// any of these nodes whatever its static type. RulesEngineConfiguration, ComponentVersion, IdRef
/// and DataReference are not in this group.
/// </summary>
public interface IExecutionObjectVisitor { void Visit(Operator x); void Visit(Task x); void Visit(Action x); void Visit(Condition x); void Visit(ConditionCollection x); void Visit(FlowControl x); void Visit(For x); void Visit(Node x); void Visit(NodeCollection x); void Visit(Trigger x); void Visit(ExecutionObject x); }
}
#pragma warning restore
