/*
 * Typed view over an "event" composite instance. The scalar fields name (a symbol),
 * default_event_context, description and id map straight onto _Instance by field name, and the
 * nested composites category and plugin are exposed as wrapper objects. A nested composite has
 * only a setter; reads go through _GetCategory or _GetPlugin, which wrap whatever child
 * GetComposite returns. The three read forms differ only when the child is missing: NullIfMissing
 * returns null, ThrowIfMissing throws, and CreateIfMissing asks GetComposite to add the child
 * first and throws only if that still yields null.
 */
using System;
using System.Collections.Generic;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas
{
  namespace IxralioComponent
  {
    public partial class Event : IxralioComponentBaseObject
    {
      public static Event Make(CompositeInstance instance)
      {
        return new Event(instance);
      }
  
      public static Event Make(IxralioComponentBaseObject obj)
      {
        var tmp = new CompositeInstance(obj._Instance.Field);
        tmp.OfSpecificClass = obj.Schema.Classes["event"];
        tmp.Name = "event";
        return Make(tmp);
      }
  
      protected Event(CompositeInstance instance) : base(instance) {}
  
      public Event Clone()
      {
        return Make((CompositeInstance) _Instance.Clone());
      }
  
      public void Assign(Event rhs)
      {
        _Instance.Assign(rhs._Instance);
      }
  
      protected static string N(string s) { return Translation.ToPascal(s); }
  
      public string Name
      {
        // Stored as a symbol through GetSymbol and SetSymbol, unlike Plugin.Name, which is a plain
        // string.
        get { return _Instance.GetSymbol("name"); }
        set { _Instance.SetSymbol("name", value); }
      }
      public bool Name_HasValue
      {
        get { return _Instance.Find("name") != null; }
      }
  

      public CategoryId Category
      {
        set
        {
          // Null clears the child. Otherwise the existing or newly created category child receives
          // value's contents through Assign, so value._Instance itself is not inserted into this
          // tree.
          if (value == null)
            _Instance.Remove("category");
          else
            _Instance.GetComposite("category", true).Assign(value._Instance);
        }
  
      }
  
      private CategoryId _GetCategory(bool createIfMissing)
      {
        var tmp = _Instance.GetComposite("category", createIfMissing);
        if (tmp == null)
          return null;
        // Whatever OfSpecificClass.Name the child carries, the result is a CategoryId wrapper
        // around that same child.
        switch (tmp.OfSpecificClass.Name)
        {
          case "category_id":
            return CategoryId.Make(tmp);
          default:
            return CategoryId.Make(tmp);
        }
      }
  
      public CategoryId Category_NullIfMissing
      {
        get { return _GetCategory(false); }
      }
  
      public CategoryId Category_CreateIfMissing()
      {
        // Passing true lets GetComposite add a category child, so this call changes the event when
        // the child is absent.
        var tmp = _GetCategory(true);
        if (tmp == null)
          throw new System.ApplicationException("Failed to create Category");
        return tmp;
      }
  
      public CategoryId Category_ThrowIfMissing
      {
        get
        {
          var tmp = _GetCategory(false);
          if (tmp == null)
            throw new System.ApplicationException("Missing Category");
          return tmp;
        }
      }


      public string DefaultEventContext
      {
        get { return _Instance.GetString("default_event_context"); }
        set { _Instance.SetString("default_event_context", value); }
      }
      public bool DefaultEventContext_HasValue
      {
        get { return _Instance.Find("default_event_context") != null; }
      }
  
      public string Description
      {
        get { return _Instance.GetString("description"); }
        set { _Instance.SetString("description", value); }
      }
      public bool Description_HasValue
      {
        get { return _Instance.Find("description") != null; }
      }
  
      public int Id
      {
        // GetInt reads the id field; use Id_HasValue to tell a stored value from an absent field.
        get { return _Instance.GetInt("id"); }
        set { _Instance.SetInt("id", value); }
      }
      public bool Id_HasValue
      {
        get { return _Instance.Find("id") != null; }
      }
  

      public Plugin Plugin
      {
        set
        {
          // Same rule as Category: null removes the plugin child, and any other value is assigned
          // into the existing or newly created child.
          if (value == null)
            _Instance.Remove("plugin");
          else
            _Instance.GetComposite("plugin", true).Assign(value._Instance);
        }
  
      }
  
      private Plugin _GetPlugin(bool createIfMissing)
      {
        var tmp = _Instance.GetComposite("plugin", createIfMissing);
        if (tmp == null)
          return null;
        switch (tmp.OfSpecificClass.Name)
        {
          case "plugin":
            return Plugin.Make(tmp);
          default:
            return Plugin.Make(tmp);
        }
      }
  
      public Plugin Plugin_NullIfMissing
      {
        get { return _GetPlugin(false); }
      }
  
      public Plugin Plugin_CreateIfMissing()
      {
        var tmp = _GetPlugin(true);
        if (tmp == null)
          throw new System.ApplicationException("Failed to create Plugin");
        return tmp;
      }
  
      public Plugin Plugin_ThrowIfMissing
      {
        get
        {
          // A read-only lookup that never creates the child and throws ApplicationException when
          // it is absent.
          var tmp = _GetPlugin(false);
          if (tmp == null)
            throw new System.ApplicationException("Missing Plugin");
          return tmp;
        }
      }

      public virtual void Accept(IEventVisitor visitor)
      {
      }
    }
  }
}
