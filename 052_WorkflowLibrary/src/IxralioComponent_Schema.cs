/*
 * Wraps schema-described CompositeInstance nodes in typed C# classes. Each stored entry gets a
 * property whose getter and setter forward to the instance's typed Get/Set call under a fixed
 * snake_case key, plus a _HasValue property that tests presence through Find. The classes form two
 * trees under IxralioComponentBaseObject: Field, split into a Primitive branch and an Object
 * branch, and Reference with three reference kinds, all reaching the data through the shared
 * _Instance of the base class. Constructors are protected, so callers outside the hierarchy go
 * through the static Make methods. Primitive picks the Reference subclass from the stored class
 * name, and the Accept overrides route a visitor to the Visit overload that matches each concrete
 * class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;

using ParseLibrary;
using ParseLibrary.Utilities;
using System.Numerics;

namespace WorkflowLibrary
{
    namespace GeneratedSchemas
    {
        namespace IxralioComponent
        {
            /// <summary>
            /// Base wrapper for the field kinds in this file. The description, label, hidden and
            /// attribute entries it exposes are inherited by every Primitive and Object subclass
            /// below.
            /// </summary>
            public class Field : IxralioComponentBaseObject
            {
                /// <summary>
                /// Does not check the instance's class name, so the wrapper type is whatever the
                /// caller chooses. The type-aware choice is made elsewhere, as in
                /// Primitive._GetReference.
                /// </summary>
                public static Field Make (CompositeInstance instance)
                {
                    return new Field(instance);
                }
                /// <summary>
                /// Builds a fresh instance from obj's field descriptor and schema, then wraps it
                /// through the other Make. obj contributes only those two things; none of its
                /// entries are read.
                /// </summary>
                public static Field Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    // The key must match a class in obj's schema exactly. The lookup goes straight
                    // through Schema.Classes with no fallback.
                    instance.OfSpecificClass = obj.Schema.Classes["field"];
                    // Name is set to the same key as the class, so a freshly made node carries
                    // matching name and class.
                    instance.Name = "field";
                    return Make(instance);
                }
                /// <summary>
                /// Protected so that construction goes through Make or a subclass constructor, each
                /// of which passes the instance up to the base class.
                /// </summary>
                protected Field (CompositeInstance instance) : base(instance)
                {
                }
                /// <summary>
                /// Wraps the result of _Instance.Clone() as a Field. The cast throws
                /// InvalidCastException if Clone returns anything but a CompositeInstance. Each
                /// subclass declares its own Clone that hides this one, so a call made through a
                /// Field-typed variable returns a plain Field wrapper, even when the object is a
                /// String or a One.
                /// </summary>
                public Field Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// Hands rhs's instance to _Instance.Assign. A null rhs throws
                /// NullReferenceException when rhs._Instance is read. Primitive and its subclasses
                /// inherit this overload, so a String accepts any Field here.
                /// </summary>
                public void Assign (Field rhs)
                {
                    _Instance.Assign(rhs._Instance);
                }
                protected static string N (string s)
                {
                    return Translation.ToPascal(s);
                }
                /// <summary>
                /// Reads and writes the "description" entry through the string accessors. The key
                /// is a literal, so renaming the property leaves the stored key unchanged.
                /// </summary>
                public string Description
                {
                    get
                    {
                        return _Instance.GetString("description");
                    }
                    set
                    {
                        _Instance.SetString("description", value);
                    }
                }
                /// <summary>
                /// Tests presence with Find rather than reading the value. This separates an absent
                /// entry from whatever GetString hands back for one.
                /// </summary>
                public bool Description_HasValue
                {
                    get
                    {
                        return _Instance.Find("description") != null;
                    }
                }
                /// <summary>
                /// Same string pattern as Description, under the "label" key.
                /// </summary>
                public string Label
                {
                    get
                    {
                        return _Instance.GetString("label");
                    }
                    set
                    {
                        _Instance.SetString("label", value);
                    }
                }
                public bool Label_HasValue
                {
                    get
                    {
                        return _Instance.Find("label") != null;
                    }
                }
                /// <summary>
                /// Lazy iterator: nothing runs until it is enumerated, and each enumeration reads
                /// Children afresh. Only composite children whose field is named "attribute" are
                /// yielded, each wrapped as Attribute.
                /// </summary>
                public IEnumerable<Attribute> Attribute
                {
                    get
                    {
                        // OfType drops children that are not CompositeInstance before the field
                        // name is compared.
                        foreach (CompositeInstance securedInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute"))
                        {
                            // Both branches wrap the child the same way, so any class name,
                            // including an unlisted one, comes back as an Attribute.
                            switch (securedInstance.OfSpecificClass.Name)
                            {
                            case "attribute":
                                yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make(securedInstance);
                                break;
                            default:
                                yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make(securedInstance);
                                break;
                            }
                        }
                    }
                }
                /// <summary>
                /// Uses the same field-name test as the Attribute iterator, so after this call the
                /// iterator yields no items.
                /// </summary>
                public void ClearAllAttribute ()
                {
                    _Instance.Children.RemoveAll(x => x.Field.Name == "attribute");
                }
                /// <summary>
                /// Adds a child under the "attribute" field and wraps it. The cast throws
                /// InvalidCastException if AddNewChild returns a node that is not a
                /// CompositeInstance.
                /// </summary>
                public Attribute AddAttribute ()
                {
                    return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make((CompositeInstance)_Instance.AddNewChild("attribute"));
                }
                /// <summary>
                /// Bool entry "hidden". Check Hidden_HasValue first when an absent entry must be
                /// told apart from a stored false.
                /// </summary>
                public bool Hidden
                {
                    get
                    {
                        return _Instance.GetBool("hidden");
                    }
                    set
                    {
                        _Instance.SetBool("hidden", value);
                    }
                }
                public bool Hidden_HasValue
                {
                    get
                    {
                        return _Instance.Find("hidden") != null;
                    }
                }
                /// <summary>
                /// Does nothing here. The concrete field classes override it to call the visitor,
                /// so a node wrapped as a plain Field never reaches one.
                /// </summary>
                public virtual void Accept (IFieldVisitor visitor)
                {
                }
            }

            /// <summary>
            /// Field branch for scalar values. Adds a name symbol, required and optional flags, and
            /// a nested reference; each leaf subclass adds its own default and limits.
            /// </summary>
            public class Primitive : Field
            {
                public static Primitive Make (CompositeInstance instance)
                {
                    return new Primitive(instance);
                }
                /// <summary>
                /// Same steps as Field.Make(obj), with the schema class and name set to
                /// "primitive".
                /// </summary>
                public static Primitive Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["primitive"];
                    instance.Name = "primitive";
                    return Make(instance);
                }
                protected Primitive (CompositeInstance instance) : base(instance)
                {
                }
                /// <summary>
                /// Hides Field.Clone and returns a Primitive wrapper; the cast rule is the same as
                /// in Field.Clone.
                /// </summary>
                public Primitive Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// Stored through the symbol accessors under "name" rather than the string ones,
                /// although both surface as a C# string.
                /// </summary>
                public string Name
                {
                    get
                    {
                        return _Instance.GetSymbol("name");
                    }
                    set
                    {
                        _Instance.SetSymbol("name", value);
                    }
                }
                public bool Name_HasValue
                {
                    get
                    {
                        return _Instance.Find("name") != null;
                    }
                }
                /// <summary>
                /// Required and Optional are separate entries, "required" and "optional". Setting
                /// one leaves the other untouched.
                /// </summary>
                public bool Required
                {
                    get
                    {
                        return _Instance.GetBool("required");
                    }
                    set
                    {
                        _Instance.SetBool("required", value);
                    }
                }
                public bool Required_HasValue
                {
                    get
                    {
                        return _Instance.Find("required") != null;
                    }
                }
                public bool Optional
                {
                    get
                    {
                        return _Instance.GetBool("optional");
                    }
                    set
                    {
                        _Instance.SetBool("optional", value);
                    }
                }
                public bool Optional_HasValue
                {
                    get
                    {
                        return _Instance.Find("optional") != null;
                    }
                }
                /// <summary>
                /// Write-only: reads go through Reference_NullIfMissing, Reference_CreateIfMissing
                /// or Reference_ThrowIfMissing. A null value removes the "reference" entry. Any
                /// other value is handed to Assign on the composite found or created under that
                /// key.
                /// </summary>
                public Reference Reference
                {
                    set
                    {
                        if (value == null)
                        {
                            _Instance.Remove("reference");
                        }
                        else
                        {
                            // Passing true makes GetComposite produce the entry when it is absent,
                            // so Assign has a target on the first set as well.
                            _Instance.GetComposite("reference", true).Assign(value._Instance);
                        }
                    }
                }
                /// <summary>
                /// Looks up the "reference" composite, creating it only when createIfMissing is
                /// true, and wraps it in the subclass named by its class. For example, a node whose
                /// class is "references_many" comes back as ReferencesMany, so its
                /// Accept(IReferenceVisitor) reaches the visitor's ReferencesMany overload.
                /// </summary>
                private Reference _GetReference (bool createIfMissing)
                {
                    CompositeInstance instance = _Instance.GetComposite("reference", createIfMissing);
                    // Null here means the entry is absent and creation was not requested, or
                    // creation produced nothing. Callers decide whether that is an error.
                    if (instance == null)
                    {
                        return null;
                    }
                    switch (instance.OfSpecificClass.Name)
                    {
                    case "references_one":
                        return ReferencesOne.Make(instance);
                    case "references_many":
                        return ReferencesMany.Make(instance);
                    case "references_one_or_more":
                        return ReferencesOneOrMore.Make(instance);
                    // Any other class name, including plain "reference", gets the base wrapper,
                    // whose Accept does nothing.
                    default:
                        return Reference.Make(instance);
                    }
                }
                public Reference Reference_NullIfMissing
                {
                    get
                    {
                        return _GetReference(false);
                    }
                }
                /// <summary>
                /// A method rather than a property because it may add the entry. If GetComposite
                /// still returns null with creation requested, the result is an
                /// ApplicationException instead of a null.
                /// </summary>
                public Reference Reference_CreateIfMissing ()
                {
                    Reference r = _GetReference(true);
                    if (r == null)
                    {
                        throw new ApplicationException("Failed to create Reference");
                    }
                    return r;
                }
                /// <summary>
                /// For callers that need the entry to exist. An absent "reference" throws
                /// ApplicationException rather than returning null, and nothing is created.
                /// </summary>
                public Reference Reference_ThrowIfMissing
                {
                    get
                    {
                        Reference r = _GetReference(false);
                        if (r == null)
                        {
                            throw new ApplicationException("Missing Reference");
                        }
                        return r;
                    }
                }
                /// <summary>
                /// Default that visits nothing; each concrete primitive class overrides it.
                /// </summary>
                public virtual void Accept (IPrimitiveVisitor visitor)
                {
                }
            }

            /// <summary>
            /// Link to a target, given by a path string and a field symbol. Primitive stores one
            /// under its "reference" entry and picks among the three subclasses by class name.
            /// </summary>
            public class Reference : IxralioComponentBaseObject
            {
                public static Reference Make (CompositeInstance instance)
                {
                    return new Reference(instance);
                }
                /// <summary>
                /// Same steps as Field.Make(obj), with the schema class "reference". The result is
                /// a plain Reference even if it is stored later under a Primitive.
                /// </summary>
                public static Reference Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["reference"];
                    instance.Name = "reference";
                    return Make(instance);
                }
                protected Reference (CompositeInstance instance) : base(instance)
                {
                }
                /// <summary>
                /// Hides nothing on its base, but each Reference subclass declares its own Clone
                /// that hides this one.
                /// </summary>
                public Reference Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// Same rule as Field.Assign: a null rhs throws when its _Instance is read.
                /// </summary>
                public void Assign (Reference rhs)
                {
                    _Instance.Assign(rhs._Instance);
                }
                protected static string N (string s)
                {
                    return Translation.ToPascal(s);
                }
                /// <summary>
                /// String entry "path_to_target". Like most properties here, its key is the
                /// snake_case form of the property name, written out as a literal.
                /// </summary>
                public string PathToTarget
                {
                    get
                    {
                        return _Instance.GetString("path_to_target");
                    }
                    set
                    {
                        _Instance.SetString("path_to_target", value);
                    }
                }
                public bool PathToTarget_HasValue
                {
                    get
                    {
                        return _Instance.Find("path_to_target") != null;
                    }
                }
                /// <summary>
                /// Stored through the symbol accessors, unlike PathToTarget, which uses the string
                /// ones.
                /// </summary>
                public string FieldOfTarget
                {
                    get
                    {
                        return _Instance.GetSymbol("field_of_target");
                    }
                    set
                    {
                        _Instance.SetSymbol("field_of_target", value);
                    }
                }
                public bool FieldOfTarget_HasValue
                {
                    get
                    {
                        return _Instance.Find("field_of_target") != null;
                    }
                }
                /// <summary>
                /// Does nothing on a plain Reference; the three subclasses override it to reach the
                /// visitor.
                /// </summary>
                public virtual void Accept (IReferenceVisitor visitor)
                {
                }
            }

            /// <summary>
            /// Reference kind that _GetReference returns for class "references_one". It adds no
            /// entries, only visitor dispatch.
            /// </summary>
            public class ReferencesOne : Reference
            {
                public static ReferencesOne Make (CompositeInstance instance)
                {
                    return new ReferencesOne(instance);
                }
                public static ReferencesOne Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["references_one"];
                    instance.Name = "references_one";
                    return Make(instance);
                }
                protected ReferencesOne (CompositeInstance instance) : base(instance)
                {
                }
                public ReferencesOne Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                public virtual void Accept (IReferencesOneVisitor visitor)
                {
                }
                /// <summary>
                /// Passes this with static type ReferencesOne, so overload resolution picks the
                /// visitor's ReferencesOne overload at compile time. That is why each subclass
                /// repeats this one-line override rather than inheriting it.
                /// </summary>
                public override void Accept (IReferenceVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Reference kind that _GetReference returns for class "references_many"; it differs
            /// from its siblings only in class name and dispatch.
            /// </summary>
            public class ReferencesMany : Reference
            {
                public static ReferencesMany Make (CompositeInstance instance)
                {
                    return new ReferencesMany(instance);
                }
                public static ReferencesMany Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["references_many"];
                    instance.Name = "references_many";
                    return Make(instance);
                }
                protected ReferencesMany (CompositeInstance instance) : base(instance)
                {
                }
                public ReferencesMany Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                public virtual void Accept (IReferencesManyVisitor visitor)
                {
                }
                /// <summary>
                /// Same dispatch rule as ReferencesOne: the static type of this selects the
                /// ReferencesMany overload.
                /// </summary>
                public override void Accept (IReferenceVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Reference kind that _GetReference returns for class "references_one_or_more".
            /// </summary>
            public class ReferencesOneOrMore : Reference
            {
                public static ReferencesOneOrMore Make (CompositeInstance instance)
                {
                    return new ReferencesOneOrMore(instance);
                }
                public static ReferencesOneOrMore Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["references_one_or_more"];
                    instance.Name = "references_one_or_more";
                    return Make(instance);
                }
                protected ReferencesOneOrMore (CompositeInstance instance) : base(instance)
                {
                }
                public ReferencesOneOrMore Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                public virtual void Accept (IReferencesOneOrMoreVisitor visitor)
                {
                }
                /// <summary>
                /// Same dispatch rule as ReferencesOne, selecting the ReferencesOneOrMore overload.
                /// </summary>
                public override void Accept (IReferenceVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Inside this namespace the class name String hides System.String. The keyword string
            /// still means System.String, which is why the properties below are typed with the
            /// keyword.
            /// </summary>
            public class String : Primitive
            {
                public static String Make (CompositeInstance instance)
                {
                    return new String(instance);
                }
                public static String Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["string"];
                    instance.Name = "string";
                    return Make(instance);
                }
                protected String (CompositeInstance instance) : base(instance)
                {
                }
                public String Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// String entry "default". Symbol, Int and the other primitive classes use the same
                /// key with their own accessor type, so a node's class decides how that entry is
                /// read.
                /// </summary>
                public string Default
                {
                    get
                    {
                        return _Instance.GetString("default");
                    }
                    set
                    {
                        _Instance.SetString("default", value);
                    }
                }
                public bool Default_HasValue
                {
                    get
                    {
                        return _Instance.Find("default") != null;
                    }
                }
                /// <summary>
                /// Stored as plain text through the string accessors; nothing here parses or checks
                /// it.
                /// </summary>
                public string Pattern
                {
                    get
                    {
                        return _Instance.GetString("pattern");
                    }
                    set
                    {
                        _Instance.SetString("pattern", value);
                    }
                }
                public bool Pattern_HasValue
                {
                    get
                    {
                        return _Instance.Find("pattern") != null;
                    }
                }
                /// <summary>
                /// Bool entry "expand"; Expand_HasValue separates absence from a stored false.
                /// </summary>
                public bool Expand
                {
                    get
                    {
                        return _Instance.GetBool("expand");
                    }
                    set
                    {
                        _Instance.SetBool("expand", value);
                    }
                }
                public bool Expand_HasValue
                {
                    get
                    {
                        return _Instance.Find("expand") != null;
                    }
                }
                public virtual void Accept (IStringVisitor visitor)
                {
                }
                /// <summary>
                /// Serves both the primitive and the field visitor. The same String reaches the
                /// visitor's String overload whichever of the two Accept methods the caller uses.
                /// </summary>
                public override void Accept (IPrimitiveVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Like String, except that its default goes through the symbol accessors instead of
            /// the string ones.
            /// </summary>
            public class Symbol : Primitive
            {
                public static Symbol Make (CompositeInstance instance)
                {
                    return new Symbol(instance);
                }
                public static Symbol Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["symbol"];
                    instance.Name = "symbol";
                    return Make(instance);
                }
                protected Symbol (CompositeInstance instance) : base(instance)
                {
                }
                public Symbol Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// Symbol-typed "default"; the same key holds a string in String and an int in Int.
                /// </summary>
                public string Default
                {
                    get
                    {
                        return _Instance.GetSymbol("default");
                    }
                    set
                    {
                        _Instance.SetSymbol("default", value);
                    }
                }
                public bool Default_HasValue
                {
                    get
                    {
                        return _Instance.Find("default") != null;
                    }
                }
                /// <summary>
                /// Bool entry "default_with_new_guid", kept apart from Default. Setting one leaves
                /// the other as it was.
                /// </summary>
                public bool DefaultWithNewGuid
                {
                    get
                    {
                        return _Instance.GetBool("default_with_new_guid");
                    }
                    set
                    {
                        _Instance.SetBool("default_with_new_guid", value);
                    }
                }
                public bool DefaultWithNewGuid_HasValue
                {
                    get
                    {
                        return _Instance.Find("default_with_new_guid") != null;
                    }
                }
                public virtual void Accept (ISymbolVisitor visitor)
                {
                }
                /// <summary>
                /// Same dual dispatch as String, selecting the Symbol overloads.
                /// </summary>
                public override void Accept (IPrimitiveVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Primitive whose default and limits are int entries under "default", "minimum" and
            /// "maximum". Each setter writes only its own key, with no comparison against the
            /// others.
            /// </summary>
            public class Int : Primitive
            {
                public static Int Make (CompositeInstance instance)
                {
                    return new Int(instance);
                }
                public static Int Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["int"];
                    instance.Name = "int";
                    return Make(instance);
                }
                protected Int (CompositeInstance instance) : base(instance)
                {
                }
                public Int Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                public int Default
                {
                    get
                    {
                        return _Instance.GetInt("default");
                    }
                    set
                    {
                        _Instance.SetInt("default", value);
                    }
                }
                public bool Default_HasValue
                {
                    get
                    {
                        return _Instance.Find("default") != null;
                    }
                }
                /// <summary>
                /// int entry "minimum". Minimum_HasValue separates "no limit stored" from a stored
                /// zero.
                /// </summary>
                public int Minimum
                {
                    get
                    {
                        return _Instance.GetInt("minimum");
                    }
                    set
                    {
                        _Instance.SetInt("minimum", value);
                    }
                }
                public bool Minimum_HasValue
                {
                    get
                    {
                        return _Instance.Find("minimum") != null;
                    }
                }
                /// <summary>
                /// int entry "maximum", independent of Minimum.
                /// </summary>
                public int Maximum
                {
                    get
                    {
                        return _Instance.GetInt("maximum");
                    }
                    set
                    {
                        _Instance.SetInt("maximum", value);
                    }
                }
                public bool Maximum_HasValue
                {
                    get
                    {
                        return _Instance.Find("maximum") != null;
                    }
                }
                public virtual void Accept (IIntVisitor visitor)
                {
                }
                /// <summary>
                /// Same dual dispatch as String, selecting the Int overloads.
                /// </summary>
                public override void Accept (IPrimitiveVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Same three entries as Int, but stored as System.Numerics.BigInteger through
            /// GetBigInt and SetBigInt, so values outside the int range fit.
            /// </summary>
            public class BigInt : Primitive
            {
                public static BigInt Make (CompositeInstance instance)
                {
                    return new BigInt(instance);
                }
                public static BigInt Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["big_int"];
                    instance.Name = "big_int";
                    return Make(instance);
                }
                protected BigInt (CompositeInstance instance) : base(instance)
                {
                }
                public BigInt Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// BigInteger default under "default"; the Minimum and Maximum below follow the
                /// same accessor pair.
                /// </summary>
                public BigInteger Default
                {
                    get
                    {
                        return _Instance.GetBigInt("default");
                    }
                    set
                    {
                        _Instance.SetBigInt("default", value);
                    }
                }
                public bool Default_HasValue
                {
                    get
                    {
                        return _Instance.Find("default") != null;
                    }
                }
                public BigInteger Minimum
                {
                    get
                    {
                        return _Instance.GetBigInt("minimum");
                    }
                    set
                    {
                        _Instance.SetBigInt("minimum", value);
                    }
                }
                public bool Minimum_HasValue
                {
                    get
                    {
                        return _Instance.Find("minimum") != null;
                    }
                }
                public BigInteger Maximum
                {
                    get
                    {
                        return _Instance.GetBigInt("maximum");
                    }
                    set
                    {
                        _Instance.SetBigInt("maximum", value);
                    }
                }
                public bool Maximum_HasValue
                {
                    get
                    {
                        return _Instance.Find("maximum") != null;
                    }
                }
                public virtual void Accept (IBigIntVisitor visitor)
                {
                }
                /// <summary>
                /// Same dual dispatch as String, selecting the BigInt overloads.
                /// </summary>
                public override void Accept (IPrimitiveVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Its name hides System.DateTime within this namespace, so the Default property below
            /// has to spell out System.DateTime.
            /// </summary>
            public class DateTime : Primitive
            {
                public static DateTime Make (CompositeInstance instance)
                {
                    return new DateTime(instance);
                }
                public static DateTime Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["date_time"];
                    instance.Name = "date_time";
                    return Make(instance);
                }
                protected DateTime (CompositeInstance instance) : base(instance)
                {
                }
                public DateTime Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// Read and written through GetDateTime and SetDateTime under "default".
                /// </summary>
                public System.DateTime Default
                {
                    get
                    {
                        return _Instance.GetDateTime("default");
                    }
                    set
                    {
                        _Instance.SetDateTime("default", value);
                    }
                }
                /// <summary>
                /// Read-only text form of the stored default: a four-digit year, two-digit month
                /// and day, a literal T, then 24-hour hours, minutes and seconds. Fractional
                /// seconds and any offset are left out. It has no setter and does not consult
                /// Default_HasValue.
                /// </summary>
                public string DefaultAsString
                {
                    get
                    {
                        return _Instance.GetDateTime("default").ToString("yyyy-MM-ddTHH:mm:ss");
                    }
                }
                public bool Default_HasValue
                {
                    get
                    {
                        return _Instance.Find("default") != null;
                    }
                }
                public virtual void Accept (IDateTimeVisitor visitor)
                {
                }
                /// <summary>
                /// Same dual dispatch as String, selecting the DateTime overloads.
                /// </summary>
                public override void Accept (IPrimitiveVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Inside this namespace the class Date takes precedence over the Date brought in by
            /// the using directive. The Default property therefore names
            /// ParseLibrary.Utilities.Date in full.
            /// </summary>
            public class Date : Primitive
            {
                public static Date Make (CompositeInstance instance)
                {
                    return new Date(instance);
                }
                public static Date Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["date"];
                    instance.Name = "date";
                    return Make(instance);
                }
                protected Date (CompositeInstance instance) : base(instance)
                {
                }
                public Date Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// Uses the date-only accessors GetDate and SetDate, not the date-time ones.
                /// </summary>
                public ParseLibrary.Utilities.Date Default
                {
                    get
                    {
                        return _Instance.GetDate("default");
                    }
                    set
                    {
                        _Instance.SetDate("default", value);
                    }
                }
                public bool Default_HasValue
                {
                    get
                    {
                        return _Instance.Find("default") != null;
                    }
                }
                public virtual void Accept (IDateVisitor visitor)
                {
                }
                public override void Accept (IPrimitiveVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Same shadowing as Date: the class Time outranks the imported
            /// ParseLibrary.Utilities.Time, so Default spells the type out.
            /// </summary>
            public class Time : Primitive
            {
                public static Time Make (CompositeInstance instance)
                {
                    return new Time(instance);
                }
                public static Time Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["time"];
                    instance.Name = "time";
                    return Make(instance);
                }
                protected Time (CompositeInstance instance) : base(instance)
                {
                }
                public Time Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// Uses the time-only accessors GetTime and SetTime under "default".
                /// </summary>
                public ParseLibrary.Utilities.Time Default
                {
                    get
                    {
                        return _Instance.GetTime("default");
                    }
                    set
                    {
                        _Instance.SetTime("default", value);
                    }
                }
                public bool Default_HasValue
                {
                    get
                    {
                        return _Instance.Find("default") != null;
                    }
                }
                public virtual void Accept (ITimeVisitor visitor)
                {
                }
                public override void Accept (IPrimitiveVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Primitive whose default is a bool. Default_HasValue tells an absent default apart
            /// from a stored false.
            /// </summary>
            public class Bool : Primitive
            {
                public static Bool Make (CompositeInstance instance)
                {
                    return new Bool(instance);
                }
                public static Bool Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["bool"];
                    instance.Name = "bool";
                    return Make(instance);
                }
                protected Bool (CompositeInstance instance) : base(instance)
                {
                }
                public Bool Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                public bool Default
                {
                    get
                    {
                        return _Instance.GetBool("default");
                    }
                    set
                    {
                        _Instance.SetBool("default", value);
                    }
                }
                public bool Default_HasValue
                {
                    get
                    {
                        return _Instance.Find("default") != null;
                    }
                }
                public virtual void Accept (IBoolVisitor visitor)
                {
                }
                /// <summary>
                /// Same dual dispatch as String, selecting the Bool overloads.
                /// </summary>
                public override void Accept (IPrimitiveVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Field branch for nested objects, identified by a class symbol and a name. Its name
            /// hides System.Object in this namespace; the keyword object is unaffected.
            /// </summary>
            public class Object : Field
            {
                public static Object Make (CompositeInstance instance)
                {
                    return new Object(instance);
                }
                public static Object Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["object"];
                    instance.Name = "object";
                    return Make(instance);
                }
                protected Object (CompositeInstance instance) : base(instance)
                {
                }
                public Object Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                /// <summary>
                /// Symbol entry "class_name", kept apart from the class that the node itself is
                /// made with.
                /// </summary>
                public string ClassName
                {
                    get
                    {
                        return _Instance.GetSymbol("class_name");
                    }
                    set
                    {
                        _Instance.SetSymbol("class_name", value);
                    }
                }
                public bool ClassName_HasValue
                {
                    get
                    {
                        return _Instance.Find("class_name") != null;
                    }
                }
                /// <summary>
                /// Symbol entry "name", using the same key and accessors as Primitive.Name.
                /// </summary>
                public string Name
                {
                    get
                    {
                        return _Instance.GetSymbol("name");
                    }
                    set
                    {
                        _Instance.SetSymbol("name", value);
                    }
                }
                public bool Name_HasValue
                {
                    get
                    {
                        return _Instance.Find("name") != null;
                    }
                }
                /// <summary>
                /// Default that visits nothing; One, Optional and Many override it.
                /// </summary>
                public virtual void Accept (IObjectVisitor visitor)
                {
                }
            }

            /// <summary>
            /// Object kind with class "one". Like Optional and Many, it has no entries of its own
            /// and differs only in class and visitor dispatch.
            /// </summary>
            public class One : Object
            {
                public static One Make (CompositeInstance instance)
                {
                    return new One(instance);
                }
                public static One Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["one"];
                    instance.Name = "one";
                    return Make(instance);
                }
                protected One (CompositeInstance instance) : base(instance)
                {
                }
                public One Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                public virtual void Accept (IOneVisitor visitor)
                {
                }
                /// <summary>
                /// Serves both the object and the field visitor with the One overload, chosen by
                /// the static type of this.
                /// </summary>
                public override void Accept (IObjectVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Object kind with class "optional". Inside Primitive the name Optional means that
            /// class's bool property, not this type.
            /// </summary>
            public class Optional : Object
            {
                public static Optional Make (CompositeInstance instance)
                {
                    return new Optional(instance);
                }
                public static Optional Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["optional"];
                    instance.Name = "optional";
                    return Make(instance);
                }
                protected Optional (CompositeInstance instance) : base(instance)
                {
                }
                public Optional Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                public virtual void Accept (IOptionalVisitor visitor)
                {
                }
                /// <summary>
                /// Same dual dispatch as One, selecting the Optional overloads.
                /// </summary>
                public override void Accept (IObjectVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }

            /// <summary>
            /// Object kind with class "many"; it is built and cloned the same way as One and
            /// Optional.
            /// </summary>
            public class Many : Object
            {
                public static Many Make (CompositeInstance instance)
                {
                    return new Many(instance);
                }
                public static Many Make (IxralioComponentBaseObject obj)
                {
                    var instance = new CompositeInstance(obj._Instance.Field);
                    instance.OfSpecificClass = obj.Schema.Classes["many"];
                    instance.Name = "many";
                    return Make(instance);
                }
                protected Many (CompositeInstance instance) : base(instance)
                {
                }
                public Many Clone ()
                {
                    return Make((CompositeInstance)_Instance.Clone());
                }
                public virtual void Accept (IManyVisitor visitor)
                {
                }
                /// <summary>
                /// Same dual dispatch as One, selecting the Many overloads.
                /// </summary>
                public override void Accept (IObjectVisitor visitor)
                {
                    visitor.Visit(this);
                }
                public override void Accept (IFieldVisitor visitor)
                {
                    visitor.Visit(this);
                }
            }
        }
    }
}
