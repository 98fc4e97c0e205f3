using System.Collections.Generic;
using System.Linq;
using System.Text;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.RulesEngine {
    /// <summary>
    /// This class represents the IdRef class from the Rules_Engine schema.
    /// </summary>
    public class IdRef : RulesEngineConfigurationBaseObject {

    /// <summary>
    /// Create an instance of IdRef from the composite instance, which
    /// must either be of class id_ref or an appropriate subclass.
    /// You should generally not use this constructor.  The Make() functions are
    /// an alternative that guarantee that any subclasses are returned appropriately.
    /// </summary>
    public static IdRef Make(CompositeInstance instance) {
        // Always wraps the instance as IdRef without checking its class, so callers receive an
        // IdRef even for children of another class.
        return new IdRef(instance);
    }

    /// <summary>
    /// Create a new instance of IdRef in the given configuration object.
    /// This will be considered a root instance that can be added to a file as a top
    /// level instance.
    /// </summary>
    public static IdRef Make(RulesEngineConfigurationBaseObject obj) {
        // The new reference takes its Field from the object passed in; it is not attached as a
        // child anywhere, unlike the IdRef returned by AddCondition, AddSuccess or AddFail.
        return Make(new CompositeInstance(obj._Instance.Field) {
            OfSpecificClass = obj.Schema.Classes["id_ref"],
            Name = "id_ref"
        });
    }

    protected IdRef(CompositeInstance instance)
            : base(instance) {
    }

    public IdRef Clone() {
        // The clone is a separate instance, so later changes to it do not affect the reference it
        // was copied from.
        return IdRef.Make((CompositeInstance)_Instance.Clone());
    }

    /// <summary>
    /// This function copies all the fields from the right hand side into this instance.
    /// </summary>
    public void Assign(IdRef rhs) {
        // Overwrites this reference's fields in place, keeping its position under its parent.
        this._Instance.Assign(rhs._Instance);
    }

    protected static string N(string s) {
        return Translation.ToPascal(s);
    }

    public int Id {
        // The id is a plain integer; nothing here checks that it matches any ExecutionObject Id.
        get { return _Instance.GetInt("id"); }
        set { _Instance.SetInt("id", value); }
    }
    public bool Id_HasValue { get { return _Instance.Find("id") != null; } }



        /// <summary>
        /// Call the delegate corresponding to this object on the given visitor instance.
        /// </summary>
        public virtual void Accept(IIdRefVisitor visitor) {
        }

    }  // class IdRef

    /// <summary>
    /// This class represents the FlowControl class from the Rules_Engine schema.
    /// </summary>
    public class FlowControl : ExecutionObject {

    /// <summary>
    /// Create an instance of FlowControl from the composite instance, which
    /// must either be of class flow_control or an appropriate subclass.
    /// You should generally not use this constructor.  The Make() functions are
    /// an alternative that guarantee that any subclasses are returned appropriately.
    /// </summary>
    public static FlowControl Make(CompositeInstance instance) {
        return new FlowControl(instance);
    }

    /// <summary>
    /// Create a new instance of FlowControl in the given configuration object.
    /// This will be considered a root instance that can be added to a file as a top
    /// level instance.
    /// </summary>
    public static FlowControl Make(RulesEngineConfigurationBaseObject obj) {
        return Make(new CompositeInstance(obj._Instance.Field) {
            OfSpecificClass = obj.Schema.Classes["flow_control"],
            Name = "flow_control"
        });
    }

    protected FlowControl(CompositeInstance instance)
            : base(instance) {
    }

    public FlowControl Clone() {
        return FlowControl.Make((CompositeInstance)_Instance.Clone());
    }

    public int Operator {
        // Operator here is stored as an integer field, not as an Operator object; it shares only
        // the name with the Operator class.
        get { return _Instance.GetInt("operator"); }
        set { _Instance.SetInt("operator", value); }
    }
    public bool Operator_HasValue { get { return _Instance.Find("operator") != null; } }

    /// <summary>
    /// Get all the success children of this instance as an IEnumerable<IdRef> list.
    /// </summary>
    public IEnumerable<IdRef> Success {
        get {
            // Success links are the composite children under the success field, yielded lazily in
            // stored order.
            foreach (CompositeInstance child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "success")) {
                // Both branches produce an IdRef, so the child's specific class makes no
                // difference to the result.
                if (child.OfSpecificClass.Name == "id_ref") {
                    yield return IdRef.Make(child);
                } else {
                    yield return IdRef.Make(child);
                }
            }
            yield break;
        }
    }

    public void ClearAllSuccess() {
        // Clears only success links; fail links remain.
        _Instance.Children.RemoveAll(x => x.Field.Name == "success");
    }

    /// <summary>
    /// Add a new success to the list of success and return it.
    /// </summary>
    public IdRef AddSuccess() {
        // Appends a success child and returns a wrapper over it, so edits to the result land in
        // this flow control.
        return IdRef.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("success"));
    }

    /// <summary>
    /// Get all the fail children of this instance as an IEnumerable<IdRef> list.
    /// </summary>
    public IEnumerable<IdRef> Fail {
        get {
            // Fail links are read the same way as success links, filtered by the fail field name.
            foreach (CompositeInstance child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "fail")) {
                if (child.OfSpecificClass.Name == "id_ref") {
                    yield return IdRef.Make(child);
                } else {
                    yield return IdRef.Make(child);
                }
            }
            yield break;
        }
    }

    public void ClearAllFail() {
        // Clears only fail links; success links remain.
        _Instance.Children.RemoveAll(x => x.Field.Name == "fail");
    }

    /// <summary>
    /// Add a new fail to the list of fail and return it.
    /// </summary>
    public IdRef AddFail() {
        // Appends a fail child; the returned IdRef writes into this instance.
        return IdRef.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("fail"));
    }

    /// <summary>
    /// Call the delegate corresponding to this object on the given visitor instance.
    /// </summary>
    public virtual void Accept(IFlowControlVisitor visitor) {
    }

        public override void Accept(IExecutionObjectVisitor visitor) {
            visitor.Visit(this);
        }

    }  // class FlowControl

    /// <summary>
    /// This class represents the DataReference class from the Rules_Engine schema.
    /// </summary>
    public class DataReference : RulesEngineConfigurationBaseObject {

    /// <summary>
    /// Create an instance of DataReference from the composite instance, which
    /// must either be of class data_reference or an appropriate subclass.
    /// You should generally not use this constructor.  The Make() functions are
    /// an alternative that guarantee that any subclasses are returned appropriately.
    /// </summary>
    public static DataReference Make(CompositeInstance instance) {
        // DataReference derives from the configuration base, not ExecutionObject, so it has no Id
        // and takes no execution-object visitor.
        return new DataReference(instance);
    }

    /// <summary>
    /// Create a new instance of DataReference in the given configuration object.
    /// This will be considered a root instance that can be added to a file as a top
    /// level instance.
    /// </summary>
    public static DataReference Make(RulesEngineConfigurationBaseObject obj) {
        return Make(new CompositeInstance(obj._Instance.Field) {
            OfSpecificClass = obj.Schema.Classes["data_reference"],
            Name = "data_reference"
        });
    }

    protected DataReference(CompositeInstance instance)
            : base(instance) {
    }

    public DataReference Clone() {
        return DataReference.Make((CompositeInstance)_Instance.Clone());
    }

    /// <summary>
    /// This function copies all the fields from the right hand side into this instance.
    /// </summary>
    public void Assign(DataReference rhs) {
        this._Instance.Assign(rhs._Instance);
    }

    protected static string N(string s) {
        // Defined separately on each root type because these classes do not share a base that
        // provides it.
        return Translation.ToPascal(s);
    }

    public string Value {
        get { return _Instance.GetString("value"); }
        set { _Instance.SetString("value", value); }
    }
    public bool Value_HasValue { get { return _Instance.Find("value") != null; } }

    public string Source {
        // This source field belongs to the data reference itself and is separate from
        // ExecutionObject.Source.
        get { return _Instance.GetString("source"); }
        set { _Instance.SetString("source", value); }
    }
    public bool Source_HasValue { get { return _Instance.Find("source") != null; } }

    public string Notes {
        get { return _Instance.GetString("notes"); }
        set { _Instance.SetString("notes", value); }
    }
    public bool Notes_HasValue { get { return _Instance.Find("notes") != null; } }



        /// <summary>
        /// Call the delegate corresponding to this object on the given visitor instance.
        /// </summary>
        public virtual void Accept(IDataReferenceVisitor visitor) {
        }

    }  // class DataReference

}
