/*
 * Typed wrappers over generic ParseLibrary composite instances for the type-list, attribute,
 * inline and unique schema classes, plus extension helpers that read labels, names and required
 * flags from schema fields. Each wrapper holds one instance and maps its properties to named
 * slots: scalars go through GetSymbol or GetString with Find as the presence check, and repeated
 * children are filtered by field name from Children and created with AddNewChild. Wrappers keep no
 * state of their own, so two wrappers over the same instance see each other's changes. Make wraps,
 * Clone copies, Assign overwrites in place, and Accept lets subclasses dispatch to visitors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
  public class TypeList : IxralioComponentBaseObject
  {
    public static TypeList Make(ParseLibrary.CompositeInstance instance) { return new TypeList(instance); }
    /// <summary>
    /// Builds a fresh instance bound to obj's field descriptor but typed as type_list from obj's
    /// schema; obj is not changed, and nothing here adds the new instance to obj's children.
    /// </summary>
    public static TypeList Make(IxralioComponentBaseObject obj)
    { var i = new ParseLibrary.CompositeInstance(obj._Instance.Field); i.OfSpecificClass = obj.Schema.Classes["type_list"]; i.Name = "type_list"; return Make(i); }
    protected TypeList(ParseLibrary.CompositeInstance instance): base(instance) {}
    /// <summary>
    /// Returns a new wrapper over the result of the instance's Clone() instead of sharing this
    /// wrapper's instance.
    /// </summary>
    public TypeList Clone() { return Make((ParseLibrary.CompositeInstance)_Instance.Clone()); }
    /// <summary>
    /// Overwrites this wrapper's instance from rhs's instance in place, so every other wrapper over
    /// the same instance also sees the new content.
    /// </summary>
    public void Assign(TypeList rhs) { _Instance.Assign(rhs._Instance); }
    protected static string N(string s) { return 
ParseLibrary.Utilities.Translation.ToPascal(s); }
    /// <summary>
    /// Stored through the symbol accessors, while Description goes through the string accessors;
    /// use Name_HasValue to tell an absent name from a present one.
    /// </summary>
    public string Name
    {
      get { return _Instance.GetSymbol("name"); }
      set { _Instance.SetSymbol("name", value, false); }
    }
    public bool Name_HasValue
    {
      get { return _Instance.Find("name") != null; }
    }
    public string Description
    {
      get { return _Instance.GetString("description"); }
      set { _Instance.SetString("description", value, false); }
    }
    public bool Description_HasValue
    {
      get { return _Instance.Find("description") != null; }
    }
    /// <summary>
    /// Lazily yields one TypeListItem for each composite child in the item field, in Children
    /// order, and skips children that are not composite instances. Because this is an iterator,
    /// copy the results to a list before calling AddItem or ClearAllItem inside the loop.
    /// </summary>
    public IEnumerable<TypeListItem> Item
    {
      get {
    foreach(ParseLibrary.CompositeInstance i in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "item"))
    {
      // Both branches wrap the child as TypeListItem, so a child of any class name, subclasses
      // included, comes back as the base wrapper.
      switch(i.OfSpecificClass.Name)
    {
      case "type_list_item": yield return TypeListItem.Make(i); break;
      default: yield return TypeListItem.Make(i); break;
    }
    }          }
    }
    public void ClearAllItem()
    {
      // Removes every child whose field is item, including any non-composite children that the
      // Item getter skips.
      _Instance.Children.RemoveAll(x => x.Field.Name == "item");
    }
    public TypeListItem AddItem()
    {
        // AddNewChild attaches the new child to this instance before it is wrapped; the cast
        // assumes item children are composite instances.
        return TypeListItem.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("item"));
    }
    public IEnumerable<Attribute> Attribute
    {
      get {
    foreach(ParseLibrary.CompositeInstance i in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "attribute"))
    {
      switch(i.OfSpecificClass.Name)
    {
      // Fully qualified because inside TypeList the bare name Attribute would bind to this
      // property, not to the schema class.
      case "attribute": yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make(i); break;
      default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make(i); break;
    }
    }          }
    }
    public void ClearAllAttribute()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "attribute");
    }
    public Attribute AddAttribute()
    {
        return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("attribute"));
    }
    /// <summary>
    /// Does nothing here, so a visitor sees no callback unless a subclass overrides this method.
    /// </summary>
    public virtual void Accept(ITypeListVisitor visitor) {}
  }
  public class TypeListItem : IxralioComponentBaseObject
  {
    public static TypeListItem Make(ParseLibrary.CompositeInstance instance) { return new TypeListItem(instance); }
    public static TypeListItem Make(IxralioComponentBaseObject obj)
    { var i = new ParseLibrary.CompositeInstance(obj._Instance.Field); i.OfSpecificClass = obj.Schema.Classes["type_list_item"]; i.Name = "type_list_item"; return Make(i); }
    protected TypeListItem(ParseLibrary.CompositeInstance instance): base(instance) {}
    public TypeListItem Clone() { return Make((ParseLibrary.CompositeInstance)_Instance.Clone()); }
    public void Assign(TypeListItem rhs) { _Instance.Assign(rhs._Instance); }
    protected static string N(string s) { return 
ParseLibrary.Utilities.Translation.ToPascal(s); }
    public string Item
    {
      get { return _Instance.GetSymbol("item"); }
      set { _Instance.SetSymbol("item", value, false); }
    }
    public bool Item_HasValue
    {
      get { return _Instance.Find("item") != null; }
    }
    public virtual void Accept(ITypeListItemVisitor visitor) {}
  }
  /// <summary>
  /// Name and value pair; Name is stored as a symbol and Value as a string, and each has its own
  /// presence check.
  /// </summary>
  public class Attribute : IxralioComponentBaseObject
  {
    public static Attribute Make(ParseLibrary.CompositeInstance instance) { return new Attribute(instance); }
    public static Attribute Make(IxralioComponentBaseObject obj)
    { var i = new ParseLibrary.CompositeInstance(obj._Instance.Field); i.OfSpecificClass = obj.Schema.Classes["attribute"]; i.Name = "attribute"; return Make(i); }
    protected Attribute(ParseLibrary.CompositeInstance instance): base(instance) {}
    public Attribute Clone() { return Make((ParseLibrary.CompositeInstance)_Instance.Clone()); }
    public void Assign(Attribute rhs) { _Instance.Assign(rhs._Instance); }
    protected static string N(string s) { return 
ParseLibrary.Utilities.Translation.ToPascal(s); }
    public string Name
    {
      get { return _Instance.GetSymbol("name"); }
      set { _Instance.SetSymbol("name", value, false); }
    }
    public bool Name_HasValue
    {
      get { return _Instance.Find("name") != null; }
    }
    public string Value
    {
      get { return _Instance.GetString("value"); }
      set { _Instance.SetString("value", value, false); }
    }
    public bool Value_HasValue
    {
      get { return _Instance.Find("value") != null; }
    }
    public virtual void Accept(IAttributeVisitor visitor) {}
  }
  /// <summary>
  /// Base for inline content; InlineField and InlineText override Accept(IInlineVisitor) so a
  /// visitor receives the concrete kind.
  /// </summary>
  public class Inline : IxralioComponentBaseObject
  {
    public static Inline Make(ParseLibrary.CompositeInstance instance) { return new Inline(instance); }
    public static Inline Make(IxralioComponentBaseObject obj)
    { var i = new ParseLibrary.CompositeInstance(obj._Instance.Field); i.OfSpecificClass = obj.Schema.Classes["inline"]; i.Name = "inline"; return Make(i); }
    protected Inline(ParseLibrary.CompositeInstance instance): base(instance) {}
    public Inline Clone() { return Make((ParseLibrary.CompositeInstance)_Instance.Clone()); }
    public void Assign(Inline rhs) { _Instance.Assign(rhs._Instance); }
    protected static string N(string s) { return 
ParseLibrary.Utilities.Translation.ToPascal(s); }
    /// <summary>
    /// Empty for Inline itself, so accepting a visitor on a plain Inline calls nothing on it.
    /// </summary>
    public virtual void Accept(IInlineVisitor visitor) {}
  }
  /// <summary>
  /// Has no Assign of its own and inherits Assign(Inline), which accepts any inline wrapper, not
  /// only another InlineField.
  /// </summary>
  public class InlineField : Inline
  {
    public static InlineField Make(ParseLibrary.CompositeInstance instance) { return new InlineField(instance); }
    public static InlineField Make(IxralioComponentBaseObject obj)
    { var i = new ParseLibrary.CompositeInstance(obj._Instance.Field); i.OfSpecificClass = obj.Schema.Classes["inline_field"]; i.Name = "inline_field"; return Make(i); }
    protected InlineField(ParseLibrary.CompositeInstance instance): base(instance) {}
    /// <summary>
    /// Hides Inline.Clone so a caller holding an InlineField reference gets an InlineField back;
    /// through an Inline reference the base Clone runs and returns an Inline wrapper.
    /// </summary>
    public InlineField Clone() { return Make((ParseLibrary.CompositeInstance)_Instance.Clone()); }
    public string FieldName
    {
      get { return _Instance.GetSymbol("field_name"); }
      set { _Instance.SetSymbol("field_name", value, false); }
    }
    public bool FieldName_HasValue
    {
      get { return _Instance.Find("field_name") != null; }
    }
    public virtual void Accept(IInlineFieldVisitor visitor) {}
    /// <summary>
    /// Passes this with the static type InlineField, so overload resolution picks the Visit
    /// overload that best matches InlineField.
    /// </summary>
    public override void Accept(IInlineVisitor visitor) { visitor.Visit(this); }
  }
  public class InlineText : Inline
  {
    public static InlineText Make(ParseLibrary.CompositeInstance instance) { return new InlineText(instance); }
    public static InlineText Make(IxralioComponentBaseObject obj)
    { var i = new ParseLibrary.CompositeInstance(obj._Instance.Field); i.OfSpecificClass = obj.Schema.Classes["inline_text"]; i.Name = "inline_text"; return Make(i); }
    protected InlineText(ParseLibrary.CompositeInstance instance): base(instance) {}
    public InlineText Clone() { return Make((ParseLibrary.CompositeInstance)_Instance.Clone()); }
    public string Text
    {
      get { return _Instance.GetString("text"); }
      set { _Instance.SetString("text", value, false); }
    }
    public bool Text_HasValue
    {
      get { return _Instance.Find("text") != null; }
    }
    public virtual void Accept(IInlineTextVisitor visitor) {}
    /// <summary>
    /// Same double dispatch as InlineField, with this passed as InlineText.
    /// </summary>
    public override void Accept(IInlineVisitor visitor) { visitor.Visit(this); }
  }
  public class Unique : IxralioComponentBaseObject
  {
    public static Unique Make(ParseLibrary.CompositeInstance instance) { return new Unique(instance); }
    public static Unique Make(IxralioComponentBaseObject obj)
    { var i = new ParseLibrary.CompositeInstance(obj._Instance.Field); i.OfSpecificClass = obj.Schema.Classes["unique"]; i.Name = "unique"; return Make(i); }
    protected Unique(ParseLibrary.CompositeInstance instance): base(instance) {}
    public Unique Clone() { return Make((ParseLibrary.CompositeInstance)_Instance.Clone()); }
    public void Assign(Unique rhs) { _Instance.Assign(rhs._Instance); }
    protected static string N(string s) { return 
ParseLibrary.Utilities.Translation.ToPascal(s); }
    /// <summary>
    /// The property is named Field but yields FieldName wrappers; inside the filter, x.Field is the
    /// child's own field descriptor, not this property.
    /// </summary>
    public IEnumerable<FieldName> Field
    {
      get {
    foreach(ParseLibrary.CompositeInstance i in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
    {
      switch(i.OfSpecificClass.Name)
    {
      case "field_name": yield return FieldName.Make(i); break;
      default: yield return FieldName.Make(i); break;
    }
    }          }
    }
    public void ClearAllField()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "field");
    }
    public FieldName AddField()
    {
        // Appends a new child in the field slot and wraps it as FieldName, whatever class
        // AddNewChild gives it.
        return FieldName.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("field"));
    }
    public virtual void Accept(IUniqueVisitor visitor) {}
  }
  public class FieldName : IxralioComponentBaseObject
  {
    public static FieldName Make(ParseLibrary.CompositeInstance instance) { return new FieldName(instance); }
    public static FieldName Make(IxralioComponentBaseObject obj)
    { var i = new ParseLibrary.CompositeInstance(obj._Instance.Field); i.OfSpecificClass = obj.Schema.Classes["field_name"]; i.Name = "field_name"; return Make(i); }
    protected FieldName(ParseLibrary.CompositeInstance instance): base(instance) {}
    public FieldName Clone() { return Make((ParseLibrary.CompositeInstance)_Instance.Clone()); }
    public void Assign(FieldName rhs) { _Instance.Assign(rhs._Instance); }
    protected static string N(string s) { return 
ParseLibrary.Utilities.Translation.ToPascal(s); }
    public string Name
    {
      get { return _Instance.GetSymbol("name"); }
      set { _Instance.SetSymbol("name", value, false); }
    }
    public bool Name_HasValue
    {
      get { return _Instance.Find("name") != null; }
    }
    public virtual void Accept(IFieldNameVisitor visitor) {}
  }
}
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent.Extensions
{
  /// <summary>
  /// Helpers in which an explicit value wins and a derived one is the fallback. Object and Enum
  /// here are the schema's field wrapper classes, not the System types, because they expose
  /// Name_HasValue, ClassName and EnumDefName.
  /// </summary>
  public static class IxralioComponentExtensions
  {
    /// <summary>
    /// Uses the explicit label when one is present; otherwise it converts the item symbol with
    /// ToLabel.
    /// </summary>
    public static string GetLabel(this EnumDefItem item) { if (!item.Label_HasValue)
    return ParseLibrary.Utilities.Translation.ToLabel(item.Item); else
    return item.Label; }
    /// <summary>
    /// Falls back to ToLabel of GetName, so an unlabeled field of an unhandled type throws from
    /// GetName, while a labeled one returns before that check.
    /// </summary>
    public static string GetLabel(this Field f) { if (f.Label_HasValue)
    return f.Label; else
    return ParseLibrary.Utilities.Translation.ToLabel(GetName(f)); }
    /// <summary>
    /// Tests Primitive, then Object, then Enum, and the first match wins. For Object the flag comes
    /// from the instance's field descriptor instead of a wrapper property. Any other Field subtype
    /// throws ApplicationException and does not default to false.
    /// </summary>
    public static bool GetRequired(this Field f) { if (f is Primitive)
    return ((Primitive)f).Required; else
    if (f is Object)
    return f._Instance.Field.IsRequired; else
    if (f is Enum)
    return ((Enum)f).Required; else
    throw new ApplicationException("Field type not handled"); }
    /// <summary>
    /// Primitive names are read directly, while Object falls back to ClassName and Enum to
    /// EnumDefName when no Name is set. For example, an Object with no name returns its ClassName,
    /// and GetLabel then passes that to ToLabel. Other subtypes throw ApplicationException.
    /// </summary>
    public static string GetName(this Field f) { if (f is Primitive)
    return ((Primitive)f).Name; else
    if (f is Object)
    { var r = (Object)f; if (r.Name_HasValue)
    return r.Name; else
    return r.ClassName; }
    else
    if (f is Enum)
    { var r = (Enum)f; if (r.Name_HasValue)
    return r.Name; else
    return r.EnumDefName; }
    else
    throw new ApplicationException("Field type not handled"); }
  }
}
