/*
 * Gives typed access to a rules-engine configuration held as a parsed CompositeInstance tree. An
 * object is built by parsing a file or text against RulesEngineConfigurationModel.TheSchema, by
 * parsing empty text to get a default root, or by rewrapping a base object under the
 * rules_engine_configuration class. All members read or write the one wrapped _Instance. The
 * scalar properties use named fields, and each child-collection group filters, appends or removes
 * children by field name. Two wrappers built over the same instance therefore see each other's
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.RulesEngine
{
  /// <summary>
  /// Adds no fields of its own. Every property and method reads or writes the _Instance held by the
  /// base class.
  /// </summary>
  public class RulesEngineConfiguration : RulesEngineConfigurationBaseObject
  {
    #region Class Creation
    /// <summary>
    /// Wraps the given instance directly rather than a copy, so edits made through the wrapper land
    /// in the caller's tree. The new modifier hides the base Make so callers get this derived type
    /// back.
    /// </summary>
    public static new RulesEngineConfiguration Make(CompositeInstance instance)
    {
      return new RulesEngineConfiguration(instance);
    }
    
    /// <summary>
    /// Builds a fresh instance that takes only obj's Field, with a null second argument. Its class
    /// and name are forced to rules_engine_configuration from obj's own schema. Nothing from obj's
    /// children is passed in this call.
    /// </summary>
    public static RulesEngineConfiguration Make(RulesEngineConfigurationBaseObject obj)
    {
      var c = new CompositeInstance(obj._Instance.Field, null)  
      {
         OfSpecificClass = obj.Schema.Classes["rules_engine_configuration"],
         Name = "rules_engine_configuration"
      };
      return Make(c);
    }

    protected RulesEngineConfiguration(CompositeInstance instance)
      : base(instance)
    {}

    /// <summary>
    /// The cast throws InvalidCastException if _Instance.Clone returns something other than a
    /// CompositeInstance.
    /// </summary>
    public new RulesEngineConfiguration Clone()
    {
      return Make((CompositeInstance)_Instance.Clone());
    }

    /// <summary>
    /// Hands the copy to CompositeInstance.Assign. A null rhs throws NullReferenceException when
    /// rhs._Instance is read.
    /// </summary>
    public void Assign(RulesEngineConfiguration rhs)
    {
      _Instance.Assign(rhs._Instance);
    }

    /// <summary>
    /// Maps a schema field name to Pascal case through Translation.ToPascal, for use by this class
    /// and its subclasses.
    /// </summary>
    protected static string N(string s)
    {
      return Translation.ToPascal(s);
    }

    /// <summary>
    /// Errors from File.ReadAllText, such as a missing file, propagate. The path is also passed on
    /// so the parser can tie its messages to it.
    /// </summary>
    public static RulesEngineConfiguration CreateFromFile(string fileName)
    {
      return CreateFromText(System.IO.File.ReadAllText(fileName), fileName);
    }

    /// <summary>
    /// The file name is optional and defaults to empty. This path uses the static Parser.Parse and
    /// wraps its result without checking it.
    /// </summary>
    public static RulesEngineConfiguration CreateFromText(string text, string optionalFileName = "")
    {
      var i = Parser.Parse(text, optionalFileName, RulesEngineConfigurationModel.TheSchema);
      return new RulesEngineConfiguration(i);
    }

    /// <summary>
    /// Parsing empty text yields a root instance holding only the schema's defaults. The parser
    /// returns its error instead of throwing it, so this method rethrows any error before using
    /// RootInstance.
    /// </summary>
    public static RulesEngineConfiguration Create()
    {
      var p = new Parser(RulesEngineConfigurationModel.TheSchema);
      var ex = p.Parse(string.Empty, string.Empty);
      if (ex != null)
        throw ex;

      return new RulesEngineConfiguration(p.RootInstance);
    }
    #endregion


    #region Member Fields
    /// <summary>
    /// Reads and writes the "name" field. Check Name_HasValue first, because the getter alone
    /// cannot tell a missing field from a stored one.
    /// </summary>
    public string Name 
    {
      get 
      {
        return _Instance.GetString("name");
      }
      set 
      {
        _Instance.SetString("name", value, false);
      }
    }
    /// <summary>
    /// True only when a "name" child exists, which separates an absent field from an empty one.
    /// </summary>
    public bool Name_HasValue
    {
        get 
        {
          return _Instance.Find("name") != null;
        }
    }

    /// <summary>
    /// Reads and writes the "version" field as an int. As with Name, pair it with Version_HasValue
    /// to tell a stored value apart from a missing one.
    /// </summary>
    public int Version 
    {
      get 
      {
        return _Instance.GetInt("version");
      }
      set 
      {
        _Instance.SetInt("version", value, false);
      }
    }
    public bool Version_HasValue
    {
        get 
        {
          return _Instance.Find("version") != null;
        }
    }
    #endregion

    #region Member Classes

    /// <summary>
    /// Enumerates lazily, so the filter runs again on every enumeration and reflects children added
    /// or removed since the last one. Only CompositeInstance children with field name "operator"
    /// are returned. The switch has only a default branch, so each match is wrapped as Operator
    /// whatever its specific class is.
    /// </summary>
    public IEnumerable<Operator> Operator
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "operator"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.Operator.Make(c0);
              break;
          }
        }
      }
    }
    /// <summary>
    /// Filters on field name alone without the CompositeInstance type check that the getter uses.
    /// It therefore removes every "operator" child, including any that the enumeration would skip.
    /// </summary>
    public void ClearAllOperator()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "operator");
    }
    /// <summary>
    /// Appends a new "operator" child to _Instance and returns it wrapped. The cast throws if
    /// AddNewChild returns a non-composite instance.
    /// </summary>
    public Operator AddOperator()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.Operator.Make((CompositeInstance)_Instance.AddNewChild("operator", null));
    }

    /// <summary>
    /// Works the same way as Operator, keyed on the "action" field, and wraps every match as
    /// Action.
    /// </summary>
    public IEnumerable<Action> Action
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.Action.Make(c0);
              break;
          }
        }
      }
    }
    /// <summary>
    /// Removes all "action" children, whatever their instance type.
    /// </summary>
    public void ClearAllAction()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "action");
    }
    public Action AddAction()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.Action.Make((CompositeInstance)_Instance.AddNewChild("action", null));
    }

    /// <summary>
    /// Yields each composite "condition" child as a Condition. The lone default branch means no
    /// subclass is chosen by class name.
    /// </summary>
    public IEnumerable<Condition> Condition
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.Condition.Make(c0);
              break;
          }
        }
      }
    }
    public void ClearAllCondition()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "condition");
    }
    public Condition AddCondition()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.Condition.Make((CompositeInstance)_Instance.AddNewChild("condition", null));
    }

    /// <summary>
    /// Matches the exact field name "condition_collection", so the "condition" getter never picks
    /// up these children.
    /// </summary>
    public IEnumerable<ConditionCollection> ConditionCollection
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition_collection"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.ConditionCollection.Make(c0);
              break;
          }
        }
      }
    }
    public void ClearAllConditionCollection()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "condition_collection");
    }
    public ConditionCollection AddConditionCollection()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.ConditionCollection.Make((CompositeInstance)_Instance.AddNewChild("condition_collection", null));
    }

    /// <summary>
    /// Lazily yields each composite "flow_control" child as a FlowControl.
    /// </summary>
    public IEnumerable<FlowControl> FlowControl
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "flow_control"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.FlowControl.Make(c0);
              break;
          }
        }
      }
    }
    public void ClearAllFlowControl()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "flow_control");
    }
    public FlowControl AddFlowControl()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.FlowControl.Make((CompositeInstance)_Instance.AddNewChild("flow_control", null));
    }

    /// <summary>
    /// Yields each composite "for" child wrapped as For, using the same default-only switch.
    /// </summary>
    public IEnumerable<For> For
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "for"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.For.Make(c0);
              break;
          }
        }
      }
    }
    public void ClearAllFor()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "for");
    }
    public For AddFor()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.For.Make((CompositeInstance)_Instance.AddNewChild("for", null));
    }

    /// <summary>
    /// Yields each composite "node" child as a Node. "node_collection" children are not matched,
    /// because the comparison is exact.
    /// </summary>
    public IEnumerable<Node> Node
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "node"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.Node.Make(c0);
              break;
          }
        }
      }
    }
    public void ClearAllNode()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "node");
    }
    public Node AddNode()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.Node.Make((CompositeInstance)_Instance.AddNewChild("node", null));
    }

    /// <summary>
    /// Yields each composite "node_collection" child as a NodeCollection.
    /// </summary>
    public IEnumerable<NodeCollection> NodeCollection
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "node_collection"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.NodeCollection.Make(c0);
              break;
          }
        }
      }
    }
    public void ClearAllNodeCollection()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "node_collection");
    }
    public NodeCollection AddNodeCollection()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.NodeCollection.Make((CompositeInstance)_Instance.AddNewChild("node_collection", null));
    }

    /// <summary>
    /// Yields each composite "trigger" child as a Trigger.
    /// </summary>
    public IEnumerable<Trigger> Trigger
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "trigger"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.Trigger.Make(c0);
              break;
          }
        }
      }
    }
    public void ClearAllTrigger()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "trigger");
    }
    public Trigger AddTrigger()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.Trigger.Make((CompositeInstance)_Instance.AddNewChild("trigger", null));
    }

    /// <summary>
    /// Yields each composite "component_version" child as a ComponentVersion.
    /// </summary>
    public IEnumerable<ComponentVersion> ComponentVersion
    {
      get
      {
        foreach (var c0 in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "component_version"))
        {
          switch (c0.OfSpecificClass.Name)
          {
            default:
              yield return WorkflowLibrary.GeneratedSchemas.RulesEngine.ComponentVersion.Make(c0);
              break;
          }
        }
      }
    }
    public void ClearAllComponentVersion()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "component_version");
    }
    /// <summary>
    /// Appends the new child after the existing ones, so it comes last in the ComponentVersion
    /// enumeration.
    /// </summary>
    public ComponentVersion AddComponentVersion()
    {
      return WorkflowLibrary.GeneratedSchemas.RulesEngine.ComponentVersion.Make((CompositeInstance)_Instance.AddNewChild("component_version", null));
    }

    #endregion


    /// <summary>
    /// Does nothing with the visitor at this level. A subclass that overrides it decides which
    /// visitor calls are made.
    /// </summary>
    public virtual void Accept(IRulesEngineConfigurationVisitor visitor)
    {
    }
  }
}
