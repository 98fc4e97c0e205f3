/*
 * Wraps a composite instance of the schema class unique, whose children under the field named
 * field are field_name entries. The Field property lazily enumerates them as FieldName wrappers.
 * AddField appends a new child and ClearAllField removes them all. Because the wrappers read and
 * write the same underlying instance, edits through a wrapper show in the Unique.
 */
using System.Collections.Generic;
using System.Linq;

namespace ParseLibrary.GeneratedSchemas
{
    public class Unique : GeneratedSchemaBaseObject
    {
        public static Unique Make(CompositeInstance instance)
        {
            return new Unique(instance);
        }

        public static Unique Make(GeneratedSchemaBaseObject obj)
        {
            CompositeInstance temp_rhs = new CompositeInstance(obj._Instance.Field);
            temp_rhs.OfSpecificClass = obj.Schema.Classes[@"unique"];
            temp_rhs.Name = @"unique";

            return Make(temp_rhs);
        }

        protected Unique(CompositeInstance instance) : base(instance)
        {
        }    

        public Unique Clone()
        {
            return Make((CompositeInstance)_Instance.Clone());
        }

        public void Assign(Unique rhs)
        {
            _Instance.Assign(rhs._Instance);
        }        
        
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }        

        public IEnumerable<FieldName> Field
        {
            get
            {
                // Selects children by the name of the field they belong to, and OfType skips
                // children that are not composite. The query is deferred, so changing Children
                // during the foreach may throw.
                foreach(CompositeInstance ci in _Instance.Children.OfType<CompositeInstance>().Where(x=>@"field"==x.Field.Name))
                {
                    // Both branches wrap the child as FieldName, so a child of any specific class
                    // under field comes back as a FieldName.
                    switch(ci.OfSpecificClass.Name)
                    {
                    case @"field_name" :
                    {
                        yield return FieldName.Make(ci);
                    }
                    break;
                    default :
                    {
                        yield return FieldName.Make(ci);
                    }
                    break;
                    }
                }
            }
        }

        public void ClearAllField()
        {
            // Removes every child of the field named field, whether or not it is composite.
            _Instance.Children.RemoveAll(x=>@"field"==x.Field.Name);
        }

        public FieldName AddField()
        {
            // The explicit cast throws if the new child is not a CompositeInstance.
            return FieldName.Make((CompositeInstance)_Instance.AddNewChild(@"field"));
        }

        public virtual void Accept(IUniqueVisitor visitor)
        {
        }
    }
}
