using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.RulesEngine {

    /// <summary>
    /// This class represents the ExecutionObject class from the Rules_Engine schema.
    /// </summary>
    public class ExecutionObject : RulesEngineConfigurationBaseObject {

    /// <summary>
    /// Create an instance of ExecutionObject from the composite instance, which
    /// must either be of class execution_object or an appropriate subclass.
    /// You should generally not use this constructor.  The Make() functions are
    /// an alternative that guarantee that any subclasses are returned appropriately.
    /// </summary>
    public static ExecutionObject Make(CompositeInstance instance) {
        // Chooses the wrapper by the instance's specific class, so a task or operator instance
        // passed in yields the matching subclass.
        switch (instance.OfSpecificClass.Name) {
            case "operator": return Operator.Make(instance);
            case "task": return Task.Make(instance);
            case "action": return Action.Make(instance);
            case "condition": return Condition.Make(instance);
            case "condition_collection": return ConditionCollection.Make(instance);
            default: return new ExecutionObject(instance);
        }
    }

    /// <summary>
    /// Create a new instance of ExecutionObject in the given configuration object.
    /// This will be considered a root instance that can be added to a file as a top
    /// level instance.
    /// </summary>
    public static ExecutionObject Make(RulesEngineConfigurationBaseObject obj) {
        // The new instance reuses the Field of the object passed in, so it is typed by that
        // object's field while its class and name are set to execution_object. The schema must
        // define that class name or the indexer lookup fails.
        return Make(new CompositeInstance(obj._Instance.Field) {
            OfSpecificClass = obj.Schema.Classes["execution_object"],
            Name = "execution_object"
        });
    }

    protected ExecutionObject(CompositeInstance instance)
            : base(instance) {
    }

    /// <summary>
    /// Clones the underlying instance and rewraps it through Make, so the copy has the subclass
    /// type matching the cloned instance's specific class.
    /// </summary>
    public ExecutionObject Clone() {
        return ExecutionObject.Make((CompositeInstance)_Instance.Clone());
    }

    /// <summary>
    /// This function copies all the fields from the right hand side into this instance.
    /// </summary>
    public void Assign(ExecutionObject rhs) {
        // Copies into the existing underlying instance rather than replacing it, so other wrappers
        // over the same instance see the new field values.
        this._Instance.Assign(rhs._Instance);
    }

    /// <summary>
    /// Converts a schema symbol to Pascal case so enum getters can match it against C# enum member
    /// names.
    /// </summary>
    protected static string N(string s) {
        return Translation.ToPascal(s);
    }

    public int Id {
        // Reading this when Id_HasValue is false depends on what GetInt returns for a missing
        // field; check the presence flag first when absence matters.
        get { return _Instance.GetInt("id"); }
        set { _Instance.SetInt("id", value); }
    }
    /// <summary>
    /// Presence is judged only by whether the field exists on the instance, not by its value, so a
    /// stored zero still counts as present.
    /// </summary>
    public bool Id_HasValue { get { return _Instance.Find("id") != null; } }

    public string Source {
        get { return _Instance.GetString("source"); }
        set { _Instance.SetString("source", value); }
    }
    public bool Source_HasValue { get { return _Instance.Find("source") != null; } }

    /// <summary>
    /// Call the delegate corresponding to this object on the given visitor instance.
    /// </summary>
    public virtual void Accept(IExecutionObjectVisitor visitor) {
    }

    }  // class ExecutionObject

    /// <summary>
    /// This class represents the Operator class from the Rules_Engine schema.
    /// </summary>
    public class Operator : ExecutionObject {

    /// <summary>
    /// Create an instance of Operator from the composite instance, which
    /// must either be of class operator or an appropriate subclass.
    /// You should generally not use this constructor.  The Make() functions are
    /// an alternative that guarantee that any subclasses are returned appropriately.
    /// </summary>
    public static Operator Make(CompositeInstance instance) {
        return new Operator(instance);
    }

    /// <summary>
    /// Create a new instance of Operator in the given configuration object.
    /// This will be considered a root instance that can be added to a file as a top
    /// level instance.
    /// </summary>
    public static Operator Make(RulesEngineConfigurationBaseObject obj) {
        return Make(new CompositeInstance(obj._Instance.Field) {
            OfSpecificClass = obj.Schema.Classes["operator"],
            Name = "operator"
        });
    }

    protected Operator(CompositeInstance instance)
            : base(instance) {
    }

    public Operator Clone() {
        return Operator.Make((CompositeInstance)_Instance.Clone());
    }

    public OperatorType Type {
        // Enum.Parse throws if the stored symbol, once Pascal-cased, names no OperatorType member,
        // and also when the field is absent and GetEnum yields nothing parseable.
        get { return (OperatorType)Enum.Parse( typeof(OperatorType), N(_Instance.GetEnum("type"))); }
        // The setter converts the enum name back to the editor symbol form, the reverse of N in
        // the getter; both must stay symmetric for a value to round-trip.
        set { _Instance.SetEnum("type", value.ToString().ToEditorSymbol()); }
    }
    public bool Type_HasValue { get { return _Instance.Find("type") != null; } }

    /// <summary>
    /// Call the delegate corresponding to this object on the given visitor instance.
    /// </summary>
    public virtual void Accept(IOperatorVisitor visitor) {
    }

        /// <summary>
        /// Operator overrides only the ExecutionObject visitor hook; its own IOperatorVisitor
        /// overload stays empty and does nothing.
        /// </summary>
        public override void Accept(IExecutionObjectVisitor visitor) {
            visitor.Visit(this);
        }

    }  // class Operator

    /// <summary>
    /// This class represents the Task class from the Rules_Engine schema.
    /// </summary>
    public class Task : ExecutionObject {

    /// <summary>
    /// Create an instance of Task from the composite instance, which
    /// must either be of class task or an appropriate subclass.
    /// You should generally not use this constructor.  The Make() functions are
    /// an alternative that guarantee that any subclasses are returned appropriately.
    /// </summary>
    public static Task Make(CompositeInstance instance) {
        return new Task(instance);
    }

    /// <summary>
    /// Create a new instance of Task in the given configuration object.
    /// This will be considered a root instance that can be added to a file as a top
    /// level instance.
    /// </summary>
    public static Task Make(RulesEngineConfigurationBaseObject obj) {
        return Make(new CompositeInstance(obj._Instance.Field) {
            OfSpecificClass = obj.Schema.Classes["task"],
            Name = "task"
        });
    }

    protected Task(CompositeInstance instance)
            : base(instance) {
    }

    public Task Clone() {
        return Task.Make((CompositeInstance)_Instance.Clone());
    }

    public string Description {
        get { return _Instance.GetString("description"); }
        set { _Instance.SetString("description", value); }
    }
    public bool Description_HasValue { get { return _Instance.Find("description") != null; } }

    public string Classid {
        get { return _Instance.GetString("classid"); }
        set { _Instance.SetString("classid", value); }
    }
    public bool Classid_HasValue { get { return _Instance.Find("classid") != null; } }

    public CreateInSession CreateInSession {
        // Same parse rules as Operator.Type: an unknown or missing create_in_session symbol makes
        // this getter throw.
        get { return (CreateInSession)Enum.Parse( typeof(CreateInSession), N(_Instance.GetEnum("create_in_session"))); }
        set { _Instance.SetEnum("create_in_session", value.ToString().ToEditorSymbol()); }
    }
    public bool CreateInSession_HasValue { get { return _Instance.Find("create_in_session") != null; } }

    public string Data {
        get { return _Instance.GetString("data"); }
        set { _Instance.SetString("data", value); }
    }
    public bool Data_HasValue { get { return _Instance.Find("data") != null; } }

    /// <summary>
    /// Call the delegate corresponding to this object on the given visitor instance.
    /// </summary>
    public virtual void Accept(ITaskVisitor visitor) {
    }

        public override void Accept(IExecutionObjectVisitor visitor) {
            visitor.Visit(this);
        }

    }  // class Task

    /// <summary>
    /// This class represents the Action class from the Rules_Engine schema.
    /// </summary>
    public class Action : Task {

    /// <summary>
    /// Create an instance of Action from the composite instance, which
    /// must either be of class action or an appropriate subclass.
    /// You should generally not use this constructor.  The Make() functions are
    /// an alternative that guarantee that any subclasses are returned appropriately.
    /// </summary>
    public static Action Make(CompositeInstance instance) {
        return new Action(instance);
    }

    /// <summary>
    /// Create a new instance of Action in the given configuration object.
    /// This will be considered a root instance that can be added to a file as a top
    /// level instance.
    /// </summary>
    public static Action Make(RulesEngineConfigurationBaseObject obj) {
        return Make(new CompositeInstance(obj._Instance.Field) {
            OfSpecificClass = obj.Schema.Classes["action"],
            Name = "action"
        });
    }

    protected Action(CompositeInstance instance)
            : base(instance) {
    }

    public Action Clone() {
        return Action.Make((CompositeInstance)_Instance.Clone());
    }



        /// <summary>
        /// Call the delegate corresponding to this object on the given visitor instance.
        /// </summary>
        public virtual void Accept(IActionVisitor visitor) {
        }

        /// <summary>
        /// Action overrides both inherited visitor hooks so a task or execution-object visitor
        /// receives the Action overload rather than the Task one.
        /// </summary>
        public override void Accept(ITaskVisitor visitor) {
            visitor.Visit(this);
        }

        public override void Accept(IExecutionObjectVisitor visitor) {
            visitor.Visit(this);
        }

    }  // class Action

    /// <summary>
    /// This class represents the Condition class from the Rules_Engine schema.
    /// </summary>
    public class Condition : Task {

    /// <summary>
    /// Create an instance of Condition from the composite instance, which
    /// must either be of class condition or an appropriate subclass.
    /// You should generally not use this constructor.  The Make() functions are
    /// an alternative that guarantee that any subclasses are returned appropriately.
    /// </summary>
    public static Condition Make(CompositeInstance instance) {
        return new Condition(instance);
    }

    /// <summary>
    /// Create a new instance of Condition in the given configuration object.
    /// This will be considered a root instance that can be added to a file as a top
    /// level instance.
    /// </summary>
    public static Condition Make(RulesEngineConfigurationBaseObject obj) {
        return Make(new CompositeInstance(obj._Instance.Field) {
            OfSpecificClass = obj.Schema.Classes["condition"],
            Name = "condition"
        });
    }

    protected Condition(CompositeInstance instance)
            : base(instance) {
    }

    public Condition Clone() {
        return Condition.Make((CompositeInstance)_Instance.Clone());
    }

    public bool Not {
        get { return _Instance.GetBool("not"); }
        set { _Instance.SetBool("not", value); }
    }
    public bool Not_HasValue { get { return _Instance.Find("not") != null; } }



        /// <summary>
        /// Call the delegate corresponding to this object on the given visitor instance.
        /// </summary>
        public virtual void Accept(IConditionVisitor visitor) {
        }

        /// <summary>
        /// Condition overrides both inherited hooks so visitors dispatch to the Condition overload;
        /// its own IConditionVisitor hook is empty.
        /// </summary>
        public override void Accept(ITaskVisitor visitor) {
            visitor.Visit(this);
        }

        public override void Accept(IExecutionObjectVisitor visitor) {
            visitor.Visit(this);
        }

    }  // class Condition

    /// <summary>
    /// This class represents the ConditionCollection class from the Rules_Engine schema.
    /// </summary>
    public class ConditionCollection : ExecutionObject {

    /// <summary>
    /// Create an instance of ConditionCollection from the composite instance, which
    /// must either be of class condition_collection or an appropriate subclass.
    /// You should generally not use this constructor.  The Make() functions are
    /// an alternative that guarantee that any subclasses are returned appropriately.
    /// </summary>
    public static ConditionCollection Make(CompositeInstance instance) {
        return new ConditionCollection(instance);
    }

    /// <summary>
    /// Create a new instance of ConditionCollection in the given configuration object.
    /// This will be considered a root instance that can be added to a file as a top
    /// level instance.
    /// </summary>
    public static ConditionCollection Make(RulesEngineConfigurationBaseObject obj) {
        return Make(new CompositeInstance(obj._Instance.Field) {
            OfSpecificClass = obj.Schema.Classes["condition_collection"],
            Name = "condition_collection"
        });
    }

    protected ConditionCollection(CompositeInstance instance)
            : base(instance) {
    }

    public ConditionCollection Clone() {
        return ConditionCollection.Make((CompositeInstance)_Instance.Clone());
    }

    /// <summary>
    /// Condition collections have their own not flag, independent of any flag on the conditions
    /// they reference.
    /// </summary>
    public bool Not {
        get { return _Instance.GetBool("not"); }
        set { _Instance.SetBool("not", value); }
    }
    public bool Not_HasValue { get { return _Instance.Find("not") != null; } }

    /// <summary>
    /// Get all the condition children of this instance as an IEnumerable<IdRef> list.
    /// </summary>
    public IEnumerable<IdRef> Condition {
        get {
            // Only composite children whose field is named condition are yielded, in child order;
            // the sequence is lazy, so changing Children while iterating it is not supported.
            foreach (CompositeInstance child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "condition")) {
                // Both branches wrap the child as IdRef, so every condition child comes back as an
                // IdRef regardless of its specific class.
                if (child.OfSpecificClass.Name == "id_ref") {
                    yield return IdRef.Make(child);
                } else {
                    yield return IdRef.Make(child);
                }
            }
            yield break;
        }
    }

    public void ClearAllCondition() {
        // Removes every condition child in one pass; children of other fields are left untouched.
        _Instance.Children.RemoveAll(x => x.Field.Name == "condition");
    }

    /// <summary>
    /// Add a new condition to the list of condition and return it.
    /// </summary>
    public IdRef AddCondition() {
        // The returned IdRef wraps the newly added child, so setting its Id writes directly into
        // this collection.
        return IdRef.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("condition"));
    }

    /// <summary>
    /// Call the delegate corresponding to this object on the given visitor instance.
    /// </summary>
    public virtual void Accept(IConditionCollectionVisitor visitor) {
    }

        public override void Accept(IExecutionObjectVisitor visitor) {
            visitor.Visit(this);
        }

    }  // class ConditionCollection

}
