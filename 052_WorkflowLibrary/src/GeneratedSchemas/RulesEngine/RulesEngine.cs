/*
 * Typed wrappers over ParseLibrary.CompositeInstance trees for three rules-engine schema classes:
 * a loop element, a node and a node collection. Each wrapper passes its instance to the
 * ExecutionObject base and reads it back as _Instance, so every getter and setter works directly
 * on named fields of that tree and the wrapper keeps no data of its own. The static Make overloads
 * either wrap an existing instance or build a new one from another configuration object's field
 * and schema. Repeated fields are exposed as lazily filtered sequences, with Add and ClearAll
 * methods that change the underlying child list.
 */
using System.Linq;

namespace WorkflowLibrary.GeneratedSchemas.RulesEngine
{
  public class For : ExecutionObject
  {
    public static For Make(ParseLibrary.CompositeInstance instance)
    {
      return new For(instance);
    }
    public static For Make(RulesEngineConfigurationBaseObject obj)
    {
      // Reads only obj's Field and Schema. The new instance is not attached to obj, and its class
      // is found under the key "for" in obj's schema.
      ParseLibrary.CompositeInstance instance = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
      instance.OfSpecificClass = obj.Schema.Classes["for"];
      instance.Name = "for";
      return Make(instance);
    }
    protected For(ParseLibrary.CompositeInstance instance) : base(instance) { }
    public For Clone()
    {
      // The new For wraps whatever CompositeInstance.Clone returns, so any later edits to it reach
      // the original only if that clone shares children.
      return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
    }

    public ForType Type
    {
      // The stored enum symbol goes through N and is then parsed by member name. Enum.Parse is
      // case-sensitive here and throws if the text names no ForType member, so check Type_HasValue
      // first when the field may be absent.
      get { return (ForType)System.Enum.Parse(typeof(ForType), N(_Instance.GetEnum("type"))); }
      // The enum name is converted to the editor's symbol form before storing, which is the
      // reverse of the path the getter takes.
      set { _Instance.SetEnum("type", ParseLibrary.Utilities.Translation.ToEditorSymbol(value.ToString()), false);  }
    }
    
    public bool Type_HasValue
    {
      get { return _Instance.Find("type") != null; }
    }

    /// <summary>
    /// Write-only: null deletes the "var" field. Otherwise the field is created if needed and
    /// value's instance is assigned into it, so this object keeps its own child rather than sharing
    /// value's.
    /// </summary>
    public DataReference Var
    {
      set 
      {
        if (null == value)
          _Instance.Remove("var");
        else
          _Instance.GetComposite("var", true).Assign(value._Instance); 
      }
    }
    /// <summary>
    /// With createIfMissing false, an absent field yields null. With true, GetComposite is asked to
    /// add it. Every class name, data_reference or not, falls to DataReference.Make.
    /// </summary>
    DataReference _GetVar(bool createIfMissing)
    {
      ParseLibrary.CompositeInstance instance = _Instance.GetComposite("var", createIfMissing);
      if (instance == null)
        return null;
      switch (instance.OfSpecificClass.Name)
      {
        case "data_reference":
        default:
          return DataReference.Make(instance);
      }
    }
    public DataReference Var_NullIfMissing
    {
      get { return _GetVar(false); }
    }

    /// <summary>
    /// Throws only when GetComposite returns null even with creation requested.
    /// </summary>
    public DataReference Var_CreateIfMissing()
    {
      DataReference temp = _GetVar(true);
      if (temp == null)
        throw new System.ApplicationException("Failed to create Var");
      return temp;
    }

    /// <summary>
    /// Never creates the field, unlike Var_CreateIfMissing.
    /// </summary>
    public DataReference Var_ThrowIfMissing
    {
      get 
      { 
        DataReference temp = _GetVar(false);
        if (temp == null)
          throw new System.ApplicationException("Missing Var");
        return temp;
      }
    }
    

    /// <summary>
    /// Same pattern as Var, applied to the "collection" field.
    /// </summary>
    public DataReference Collection
    {
      set 
      {
        if (null == value)
          _Instance.Remove("collection");
        else
          _Instance.GetComposite("collection", true).Assign(value._Instance); 
      }
    }
    DataReference _GetCollection(bool createIfMissing)
    {
      ParseLibrary.CompositeInstance instance = _Instance.GetComposite("collection", createIfMissing);
      if (instance == null)
        return null;
      switch (instance.OfSpecificClass.Name)
      {
        case "data_reference":
        default:
          return DataReference.Make(instance);
      }
    }
    public DataReference Collection_NullIfMissing
    {
      get { return _GetCollection(false); }
    }

    public DataReference Collection_CreateIfMissing()
    {
      DataReference temp = _GetCollection(true);
      if (temp == null)
        throw new System.ApplicationException("Failed to create Collection");
      return temp;
    }

    public DataReference Collection_ThrowIfMissing
    {
      get 
      { 
        DataReference temp = _GetCollection(false);
        if (temp == null)
          throw new System.ApplicationException("Missing Collection");
        return temp;
      }
    }
    

    /// <summary>
    /// The getter does not check for presence; use Where_HasValue to tell an absent field from a
    /// stored value.
    /// </summary>
    public int Where
    {
      get { return _Instance.GetInt("where"); }
      set { _Instance.SetInt("where", value, false);  }
    }
    
    public bool Where_HasValue
    {
      get { return _Instance.Find("where") != null; }
    }

