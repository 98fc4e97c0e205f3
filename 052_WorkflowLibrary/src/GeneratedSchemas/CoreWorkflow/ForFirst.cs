/*
 * Wraps a "for_first" composite as an Action holding two symbol fields and three composite slots.
 * The symbol fields are a UI list name and a list variable name. The slots are a "where" And, a
 * "do" action list and an "else_if_none" action list. Symbol properties read and write through
 * GetSymbol and SetSymbol, and their _HasValue partners test presence with Find. Each composite
 * slot follows one pattern: a remove-or-assign setter, a private getter that wraps the found
 * child, and NullIfMissing, CreateIfMissing and ThrowIfMissing readers over that getter. Action
 * and task visitors receive this object typed as ForFirst.
 */
namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
    using System; 
    using System.Collections.Generic;
    using ParseLibrary;

    public class ForFirst : Action
    {
        static public ForFirst Make(CompositeInstance instance) 
        {
            return new ForFirst(instance);
        }
        
        /// <summary>
        /// Builds an empty "for_first" instance on obj's Field, taking the class from obj's schema;
        /// obj is not modified.
        /// </summary>
        static public ForFirst Make(IxralioWorkflowBaseObject obj)
        {
            var instance = new CompositeInstance(obj._Instance.Field, null);
            instance.OfSpecificClass = obj.Schema.Classes["for_first"];
            instance.Name = "for_first";
            return Make(instance);
        }
        
        protected ForFirst(CompositeInstance instance)
            : base (instance)
        {
        }

        /// <summary>
        /// Returns a new wrapper over a clone of the instance, cast to CompositeInstance.
        /// </summary>
        public ForFirst Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }
        
        public string UiListName
        {
            get { return _Instance.GetSymbol("ui_list_name"); }
            set { _Instance.SetSymbol("ui_list_name", value, false); }
        } 

        /// <summary>
        /// A non-null result from Find means the "ui_list_name" symbol exists. This lets callers
        /// tell an absent symbol apart from whatever GetSymbol returns in that case.
        /// </summary>
        public bool UiListName_HasValue
        {
            get { return _Instance.Find("ui_list_name") != null; }
        }
        
        public string ListVariableName
        {
            get { return _Instance.GetSymbol("list_variable_name"); }
            set { _Instance.SetSymbol("list_variable_name", value, false); }
        } 

        /// <summary>
        /// Same presence test for "list_variable_name", so reading ListVariableName can be skipped
        /// when nothing is stored.
        /// </summary>
        public bool ListVariableName_HasValue
        {
            get { return _Instance.Find("list_variable_name") != null; }
        }
        
        public And Where
        {
            set 
            {
                // A null value deletes the "where" child. Otherwise the child is obtained with
                // creation allowed and value's instance is passed to its Assign.
                if (value == null)
                {
                    _Instance.Remove("where");
                }
                else
                {
                    _Instance.GetComposite("where", true).Assign(value._Instance);
                }
            }
        }

        private And _GetWhere(bool createIfMissing)
        {
            var instance = _Instance.GetComposite("where", createIfMissing);
            if (instance == null)
            {
                return null;
            }
            // Every class name, "and" or not, is wrapped as an And, so Where never returns another
            // Condition subtype.
            switch (instance.OfSpecificClass.Name)
            {
                case "and" : return And.Make(instance);
                default : 
                    return And.Make(instance);
            }
        }

        public And Where_NullIfMissing
        {
            get 
            
            {
                return _GetWhere(false);
            }
        }

        /// <summary>
        /// This may add a "where" child as a side effect. It throws only if no child comes back
        /// even with creation requested.
        /// </summary>
        public And Where_CreateIfMissing()
        {
            var result = _GetWhere(true);
            if (result == null)
            {
                throw new System.ApplicationException("Failed to create Where");
            }
            return result;
        }

        /// <summary>
        /// For callers that need the filter: a missing "where" child raises an
        /// ApplicationException.
        /// </summary>
        public And Where_ThrowIfMissing
        {
            get 
            {
                var result = _GetWhere(false);
                if (result == null)
                {
                    throw new System.ApplicationException("Missing Where");
                }
                return result;
            }
        }
                
        public ActionList Do
        {
            set 
            {
                // Null removes the "do" child; any other value is assigned into a fetched or
                // created "do" child.
                if (value == null)
                {
                    _Instance.Remove("do");
                }
                else
                {
                    _Instance.GetComposite("do", true).Assign(value._Instance);
                }
            }
        }

        /// <summary>
        /// A missing "do" child gives null when createIfMissing is false. Otherwise the child is
        /// wrapped as an ActionList whatever its class name.
        /// </summary>
        private ActionList _GetDo(bool createIfMissing)
        {
            var instance = _Instance.GetComposite("do", createIfMissing);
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

        public ActionList Do_NullIfMissing
        {
            get 
            
            {
                return _GetDo(false);
            }
        }

        /// <summary>
        /// Creating variant of the "do" reader; it throws only when creation still produced no
        /// child.
        /// </summary>
        public ActionList Do_CreateIfMissing()
        {
            var result = _GetDo(true);
            if (result == null)
            {
                throw new System.ApplicationException("Failed to create Do");
            }
            return result;
        }

        public ActionList Do_ThrowIfMissing
        {
            get 
            {
                var result = _GetDo(false);
                if (result == null)
                {
                    throw new System.ApplicationException("Missing Do");
                }
                return result;
            }
        }
                
        public ActionList ElseIfNone
        {
            set 
            {
                // Same remove-or-assign rule for the "else_if_none" action list.
                if (value == null)
                {
                    _Instance.Remove("else_if_none");
                }
                else
                {
                    _Instance.GetComposite("else_if_none", true).Assign(value._Instance);
                }
            }
        }

        /// <summary>
        /// Looks up "else_if_none" and wraps any found child as an ActionList, or returns null when
        /// it is absent and creation is off.
        /// </summary>
        private ActionList _GetElseIfNone(bool createIfMissing)
        {
            var instance = _Instance.GetComposite("else_if_none", createIfMissing);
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

        public ActionList ElseIfNone_NullIfMissing
        {
            get 
            
            {
                return _GetElseIfNone(false);
            }
        }

        /// <summary>
        /// May add an empty "else_if_none" child, which then exists for later NullIfMissing reads.
        /// </summary>
        public ActionList ElseIfNone_CreateIfMissing()
        {
            var result = _GetElseIfNone(true);
            if (result == null)
            {
                throw new System.ApplicationException("Failed to create ElseIfNone");
            }
            return result;
        }

        /// <summary>
        /// An absent "else_if_none" child raises an ApplicationException instead of returning null.
        /// </summary>
        public ActionList ElseIfNone_ThrowIfMissing
        {
            get 
            {
                var result = _GetElseIfNone(false);
                if (result == null)
                {
                    throw new System.ApplicationException("Missing ElseIfNone");
                }
                return result;
            }
        }
                
        /// <summary>
        /// The body is empty, so this visitor overload does nothing.
        /// </summary>
        public virtual void Accept(IForFirstVisitor visitor)
        {
        }

        public override void Accept(IActionVisitor visitor)
        {
            // Passes itself with static type ForFirst, so the compiler binds the IActionVisitor
            // Visit overload that accepts a ForFirst.
            visitor.Visit(this);
        }

        public override void Accept(ITaskVisitor visitor)
        {
            // Same dispatch for task visitors, binding the Visit overload that accepts a ForFirst.
            visitor.Visit(this);
        }
    }
}
