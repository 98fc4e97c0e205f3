/*
 * Compiles workflow text into a rules-engine configuration and serializes it as JSON.
 * CompileToJson normalizes the workflow name and rewrites " {ui." references, ParseWorkflow parses
 * the text against a user schema, and Compile runs the preprocessor and then Transform. Transform
 * walks each When block and turns its actions and conditions into execution objects (triggers,
 * flow controls, fors, tasks, conditions, node and condition collections) that refer to each other
 * by integer id. The errors list and the id counter are instance state shared by these steps, so
 * one compiler should not run two compilations at once. Two Jsonizers differ in how they rename
 * fields and wrap values: one serializes the whole configuration, the other serializes each task's
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using WorkflowLibrary.GeneratedSchemas.CoreWorkflow;
using WorkflowLibrary.GeneratedSchemas.RulesEngine;
using ParseLibrary;
using ParseLibrary.Interfaces;
using ParseLibrary.Json;
using ParseLibrary.Utilities;
using DataReference = WorkflowLibrary.GeneratedSchemas.RulesEngine.DataReference;
using Condition = WorkflowLibrary.GeneratedSchemas.RulesEngine.Condition;
using ForEach = WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForEach;
using Xml = System.Xml;
using Action = WorkflowLibrary.GeneratedSchemas.RulesEngine.Action;
using Task = WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Task;
using Child = WorkflowLibrary.GeneratedSchemas.RulesEngine.IdRef;

namespace WorkflowLibrary.Schemas
{
    /// <summary>
    /// Pairs a variable name and its parsed primitive with where its value comes from; the compiler
    /// reads it from a primitive's "workflowVariable" attribute to build source/value JSON.
    /// </summary>
    public class WorkflowVariable
    {
        public WorkflowVariable(string variableName, PrimitiveInstance instance)
        {
            VariableName = variableName;
            Instance = instance;
        }

        public string VariableName { get; private set; }
        public PrimitiveInstance Instance { get; private set; }
        public DataSource DataSource { get; set; }
        public string CustomDataSourceName { get; set; }
        public string DataSourceName
        {
            get
            {
                // Custom sources report their free-text name, while all others use the lowercased
                // enum name, e.g. DataSource.Fixed gives "fixed".
                if (DataSource == DataSource.Custom)
                {
                    return CustomDataSourceName;
                }
                else
                {
                    return DataSource.ToString().ToLower();
                }
            }
        }

        public string Value { get; set; }
        public string Notes { get; set; }
    }

    /// <summary>
    /// Holds per-compilation state in errors and id, so Compile resets both before it transforms
    /// anything.
    /// </summary>
    public class WorkflowCompiler : IWorkflowCompiler
    {
        #region Members

        public const string comClassAttribute = "com_class";
        public const string createInSessionAttribute = "create_in_session";
        private const string returnTypeAttribute = "return_type";

        private IWorkflowPreprocessor preprocessor;
        private ISchemaControllerFactory workflowControllerFactory;
        private IWorkflowPlugins plugins;
        /// <summary>
        /// Collected by every compile step; methods hand this same list back through their out
        /// parameters.
        /// </summary>
        private List<string> errors;
        /// <summary>
        /// Last id handed out; AssignNextId pre-increments it, so after Compile sets it to 0 the
        /// first object gets id 1.
        /// </summary>
        private int id;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Assigns a new list rather than clearing the old one, so a list already returned to a
        /// caller keeps its contents when the next step starts.
        /// </summary>
        private void Reset()
        {
            errors = new List<string>();
        }

        public WorkflowCompiler(IWorkflowPreprocessor preprocessor, ISchemaControllerFactory workflowControllerFactory, IWorkflowPlugins plugins = null)
        {
            this.workflowControllerFactory = workflowControllerFactory;
            this.preprocessor = preprocessor;
            this.plugins = plugins;

            // The configuration serializer is beautified; the task serializer below is not, since
            // its output is embedded as a string in each task's Data.
            recJsonizer = new Jsonizer();
            recJsonizer.ConvertName += new Jsonizer.ConvertNameDelegate(jsonizer_ConvertName);
            recJsonizer.ConvertValue += new Jsonizer.ConvertValueDelegate(jsonizer_ConvertValue);
            recJsonizer.Beautify = true;

            taskJsonizer = new Jsonizer();
            taskJsonizer.ConvertValue += new Jsonizer.ConvertValueDelegate(taskJsonizer_ConvertValue);
            taskJsonizer.ConvertName += new Jsonizer.ConvertNameDelegate(taskJsonizer_ConvertName);
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Given text, convert to json, returning any errors through outErrors.
        /// First prepare then check syntax then semantics then convert to json.
        /// </summary>
        public string CompileToJson(string workflowText, string workflowSchema, string workflowName, out List<string> outErrors)
        {
            // Collapses whitespace runs to underscores after lowercasing, e.g. "  My  Flow "
            // becomes "my_flow".
            Regex regex = new Regex(@"\s+", RegexOptions.None);
            string cleanedWorkflowName = regex.Replace(workflowName.ToLower().Trim(), "_");

            // Rewrites references with the ui prefix to use the workflow name, e.g. " {ui.total"
            // becomes " {my_flow.total"; the tripled braces in the replacement give one literal
            // brace.
            regex = new Regex(@" {ui.", RegexOptions.None);
            string cleanedWorkflowText = regex.Replace(workflowText, $" {{{cleanedWorkflowName}.");

            //// Check the syntax
            IxralioWorkflow wf = ParseWorkflow(cleanedWorkflowText, workflowSchema, out outErrors);
            // Syntax errors stop the process before compiling, and the result is an empty string.
            if (outErrors.Any())
            {
                return "";
            }

            // Compile's out list replaces the parse list, which was empty at this point; Compile
            // returns null if it caught an exception.
            RulesEngineConfiguration rec = Compile(wf, workflowName, out outErrors);

            // Non-fatal errors such as a missing com_class do not stop JSON output, so callers
            // must check outErrors even when JSON comes back.
            string json = "";
            try
            {
                // If Compile returned null, reading rec._Instance throws here and the catch branch
                // reports it.
                json = ToJson(rec);
            }
            catch (Exception e)
            {
                // On failure the returned string is the error text, each error framed by newlines,
                // not JSON.
                outErrors.Add("Failed to convert to json" + Environment.NewLine + Environment.NewLine + e.ToString());

                foreach (string error in outErrors)
                {
                    json += Environment.NewLine;
                    json += error;
                    json += Environment.NewLine;
                }
            }

            return json;
        }

        public string ToJson(RulesEngineConfiguration rec)
        {
            // Field names lose underscores and enum values are lowercased through the ConvertName
            // and ConvertValue handlers wired in the constructor.
            return recJsonizer.Jsonize(rec._Instance);
        }
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Given the workflowText, run the syntax checker on it. 
        /// Return the IxralioWorkflow object created, or an empty one if the parser fails.
        /// </summary>
        public IxralioWorkflow ParseWorkflow(string workflowText, string workflowSchema, out List<string> outErrors)
        {
            // Starts a fresh error list so errors from an earlier parse or compile do not leak
            // into this one.
            Reset();
    
            Schema workflowSchemaInstance = SystemSchema.ParseUserSchema(workflowSchema);
            // A new controller per parse supplies both the schema's customization points and its
            // custom value handler, and both are in place before parsing.
            ISchemaController schemaController = workflowControllerFactory.MakeSchemaController();
            workflowSchemaInstance.CustomizationPoints = schemaController;
            workflowSchemaInstance.OnCustomValue = schemaController.OnCustomValue;
            Parser parser = new Parser(workflowSchemaInstance);
            // Parse reports failure by returning an exception rather than throwing; its details
            // are dropped in favour of a generic message and an empty workflow.
            Exception exception = parser.Parse(workflowText);
            if (exception != null)
            {
                errors.Add("An unexpected error occurred.");

                outErrors = errors;
                return IxralioWorkflow.Create();
            }

            if (parser.TokensWithErrors.Count != 0)
            {
                // Each token error becomes "line: 3, pos:7" followed by a newline and the message.
                errors.AddRange(parser.TokensWithErrors.Select(e => "line: " + e.LineNumber + ", pos:" + e.LinePos + Environment.NewLine + e.ErrorMessage));
            }

            outErrors = errors;
            // A workflow is still built from the parser's root even when token errors exist;
            // callers decide whether to go on.
            return IxralioWorkflow.Make(parser.RootInstance);
        }

        /// <summary>
        /// Ids are unique within one Compile call and rise in creation order. A null or token-less
        /// source leaves Source unset, as for synthetic nodes and operators; otherwise it reads
        /// like "Line:12 Pos:4 " plus the raw token text.
        /// </summary>
        private void AssignNextId(ExecutionObject executionObject, IxralioWorkflowBaseObject wfSource)
        {
            id++;
            executionObject.Id = id;
            if (wfSource != null && wfSource._Instance.Token != null)
            {
                Token token = wfSource._Instance.Token;
                executionObject.Source = "Line:" + token.LineNumber + " Pos:" + token.LinePos + " " + token.RawText;
            }
        }

        /// <summary>
        /// Main function to convert the core workflow object into the rules engine object
        /// </summary>
        public RulesEngineConfiguration Compile(IxralioWorkflow wf, string workflowName, out List<string> outErrors)
        {
            try
            {
                // Resetting both the errors and the id counter makes repeated compiles number
                // their objects from 1 again.
                Reset();
                id = 0;
                // preprocess
                List<string> preprocessErrors = preprocessor.Preprocess(wf);
                // Preprocessor errors are recorded but do not stop the transformation.
                errors.AddRange(preprocessErrors);

                // Compile into execution object model

                // Convert
                RulesEngineConfiguration rec = RulesEngineConfiguration.Create();
                rec.Version = 1;
                rec.Name = workflowName;
                Transform(wf, rec);

                // Distinct drops repeated messages, such as one missing-attribute error raised for
                // every use of the same task class.
                outErrors = errors.Distinct().ToList();
                return rec;
            }
            catch (Exception e)
            {
                // Any exception, including a bad enum parse or a missing workflowVariable
                // attribute deeper in, ends here; the result is null and the errors are not
                // de-duplicated.
                errors.Add("Error occurred while compiling." + Environment.NewLine + e.ToString());
                outErrors = errors;
                return null;
            }
        }

        private string ConvertEventName(When when)
        {
            // Reads the When's "event" enum; an item attribute "json_name" overrides the item's
            // own name as the trigger's event type.
            EnumInstance inst = (EnumInstance)when._Instance.Get("event");
            string value = ((PrimitiveInstance)inst).StringValue;

            if (inst.EnumDef.Items[value].Attributes.ContainsKey("json_name"))
            {
                return inst.EnumDef.Items[value].Attributes["json_name"];
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Each when statement will be converted into a Trigger.
        /// The first trigger of each type will be converted (all others will be removed-we don't need duplicates of the same trigger type)
        /// </summary>
        private void Transform(IxralioWorkflow wf, RulesEngineConfiguration rec)
        {
            // Only one trigger is made per event type; a later When on the same event adds its
            // action tree as another child of the existing trigger. A When with no actions still
            // creates a trigger when it is the first with that event.
            foreach (When when in wf.When)
            {
                // If we don't have the trigger yet, add it
                string triggerName = ConvertEventName(when);
                Trigger trigger = rec.Trigger.FirstOrDefault(x => x.EventType == triggerName);
                if (trigger == null)
                {
                    trigger = rec.AddTrigger();
                    trigger.EventType = triggerName;
                    AssignNextId(trigger, when);
                }

                ExecutionObject action = TransformActions(when.Action, when, rec);
                if (action != null)
                {
                    Child child = trigger.AddChild();
                    child.Id = action.Id;
                }
            }
        }

        private ExecutionObject TransformActions(IEnumerable<WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Action> actions, IxralioWorkflowBaseObject parent, RulesEngineConfiguration rec)
        {
            // An empty list gives null, a single object is returned as is, and several are
            // wrapped. For example, actions with ids 5 and 6 give a collection with id 7 and nodes
            // 8 and 9, which point at 5 and 6.
            List<ExecutionObject> executionObjects = TransformActionsToExecutionObjects(actions, rec);

            if (executionObjects.Count() == 0)
            {
                return null;
            }
            else if (executionObjects.Count() == 1)
            {
                return executionObjects.First();
            }
            else
            {
                NodeCollection nodeList = rec.AddNodeCollection();
                // The collection takes the parent's source position; the wrapper nodes have none.
                AssignNextId(nodeList, parent);
                foreach (ExecutionObject executionObject in executionObjects)
                {
                    WorkflowLibrary.GeneratedSchemas.RulesEngine.Node node = rec.AddNode();
                    AssignNextId(node, null);

                    // The collection lists node ids in action order, and each node holds exactly
                    // one child, the real execution object.
                    IdRef child2 = nodeList.AddNode();
                    child2.Id = node.Id;

                    Child child1 = node.AddChild();
                    child1.Id = executionObject.Id;
                }

                return nodeList;
            }
        }


        /// <summary>
        /// Each container object is added and given its id before its children are transformed, so
        /// a parent always has a lower id than its contents. Objects are returned in source order.
        /// </summary>
        private List<ExecutionObject> TransformActionsToExecutionObjects(IEnumerable<WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Action> actions, RulesEngineConfiguration rec)
        {
            List<ExecutionObject> retval = new List<ExecutionObject>();
            foreach (WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Action action in actions)
            {
                if (action is If)
                {
                    If _if = (If)action;
                    FlowControl fc = rec.AddFlowControl();
                    AssignNextId(fc, action);
                    retval.Add(fc);

                    ExecutionObject condition = TransformToConditionOrConditionCollection(_if.Condition_CreateIfMissing(), rec);

                    // The flow control's Operator field holds the id of its condition or condition
                    // collection.
                    fc.Operator = condition.Id;

                    if (_if.Then_NullIfMissing != null)
                    {
                        ExecutionObject executionObject = (TransformActions(_if.Then_NullIfMissing.Action, _if.Then_NullIfMissing, rec));

                        // An empty Then or Else block produces no success or fail child at all,
                        // rather than an empty one.
                        if (executionObject != null)
                        {
                            Child child = fc.AddSuccess();
                            child.Id = executionObject.Id;
                        }
                    }

                    if (_if.Else_NullIfMissing != null)
                    {
                        ExecutionObject executionObject = (TransformActions(_if.Else_NullIfMissing.Action, _if.Else_NullIfMissing, rec));

                        if (executionObject != null)
                        {
                            Child child = fc.AddFail();
                            child.Id = executionObject.Id;
                        }
                    }
                }
                else if (action is ForFirst)
                {
                    ForFirst forFirst = (ForFirst)action;
                    For f = rec.AddFor();
                    AssignNextId(f, action);
                    retval.Add(f);

                    f.Type = ForType.ForFirst;
                    // Both references need a "workflowVariable" attribute on the primitive;
                    // VariableToDataReference fails without it.
                    VariableToDataReference((PrimitiveInstance)forFirst._Instance.Get("ui_list_name"), f.Collection_CreateIfMissing());
                    VariableToDataReference((PrimitiveInstance)forFirst._Instance.Get("list_variable_name"), f.Var_CreateIfMissing());

                    // ForFirst always gets a Where; its filter is built like an If condition.
                    ExecutionObject where = TransformToConditionOrConditionCollection(forFirst.Where_CreateIfMissing(), rec);
                    f.Where = where.Id;

                    // Create the "do"
                    ExecutionObject doing = TransformActions(forFirst.Do_CreateIfMissing().Action, forFirst.Do_CreateIfMissing(), rec);
                    if (doing != null)
                    {
                        Child child1 = f.AddDo();
                        child1.Id = doing.Id;
                    }

                    // Deal with the else
                    if (forFirst.ElseIfNone_NullIfMissing != null)
                    {
                        // The ElseIfNone branch is attached only when present and non-empty.
                        ExecutionObject else1 = TransformActions(forFirst.ElseIfNone_NullIfMissing.Action, forFirst.ElseIfNone_NullIfMissing, rec);
                        if (else1 != null)
                        {
                            Child child = f.AddElse();
                            child.Id = else1.Id;
                        }
                    }
                }
                else if (action is ForEach)
                {
                    WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForEach forEach = (ForEach)action;
                    For f = rec.AddFor();
                    AssignNextId(f, action);
                    retval.Add(f);

                    f.Type = ForType.ForEach;
                    VariableToDataReference((PrimitiveInstance)forEach._Instance.Get("ui_list_name"), f.Collection_CreateIfMissing());
                    VariableToDataReference((PrimitiveInstance)forEach._Instance.Get("list_variable_name"), f.Var_CreateIfMissing());

                    // Zero means no filter: it matches no object, since assigned ids start at 1.
                    f.Where = 0;

                    // Create the "do"
                    ExecutionObject doing = TransformActions(forEach.Action, forEach, rec);
                    if (doing != null)
                    {
                        Child child1 = f.AddDo();
                        child1.Id = doing.Id;
                    }

                }
                else if (action is ActionList)
                {
                    // Basically an if with no if.
                    // It will return nothing if the block is empty
                    ActionList _actionList = (ActionList)action;
                    // The nested block collapses to one execution object, or to a collection for
                    // several actions, rather than being merged into this list.
                    ExecutionObject executionObject = TransformActions(_actionList.Action, _actionList, rec);
                    if (executionObject != null)
                    {
                        retval.Add(executionObject);
                    }
                }
                else if (action is SetFrom)
                {
                    SetFrom setFrom = (SetFrom)action;
                    var getter = setFrom.Getter_CreateIfMissing();
                    // The target variable is copied into the getter's Return field before
                    // serialization, so it ends up in the task data.
                    getter.Return = setFrom.Variable;
                    Action rtask = rec.AddAction();
                    AssignNextId(rtask, action);
                    retval.Add(rtask);

                    if (!getter._Instance.OfSpecificClass.Attributes.ContainsKey(comClassAttribute))
                    {
                        errors.Add("class '" + getter._Instance.OfSpecificClass.Name + "' needs an attribute called 'com_class' with a value giving the guid for the com object.");
                        // A placeholder class id lets compilation go on so that all missing
                        // attributes are reported in one run.
                        rtask.Classid = "*** MISSING *** - needs to be defined in task schema. Under the class, add: attribute com_class \"<GUID_HERE>\"";
                    }
                    else
                    {
                        rtask.Classid = getter._Instance.OfSpecificClass.Attributes[comClassAttribute];
                    }

                    // A missing return_type is only reported; unlike com_class, nothing in the
                    // output records it.
                    if (!getter._Instance.OfSpecificClass.Attributes.ContainsKey(returnTypeAttribute))
                    {
                        errors.Add("class '" + getter._Instance.OfSpecificClass.Name + "' needs an attribute called 'return_type' with a value string, int, bool or the name of a class in the task schema.");
                    }

                    // The getter instance is serialized directly, while the description comes from
                    // the SetFrom action's class, not the getter's.
                    rtask.Data = FormatTaskData(getter._Instance);
                    rtask.Description = action._Instance.OfSpecificClass.Name;
                }
                else
                {
                    // Has to be a general task
                    Action rtask = rec.AddAction();
                    AssignNextId(rtask, action);
                    retval.Add(rtask);
                    // Any other action type is treated as a plain task.
                    TranslateTask(action, rtask);
                }
            }
            return retval;
        }

        Jsonizer recJsonizer;

        /// <summary>
        /// Strips underscores from the Jsonizer's proposed name, e.g. "event_type" becomes
        /// "eventtype".
        /// </summary>
        private string jsonizer_ConvertName(string original, string attemptedConversion, Instance instance)
        {
            return attemptedConversion.Replace("_", "");
        }

        private object jsonizer_ConvertValue(string originalName, object attemptedConversion, ParseLibrary.Instance instance, out bool verbatim)
        {
            verbatim = false;

            // Values already marked Verbatim pass through untouched.
            if (attemptedConversion is Verbatim)
            {
                return attemptedConversion;
            }
            // variables will have already been converted
            if (originalName.StartsWith("{"))
            {
                return originalName;
            }

            // Enum values are expected to convert to strings here; "and_operator" becomes
            // "andoperator".
            if (instance is EnumInstance)
            {
                return ((string)attemptedConversion).Replace("_", "").ToLower();
            }

            return attemptedConversion;
        }

        Jsonizer taskJsonizer;

        private string FormatTaskData(CompositeInstance source)
        {
            return taskJsonizer.Jsonize(source);
        }

        private string taskJsonizer_ConvertName(string originalName, string attemptedConversion, ParseLibrary.Instance instance)
        {
            // Task data keeps the Jsonizer's proposed names unchanged, underscores included,
            // unlike the configuration serializer.
            return attemptedConversion;
        }

        /// <summary>
        /// Every primitive becomes an object with "value" and "source" members, marked verbatim
        /// because the object text is already JSON; other instances are returned unchanged.
        /// </summary>
        private object taskJsonizer_ConvertValue(string originalName, object attemptedConversion, ParseLibrary.Instance instance, out bool verbatim)
        {
            if (instance is PrimitiveInstance)
            {
                if (instance.Attributes.ContainsKey("workflowVariable"))
                {
                    WorkflowVariable variable = (WorkflowVariable)instance.Attributes["workflowVariable"];
                    using (JsonObject data = JsonObject.New())
                    {
                        // For a variable the value is the variable's value and the source its data
                        // source name; notes are added only when non-empty.
                        data.Add("value", variable.Value);
                        data.Add("source", variable.DataSourceName);
                        if (!string.IsNullOrEmpty(variable.Notes))
                        {
                            data.Add("notes", variable.Notes);
                        }
                        verbatim = true;
                        return data.ToString();
                    }

                }
                else
                {
                    using (JsonObject data = JsonObject.New())
                    {
                        // A primitive with no variable attached is a literal, so its source is
                        // "fixed".
                        data.Add("value", attemptedConversion);
                        data.Add("source", DataSource.Fixed.ToString().ToLower());
                        verbatim = true;
                        return data.ToString();
                    }
                }
            }
            else
            {
                verbatim = false;
                return attemptedConversion;
            }
        }

        private void VariableToDataReference(PrimitiveInstance variable, DataReference dataReference)
        {
            // Requires the "workflowVariable" attribute; without it this throws, and Compile
            // reports the exception.
            WorkflowVariable wfVariable = (WorkflowVariable)variable.Attributes["workflowVariable"];
            dataReference.Value = wfVariable.Value;
            dataReference.Source = wfVariable.DataSourceName;
            if (!string.IsNullOrEmpty(wfVariable.Notes))
            {
                // Empty notes leave the reference's Notes unset rather than writing an empty
                // string.
                dataReference.Notes = wfVariable.Notes;
            }
        }

        /// <summary>
        /// Adds a task to the branch i.e. when trigger -> if -> tasks.
        /// </summary>
        private void TranslateTask(Task wfTask, WorkflowLibrary.GeneratedSchemas.RulesEngine.Task reTask)
        {
            // Task behaviour comes from the schema class's attributes, not the instance's values.
            Dictionary<string, string> attributes = wfTask._Instance.OfSpecificClass.Attributes;
            if (!attributes.ContainsKey(comClassAttribute))
            {
                errors.Add("class '" + wfTask._Instance.OfSpecificClass.Name + "' needs an attribute called 'com_class' with a value giving the guid for the com object.");
                reTask.Classid = "*** MISSING *** - needs to be defined in task schema. Under the class, add: attribute com_class \"<GUID_HERE>\"";
            }
            else
            {
                reTask.Classid = attributes[comClassAttribute];
            }

            if (attributes.ContainsKey(createInSessionAttribute))
            {
                // The attribute text is converted to Pascal case and parsed as a CreateInSession
                // name; an unknown name throws, and Compile reports it.
                CreateInSession createInSession = (CreateInSession)Enum.Parse(typeof(CreateInSession), Translation.ToPascal(attributes[createInSessionAttribute]));

                // Session is not written, so the reference task keeps its unset value in that
                // case.
                if (createInSession != CreateInSession.Session)
                {
                    reTask.CreateInSession = createInSession;
                }
            }

            // Deep copy the data. This will be added to the execution object, but the Variables could change before then so we need to put it in now.
            Task temp = wfTask.Clone();
            reTask.Data = FormatTaskData(temp._Instance);
            reTask.Description = wfTask._Instance.OfSpecificClass.Name;
        }

        /// <summary>
        /// Transform the conditions in an and, or or into one or multiple conditions.
        /// </summary>
        private ExecutionObject TransformAndOrOr(int multiplicity, IEnumerable<WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Condition> wfSubConditions, IxralioWorkflowBaseObject parent, RulesEngineConfiguration rec, bool and, bool not)
        {
            // Multiplicity is only 0, 1 or 2 because the callers count with Take(2). A single
            // unnegated child is returned as is, with no collection.
            if (multiplicity == 1 && !not)
            {
                return TransformToConditionOrConditionCollection(wfSubConditions.First(), rec);
            }
            else
            {
                // Negated or multi-child groups get a collection with the negation stored on it;
                // an And or Or with no children yields an empty collection.
                ConditionCollection conditionCollection = rec.AddConditionCollection();
                AssignNextId(conditionCollection, parent);
                if (not)
                {
                    conditionCollection.Not = true;
                }
                foreach (WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Condition wfSubCondition in wfSubConditions)
                {
                    // The shared operator's id goes between children, giving c1, op, c2, op, c3;
                    // the operator object exists once and is referenced repeatedly.
                    if (conditionCollection.Condition.Any())
                    {
                        Operator andor = (and ? AndOperator(rec) : OrOperator(rec));
                        IdRef idRef = conditionCollection.AddCondition();
                        idRef.Id = andor.Id;
                    }

                    // Sub-conditions are transformed unnegated, since the negation already sits on
                    // the collection.
                    ExecutionObject condition = TransformToConditionOrConditionCollection(wfSubCondition, rec);
                    IdRef idRef1 = conditionCollection.AddCondition();
                    idRef1.Id = condition.Id;
                }

                return conditionCollection;
            }
        }


        private ExecutionObject TransformToConditionOrConditionCollection(WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Condition wfCondition, RulesEngineConfiguration rec, bool not = false)
        {
            if (wfCondition is WorkflowLibrary.GeneratedSchemas.CoreWorkflow.And)
            {
                WorkflowLibrary.GeneratedSchemas.CoreWorkflow.And wfAnd = (WorkflowLibrary.GeneratedSchemas.CoreWorkflow.And)wfCondition;

                return TransformAndOrOr(wfAnd.Condition.Take(2).Count(), wfAnd.Condition, wfAnd, rec, true, not);
            }
            else if (wfCondition is WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Or)
            {
                WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Or wfOr = (WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Or)wfCondition;
                return TransformAndOrOr(wfOr.Condition.Take(2).Count(), wfOr.Condition, wfOr, rec, false, not);
            }
            else if (wfCondition is WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Not)
            {
                // Toggling rather than setting makes nested Nots cancel: Not(Not(x)) compiles x
                // with no negation. The flag is carried down until an And, Or or leaf condition
                // applies it.
                not = !not;
                WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Not wfNot = (WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Not)wfCondition;
                return TransformToConditionOrConditionCollection(wfNot.Condition_CreateIfMissing(), rec, not);
            }
            else
            {
                // If we're here, must be a pure task. It could be a primitive type (in which case we do a basic check), or it might be a C# function, which doesn't need changing. 
                Condition condition = rec.AddCondition();
                AssignNextId(condition, wfCondition);
                if (not)
                {
                    condition.Not = true;
                }
                TranslateTask(wfCondition, condition);
                return condition;
            }
        }

        /// <summary>
        /// Return the AndOperator, create it if needed
        /// </summary>
        private Operator AndOperator(RulesEngineConfiguration rec)
        {
            // At most one And operator exists per configuration; it is created on first use, so
            // its id falls among the condition ids at that point.
            Operator andOperator = rec.Operator.FirstOrDefault(x => x.Type == OperatorType.AndOperator);
            if (andOperator == null)
            {
                andOperator = rec.AddOperator();
                AssignNextId(andOperator, null);
                andOperator.Type = OperatorType.AndOperator;
            }

            return andOperator;
        }

        /// <summary>
        /// Return the OrOperator, create it if needed
        /// </summary>
        private Operator OrOperator(RulesEngineConfiguration rec)
        {
            // Same as the And operator: it is created once on first use and then reused for every
            // Or group.
            Operator orOperator = rec.Operator.FirstOrDefault(x => x.Type == OperatorType.OrOperator);
            if (orOperator == null)
            {
                orOperator = rec.AddOperator();
                AssignNextId(orOperator, null);
                orOperator.Type = OperatorType.OrOperator;
            }

            return orOperator;
        }

        #endregion Private methods
    }
}
