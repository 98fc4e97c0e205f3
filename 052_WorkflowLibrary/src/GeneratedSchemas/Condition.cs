/*
 * Wraps a CompositeInstance of schema class "condition" as a Task node, with the same factory,
 * clone and visitor hooks as the other task types.
 */
using System.Threading.Tasks;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas
{
  namespace IxralioComponent
  {
    public partial class Condition : Task
    {
      public static Condition Make(CompositeInstance instance)
      {
        return new Condition(instance);
      }
  
      public static Condition Make(IxralioComponentBaseObject obj)
      {
        var tmp = new CompositeInstance(obj._Instance.Field);
        tmp.OfSpecificClass = obj.Schema.Classes["condition"];
        tmp.Name = "condition";
        return Make(tmp);
      }
  
      protected Condition(CompositeInstance instance) : base(instance) {}
  
      public Condition Clone()
      {
        return Make((CompositeInstance) _Instance.Clone());
      }

      public virtual void Accept(IConditionVisitor visitor)
      {
      }

      public override void Accept(ITaskVisitor visitor)
      {
        // The static type of this is Condition, so the compiler picks the Visit overload for
        // Condition or for its nearest base type.
        visitor.Visit(this);
      }
    }
  }
}
