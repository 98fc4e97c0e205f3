/*
 * Typed wrappers over CompositeInstance nodes that describe schema fields: Field with its
 * Primitive, Object and Enum branches, plus the Reference family that a Primitive can hold. Every
 * wrapper keeps one CompositeInstance in _Instance and turns each property into a read or write of
 * a named child value such as "default" or "minimum", with a paired _HasValue that only checks
 * whether that child exists. A wrapper is built either around an existing instance or fresh from
 * another schema object, whose schema supplies the class by key. Visitor support is layered: each
 * leaf class overrides the Accept overloads of its ancestors to call visitor.Visit(this), so the
 * Visit overload reached follows the wrapper's runtime type, while every Accept that takes a
 * class's own visitor interface is empty.
 */
using ParseLibrary;
using System;
using System.Linq;
using ParseLibrary.Utilities;
using System.Numerics;

namespace ParseLibrary.GeneratedSchemas {

    /// <summary>
    /// Class <c>Field</c> extends <c>GeneratedSchemaBaseObject</c>.
    /// </summary>
    public class Field : GeneratedSchemaBaseObject {

      /// <summary>
      /// Wraps an existing instance as it is; nothing checks that its class is "field", so any
      /// CompositeInstance is accepted.
      /// </summary>
      public static Field Make(CompositeInstance instance) {
        return new Field(instance);
      }
      /// <summary>
      /// Builds a new, detached instance that reuses obj's Field descriptor and takes its class
      /// from obj.Schema.Classes under the key "field", so obj must come from a schema that defines
      /// that key. The second constructor argument is null and nothing here adds the new instance
      /// to obj. Every subclass repeats this pattern with its own key.
      /// </summary>
      public static Field Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["field"];
        instance.Name = "field";
        return Field.Make(instance);
      }

      protected Field(CompositeInstance instance) : base(instance) {
      }

      /// <summary>
      /// Clones the underlying instance and wraps the copy as a Field. Subclasses hide this with
      /// their own non-virtual Clone, so the wrapper type returned depends on the static type of
      /// the reference: a String held in a Field variable clones to a Field wrapper, not a String.
      /// </summary>
      public Field Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Forwards to CompositeInstance.Assign on the two instances. Subclasses inherit this
      /// overload, so it takes any Field, for example an Int assigned from a String, with no type
      /// check here.
      /// </summary>
      public void Assign(Field rhs) {
        _Instance.Assign(rhs._Instance);
      }

      /// <summary>
      /// Protected static helper that forwards a name to Translation.ToPascal.
      /// </summary>
      protected static string N(string s) {
        return ParseLibrary.Utilities.Translation.ToPascal(s);
      }

      /// <summary>
      /// Stored as a string child under the snake_case key "description". The getter calls
      /// GetString whether or not the child exists, so use Description_HasValue to tell a missing
      /// value from whatever GetString returns for one; every property pair below follows the same
      /// rule.
      /// </summary>
      public string Description {
        get { return _Instance.GetString("description"); }
        set { _Instance.SetString("description", value); }
      }

      /// <summary>
      /// Presence test only: true once a child named "description" exists, whatever its content.
      /// </summary>
      public bool Description_HasValue {
        get { return _Instance.Find("description") != null; }
      }

      public string Label {
        get { return _Instance.GetString("label"); }
        set { _Instance.SetString("label", value); }
      }

      public bool Label_HasValue {
        get { return _Instance.Find("label") != null; }
      }

      /// <summary>
      /// Lazily yields, each time it is enumerated, every composite child whose Field name is
      /// "attribute", wrapped as Attribute. OfType runs first, so a child that is not a
      /// CompositeInstance is skipped even if its field is "attribute". The filter reads
      /// _Instance.Children when iteration starts, not when the property is read.
      /// </summary>
      public System.Collections.Generic.IEnumerable<ParseLibrary.GeneratedSchemas.Attribute> Attribute {
        get {
          foreach(var s in _Instance.Children.OfType<CompositeInstance>().Where((CompositeInstance x) => {return x.Field.Name == "attribute";}))
          if((s.OfSpecificClass.Name == "attribute"))
            yield return ParseLibrary.GeneratedSchemas.Attribute.Make(s);
          else
            yield return ParseLibrary.GeneratedSchemas.Attribute.Make(s);
        }
      }

