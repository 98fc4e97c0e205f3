using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using ParseLibrary;

#pragma warning disable 1591

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
    public class Or: Condition
    {
        //////////////////////////////////////////////////
        // constructors
        /// <summary>
        /// From instance
        /// </summary>
        new static public Or Make(CompositeInstance instance) { return new Or(instance); }
        
        /// <summary>
        /// From IxralioWorkflowBaseObject
        /// </summary>
        new static public Or Make(IxralioWorkflowBaseObject obj)
        {
            // Builds a fresh, unattached "or" node that shares the given object's field but is
            // typed by the "or" class from that object's schema. Nothing is copied from obj beyond
            // the field and schema, and the cast is redundant since obj already has that type.
            return Make(new CompositeInstance(obj._Instance.Field, null) { OfSpecificClass = ((IxralioWorkflowBaseObject) obj).Schema.Classes["or"], Name = "or"});
        }
        
        //
        // cast to
        //
        protected Or(CompositeInstance instance) : base(instance) { }
        /// <summary>
        /// The cast assumes Clone on a composite returns a CompositeInstance; any other result
        /// throws InvalidCastException.
        /// </summary>
        public new Or Clone() { return Make((CompositeInstance) _Instance.Clone()); }
    
        //
        // field accessors
        //
        public new System.Collections.Generic.IEnumerable<Condition> Condition
        {
            get
            {
                // Children are matched on field name "condition" only, so a child under another
                // field name is never yielded, whatever its class.
                foreach (var child_instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition"))
                {
                    // Each child is wrapped by its schema class name, not by its field. A class
                    // name with no case here falls to the base Condition wrapper, so the OfType
                    // filters below skip it for every subtype except Condition.
                    switch (child_instance.OfSpecificClass.Name)
                    {
                        case "and": yield return And.Make(child_instance); break;
                        case "or": yield return Or.Make(child_instance); break;
                        case "not": yield return Not.Make(child_instance); break;
                        case "variable_exists": yield return VariableExists.Make(child_instance); break;
                        // Fully qualified because inside this class the name Condition resolves to
                        // the property, not the type.
                        default: yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Condition.Make(child_instance); break;
                    }
                }
            }
        }
    
        public new void ClearAllCondition()
        {
            // Removes every "condition" child in one pass. Other fields are kept, and an empty
            // list is left unchanged.
            _Instance.Children.RemoveAll(x => x.Field.Name == "condition");
        }
    
        /// <summary>
        /// Filter Condition to those of type And
        /// </summary>
        /// <remarks>
        /// <para>Warning: This may not return all children, see notes at Condition for details.</para>
        /// </remarks>
        public System.Collections.Generic.IEnumerable<And> Condition_OfTypeAnd { get { return Condition.OfType<And>(); } }
        
        /// <summary>
        /// Filter Condition to those of type Or
        /// </summary>
        /// <remarks>
        /// <para>Warning: This may not return all children, see notes at Condition for details.</para>
        /// </remarks>
        public new System.Collections.Generic.IEnumerable<Or> Condition_OfTypeOr { get { return Condition.OfType<Or>(); } }
        
        /// <summary>
        /// Filter Condition to those of type Not
        /// </summary>
        /// <remarks>
        /// <para>Warning: This may not return all children, see notes at Condition for details.</para>
        /// </remarks>
        public System.Collections.Generic.IEnumerable<Not> Condition_OfTypeNot { get { return Condition.OfType<Not>(); } }
        
        /// <summary>
        /// Filter Condition to those of type VariableExists
        /// </summary>
        /// <remarks>
        /// <para>Warning: This may not return all children, see notes at Condition for details.</para>
        /// </remarks>
        public System.Collections.Generic.IEnumerable<VariableExists> Condition_OfTypeVariableExists { get { return Condition.OfType<VariableExists>(); } }
        
        /// <summary>
        /// Filter Condition to those of type Condition
        /// </summary>
        /// <remarks>
        /// <para>Warning: This may not return all children, see notes at Condition for details.</para>
        /// </remarks>
        public new System.Collections.Generic.IEnumerable<Condition> Condition_OfTypeCondition { get { return Condition.OfType<Condition>(); } }
    
    
        //
        // add child methods
        //

        public And AddCondition_OfTypeAnd()
        {
            // The string passed is the class name of the new child, so it must match a key in the
            // schema's class table exactly, as in the switch above.
            var composite_instance = (CompositeInstance) _Instance.AddNewChild("and", null);
            return And.Make(composite_instance);
        }
        
        public new Or AddCondition_OfTypeOr()
        {
            var composite_instance = (CompositeInstance) _Instance.AddNewChild("or", null);
            return Or.Make(composite_instance);
        }
        
        public new Not AddCondition_OfTypeNot()
        {
            var composite_instance = (CompositeInstance) _Instance.AddNewChild("not", null);
            return Not.Make(composite_instance);
        }
        
        public new VariableExists AddCondition_OfTypeVariableExists()
        {
            var composite_instance = (CompositeInstance) _Instance.AddNewChild("variable_exists", null);
            return VariableExists.Make(composite_instance);
        }
    
        //
        // visitor
        //
    
    
        public virtual void Accept(IOrVisitor visitor) { }
        /// <summary>
        /// Both visitor kinds are dispatched to the Or overload, so one visitor can handle Or
        /// whether it is reached as a condition or as a task. The IOrVisitor overload above does
        /// nothing.
        /// </summary>
        public override void Accept(IConditionVisitor visitor) { visitor.Visit(this); }
        public override void Accept(ITaskVisitor visitor) { visitor.Visit(this); }
    
    }
    
    public class Not: Condition
    {
        //////////////////////////////////////////////////
        // constructors
        /// <summary>
        /// From instance
        /// </summary>
        new static public Not Make(CompositeInstance instance) { return new Not(instance); }
        
        /// <summary>
        /// From IxralioWorkflowBaseObject
        /// </summary>
        new static public Not Make(IxralioWorkflowBaseObject obj)
        {
            // Same as Or.Make, but the node is typed by the "not" class.
            return Make(new CompositeInstance(obj._Instance.Field, null) { OfSpecificClass = ((IxralioWorkflowBaseObject) obj).Schema.Classes["not"], Name = "not"});
        }
        
        //
        // cast to
        //
        protected Not(CompositeInstance instance) : base(instance) { }
        public new Not Clone() { return Make((CompositeInstance) _Instance.Clone()); }
    
        //
        // field accessors
        //
        public new Condition Condition
        {
            set 
            {
                // Assigning null deletes the child rather than storing an empty one.
                if (value == null)
                {
                    _Instance.Remove("condition");
                    return;
                }
                // The child slot is created if absent, and then the value's contents are assigned
                // into it. The caller's object stays separate from this tree, so later edits to it
                // are not seen here.
                var new_instance = _Instance.GetComposite("condition", true);
                new_instance.Assign(value._Instance);
            }
        }
    
        // Helper function for all Condition properties - don't use directly, use the above properties
        Condition _GetCondition(bool createIfMissing)
        {
            // With createIfMissing false, a missing child gives null. With true, a new child is
            // made, and its class decides which wrapper comes back.
            var instance = _Instance.GetComposite("condition", createIfMissing);
            if (instance == null) { return null; }
            // The wrapper is picked by the same class-name switch as Or.Condition, so both stay in
            // step when a class is added.
            switch (instance.OfSpecificClass.Name)
            {
                case "and": return And.Make(instance);
                case "or": return Or.Make(instance);
                case "not": return Not.Make(instance);
                case "variable_exists": return VariableExists.Make(instance);
                default: return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Condition.Make(instance);
            }
        }
    
        /// <summary>
        /// Property for field Condition - will return null if not present
        /// </summary>
        /// <remarks>
        /// <para>Warning: This may not return all children of this type, see notes at Condition for details.</para>
        /// </remarks>
        public new Condition Condition_NullIfMissing { get { return _GetCondition(false); } }
    
        /// <summary>
        /// Function for Condition that adds a new field if it is missing.
        /// </summary>
        public new Condition Condition_CreateIfMissing()
        {
            var ret = _GetCondition(true);
            // Reached only if GetComposite with create set still returns null.
            if (ret == null) { throw new System.ApplicationException("Failed to create Condition"); }
            return ret;
        }
    
        /// <summary>
        /// Property for Condition. Warning: May throw an ApplicationException if field is missing.
        /// </summary>
        /// <exception cref="System.ApplicationException">Thrown if missing.</exception>
        /// <remarks>
        /// <para>Warning: This may not return all children of this type, see notes at Condition for details.</para>
        /// </remarks>
        public new Condition Condition_ThrowIfMissing { get { var ret = _GetCondition(false); if (ret == null) { throw new System.ApplicationException("Missing Condition"); } return ret; } }
    
    
        //
        // visitor
        //
    
    
        public virtual void Accept(INotVisitor visitor) { }
        /// <summary>
        /// Dispatches as in Or, with the INotVisitor overload also left empty.
        /// </summary>
        public override void Accept(IConditionVisitor visitor) { visitor.Visit(this); }
        public override void Accept(ITaskVisitor visitor) { visitor.Visit(this); }
    
    }
}
