/*
 * Rewrites a parsed workflow tree in place into a flatter form. Else-if chains become nested ifs,
 * and return actions become boolean flags that guard the actions after them. Function calls are
 * inlined with their arguments substituted, define placeholders are replaced by their values, and
 * braced variable references are tagged with a data source and a name unique to their When block.
 * Preprocess runs these passes in a fixed order that matters: returns are expanded before inlining
 * so each inlined copy can rename its own _return_ flags, and defines are expanded after inlining
 * so placeholders inside function bodies are reached too. All passes share the errors list, and a
 * fatal problem throws PreprocessorException, which Preprocess catches so the caller gets the
 * messages collected up to that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using System.Text.RegularExpressions;
using WorkflowLibrary.GeneratedSchemas.CoreWorkflow;
using ParseLibrary.Utilities;
using Action = WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Action;

namespace WorkflowLibrary.Schemas {
	public class WorkflowPreprocessor : IWorkflowPreprocessor {
		public WorkflowPreprocessor() {
		}

		/// <summary>
		/// Messages from every pass; a new list is created at the start of each Preprocess call and
		/// returned as its result, so a list returned earlier is not changed by later runs.
		/// </summary>
		List<string> errors;

		/// <summary>
		/// Returns an empty list when every pass succeeds. A missing function or a wrong argument
		/// count stops the remaining passes, while errors from AdornVariableNames are only
		/// collected and do not stop the run.
		/// </summary>
		public List<string> Preprocess(IxralioWorkflow wf) {
			try {
				errors = new List<string>();
				ExpandElseIfs(wf);
				ExpandReturns(wf);
				ExpandFunctions(wf);
				ExpandDefines(wf);
				AdornVariableNames(wf);
			}
			catch (PreprocessorException) {
			}
			return errors;
		}

		/// <summary>
		/// Recognises a variable use as a primitive whose whole text is wrapped in braces, so
		/// "{order.id}" yields the name "order.id" bound to that instance; composite instances and
		/// unbraced text yield null.
		/// </summary>
		WorkflowVariable GetVariableUses(ParseLibrary.Instance instance) {
			if (instance is PrimitiveInstance primitiveInstance) {
				if (primitiveInstance.StringValue.StartsWith("{") && primitiveInstance.StringValue.EndsWith("}")) {
					return new WorkflowVariable(primitiveInstance.StringValue.Substring(1, primitiveInstance.StringValue.Length - 2), primitiveInstance);
				}
			}
			else {
				return null;
			}
			return null;
		}

		/// <summary>
		/// Stores a WorkflowVariable under the "workflowVariable" attribute of each iterator
		/// declaration, stored-variable declaration and braced use. The 1-based index of the
		/// current When is appended to local names, so iterator item in the second When becomes
		/// item_2 and the same name in different When blocks does not collide.
		/// </summary>
		void AdornVariableNames(IxralioWorkflow wf) {
			int numberOfContextsConsumed = 0;
			foreach (var when in wf.When) {
				numberOfContextsConsumed += 1;

				// Variables defined as iterators in list-loops
				foreach (var n in when._Instance.Descendants.OfType<SymbolInstance>().Where(x => x.Field.Name == "list_variable_name")) {
					WorkflowVariable workflowVariable = new WorkflowVariable(n.StringValue, n) {
						DataSource = GeneratedSchemas.RulesEngine.DataSource.Reference,
						Value = n.StringValue + "_" + numberOfContextsConsumed
					};
					n.Attributes["workflowVariable"] = workflowVariable;
				}

				// Variables defined as stored variables.
				foreach (var n in when._Instance.Descendants.OfType<SymbolInstance>().Where(x => x.Field.Name == "variable" && x.Parent.OfSpecificClass.HasAncestor("set"))) {
					WorkflowVariable workflowVariable = new WorkflowVariable(n.StringValue, n) {
						DataSource = GeneratedSchemas.RulesEngine.DataSource.Variable,
						Value = n.StringValue + "_" + numberOfContextsConsumed
					};
					n.Attributes["workflowVariable"] = workflowVariable;
				}

				// A braced value found here overwrites any attribute set by the two loops above
				// for the same instance, since the same key is used.
				foreach (var n in when._Instance.Descendants) {
					var workflowVariable1 = GetVariableUses(n);
					if (workflowVariable1 != null) {
						n.Attributes["workflowVariable"] = workflowVariable1;

						// If it is a variable of a known context, set the datasource to ahe known context.
						var fields = ((ParseLibrary.Interfaces.ISchemaController)((ParseLibrary.Instance)wf._Instance).Field.Schema.CustomizationPoints).CustomizeAutoCompleteItems(n, new List<ParseLibrary.Interfaces.AutoCompleteItem>());

						// Candidates come from the schema's auto-complete items for this instance,
						// so only names offered at this position can match, and the whole dotted
						// name must equal a DataItem name to take this branch.
						var foundField = fields.FirstOrDefault(x => ((DataItem)x.Tag).Name == workflowVariable1.VariableName);
						if (foundField != null) {
							var df = (DataItem)foundField.Tag;
							switch (df.Type) {
							case DataItemType.UiSettings:
								workflowVariable1.DataSource = GeneratedSchemas.RulesEngine.DataSource.Ui;
								workflowVariable1.Value = WorkflowConstants.IxralioSettings + "." + workflowVariable1.VariableName;
								break;
							case DataItemType.EventContext:
								// An event-context value is the owning class's com_class attribute
								// joined to the field's dispid attribute, and the readable name is
								// kept in Notes.
								var field = (ParseLibrary.Field)df.Tag;
								var fieldName = field.Attributes["dispid"];
								var className = field.OwningClass.Attributes["com_class"];
								workflowVariable1.DataSource = GeneratedSchemas.RulesEngine.DataSource.Extension;
								workflowVariable1.Value = className + "." + fieldName;
								workflowVariable1.Notes = workflowVariable1.VariableName;
								break;
							case DataItemType.Iterator:
								workflowVariable1.DataSource = GeneratedSchemas.RulesEngine.DataSource.Reference;
								// Only the first segment is the iterator and gets the When suffix,
								// so "item.price" in the second When becomes "item_2.price".
								var parts = workflowVariable1.VariableName.Split('.');
								workflowVariable1.Value = parts[0] + "_" + numberOfContextsConsumed;
								if (parts.Length > 1) 
									workflowVariable1.Value = workflowVariable1.Value + "." + (String.Join(".", parts.Skip(1)));
								break;
							case DataItemType.Variable:
								workflowVariable1.DataSource = GeneratedSchemas.RulesEngine.DataSource.Variable;
								workflowVariable1.Value = workflowVariable1.VariableName + "_" + numberOfContextsConsumed;
								break;
							}
						}
						else {
                            // No DataItem matches the full name, so it is read as
                            // data_source.name; a single-segment name is reported but processing
                            // continues with it.
                            string lineInfo = "";
                            if (n.Token != null) {
                                lineInfo = "Line:" + n.Token.LineNumber + " Pos:" + n.Token.LinePos + " ";
                            }

							var parts = workflowVariable1.VariableName.Split('.');
							if (parts.Length < 2) {
								var error = $"{lineInfo}References to variables in custom data-sources should be of the form {{<data_source>.<name>}}. Where name may itself consist of multiple parts separated by dots. Actual '{workflowVariable1.VariableName}'.";
								errors.Add(error);
							}

							// If the first segment names an iterator, then "row.total" in When 3
							// resolves to Reference "row_3.total". Otherwise "db.customer.name"
							// becomes Custom source "db" with value "customer.name".
							var foundIterator = fields.FirstOrDefault(x => ((DataItem)x.Tag).Name == parts[0] && ((DataItem)x.Tag).Type == DataItemType.Iterator);
							if (foundIterator != null) {
								workflowVariable1.DataSource = GeneratedSchemas.RulesEngine.DataSource.Reference;
								workflowVariable1.Value = parts[0] + "_" + numberOfContextsConsumed + "."+ (String.Join(".", parts.Skip(1)));
							} else {
								workflowVariable1.DataSource = GeneratedSchemas.RulesEngine.DataSource.Custom;
								workflowVariable1.CustomDataSourceName = parts[0];
								workflowVariable1.Value = String.Join(".", parts.Skip(1));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns "if A then X elseif B then Y else W" into "if A then X else (if B then Y else W)",
		/// so conditions are still tested in their original order.
		/// </summary>
		void ExpandElseIfs(IxralioWorkflow wf) {
			foreach (var i in wf.EnumerateActions().OfType<If>().Where(i => i.ElseIf.Any()).Restarting()) {
				ActionList elseActions = null;

				if (i.Else_NullIfMissing != null) {
					// The original else is cloned and emptied first because the chain of new ifs
					// is built inside that same else; the clone is reattached at the innermost
					// level afterwards.
					elseActions = i.Else_ThrowIfMissing.Clone();
					i.Else_ThrowIfMissing.ClearAllAction();
				}

				If innerMostIf = i;

				// Start with each Else if and create a list of if/else statements.
				foreach (var elseif in i.ElseIf.ToList()) {
					// Each new if goes into the else of the previous one, becoming the next link
					// of the chain.
					var newIf = innerMostIf.Else_CreateIfMissing().AddAction_OfTypeIf();
					newIf.Condition = elseif.Condition_CreateIfMissing();
					if (elseif.Then_NullIfMissing != null)
						newIf.Then = elseif.Then_ThrowIfMissing;
					innerMostIf = newIf;
				}

				// Check for an else and if one exits move it to the innermost else.
				if (elseActions != null) {
					innerMostIf.Else_CreateIfMissing().Assign(elseActions);
				}

				// The else-ifs are dropped only after the loop, since the loop reads their
				// conditions and bodies.
				i.ClearAllElseIf();
			}
		}

		/// <summary>
		/// Replaces each Call action with a cloned, argument-substituted copy of the named
		/// function's body, then removes all function definitions once every call has been inlined.
		/// </summary>
		void ExpandFunctions(IxralioWorkflow wf) {
			foreach (var call in wf.EnumerateActions().OfType<Call>().Restarting()) {
				// A function name defined more than once makes SingleOrDefault throw
				// InvalidOperationException, which Preprocess does not catch.
				var function = wf.Function.SingleOrDefault(f => f.Name == call.FunctionName);
				if (function == null) {
					errors.Add($"Definition of function '{call.FunctionName}' was not found");
					throw new PreprocessorException();
				}
				var functionBody = function.As_CreateIfMissing().Clone();
				// The clone takes the action_list name before it replaces the call at the end of
				// the loop.
				functionBody._Instance.Name = "action_list";

				// Each inlined copy gets its own return flags, so a return taken in one call does
				// not skip actions in another.
				var renamedReturns = new Dictionary<string, string>();
				// The map keeps every use of one flag within a copy consistent: if the body sets
				// and tests _return_2, both uses get the same new name, such as _return_7.
				foreach (var primitiveInstance in functionBody._Instance.Descendants.OfType<PrimitiveInstance>().Where(p => p.StringValue != null && Regex.IsMatch(p.StringValue, "^_return_[0-9]+$")).ToList()) {
					if (!renamedReturns.ContainsKey(primitiveInstance.StringValue))
						renamedReturns[primitiveInstance.StringValue] = "_return_" + NextReturnIndex();
					primitiveInstance.StringValue = renamedReturns[primitiveInstance.StringValue];
				}

				// Parameters of a kind matched by none of the branches below are left
				// unsubstituted, and the replacement counts are not used here.
				foreach (var param in function.Parameter) {
					if (param is StringParameter stringParam) {
						var arg = SingleArgument(call, param, call.Argument_OfTypeStringArgument);
						ReplaceStringValue(functionBody._Instance, param.Name, arg.Value);
					}
					else if (param is BoolParameter boolParam) {
						var arg = SingleArgument(call, param, call.Argument_OfTypeBoolArgument);
						ReplaceBoolValue(functionBody._Instance, param.Name, arg.Value.ToString());
					}
					else if (param is SymbolParameter symParam) {
						var arg = SingleArgument(call, param, call.Argument_OfTypeSymbolArgument);
						ReplaceSymbolValue(functionBody._Instance, param.Name, arg.Value);
					}
					else if (param is EnumParameter enumParam) {
						var arg = SingleArgument(call, param, call.Argument_OfTypeEnumArgument);
						ReplaceEnumValue(functionBody._Instance, param.Name, arg.Value);
					}
					else if (param is ObjectParameter objParam) {
						var arg = SingleArgument(call, param, call.Argument_OfTypeObjectArgument);
						ReplaceObjectValue(functionBody._Instance, param.Name, arg.Object);
					}
				}

				call.Assign(functionBody);
			}
			wf.ClearAllFunction();
		}

		/// <summary>
		/// Exactly one argument is required per parameter; a missing or duplicated argument is
		/// reported as an error and ends the run.
		/// </summary>
		T SingleArgument<T>(Call call, Parameter param, IEnumerable<T> arguments) where T : Argument {
			// Arguments are matched by name only within the list for the parameter's own kind, so
			// an argument of a different kind counts as missing.
			var args = arguments.Where(a => a.ParameterName == param.Name).ToList();
			if (args.Count != 1) {
				errors.Add($"Call to function '{call.FunctionName}' must pass exactly one argument for parameter '{param.Name}'");
				throw new PreprocessorException();
			}
			return args[0];
		}

		/// <summary>
		/// Passes repeat until one makes no replacement, so a define whose value holds another
		/// placeholder is resolved too: with A = "{B}" and B = "x", {A} becomes {B} and then x.
		/// </summary>
		void ExpandDefines(IxralioWorkflow wf) {
			Int32 replacements;
			do {
				replacements = 0;
				foreach (var define in wf.Define) {
					replacements += ReplaceValue(wf._Instance, define.Name, define.Value);
				}
			}
			while (replacements > 0);

			wf.ClearAllDefine();
		}

		/// <summary>
		/// Object values are not covered; defines apply only to string, symbol, enum and bool
		/// instances.
		/// </summary>
		Int32 ReplaceValue(CompositeInstance workflowInstance, String name, String value) {
			Int32 replacements = 0;
			replacements += ReplaceStringValue(workflowInstance, name, value);
			replacements += ReplaceSymbolValue(workflowInstance, name, value);
			replacements += ReplaceEnumValue(workflowInstance, name, value);
			replacements += ReplaceBoolValue(workflowInstance, name, value);
			return replacements;
		}

		Int32 CountOccurences(String pattern, String value) {
			// The pattern is escaped so braces and dots match literally, and Matches counts
			// non-overlapping occurrences.
			Regex r = new Regex(Regex.Escape(pattern));
			return r.Matches(value).Count;
		}

		/// <summary>
		/// Strings get substring replacement, so "Hi {name}, {name}" counts 2 and both are
		/// replaced; the bool, symbol and enum variants require the whole value to be the
		/// placeholder.
		/// </summary>
		Int32 ReplaceStringValue(CompositeInstance workflowInstance, String name, String value) {
			Int32 replacements = 0;
			foreach (var primitiveInstance in workflowInstance.Descendants.OfType<StringInstance>()) {
				replacements += CountOccurences("{" + name + "}", primitiveInstance.StringValue);
				if (primitiveInstance.StringValue.Contains("{" + name + "}"))
					primitiveInstance.StringValue = primitiveInstance.StringValue.Replace("{" + name + "}", value);
			}
			return replacements;
		}

		/// <summary>
		/// Exact match only: "{flag}" is replaced, "x{flag}" is not.
		/// </summary>
		Int32 ReplaceBoolValue(CompositeInstance workflowInstance, String name, String value) {
			Int32 replacements = 0;
			foreach (var primitiveInstance in workflowInstance.Descendants.OfType<BoolInstance>()) {
				if (primitiveInstance.StringValue == "{" + name + "}") {
					replacements++;
					primitiveInstance.StringValue = value;
				}
			}
			return replacements;
		}

		Int32 ReplaceSymbolValue(CompositeInstance workflowInstance, String name, String value) {
			Int32 replacements = 0;
			foreach (var primitiveInstance in workflowInstance.Descendants.OfType<SymbolInstance>()) {
				if (primitiveInstance.StringValue == "{" + name + "}") {
					replacements++;
					primitiveInstance.StringValue = value;
				}
			}
			return replacements;
		}

		Int32 ReplaceEnumValue(CompositeInstance workflowInstance, String name, String value) {
			Int32 replacements = 0;
			foreach (var primitiveInstance in workflowInstance.Descendants.OfType<EnumInstance>()) {
				if (primitiveInstance.StringValue == "{" + name + "}") {
					replacements++;
					primitiveInstance.StringValue = value;
				}
			}
			return replacements;
		}

		/// <summary>
		/// Binds an object parameter to another object's name. With parameter order and argument
		/// "{current}", "{order}" becomes "{current}" and "{order.total}" becomes
		/// "{current.total}". Unlike the other replacers, it acts on every primitive kind.
		/// </summary>
		Int32 ReplaceObjectValue(CompositeInstance workflowInstance, String name, String objectName) {

			// If the object name starts and ends with brackets, then remove them.
			if (objectName.StartsWith("{")) {
				objectName = objectName.Substring(1);
			}

			if (objectName.EndsWith("}")) {
				objectName = objectName.Substring(0, objectName.Length - 1);
			}

			Int32 replacements = 0;
			foreach (var primitiveInstance in workflowInstance.Descendants.OfType<PrimitiveInstance>()) {
				replacements += CountOccurences("{" + name + "}", primitiveInstance.StringValue);
				replacements += CountOccurences("{" + name + ".", primitiveInstance.StringValue);
				if (primitiveInstance.StringValue.Contains("{" + name + "}"))
					primitiveInstance.StringValue = primitiveInstance.StringValue.Replace("{" + name + "}", "{" + objectName + "}");
				if (primitiveInstance.StringValue.Contains("{" + name + "."))
					primitiveInstance.StringValue = primitiveInstance.StringValue.Replace("{" + name + ".", "{" + objectName + ".");
			}
			return replacements;
		}

		/// <summary>
		/// Shared by ExpandReturns and ExpandFunctions so generated flag names stay distinct;
		/// Preprocess does not reset it.
		/// </summary>
		Int32 returnIndex = 0;

		/// <summary>
		/// Pre-increments, so the first flag is _return_1.
		/// </summary>
		String NextReturnIndex() {
			++returnIndex;
			return returnIndex.ToString();
		}

		/// <summary>
		/// Turns each return into setting a fresh _return_N flag to true. Every action that would
		/// follow it moves into the else branch of an if testing whether that flag exists, so those
		/// actions run only while no return has been taken.
		/// </summary>
		void ExpandReturns(IxralioWorkflow wf) {
			// Actions after a return in the same list can never run, so they are removed before
			// any flags are introduced.
			RemoveUnreachableActionsAfterReturns(wf);

			// Keep iterating through the workflow if there is more to do.
			while (true) {
				// Each iteration replaces one Return with a SetBool, so the loop ends once none
				// remain; the search starts over because the tree has changed.
				var firstReturn = wf.EnumerateActions().OfType<Return>().FirstOrDefault();
				if (firstReturn == null)
					break;

				var skipVariableName = SetBool.Make(firstReturn);
				var undoVariable = "_return_" + NextReturnIndex();
				skipVariableName.Variable = undoVariable;
				skipVariableName.Value = true;
				firstReturn.Assign(skipVariableName);

				// For all the containing foreach actions, ensure that further iteration is skipped.
				for (var parentAction = firstReturn.Parent; parentAction != null; parentAction = parentAction.Parent) {
					if (parentAction is ForEach forEach) {
						var newIf = Create_If_VariableExists_SkipActions(undoVariable, forEach, forEach.Action.ToList());
						if (newIf != null)
							forEach.Add(newIf);
					}
				}

				// Find all the containing if and loop actions up to the containing when or function.
				var laterActions = new List<Action>();
				// Unlike the ForEach walk above, this walk stops at the enclosing When or
				// Function, so the flag never guards actions outside it.
				for (IxralioWorkflowBaseObject parentAction = firstReturn.Parent; parentAction != null; parentAction = parentAction.Parent) {
					if (parentAction is When || parentAction is Function) {
						break;
					}
					if (parentAction is If || parentAction is ForFirst || parentAction is ForEach) {
						laterActions.Add(parentAction as Action);
					}
				}

				// Wrap all the remaining actions in conditionals
				foreach (var containerAction in laterActions) {
					// The actions after a container are its later siblings in whichever
					// ActionList, When or ForEach holds it. For example, in [if1, a, b] with the
					// return inside if1, a and b move into a new if placed right after if1.
					var descendants = (containerAction.Parent as ActionList) != null
														? (containerAction.Parent as ActionList).Action
																	.SkipWhile(x => x._Instance != containerAction._Instance).Skip(1)
														: (containerAction.Parent as When) != null
															? (containerAction.Parent as When).Action
																		.SkipWhile(x => x._Instance != containerAction._Instance).Skip(1)
															: (containerAction.Parent as ForEach) != null
																? (containerAction.Parent as ForEach).Action
																			.SkipWhile(x => x._Instance != containerAction._Instance).Skip(1) : null;

					var newIf = Create_If_VariableExists_SkipActions(undoVariable, containerAction.Parent, descendants.ToList());
					if (newIf != null)
						containerAction.Parent.InsertAfter(containerAction, newIf);
				}
			}
		}

		/// <summary>
		/// Returns null for an empty list so no empty if is created. Otherwise it moves each action
		/// out of parent into the else branch, and the caller places the new if.
		/// </summary>
		private static If Create_If_VariableExists_SkipActions(String skipVariableName, IxralioWorkflowBaseObject parent, List<Action> subsequentActions) {
			if (!subsequentActions.Any())
				return null;

			var newIf = If.Make(parent);
			var variableExists = VariableExists.Make(newIf.Condition_CreateIfMissing());
			variableExists.Name = skipVariableName;
			newIf.Condition_CreateIfMissing().Assign(variableExists);
			foreach (var d in subsequentActions) {
				parent.Remove(d);
				newIf.Else_CreateIfMissing().Add(d);
			}
			return newIf;
		}

		/// <summary>
		/// Each loop truncates one container and searches again from the start, because truncation
		/// changes the tree. It repeats until no ActionList, When or ForEach has anything after a
		/// return.
		/// </summary>
		void RemoveUnreachableActionsAfterReturns(IxralioWorkflow wf) {
			while (true) {
				// Count minus the return's index minus one is the number of children after it: for
				// [a, return, b, c] that is 4 - 1 - 1 = 2.
				var firstactionList = wf.EnumerateActions().OfType<ActionList>().FirstOrDefault(x => x.Action_OfTypeReturn.Any() && x._Instance.Children.Count - x._Instance.Children.FindIndex(i => i is ParseLibrary.CompositeInstance ci && ci.OfSpecificClass.Name == "return") - 1 > 0);
				if (firstactionList == null)
					break;

				RemoveUnreachableActionsAfterReturns(firstactionList._Instance);
			}


			while (true) {
				var firstWhen = wf.EnumerateActions().OfType<When>().FirstOrDefault(x => x.Action_OfTypeReturn.Any() && x._Instance.Children.Count - x._Instance.Children.FindIndex(i => i is ParseLibrary.CompositeInstance ci && ci.OfSpecificClass.Name == "return") - 1 > 0);
				if (firstWhen == null)
					break;

				RemoveUnreachableActionsAfterReturns(firstWhen._Instance);
			}

			while (true) {
				var firstWhen = wf.EnumerateActions().OfType<ForEach>().FirstOrDefault(x => x.Action_OfTypeReturn.Any() && x._Instance.Children.Count - x._Instance.Children.FindIndex(i => i is ParseLibrary.CompositeInstance ci && ci.OfSpecificClass.Name == "return") - 1 > 0);
				if (firstWhen == null)
					break;

				RemoveUnreachableActionsAfterReturns(firstWhen._Instance);
			}
		}

		void RemoveUnreachableActionsAfterReturns(ParseLibrary.CompositeInstance instance) {
			// Keeps the children up to and including the first return, so for [a, return, b, c]
			// RemoveRange(2, 2) leaves [a, return].
			var returnIndex = instance.Children.FindIndex(i => ((ParseLibrary.CompositeInstance)i).OfSpecificClass.Name == "return");
			instance.Children.RemoveRange(returnIndex + 1, instance.Children.Count - returnIndex - 1);
		}

		/// <summary>
		/// Thrown right after an error message is added, to abandon the remaining passes; only
		/// Preprocess catches it.
		/// </summary>
		class PreprocessorException : ApplicationException {
			public PreprocessorException() { }
		}
	}
}
