/*
 * Wraps a composite instance of the schema class field_name and exposes its name symbol as a typed
 * property. Make either wraps an existing instance or builds a fresh one from another wrapper's
 * field and schema. Clone and Assign hand the copying to the wrapped instance, so the wrapper
 * itself holds no state of its own.
 */
namespace ParseLibrary.GeneratedSchemas
{
    public class FieldName : GeneratedSchemaBaseObject
    {
        public static FieldName Make(CompositeInstance instance)
        {
            return new FieldName(instance);
        }

        public static FieldName Make(GeneratedSchemaBaseObject obj)
        {
            CompositeInstance temp_rhs = new CompositeInstance(obj._Instance.Field);
            temp_rhs.OfSpecificClass = obj.Schema.Classes[@"field_name"];
            temp_rhs.Name = @"field_name";

            return Make(temp_rhs);
        }

        protected FieldName(CompositeInstance instance) : base(instance)
        {
        }    

        public FieldName Clone()
        {
            return Make((CompositeInstance)_Instance.Clone());
        }

        public void Assign(FieldName rhs)
        {
            _Instance.Assign(rhs._Instance);
        }        
        
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }        

        public string Name
        {
            get
            {
                return(_Instance.GetSymbol(@"name"));
            }
            set
            {
                _Instance.SetSymbol(@"name", value);
            }
        }

        /// <summary>
        /// Looks for the child rather than reading its value, so an unset name can be told apart
        /// from whatever GetSymbol returns for one that is missing.
        /// </summary>
        public bool Name_HasValue
        {
            get
            {
                return _Instance.Find("name") != null;
            }
        }

        public virtual void Accept(IFieldNameVisitor visitor)
        {
        }
    }
}
