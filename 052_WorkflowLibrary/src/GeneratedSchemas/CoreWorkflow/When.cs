/*
 * Wraps a When node of a parsed CompositeInstance tree and exposes its "event" enum field and its
 * repeated "action" children as typed wrapper objects. Reads walk _Instance.Children lazily: they
 * keep composite children whose field is named "action" and switch on each child's specific class
 * name to choose which wrapper's Make to call. Writes go through SetEnum, Assign, RemoveAll or
 * AddNewChild on the same underlying instance. Because the sequences use yield, each enumeration
 * reads the children as they are at that moment, not as they were when the property was read.
 */
using System;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
 public class When : IxralioWorkflowBaseObject
  {
    public static When Make(CompositeInstance instance)
    { return new When(instance); }

    /// <summary>
    /// Builds a fresh "when" node that takes obj's field and the "when" class from obj's schema,
    /// then wraps it. This code does not add the new node to obj's children.
    /// </summary>
    public static When Make(IxralioWorkflowBaseObject obj)
    { // summon from an object
    return Make( new CompositeInstance(obj._Instance.Field,null){OfSpecificClass=obj.Schema.Classes["when"],Name="when"});
     }

    protected When(CompositeInstance instance)
      : base(instance)
    {
    }

    public When Clone()
    {
      // The cast requires that Clone on the underlying instance returns a CompositeInstance, or it
      // throws InvalidCastException. The result is a new wrapper around the copy, not around this
      // node.
      return Make((CompositeInstance) this._Instance.Clone());
    }
#pragma warning disable
    public void Assign(When rhs)
    {
      // The copy runs from rhs into this node, so this wrapper's instance is the one that changes.
      this._Instance.Assign(rhs._Instance);
    }

    /// <summary>
    /// Converts a stored symbol to Pascal form so Enum.Parse can match it against Event member
    /// names.
    /// </summary>
    protected static string N(string s)
    {
      return Translation.ToPascal(s);
    }

    public Event Event
    {
      // Enum.Parse throws ArgumentException when the converted text names no Event member. Use
      // Event_HasValue when the field may be absent.
      get => (Event)Enum.Parse(typeof(Event), N(_Instance.GetEnum("event")));
      // Turns the enum name back into editor symbol form, so a value written here converts back
      // through N when read.
      set => _Instance.SetEnum("event", value.ToString().ToEditorSymbol());
    }
    /// <summary>
    /// Tests only whether the field is present; it does not check that the stored text parses as an
    /// Event.
    /// </summary>
    public bool Event_HasValue => _Instance.Find("event") != null;







/// <summary>
/// Yields a wrapper for every composite "action" child in document order. Class names outside the
/// listed cases still come back, as plain Action wrappers.
/// </summary>
public System.Collections.Generic.IEnumerable<Action> Action
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          switch (obj.OfSpecificClass.Name)
            {
            case "call"            : yield return Call           .Make(obj);  break;
            case "set_int"         : yield return SetInt         .Make(obj);  break;
            case "set_string"      : yield return SetString      .Make(obj);  break;
            case "set_bool"        : yield return SetBool        .Make(obj);  break;
            case "set_from"        : yield return SetFrom        .Make(obj);  break;
            case "action_list"     : yield return ActionList     .Make(obj);  break;
            case "if"              : yield return If             .Make(obj);  break;
            case "for_first"       : yield return ForFirst       .Make(obj);  break;
            case "for_each"        : yield return ForEach        .Make(obj);  break;
            case "return"          : yield return Return         .Make(obj);  break;

            // The type is fully qualified because inside this class the plain name Action resolves
            // to this property, not to the type.
            default                : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Action.Make(obj);  break;
            }
        }
    }
  }

  /// <summary>
  /// This removes every child whose field is "action", including non-composite ones that the read
  /// properties skip.
  /// </summary>
  public void ClearAllAction() 
      { _Instance.Children.RemoveAll(x => x.Field.Name == "action"); }



public System.Collections.Generic.IEnumerable<Call> Action_OfTypeCall
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "call"){ yield return Call.Make(obj);}
        }
    }
  }
/// <summary>
/// Collects the four set_* classes in child order; each child matches at most one test, so none is
/// yielded twice.
/// </summary>
public System.Collections.Generic.IEnumerable<Set> Action_OfTypeSet
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "set_int"){ yield return SetInt.Make(obj);}
          if(obj.OfSpecificClass.Name == "set_string"){ yield return SetString.Make(obj);}
          if(obj.OfSpecificClass.Name == "set_bool"){ yield return SetBool.Make(obj);}
          if(obj.OfSpecificClass.Name == "set_from"){ yield return SetFrom.Make(obj);}
        }
    }
  }
