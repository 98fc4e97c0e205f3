/*
 * Typed wrappers over CompositeInstance records for workflow arguments and set actions. Each class
 * keeps the CompositeInstance handed to its protected constructor. Its two Make overloads either
 * wrap an existing instance or build an empty one that reuses the source object's Field and is
 * tagged with a schema class looked up by a snake_case key. Properties read and write named slots
 * through the instance's typed Get/Set methods, and each _HasValue companion tests whether Find
 * returns the slot. Accept overrides send a visitor to the Visit overload for the concrete type,
 * and Clone wraps _Instance.Clone() in the same type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Numerics;
using ParseLibrary;
using ParseLibrary.Utilities;




////// GENERATED FILE - DO NOT MODIFY //////



namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
/// <summary>
/// Root of the argument kinds; it owns the parameter_name slot that every subclass inherits.
/// Subclasses add a value slot and override Accept(IArgumentVisitor).
/// </summary>
public class Argument : IxralioWorkflowBaseObject
{
    public static Argument Make(CompositeInstance instance)
    {
        return new Argument(instance);
    }
    
    /// <summary>
    /// The source object supplies only its Field and Schema; none of its slots are copied. For
    /// example, Make(someStep) yields an empty instance on someStep's Field whose OfSpecificClass
    /// is Schema.Classes["argument"], with null as the second constructor argument.
    /// </summary>
    public static Argument Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["argument"],
            Name = "argument",
        };
        return Make(newInstance);
    }
    
    protected Argument(CompositeInstance instance) : base(instance) {}
    
    /// <summary>
    /// Declared with new, so it hides the base Clone rather than overriding it; a call through a
    /// variable typed as the base class runs the base method and does not return an Argument.
    /// </summary>
    public new Argument Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    /// <summary>
    /// Writes rhs's state into the instance this wrapper already holds; _Instance itself is not
    /// reassigned. Because the parameter is typed Argument, any subclass can be passed here.
    /// </summary>
    public void Assign(Argument rhs)
    {
        _Instance.Assign(rhs._Instance);
    }
    
    protected static string N(string s)
    {
        return Translation.ToPascal(s);
    }
    
    public string ParameterName
    {
        get { return _Instance.GetSymbol("parameter_name"); }
        set { _Instance.SetSymbol("parameter_name", value); }
    }
    /// <summary>
    /// Tests only whether the slot exists. What ParameterName returns for a missing slot is decided
    /// by GetSymbol, so check this first when absence matters.
    /// </summary>
    public bool ParameterName_HasValue => _Instance.Find("parameter_name") != null;
    
    /// <summary>
    /// Does nothing here, so a plain Argument is silently skipped by an IArgumentVisitor; each
    /// subclass overrides it.
    /// </summary>
    public virtual void Accept(IArgumentVisitor visitor) {}
}



public class StringArgument : Argument
{
    public static new StringArgument Make(CompositeInstance instance)
    {
        return new StringArgument(instance);
    }
    
    public static new StringArgument Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["string_argument"],
            Name = "string_argument",
        };
        return Make(newInstance);
    }
    
    protected StringArgument(CompositeInstance instance) : base(instance) {}
    
    public new StringArgument Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    public string Value
    {
        get { return _Instance.GetString("value"); }
        set { _Instance.SetString("value", value); }
    }
    public bool Value_HasValue => _Instance.Find("value") != null;
    
    /// <summary>
    /// This narrower overload is empty and is not called by the IArgumentVisitor path below.
    /// </summary>
    public virtual void Accept(IStringArgumentVisitor visitor) {}
    
    /// <summary>
    /// Inside this override, this has the static type StringArgument, so overload resolution picks
    /// visitor.Visit(StringArgument). A call through an Argument reference therefore still reaches
    /// the string-specific handler.
    /// </summary>
    public override void Accept(IArgumentVisitor visitor)
    {
        visitor.Visit(this);
    }
}



public class BoolArgument : Argument
{
    public static new BoolArgument Make(CompositeInstance instance)
    {
        return new BoolArgument(instance);
    }
    
    public static new BoolArgument Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["bool_argument"],
            Name = "bool_argument",
        };
        return Make(newInstance);
    }
    
    protected BoolArgument(CompositeInstance instance) : base(instance) {}
    
    public new BoolArgument Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    /// <summary>
    /// A bool cannot express absence, so Value_HasValue is the only way to tell an unset slot from
    /// one holding false.
    /// </summary>
    public bool Value
    {
        get { return _Instance.GetBool("value"); }
        set { _Instance.SetBool("value", value); }
    }
    public bool Value_HasValue => _Instance.Find("value") != null;
    
    public virtual void Accept(IBoolArgumentVisitor visitor) {}
    
    public override void Accept(IArgumentVisitor visitor)
    {
        visitor.Visit(this);
    }
}



public class SymbolArgument : Argument
{
    public static new SymbolArgument Make(CompositeInstance instance)
    {
        return new SymbolArgument(instance);
    }
    
    public static new SymbolArgument Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["symbol_argument"],
            Name = "symbol_argument",
        };
        return Make(newInstance);
    }
    
    protected SymbolArgument(CompositeInstance instance) : base(instance) {}
    
    public new SymbolArgument Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    /// <summary>
    /// Same C# type as StringArgument.Value, but stored through the symbol accessors, so the two
    /// kinds are not interchangeable at the storage level.
    /// </summary>
    public string Value
    {
        get { return _Instance.GetSymbol("value"); }
        set { _Instance.SetSymbol("value", value); }
    }
    public bool Value_HasValue => _Instance.Find("value") != null;
    
    public virtual void Accept(ISymbolArgumentVisitor visitor) {}
    
    public override void Accept(IArgumentVisitor visitor)
    {
        visitor.Visit(this);
    }
}



public class EnumArgument : Argument
{
    public static new EnumArgument Make(CompositeInstance instance)
    {
        return new EnumArgument(instance);
    }
    
    public static new EnumArgument Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["enum_argument"],
            Name = "enum_argument",
        };
        return Make(newInstance);
    }
    
    protected EnumArgument(CompositeInstance instance) : base(instance) {}
    
    public new EnumArgument Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    /// <summary>
    /// Value and EnumDefName are independent slots; setting one neither sets nor checks the other.
    /// </summary>
    public string Value
    {
        get { return _Instance.GetSymbol("value"); }
        set { _Instance.SetSymbol("value", value); }
    }
    public bool Value_HasValue => _Instance.Find("value") != null;
    
    public string EnumDefName
    {
        get { return _Instance.GetSymbol("enum_def_name"); }
        set { _Instance.SetSymbol("enum_def_name", value); }
    }
    public bool EnumDefName_HasValue => _Instance.Find("enum_def_name") != null;
    
    public virtual void Accept(IEnumArgumentVisitor visitor) {}
    
    public override void Accept(IArgumentVisitor visitor)
    {
        visitor.Visit(this);
    }
}



public class ObjectArgument : Argument
{
    public static new ObjectArgument Make(CompositeInstance instance)
    {
        return new ObjectArgument(instance);
    }
    
    public static new ObjectArgument Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["object_argument"],
            Name = "object_argument",
        };
        return Make(newInstance);
    }
    
    protected ObjectArgument(CompositeInstance instance) : base(instance) {}
    
    public new ObjectArgument Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    /// <summary>
    /// The object reference is kept as a symbol, not as a nested composite.
    /// </summary>
    public string Object
    {
        get { return _Instance.GetSymbol("object"); }
        set { _Instance.SetSymbol("object", value); }
    }
    public bool Object_HasValue => _Instance.Find("object") != null;
    
    public virtual void Accept(IObjectArgumentVisitor visitor) {}
    
    public override void Accept(IArgumentVisitor visitor)
    {
        visitor.Visit(this);
    }
}



/// <summary>
/// Derives from Action and adds the variable slot shared by all set kinds. Its own
/// Accept(ISetVisitor) is empty, so only the concrete subclasses respond to a set visitor.
/// </summary>
public class Set : WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Action
{
    public static new Set Make(CompositeInstance instance)
    {
        return new Set(instance);
    }
    
    public static new Set Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["set"],
            Name = "set",
        };
        return Make(newInstance);
    }
    
    protected Set(CompositeInstance instance) : base(instance) {}
    
    public new Set Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    public string Variable
    {
        get { return _Instance.GetSymbol("variable"); }
        set { _Instance.SetSymbol("variable", value); }
    }
    public bool Variable_HasValue => _Instance.Find("variable") != null;
    
    public virtual void Accept(ISetVisitor visitor) {}
}



public class SetInt : Set
{
    public static new SetInt Make(CompositeInstance instance)
    {
        return new SetInt(instance);
    }
    
    public static new SetInt Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["set_int"],
            Name = "set_int",
        };
        return Make(newInstance);
    }
    
    protected SetInt(CompositeInstance instance) : base(instance) {}
    
    public new SetInt Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    /// <summary>
    /// Stored through GetInt/SetInt; an unset slot and zero look alike here, so use Value_HasValue
    /// to tell them apart.
    /// </summary>
    public int Value
    {
        get { return _Instance.GetInt("value"); }
        set { _Instance.SetInt("value", value); }
    }
    public bool Value_HasValue => _Instance.Find("value") != null;
    
    public virtual void Accept(ISetIntVisitor visitor) {}
    
    /// <summary>
    /// SetInt overrides all three Accept levels (set, action, task), so a visitor written at any of
    /// those levels reaches Visit(SetInt).
    /// </summary>
    public override void Accept(ISetVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public override void Accept(IActionVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public override void Accept(ITaskVisitor visitor)
    {
        visitor.Visit(this);
    }
}



public class SetString : Set
{
    public static new SetString Make(CompositeInstance instance)
    {
        return new SetString(instance);
    }
    
    public static new SetString Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["set_string"],
            Name = "set_string",
        };
        return Make(newInstance);
    }
    
    protected SetString(CompositeInstance instance) : base(instance) {}
    
    public new SetString Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    public string Value
    {
        get { return _Instance.GetString("value"); }
        set { _Instance.SetString("value", value); }
    }
    public bool Value_HasValue => _Instance.Find("value") != null;
    
    public virtual void Accept(ISetStringVisitor visitor) {}
    
    /// <summary>
    /// Same three-level dispatch as SetInt, ending in the Visit(SetString) overloads.
    /// </summary>
    public override void Accept(ISetVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public override void Accept(IActionVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public override void Accept(ITaskVisitor visitor)
    {
        visitor.Visit(this);
    }
}



public class SetBool : Set
{
    public static new SetBool Make(CompositeInstance instance)
    {
        return new SetBool(instance);
    }
    
    public static new SetBool Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["set_bool"],
            Name = "set_bool",
        };
        return Make(newInstance);
    }
    
    protected SetBool(CompositeInstance instance) : base(instance) {}
    
    public new SetBool Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    public bool Value
    {
        get { return _Instance.GetBool("value"); }
        set { _Instance.SetBool("value", value); }
    }
    public bool Value_HasValue => _Instance.Find("value") != null;
    
    public virtual void Accept(ISetBoolVisitor visitor) {}
    
    /// <summary>
    /// Same three-level dispatch as SetInt, ending in the Visit(SetBool) overloads.
    /// </summary>
    public override void Accept(ISetVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public override void Accept(IActionVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public override void Accept(ITaskVisitor visitor)
    {
        visitor.Visit(this);
    }
}



/// <summary>
/// Stands alone rather than deriving from Action, and holds a single return slot. SetFrom embeds it
/// as a nested composite.
/// </summary>
public class Getter : IxralioWorkflowBaseObject
{
    public static Getter Make(CompositeInstance instance)
    {
        return new Getter(instance);
    }
    
    public static Getter Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["getter"],
            Name = "getter",
        };
        return Make(newInstance);
    }
    
    protected Getter(CompositeInstance instance) : base(instance) {}
    
    public new Getter Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    /// <summary>
    /// Copies rhs into the held instance in place, as Argument.Assign does.
    /// </summary>
    public void Assign(Getter rhs)
    {
        _Instance.Assign(rhs._Instance);
    }
    
    protected static string N(string s)
    {
        return Translation.ToPascal(s);
    }
    
    public string Return
    {
        get { return _Instance.GetSymbol("return"); }
        set { _Instance.SetSymbol("return", value); }
    }
    public bool Return_HasValue => _Instance.Find("return") != null;
    
    public virtual void Accept(IGetterVisitor visitor) {}
}



public class SetFrom : Set
{
    public static new SetFrom Make(CompositeInstance instance)
    {
        return new SetFrom(instance);
    }
    
    public static new SetFrom Make(IxralioWorkflowBaseObject obj)
    {
        var newInstance = new CompositeInstance(obj._Instance.Field, null)
        {
            OfSpecificClass = obj.Schema.Classes["set_from"],
            Name = "set_from",
        };
        return Make(newInstance);
    }
    
    protected SetFrom(CompositeInstance instance) : base(instance) {}
    
    public new SetFrom Clone()
    {
        return Make((CompositeInstance)_Instance.Clone());
    }
    
    /// <summary>
    /// Write-only. Null removes the getter slot; otherwise the slot is fetched or created and
    /// receives value's data through Assign, so value's wrapper and its _Instance are not stored.
    /// </summary>
    public Getter Getter
    {
        set
        {
            if (value == null)
                _Instance.Remove("getter");
            else
                _Instance.GetComposite("getter", true).Assign(value._Instance);
        }
    }
    
    /// <summary>
    /// Passing false returns null when the slot is absent. The nested composite is always wrapped
    /// as a plain Getter, whatever class it is tagged with.
    /// </summary>
    private Getter _GetGetter(bool createIfMissing)
    {
        var c = _Instance.GetComposite("getter", createIfMissing);
        if (c == null) return null;
        string oc = c.OfSpecificClass.Name;
        return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Getter.Make(c);
    }
    
    /// <summary>
    /// Returns null for a missing getter and never creates one.
    /// </summary>
    public Getter Getter_NullIfMissing => _GetGetter(false);
    
    /// <summary>
    /// Creates the nested slot when it is absent; the exception fires only if GetComposite still
    /// returns null after being asked to create it.
    /// </summary>
    public Getter Getter_CreateIfMissing()
    {
        var rhs = _GetGetter(true);
        if (rhs == null) throw new ApplicationException("Failed to create Getter");
        return rhs;
    }
    
    /// <summary>
    /// Reading this never creates the slot; an absent getter throws ApplicationException instead.
    /// </summary>
    public Getter Getter_ThrowIfMissing
    {
        get 
        {
            var rhs = _GetGetter(false);
            if (rhs == null) throw new ApplicationException("Missing Getter");
            return rhs;
        }
    }
    
    public virtual void Accept(ISetFromVisitor visitor) {}
    
    /// <summary>
    /// Completes the same three-level dispatch as the other set kinds, so set, action and task
    /// visitors reach Visit(SetFrom).
    /// </summary>
    public override void Accept(ISetVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public override void Accept(IActionVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public override void Accept(ITaskVisitor visitor)
    {
        visitor.Visit(this);
    }
}





    
}
