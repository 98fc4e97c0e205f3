/*
 * Carries the schema text for the rules-engine configuration, parses it into a Schema on first
 * use, and turns parsed CompositeInstance objects into typed wrapper objects. Make reads the
 * instance's most specific class name and maps it to a matching wrapper. Unlisted class names walk
 * up the BaseClass chain until a listed name matches, and fall back to the generic base object
 * when the chain ends. RulesEngineConfigurationBaseObject is the common base, and its Parent
 * property sends the parent instance back through the same dispatcher.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.RulesEngine {
   public class RulesEngineConfigurationModel {
      /// <summary>
      /// Cached parse result of SchemaText; stays null until TheSchema is first read.
      /// </summary>
      static ParseLibrary.Schema theSchema;
      public static ParseLibrary.Schema TheSchema {
         get {
            // Parsing happens on the first read only, and later reads return the same Schema
            // object.
            if (theSchema == null)
               theSchema = ParseLibrary.SystemSchema.ParseUserSchema(SchemaText);
            return theSchema;
         }
      }
      
      /// <summary>
      /// Starts dispatch from OfSpecificClass, the instance's most specific class, so a subclass
      /// gets its own wrapper when one is listed.
      /// </summary>
      public static RulesEngineConfigurationBaseObject Make(CompositeInstance ci) {
         return Make(ci.OfSpecificClass.Name, ci);
      }
      
      /// <summary>
      /// Each case maps one class declared in SchemaText to its wrapper, and every branch is handed
      /// the same ci so the wrapper always sees the instance's real class.
      /// </summary>
      static RulesEngineConfigurationBaseObject Make(string className, CompositeInstance ci) {
         switch (className) {
            case "rules_engine_configuration": return WorkflowLibrary.GeneratedSchemas.RulesEngine.RulesEngineConfiguration.Make(ci);
            case "execution_object": return WorkflowLibrary.GeneratedSchemas.RulesEngine.ExecutionObject.Make(ci);
            case "operator": return WorkflowLibrary.GeneratedSchemas.RulesEngine.Operator.Make(ci);
            case "task": return WorkflowLibrary.GeneratedSchemas.RulesEngine.Task.Make(ci);
            case "action": return WorkflowLibrary.GeneratedSchemas.RulesEngine.Action.Make(ci);
            case "condition": return WorkflowLibrary.GeneratedSchemas.RulesEngine.Condition.Make(ci);
            case "condition_collection": return WorkflowLibrary.GeneratedSchemas.RulesEngine.ConditionCollection.Make(ci);
            case "id_ref": return WorkflowLibrary.GeneratedSchemas.RulesEngine.IdRef.Make(ci);
            case "flow_control": return WorkflowLibrary.GeneratedSchemas.RulesEngine.FlowControl.Make(ci);
            case "data_reference": return WorkflowLibrary.GeneratedSchemas.RulesEngine.DataReference.Make(ci);
            case "for": return WorkflowLibrary.GeneratedSchemas.RulesEngine.For.Make(ci);
            case "node": return WorkflowLibrary.GeneratedSchemas.RulesEngine.Node.Make(ci);
            case "node_collection": return WorkflowLibrary.GeneratedSchemas.RulesEngine.NodeCollection.Make(ci);
            case "trigger": return WorkflowLibrary.GeneratedSchemas.RulesEngine.Trigger.Make(ci);
            case "component_version": return WorkflowLibrary.GeneratedSchemas.RulesEngine.ComponentVersion.Make(ci);
            default: 
               // Resolves the name against the instance's own schema rather than TheSchema, so
               // classes from another schema can still dispatch. For example, a class "my_check"
               // with base "condition" recurses once and returns Condition.Make(ci). A class with
               // no base that is not listed returns the generic base object.
               if (ci.Field.Schema.Classes[className].BaseClass != null)
                  return Make(ci.Field.Schema.Classes[className].BaseClass.Name, ci);
               return WorkflowLibrary.GeneratedSchemas.RulesEngine.RulesEngineConfigurationBaseObject.Make(ci);
         }
      }
      
      // The full schema, to be parsed by TheSchema.
      public static string SchemaText = @"
# This is the schema that describes what the agent expects.
# A C# model is generated from this, and the preprocessor converts a workflow into that model
# before converting the result into json.

class rules_engine_configuration
   string name
   int version
      description ""version of configuration""
   many operator
   many action
   many condition
   many condition_collection
   many flow_control
   many for
   many node
   many node_collection
   many trigger
   many component_version
      attribute json_name ""versions""

class execution_object
   int id
   string source

class operator execution_object
   enum operator_type type

enum_def operator_type
   item and_operator
      attribute json_name ""AndOperator""
   item or_operator
      attribute json_name ""OrOperator""

enum_def create_in_session
    item system
    item user

class task execution_object
   string description
   string classid
   enum create_in_session
      default system
   string data
      description ""internal JSON data to pass to parse routine""
      attribute json_type ""verbatim""

class action task

class condition task
   bool not

class condition_collection execution_object
   bool not
      description ""Invert the result after evaluating the conditions""
   many id_ref condition
      description ""eg, id of condition, id of operator, id of condition""
   
class id_ref
   int id
   inline_field id

class flow_control execution_object
   int operator
      description ""id_of_operator (condition or condition collection to evaluate for IF)""
   many id_ref success
      description ""Items are run in parallel""
      attribute json_name ""success"" # don't pluralize
   many id_ref fail
      description ""Items are run in parallel""
      attribute json_name ""fail"" # don't pluralize
   
class data_reference
   string value
   string source
   string notes
      optional

enum_def data_source
   item fixed
      description ""A literal value""
   item ui
   item reference
   item extension
      description ""From event context""
   item variable
   item custom
      description ""From a data source given in the workflow. This won't be validated at compile time, but must be available at run-time.'""

class for execution_object
   enum for_type type
   one data_reference var
      description ""variable name, name used to access data for the current row""
   one data_reference collection
      description ""name of list to iterate over""
   int where
      description ""a condition id""
   many id_ref do
      description ""Items are run in parallel""   
      attribute json_name ""do"" # don't pluralize
   many id_ref else
      description ""Items are run in parallel""
      attribute json_name ""else"" # don't pluralize

enum_def for_type
   item for_each
   item for_first

class node execution_object
   many id_ref child
      description ""Items are run in parallel""   
   many id_ref stateful_child
      description ""Can have many? Used to evaluate success/failure result of node""   
   
class node_collection execution_object
   many id_ref node
      description ""nodes are executed in sequence""
   
class trigger execution_object
   string event_type
      description ""Name of trigger eg (process_start)""
   many id_ref child
      description ""Children are run in parallel""
   
class component_version
   string typeid
      description ""classid of action or condition""
   int version
      description ""integer version to use""


";
   }
   
   /// <summary>
   /// Common base of the wrappers that Make returns; the wrapped instance lives in _Instance,
   /// inherited from GeneratedObject.
   /// </summary>
   public class RulesEngineConfigurationBaseObject : GeneratedObject {

      /// <summary>
      /// Each read sends the parent through the dispatcher again, so the result is typed by the
      /// parent's specific class. A root instance with no parent gives null.
      /// </summary>
      public RulesEngineConfigurationBaseObject Parent {
         get {
            if (_Instance.Parent != null)
               return RulesEngineConfigurationModel.Make(_Instance.Parent);
            return null;
         }
      }
      
      
      /// <summary>
      /// Final fallback of the dispatcher, used when neither the class nor any of its base classes
      /// has a typed wrapper.
      /// </summary>
      public static RulesEngineConfigurationBaseObject Make(CompositeInstance instance) {
         return new RulesEngineConfigurationBaseObject(instance);
      }
      /// <summary>
      /// Protected so that instances are obtained through the Make factories.
      /// </summary>
      protected RulesEngineConfigurationBaseObject(CompositeInstance instance) {
         _Instance = instance;
      }
   }
}