public System.Collections.Generic.IEnumerable<SetInt> Action_OfTypeSetInt
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "set_int"){ yield return SetInt.Make(obj);}
        }
    }
  }
public System.Collections.Generic.IEnumerable<SetString> Action_OfTypeSetString
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "set_string"){ yield return SetString.Make(obj);}
        }
    }
  }
public System.Collections.Generic.IEnumerable<SetBool> Action_OfTypeSetBool
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "set_bool"){ yield return SetBool.Make(obj);}
        }
    }
  }
public System.Collections.Generic.IEnumerable<SetFrom> Action_OfTypeSetFrom
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "set_from"){ yield return SetFrom.Make(obj);}
        }
    }
  }
public System.Collections.Generic.IEnumerable<ActionList> Action_OfTypeActionList
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "action_list"){ yield return ActionList.Make(obj);}
        }
    }
  }
public System.Collections.Generic.IEnumerable<If> Action_OfTypeIf
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "if"){ yield return If.Make(obj);}
        }
    }
  }
public System.Collections.Generic.IEnumerable<ForFirst> Action_OfTypeForFirst
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "for_first"){ yield return ForFirst.Make(obj);}
        }
    }
  }
public System.Collections.Generic.IEnumerable<ForEach> Action_OfTypeForEach
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "for_each"){ yield return ForEach.Make(obj);}
        }
    }
  }
public System.Collections.Generic.IEnumerable<Return> Action_OfTypeReturn
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          if(obj.OfSpecificClass.Name == "return"){ yield return Return.Make(obj);}
        }
    }
  }
/// <summary>
/// Unlike Action, this switch has no default case, so children with unlisted class names are
/// silently skipped.
/// </summary>
public System.Collections.Generic.IEnumerable<Action> Action_OfTypeAction
  { get
    { foreach(CompositeInstance obj in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="action"))
        { 
          switch (obj.OfSpecificClass.Name)
            {
            case  "call"           : yield return Call.Make(obj);break;
            case  "set_int"        : yield return SetInt.Make(obj);break;
            case  "set_string"     : yield return SetString.Make(obj);break;
            case  "set_bool"       : yield return SetBool.Make(obj);break;
            case  "set_from"       : yield return SetFrom.Make(obj);break;
            case  "action_list"    : yield return ActionList.Make(obj);break;
            case  "if"             : yield return If.Make(obj);break;
            case  "for_first"      : yield return ForFirst.Make(obj);break;
            case  "for_each"       : yield return ForEach.Make(obj);break;
            case  "return"         : yield return Return.Make(obj);break;
            }
        }
    }
  }

  /// <summary>
  /// Each AddAction_OfType* method adds a child by class name and wraps it. The cast throws
  /// InvalidCastException if AddNewChild returns a child that is not a CompositeInstance.
  /// </summary>
  public Call AddAction_OfTypeCall() 
      { return Call.Make((CompositeInstance)_Instance.AddNewChild("call", null)); }
  public SetInt AddAction_OfTypeSetInt() 
      { return SetInt.Make((CompositeInstance)_Instance.AddNewChild("set_int", null)); }
  public SetString AddAction_OfTypeSetString() 
      { return SetString.Make((CompositeInstance)_Instance.AddNewChild("set_string", null)); }
  public SetBool AddAction_OfTypeSetBool() 
      { return SetBool.Make((CompositeInstance)_Instance.AddNewChild("set_bool", null)); }
  public SetFrom AddAction_OfTypeSetFrom() 
      { return SetFrom.Make((CompositeInstance)_Instance.AddNewChild("set_from", null)); }
  public ActionList AddAction_OfTypeActionList() 
      { return ActionList.Make((CompositeInstance)_Instance.AddNewChild("action_list", null)); }
  public If AddAction_OfTypeIf() 
      { return If.Make((CompositeInstance)_Instance.AddNewChild("if", null)); }
  public ForFirst AddAction_OfTypeForFirst() 
      { return ForFirst.Make((CompositeInstance)_Instance.AddNewChild("for_first", null)); }
  public ForEach AddAction_OfTypeForEach() 
      { return ForEach.Make((CompositeInstance)_Instance.AddNewChild("for_each", null)); }
  public Return AddAction_OfTypeReturn() 
      { return Return.Make((CompositeInstance)_Instance.AddNewChild("return", null)); }



      /// <summary>
      /// Does nothing here. Because it is virtual, a derived type can override it to dispatch to
      /// the visitor.
      /// </summary>
      public virtual void Accept(IWhenVisitor visitor) 
        { }

  }//class
}
