/*
 * Wraps a parsed composite instance whose schema class is string_context_property as a
 * ContextProperty subtype. The hiding Make methods return this subtype, and the Make that takes
 * another object builds a new instance on that object's field. The Accept override routes the
 * object to a context-property visitor.
 */
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    public class StringContextProperty : ContextProperty
    {
        #region Instantiation interface
        public new static StringContextProperty Make(ParseLibrary.CompositeInstance instance)
        {
            return new StringContextProperty(instance);
        }

        public static new StringContextProperty Make(IxralioComponentBaseObject obj)
        {
            ParseLibrary.CompositeInstance tmp = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            tmp.OfSpecificClass = obj.Schema.Classes["string_context_property"];
            tmp.Name = "string_context_property";
            return Make(tmp);

        }
        protected StringContextProperty(ParseLibrary.CompositeInstance instance) : base(instance)
        {
        }
        #endregion
        #region Instance duplication
        public new StringContextProperty Clone()
        {
            // The instance's Clone result is cast back to CompositeInstance before it is wrapped;
            // any other runtime type would throw InvalidCastException.
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        #endregion
        #region Visitor pattern
        public virtual void Accept(IStringContextPropertyVisitor visitor)
        {
        }
        #endregion
        public override void Accept(IContextPropertyVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
