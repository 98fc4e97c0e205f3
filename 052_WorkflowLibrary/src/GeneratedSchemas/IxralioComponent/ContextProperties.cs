/*
 * Exposes the context_property children of a parsed composite instance as typed wrappers, and adds
 * new ones. Each read property filters the instance's children by field name. It then wraps each
 * match by its specific class name as a string, int or bool context property. The typed adders
 * create a child through the instance and wrap it the same way. Reads are lazy, so they reflect
 * the children at the moment the caller iterates, and every enumeration makes new wrapper objects.
 */
using System.Collections.Generic;
using System.Linq;

namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    public class ContextProperties : IxralioComponentBaseObject
    {
        #region Instantiation interface
        public static ContextProperties Make(ParseLibrary.CompositeInstance instance)
        {
            return new ContextProperties(instance);
        }

        public static ContextProperties Make(IxralioComponentBaseObject obj)
        {
            // Only obj's field and schema are used here: the new instance gets that field and the
            // schema's context_properties class before it is wrapped.
            ParseLibrary.CompositeInstance tmp = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            tmp.OfSpecificClass = obj.Schema.Classes["context_properties"];
            tmp.Name = "context_properties";
            return Make(tmp);

        }
        protected ContextProperties(ParseLibrary.CompositeInstance instance) : base(instance)
        {
        }
        #endregion
        #region Instance duplication
        public ContextProperties Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }
        public void Assign(ContextProperties rhs)
        {
            // Copies rhs's instance state into this one through the library's Assign; a null rhs
            // fails with NullReferenceException when rhs._Instance is read.
            _Instance.Assign(rhs._Instance);
        }
        #endregion
        #region Name translation: schema name -> C# name
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }

        #endregion
        #region Child accessors
        // Accessors for child context_property
        public IEnumerable<ContextProperty> ContextProperty
        {
            get
            {
                // Only CompositeInstance children whose field is named context_property are taken;
                // other children, including non-composite ones, are ignored.
                foreach(ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x=>(x.Field.Name == "context_property")))
                {
                    // A child with no specific class, or with a class name that none of the cases
                    // below match, falls through to a plain ContextProperty wrapper.
                    if(instance.OfSpecificClass != null)
                    {
                        switch(instance.OfSpecificClass.Name)
                        {
                            case "string_context_property":
                                yield return StringContextProperty.Make(instance);
                                // continue resumes the foreach, so a matched child is yielded once
                                // and never reaches the fallback wrapper below.
                                continue;
                            case "int_context_property":
                                yield return IntContextProperty.Make(instance);
                                continue;
                            case "bool_context_property":
                                yield return BoolContextProperty.Make(instance);
                                continue;
                        }
                    }
                    // Example: children classed string_context_property, none and
                    // bool_context_property yield StringContextProperty, ContextProperty and
                    // BoolContextProperty, in that order.
                    yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.ContextProperty.Make(instance);
                }
                yield break;
            }
        }
        public void ClearAllContextProperty()
        {
            // Removes every child whose field is context_property, whatever its specific class,
            // and keeps children of other fields.
            _Instance.Children.RemoveAll(x=>(x.Field.Name == "context_property"));
        }

        // Accessors for child string_context_property
        public IEnumerable<StringContextProperty> ContextProperty_OfTypeStringContextProperty
        {
            get
            {
                // Results keep the order in which the matching children appear in the instance.
                foreach(ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x=>(x.Field.Name == "context_property")))
                {
                    // Children with no specific class are skipped here.
                    if(instance.OfSpecificClass != null && instance.OfSpecificClass.Name == "string_context_property")
                        yield return StringContextProperty.Make(instance);
                }
                yield break;
            }
        }

        // Accessors for child int_context_property
        public IEnumerable<IntContextProperty> ContextProperty_OfTypeIntContextProperty
        {
            get
            {
                foreach(ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x=>(x.Field.Name == "context_property")))
                {
                    if(instance.OfSpecificClass != null && instance.OfSpecificClass.Name == "int_context_property")
                        yield return IntContextProperty.Make(instance);
                }
                yield break;
            }
        }

        // Accessors for child bool_context_property
        public IEnumerable<BoolContextProperty> ContextProperty_OfTypeBoolContextProperty
        {
            get
            {
                foreach(ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x=>(x.Field.Name == "context_property")))
                {
                    if(instance.OfSpecificClass != null && instance.OfSpecificClass.Name == "bool_context_property")
                        yield return BoolContextProperty.Make(instance);
                }
                yield break;
            }
        }

        // Accessors for child context_property
        public IEnumerable<ContextProperty> ContextProperty_OfTypeContextProperty
        {
            get
            {
                foreach(ParseLibrary.CompositeInstance instance in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x=>(x.Field.Name == "context_property")))
                {
                    // Unlike the ContextProperty property, this one yields nothing for a child
                    // with no specific class. It also yields nothing for a class name outside the
                    // three cases, since nothing follows the switch.
                    if(instance.OfSpecificClass == null)
                        continue;
                    // Example: for children classed string_context_property, none and
                    // bool_context_property, this yields only StringContextProperty and
                    // BoolContextProperty.
                    switch(instance.OfSpecificClass.Name)
                    {
                        case "string_context_property":
                            yield return StringContextProperty.Make(instance);
                            continue;
                        case "int_context_property":
                            yield return IntContextProperty.Make(instance);
                            continue;
                        case "bool_context_property":
                            yield return BoolContextProperty.Make(instance);
                            continue;
                    }
                }
                yield break;
            }
        }

        #endregion
        #region Child creators
        // Adders and inserters for child string_context_property
        public StringContextProperty AddContextProperty_OfTypeStringContextProperty()
        {
            // Asks the instance to add a child of class string_context_property and wraps the
            // result; the cast throws InvalidCastException if AddNewChild returns something other
            // than a CompositeInstance.
            return StringContextProperty.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("string_context_property",null));
        }

        // Adders and inserters for child int_context_property
        public IntContextProperty AddContextProperty_OfTypeIntContextProperty()
        {
            // Same pattern as the string adder, with class int_context_property and an
            // IntContextProperty wrapper.
            return IntContextProperty.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("int_context_property",null));
        }

        // Adders and inserters for child bool_context_property
        public BoolContextProperty AddContextProperty_OfTypeBoolContextProperty()
        {
            // Same pattern as the string adder, with class bool_context_property and a
            // BoolContextProperty wrapper.
            return BoolContextProperty.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("bool_context_property",null));
        }

        #endregion
        #region Usage predicates
        #endregion
        #region Visitor pattern
        public virtual void Accept(IContextPropertiesVisitor visitor)
        {
        }
        #endregion
    }
}
