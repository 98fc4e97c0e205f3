/*
 * Wraps a CompositeInstance node of class "and" and exposes its child conditions as typed wrapper
 * objects. Each accessor keeps only the composite children whose field is named "condition" and
 * picks a wrapper by the child's class name. Wrappers are built fresh on every enumeration, and
 * all state lives in the underlying instance. The Add methods append new children through the
 * instance and return them wrapped. The Accept overrides let condition and task visitors dispatch
 * to their And overload.
 */
using System.Linq;
using System.Collections.Generic;

using ParseLibrary;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow {
    public class And : Condition {
        public static And Make(CompositeInstance instance)
        {
             return new And(instance);
        }
        /// <summary>
        /// Builds a new detached "and" node that reuses the field of obj's instance and takes its
        /// class definition from obj's schema. This method does not add the node to obj's children,
        /// so attaching it is left to the caller.
        /// </summary>
        public static And Make(IxralioWorkflowBaseObject obj)
        {
             Field f = obj._Instance.Field;
             CompositeInstance new_child = new CompositeInstance(f, null);
             new_child.OfSpecificClass = obj.Schema.Classes["and"];
             new_child.Name = "and";
             return And.Make(new_child);
        }

        protected And(CompositeInstance instance) : base(instance)
        {
        }

        /// <summary>
        /// The copy comes from the instance's own Clone and is wrapped again by And.Make, which
        /// does not check the class name, so the result is always typed as And.
        /// </summary>
        public And Clone() { return And.Make((CompositeInstance)this._Instance.Clone()); }

        public IEnumerable<Condition> Condition
        {
            get
            {
                // The filter runs lazily at enumeration time, so it sees the children present
                // then. Non-composite children and children of other fields are skipped.
                foreach(CompositeInstance child in this._Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition"))
                {
                    switch (child.OfSpecificClass.Name) {
                        case "and" : yield return And.Make(child); break;
                        case "or" : yield return Or.Make(child); break;
                        case "not" : yield return Not.Make(child); break;
                        case "variable_exists" : yield return VariableExists.Make(child); break;
                        // Unknown class names fall back to the plain Condition wrapper. For
                        // example, children of class "and" and "xyz" yield an And followed by a
                        // Condition.
                        default : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Condition.Make(child); break;
                    }
                }
            }
        }

        public void ClearAllCondition() {
            // Removes every child in the "condition" field whatever its class, including children
            // the typed accessors would not return.
            this._Instance.Children.RemoveAll(x => x.Field.Name == "condition");
        }

        public IEnumerable<And> Condition_OfTypeAnd
        {
            get
            {
                foreach(CompositeInstance child in this._Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition"))
                {
                    if (child.OfSpecificClass.Name == "and") yield return And.Make(child);
                }
            }
        }

        public IEnumerable<Or> Condition_OfTypeOr
        {
            get
            {
                foreach(CompositeInstance child in this._Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition"))
                {
                    if (child.OfSpecificClass.Name == "or") yield return Or.Make(child);
                }
            }
        }

        public IEnumerable<Not> Condition_OfTypeNot
        {
            get
            {
                foreach(CompositeInstance child in this._Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition"))
                {
                    if (child.OfSpecificClass.Name == "not") yield return Not.Make(child);
                }
            }
        }

        public IEnumerable<VariableExists> Condition_OfTypeVariableExists
        {
            get
            {
                foreach(CompositeInstance child in this._Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition"))
                {
                    if (child.OfSpecificClass.Name == "variable_exists") yield return VariableExists.Make(child);
                }
            }
        }

        public IEnumerable<Condition> Condition_OfTypeCondition
        {
            get
            {
                // Unlike the Condition property, children whose class matches none of the four
                // names are skipped here rather than wrapped as a plain Condition.
                foreach(CompositeInstance child in this._Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition"))
                {
                    if (child.OfSpecificClass.Name == "and") yield return And.Make(child);
                    if (child.OfSpecificClass.Name == "or") yield return Or.Make(child);
                    if (child.OfSpecificClass.Name == "not") yield return Not.Make(child);
                    if (child.OfSpecificClass.Name == "variable_exists") yield return VariableExists.Make(child);
                }
            }
        }

        public And AddCondition_OfTypeAnd()
        {
             // AddNewChild is given only the class name. The cast throws InvalidCastException if
             // it returns anything other than a CompositeInstance.
             return And.Make((CompositeInstance)this._Instance.AddNewChild("and", null));
        }

        public Or AddCondition_OfTypeOr()
        {
             return Or.Make((CompositeInstance)this._Instance.AddNewChild("or", null));
        }

        public Not AddCondition_OfTypeNot()
        {
             return Not.Make((CompositeInstance)this._Instance.AddNewChild("not", null));
        }

        public VariableExists AddCondition_OfTypeVariableExists()
        {
             return VariableExists.Make((CompositeInstance)this._Instance.AddNewChild("variable_exists", null));
        }


        public virtual void Accept(IAndVisitor visitor)
        {
        }

        public override void Accept(IConditionVisitor visitor)
        {
            // Passing this as an And makes overload resolution pick the visitor's And-specific
            // Visit.
            visitor.Visit(this);
        }

        public override void Accept(ITaskVisitor visitor)
        {
            visitor.Visit(this);
        }

    }
}
