/*
 * Typed wrappers over the two inline schema classes, inline_field and inline_text. Each holds one
 * value inside a composite instance: a field name symbol or a text string. Both derive from Inline
 * and implement its Accept by calling the IInlineVisitor overload for their own type, so a visitor
 * can tell the two apart without casts.
 */
namespace ParseLibrary.GeneratedSchemas
{
    public class InlineField : Inline
    {
        public static InlineField Make(CompositeInstance instance)
        {
            return new InlineField(instance);
        }

        public static InlineField Make(GeneratedSchemaBaseObject obj)
        {
            CompositeInstance temp_rhs = new CompositeInstance(obj._Instance.Field);
            // The new instance reuses the source wrapper's field but takes its class and name from
            // the schema, so it is typed inline_field whatever obj wraps.
            temp_rhs.OfSpecificClass = obj.Schema.Classes[@"inline_field"];
            temp_rhs.Name = @"inline_field";

            return Make(temp_rhs);
        }

        protected InlineField(CompositeInstance instance) : base(instance)
        {
        }    

        public InlineField Clone()
        {
            return Make((CompositeInstance)_Instance.Clone());
        }

        public string FieldName
        {
            get
            {
                return(_Instance.GetSymbol(@"field_name"));
            }
            set
            {
                _Instance.SetSymbol(@"field_name", value);
            }
        }

        public bool FieldName_HasValue
        {
            get
            {
                // Checks that the child exists instead of reading it, so presence is reported
                // separately from what FieldName returns.
                return _Instance.Find("field_name") != null;
            }
        }

        public virtual void Accept(IInlineFieldVisitor visitor)
        {
        }

        /// <summary>
        /// Because this is statically an InlineField, the call binds to Visit(InlineField), giving
        /// double dispatch from the Inline base.
        /// </summary>
        public override void Accept(IInlineVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    public class InlineText : Inline
    {
        public static InlineText Make(CompositeInstance instance)
        {
            return new InlineText(instance);
        }

        public static InlineText Make(GeneratedSchemaBaseObject obj)
        {
            CompositeInstance temp_rhs = new CompositeInstance(obj._Instance.Field);
            temp_rhs.OfSpecificClass = obj.Schema.Classes[@"inline_text"];
            temp_rhs.Name = @"inline_text";

            return Make(temp_rhs);
        }

        protected InlineText(CompositeInstance instance) : base(instance)
        {
        }    

        public InlineText Clone()
        {
            return Make((CompositeInstance)_Instance.Clone());
        }

        public string Text
        {
            get
            {
                // Reads the text child as a string, whereas InlineField reads its value as a
                // symbol.
                return(_Instance.GetString(@"text"));
            }
            set
            {
                _Instance.SetString(@"text", value);
            }
        }

        public bool Text_HasValue
        {
            get
            {
                return _Instance.Find("text") != null;
            }
        }

        public virtual void Accept(IInlineTextVisitor visitor)
        {
        }

        /// <summary>
        /// The call binds to Visit(InlineText) for the same reason as in InlineField.
        /// </summary>
        public override void Accept(IInlineVisitor visitor)
        {
            visitor.Visit(this);
        }
    }


}
