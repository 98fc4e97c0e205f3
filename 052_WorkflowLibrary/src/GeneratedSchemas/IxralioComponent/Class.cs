/*
 * Presents one parsed composite instance that describes a schema class as a typed object. Scalar
 * properties read and write named children of the shared `_Instance` inherited from the base
 * object, and this type declares no fields of its own. The repeated children ("field", "inline",
 * "unique", "attribute") are exposed as lazy enumerations that filter the instance's children by
 * field name and then choose a wrapper type from each child's specific class name. Each
 * enumeration rescans the children when it is iterated and builds new wrappers each time, and the
 * Add methods create a child by class name and wrap it.
 */
using System.Collections.Generic;
using System.Linq;

namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    /// <summary>
    /// Typed wrapper whose every member delegates to the underlying composite instance, so two
    /// wrappers over the same instance see each other's edits.
    /// </summary>
    public class Class : IxralioComponentBaseObject
    {
        /// <summary>
        /// The constructor is protected, so callers obtain wrappers through this factory or the
        /// overload below.
        /// </summary>
        public static Class Make(ParseLibrary.CompositeInstance instance) { return new Class(instance); }
        /// <summary>
        /// Builds a new composite instance that takes only its field from `obj`'s instance, with
        /// null passed as the constructor's second argument. The cast to `ParseLibrary.Instance` is
        /// what exposes `Field`. The new instance is marked as the schema's "class" class and named
        /// "class". Without `OfSpecificClass` set, any code that switches on the class name could
        /// not recognise this instance.
        /// </summary>
        public static Class Make(IxralioComponentBaseObject obj)
        {
            var classInstance = new ParseLibrary.CompositeInstance(((ParseLibrary.Instance)obj._Instance).Field, null);
            classInstance.OfSpecificClass = obj.Schema.Classes["class"];
            classInstance.Name = "class";
            return Make(classInstance);
        }
        protected Class(ParseLibrary.CompositeInstance instance) : base(instance) { }
        /// <summary>
        /// Clones the underlying instance and rewraps it. The cast throws `InvalidCastException` if
        /// the clone is not a `CompositeInstance`.
        /// </summary>
        public Class Clone() { return Make((ParseLibrary.CompositeInstance)(_Instance.Clone())); }
        /// <summary>
        /// This wrapper keeps its own instance and takes its content from `rhs` through the
        /// instance's `Assign`. A null `rhs` throws `NullReferenceException` when `rhs._Instance`
        /// is read.
        /// </summary>
        public void Assign(Class rhs) { _Instance.Assign(rhs._Instance); }
        /// <summary>
        /// Delegates to the library's Pascal-case conversion.
        /// </summary>
        protected static string N(string s) { return ParseLibrary.Utilities.Translation.ToPascal(s); }

        /// <summary>
        /// Stored as a symbol under the key "name". `Name_HasValue` checks whether that child
        /// exists, which is separate from what the getter returns when it is absent.
        /// </summary>
        public string Name { get { return _Instance.GetSymbol("name"); } set { _Instance.SetSymbol("name", value); } }
        public bool Name_HasValue { get { return _Instance.Find("name") != null; } }

        public string Base { get { return _Instance.GetSymbol("base"); } set { _Instance.SetSymbol("base", value); } }
        public bool Base_HasValue { get { return _Instance.Find("base") != null; } }

        /// <summary>
        /// Unlike `Name` and `Base`, this property goes through the string accessors rather than
        /// the symbol accessors.
        /// </summary>
        public string Description { get { return _Instance.GetString("description"); } set { _Instance.SetString("description", value); } }
        public bool Description_HasValue { get { return _Instance.Find("description") != null; } }

        /// <summary>
        /// The bool getters cannot express absence. An unset flag and an explicit false are told
        /// apart only by the matching `_HasValue` property.
        /// </summary>
        public bool Abstract { get { return _Instance.GetBool("abstract"); } set { _Instance.SetBool("abstract", value); } }
        public bool Abstract_HasValue { get { return _Instance.Find("abstract") != null; } }

        public bool Ordered { get { return _Instance.GetBool("ordered"); } set { _Instance.SetBool("ordered", value); } }
        public bool Ordered_HasValue { get { return _Instance.Find("ordered") != null; } }

        public bool Hidden { get { return _Instance.GetBool("hidden"); } set { _Instance.SetBool("hidden", value); } }
        public bool Hidden_HasValue { get { return _Instance.Find("hidden") != null; } }

        public bool Partial { get { return _Instance.GetBool("partial"); } set { _Instance.SetBool("partial", value); } }
        public bool Partial_HasValue { get { return _Instance.Find("partial") != null; } }

        /// <summary>
        /// The property is Pascal-cased, but the stored key is "auto_indent". Renaming the key
        /// string would detach this property from existing data.
        /// </summary>
        public bool AutoIndent { get { return _Instance.GetBool("auto_indent"); } set { _Instance.SetBool("auto_indent", value); } }
        public bool AutoIndent_HasValue { get { return _Instance.Find("auto_indent") != null; } }

        /// <summary>
        /// Yields one wrapper per composite child whose field name is "field", in child order.
        /// Children that are not `CompositeInstance` are skipped by `OfType`. The switch picks the
        /// concrete wrapper, and any unrecognised class name falls back to the plain `Field`
        /// wrapper, so no matching composite child is dropped. For example, children [string field,
        /// enum field, inline_text inline] yield a `String` and then an `Enum`.
        /// </summary>
        public IEnumerable<Field> Field
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    switch (x.OfSpecificClass.Name)
                    {
                        case "string": yield return String.Make(x); break;
                        case "symbol": yield return Symbol.Make(x); break;
                        case "int": yield return Int.Make(x); break;
                        case "big_int": yield return BigInt.Make(x); break;
                        case "date_time": yield return DateTime.Make(x); break;
                        case "date": yield return Date.Make(x); break;
                        case "time": yield return Time.Make(x); break;
                        case "bool": yield return Bool.Make(x); break;
                        case "one": yield return One.Make(x); break;
                        case "optional": yield return Optional.Make(x); break;
                        case "many": yield return Many.Make(x); break;
                        case "one_or_more": yield return OneOrMore.Make(x); break;
                        case "enum": yield return Enum.Make(x); break;
                        default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Field.Make(x); break;
                    }
                }
            }
        }
        /// <summary>
        /// `RemoveAll` tests every child, not just the composite ones, so any child whose field
        /// name is "field" is removed. This is broader than what the enumerations return.
        /// </summary>
        public void ClearAllField()
        {
            _Instance.Children.RemoveAll(x => x.Field.Name == "field");
        }
        /// <summary>
        /// Covers only the eight scalar class names. Children of class "one", "enum" or any unknown
        /// class are skipped, whereas `Field` would return them. The `if` chain has no `else`, but
        /// each child has a single class name, so it matches at most one line.
        /// </summary>
        public IEnumerable<Primitive> Field_OfTypePrimitive
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "string") yield return String.Make(x);
                    if (x.OfSpecificClass.Name == "symbol") yield return Symbol.Make(x);
                    if (x.OfSpecificClass.Name == "int") yield return Int.Make(x);
                    if (x.OfSpecificClass.Name == "big_int") yield return BigInt.Make(x);
                    if (x.OfSpecificClass.Name == "date_time") yield return DateTime.Make(x);
                    if (x.OfSpecificClass.Name == "date") yield return Date.Make(x);
                    if (x.OfSpecificClass.Name == "time") yield return Time.Make(x);
                    if (x.OfSpecificClass.Name == "bool") yield return Bool.Make(x);
                }
            }
        }
        /// <summary>
        /// Filters "field" children down to the class name "string". The single-type properties
        /// that follow work the same way, each for one class name.
        /// </summary>
        public IEnumerable<String> Field_OfTypeString
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "string") yield return String.Make(x);
                }
            }
        }
        public IEnumerable<Symbol> Field_OfTypeSymbol
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "symbol") yield return Symbol.Make(x);
                }
            }
        }
        public IEnumerable<Int> Field_OfTypeInt
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "int") yield return Int.Make(x);
                }
            }
        }
        /// <summary>
        /// Matches the snake_case class name "big_int".
        /// </summary>
        public IEnumerable<BigInt> Field_OfTypeBigInt
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "big_int") yield return BigInt.Make(x);
                }
            }
        }
        /// <summary>
        /// Matches "date_time", which is a separate class name from "date" and "time" below. A
        /// child of class "date" therefore never appears here.
        /// </summary>
        public IEnumerable<DateTime> Field_OfTypeDateTime
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "date_time") yield return DateTime.Make(x);
                }
            }
        }
        public IEnumerable<Date> Field_OfTypeDate
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "date") yield return Date.Make(x);
                }
            }
        }
        public IEnumerable<Time> Field_OfTypeTime
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "time") yield return Time.Make(x);
                }
            }
        }
        public IEnumerable<Bool> Field_OfTypeBool
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "bool") yield return Bool.Make(x);
                }
            }
        }
        /// <summary>
        /// Groups the four class names "one", "optional", "many" and "one_or_more". A child of any
        /// other class is not returned.
        /// </summary>
        public IEnumerable<Object> Field_OfTypeObject
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "one") yield return One.Make(x);
                    if (x.OfSpecificClass.Name == "optional") yield return Optional.Make(x);
                    if (x.OfSpecificClass.Name == "many") yield return Many.Make(x);
                    if (x.OfSpecificClass.Name == "one_or_more") yield return OneOrMore.Make(x);
                }
            }
        }
        public IEnumerable<One> Field_OfTypeOne
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "one") yield return One.Make(x);
                }
            }
        }
        public IEnumerable<Optional> Field_OfTypeOptional
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "optional") yield return Optional.Make(x);
                }
            }
        }
        public IEnumerable<Many> Field_OfTypeMany
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "many") yield return Many.Make(x);
                }
            }
        }
        public IEnumerable<OneOrMore> Field_OfTypeOneOrMore
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "one_or_more") yield return OneOrMore.Make(x);
                }
            }
        }
        /// <summary>
        /// Only "enum" children are returned. They fall outside both the primitive and the object
        /// groupings above.
        /// </summary>
        public IEnumerable<Enum> Field_OfTypeEnum
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "enum") yield return Enum.Make(x);
                }
            }
        }
        /// <summary>
        /// Tests the same 13 class names as the switch in `Field` but has no fallback. Children
        /// with an unrecognised class name appear in `Field` and are absent here.
        /// </summary>
        public IEnumerable<Field> Field_OfTypeField
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "field"))
                {
                    if (x.OfSpecificClass.Name == "string") yield return String.Make(x);
                    if (x.OfSpecificClass.Name == "symbol") yield return Symbol.Make(x);
                    if (x.OfSpecificClass.Name == "int") yield return Int.Make(x);
                    if (x.OfSpecificClass.Name == "big_int") yield return BigInt.Make(x);
                    if (x.OfSpecificClass.Name == "date_time") yield return DateTime.Make(x);
                    if (x.OfSpecificClass.Name == "date") yield return Date.Make(x);
                    if (x.OfSpecificClass.Name == "time") yield return Time.Make(x);
                    if (x.OfSpecificClass.Name == "bool") yield return Bool.Make(x);
                    if (x.OfSpecificClass.Name == "one") yield return One.Make(x);
                    if (x.OfSpecificClass.Name == "optional") yield return Optional.Make(x);
                    if (x.OfSpecificClass.Name == "many") yield return Many.Make(x);
                    if (x.OfSpecificClass.Name == "one_or_more") yield return OneOrMore.Make(x);
                    if (x.OfSpecificClass.Name == "enum") yield return Enum.Make(x);
                }
            }
        }

        /// <summary>
        /// Passes the class name, not the field name "field", to `AddNewChild`, then casts the
        /// result and wraps it. The cast throws `InvalidCastException` if the new child is not
        /// composite. The Add methods that follow differ only in the class name they pass and the
        /// wrapper they return.
        /// </summary>
        public String AddField_OfTypeString() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.String.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("string")); }
        public Symbol AddField_OfTypeSymbol() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Symbol.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("symbol")); }
        public Int AddField_OfTypeInt() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Int.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("int")); }
        public BigInt AddField_OfTypeBigInt() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.BigInt.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("big_int")); }
        /// <summary>
        /// Uses the class name "date_time", matching the filter in `Field_OfTypeDateTime`.
        /// </summary>
        public DateTime AddField_OfTypeDateTime() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.DateTime.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("date_time")); }
        public Date AddField_OfTypeDate() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Date.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("date")); }
        public Time AddField_OfTypeTime() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Time.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("time")); }
        public Bool AddField_OfTypeBool() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Bool.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("bool")); }
        public One AddField_OfTypeOne() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.One.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("one")); }
        public Optional AddField_OfTypeOptional() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Optional.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("optional")); }
        public Many AddField_OfTypeMany() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Many.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("many")); }
        /// <summary>
        /// Uses the class name "one_or_more", the same string the `Field` switch and
        /// `Field_OfTypeOneOrMore` test.
        /// </summary>
        public OneOrMore AddField_OfTypeOneOrMore() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.OneOrMore.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("one_or_more")); }
        public Enum AddField_OfTypeEnum() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Enum.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("enum")); }

        /// <summary>
        /// Same pattern as `Field`, applied to children whose field name is "inline". It has two
        /// known classes and falls back to the plain `Inline` wrapper for any other class name.
        /// </summary>
        public IEnumerable<Inline> Inline
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "inline"))
                {
                    switch (x.OfSpecificClass.Name)
                    {
                        case "inline_field": yield return InlineField.Make(x); break;
                        case "inline_text": yield return InlineText.Make(x); break;
                        default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Inline.Make(x); break;
                    }
                }
            }
        }
        /// <summary>
        /// Removes every child with field name "inline", including children that are not composite.
        /// </summary>
        public void ClearAllInline()
        {
            _Instance.Children.RemoveAll(x => x.Field.Name == "inline");
        }
        public IEnumerable<InlineField> Inline_OfTypeInlineField
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "inline"))
                {
                    if (x.OfSpecificClass.Name == "inline_field") yield return InlineField.Make(x);
                }
            }
        }
        public IEnumerable<InlineText> Inline_OfTypeInlineText
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "inline"))
                {
                    if (x.OfSpecificClass.Name == "inline_text") yield return InlineText.Make(x);
                }
            }
        }
        /// <summary>
        /// Returns only "inline_field" and "inline_text" children. Unlike `Inline`, it has no
        /// fallback, so children of any other class are left out.
        /// </summary>
        public IEnumerable<Inline> Inline_OfTypeInline
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "inline"))
                {
                    if (x.OfSpecificClass.Name == "inline_field") yield return InlineField.Make(x);
                    if (x.OfSpecificClass.Name == "inline_text") yield return InlineText.Make(x);
                }
            }
        }

        /// <summary>
        /// Creates the child by its class name "inline_field" and wraps it as `InlineField`.
        /// </summary>
        public InlineField AddInline_OfTypeInlineField() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.InlineField.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("inline_field")); }
        public InlineText AddInline_OfTypeInlineText() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.InlineText.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("inline_text")); }

        /// <summary>
        /// The switch has only a default branch, so every composite "unique" child becomes a
        /// `Unique` wrapper whatever its class name.
        /// </summary>
        public IEnumerable<Unique> Unique
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "unique"))
                {
                    switch (x.OfSpecificClass.Name)
                    {
                        default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Unique.Make(x); break;
                    }
                }
            }
        }
        /// <summary>
        /// Removes all "unique" children, composite or not.
        /// </summary>
        public void ClearAllUnique()
        {
            _Instance.Children.RemoveAll(x => x.Field.Name == "unique");
        }

        /// <summary>
        /// Here the string given to `AddNewChild` is "unique", the same text the enumeration above
        /// uses as the field name.
        /// </summary>
        public Unique AddUnique() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Unique.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("unique")); }

        /// <summary>
        /// As with `Unique`, every composite "attribute" child is wrapped as `Attribute` regardless
        /// of its class name.
        /// </summary>
        public IEnumerable<Attribute> Attribute
        {
            get
            {
                foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "attribute"))
                {
                    switch (x.OfSpecificClass.Name)
                    {
                        default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make(x); break;
                    }
                }
            }
        }
        /// <summary>
        /// Removes all "attribute" children, composite or not.
        /// </summary>
        public void ClearAllAttribute()
        {
            _Instance.Children.RemoveAll(x => x.Field.Name == "attribute");
        }

        /// <summary>
        /// Creates the child with the name "attribute" and wraps it as `Attribute`.
        /// </summary>
        public Attribute AddAttribute() { return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("attribute")); }

        /// <summary>
        /// The body is empty and never calls the visitor, so visiting a `Class` has no effect
        /// unless a derived type overrides this method.
        /// </summary>
        public virtual void Accept(IClassVisitor visitor) { }
    }
}
