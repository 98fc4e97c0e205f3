/*
 * Wraps a parsed composite instance whose schema class is int_context_property as a
 * ContextProperty subtype. Its Make and Clone hide the base versions so they return
 * IntContextProperty. Clone wraps a copy made by the instance's own Clone.
 */
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    public class IntContextProperty : ContextProperty
    {
        #region Instantiation interface
        public new static IntContextProperty Make(ParseLibrary.CompositeInstance instance)
        {
            return new IntContextProperty(instance);
        }

        public static new IntContextProperty Make(IxralioComponentBaseObject obj)
        {
            ParseLibrary.CompositeInstance tmp = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            tmp.OfSpecificClass = obj.Schema.Classes["int_context_property"];
            tmp.Name = "int_context_property";
            return Make(tmp);

        }
        protected IntContextProperty(ParseLibrary.CompositeInstance instance) : base(instance)
        {
        }
        #endregion
        #region Instance duplication
        public new IntContextProperty Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        #endregion
        #region Visitor pattern
        public virtual void Accept(IIntContextPropertyVisitor visitor)
        {
        }
        #endregion
        public override void Accept(IContextPropertyVisitor visitor)
        {
            // With this typed as IntContextProperty, overload resolution selects the visitor's
            // Visit that best fits that type rather than the base one.
            visitor.Visit(this);
        }
    }
}