      /// <summary>
      /// Removes every child, composite or not, whose Field name is "attribute". The predicate
      /// takes any Instance, so it reaches children that the Attribute enumeration skips.
      /// </summary>
      public void ClearAllAttribute() {
        _Instance.Children.RemoveAll((Instance x) => {return x.Field.Name == "attribute";});
      }

      /// <summary>
      /// Asks the instance for a new child under the field "attribute" and wraps it. The cast
      /// throws InvalidCastException if AddNewChild returns an Instance that is not a
      /// CompositeInstance.
      /// </summary>
      public ParseLibrary.GeneratedSchemas.Attribute AddAttribute() {
        return ParseLibrary.GeneratedSchemas.Attribute.Make((CompositeInstance)_Instance.AddNewChild("attribute"));
      }

      /// <summary>
      /// Boolean child "hidden"; Hidden_HasValue tells an unset flag from one that was stored.
      /// </summary>
      public bool Hidden {
        get { return _Instance.GetBool("hidden"); }
        set { _Instance.SetBool("hidden", value); }
      }

      public bool Hidden_HasValue {
        get { return _Instance.Find("hidden") != null; }
      }
      /// <summary>
      /// Empty here, so a bare Field, Primitive or Object wrapper ignores a field visitor. String,
      /// Symbol, Int, BigInt, DateTime, Date, Time, Bool, One, Optional, Many, OneOrMore and Enum
      /// override it to call the matching Visit overload.
      /// </summary>
      public virtual void Accept(IFieldVisitor visitor) {
      }

    }

    /// <summary>
    /// Class <c>Primitive</c> extends <c>Field</c>.
    /// </summary>
    public class Primitive : Field {

      public static Primitive Make(CompositeInstance instance) {
        return new Primitive(instance);
      }
      /// <summary>
      /// The new modifier hides Field.Make(GeneratedSchemaBaseObject), so Primitive.Make(obj)
      /// returns a Primitive built with the class key "primitive".
      /// </summary>
      public static new Primitive Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["primitive"];
        instance.Name = "primitive";
        return Primitive.Make(instance);
      }

      protected Primitive(CompositeInstance instance) : base(instance) {
      }

      /// <summary>
      /// Hides Field.Clone rather than overriding it; the same static-type rule applies.
      /// </summary>
      public new Primitive Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Read and written through the symbol accessors, not GetString, unlike Description and
      /// Label.
      /// </summary>
      public string Name {
        get { return _Instance.GetSymbol("name"); }
        set { _Instance.SetSymbol("name", value); }
      }

      public bool Name_HasValue {
        get { return _Instance.Find("name") != null; }
      }

      /// <summary>
      /// Required and Optional are two independent boolean children; nothing here keeps them
      /// exclusive, so both, one or neither may be set.
      /// </summary>
      public bool Required {
        get { return _Instance.GetBool("required"); }
        set { _Instance.SetBool("required", value); }
      }

      public bool Required_HasValue {
        get { return _Instance.Find("required") != null; }
      }

      public bool Optional {
        get { return _Instance.GetBool("optional"); }
        set { _Instance.SetBool("optional", value); }
      }

      public bool Optional_HasValue {
        get { return _Instance.Find("optional") != null; }
      }

      /// <summary>
      /// Write-only. Null removes the "reference" child; otherwise the child is fetched or created
      /// through GetComposite with true and filled from value's instance by Assign, so the wrapper
      /// passed in is not itself kept. Reads go through Reference_NullIfMissing,
      /// Reference_CreateIfMissing or Reference_ThrowIfMissing.
      /// </summary>
      public ParseLibrary.GeneratedSchemas.Reference Reference {
        set {
          if (value == null) {
            _Instance.Remove("reference");
          } else {
            _Instance.GetComposite("reference", true).Assign(value._Instance);
          }
        }
      }

      /// <summary>
      /// Fetches the "reference" composite, creating it only when createIfMissing is true, and
      /// picks the wrapper from the class name the instance records. A child whose class name is
      /// "references_many" comes back as ReferencesMany, so Accept(IReferenceVisitor) reaches the
      /// visitor's Visit for ReferencesMany; any other name, "reference" included, gets a plain
      /// Reference, whose Accept does nothing.
      /// </summary>
      private  ParseLibrary.GeneratedSchemas.Reference _GetReference(bool createIfMissing) {
        CompositeInstance result = _Instance.GetComposite("reference", createIfMissing);
        if (result == null) return null;
        switch(result.OfSpecificClass.Name) { 
          case "references_one":
            return ReferencesOne.Make(result);
          case "references_many":
            return ReferencesMany.Make(result);
          case "references_one_or_more":
            return ReferencesOneOrMore.Make(result);
          default:
            return ParseLibrary.GeneratedSchemas.Reference.Make(result);
        }
      }

      /// <summary>
      /// Passes createIfMissing false, so an absent child yields null.
      /// </summary>
      public ParseLibrary.GeneratedSchemas.Reference Reference_NullIfMissing {
        get { return _GetReference(false); }
      }

      /// <summary>
      /// Passes createIfMissing true, so reading it may add a "reference" child as a side effect;
      /// the class that new child gets is decided inside GetComposite. The null check turns a
      /// failed creation into an ApplicationException.
      /// </summary>
      public ParseLibrary.GeneratedSchemas.Reference Reference_CreateIfMissing() {
        ParseLibrary.GeneratedSchemas.Reference result = _GetReference(true);
        if(result == null)
          throw new System.ApplicationException("Failed to create Reference");
        return result;
      }

      /// <summary>
      /// Same lookup as Reference_NullIfMissing, but an absent child throws ApplicationException
      /// with the message "Missing Reference", for callers that treat it as required.
      /// </summary>
      public ParseLibrary.GeneratedSchemas.Reference Reference_ThrowIfMissing {
        get {
          ParseLibrary.GeneratedSchemas.Reference result = _GetReference(false);
          if (result == null)
            throw new System.ApplicationException("Missing Reference");
          return result;
        }
      }

      /// <summary>
      /// Empty here; each of the eight concrete primitives overrides it to call
      /// visitor.Visit(this).
      /// </summary>
      public virtual void Accept(IPrimitiveVisitor visitor) {
      }

    }

    /// <summary>
    /// Class <c>Reference</c> extends <c>GeneratedSchemaBaseObject</c>.
    /// </summary>
    public class Reference : GeneratedSchemaBaseObject {

      public static Reference Make(CompositeInstance instance) {
        return new Reference(instance);
      }
      /// <summary>
      /// Key "reference" selects the base class, whose wrapper ignores reference visitors.
      /// </summary>
      public static Reference Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["reference"];
        instance.Name = "reference";
        return Reference.Make(instance);
      }

      protected Reference(CompositeInstance instance) : base(instance) {
      }

      /// <summary>
      /// Subclasses hide this Clone with their own, so the wrapper type returned follows the static
      /// type of the reference, as with Field.Clone.
      /// </summary>
      public Reference Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Accepts any Reference, so a ReferencesOne's content can be assigned into a
      /// ReferencesMany's instance without a type check here.
      /// </summary>
      public void Assign(Reference rhs) {
        _Instance.Assign(rhs._Instance);
      }

      protected static string N(string s) {
        return ParseLibrary.Utilities.Translation.ToPascal(s);
      }

      /// <summary>
      /// Text child "path_to_target", while FieldOfTarget below uses the symbol accessors; the two
      /// are stored and read independently.
      /// </summary>
      public string PathToTarget {
        get { return _Instance.GetString("path_to_target"); }
        set { _Instance.SetString("path_to_target", value); }
      }

      public bool PathToTarget_HasValue {
        get { return _Instance.Find("path_to_target") != null; }
      }

      public string FieldOfTarget {
        get { return _Instance.GetSymbol("field_of_target"); }
        set { _Instance.SetSymbol("field_of_target", value); }
      }

      public bool FieldOfTarget_HasValue {
        get { return _Instance.Find("field_of_target") != null; }
      }
      /// <summary>
      /// Empty in the base; ReferencesOne, ReferencesMany and ReferencesOneOrMore override it, and
      /// those are the wrappers Primitive._GetReference returns for their class names.
      /// </summary>
      public virtual void Accept(IReferenceVisitor visitor) {
      }

    }

    /// <summary>
    /// Class <c>ReferencesOne</c> extends <c>Reference</c>.
    /// </summary>
    public class ReferencesOne : Reference {

      public static ReferencesOne Make(CompositeInstance instance) {
        return new ReferencesOne(instance);
      }
      public static new ReferencesOne Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["references_one"];
        instance.Name = "references_one";
        return ReferencesOne.Make(instance);
      }

      protected ReferencesOne(CompositeInstance instance) : base(instance) {
      }

      public new ReferencesOne Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }
      /// <summary>
      /// Empty virtual hook; only the IReferenceVisitor override below dispatches.
      /// </summary>
      public virtual void Accept(IReferencesOneVisitor visitor) {
      }
      /// <summary>
      /// Double dispatch: this has the static type ReferencesOne here, so the call binds to the
      /// visitor's Visit overload that accepts ReferencesOne.
      /// </summary>
      public override void Accept(IReferenceVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>ReferencesMany</c> extends <c>Reference</c>.
    /// </summary>
    public class ReferencesMany : Reference {

      public static ReferencesMany Make(CompositeInstance instance) {
        return new ReferencesMany(instance);
      }
      public static new ReferencesMany Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["references_many"];
        instance.Name = "references_many";
        return ReferencesMany.Make(instance);
      }

      protected ReferencesMany(CompositeInstance instance) : base(instance) {
      }

      public new ReferencesMany Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }
      /// <summary>
      /// Empty virtual hook; dispatch happens only through IReferenceVisitor.
      /// </summary>
      public virtual void Accept(IReferencesManyVisitor visitor) {
      }
      /// <summary>
      /// Binds to the visitor's Visit overload that accepts ReferencesMany.
      /// </summary>
      public override void Accept(IReferenceVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>ReferencesOneOrMore</c> extends <c>Reference</c>.
    /// </summary>
    public class ReferencesOneOrMore : Reference {

      public static ReferencesOneOrMore Make(CompositeInstance instance) {
        return new ReferencesOneOrMore(instance);
      }
      public static new ReferencesOneOrMore Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["references_one_or_more"];
        instance.Name = "references_one_or_more";
        return ReferencesOneOrMore.Make(instance);
      }

      protected ReferencesOneOrMore(CompositeInstance instance) : base(instance) {
      }

      public new ReferencesOneOrMore Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }
      /// <summary>
      /// Empty virtual hook; dispatch happens only through IReferenceVisitor.
      /// </summary>
      public virtual void Accept(IReferencesOneOrMoreVisitor visitor) {
      }
      /// <summary>
      /// Binds to the visitor's Visit overload that accepts ReferencesOneOrMore.
      /// </summary>
      public override void Accept(IReferenceVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>String</c> extends <c>Primitive</c>.
    /// </summary>
    public class String : Primitive {

      /// <summary>
      /// Inside this namespace String names this class, so text values throughout are typed with
      /// the keyword string, which always means System.String.
      /// </summary>
      public static String Make(CompositeInstance instance) {
        return new String(instance);
      }
      public static new String Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["string"];
        instance.Name = "string";
        return String.Make(instance);
      }

      protected String(CompositeInstance instance) : base(instance) {
      }

      public new String Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Text stored under "default"; the other primitives reuse the same key with their own
      /// accessor (symbol, int, BigInteger, DateTime, Date, Time or bool), so the stored kind
      /// depends on the class.
      /// </summary>
      public string Default {
        get { return _Instance.GetString("default"); }
        set { _Instance.SetString("default", value); }
      }

      public bool Default_HasValue {
        get { return _Instance.Find("default") != null; }
      }

      /// <summary>
      /// Text child "pattern"; nothing here compiles or applies it.
      /// </summary>
      public string Pattern {
        get { return _Instance.GetString("pattern"); }
        set { _Instance.SetString("pattern", value); }
      }

      public bool Pattern_HasValue {
        get { return _Instance.Find("pattern") != null; }
      }

      /// <summary>
      /// Boolean child "expand"; Expand_HasValue tells an unset flag from a stored false.
      /// </summary>
      public bool Expand {
        get { return _Instance.GetBool("expand"); }
        set { _Instance.SetBool("expand", value); }
      }

      public bool Expand_HasValue {
        get { return _Instance.Find("expand") != null; }
      }
      public virtual void Accept(IStringVisitor visitor) {
      }

      /// <summary>
      /// Both inherited Accept overloads are overridden so a String reached as a Primitive or as a
      /// Field still lands on the visitor's String overload.
      /// </summary>
      public override void Accept(IPrimitiveVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>Symbol</c> extends <c>Primitive</c>.
    /// </summary>
    public class Symbol : Primitive {

      public static Symbol Make(CompositeInstance instance) {
        return new Symbol(instance);
      }
      public static new Symbol Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["symbol"];
        instance.Name = "symbol";
        return Symbol.Make(instance);
      }

      protected Symbol(CompositeInstance instance) : base(instance) {
      }

      public new Symbol Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Unlike String.Default, this default goes through the symbol accessors.
      /// </summary>
      public string Default {
        get { return _Instance.GetSymbol("default"); }
        set { _Instance.SetSymbol("default", value); }
      }

      public bool Default_HasValue {
        get { return _Instance.Find("default") != null; }
      }

      /// <summary>
      /// Separate boolean child "default_with_new_guid", stored independently of Default; nothing
      /// here generates a GUID or relates the two.
      /// </summary>
      public bool DefaultWithNewGuid {
        get { return _Instance.GetBool("default_with_new_guid"); }
        set { _Instance.SetBool("default_with_new_guid", value); }
      }

      public bool DefaultWithNewGuid_HasValue {
        get { return _Instance.Find("default_with_new_guid") != null; }
      }
      public virtual void Accept(ISymbolVisitor visitor) {
      }

      /// <summary>
      /// Same two-level dispatch as String: a Symbol seen as Primitive or as Field reaches the
      /// Symbol overload.
      /// </summary>
      public override void Accept(IPrimitiveVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>Int</c> extends <c>Primitive</c>.
    /// </summary>
    public class Int : Primitive {

      public static Int Make(CompositeInstance instance) {
        return new Int(instance);
      }
      public static new Int Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["int"];
        instance.Name = "int";
        return Int.Make(instance);
      }

      protected Int(CompositeInstance instance) : base(instance) {
      }

      public new Int Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Int32 values through GetInt and SetInt.
      /// </summary>
      public int Default {
        get { return _Instance.GetInt("default"); }
        set { _Instance.SetInt("default", value); }
      }

      public bool Default_HasValue {
        get { return _Instance.Find("default") != null; }
      }

      /// <summary>
      /// Minimum and Maximum are separate children with no ordering enforced here: setting Minimum
      /// to 10 and Maximum to 5 is stored as given, and Default is not checked against either
      /// bound.
      /// </summary>
      public int Minimum {
        get { return _Instance.GetInt("minimum"); }
        set { _Instance.SetInt("minimum", value); }
      }

      public bool Minimum_HasValue {
        get { return _Instance.Find("minimum") != null; }
      }

      public int Maximum {
        get { return _Instance.GetInt("maximum"); }
        set { _Instance.SetInt("maximum", value); }
      }

      public bool Maximum_HasValue {
        get { return _Instance.Find("maximum") != null; }
      }
      public virtual void Accept(IIntVisitor visitor) {
      }

      /// <summary>
      /// A bare Primitive wrapper around an int instance would not dispatch; only this Int wrapper
      /// does, which is why the class picked by Make matters.
      /// </summary>
      public override void Accept(IPrimitiveVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>BigInt</c> extends <c>Primitive</c>.
    /// </summary>
    public class BigInt : Primitive {

      public static BigInt Make(CompositeInstance instance) {
        return new BigInt(instance);
      }
      public static new BigInt Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["big_int"];
        instance.Name = "big_int";
        return BigInt.Make(instance);
      }

      protected BigInt(CompositeInstance instance) : base(instance) {
      }

      public new BigInt Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Same layout as Int but through BigInteger accessors, so default and bounds are not limited
      /// to the Int32 range of -2,147,483,648 to 2,147,483,647.
      /// </summary>
      public System.Numerics.BigInteger Default {
        get { return _Instance.GetBigInt("default"); }
        set { _Instance.SetBigInt("default", value); }
      }

      public bool Default_HasValue {
        get { return _Instance.Find("default") != null; }
      }

      /// <summary>
      /// As with Int, no ordering between Minimum, Maximum and Default is enforced here.
      /// </summary>
      public System.Numerics.BigInteger Minimum {
        get { return _Instance.GetBigInt("minimum"); }
        set { _Instance.SetBigInt("minimum", value); }
      }

      public bool Minimum_HasValue {
        get { return _Instance.Find("minimum") != null; }
      }

      public System.Numerics.BigInteger Maximum {
        get { return _Instance.GetBigInt("maximum"); }
        set { _Instance.SetBigInt("maximum", value); }
      }

      public bool Maximum_HasValue {
        get { return _Instance.Find("maximum") != null; }
      }
      public virtual void Accept(IBigIntVisitor visitor) {
      }

      public override void Accept(IPrimitiveVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>DateTime</c> extends <c>Primitive</c>.
    /// </summary>
    public class DateTime : Primitive {

      /// <summary>
      /// Inside this namespace DateTime names this class, so the stored value is written as
      /// System.DateTime.
      /// </summary>
      public static DateTime Make(CompositeInstance instance) {
        return new DateTime(instance);
      }
      public static new DateTime Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["date_time"];
        instance.Name = "date_time";
        return DateTime.Make(instance);
      }

      protected DateTime(CompositeInstance instance) : base(instance) {
      }

      public new DateTime Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      public System.DateTime Default {
        get { return _Instance.GetDateTime("default"); }
        set { _Instance.SetDateTime("default", value); }
      }

      /// <summary>
      /// Reads "default" again through GetDateTime and formats it as yyyy-MM-ddTHH:mm:ss: 24-hour
      /// clock, whole seconds, no fraction or offset, and T copied as a literal. It does not
      /// consult Default_HasValue, so it formats whatever GetDateTime returns when the child is
      /// absent.
      /// </summary>
      public string DefaultAsString {
        get { return _Instance.GetDateTime("default").ToString("yyyy-MM-ddTHH:mm:ss"); }
      }

      public bool Default_HasValue {
        get { return _Instance.Find("default") != null; }
      }
      public virtual void Accept(IDateTimeVisitor visitor) {
      }

      public override void Accept(IPrimitiveVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>Date</c> extends <c>Primitive</c>.
    /// </summary>
    public class Date : Primitive {

      /// <summary>
      /// Date here names this class, so the default is typed as ParseLibrary.Utilities.Date in
      /// full.
      /// </summary>
      public static Date Make(CompositeInstance instance) {
        return new Date(instance);
      }
      public static new Date Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["date"];
        instance.Name = "date";
        return Date.Make(instance);
      }

      protected Date(CompositeInstance instance) : base(instance) {
      }

      public new Date Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Uses the library's own Date type through GetDate and SetDate rather than System.DateTime.
      /// </summary>
      public ParseLibrary.Utilities.Date Default {
        get { return _Instance.GetDate("default"); }
        set { _Instance.SetDate("default", value); }
      }

      public bool Default_HasValue {
        get { return _Instance.Find("default") != null; }
      }
      public virtual void Accept(IDateVisitor visitor) {
      }

      public override void Accept(IPrimitiveVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>Time</c> extends <c>Primitive</c>.
    /// </summary>
    public class Time : Primitive {

      /// <summary>
      /// Time here names this class, so the default is typed as ParseLibrary.Utilities.Time in
      /// full.
      /// </summary>
      public static Time Make(CompositeInstance instance) {
        return new Time(instance);
      }
      public static new Time Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["time"];
        instance.Name = "time";
        return Time.Make(instance);
      }

      protected Time(CompositeInstance instance) : base(instance) {
      }

      public new Time Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Uses the library's own Time type through GetTime and SetTime.
      /// </summary>
      public ParseLibrary.Utilities.Time Default {
        get { return _Instance.GetTime("default"); }
        set { _Instance.SetTime("default", value); }
      }

      public bool Default_HasValue {
        get { return _Instance.Find("default") != null; }
      }
      public virtual void Accept(ITimeVisitor visitor) {
      }

      public override void Accept(IPrimitiveVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>Bool</c> extends <c>Primitive</c>.
    /// </summary>
    public class Bool : Primitive {

      public static Bool Make(CompositeInstance instance) {
        return new Bool(instance);
      }
      public static new Bool Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["bool"];
        instance.Name = "bool";
        return Bool.Make(instance);
      }

      protected Bool(CompositeInstance instance) : base(instance) {
      }

      public new Bool Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// A bool default; Default_HasValue is the only way here to know whether a default was stored
      /// at all.
      /// </summary>
      public bool Default {
        get { return _Instance.GetBool("default"); }
        set { _Instance.SetBool("default", value); }
      }

      public bool Default_HasValue {
        get { return _Instance.Find("default") != null; }
      }
      public virtual void Accept(IBoolVisitor visitor) {
      }

      public override void Accept(IPrimitiveVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>Object</c> extends <c>Field</c>.
    /// </summary>
    public class Object : Field {

      /// <summary>
      /// Base of One, Optional, Many and OneOrMore, which add nothing but visitor dispatch; a bare
      /// Object wrapper overrides neither Accept, so it ignores both field and object visitors.
      /// </summary>
      public static Object Make(CompositeInstance instance) {
        return new Object(instance);
      }
      public static new Object Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["object"];
        instance.Name = "object";
        return Object.Make(instance);
      }

      protected Object(CompositeInstance instance) : base(instance) {
      }

      public new Object Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Symbol child "class_name", stored independently of Name below.
      /// </summary>
      public string ClassName {
        get { return _Instance.GetSymbol("class_name"); }
        set { _Instance.SetSymbol("class_name", value); }
      }

      public bool ClassName_HasValue {
        get { return _Instance.Find("class_name") != null; }
      }

      public string Name {
        get { return _Instance.GetSymbol("name"); }
        set { _Instance.SetSymbol("name", value); }
      }

      public bool Name_HasValue {
        get { return _Instance.Find("name") != null; }
      }
      /// <summary>
      /// Empty hook; the four subclasses override it together with the field-visitor overload.
      /// </summary>
      public virtual void Accept(IObjectVisitor visitor) {
      }

    }

    /// <summary>
    /// Class <c>One</c> extends <c>Object</c>.
    /// </summary>
    public class One : Object {

      public static One Make(CompositeInstance instance) {
        return new One(instance);
      }
      public static new One Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["one"];
        instance.Name = "one";
        return One.Make(instance);
      }

      protected One(CompositeInstance instance) : base(instance) {
      }

      public new One Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }
      public virtual void Accept(IOneVisitor visitor) {
      }

      /// <summary>
      /// Binds to the visitor's Visit overload for One; the field-visitor override below does the
      /// same when One is reached as a Field.
      /// </summary>
      public override void Accept(IObjectVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>Optional</c> extends <c>Object</c>.
    /// </summary>
    public class Optional : Object {

      public static Optional Make(CompositeInstance instance) {
        return new Optional(instance);
      }
      public static new Optional Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["optional"];
        instance.Name = "optional";
        return Optional.Make(instance);
      }

      protected Optional(CompositeInstance instance) : base(instance) {
      }

      public new Optional Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }
      public virtual void Accept(IOptionalVisitor visitor) {
      }

      /// <summary>
      /// Binds to the visitor's Visit overload for Optional, the class, not the Optional boolean
      /// properties on Primitive and Enum.
      /// </summary>
      public override void Accept(IObjectVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>Many</c> extends <c>Object</c>.
    /// </summary>
    public class Many : Object {

      public static Many Make(CompositeInstance instance) {
        return new Many(instance);
      }
      public static new Many Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["many"];
        instance.Name = "many";
        return Many.Make(instance);
      }

      protected Many(CompositeInstance instance) : base(instance) {
      }

      public new Many Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }
      public virtual void Accept(IManyVisitor visitor) {
      }

      /// <summary>
      /// Binds to the visitor's Visit overload for Many.
      /// </summary>
      public override void Accept(IObjectVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>OneOrMore</c> extends <c>Object</c>.
    /// </summary>
    public class OneOrMore : Object {

      public static OneOrMore Make(CompositeInstance instance) {
        return new OneOrMore(instance);
      }
      public static new OneOrMore Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["one_or_more"];
        instance.Name = "one_or_more";
        return OneOrMore.Make(instance);
      }

      protected OneOrMore(CompositeInstance instance) : base(instance) {
      }

      public new OneOrMore Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }
      public virtual void Accept(IOneOrMoreVisitor visitor) {
      }

      /// <summary>
      /// Binds to the visitor's Visit overload for OneOrMore.
      /// </summary>
      public override void Accept(IObjectVisitor visitor) {
        visitor.Visit(this);
      }
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }

    /// <summary>
    /// Class <c>Enum</c> extends <c>Field</c>.
    /// </summary>
    public class Enum : Field {

      /// <summary>
      /// Enum here names this class, shadowing System.Enum within this namespace.
      /// </summary>
      public static Enum Make(CompositeInstance instance) {
        return new Enum(instance);
      }
      public static new Enum Make(GeneratedSchemaBaseObject obj) {
        CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
        instance.OfSpecificClass = obj.Schema.Classes["enum"];
        instance.Name = "enum";
        return Enum.Make(instance);
      }

      protected Enum(CompositeInstance instance) : base(instance) {
      }

      public new Enum Clone() {
        return Make((CompositeInstance)_Instance.Clone());
      }

      /// <summary>
      /// Symbol child "enum_def_name"; nothing here resolves it to a definition.
      /// </summary>
      public string EnumDefName {
        get { return _Instance.GetSymbol("enum_def_name"); }
        set { _Instance.SetSymbol("enum_def_name", value); }
      }

      public bool EnumDefName_HasValue {
        get { return _Instance.Find("enum_def_name") != null; }
      }

      public string Name {
        get { return _Instance.GetSymbol("name"); }
        set { _Instance.SetSymbol("name", value); }
      }

      public bool Name_HasValue {
        get { return _Instance.Find("name") != null; }
      }

      /// <summary>
      /// Symbol default; nothing here checks it against the values of the named enum.
      /// </summary>
      public string Default {
        get { return _Instance.GetSymbol("default"); }
        set { _Instance.SetSymbol("default", value); }
      }

      public bool Default_HasValue {
        get { return _Instance.Find("default") != null; }
      }

      /// <summary>
      /// Same independent Required and Optional pair as Primitive. Enum derives from Field, not
      /// Primitive, so it declares its own copies.
      /// </summary>
      public bool Required {
        get { return _Instance.GetBool("required"); }
        set { _Instance.SetBool("required", value); }
      }

      public bool Required_HasValue {
        get { return _Instance.Find("required") != null; }
      }

      public bool Optional {
        get { return _Instance.GetBool("optional"); }
        set { _Instance.SetBool("optional", value); }
      }

      public bool Optional_HasValue {
        get { return _Instance.Find("optional") != null; }
      }
      /// <summary>
      /// Empty virtual hook, like the other class-specific overloads.
      /// </summary>
      public virtual void Accept(IEnumVisitor visitor) {
      }

      /// <summary>
      /// Enum's only dispatch is through IFieldVisitor, since no intermediate visitor sits between
      /// it and Field.
      /// </summary>
      public override void Accept(IFieldVisitor visitor) {
        visitor.Visit(this);
      }
    }
}
