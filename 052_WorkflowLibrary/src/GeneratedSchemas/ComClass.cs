/*
 * Typed view over a "com_class" composite instance that holds two string fields, prog_id and uuid.
 * Each property reads and writes the underlying _Instance by field name, and each _HasValue flag
 * checks whether that field exists at all. Make wraps an existing instance or builds a new one
 * from another object's Field and schema, while Clone and Assign work on whole instances.
 */
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas
{
  namespace IxralioComponent
  {
    public partial class ComClass : IxralioComponentBaseObject
    {
      public static ComClass Make(CompositeInstance instance)
      {
        return new ComClass(instance);
      }
  
      public static ComClass Make(IxralioComponentBaseObject obj)
      {
        var tmp = new CompositeInstance(obj._Instance.Field);
        tmp.OfSpecificClass = obj.Schema.Classes["com_class"];
        tmp.Name = "com_class";
        return Make(tmp);
      }
  
      protected ComClass(CompositeInstance instance) : base(instance) {}
  
      public ComClass Clone()
      {
        return Make((CompositeInstance) _Instance.Clone());
      }
  
      public void Assign(ComClass rhs)
      {
        _Instance.Assign(rhs._Instance);
      }
  
      protected static string N(string s) { return Translation.ToPascal(s); }
  
      public string ProgId
      {
        get { return _Instance.GetString("prog_id"); }
        set { _Instance.SetString("prog_id", value); }
      }
      public bool ProgId_HasValue
      {
        // True when the prog_id field is present, whatever GetString would return for it.
        get { return _Instance.Find("prog_id") != null; }
      }
  
      public string Uuid
      {
        get { return _Instance.GetString("uuid"); }
        set { _Instance.SetString("uuid", value); }
      }
      public bool Uuid_HasValue
      {
        get { return _Instance.Find("uuid") != null; }
      }

      public virtual void Accept(IComClassVisitor visitor)
      {
      }
    }
  }
}
