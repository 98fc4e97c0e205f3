/*
 * Describes the core workflow grammar as text and maps parsed nodes onto typed wrapper objects.
 * TheSchema parses SchemaText on first use and caches the result, so later reads reuse the same
 * Schema. Make takes a CompositeInstance from the parser, reads the name of its class and picks
 * the wrapper type with that name. A class with no wrapper of its own is resolved by walking up
 * its base classes in the instance's schema, until a known name or a class with no base is
 * reached. IxralioWorkflowBaseObject is the common base of those wrappers: it holds the instance
 * and reaches the instance's parent through the same dispatcher.
 */
using System;
using System.Linq;
using System.Threading.Tasks;


namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
    /// <summary>
    /// Static holder for the grammar text, its cached parsed form and the dispatcher that turns
    /// parser instances into wrappers; it has no instance members.
    /// </summary>
    public class IxralioWorkflowModel
    {
        /// <summary>
        /// Cache for the parsed grammar. It stays null until TheSchema is first read and nothing
        /// here resets it, so changes made to SchemaText after that first read are not picked up.
        /// </summary>
        static ParseLibrary.Schema theSchema;

        // Return a Schema object that represents this grammar
        public static ParseLibrary.Schema TheSchema
        {
            get
            {
                // Parsing happens only while the cache is null. SchemaText is a static field set
                // when the type is initialised, so it already holds the full grammar when this
                // line runs.
                if (theSchema == null)
                   theSchema = ParseLibrary.SystemSchema.ParseUserSchema(SchemaText);
                return theSchema;
            }
        }

        // Uses the name of the class that the CompositeInstance is an instance of to determine
        // which class in the GeneratedSchemas hierarchy needs to be created.  Creates that class
        // supplying it with the CompositeInstance.
        public static IxralioWorkflowBaseObject Make(ParseLibrary.CompositeInstance ci)
        {
            // Dispatches on the most specific class of the instance, not on the field that holds
            // it. For example, a node in a 'many action' slot whose class is if goes to If.Make. A
            // null ci or a null OfSpecificClass raises NullReferenceException here.
            return Make(ci.OfSpecificClass.Name, ci);
        }

        // Uses the name of the class that the CompositeInstance is an instance of to determine
        // which class in the GeneratedSchemas hierarchy needs to be created.  Creates that class
        // supplying it with the CompositeInstance.
        static IxralioWorkflowBaseObject Make( String className, ParseLibrary.CompositeInstance ci  )
        {
        // Each case passes the same ci to the wrapper type with that name. A label that differs
        // from the schema name is never hit, and that class then falls through to the default
        // branch. The two type_list names, workflow_tasks and common_tasks, have cases here as
        // well.
        switch (className)
        {
        case "ixralio_workflow":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.IxralioWorkflow.Make(ci);
        case "define":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Define.Make(ci);
        case "function":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Function.Make(ci);
        case "parameter":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Parameter.Make(ci);
        case "string_parameter":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.StringParameter.Make(ci);
        case "bool_parameter":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.BoolParameter.Make(ci);
        case "symbol_parameter":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SymbolParameter.Make(ci);
        case "enum_parameter":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.EnumParameter.Make(ci);
        case "object_parameter":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ObjectParameter.Make(ci);
        case "call":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Call.Make(ci);
        case "argument":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Argument.Make(ci);
        case "string_argument":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.StringArgument.Make(ci);
        case "bool_argument":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.BoolArgument.Make(ci);
        case "symbol_argument":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SymbolArgument.Make(ci);
        case "enum_argument":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.EnumArgument.Make(ci);
        case "object_argument":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ObjectArgument.Make(ci);
        // set, action, condition, getter, argument and parameter are declared abstract in
        // SchemaText. Their cases serve instances whose class derives from them but has no case of
        // its own; those instances arrive here through the default branch below.
        case "set":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Set.Make(ci);
        case "set_int":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetInt.Make(ci);
        case "set_string":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetString.Make(ci);
        case "set_bool":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetBool.Make(ci);
        case "getter":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Getter.Make(ci);
        case "set_from":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetFrom.Make(ci);
        case "when":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.When.Make(ci);
        case "workflow_tasks":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.WorkflowTasks.Make(ci);
        case "common_tasks":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.CommonTasks.Make(ci);
        // task is the base of both action and condition. A class that derives directly from task
        // stops here, before it would fall back to the plain base wrapper.
        case "task":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Task.Make(ci);
        case "action":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Action.Make(ci);
        case "action_list":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ActionList.Make(ci);
        case "if":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.If.Make(ci);
        case "else_if":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ElseIf.Make(ci);
        case "for_first":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForFirst.Make(ci);
        case "for_each":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForEach.Make(ci);
        case "return":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Return.Make(ci);
        case "condition":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Condition.Make(ci);
        case "and":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.And.Make(ci);
        case "or":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Or.Make(ci);
        case "not":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Not.Make(ci);
        case "variable_exists":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.VariableExists.Make(ci);
        case "int_object":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.IntObject.Make(ci);
        case "string_object":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.StringObject.Make(ci);
        case "bool_object":
            return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.BoolObject.Make(ci);
        default:
            // With no direct case, the class is looked up in the schema attached to the instance's
            // field, and the switch is retried with its base class name while keeping the original
            // ci. Example: an instance of a class my_getter whose base is getter matches no label,
            // recurses with getter, and returns Getter.Make(ci) wrapping the my_getter instance.
            // Because the lookup uses ci.Field.Schema rather than TheSchema, classes that are not
            // in SchemaText but are in the instance's schema resolve the same way. A class with
            // neither a case nor a base gets the plain IxralioWorkflowBaseObject.
            if (ci.Field.Schema.Classes[className].BaseClass != null)
                return Make(ci.Field.Schema.Classes[className].BaseClass.Name, ci);
            else
                return global::WorkflowLibrary.GeneratedSchemas.CoreWorkflow.IxralioWorkflowBaseObject.Make(ci);
        }
        }

        /// <summary>
        /// Grammar source that TheSchema reads; its lines are joined with CRLF and '#' starts a
        /// comment. Assigning this public field after TheSchema has been read leaves the cached
        /// Schema unchanged. Any class name added here needs a matching case in Make to get its own
        /// wrapper; otherwise it resolves through its base classes.
        /// </summary>
        public static string SchemaText =
    "#\r\n"

    + "# ixralio_workflow\r\n"
    + "#\r\n"
    + "# forms the root of a workflow document.\r\n"
    + "\r\n"

    + "class ixralio_workflow\r\n"
    + "   many when\r\n"
    + "   many function\r\n"
    + "   many define\r\n"
    + "   description \"A workflow template consisting of 'when' clauses that configure the conditions and actions that should execute in response to system events. The workflow template can contain placeholders using curly parentheses '{example_setting_name}'. Settings from a simple user interface will be stamped into these placeholders.\"\r\n"
    + "\r\n"

    + "#\r\n"
    + "# define\r\n"
    + "#\r\n"
    + "# Give a name to an arbitrary string value.\r\n"
    + "# During preprocessing (at the start of compilation), any occurrences of {name} in the workflow\r\n"
    + "# will be replaced with the value.\r\n"
    + "\r\n"

    + "class define\r\n"
    + "   symbol name\r\n"
    + "   string value\r\n"
    + "   inline_field name\r\n"
    + "   inline_field value\r\n"
    + "\r\n"

    + "#\r\n"
    + "# functions\r\n"
    + "#\r\n"
    + "# Place a series of actions into a function. At compile time, any calls to the function will be\r\n"
    + "# inline expanded to contain the set of actions. That means each calls to the same function will\r\n"
    + "# result in the actions being duplicated at the call site.\r\n"
    + "# Parameters may be defined for a function. When 'call'ed, arguments must be provided for each\r\n"
    + "# parameter. Parameters will be expanded by replacing them with the matching argument's value.\r\n"
    + "\r\n"

    + "class function\r\n"
    + "   symbol name\r\n"
    + "   many parameter\r\n"
    + "   one action_list as\r\n"
    + "   inline_field name\r\n"
    + "\r\n"

    + "class parameter\r\n"
    + "   abstract\r\n"
    + "   symbol name\r\n"
    + "   inline_field name\r\n"
    + "\r\n"

    + "class string_parameter parameter\r\n"
    + "class bool_parameter parameter\r\n"
    + "class symbol_parameter parameter\r\n"
    + "class enum_parameter parameter\r\n"
    + "class object_parameter parameter\r\n"
    + "\r\n"

    + "class call action\r\n"
    + "   symbol function_name\r\n"
    + "   many argument\r\n"
    + "   inline_field function_name\r\n"
    + "\r\n"

    + "class argument\r\n"
    + "   abstract\r\n"
    + "   symbol parameter_name\r\n"
    + "\r\n"

    + "class string_argument argument\r\n"
    + "   string value\r\n"
    + "      required\r\n"
    + "   inline_field parameter_name\r\n"
    + "   inline_field value\r\n"
    + "\r\n"

    + "class bool_argument argument\r\n"
    + "   bool value\r\n"
    + "      required\r\n"
    + "   inline_field parameter_name\r\n"
    + "   inline_field value\r\n"
    + "\r\n"

    + "class symbol_argument argument\r\n"
    + "   symbol value\r\n"
    + "      required\r\n"
    + "   inline_field parameter_name\r\n"
    + "   inline_field value\r\n"
    + "\r\n"

    + "class enum_argument argument\r\n"
    + "   symbol value\r\n"
    + "      required\r\n"
    + "   symbol enum_def_name\r\n"
    + "   inline_field parameter_name\r\n"
    + "   inline_field enum_def_name\r\n"
    + "   inline_field value\r\n"
    + "\r\n"

    + "class object_argument argument\r\n"
    + "   symbol object\r\n"
    + "      required\r\n"
    + "   inline_field parameter_name\r\n"
    + "   inline_field object\r\n"
    + "\r\n"

    + "#\r\n"
    + "# set\r\n"
    + "#\r\n"
    + "# At runtime, create a variable in the event/trigger cache and set it to the specified value.\r\n"
    + "\r\n"

    + "class set action\r\n"
    + "   abstract\r\n"
    + "   symbol variable\r\n"
    + "      required\r\n"
    + "\r\n"

    + "class set_int set\r\n"
    + "   attribute com_class \"clsid needs to be defined\"\r\n"
    + "   int value\r\n"
    + "      required\r\n"
    + "   inline_field variable\r\n"
    + "   inline_text \"=\"\r\n"
    + "   inline_field value\r\n"
    + "\r\n"

    + "class set_string set\r\n"
    + "   attribute com_class \"clsid needs to be defined\"\r\n"
    + "   string value\r\n"
    + "      required\r\n"
    + "   inline_field variable\r\n"
    + "   inline_text \"=\"\r\n"
    + "   inline_field value\r\n"
    + "\r\n"

    + "class set_bool set\r\n"
    + "   attribute com_class \"clsid needs to be defined\"\r\n"
    + "   bool value\r\n"
    + "      required\r\n"
    + "   inline_field variable\r\n"
    + "   inline_text \"=\"\r\n"
    + "   inline_field value\r\n"
    + "\r\n"

    + "#\r\n"
    + "# getter\r\n"
    + "#\r\n"
    + "# A base class from which to define function ECA tasks that can return values.\r\n"
    + "# Use the set_from action to assign a returned value to a named variable\r\n"
    + "# in the trigger/event cache.\r\n"
    + "# All classes derived from getter must have one symbol member with an\r\n"
    + "# attribute called 'return_type' which must have a value of:\r\n"
    + "# string, bool, int, or the name of another class defined in the task schema.\r\n"
    + "\r\n"

    + "class getter\r\n"
    + "   abstract\r\n"
    + "   symbol return       # name of cache variable in which to store the result\r\n"
    + "      hidden           # don't show the 'return' field in a workflow doc. When workflow is compiled this will\r\n"
    + "                       # be filled in with the name of the variable being assigned to (taken from the set_from\r\n"
    + "                       # (see below)).\r\n"
    + "      optional         # Compiler will add this, don't require user to type it.\r\n"
    + "\r\n"

    + "class set_from set\r\n"
    + "   attribute com_class \"clsid needs to be defined\"\r\n"
    + "   one getter\r\n"
    + "   inline_field variable\r\n"
    + "   inline_text \"=\"\r\n"
    + "\r\n"

    + "#\r\n"
    + "# Events\r\n"
    + "#\r\n"
    + "# Put when's at the root of a workflow document. They act as entry points and the actions they contain will\r\n"
    + "# be executed whenever the event they name is triggered.\r\n"
    + "\r\n"

    + "class when\r\n"
    + "   enum event\r\n"
    + "   many action\r\n"
    + "      description \"A list of conditions and actions to execute whenever the event occurs.\"\r\n"
    + "   description \"Workflow that describes what conditions and actions should execute when a given system event occurs.\"\r\n"
    + "   inline_field event\r\n"
    + "   auto_indent\r\n"
    + "\r\n"

    + "# A list of available events. More events can be specified by opening the \"enum_def event\" again in a task schema\r\n"
    + "# and by adding a new item for the event.\r\n"
    + "# Context variables are available for use in actions of a 'when'. Associate the variables that are available with an\r\n"
    + "# event by attaching an attribute called 'context_variables' to an event item. The value of the attribute should\r\n"
    + "# name a class, the members of which will be the context variables that are available.\r\n"
    + "\r\n"

    + "enum_def event\r\n"
    + "   # There are no events in the workflow.h-schema, see EcaCorePlugins schema and others, they should define some.\r\n"
    + "\r\n"

    + "type_list workflow_tasks\r\n"
    + "   item action_list\r\n"
    + "   item for_first\r\n"
    + "   item for_each\r\n"
    + "   item if\r\n"
    + "   item return\r\n"
    + "   item set\r\n"
    + "   item call\r\n"
    + "   item and\r\n"
    + "   item or\r\n"
    + "   item not\r\n"
    + "   item variable_exists\r\n"
    + "\r\n"

    + "# Actions that can be used in 'when' workflow for all types of event.\r\n"
    + "# This should be extended by task schemas to include any actions they provide which can be used for any type of event.\r\n"
    + "type_list common_tasks\r\n"
    + "   item workflow_tasks  # include 'if', 'for_each', etc\r\n"
    + "\r\n"

    + "\r\n"

    + "\r\n"

    + "class task\r\n"
    + "   # used by environment-manager-one-to-rule-them-all task to be the clsid of the wrapped EM task.\r\n"
    + "   string clsid\r\n"
    + "      hidden\r\n"
    + "      optional\r\n"
    + "\r\n"

    + "#\r\n"
    + "# Actions\r\n"
    + "#\r\n"

    + "\r\n"

    + "class action task\r\n"
    + "   abstract\r\n"
    + "\r\n"

    + "class action_list action\r\n"
    + "   hidden\r\n"
    + "   many action\r\n"
    + "   description \"Creates a sub-list of actions allowing a number of actions to be grouped together.\"\r\n"
    + "   auto_indent\r\n"
    + "\r\n"

    + "class if action\r\n"
    + "   one condition\r\n"
    + "   one action_list then\r\n"
    + "   many else_if\r\n"
    + "   optional action_list else\r\n"
    + "   description \"If the given condition is true, execute the set of 'then' actions. Optionally provide a set of 'else' actions that will be executed if the condition is false.\"\r\n"
    + "   ordered\r\n"
    + "\r\n"

    + "class else_if\r\n"
    + "   one condition\r\n"
    + "   one action_list then\r\n"
    + "   ordered\r\n"
    + "\r\n"

    + "class for_first action\r\n"
    + "   symbol ui_list_name\r\n"
    + "      required\r\n"
    + "      description \"The name of a list in the user interface. 'case's will be duplicated for each row in this list.\"\r\n"
    + "   symbol list_variable_name\r\n"
    + "      required\r\n"
    + "      description \"Give the list a short name. This short name can be used as a prefix to allow data from the current row to be used. Eg: {my_list.some_column}\"\r\n"
    + "   one and where\r\n"
    + "   one action_list do\r\n"
    + "   optional action_list else_if_none\r\n"
    + "   ordered\r\n"
    + "   inline_field list_variable_name\r\n"
    + "   inline_text \"in\"\r\n"
    + "   inline_field ui_list_name\r\n"
    + "   description \"For use in a workflow-template. When instantiated, it will be replaced by a 'select' action with a case for each row in the named list.\"\r\n"
    + "\r\n"

    + "class for_each action\r\n"
    + "   symbol ui_list_name\r\n"
    + "      required\r\n"
    + "      description \"The name of a list in the user interface. 'case's will be duplicated for each row in this list.\"\r\n"
    + "   symbol list_variable_name\r\n"
    + "      required\r\n"
    + "      description \"Give the list a short name. This short name can be used as a prefix to allow data from the current row to be used. Eg: {my_list.some_column}\"\r\n"
    + "   many action\r\n"
    + "   ordered\r\n"
    + "   inline_field list_variable_name\r\n"
    + "   inline_text \"in\"\r\n"
    + "   inline_field ui_list_name\r\n"
    + "   auto_indent\r\n"
    + "   description \"For use in a workflow-template. When instantiated, the actions will be repeated for each row in the named list.\"\r\n"
    + "\r\n"

    + "class return action\r\n"
    + "   attribute com_class \"clsid needs to be defined\"\r\n"
    + "   description \"Causes the current function or when to finish\"\r\n"
    + "\r\n"

    + "\r\n"

    + "#\r\n"
    + "# Conditions\r\n"
    + "#\r\n"

    + "\r\n"

    + "class condition task\r\n"
    + "   abstract\r\n"
    + "\r\n"

    + "class and condition\r\n"
    + "   one_or_more condition\r\n"
    + "   description \"True if ALL of the sub-conditions are themselves true.\"\r\n"
    + "\r\n"

    + "class or condition\r\n"
    + "   one_or_more condition\r\n"
    + "   description \"True if at least one of the sub-conditions is itself true.\"\r\n"
    + "\r\n"

    + "class not condition\r\n"
    + "   one condition\r\n"
    + "   description \"Inverts the result of the sub-condition, so this evaluates to true if the sub-condition is false, and to false if the sub-condition is true.\"\r\n"
    + "\r\n"

    + "class variable_exists condition\r\n"
    + "   attribute com_class \"clsid needs to be defined\"\r\n"
    + "   symbol name\r\n"
    + "      required\r\n"
    + "   inline_field name\r\n"
    + "\r\n"

    + "class int_object\r\n"
    + "    description \"An array of primitive integers\"\r\n"
    + "    int value\r\n"
    + "    inline_field value\r\n"
    + "\r\n"

    + "class string_object\r\n"
    + "    description \"An array of primitive strings\"\r\n"
    + "    string value\r\n"
    + "    inline_field value\r\n"
    + "\r\n"

    + "class bool_object\r\n"
    + "    description \"An array of primitive bools\"\r\n"
    + "    bool value\r\n"
    + "    inline_field value\r\n"
    + "\r\n"

    + "\r\n"
;
    }

    /// <summary>
    /// Common wrapper over a parser CompositeInstance. The instance is kept in _Instance, inherited
    /// from ParseLibrary.GeneratedObject, and the members shown here read through it, so two
    /// wrappers over one instance see the same data.
    /// </summary>
    public class IxralioWorkflowBaseObject : ParseLibrary.GeneratedObject
    {
        /// <summary>
        /// Builds a wrapper for the parent node on each read via the model dispatcher, so the
        /// result has the parent's most specific wrapper type. The root node, whose instance has no
        /// parent, gives null.
        /// </summary>
        public IxralioWorkflowBaseObject Parent
        {
            get
            {
                // The null check keeps a null instance from reaching Make, which would dereference
                // it to read its class name.
                if (_Instance.Parent != null)
                    return IxralioWorkflowModel.Make(_Instance.Parent);
                return null;
            }
        }

        /// <summary>
        /// Fallback factory used by the dispatcher when neither a class nor any of its base classes
        /// has a case of its own.
        /// </summary>
        public static IxralioWorkflowBaseObject Make(ParseLibrary.CompositeInstance instance)
        {
            return new IxralioWorkflowBaseObject(instance);
        }

        /// <summary>
        /// Protected, so code outside the hierarchy creates wrappers through Make; derived wrappers
        /// pass their instance up to this constructor.
        /// </summary>
        protected IxralioWorkflowBaseObject( ParseLibrary.CompositeInstance instance)
        {
            this._Instance = instance;
        }
    }

}
