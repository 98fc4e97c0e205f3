/*
 * Wraps an "if" composite as an Action with a condition, a "then" action list, any number of
 * repeated "else_if" children and an optional "else" action list. The single slots use the same
 * remove-or-assign setters, class-dispatching getters and three-way readers as the sibling
 * wrappers. The else-if branches are read, cleared and added directly among the wrapped instance's
 * children instead. Action and task visitors receive this object typed as If.
 */
namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
    using System; 
    using System.Collections.Generic;
    using System.Linq;
    using ParseLibrary;

    public class If : Action
    {
        static public If Make(CompositeInstance instance) 
        {
            return new If(instance);
        }
        
        /// <summary>
        /// Builds an empty "if" instance on obj's Field with the class taken from obj's schema; obj
        /// is not modified.
        /// </summary>
        static public If Make(IxralioWorkflowBaseObject obj)
        {
            var instance = new CompositeInstance(obj._Instance.Field, null);
            instance.OfSpecificClass = obj.Schema.Classes["if"];
            instance.Name = "if";
            return Make(instance);
        }
        
        protected If(CompositeInstance instance)
            : base (instance)
        {
        }

        /// <summary>
        /// Returns a new If over a clone of the instance, cast to CompositeInstance.
        /// </summary>
        public If Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }
        
        public Condition Condition
        {
            set 
            {
                // A null value deletes the "condition" child. Otherwise value's instance is passed
                // to Assign on a fetched or created child.
                if (value == null)
                {
                    _Instance.Remove("condition");
                }
                else
                {
                    _Instance.GetComposite("condition", true).Assign(value._Instance);
                }
            }
        }

        private Condition _GetCondition(bool createIfMissing)
        {
            var instance = _Instance.GetComposite("condition", createIfMissing);
            if (instance == null)
            {
                return null;
            }
            // Chooses the wrapper from the child's class name. For example, a child of class "not"
            // returns a Not, while any name outside the four listed returns the base Condition
            // wrapper.
            switch (instance.OfSpecificClass.Name)
            {
                case "and" : return And.Make(instance);
                case "or" : return Or.Make(instance);
                case "not" : return Not.Make(instance);
                case "variable_exists" : return VariableExists.Make(instance);
                default : 
                    return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Condition.Make(instance);
            }
        }

        public Condition Condition_NullIfMissing
        {
            get 
            
            {
                return _GetCondition(false);
            }
        }

        /// <summary>
        /// This is a method because it may add a "condition" child. It throws only if no child
        /// comes back even with creation requested.
        /// </summary>
        public Condition Condition_CreateIfMissing()
        {
            var result = _GetCondition(true);
            if (result == null)
            {
                throw new System.ApplicationException("Failed to create Condition");
            }
            return result;
        }

        /// <summary>
        /// For callers that require a condition: absence raises an ApplicationException.
        /// </summary>
        public Condition Condition_ThrowIfMissing
        {
            get 
            {
                var result = _GetCondition(false);
                if (result == null)
                {
                    throw new System.ApplicationException("Missing Condition");
                }
                return result;
            }
        }
        
        public ActionList Then
        {
            set 
            {
                // Null removes "then"; any other value is assigned into a fetched or created
                // "then" child.
                if (value == null)
                {
                    _Instance.Remove("then");
                }
                else
                {
                    _Instance.GetComposite("then", true).Assign(value._Instance);
                }
            }
        }

        private ActionList _GetThen(bool createIfMissing)
        {
            var instance = _Instance.GetComposite("then", createIfMissing);
            if (instance == null)
            {
                return null;
            }
            // Both branches build an ActionList, so a "then" child of any class name yields an
            // ActionList.
            switch (instance.OfSpecificClass.Name)
            {
                case "action_list" : return ActionList.Make(instance);
                default : 
                    return ActionList.Make(instance);
            }
        }

        public ActionList Then_NullIfMissing
        {
            get 
            
            {
                return _GetThen(false);
            }
        }

        /// <summary>
        /// May add an empty "then" child as a side effect.
        /// </summary>
        public ActionList Then_CreateIfMissing()
        {
            var result = _GetThen(true);
            if (result == null)
            {
                throw new System.ApplicationException("Failed to create Then");
            }
            return result;
        }

        public ActionList Then_ThrowIfMissing
        {
            get 
            {
                var result = _GetThen(false);
                if (result == null)
                {
                    throw new System.ApplicationException("Missing Then");
                }
                return result;
            }
        }
                
        public IEnumerable<ElseIf> ElseIf  
        {
            get
            {
                // This is a deferred LINQ query. It keeps CompositeInstance children whose field
                // is named "else_if" and wraps each one, in the order they appear among the
                // children. Because it is re-run on every enumeration, it reflects branches added
                // or cleared after the property was read.
                return _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "else_if").Select(x => WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ElseIf.Make(x));
            }
        }

        public void ClearAllElseIf()
        {
            // Removes every child whose field name is "else_if" in one pass; children under other
            // field names are left in place.
            _Instance.Children.RemoveAll(x => x.Field.Name == "else_if");
        }
        
        public ElseIf AddElseIf()
        {
            // AddNewChild("else_if", null) adds a child, and the as cast yields null if that child
            // is not a CompositeInstance, in which case Make receives null. Each call adds one
            // more branch.
            return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ElseIf.Make(_Instance.AddNewChild("else_if", null) as CompositeInstance);
        }

        public ActionList Else
        {
            set 
            {
                // Null removes the "else" child; any other value is assigned into a fetched or
                // created "else" child.
                if (value == null)
                {
                    _Instance.Remove("else");
                }
                else
                {
                    _Instance.GetComposite("else", true).Assign(value._Instance);
                }
            }
        }

        /// <summary>
        /// Returns null when "else" is absent and creation is off. Otherwise the child is wrapped
        /// as an ActionList whatever its class.
        /// </summary>
        private ActionList _GetElse(bool createIfMissing)
        {
            var instance = _Instance.GetComposite("else", createIfMissing);
            if (instance == null)
            {
                return null;
            }
            switch (instance.OfSpecificClass.Name)
            {
                case "action_list" : return ActionList.Make(instance);
                default : 
                    return ActionList.Make(instance);
            }
        }

        public ActionList Else_NullIfMissing
        {
            get 
            
            {
                return _GetElse(false);
            }
        }

        /// <summary>
        /// May add an empty "else" child, so a later Else_NullIfMissing no longer returns null.
        /// </summary>
        public ActionList Else_CreateIfMissing()
        {
            var result = _GetElse(true);
            if (result == null)
            {
                throw new System.ApplicationException("Failed to create Else");
            }
            return result;
        }

        /// <summary>
        /// For callers that need the else branch: absence raises an ApplicationException.
        /// </summary>
        public ActionList Else_ThrowIfMissing
        {
            get 
            {
                var result = _GetElse(false);
                if (result == null)
                {
                    throw new System.ApplicationException("Missing Else");
                }
                return result;
            }
        }
                
        /// <summary>
        /// The body is empty, so calling this visits nothing.
        /// </summary>
        public virtual void Accept(IIfVisitor visitor)
        {
        }

        public override void Accept(IActionVisitor visitor)
        {
            // Passes itself with static type If, so the compiler binds the IActionVisitor Visit
            // overload that accepts an If.
            visitor.Visit(this);
        }

        public override void Accept(ITaskVisitor visitor)
        {
            // Same dispatch for task visitors, binding the Visit overload that accepts an If.
            visitor.Visit(this);
        }
    }
}
