/*
 * Typed view over an "event_context" composite instance with a symbol name, a string description
 * and three nested composites: com_class, category and properties. Each nested composite follows
 * one pattern. A write-only setter removes the child on null or Assigns into it, and a private
 * _Get helper wraps the child that GetComposite returns. The NullIfMissing, CreateIfMissing and
 * ThrowIfMissing readers are built on that helper and differ only in how they treat a missing
 * child.
 */
using System;
using System.Collections.Generic;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas
{
  namespace IxralioComponent
  {
    public partial class EventContext : IxralioComponentBaseObject
    {
      public static EventContext Make(CompositeInstance instance)
      {
        return new EventContext(instance);
      }
  
      public static EventContext Make(IxralioComponentBaseObject obj)
      {
        var tmp = new CompositeInstance(obj._Instance.Field);
        tmp.OfSpecificClass = obj.Schema.Classes["event_context"];
        tmp.Name = "event_context";
        return Make(tmp);
      }
  
      protected EventContext(CompositeInstance instance) : base(instance) {}
  
      public EventContext Clone()
      {
        return Make((CompositeInstance) _Instance.Clone());
      }
  
      public void Assign(EventContext rhs)
      {
        _Instance.Assign(rhs._Instance);
      }
  
      protected static string N(string s) { return Translation.ToPascal(s); }
  
      public string Name
      {
        get { return _Instance.GetSymbol("name"); }
        // SetSymbol stores the name as a symbol, and Name_HasValue checks only that the field is
        // present, not what it holds.
        set { _Instance.SetSymbol("name", value); }
      }
      public bool Name_HasValue
      {
        get { return _Instance.Find("name") != null; }
      }
  

      public ComClass ComClass
      {
        set
        {
          // A null value deletes the com_class child. A non-null value is copied by Assign into
          // the child that GetComposite finds or creates, without inserting value._Instance
          // itself.
          if (value == null)
            _Instance.Remove("com_class");
          else
            _Instance.GetComposite("com_class", true).Assign(value._Instance);
        }
  
      }
  
      private ComClass _GetComClass(bool createIfMissing)
      {
        var tmp = _Instance.GetComposite("com_class", createIfMissing);
        if (tmp == null)
          return null;
        // Every class name leads to ComClass.Make on the same child, so a com_class child always
        // comes back as ComClass.
        switch (tmp.OfSpecificClass.Name)
        {
          case "com_class":
            return ComClass.Make(tmp);
          default:
            return ComClass.Make(tmp);
        }
      }
  
      public ComClass ComClass_NullIfMissing
      {
        get { return _GetComClass(false); }
      }
  
      public ComClass ComClass_CreateIfMissing()
      {
        // May add a com_class child as a side effect; it throws only when GetComposite returns
        // null even with createIfMissing set to true.
        var tmp = _GetComClass(true);
        if (tmp == null)
          throw new System.ApplicationException("Failed to create ComClass");
        return tmp;
      }
  
      public ComClass ComClass_ThrowIfMissing
      {
        get
        {
          // A read-only lookup that never creates the child and throws ApplicationException when
          // it is absent.
          var tmp = _GetComClass(false);
          if (tmp == null)
            throw new System.ApplicationException("Missing ComClass");
          return tmp;
        }
      }


      public CategoryId Category
      {
        set
        {
          // Same removal-or-Assign rule as ComClass, applied to the category child.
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

      public string Description
      {
        get { return _Instance.GetString("description"); }
        set { _Instance.SetString("description", value); }
      }
      public bool Description_HasValue
      {
        get { return _Instance.Find("description") != null; }
      }
  

      /// <summary>
      /// The field is named "properties" while the wrapped class is context_properties;
      /// GetComposite looks the child up by field name, and the class name is read only in the
      /// switch.
      /// </summary>
      public ContextProperties Properties
      {
        set
        {
          if (value == null)
            _Instance.Remove("properties");
          else
            _Instance.GetComposite("properties", true).Assign(value._Instance);
        }
  
      }
  
      private ContextProperties _GetProperties(bool createIfMissing)
      {
        var tmp = _Instance.GetComposite("properties", createIfMissing);
        if (tmp == null)
          return null;
        switch (tmp.OfSpecificClass.Name)
        {
          case "context_properties":
            return ContextProperties.Make(tmp);
          default:
            return ContextProperties.Make(tmp);
        }
      }
  
      public ContextProperties Properties_NullIfMissing
      {
        get { return _GetProperties(false); }
      }
  
      public ContextProperties Properties_CreateIfMissing()
      {
        // Creating the properties child here changes this instance, so read-only code should use
        // Properties_NullIfMissing instead.
        var tmp = _GetProperties(true);
        if (tmp == null)
          throw new System.ApplicationException("Failed to create Properties");
        return tmp;
      }
  
      public ContextProperties Properties_ThrowIfMissing
      {
        get
        {
          var tmp = _GetProperties(false);
          if (tmp == null)
            throw new System.ApplicationException("Missing Properties");
          return tmp;
        }
      }

      /// <summary>
      /// Empty here, so a visitor receives nothing unless a subclass overrides this method.
      /// </summary>
      public virtual void Accept(IEventContextVisitor visitor)
      {
      }
    }
  }
}
