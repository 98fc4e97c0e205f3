/*
 * Wraps a parsed composite instance whose schema class is bool_context_property so it can be
 * handled as a ContextProperty. Make and Clone hide the base versions, so each returns this
 * subtype. The Accept override hands the object to a context-property visitor.
 */
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    public class BoolContextProperty : ContextProperty
    {
        #region Instantiation interface
        public new static BoolContextProperty Make(ParseLibrary.CompositeInstance instance)
        {
            return new BoolContextProperty(instance);
        }

        public static new BoolContextProperty Make(IxralioComponentBaseObject obj)
        {
            ParseLibrary.CompositeInstance tmp = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            tmp.OfSpecificClass = obj.Schema.Classes["bool_context_property"];
            tmp.Name = "bool_context_property";
            return Make(tmp);

        }
        protected BoolContextProperty(ParseLibrary.CompositeInstance instance) : base(instance)
        {
        }
        #endregion
        #region Instance duplication
        public new BoolContextProperty Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        #endregion
        #region Visitor pattern
        public virtual void Accept(IBoolContextPropertyVisitor visitor)
        {
        }
        #endregion
        public override void Accept(IContextPropertyVisitor visitor)
        {
            // Because this is passed with its static type, overload resolution picks the Visit
            // that best matches BoolContextProperty.
            visitor.Visit(this);
        }
    }
}
