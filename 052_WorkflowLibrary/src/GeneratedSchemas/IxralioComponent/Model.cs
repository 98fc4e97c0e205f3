/*
 * Wraps a parsed composite node for a "model" and exposes its children through typed wrapper
 * objects. Reads go through _ChildrenNamed, which picks composite children by field name, and then
 * dispatch on each child's specific class name to the matching wrapper's Make. Writes either
 * append a child with AddNewChild, remove children by field name, set the "hidden" flag, or fill
 * the single "types" child. All state lives in the shared _Instance from the base class. Wrappers
 * are built fresh on every read and act on the same underlying nodes, so a change made through one
 * wrapper shows through every other.
 */
using System.Collections.Generic;
using System.Linq;

namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    public class Model : IxralioComponentBaseObject
    {
        public static Model Make(ParseLibrary.CompositeInstance instance)
        {
            return new Model(instance);
        }

        /// <summary>
        /// Builds a fresh "model" node from another wrapper's node. It keeps only that node's
        /// Field, gives the new node a null second argument, and sets its class from the schema's
        /// "model" entry. No children or values of obj are carried over, so the result starts
        /// empty.
        /// </summary>
        public static Model Make(IxralioComponentBaseObject obj)
        {
            ParseLibrary.CompositeInstance instance = new ParseLibrary.CompositeInstance(((ParseLibrary.Instance)obj._Instance).Field, (ParseLibrary.CompositeInstance)null);
            instance.OfSpecificClass = obj.Schema.Classes["model"];
            instance.Name = "model";
            return Make(instance);
        }

        protected Model(ParseLibrary.CompositeInstance instance) : base(instance)
        {
        }

        /// <summary>
        /// Clones the underlying node and wraps the copy, so the new Model holds a separate node
        /// from this one.
        /// </summary>
        public Model Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        /// <summary>
        /// Delegates to the node's Assign with rhs's node, so the effect on children and values is
        /// whatever ParseLibrary's Assign does.
        /// </summary>
        public void Assign(Model rhs)
        {
            _Instance.Assign(rhs._Instance);
        }

        /// <summary>
        /// Passes s to ParseLibrary's ToPascal converter and returns the result unchanged.
        /// </summary>
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }

        /// <summary>
        /// OfType drops any child that is not a CompositeInstance, so non-composite children are
        /// never returned even when their field name matches. The query is lazy, so each
        /// enumeration re-reads Children and sees the adds and removals made before it runs.
        /// </summary>
        private IEnumerable<ParseLibrary.CompositeInstance> _ChildrenNamed(string name)
        {
            return _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == name);
        }

        /// <summary>
        /// Yields one wrapper per "field" child, in child order, chosen by the child's specific
        /// class name. For example, a child of class "big_int" comes back as a BigInt. A class name
        /// not listed falls to the default branch and is wrapped as a plain Field, so no child is
        /// skipped.
        /// </summary>
        public IEnumerable<Field> Field
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                {
                    switch (child.OfSpecificClass.Name)
                    {
                        case "string":
                            yield return String.Make(child);
                            break;
                        case "symbol":
                            yield return Symbol.Make(child);
                            break;
                        case "int":
                            yield return Int.Make(child);
                            break;
                        case "big_int":
                            yield return BigInt.Make(child);
                            break;
                        case "date_time":
                            yield return DateTime.Make(child);
                            break;
                        case "date":
                            yield return Date.Make(child);
                            break;
                        case "time":
                            yield return Time.Make(child);
                            break;
                        case "bool":
                            yield return Bool.Make(child);
                            break;
                        case "one":
                            yield return One.Make(child);
                            break;
                        case "optional":
                            yield return Optional.Make(child);
                            break;
                        case "many":
                            yield return Many.Make(child);
                            break;
                        case "one_or_more":
                            yield return OneOrMore.Make(child);
                            break;
                        case "enum":
                            yield return Enum.Make(child);
                            break;
                        default:
                            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Field.Make(child);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Matches on field name only and has no CompositeInstance filter, so it also removes
        /// non-composite children named "field", which the readers above never return.
        /// </summary>
        public void ClearAllField()
        {
            _Instance.Children.RemoveAll(x => x.Field.Name == "field");
        }

        /// <summary>
        /// Covers the eight scalar kinds from "string" through "bool". Children of the object
        /// kinds, "enum", or an unknown class are skipped. The ifs are not chained, but a class
        /// name can match only one of them, so each child yields at most once.
        /// </summary>
        public IEnumerable<Primitive> Field_OfTypePrimitive
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                {
                    if (child.OfSpecificClass.Name == "string")
                        yield return String.Make(child);
                    if (child.OfSpecificClass.Name == "symbol")
                        yield return Symbol.Make(child);
                    if (child.OfSpecificClass.Name == "int")
                        yield return Int.Make(child);
                    if (child.OfSpecificClass.Name == "big_int")
                        yield return BigInt.Make(child);
                    if (child.OfSpecificClass.Name == "date_time")
                        yield return DateTime.Make(child);
                    if (child.OfSpecificClass.Name == "date")
                        yield return Date.Make(child);
                    if (child.OfSpecificClass.Name == "time")
                        yield return Time.Make(child);
                    if (child.OfSpecificClass.Name == "bool")
                        yield return Bool.Make(child);
                }
            }
        }

        /// <summary>
        /// Each single-kind reader below follows one pattern: scan the "field" children and wrap
        /// only those whose specific class name matches, keeping child order. An empty sequence
        /// means no such child, not an error.
        /// </summary>
        public IEnumerable<String> Field_OfTypeString
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "string")
                        yield return String.Make(child);
            }
        }

        public IEnumerable<Symbol> Field_OfTypeSymbol
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "symbol")
                        yield return Symbol.Make(child);
            }
        }

        public IEnumerable<Int> Field_OfTypeInt
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "int")
                        yield return Int.Make(child);
            }
        }

        public IEnumerable<BigInt> Field_OfTypeBigInt
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "big_int")
                        yield return BigInt.Make(child);
            }
        }

        public IEnumerable<DateTime> Field_OfTypeDateTime
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "date_time")
                        yield return DateTime.Make(child);
            }
        }

        public IEnumerable<Date> Field_OfTypeDate
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "date")
                        yield return Date.Make(child);
            }
        }

        public IEnumerable<Time> Field_OfTypeTime
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "time")
                        yield return Time.Make(child);
            }
        }

        public IEnumerable<Bool> Field_OfTypeBool
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "bool")
                        yield return Bool.Make(child);
            }
        }

        /// <summary>
        /// Yields only the four container kinds: "one", "optional", "many" and "one_or_more".
        /// "enum" and the scalar kinds are skipped even though they are also "field" children.
        /// </summary>
        public IEnumerable<Object> Field_OfTypeObject
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                {
                    if (child.OfSpecificClass.Name == "one")
                        yield return One.Make(child);
                    if (child.OfSpecificClass.Name == "optional")
                        yield return Optional.Make(child);
                    if (child.OfSpecificClass.Name == "many")
                        yield return Many.Make(child);
                    if (child.OfSpecificClass.Name == "one_or_more")
                        yield return OneOrMore.Make(child);
                }
            }
        }

        public IEnumerable<One> Field_OfTypeOne
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "one")
                        yield return One.Make(child);
            }
        }

        public IEnumerable<Optional> Field_OfTypeOptional
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "optional")
                        yield return Optional.Make(child);
            }
        }

        public IEnumerable<Many> Field_OfTypeMany
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "many")
                        yield return Many.Make(child);
            }
        }

        public IEnumerable<OneOrMore> Field_OfTypeOneOrMore
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "one_or_more")
                        yield return OneOrMore.Make(child);
            }
        }

        public IEnumerable<Enum> Field_OfTypeEnum
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                    if (child.OfSpecificClass.Name == "enum")
                        yield return Enum.Make(child);
            }
        }

        /// <summary>
        /// Checks all thirteen known class names. Unlike Field, it yields nothing for an unknown
        /// class name, so the two sequences can differ in length. For example, with children of
        /// classes "int" and "custom", Field yields two items and this yields one.
        /// </summary>
        public IEnumerable<Field> Field_OfTypeField
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("field"))
                {
                    if (child.OfSpecificClass.Name == "string")
                        yield return String.Make(child);
                    if (child.OfSpecificClass.Name == "symbol")
                        yield return Symbol.Make(child);
                    if (child.OfSpecificClass.Name == "int")
                        yield return Int.Make(child);
                    if (child.OfSpecificClass.Name == "big_int")
                        yield return BigInt.Make(child);
                    if (child.OfSpecificClass.Name == "date_time")
                        yield return DateTime.Make(child);
                    if (child.OfSpecificClass.Name == "date")
                        yield return Date.Make(child);
                    if (child.OfSpecificClass.Name == "time")
                        yield return Time.Make(child);
                    if (child.OfSpecificClass.Name == "bool")
                        yield return Bool.Make(child);
                    if (child.OfSpecificClass.Name == "one")
                        yield return One.Make(child);
                    if (child.OfSpecificClass.Name == "optional")
                        yield return Optional.Make(child);
                    if (child.OfSpecificClass.Name == "many")
                        yield return Many.Make(child);
                    if (child.OfSpecificClass.Name == "one_or_more")
                        yield return OneOrMore.Make(child);
                    if (child.OfSpecificClass.Name == "enum")
                        yield return Enum.Make(child);
                }
            }
        }

        /// <summary>
        /// Each Add method passes its kind's class name to AddNewChild with a null second argument,
        /// casts the new child to CompositeInstance, and wraps it in the matching type. The cast
        /// throws InvalidCastException if AddNewChild returns any other kind of instance. The new
        /// child can then be read back through Field and the matching Field_OfType reader.
        /// </summary>
        public String AddField_OfTypeString()
        {
            return String.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("string", (string)null));
        }

        public Symbol AddField_OfTypeSymbol()
        {
            return Symbol.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("symbol", (string)null));
        }

        public Int AddField_OfTypeInt()
        {
            return Int.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("int", (string)null));
        }

        public BigInt AddField_OfTypeBigInt()
        {
            return BigInt.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("big_int", (string)null));
        }

        public DateTime AddField_OfTypeDateTime()
        {
            return DateTime.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("date_time", (string)null));
        }

        public Date AddField_OfTypeDate()
        {
            return Date.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("date", (string)null));
        }

        public Time AddField_OfTypeTime()
        {
            return Time.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("time", (string)null));
        }

        public Bool AddField_OfTypeBool()
        {
            return Bool.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("bool", (string)null));
        }

        public One AddField_OfTypeOne()
        {
            return One.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("one", (string)null));
        }

        public Optional AddField_OfTypeOptional()
        {
            return Optional.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("optional", (string)null));
        }

        public Many AddField_OfTypeMany()
        {
            return Many.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("many", (string)null));
        }

        public OneOrMore AddField_OfTypeOneOrMore()
        {
            return OneOrMore.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("one_or_more", (string)null));
        }

        public Enum AddField_OfTypeEnum()
        {
            return Enum.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("enum", (string)null));
        }

        /// <summary>
        /// Both switch branches call the same InlineField.Make, so every composite "inline_field"
        /// child is wrapped as InlineField whatever its class name.
        /// </summary>
        public IEnumerable<InlineField> InlineField
        {
            get
            {
                foreach (ParseLibrary.CompositeInstance child in _ChildrenNamed("inline_field"))
                {
                    switch (child.OfSpecificClass.Name)
                    {
                        case "inline_field":
                            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.InlineField.Make(child);
                            break;
                        default:
                            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.InlineField.Make(child);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes by field name alone, so non-composite "inline_field" children are removed as
        /// well.
        /// </summary>
        public void ClearAllInlineField()
        {
            _Instance.Children.RemoveAll(x => x.Field.Name == "inline_field");
        }

        /// <summary>
        /// Appends a new "inline_field" child and returns it wrapped. The cast to CompositeInstance
        /// throws if AddNewChild returns another kind of instance.
        /// </summary>
        public InlineField AddInlineField()
        {
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.InlineField.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("inline_field", (string)null));
        }

        /// <summary>
        /// Reads and writes the "hidden" value through the node's GetBool and SetBool. The meaning
        /// of the false passed to SetBool is defined by ParseLibrary, not here. Use Hidden_HasValue
        /// to tell an absent value from one that was set.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return _Instance.GetBool("hidden");
            }
            set
            {
                _Instance.SetBool("hidden", value, false);
            }
        }

        public bool Hidden_HasValue
        {
            get
            {
                // The cast to object makes this a reference check against null, bypassing any ==
                // operator defined on the returned type.
                return (object)_Instance.Find("hidden") != null;
            }
        }

        /// <summary>
        /// Write-only. Reading goes through Types_NullIfMissing, Types_CreateIfMissing or
        /// Types_ThrowIfMissing.
        /// </summary>
        public Types Types
        {
            set
            {
                // Assigning null deletes the "types" child, not just its contents.
                if ((object)value == null)
                {
                    _Instance.Remove("types");
                    return;
                }
                // Gets or creates this model's own "types" child and assigns value's node into it,
                // rather than storing the value wrapper itself.
                _Instance.GetComposite("types", true).Assign(value._Instance);
            }
        }

        /// <summary>
        /// Passing true asks GetComposite to create the "types" child when absent. Passing false
        /// returns null when it is missing. Both switch branches call the same Types.Make, so any
        /// class name on the child is wrapped as Types.
        /// </summary>
        private Types _GetTypes(bool createIfMissing)
        {
            ParseLibrary.CompositeInstance instance = _Instance.GetComposite("types", createIfMissing);
            if ((object)instance == null)
                return null;
            switch (instance.OfSpecificClass.Name)
            {
                case "types":
                    return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Types.Make(instance);
                default:
                    return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Types.Make(instance);
            }
        }

        public Types Types_NullIfMissing
        {
            get
            {
                return _GetTypes(false);
            }
        }

        /// <summary>
        /// Throws ApplicationException if GetComposite still returns null even though creation was
        /// requested, so callers never get null back from this method.
        /// </summary>
        public Types Types_CreateIfMissing()
        {
            Types types = _GetTypes(true);
            if ((object)types == null)
                throw new System.ApplicationException("Failed to create Types");
            return types;
        }

        /// <summary>
        /// Unlike Types_NullIfMissing, this throws ApplicationException when no "types" child
        /// exists, and it never creates one.
        /// </summary>
        public Types Types_ThrowIfMissing
        {
            get
            {
                Types types = _GetTypes(false);
                if ((object)types == null)
                    throw new System.ApplicationException("Missing Types");
                return types;
            }
        }

        /// <summary>
        /// Does nothing in this class. Because it is virtual, a subclass can override it to pass
        /// itself to the visitor.
        /// </summary>
        public virtual void Accept(IModelVisitor visitor)
        {
        }
    }
}