    public System.Collections.Generic.IEnumerable<IdRef> Do
    {
      get 
      {
        // Children are filtered when the sequence is iterated, not when the property is read. If a
        // loop over it calls AddDo or ClearAllDo, materialize the sequence first.
        foreach (ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "do"))
        {
          switch (instance.OfSpecificClass.Name)
          {
            case "id_ref":
            default:
              yield return IdRef.Make(instance);
              break;
          }
        }
      }
    }
    public void ClearAllDo()
    {
      // Unlike Do, this matches every child whose field is named "do", not only composite ones.
      _Instance.Children.RemoveAll(x=>x.Field.Name == "do");
    }
    public IdRef AddDo()
    {
      // The child created by AddNewChild is cast to CompositeInstance, so a non-composite result
      // would throw InvalidCastException. The returned IdRef edits that new child in place.
      return IdRef.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("do", null));
    }

    /// <summary>
    /// Mirrors Do for the "else" entries, again yielding an IdRef per entry whatever its class
    /// name.
    /// </summary>
    public System.Collections.Generic.IEnumerable<IdRef> Else
    {
      get 
      {
        foreach (ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "else"))
        {
          switch (instance.OfSpecificClass.Name)
          {
            case "id_ref":
            default:
              yield return IdRef.Make(instance);
              break;
          }
        }
      }
    }
    public void ClearAllElse()
    {
      _Instance.Children.RemoveAll(x=>x.Field.Name == "else");
    }
    public IdRef AddElse()
    {
      return IdRef.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("else", null));
    }

    /// <summary>
    /// The base version does nothing; only overrides react to an IForVisitor.
    /// </summary>
    public virtual void Accept(IForVisitor visitor)
    {
    }
    /// <summary>
    /// Passing this as For selects the For overload of the visitor's Visit at compile time.
    /// </summary>
    public override void Accept(IExecutionObjectVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
  /// <summary>
  /// Holds two independent lists of IdRef entries, kept apart only by field name: "child" and
  /// "stateful_child".
  /// </summary>
  public class Node : ExecutionObject
  {
    public static Node Make(ParseLibrary.CompositeInstance instance)
    {
      return new Node(instance);
    }
    public static Node Make(RulesEngineConfigurationBaseObject obj)
    {
      ParseLibrary.CompositeInstance instance = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
      instance.OfSpecificClass = obj.Schema.Classes["node"];
      instance.Name = "node";
      return Make(instance);
    }
    protected Node(ParseLibrary.CompositeInstance instance) : base(instance) { }
    public Node Clone()
    {
      return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
    }

    public System.Collections.Generic.IEnumerable<IdRef> Child
    {
      get 
      {
        // Same lazy filtering as For.Do, so the same care applies when adding or clearing while
        // iterating.
        foreach (ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "child"))
        {
          switch (instance.OfSpecificClass.Name)
          {
            case "id_ref":
            default:
              yield return IdRef.Make(instance);
              break;
          }
        }
      }
    }
    public void ClearAllChild()
    {
      // Removes every child whose field is named "child", composite or not, and leaves
      // stateful_child entries untouched.
      _Instance.Children.RemoveAll(x=>x.Field.Name == "child");
    }
    public IdRef AddChild()
    {
      return IdRef.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("child", null));
    }

    public System.Collections.Generic.IEnumerable<IdRef> StatefulChild
    {
      get 
      {
        foreach (ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "stateful_child"))
        {
          switch (instance.OfSpecificClass.Name)
          {
            case "id_ref":
            default:
              yield return IdRef.Make(instance);
              break;
          }
        }
      }
    }
    public void ClearAllStatefulChild()
    {
      _Instance.Children.RemoveAll(x=>x.Field.Name == "stateful_child");
    }
    public IdRef AddStatefulChild()
    {
      // New entries are created under "stateful_child", so they appear only in StatefulChild and
      // never in Child.
      return IdRef.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("stateful_child", null));
    }

    public virtual void Accept(INodeVisitor visitor)
    {
    }
    public override void Accept(IExecutionObjectVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
  /// <summary>
  /// Wraps a single repeated "node" field of IdRef entries.
  /// </summary>
  public class NodeCollection : ExecutionObject
  {
    public static NodeCollection Make(ParseLibrary.CompositeInstance instance)
    {
      return new NodeCollection(instance);
    }
    public static NodeCollection Make(RulesEngineConfigurationBaseObject obj)
    {
      ParseLibrary.CompositeInstance instance = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
      instance.OfSpecificClass = obj.Schema.Classes["node_collection"];
      instance.Name = "node_collection";
      return Make(instance);
    }
    protected NodeCollection(ParseLibrary.CompositeInstance instance) : base(instance) { }
    public NodeCollection Clone()
    {
      return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
    }

    /// <summary>
    /// Despite its name, this property yields IdRef wrappers for the "node" entries, not instances
    /// of the Node class.
    /// </summary>
    public System.Collections.Generic.IEnumerable<IdRef> Node
    {
      get 
      {
        foreach (ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "node"))
        {
          switch (instance.OfSpecificClass.Name)
          {
            case "id_ref":
            default:
              yield return IdRef.Make(instance);
              break;
          }
        }
      }
    }
    public void ClearAllNode()
    {
      // Removes every child named "node", including any non-composite child that the Node getter
      // would skip.
      _Instance.Children.RemoveAll(x=>x.Field.Name == "node");
    }
    public IdRef AddNode()
    {
      return IdRef.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("node", null));
    }

    public virtual void Accept(INodeCollectionVisitor visitor)
    {
    }
    /// <summary>
    /// Dispatches to the NodeCollection overload of the visitor, while
    /// Accept(INodeCollectionVisitor) stays empty unless overridden.
    /// </summary>
    public override void Accept(IExecutionObjectVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
