/*
 * Declares the DataItemType enum and the visitor interfaces for the CoreWorkflow schema's tasks,
 * conditions, parameters and arguments. Grouping visitors list every node kind in a group so one
 * class can handle them all by overload. Single-type visitors each cover one kind.
 */
#pragma warning disable
namespace WorkflowLibrary {
/// <summary>
/// Members are numbered by position, from UiSettings = 0 through Variable = 3, so inserting a
/// member changes the number of every member after it.
/// </summary>
public enum DataItemType { UiSettings, EventContext, Iterator, Variable }
}

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow {
/// <summary>
/// ICommonTasksVisitor and IWorkflowTasksVisitor declare the same fourteen overloads, so one class
/// can implement both with one set of methods. Overload order has no effect, because calls bind by
/// argument type.
/// </summary>
public interface ICommonTasksVisitor { void Visit(ActionList x); void Visit(ForFirst x); void Visit(ForEach x); void Visit(If x); void Visit(Return x); void Visit(SetInt x); void Visit(SetString x); void Visit(SetBool x); void Visit(SetFrom x); void Visit(Call x); void Visit(And x); void Visit(Or x); void Visit(Not x); void Visit(VariableExists x); }
public interface IConditionVisitor { void Visit(And x); void Visit(Or x); void Visit(Not x); void Visit(VariableExists x); }
/// <summary>
/// IParameterVisitor and IArgumentVisitor run in parallel: String, Bool, Symbol, Enum and Object
/// each have a Parameter type and an Argument type, visited by separate interfaces.
/// </summary>
public interface IParameterVisitor { void Visit(StringParameter x); void Visit(BoolParameter x); void Visit(SymbolParameter x); void Visit(EnumParameter x); void Visit(ObjectParameter x); }
public interface IArgumentVisitor { void Visit(StringArgument x); void Visit(BoolArgument x); void Visit(SymbolArgument x); void Visit(EnumArgument x); void Visit(ObjectArgument x); }
public interface ISetVisitor { void Visit(SetInt x); void Visit(SetString x); void Visit(SetBool x); void Visit(SetFrom x); }
public interface IWorkflowTasksVisitor { void Visit(ActionList x); void Visit(ForFirst x); void Visit(ForEach x); void Visit(If x); void Visit(Return x); void Visit(SetInt x); void Visit(SetString x); void Visit(SetBool x); void Visit(SetFrom x); void Visit(Call x); void Visit(And x); void Visit(Or x); void Visit(Not x); void Visit(VariableExists x); }

public interface IActionListVisitor { void Visit(ActionList x); }

/// <summary>
/// Declares ten overloads for the action kinds. ITaskVisitor below adds the four condition kinds
/// and Task itself, for fifteen in all.
/// </summary>
public interface IActionVisitor { void Visit(Call x); void Visit(SetInt x); void Visit(SetString x); void Visit(SetBool x); void Visit(SetFrom x); void Visit(ActionList x); void Visit(If x); void Visit(ForFirst x); void Visit(ForEach x); void Visit(Return x); }

public interface ICallVisitor { void Visit(Call x); }

public interface ISetIntVisitor { void Visit(SetInt x); }

public interface ISetStringVisitor { void Visit(SetString x); }

public interface ISetBoolVisitor { void Visit(SetBool x); }

public interface ISetFromVisitor { void Visit(SetFrom x); }

public interface IAndVisitor { void Visit(And x); }

public interface IIfVisitor { void Visit(If x); }

public interface IForFirstVisitor { void Visit(ForFirst x); }

public interface IForEachVisitor { void Visit(ForEach x); }

public interface IReturnVisitor { void Visit(Return x); }

public interface IIxralioWorkflowVisitor { void Visit(IxralioWorkflow x); }

public interface IDefineVisitor { void Visit(Define x); }

public interface IFunctionVisitor { void Visit(Function x); }

/// <summary>
/// This CoreWorkflow ITaskVisitor differs from the IxralioComponent and RulesEngine interfaces of
/// the same name. The imported namespace decides which one a class implements.
/// </summary>
public interface ITaskVisitor { void Visit(Call x); void Visit(SetInt x); void Visit(SetString x); void Visit(SetBool x); void Visit(SetFrom x); void Visit(ActionList x); void Visit(If x); void Visit(ForFirst x); void Visit(ForEach x); void Visit(Return x); void Visit(And x); void Visit(Or x); void Visit(Not x); void Visit(VariableExists x); void Visit(Task x); }

public interface INotVisitor { void Visit(Not x); }

public interface IObjectParameterVisitor { void Visit(ObjectParameter x); }

public interface IObjectArgumentVisitor { void Visit(ObjectArgument x); }

public interface IOrVisitor { void Visit(Or x); }

public interface ISymbolParameterVisitor { void Visit(SymbolParameter x); }

public interface ISymbolArgumentVisitor { void Visit(SymbolArgument x); }

/// <summary>
/// IntObject, StringObject and BoolObject each have only a single-type visitor; no grouping
/// interface in this file includes them.
/// </summary>
public interface IIntObjectVisitor { void Visit(IntObject x); }

public interface IStringObjectVisitor { void Visit(StringObject x); }

public interface IStringArgumentVisitor { void Visit(StringArgument x); }

public interface IBoolObjectVisitor { void Visit(BoolObject x); }

public interface IBoolArgumentVisitor { void Visit(BoolArgument x); }

public interface IEnumParameterVisitor { void Visit(EnumParameter x); }

public interface IEnumArgumentVisitor { void Visit(EnumArgument x); }

public interface IStringParameterVisitor { void Visit(StringParameter x); }

public interface IBoolParameterVisitor { void Visit(BoolParameter x); }

public interface IVariableExistsVisitor { void Visit(VariableExists x); }

public interface IWhenVisitor { void Visit(When x); }

public interface IElseIfVisitor { void Visit(ElseIf x); }
}
#pragma warning restore
