/*
 * Wraps a schema composite of class "else_if" as a typed object with two child slots: a condition
 * and a "then" action list. Every accessor works through the wrapped _Instance. Setters write or
 * remove a named child, and a private getter fetches that child and picks a wrapper class from the
 * child's class name. Public readers come in three forms built on that getter: one returns null,
 * one creates the child, and one throws when the child is absent.
 */
namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
    using System; 
    using System.Collections.Generic;
    using ParseLibrary;

    public class ElseIf : IxralioWorkflowBaseObject
    {
        static public ElseIf Make(CompositeInstance instance) 
        {
            return new ElseIf(instance);
        }
        
        /// <summary>
        /// Builds a fresh instance that reuses obj's Field and takes its class from obj's schema
        /// under "else_if". The result therefore shares obj's schema but none of its children, and
        /// obj itself is left unchanged.
        /// </summary>
        static public ElseIf Make(IxralioWorkflowBaseObject obj)
        {
            var instance = new CompositeInstance(obj._Instance.Field, null);
            instance.OfSpecificClass = obj.Schema.Classes["else_if"];
            instance.Name = "else_if";
            return Make(instance);
        }
        
        protected ElseIf(CompositeInstance instance)
            : base (instance)
        {
        }

        /// <summary>
        /// Clones the wrapped instance and wraps the copy; the cast assumes Clone on a composite
        /// returns a CompositeInstance.
        /// </summary>
        public ElseIf Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        /// <summary>
        /// Hands rhs's wrapped instance to this instance's Assign; the two wrapper objects stay
        /// distinct.
        /// </summary>
        public void Assign(ElseIf rhs)
        {
            _Instance.Assign(rhs._Instance);
        }

        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }

        public Condition Condition
        {
            set 
            {
                // A null value deletes the "condition" child instead of storing an empty one.
                // Otherwise the child is fetched with creation allowed, and value's instance is
                // passed to its Assign.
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

        /// <summary>
        /// createIfMissing is passed straight to GetComposite, and a null from it means there is no
        /// child, so this returns null.
        /// </summary>
        private Condition _GetCondition(bool createIfMissing)
        {
            var instance = _Instance.GetComposite("condition", createIfMissing);
            if (instance == null)
            {
                return null;
            }
            // Chooses the wrapper from the child's class name. For example, a child of class "or"
            // comes back as an Or, while a name not listed here falls back to the base Condition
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
        /// This is a method rather than a property because it may add a "condition" child. A null
        /// even when creation was requested becomes an ApplicationException.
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
        /// For callers that require a condition: an absent child raises an ApplicationException
        /// instead of returning null.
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
                
        /// <summary>
        /// The body is empty, so calling this visits nothing.
        /// </summary>
        public virtual void Accept(IElseIfVisitor visitor)
        {
        }
    }
}
