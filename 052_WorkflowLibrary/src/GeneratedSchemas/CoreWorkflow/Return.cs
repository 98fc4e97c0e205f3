/*
 * Wraps a CompositeInstance node of class "return" as an Action, offering factories, cloning and
 * visitor dispatch but no child accessors.
 */
using System;

using ParseLibrary;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow {
    public class Return : Action {
        public static Return Make(CompositeInstance instance)
        {
             return new Return(instance);
        }
        /// <summary>
        /// Creates a detached "return" node that shares the field of obj's instance and takes its
        /// class from obj's schema. Attaching it is left to the caller.
        /// </summary>
        public static Return Make(IxralioWorkflowBaseObject obj)
        {
             Field f = obj._Instance.Field;
             CompositeInstance new_child = new CompositeInstance(f, null);
             new_child.OfSpecificClass = obj.Schema.Classes["return"];
             new_child.Name = "return";
             return Return.Make(new_child);
        }

        protected Return(CompositeInstance instance) : base(instance)
        {
        }

        public Return Clone() { return Return.Make((CompositeInstance)this._Instance.Clone()); }


        public virtual void Accept(IReturnVisitor visitor)
        {
        }

        public override void Accept(IActionVisitor visitor)
        {
            // Passing this as a Return lets action visitors reach their Return overload.
            visitor.Visit(this);
        }

        public override void Accept(ITaskVisitor visitor)
        {
            visitor.Visit(this);
        }

    }
}
