using System.Text;
using ParseLibrary;
using System;
using System.Linq;
using System.Numerics;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
    public class WorkflowTasks : IxralioWorkflowBaseObject
    {
        /// <summary>
        /// Make an instance from an Instance
        /// </summary>
        public static new WorkflowTasks Make(CompositeInstance instance)
        {
            return new WorkflowTasks(instance);
        }

        /// <summary>
        /// Make an instance from the base class of a parsed hierarchy
        /// </summary>
        public static new WorkflowTasks Make(IxralioWorkflowBaseObject obj)
        {
            // Only the Field of the source instance is reused; the class and name are set fresh so
            // the result reads as "workflow_tasks" whatever class the source was parsed as.
            var copy = new CompositeInstance(obj._Instance.Field);
            // Throws if the schema has no "workflow_tasks" class, because the dictionary indexer
            // is used rather than a lookup that can fail quietly.
            copy.OfSpecificClass = obj.Schema.Classes["workflow_tasks"];
            copy.Name = "workflow_tasks";
            return Make(copy);
        }

        /// <summary>
        /// Don't ever call this constructor
        /// </summary>
        protected WorkflowTasks(CompositeInstance instance)
            : base(instance)
        {
        }

        public new WorkflowTasks Clone()
        {
            // The clone is wrapped through Make, so the copy keeps its own CompositeInstance and
            // changes to it do not reach this object's instance.
            return Make((CompositeInstance)_Instance.Clone());
        }

        public new void Assign(WorkflowTasks rhs)
        {
            // Hides the base Assign so only another WorkflowTasks can be passed; the whole
            // instance of rhs is copied into this one.
            _Instance.Assign(rhs._Instance);
        }

        protected new static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }

        public virtual void Accept(IWorkflowTasksVisitor visitor) { }
    }

    public class CommonTasks : IxralioWorkflowBaseObject
    {
        /// <summary>
        /// Make an instance from an Instance
        /// </summary>
        public static new CommonTasks Make(CompositeInstance instance)
        {
            return new CommonTasks(instance);
        }

        /// <summary>
        /// Make an instance from the base class of a parsed hierarchy
        /// </summary>
        public static new CommonTasks Make(IxralioWorkflowBaseObject obj)
        {
            var copy = new CompositeInstance(obj._Instance.Field);
            // Throws if the schema has no "common_tasks" class; the source object's own class is
            // replaced, not checked.
            copy.OfSpecificClass = obj.Schema.Classes["common_tasks"];
            copy.Name = "common_tasks";
            return Make(copy);
        }

        /// <summary>
        /// Don't ever call this constructor
        /// </summary>
        protected CommonTasks(CompositeInstance instance)
            : base(instance)
        {
        }

        public new CommonTasks Clone()
        {
            return Make((CompositeInstance)_Instance.Clone());
        }

        public new void Assign(CommonTasks rhs)
        {
            _Instance.Assign(rhs._Instance);
        }

        protected new static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }

        public virtual void Accept(ICommonTasksVisitor visitor) { }
    }

    public class Task : IxralioWorkflowBaseObject
    {
        /// <summary>
        /// Make an instance from an Instance
        /// </summary>
        public static new Task Make(CompositeInstance instance)
        {
            return new Task(instance);
        }

        /// <summary>
        /// Make an instance from the base class of a parsed hierarchy
        /// </summary>
        public static new Task Make(IxralioWorkflowBaseObject obj)
        {
            var copy = new CompositeInstance(obj._Instance.Field);
            // The class is taken from the source object's schema, so the source and the result
            // always share one schema.
            copy.OfSpecificClass = obj.Schema.Classes["task"];
            copy.Name = "task";
            return Make(copy);
        }

        /// <summary>
        /// Don't ever call this constructor
        /// </summary>
        protected Task(CompositeInstance instance)
            : base(instance)
        {
        }

        public new Task Clone()
        {
            return Make((CompositeInstance)_Instance.Clone());
        }

        public new void Assign(Task rhs)
        {
            _Instance.Assign(rhs._Instance);
        }

        protected new static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }

        /// <summary>
        /// Get and set the value of the field clsid
        /// </summary>
        public string Clsid
        {
            get { return _Instance.GetString("clsid"); }
            // Calls SetString with false as its third argument on every set.
            set { _Instance.SetString("clsid", value, false); }
        }

        /// <summary>
        /// Determine if the value of the field clsid has been set
        /// </summary>
        public bool Clsid_HasValue { get { return _Instance.Find("clsid") != null; } }

        public virtual void Accept(ITaskVisitor visitor) { }
    }

    /// <summary>
    /// Action inherits Clsid from Task, but Accept(ITaskVisitor) stays a separate overload from
    /// Accept(IActionVisitor) and neither calls the other.
    /// </summary>
    public class Action : Task
    {
        /// <summary>
        /// Make an instance from an Instance
        /// </summary>
        public static new Action Make(CompositeInstance instance)
        {
            return new Action(instance);
        }

        /// <summary>
        /// Make an instance from the base class of a parsed hierarchy
        /// </summary>
        public static new Action Make(IxralioWorkflowBaseObject obj)
        {
            var copy = new CompositeInstance(obj._Instance.Field);
            // Throws if the schema has no "action" class; the name and class written here decide
            // what the wrapped instance is taken to be.
            copy.OfSpecificClass = obj.Schema.Classes["action"];
            copy.Name = "action";
            return Make(copy);
        }

        /// <summary>
        /// Don't ever call this constructor
        /// </summary>
        protected Action(CompositeInstance instance)
            : base(instance)
        {
        }

        public new Action Clone()
        {
            return Make((CompositeInstance)_Instance.Clone());
        }

        public virtual void Accept(IActionVisitor visitor) { }
    }
}
