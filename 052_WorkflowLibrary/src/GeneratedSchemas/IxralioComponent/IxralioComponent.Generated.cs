/*
 * Wraps a parsed CompositeInstance root of the ixralio_component schema as a typed object and
 * exposes its children as typed wrappers, grouped by field name ("task", "event",
 * "event_context"). A root comes from parsing a file or text, from parsing empty text, or from
 * wrapping or re-typing an existing instance. Every accessor reads or changes the _Instance child
 * list itself. The enumerating properties use yield, so they filter children only when iterated
 * and reflect the list as it stands at that moment. The Add methods append new children, and the
 * ClearAll methods remove every child of a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;
using WorkflowLibrary.GeneratedSchemas.IxralioComponent;

namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    public class IxralioComponent : IxralioComponentBaseObject
    {
        #region Construction
        /// <summary>
        /// Wraps the given instance as it is, without checking that its class is
        /// ixralio_component.
        /// </summary>
        public static IxralioComponent Make(CompositeInstance instance)
        {
            return new IxralioComponent(instance);
        }

        /// <summary>
        /// Re-types another base object as a IxralioComponent by building a new instance on the
        /// same field and forcing its class to ixralio_component.
        /// </summary>
        public static IxralioComponent Make(IxralioComponentBaseObject obj)
        {
            // Only the field is taken from obj; the class and name are set on the new instance
            // afterward.
            var instance = new CompositeInstance(obj._Instance.Field, null);
            instance.OfSpecificClass = obj.Schema.Classes["ixralio_component"];
            instance.Name = "ixralio_component";
            return IxralioComponent.Make(instance);
        }

        protected IxralioComponent(CompositeInstance instance) : base(instance) { }

        /// <summary>
        /// The clone is cast with as, so if it is not a CompositeInstance, Make receives null.
        /// </summary>
        public IxralioComponent Clone() => IxralioComponent.Make(_Instance.Clone() as CompositeInstance);

        public void Assign(IxralioComponent rhs) => _Instance.Assign(rhs._Instance);
        #endregion // Construction


        #region Utilities
        protected static string N(string s) => Translation.ToPascal(s);

        public static IxralioComponent CreateFromFile(string fileName)
        {
            string text = System.IO.File.ReadAllText(fileName);
            // The file name is passed on to the parser together with the text.
            return CreateFromText(text, fileName);
        }

        public static IxralioComponent CreateFromText(string text, string optionalFileName = "")
        {
            // Parses against the shared IxralioComponentModel schema, and the returned instance
            // becomes the wrapped root.
            var instance = Parser.Parse(text, optionalFileName, IxralioComponentModel.TheSchema);
            var p = new IxralioComponent(instance);
            return p;
        }
        public static IxralioComponent Create()
        {
            var parser = new Parser(IxralioComponentModel.TheSchema);
            // This Parse overload returns an exception object rather than throwing it, so a
            // non-null result is thrown here; on success the root is read from
            // parser.RootInstance.
            var e = parser.Parse(string.Empty, string.Empty);
            if (e != null) throw e;
            var p = new IxralioComponent(parser.RootInstance);
            return p;
        }
        #endregion // Utilities

        #region Child Accessors
        public IEnumerable<Task> Task
        {
            get
            {
                // OfType drops children that are not CompositeInstance, so non-composite children
                // in the "task" field are never yielded.
                foreach(CompositeInstance instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="task"))
                {
                    // Chooses the wrapper by each child's specific class. A child of class
                    // "action" yields an Action, and any class other than "action" or "condition"
                    // falls back to the plain Task wrapper.
                    switch(instance.OfSpecificClass.Name)
                    {
                        case "action":
                            yield return Action.Make(instance);
                            break;
                        case "condition":
                            yield return Condition.Make(instance);
                            break;
                        default:
                            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Task.Make(instance);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes by field name alone, so children of every class in the "task" field go,
        /// composite or not.
        /// </summary>
        public void ClearAllTask() => _Instance.Children.RemoveAll(x => x.Field.Name=="task");
        #endregion // Child Accessors

        #region Child Specific Accessors
        public IEnumerable<Action> Task_OfTypeAction
        {
            get
            {
                foreach(CompositeInstance instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="task"))
                {
                    if(instance.OfSpecificClass.Name != "action")
                        continue;
                    yield return Action.Make(instance);
                }
            }
        }
        public IEnumerable<Condition> Task_OfTypeCondition
        {
            get
            {
                foreach(CompositeInstance instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="task"))
                {
                    if(instance.OfSpecificClass.Name != "condition")
                        continue;
                    yield return Condition.Make(instance);
                }
            }
        }
        /// <summary>
        /// Yields only children of class "action" or "condition". A "task" child of any other
        /// class, which the Task property wraps as a plain Task, produces nothing here.
        /// </summary>
        public IEnumerable<Task> Task_OfTypeTask
        {
            get
            {
                foreach(CompositeInstance instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="task"))
                {
                    if(instance.OfSpecificClass.Name == "action")
                        yield return Action.Make(instance);
                    if(instance.OfSpecificClass.Name == "condition")
                        yield return Condition.Make(instance);
                }
            }
        }
        #endregion // Child Specific Accesors

        #region Add Functions
        /// <summary>
        /// The explicit cast throws InvalidCastException if AddNewChild returns something other
        /// than a CompositeInstance.
        /// </summary>
        public Action AddTask_OfTypeAction() => Action.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("action"));

        public Condition AddTask_OfTypeCondition() => Condition.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("condition"));
        #endregion // Add Functions
        #region Child Accessors
        public IEnumerable<Event> Event
        {
            get
            {
                foreach(CompositeInstance instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="event"))
                {
                    // Both branches build the same Event wrapper, so every composite child in the
                    // "event" field becomes an Event whatever its class.
                    switch(instance.OfSpecificClass.Name)
                    {
                        case "event":
                            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Event.Make(instance);
                            break;
                        default:
                            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Event.Make(instance);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// As with ClearAllTask, every child in the "event" field is removed regardless of its
        /// class.
        /// </summary>
        public void ClearAllEvent() => _Instance.Children.RemoveAll(x => x.Field.Name=="event");
        #endregion // Child Accessors

        #region Add Functions
        public Event AddEvent() => WorkflowLibrary.GeneratedSchemas.IxralioComponent.Event.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("event"));
        #endregion // Add Functions
        #region Child Accessors
        public IEnumerable<EventContext> EventContext
        {
            get
            {
                // Selects children by the field name "event_context", and each one is wrapped as
                // an EventContext whatever its class.
                foreach(CompositeInstance instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name=="event_context"))
                {
                    switch(instance.OfSpecificClass.Name)
                    {
                        case "event_context":
                            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.EventContext.Make(instance);
                            break;
                        default:
                            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.EventContext.Make(instance);
                            break;
                    }
                }
            }
        }

        public void ClearAllEventContext() => _Instance.Children.RemoveAll(x => x.Field.Name=="event_context");
        #endregion // Child Accessors

        #region Add Functions
        /// <summary>
        /// The new "event_context" child is cast and wrapped the same way as in AddEvent.
        /// </summary>
        public EventContext AddEventContext() => WorkflowLibrary.GeneratedSchemas.IxralioComponent.EventContext.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("event_context"));
        #endregion // Add Functions

        #region Acceptor
        /// <summary>
        /// Does nothing here; it is virtual, so a derived class can override it to dispatch to the
        /// visitor.
        /// </summary>
        public virtual void Accept(IIxralioComponentVisitor visitor) {}
        #endregion // Acceptor
    } // IxralioComponent
} // WorkflowLibrary.GeneratedSchemas.IxralioComponent
