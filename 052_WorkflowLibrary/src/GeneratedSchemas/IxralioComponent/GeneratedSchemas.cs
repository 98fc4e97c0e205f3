/*
 * Typed wrappers around ParseLibrary.CompositeInstance nodes for schema-upgrade operations
 * (su_case, su_default, schema_upgrade with its su_also_upgrades children) and for task creation
 * (su_create_task with su_task_map_prop and su_task_set_prop children). Each wrapper keeps its
 * node in the inherited _Instance. String properties read and write named fields through GetString
 * and SetString, and each *_HasValue checks with Find whether the field is present. Repeated
 * children are picked out of _Instance.Children by field name, wrapped when enumerated, appended
 * with AddNewChild and removed with RemoveAll. The three SuOperations subclasses route visitors
 * through the Accept(ISuOperationsVisitor) override.
 */
using ParseLibrary.Utilities;
using System.Linq;

namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    /// <summary>
    /// An instance of class: su_case
    /// Extending SuOperations
    /// </summary>
    public class SuCase : SuOperations
    {
        /// <summary>
        /// Passes the given node straight to the protected constructor and sets no class or name on
        /// it, so the caller must supply a node that already describes su_case.
        /// </summary>
        public static SuCase Make(ParseLibrary.CompositeInstance instance)
        {
            return new SuCase(instance);
        }

        public static SuCase Make(IxralioComponentBaseObject obj)
        {
            // Builds an empty node that takes only obj's Field, with null as the second argument;
            // no field values or children come from obj.
            var lhs = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            // The class is looked up by its literal schema name in obj's own Schema, so the new
            // node belongs to the same schema as obj.
            lhs.OfSpecificClass = obj.Schema.Classes["su_case"];
            lhs.Name = "su_case";

            // Class and name are set before wrapping, so the returned SuCase never sees a node
            // that lacks them.
            return Make(lhs);
        }

        protected SuCase(ParseLibrary.CompositeInstance instance) : base(instance) {}

        public SuCase Clone()
        {
            // Clones the node and casts the result back to CompositeInstance before wrapping it;
            // the cast throws InvalidCastException if Clone returns any other type.
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        /// <summary>
        /// Contained in class: su_case
        /// </summary>
        public string PropName { get { return _Instance.GetString("prop_name"); } set { _Instance.SetString("prop_name", value); } }

        /// <summary>
        /// True only when Find returns a node for prop_name, which lets a caller tell an absent
        /// field from whatever GetString returns for it.
        /// </summary>
        public bool PropName_HasValue { get { return _Instance.Find("prop_name") != null; } }

        /// <summary>
        /// The body is empty, so passing an ISuCaseVisitor does nothing; only the
        /// ISuOperationsVisitor overload below calls into a visitor.
        /// </summary>
        public virtual void Accept(ISuCaseVisitor visitor)
        {
        }

        public override void Accept(ISuOperationsVisitor visitor)
        {
            // Here this has the static type SuCase, so the compiler binds the Visit overload for
            // SuCase. This is how one visitor tells the operation kinds apart.
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// An instance of class: su_default
    /// Extending SuOperations
    /// </summary>
    public class SuDefault : SuOperations
    {
        public static SuDefault Make(ParseLibrary.CompositeInstance instance)
        {
            return new SuDefault(instance);
        }

        public static SuDefault Make(IxralioComponentBaseObject obj)
        {
            var lhs = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            // Same construction as SuCase.Make(obj), but the node is tagged su_default.
            lhs.OfSpecificClass = obj.Schema.Classes["su_default"];
            lhs.Name = "su_default";

            return Make(lhs);
        }

        protected SuDefault(ParseLibrary.CompositeInstance instance) : base(instance) {}

        public SuDefault Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }


        /// <summary>
        /// Empty body, like the other class-specific Accept overloads in this file.
        /// </summary>
        public virtual void Accept(ISuDefaultVisitor visitor)
        {
        }

        public override void Accept(ISuOperationsVisitor visitor)
        {
            // Binds the Visit overload for SuDefault, because this has the static type SuDefault.
            visitor.Visit(this);
        }

    }

    /// <summary>
    /// An instance of class: schema_upgrade
    /// Extending WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuOperations
    /// </summary>
    public class SchemaUpgrade : SuOperations
    {
        public static SchemaUpgrade Make(ParseLibrary.CompositeInstance instance)
        {
            return new SchemaUpgrade(instance);
        }

        public static SchemaUpgrade Make(IxralioComponentBaseObject obj)
        {
            var lhs = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            // Same construction as the other Make(obj) methods, but the node is tagged
            // schema_upgrade.
            lhs.OfSpecificClass = obj.Schema.Classes["schema_upgrade"];
            lhs.Name = "schema_upgrade";

            return Make(lhs);
        }

        protected SchemaUpgrade(ParseLibrary.CompositeInstance instance) : base(instance) {}

        public SchemaUpgrade Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        /// <summary>
        /// Contained in class: schema_upgrade
        /// </summary>
        public string PropClass { get { return _Instance.GetString("prop_class"); } set { _Instance.SetString("prop_class", value); } }

        /// <summary>
        /// Checks prop_class on this node only, not the prop_class fields of any su_also_upgrades
        /// children.
        /// </summary>
        public bool PropClass_HasValue { get { return _Instance.Find("prop_class") != null; } }

        /// <summary>
        /// Deferred with yield, so each pass re-filters Children and builds fresh wrappers in child
        /// order. OfType skips non-composite children, and with no matches the sequence is empty.
        /// Calling ClearAll or Add during the loop changes the collection being enumerated.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SuAlsoUpgrades> SuAlsoUpgrades { get { foreach (ParseLibrary.CompositeInstance _ in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "su_also_upgrades")) yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuAlsoUpgrades.Make(_); } }

        public void ClearAllSuAlsoUpgrades() {
            // Tests Field.Name on every child, composite or not, so it removes all children under
            // su_also_upgrades and leaves other fields untouched.
            _Instance.Children.RemoveAll(x => x.Field.Name == "su_also_upgrades");
        }
        public SuAlsoUpgrades AddSuAlsoUpgrades() {
            // Appends a child under the su_also_upgrades field, casts it to CompositeInstance and
            // wraps it, so the caller can fill in PropClass on the returned object.
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuAlsoUpgrades.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("su_also_upgrades" ));
        }
        
        public virtual void Accept(ISchemaUpgradeVisitor visitor)
        {
        }

        public override void Accept(ISuOperationsVisitor visitor)
        {
            // Binds the Visit overload for SchemaUpgrade, because this has the static type
            // SchemaUpgrade.
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// An instance of class: su_also_upgrades
    /// Extending IxralioComponentBaseObject
    /// </summary>
    public class SuAlsoUpgrades : IxralioComponentBaseObject
    {
        public static SuAlsoUpgrades Make(ParseLibrary.CompositeInstance instance)
        {
            return new SuAlsoUpgrades(instance);
        }

        public static SuAlsoUpgrades Make(IxralioComponentBaseObject obj)
        {
            var lhs = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            // Same construction as the other Make(obj) methods, but the node is tagged
            // su_also_upgrades.
            lhs.OfSpecificClass = obj.Schema.Classes["su_also_upgrades"];
            lhs.Name = "su_also_upgrades";

            return Make(lhs);
        }

        protected SuAlsoUpgrades(ParseLibrary.CompositeInstance instance) : base(instance) {}

        public SuAlsoUpgrades Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        public void Assign(SuAlsoUpgrades rhs)
        {
            // Copies rhs into this node through CompositeInstance.Assign. This wrapper stays bound
            // to the same _Instance; only the node's contents change.
            _Instance.Assign(rhs._Instance);
        }

        /// <summary>
        /// Protected helper that converts a name through Translation.ToPascal from
        /// ParseLibrary.Utilities for use by subclasses. Nothing in this file calls it.
        /// </summary>
        protected static string N(string s)
        {
            return Translation.ToPascal(s);
        }

        /// <summary>
        /// Contained in class: su_also_upgrades
        /// </summary>
        public string PropClass { get { return _Instance.GetString("prop_class"); } set { _Instance.SetString("prop_class", value); } }

        public bool PropClass_HasValue { get { return _Instance.Find("prop_class") != null; } }

        /// <summary>
        /// Empty body. SuAlsoUpgrades does not extend SuOperations, so it has no
        /// Accept(ISuOperationsVisitor) override that dispatches.
        /// </summary>
        public virtual void Accept(ISuAlsoUpgradesVisitor visitor)
        {
        }
    }

    /// <summary>
    /// An instance of class: su_task_map_prop
    /// Extending IxralioComponentBaseObject
    /// </summary>
    public class SuTaskMapProp : IxralioComponentBaseObject
    {
        public static SuTaskMapProp Make(ParseLibrary.CompositeInstance instance)
        {
            return new SuTaskMapProp(instance);
        }

        public static SuTaskMapProp Make(IxralioComponentBaseObject obj)
        {
            var lhs = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            // Same construction as the other Make(obj) methods, but the node is tagged
            // su_task_map_prop.
            lhs.OfSpecificClass = obj.Schema.Classes["su_task_map_prop"];
            lhs.Name = "su_task_map_prop";

            return Make(lhs);
        }

        protected SuTaskMapProp(ParseLibrary.CompositeInstance instance) : base(instance) {}

        public SuTaskMapProp Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        public void Assign(SuTaskMapProp rhs)
        {
            // Copies rhs's contents into this node; Source and Target then read whatever the
            // copied node holds.
            _Instance.Assign(rhs._Instance);
        }

        protected static string N(string s)
        {
            return Translation.ToPascal(s);
        }

        /// <summary>
        /// Contained in class: su_task_map_prop
        /// </summary>
        public string Source { get { return _Instance.GetString("source"); } set { _Instance.SetString("source", value); } }

        /// <summary>
        /// True only when the source field exists on this node.
        /// </summary>
        public bool Source_HasValue { get { return _Instance.Find("source") != null; } }

        /// <summary>
        /// Contained in class: su_task_map_prop
        /// </summary>
        public string Target { get { return _Instance.GetString("target"); } set { _Instance.SetString("target", value); } }

        /// <summary>
        /// True only when the target field exists; it is checked separately from Source, so one can
        /// be set while the other is absent.
        /// </summary>
        public bool Target_HasValue { get { return _Instance.Find("target") != null; } }

        public virtual void Accept(ISuTaskMapPropVisitor visitor)
        {
        }
    }

    /// <summary>
    /// An instance of class: su_task_set_prop
    /// Extending IxralioComponentBaseObject
    /// </summary>
    public class SuTaskSetProp : IxralioComponentBaseObject
    {
        public static SuTaskSetProp Make(ParseLibrary.CompositeInstance instance)
        {
            return new SuTaskSetProp(instance);
        }

        public static SuTaskSetProp Make(IxralioComponentBaseObject obj)
        {
            var lhs = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            // Same construction as the other Make(obj) methods, but the node is tagged
            // su_task_set_prop.
            lhs.OfSpecificClass = obj.Schema.Classes["su_task_set_prop"];
            lhs.Name = "su_task_set_prop";

            return Make(lhs);
        }

        protected SuTaskSetProp(ParseLibrary.CompositeInstance instance) : base(instance) {}

        public SuTaskSetProp Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        public void Assign(SuTaskSetProp rhs)
        {
            // Copies rhs's contents into this node through CompositeInstance.Assign.
            _Instance.Assign(rhs._Instance);
        }

        protected static string N(string s)
        {
            return Translation.ToPascal(s);
        }

        /// <summary>
        /// Contained in class: su_task_set_prop
        /// </summary>
        public string Name { get { return _Instance.GetString("name"); } set { _Instance.SetString("name", value); } }

        /// <summary>
        /// True only when the field called name exists on this node.
        /// </summary>
        public bool Name_HasValue { get { return _Instance.Find("name") != null; } }

        /// <summary>
        /// Contained in class: su_task_set_prop
        /// </summary>
        public string Value { get { return _Instance.GetString("value"); } set { _Instance.SetString("value", value); } }

        /// <summary>
        /// Checks the field called value, which the Value setter writes. In that setter the quoted
        /// "value" is the field name and the bare value is the string being assigned.
        /// </summary>
        public bool Value_HasValue { get { return _Instance.Find("value") != null; } }

        public virtual void Accept(ISuTaskSetPropVisitor visitor)
        {
        }
    }

    /// <summary>
    /// An instance of class: su_create_task
    /// Extending IxralioComponentBaseObject
    /// </summary>
    public class SuCreateTask : IxralioComponentBaseObject
    {
        public static SuCreateTask Make(ParseLibrary.CompositeInstance instance)
        {
            return new SuCreateTask(instance);
        }

        public static SuCreateTask Make(IxralioComponentBaseObject obj)
        {
            var lhs = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            // Same construction as the other Make(obj) methods, but the node is tagged
            // su_create_task.
            lhs.OfSpecificClass = obj.Schema.Classes["su_create_task"];
            lhs.Name = "su_create_task";

            return Make(lhs);
        }

        protected SuCreateTask(ParseLibrary.CompositeInstance instance) : base(instance) {}

        public SuCreateTask Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        public void Assign(SuCreateTask rhs)
        {
            // Copies rhs's contents into this node through CompositeInstance.Assign.
            _Instance.Assign(rhs._Instance);
        }

        protected static string N(string s)
        {
            return Translation.ToPascal(s);
        }

        /// <summary>
        /// Contained in class: su_create_task
        /// </summary>
        public string SourceId { get { return _Instance.GetString("source_id"); } set { _Instance.SetString("source_id", value); } }

        /// <summary>
        /// True only when the source_id field exists on this node.
        /// </summary>
        public bool SourceId_HasValue { get { return _Instance.Find("source_id") != null; } }

        /// <summary>
        /// Yields only the su_task_map_prop children, in child order. Set-prop children in the same
        /// Children list are filtered out by field name, so the two kinds can be mixed in any
        /// order.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SuTaskMapProp> SuTaskMapProp { get { foreach (ParseLibrary.CompositeInstance _ in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "su_task_map_prop")) yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuTaskMapProp.Make(_); } }

        public void ClearAllSuTaskMapProp() {
            // Removes only the map-prop children; any su_task_set_prop children and the source_id
            // field remain.
            _Instance.Children.RemoveAll(x => x.Field.Name == "su_task_map_prop");
        }
        public SuTaskMapProp AddSuTaskMapProp() {
            // Appends a new su_task_map_prop child and returns it wrapped, so the caller can set
            // Source and Target on it.
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuTaskMapProp.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("su_task_map_prop" ));
        }
        /// <summary>
        /// Yields only the su_task_set_prop children, re-filtering Children on each enumeration,
        /// like the map-prop list above.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SuTaskSetProp> SuTaskSetProp { get { foreach (ParseLibrary.CompositeInstance _ in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x => x.Field.Name == "su_task_set_prop")) yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuTaskSetProp.Make(_); } }

        public void ClearAllSuTaskSetProp() {
            // Removes only the set-prop children, leaving the map-prop children in place.
            _Instance.Children.RemoveAll(x => x.Field.Name == "su_task_set_prop");
        }
        public SuTaskSetProp AddSuTaskSetProp() {
            // Appends a new su_task_set_prop child and returns it wrapped, so the caller can set
            // Name and Value on it.
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuTaskSetProp.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("su_task_set_prop" ));
        }
        
        /// <summary>
        /// Empty body; SuCreateTask takes no part in ISuOperationsVisitor dispatch.
        /// </summary>
        public virtual void Accept(ISuCreateTaskVisitor visitor)
        {
        }
    }
}
