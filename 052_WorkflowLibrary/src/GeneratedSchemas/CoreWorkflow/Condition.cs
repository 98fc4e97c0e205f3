/*
 * Base wrapper for condition nodes of a CompositeInstance tree, and the fallback for children
 * whose class name is not a known subtype. It adds cloning, a factory for a detached "condition"
 * node, and a visitor hook.
 */
using ParseLibrary;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow {
    public class Condition : Task {
        public static Condition Make(CompositeInstance instance)
        {
             return new Condition(instance);
        }
        public static Condition Make(IxralioWorkflowBaseObject obj)
        {
             Field f = obj._Instance.Field;
             CompositeInstance new_child = new CompositeInstance(f, null);
             new_child.OfSpecificClass = obj.Schema.Classes["condition"];
             new_child.Name = "condition";
             return Condition.Make(new_child);
        }

        protected Condition(CompositeInstance instance) : base(instance)
        {
        }

        public Condition Clone() { return Condition.Make((CompositeInstance)this._Instance.Clone()); }


        /// <summary>
        /// Does nothing at this level. And overrides it to call visitor.Visit(this).
        /// </summary>
        public virtual void Accept(IConditionVisitor visitor)
        {
        }

    }
}
