/*
 * Typed wrappers over a generic CompositeInstance tree. Schema groups its children by field name
 * (include, class, enum_def, type_list, attribute), and for each group it offers a lazily filtered
 * sequence of wrappers plus methods to clear the group or append to it. Include exposes a single
 * file_name string. The wrappers are built through static Make factories. One overload wraps an
 * existing instance, and the other builds a fresh instance typed from the source object's schema
 * class table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent {
public class Schema : IxralioComponentBaseObject {
    public static Schema Make(CompositeInstance instance) {
        return new Schema(instance);
    }

    public static Schema Make(IxralioComponentBaseObject obj) {
	  // The new instance reuses the source object's field and gets null as its second argument.
	  // Nothing here adds it to any child list, so the caller must attach it to a tree.
	  CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
	  instance.OfSpecificClass = obj.Schema.Classes["schema"];
        instance.Name = "schema";
        return Make(instance);
	}

    protected Schema(CompositeInstance instance) : base(instance) { }

    /// <summary>
    /// Wraps whatever the instance's Clone returns in a new Schema, so edits through the result go
    /// to that returned instance.
    /// </summary>
    public Schema Clone() {
        return Make((CompositeInstance)(_Instance.Clone()));
    }
    public void Assign(Schema rhs) { _Instance.Assign(rhs._Instance); }
    protected static string N(string s) { return Translation.ToPascal(s); }
    public IEnumerable<Include> Include { get {
        // The query is lazy and is rerun each time the property is iterated. Children whose field
        // is "include" but that are not CompositeInstance are skipped by OfType.
        foreach (CompositeInstance candidate in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "include")) {
		// Both branches build the same wrapper, so a child whose class name is not "include" still
		// comes back as a plain Include.
		switch (candidate.OfSpecificClass.Name) {
		case "include":
                yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Include.Make(candidate); break;
		default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Include.Make(candidate); break; } } }
		}
    public void ClearAllInclude() {
        // Matches on field name alone, so it also removes non-composite children that the getter
        // above never yields.
        _Instance.Children.RemoveAll(x => x.Field.Name == "include");
    }
    public Include AddInclude() {
            // The cast fails with InvalidCastException if AddNewChild returns a child that is not
            // a CompositeInstance.
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Include.Make((CompositeInstance)_Instance.AddNewChild("include", null)); }
    public IEnumerable<Class> Class { get {
        // Children are read lazily, so calling AddClass or ClearAllClass while looping over this
        // sequence changes the collection being enumerated.
        foreach (CompositeInstance candidate in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "class")) {
		switch (candidate.OfSpecificClass.Name) {
		case "class":
                yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Class.Make(candidate); break;
		default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Class.Make(candidate); break; } } }
		}
    public void ClearAllClass() {
        _Instance.Children.RemoveAll(x => x.Field.Name == "class");
    }
    public Class AddClass() {
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Class.Make((CompositeInstance)_Instance.AddNewChild("class", null)); }
    public IEnumerable<EnumDef> EnumDef { get {
        // The filter uses the snake_case field name "enum_def", not the Pascal-cased property
        // name.
        foreach (CompositeInstance candidate in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "enum_def")) {
		switch (candidate.OfSpecificClass.Name) {
		case "enum_def":
                yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.EnumDef.Make(candidate); break;
		default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.EnumDef.Make(candidate); break; } } }
		}
    public void ClearAllEnumDef() {
        _Instance.Children.RemoveAll(x => x.Field.Name == "enum_def");
    }
    public EnumDef AddEnumDef() {
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.EnumDef.Make((CompositeInstance)_Instance.AddNewChild("enum_def", null)); }
    public IEnumerable<TypeList> TypeList { get {
        foreach (CompositeInstance candidate in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "type_list")) {
		switch (candidate.OfSpecificClass.Name) {
		case "type_list":
                yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.TypeList.Make(candidate); break;
		default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.TypeList.Make(candidate); break; } } }
		}
    public void ClearAllTypeList() {
        _Instance.Children.RemoveAll(x => x.Field.Name == "type_list");
    }
    public TypeList AddTypeList() {
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.TypeList.Make((CompositeInstance)_Instance.AddNewChild("type_list", null)); }
    public IEnumerable<Attribute> Attribute { get {
        foreach (CompositeInstance candidate in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute")) {
		switch (candidate.OfSpecificClass.Name) {
		case "attribute":
                yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make(candidate); break;
		default: yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make(candidate); break; } } }
		}
    public void ClearAllAttribute() {
        _Instance.Children.RemoveAll(x => x.Field.Name == "attribute");
    }
    public Attribute AddAttribute() {
            return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Attribute.Make((CompositeInstance)_Instance.AddNewChild("attribute", null)); }

    /// <summary>
    /// The body is empty, so the visitor is never called unless a subclass overrides Accept.
    /// </summary>
    public virtual void Accept(ISchemaVisitor visitor) { }

}
public class Include : IxralioComponentBaseObject {
    public static Include Make(CompositeInstance instance) {
        return new Include(instance);
    }

    public static Include Make(IxralioComponentBaseObject obj) {
	  CompositeInstance instance = new CompositeInstance(obj._Instance.Field, null);
	  // Uses the "include" class from the source object's schema, so the result is typed by that
	  // object's schema and not by the one this class wraps.
	  instance.OfSpecificClass = obj.Schema.Classes["include"];
        instance.Name = "include";
        return Include.Make(instance);
	}

    protected Include(CompositeInstance instance) : base(instance) { }

    public Include Clone() {
        return Make((CompositeInstance)(_Instance.Clone()));
    }
    public void Assign(Include rhs) { _Instance.Assign(rhs._Instance); }
    protected static string N(string s) { return Translation.ToPascal(s); }
    public string FileName {
        // Reads and writes go straight to the wrapped instance under the key "file_name".
        get { return _Instance.GetString("file_name"); }
        set { _Instance.SetString("file_name", value, false); } }
    public bool FileName_HasValue{ get {
            // The cast to object forces a reference comparison, which bypasses any overloaded !=
            // on the found value's type. The result is true only when Find locates an entry,
            // whatever its content.
            return (object)_Instance.Find("file_name") != null; }
    }

    /// <summary>
    /// Like Schema.Accept, this does nothing unless overridden.
    /// </summary>
    public virtual void Accept(IIncludeVisitor visitor) { }

}
}
