using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text;
using ParseLibrary.Utilities;
using ParseLibrary;


namespace WorkflowLibrary.GeneratedSchemas.RulesEngine
{
    /// <summary>
    /// Trigger
    /// </summary>
    public class Trigger : ExecutionObject
    {
        /// <summary>
        /// Construct an instance of Trigger from a CompositeInstance. 
        /// Generally, don't call this. Call Trigger.Make() instead.
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static Trigger Make(CompositeInstance instance)
        {
            var r = new Trigger(instance);
            return r;
        }

        /// <summary>
        /// Construct an instance of Trigger. 
        /// This constructor will fetch the underlying CompositeInstance from a RulesEngineConfigurationBaseObject.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Trigger Make(RulesEngineConfigurationBaseObject obj)
        {
            // The new instance reuses the field of obj's instance and starts with no parent, so it
            // belongs to no configuration until it is added somewhere.
            var instance = new CompositeInstance(obj._Instance.Field, null);
            // Throws if the schema defines no class named "trigger"; the lookup string must match
            // the schema name exactly.
            instance.OfSpecificClass = obj.Schema.Classes["trigger"];
            instance.Name = "trigger";
            return Make(instance);
        }

        /// <summary>
        /// protected constructor. Use Make() to construct programmatically instances of Trigger.
        /// </summary>
        /// <param name="instance"></param>
        protected Trigger(CompositeInstance instance) : base(instance)
        {
        }

        /// <summary>
        /// Returns a clone of this instance. Note that the clone is not attached to any RulesEngineConfiguration.
        /// </summary>
        /// <returns></returns>
        public Trigger Clone()
        {
            var r = Make((ParseLibrary.CompositeInstance)_Instance.Clone());
            return r;
        }

        public string EventType { get { return _Instance.GetString("event_type"); } set { _Instance.SetString("event_type", value); } }
        public bool EventType_HasValue { get { return _Instance.Find("event_type") != null; } }

        public IEnumerable<IdRef> Child 
        {
            get
            {
                // Only direct children whose field is "child" count; other children are skipped.
                // Order follows the Children list, so insertion order is kept.
                var instances = _Instance.Children.OfType<CompositeInstance>().Where((CompositeInstance  x) => x.Field.Name == "child");
                foreach (CompositeInstance instance in instances)
                {
                    // Every class name, known or not, is wrapped as IdRef, so a child of a derived
                    // class still enumerates as IdRef.
                    switch (instance.OfSpecificClass.Name)
                    {
                        case "id_ref":
                            yield return IdRef.Make(instance);
                            break;
                        default:
                            yield return IdRef.Make(instance);
                            break;
                    }
                }
            }
        }

        public void ClearAllChild()
        {
            // Removes every "child" entry and leaves other fields in place; on a trigger with no
            // children this does nothing.
            _Instance.Children.RemoveAll(x => x.Field.Name == "child");
        }
        public IdRef AddChild()
        {
            // Appends at the end, so Child yields the new entry last.
            var r = IdRef.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("child", null));
            return r;
        }

        /// <summary>
        /// Virtual function for visitor pattern
        /// </summary>
        /// <param name="visitor"></param>
        public virtual void Accept(ITriggerVisitor visitor)
        {
        }

        /// <summary>
        /// Virtual function for visitor pattern
        /// </summary>
        /// <param name="visitor"></param>
        public override void Accept(IExecutionObjectVisitor visitor)
        {
            // Dispatches through the IExecutionObjectVisitor overload; the ITriggerVisitor
            // overload above does nothing.
            visitor.Visit(this);
        }
    }
}
