/*
 * Typed view over a "types" composite instance that holds repeated enum_def and class children.
 * The EnumDef and Class properties scan _Instance.Children lazily each time they are enumerated
 * and yield wrappers for composite children whose field name matches. AddEnumDef and AddClass
 * append a new child through AddNewChild, and ClearAllEnumDef and ClearAllClass remove every child
 * with that field name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas
{
  namespace IxralioComponent
  {
    public partial class Types : IxralioComponentBaseObject
    {
      public static Types Make(CompositeInstance instance)
      {
        return new Types(instance);
      }
  
      public static Types Make(IxralioComponentBaseObject obj)
      {
        var tmp = new CompositeInstance(obj._Instance.Field);
        tmp.OfSpecificClass = obj.Schema.Classes["types"];
        tmp.Name = "types";
        return Make(tmp);
      }
  
      protected Types(CompositeInstance instance) : base(instance) {}
  
      public Types Clone()
      {
        return Make((CompositeInstance) _Instance.Clone());
      }
  
      public void Assign(Types rhs)
      {
        _Instance.Assign(rhs._Instance);
      }
  
      protected static string N(string s) { return Translation.ToPascal(s); }
  

      public IEnumerable<global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.EnumDef> EnumDef
      {
        get
        {
          // Filters by Field.Name, and OfType skips children that are not CompositeInstance.
          // Results follow Children order and are recomputed every time the sequence is
          // enumerated.
          foreach (CompositeInstance @field in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "enum_def"))
          {
            // Both branches call EnumDef.Make, so any class name under the enum_def field is
            // wrapped as EnumDef.
            if (@field.OfSpecificClass.Name == "enum_def")
              yield return global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.EnumDef.Make(@field);
            else
              yield return global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.EnumDef.Make(@field);
          }
        }
      }
  
      public void ClearAllEnumDef()
      {
        // Removes by field name across all children, including any the EnumDef property would skip
        // for not being a CompositeInstance.
        _Instance.Children.RemoveAll(x => x.Field.Name == "enum_def");
      }
  
      public global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.EnumDef AddEnumDef()
      {
        // The cast needs AddNewChild to return a CompositeInstance; if it returns anything else,
        // an InvalidCastException is thrown and no wrapper is built.
        return global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.EnumDef.Make((CompositeInstance) _Instance.AddNewChild("enum_def"));
      }

      public IEnumerable<global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.Class> Class
      {
        get
        {
          foreach (CompositeInstance @field in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "class"))
          {
            if (@field.OfSpecificClass.Name == "class")
              yield return global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.Class.Make(@field);
            else
              yield return global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.Class.Make(@field);
          }
        }
      }
  
      public void ClearAllClass()
      {
        // Same field-name rule as ClearAllEnumDef, applied to class children.
        _Instance.Children.RemoveAll(x => x.Field.Name == "class");
      }
  
      public global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.Class AddClass()
      {
        return global::WorkflowLibrary.GeneratedSchemas.IxralioComponent.Class.Make((CompositeInstance) _Instance.AddNewChild("class"));
      }

      public virtual void Accept(ITypesVisitor visitor)
      {
      }
    }
  }
}
