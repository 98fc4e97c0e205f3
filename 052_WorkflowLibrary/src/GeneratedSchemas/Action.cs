/*
 * Wraps a CompositeInstance of schema class "action" as a Task node. Make builds wrappers, Clone
 * copies the underlying instance, and Accept lets a task visitor dispatch on the Action type.
 */
using System;
using System.Threading.Tasks;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas
{
  namespace IxralioComponent
  {
    public partial class Action : Task
    {
      public static Action Make(CompositeInstance instance)
      {
        return new Action(instance);
      }
  
      public static Action Make(IxralioComponentBaseObject obj)
      {
        // Builds a fresh instance on obj's Field, typed and named "action" from obj's schema; obj
        // itself is not modified.
        var tmp = new CompositeInstance(obj._Instance.Field);
        tmp.OfSpecificClass = obj.Schema.Classes["action"];
        tmp.Name = "action";
        return Make(tmp);
      }
  
      protected Action(CompositeInstance instance) : base(instance) {}
  
      public Action Clone()
      {
        return Make((CompositeInstance) _Instance.Clone());
      }

      public virtual void Accept(IActionVisitor visitor)
      {
      }

      public override void Accept(ITaskVisitor visitor)
      {
        visitor.Visit(this);
      }
    }
  }
}
