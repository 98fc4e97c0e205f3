/*
 * Typed wrappers over schema nodes: every class keeps a CompositeInstance in _Instance and reads
 * or writes named fields on it. The date, time, string and set classes add at most a few fields
 * and override their base class's visitor Accept to call visitor.Visit(this). SuSwitchBase holds a
 * prop_name, a list of su_case children and an optional su_default child, which SuSwitch and
 * SuSwitchCsv inherit. Objects come from the Make factories: one wraps an existing node, and the
 * other builds a fresh node tagged with a schema class and name. Most field properties are paired
 * with a _HasValue flag that checks whether the node holds that field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ParseLibrary;

namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent {
    /// <summary>
    /// Adds no fields to SuMapProp; what sets it apart is its type, which lets an ISuMapPropVisitor
    /// pick a separate Visit overload for su_map_time nodes.
    /// </summary>
    public class SuMapTime : SuMapProp {

        /// <summary>
        /// Wraps the node as given, without checking its class, so a node of another schema class
        /// still comes back typed as SuMapTime.
        /// </summary>
        public static SuMapTime Make(CompositeInstance instance) { return new SuMapTime(instance); }
        /// <summary>
        /// Only obj's Field and Schema are read. The new node gets the same Field, its class comes
        /// from Schema.Classes under the key su_map_time, and its Name is set to that same text.
        /// None of obj's field values are passed in, so the result starts with only what the
        /// CompositeInstance constructor gives it.
        /// </summary>
        public static SuMapTime Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_map_time"]; instance.Name = "su_map_time"; return Make(instance); }

        /// <summary>
        /// Protected, so outside code creates objects through the Make overloads instead of calling
        /// new directly.
        /// </summary>
        protected SuMapTime(CompositeInstance instance) : base(instance) {
        }

        public SuMapTime Clone() {
            // Wraps whatever _Instance.Clone returns; the cast throws InvalidCastException if that
            // result is not a CompositeInstance.
            return Make((CompositeInstance)_Instance.Clone());
        }
        /// <summary>
        /// Overload that takes the class's own visitor interface. It is virtual with an empty body
        /// here, so calling it on a plain SuMapTime returns without touching the visitor unless a
        /// subclass overrides it.
        /// </summary>
        public virtual void Accept(ISuMapTimeVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            // Here this has the static type SuMapTime, so the compiler binds to the Visit overload
            // that best fits SuMapTime. Every subclass repeats this override so that each one
            // reaches its own overload instead of a shared one.
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern as SuMapTime, bound to the su_dec_time_locale schema class.
    /// </summary>
    public class SuDecTimeLocale : SuMapProp {

        public static SuDecTimeLocale Make(CompositeInstance instance) { return new SuDecTimeLocale(instance); }
        /// <summary>
        /// Looks up su_dec_time_locale in obj.Schema.Classes and gives the new node that name.
        /// </summary>
        public static SuDecTimeLocale Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_dec_time_locale"]; instance.Name = "su_dec_time_locale"; return Make(instance); }

        protected SuDecTimeLocale(CompositeInstance instance) : base(instance) {
        }

        public SuDecTimeLocale Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuDecTimeLocaleVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for the su_inc_time_locale schema class.
    /// </summary>
    public class SuIncTimeLocale : SuMapProp {

        public static SuIncTimeLocale Make(CompositeInstance instance) { return new SuIncTimeLocale(instance); }
        public static SuIncTimeLocale Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_inc_time_locale"]; instance.Name = "su_inc_time_locale"; return Make(instance); }

        protected SuIncTimeLocale(CompositeInstance instance) : base(instance) {
        }

        public SuIncTimeLocale Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuIncTimeLocaleVisitor visitor) {
        }
        /// <summary>
        /// Dispatches as an SuIncTimeLocale, which selects that type's Visit overload on
        /// ISuMapPropVisitor.
        /// </summary>
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_map_time_locale.
    /// </summary>
    public class SuMapTimeLocale : SuMapProp {

        public static SuMapTimeLocale Make(CompositeInstance instance) { return new SuMapTimeLocale(instance); }
        public static SuMapTimeLocale Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_map_time_locale"]; instance.Name = "su_map_time_locale"; return Make(instance); }

        protected SuMapTimeLocale(CompositeInstance instance) : base(instance) {
        }

        public SuMapTimeLocale Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuMapTimeLocaleVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_dec_date; it has no fields of its own.
    /// </summary>
    public class SuDecDate : SuMapProp {

        public static SuDecDate Make(CompositeInstance instance) { return new SuDecDate(instance); }
        public static SuDecDate Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_dec_date"]; instance.Name = "su_dec_date"; return Make(instance); }

        protected SuDecDate(CompositeInstance instance) : base(instance) {
        }

        public SuDecDate Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuDecDateVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_inc_date.
    /// </summary>
    public class SuIncDate : SuMapProp {

        public static SuIncDate Make(CompositeInstance instance) { return new SuIncDate(instance); }
        public static SuIncDate Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_inc_date"]; instance.Name = "su_inc_date"; return Make(instance); }

        protected SuIncDate(CompositeInstance instance) : base(instance) {
        }

        public SuIncDate Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuIncDateVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_map_date.
    /// </summary>
    public class SuMapDate : SuMapProp {

        public static SuMapDate Make(CompositeInstance instance) { return new SuMapDate(instance); }
        public static SuMapDate Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_map_date"]; instance.Name = "su_map_date"; return Make(instance); }

        protected SuMapDate(CompositeInstance instance) : base(instance) {
        }

        public SuMapDate Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuMapDateVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_dec_date_time.
    /// </summary>
    public class SuDecDateTime : SuMapProp {

        public static SuDecDateTime Make(CompositeInstance instance) { return new SuDecDateTime(instance); }
        public static SuDecDateTime Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_dec_date_time"]; instance.Name = "su_dec_date_time"; return Make(instance); }

        protected SuDecDateTime(CompositeInstance instance) : base(instance) {
        }

        public SuDecDateTime Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuDecDateTimeVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_inc_date_time.
    /// </summary>
    public class SuIncDateTime : SuMapProp {

        public static SuIncDateTime Make(CompositeInstance instance) { return new SuIncDateTime(instance); }
        public static SuIncDateTime Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_inc_date_time"]; instance.Name = "su_inc_date_time"; return Make(instance); }

        protected SuIncDateTime(CompositeInstance instance) : base(instance) {
        }

        public SuIncDateTime Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuIncDateTimeVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_map_date_time.
    /// </summary>
    public class SuMapDateTime : SuMapProp {

        public static SuMapDateTime Make(CompositeInstance instance) { return new SuMapDateTime(instance); }
        public static SuMapDateTime Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_map_date_time"]; instance.Name = "su_map_date_time"; return Make(instance); }

        protected SuMapDateTime(CompositeInstance instance) : base(instance) {
        }

        public SuMapDateTime Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuMapDateTimeVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_dec_universal_date_time.
    /// </summary>
    public class SuDecUniversalDateTime : SuMapProp {

        public static SuDecUniversalDateTime Make(CompositeInstance instance) { return new SuDecUniversalDateTime(instance); }
        public static SuDecUniversalDateTime Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_dec_universal_date_time"]; instance.Name = "su_dec_universal_date_time"; return Make(instance); }

        protected SuDecUniversalDateTime(CompositeInstance instance) : base(instance) {
        }

        public SuDecUniversalDateTime Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuDecUniversalDateTimeVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_inc_universal_date_time.
    /// </summary>
    public class SuIncUniversalDateTime : SuMapProp {

        public static SuIncUniversalDateTime Make(CompositeInstance instance) { return new SuIncUniversalDateTime(instance); }
        public static SuIncUniversalDateTime Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_inc_universal_date_time"]; instance.Name = "su_inc_universal_date_time"; return Make(instance); }

        protected SuIncUniversalDateTime(CompositeInstance instance) : base(instance) {
        }

        public SuIncUniversalDateTime Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuIncUniversalDateTimeVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_map_universal_date_time.
    /// </summary>
    public class SuMapUniversalDateTime : SuMapProp {

        public static SuMapUniversalDateTime Make(CompositeInstance instance) { return new SuMapUniversalDateTime(instance); }
        public static SuMapUniversalDateTime Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_map_universal_date_time"]; instance.Name = "su_map_universal_date_time"; return Make(instance); }

        protected SuMapUniversalDateTime(CompositeInstance instance) : base(instance) {
        }

        public SuMapUniversalDateTime Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuMapUniversalDateTimeVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Same pattern, for su_map_string; like the date and time classes, it adds no fields.
    /// </summary>
    public class SuMapString : SuMapProp {

        public static SuMapString Make(CompositeInstance instance) { return new SuMapString(instance); }
        public static SuMapString Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_map_string"]; instance.Name = "su_map_string"; return Make(instance); }

        protected SuMapString(CompositeInstance instance) : base(instance) {
        }

        public SuMapString Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuMapStringVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// SuMapProp variant that also carries two string fields, old_value and new_value, stored on
    /// the wrapped node.
    /// </summary>
    public class SuMapStringReplace : SuMapProp {

        public static SuMapStringReplace Make(CompositeInstance instance) { return new SuMapStringReplace(instance); }
        public static SuMapStringReplace Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_map_string_replace"]; instance.Name = "su_map_string_replace"; return Make(instance); }

        protected SuMapStringReplace(CompositeInstance instance) : base(instance) {
        }

        public SuMapStringReplace Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        
        /// <summary>
        /// The getter passes the key old_value to GetString and the setter passes it to SetString,
        /// so the value lives in the node and not in this object. Two wrappers over the same node
        /// therefore see the same value.
        /// </summary>
        public string OldValue { get { return _Instance.GetString("old_value"); } set { _Instance.SetString("old_value", value, false); } }

        /// <summary>
        /// True when Find locates an old_value field on the node. Use it to tell an absent field
        /// apart from whatever GetString returns for one.
        /// </summary>
        public bool OldValue_HasValue { get { return _Instance.Find("old_value") != null; } }
        
        /// <summary>
        /// Stored under the key new_value in the same way as OldValue.
        /// </summary>
        public string NewValue { get { return _Instance.GetString("new_value"); } set { _Instance.SetString("new_value", value, false); } }

        /// <summary>
        /// Checks the node for new_value independently of old_value, so either field can be present
        /// without the other.
        /// </summary>
        public bool NewValue_HasValue { get { return _Instance.Find("new_value") != null; } }

        public virtual void Accept(ISuMapStringReplaceVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// SuMapProp variant with a single string field, token.
    /// </summary>
    public class SuMapStringList : SuMapProp {

        public static SuMapStringList Make(CompositeInstance instance) { return new SuMapStringList(instance); }
        public static SuMapStringList Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_map_string_list"]; instance.Name = "su_map_string_list"; return Make(instance); }

        protected SuMapStringList(CompositeInstance instance) : base(instance) {
        }

        public SuMapStringList Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        
        /// <summary>
        /// Reads and writes the token field on the wrapped node through GetString and SetString.
        /// </summary>
        public string Token { get { return _Instance.GetString("token"); } set { _Instance.SetString("token", value, false); } }

        /// <summary>
        /// True only when Find locates a token field on the node.
        /// </summary>
        public bool Token_HasValue { get { return _Instance.Find("token") != null; } }

        public virtual void Accept(ISuMapStringListVisitor visitor) {
        }
        public override void Accept(ISuMapPropVisitor visitor) {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Derives from SuSetProp, so it dispatches through ISuSetPropVisitor rather than
    /// ISuMapPropVisitor.
    /// </summary>
    public class SuSetBool : SuSetProp {

        public static SuSetBool Make(CompositeInstance instance) { return new SuSetBool(instance); }
        public static SuSetBool Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_set_bool"]; instance.Name = "su_set_bool"; return Make(instance); }

        protected SuSetBool(CompositeInstance instance) : base(instance) {
        }

        public SuSetBool Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        
        /// <summary>
        /// Stored as a boolean field named value, through GetBool and SetBool instead of the string
        /// accessors.
        /// </summary>
        public bool Value { get { return _Instance.GetBool("value"); } set { _Instance.SetBool("value", value, false); } }

        /// <summary>
        /// Since Value is a bool, this flag is the way to tell a stored false apart from a missing
        /// field.
        /// </summary>
        public bool Value_HasValue { get { return _Instance.Find("value") != null; } }

        public virtual void Accept(ISuSetBoolVisitor visitor) {
        }
        public override void Accept(ISuSetPropVisitor visitor) {
            // Binds to the Visit overload that fits SuSetBool on ISuSetPropVisitor.
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// SuSetProp variant whose value field is held as a symbol.
    /// </summary>
    public class SuSetEnum : SuSetProp {

        public static SuSetEnum Make(CompositeInstance instance) { return new SuSetEnum(instance); }
        public static SuSetEnum Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_set_enum"]; instance.Name = "su_set_enum"; return Make(instance); }

        protected SuSetEnum(CompositeInstance instance) : base(instance) {
        }

        public SuSetEnum Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        
        /// <summary>
        /// Uses GetSymbol and SetSymbol, so the value is written as a symbol even though it is
        /// exposed as a string.
        /// </summary>
        public string Value { get { return _Instance.GetSymbol("value"); } set { _Instance.SetSymbol("value", value, false); } }

        public bool Value_HasValue { get { return _Instance.Find("value") != null; } }

        public virtual void Accept(ISuSetEnumVisitor visitor) {
        }
        public override void Accept(ISuSetPropVisitor visitor) {
            // Binds to the SuSetEnum overload on ISuSetPropVisitor.
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Wraps a su_set_string node. It derives directly from IxralioComponentBaseObject, so it has
    /// no base-visitor Accept override. Only the empty Accept below exists, and it dispatches
    /// nothing.
    /// </summary>
    public class SuSetString : IxralioComponentBaseObject {

        /// <summary>
        /// Wraps an existing node without checking that its class is su_set_string.
        /// </summary>
        public static SuSetString Make(CompositeInstance instance) { return new SuSetString(instance); }
        /// <summary>
        /// Builds a fresh node that shares obj's Field and is tagged with the su_set_string class
        /// from obj.Schema.
        /// </summary>
        public static SuSetString Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_set_string"]; instance.Name = "su_set_string"; return Make(instance); }

        protected SuSetString(CompositeInstance instance) : base(instance) {
        }

        public SuSetString Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        /// <summary>
        /// Hands the work to the node's Assign, passing rhs's node. A null rhs throws
        /// NullReferenceException when rhs._Instance is read.
        /// </summary>
        public void Assign(SuSetString rhs) {
            _Instance.Assign(rhs._Instance);
        }
        /// <summary>
        /// Passes the text to Translation.ToPascal and returns its result.
        /// </summary>
        protected static string N(string s) { return ParseLibrary.Utilities.Translation.ToPascal(s); }
        
        /// <summary>
        /// String field eca_name on the wrapped node; EcaName_HasValue reports whether the node has
        /// it.
        /// </summary>
        public string EcaName { get { return _Instance.GetString("eca_name"); } set { _Instance.SetString("eca_name", value, false); } }

        public bool EcaName_HasValue { get { return _Instance.Find("eca_name") != null; } }
        
        /// <summary>
        /// String field value, read and written through GetString and SetString, unlike SuSetEnum's
        /// symbol field of the same name.
        /// </summary>
        public string Value { get { return _Instance.GetString("value"); } set { _Instance.SetString("value", value, false); } }

        public bool Value_HasValue { get { return _Instance.Find("value") != null; } }

        public virtual void Accept(ISuSetStringVisitor visitor) {
        }
    }

    /// <summary>
    /// Base switch node: prop_name, any number of su_case children and at most one su_default
    /// child. SuSwitch and SuSwitchCsv inherit all three.
    /// </summary>
    public class SuSwitchBase : IxralioComponentBaseObject {

        public static SuSwitchBase Make(CompositeInstance instance) { return new SuSwitchBase(instance); }
        /// <summary>
        /// Creates a detached node tagged with su_switch_base, sharing only obj's Field.
        /// </summary>
        public static SuSwitchBase Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_switch_base"]; instance.Name = "su_switch_base"; return Make(instance); }

        protected SuSwitchBase(CompositeInstance instance) : base(instance) {
        }

        public SuSwitchBase Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        /// <summary>
        /// Hands the copy to the node's Assign; rhs must be non-null, because rhs._Instance is read
        /// first.
        /// </summary>
        public void Assign(SuSwitchBase rhs) {
            _Instance.Assign(rhs._Instance);
        }
        protected static string N(string s) { return ParseLibrary.Utilities.Translation.ToPascal(s); }
        
        /// <summary>
        /// String field prop_name on the wrapped node.
        /// </summary>
        public string PropName { get { return _Instance.GetString("prop_name"); } set { _Instance.SetString("prop_name", value, false); } }

        public bool PropName_HasValue { get { return _Instance.Find("prop_name") != null; } }
        
        /// <summary>
        /// Lazy sequence: each enumeration walks Children again, keeps only CompositeInstance
        /// children whose Field name is su_case, and wraps them in new SuCase objects in child
        /// order. Both switch branches call SuCase.Make, so every class name yields an SuCase. The
        /// fully qualified type name keeps the reference pointing at the type, not at this
        /// property.
        /// </summary>
        public IEnumerable<SuCase> SuCase { get {foreach (CompositeInstance x in _Instance.Children.OfType<CompositeInstance>().Where((x) => x.Field.Name == "su_case")) {switch (x.OfSpecificClass.Name) { case "su_case": yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuCase.Make(x); break; default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuCase.Make(x); break; }}} }
        public void ClearAllSuCase() {
            // Removes every child whose Field name is su_case. This includes children that are not
            // CompositeInstance, which the SuCase getter skips.
            _Instance.Children.RemoveAll((Instance x) => x.Field.Name == "su_case");
        }
        public SuCase AddSuCase() {
            // Adds a new su_case child through AddNewChild and wraps it. The cast throws
            // InvalidCastException if AddNewChild returns something other than a
            // CompositeInstance.
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuCase.Make((CompositeInstance)_Instance.AddNewChild("su_case", null));
        }

        
        /// <summary>
        /// Write-only. Null removes the su_default child. Any other value fetches or creates that
        /// child and copies value's node into it with Assign, so the child held here stays in place
        /// and value's node is not inserted. Read it through the three accessors below.
        /// </summary>
        public SuDefault SuDefault { set { if (value == null) { _Instance.Remove("su_default"); } else {_Instance.GetComposite("su_default", true).Assign(value._Instance);} } }
        /// <summary>
        /// Shared lookup for the three accessors. With createIfMissing false, a missing child
        /// returns null. With true, GetComposite is asked to create the child first.
        /// </summary>
        private SuDefault _GetSuDefault(bool createIfMissing) {
            CompositeInstance instance = _Instance.GetComposite("su_default", createIfMissing);
            if (instance == null) { return null; }
            // Both branches produce an SuDefault. SuDefault resolves to the type here, not to the
            // same-named property, because C# allows a member to share its name with its type.
            switch (instance.OfSpecificClass.Name) { case "su_default": return SuDefault.Make(instance); default: return SuDefault.Make(instance); }
        }
        /// <summary>
        /// Returns null when the node has no su_default child and adds nothing.
        /// </summary>
        public SuDefault SuDefault_NullIfMissing { get { return _GetSuDefault(false); } }
        /// <summary>
        /// Creates the child if needed. If the lookup still gives null, it throws
        /// ApplicationException instead of returning null.
        /// </summary>
        public SuDefault SuDefault_CreateIfMissing() { SuDefault result = _GetSuDefault(true); if (result == null) { throw new ApplicationException("Failed to create SuDefault"); } return result; }
        /// <summary>
        /// Never creates the child. It throws ApplicationException when su_default is missing, for
        /// callers that require it.
        /// </summary>
        public SuDefault SuDefault_ThrowIfMissing { get { SuDefault result = _GetSuDefault(false); if (result == null) { throw new ApplicationException("Missing SuDefault"); } return result; } }
        /// <summary>
        /// Virtual overload for ISuSwitchBaseVisitor with an empty body here; SuSwitch and
        /// SuSwitchCsv override it to dispatch.
        /// </summary>
        public virtual void Accept(ISuSwitchBaseVisitor visitor) {
        }
    }

    /// <summary>
    /// Switch node tagged su_switch. It inherits prop_name, the su_case list and su_default from
    /// SuSwitchBase.
    /// </summary>
    public class SuSwitch : SuSwitchBase {

        public static SuSwitch Make(CompositeInstance instance) { return new SuSwitch(instance); }
        public static SuSwitch Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_switch"]; instance.Name = "su_switch"; return Make(instance); }

        protected SuSwitch(CompositeInstance instance) : base(instance) {
        }

        public SuSwitch Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuSwitchVisitor visitor) {
        }
        public override void Accept(ISuSwitchBaseVisitor visitor) {
            // Because this is typed as SuSwitch here, the SuSwitch overload on
            // ISuSwitchBaseVisitor is chosen.
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Switch node tagged su_switch_csv, with the same inherited fields as SuSwitch.
    /// </summary>
    public class SuSwitchCsv : SuSwitchBase {

        public static SuSwitchCsv Make(CompositeInstance instance) { return new SuSwitchCsv(instance); }
        /// <summary>
        /// Gives the fresh node the su_switch_csv class from obj.Schema, sharing only obj's Field.
        /// </summary>
        public static SuSwitchCsv Make(IxralioComponentBaseObject obj) { CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null); instance.OfSpecificClass = obj.Schema.Classes["su_switch_csv"]; instance.Name = "su_switch_csv"; return Make(instance); }

        protected SuSwitchCsv(CompositeInstance instance) : base(instance) {
        }

        public SuSwitchCsv Clone() {
            return Make((CompositeInstance)_Instance.Clone());
        }
        public virtual void Accept(ISuSwitchCsvVisitor visitor) {
        }
        public override void Accept(ISuSwitchBaseVisitor visitor) {
            // Binds to the SuSwitchCsv overload on ISuSwitchBaseVisitor, so visitors can tell this
            // apart from SuSwitch.
            visitor.Visit(this);
        }
    }
}
