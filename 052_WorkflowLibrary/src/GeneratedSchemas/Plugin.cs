/*
 * Typed view over a "plugin" composite instance with two string fields, name and guid. Each is
 * read and written by field name on _Instance and paired with a _HasValue presence check. Make,
 * Clone and Assign create, copy and overwrite whole instances the same way as the other schema
 * wrappers.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas
{
  namespace IxralioComponent
  {
    public partial class Plugin : IxralioComponentBaseObject
    {
      public static Plugin Make(CompositeInstance instance)
      {
        return new Plugin(instance);
      }
  
      public static Plugin Make(IxralioComponentBaseObject obj)
      {
        // Uses obj only for its Field and for the plugin class in its schema; the result wraps a
        // separate new instance.
        var tmp = new CompositeInstance(obj._Instance.Field);
        tmp.OfSpecificClass = obj.Schema.Classes["plugin"];
        tmp.Name = "plugin";
        return Make(tmp);
      }
  
      protected Plugin(CompositeInstance instance) : base(instance) {}
  
      public Plugin Clone()
      {
        return Make((CompositeInstance) _Instance.Clone());
      }
  
      public void Assign(Plugin rhs)
      {
        _Instance.Assign(rhs._Instance);
      }
  
      protected static string N(string s) { return Translation.ToPascal(s); }
  
      public string Name
      {
        get { return _Instance.GetString("name"); }
        set { _Instance.SetString("name", value); }
      }
      public bool Name_HasValue
      {
        get { return _Instance.Find("name") != null; }
      }
  
      public string Guid
      {
        get { return _Instance.GetString("guid"); }
        set { _Instance.SetString("guid", value); }
      }
      public bool Guid_HasValue
      {
        // Reports whether the guid field exists, independent of what GetString returns for it.
        get { return _Instance.Find("guid") != null; }
      }

      public virtual void Accept(IPluginVisitor visitor)
      {
      }
    }
  }
}
