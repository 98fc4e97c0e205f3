/*
 * Wraps a CompositeInstance node of class action_list as a typed object whose child actions can be
 * read, filtered by kind, added and cleared. Every accessor works directly on _Instance.Children,
 * picking entries whose field is named action and mapping each one's class name to a typed wrapper
 * through that type's Make factory. The readers are lazy iterators, so each enumeration rescans
 * the current children and builds new wrappers rather than caching them. The adders create a child
 * through AddNewChild with the class name and wrap whatever it returns.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using WorkflowLibrary.GeneratedSchemas.CoreWorkflow;
using ParseLibrary;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
	public partial class ActionList : Action
	{
		/// <summary>
		/// Factory used by the parent accessors; it hides the base Action.Make so that calls made
		/// through ActionList return the derived type.
		/// </summary>
		public new static ActionList Make(CompositeInstance instance)
		{
			return new ActionList(instance);
		}
		/// <summary>
		/// Builds a new instance that shares the field of obj's own instance, with null as its
		/// second argument, then stamps it with the schema's action_list class and name so that
		/// class-name dispatch elsewhere recognises it.
		/// </summary>
		public static ActionList Make(IxralioWorkflowBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field, null);
			instance.OfSpecificClass = obj.Schema.Classes["action_list"];
			instance.Name = "action_list";
			return Make(instance);
		}
		protected ActionList(CompositeInstance instance) : base(instance)
		{
		}
		public new ActionList Clone()
		{
			// The explicit cast throws InvalidCastException if the underlying Clone returns
			// something other than a CompositeInstance.
			return Make((CompositeInstance)_Instance.Clone());
		}
		#region AttributeValueAccessors
		#endregion
		#region ChildAccessors
		public IEnumerable<Action> Action
		{
			get
			{
				// OfType drops children that are not CompositeInstance, then only those under the
				// action field are kept; the output order follows the order of Children.
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{
					{ var child = x; if (child != null) switch (child.OfSpecificClass.Name)
					{
						// The class name picks the wrapper: for example, a child of class if is
						// yielded as If.Make(child). Nested action_list children become ActionList
						// wrappers, but their own actions are not descended into here.
						case "call":
									yield return Call.Make(child);
							break;
						case "set_int":
									yield return SetInt.Make(child);
							break;
						case "set_string":
									yield return SetString.Make(child);
							break;
						case "set_bool":
									yield return SetBool.Make(child);
							break;
						case "set_from":
									yield return SetFrom.Make(child);
							break;
						case "action_list":
									yield return ActionList.Make(child);
							break;
						case "if":
									yield return If.Make(child);
							break;
						case "for_first":
									yield return ForFirst.Make(child);
							break;
						case "for_each":
									yield return ForEach.Make(child);
							break;
						case "return":
									yield return Return.Make(child);
							break;
						default:
									// Unrecognised class names still appear, wrapped as the base
									// Action, so this property yields one item for every composite
									// child under the action field.
									yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Action.Make(child); break;
						} }
				}
			}
		}
		public void ClearAllAction()
		{
			// Removes every child under the action field in one pass, including entries that are
			// not CompositeInstance and that the readers would have skipped.
			_Instance.Children.RemoveAll(x => x.Field.Name == "action");
		}
		public IEnumerable<Call> Action_OfTypeCall
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "call") yield return Call.Make(x); }
			}
		}
		public IEnumerable<Set> Action_OfTypeSet
		{
			get
			{
				// Set covers four concrete kinds. Each child is tested against all four names, and
				// because the names differ, each child yields at most once.
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "set_int") yield return SetInt.Make(x); if (x.OfSpecificClass.Name == "set_string") yield return SetString.Make(x); if (x.OfSpecificClass.Name == "set_bool") yield return SetBool.Make(x); if (x.OfSpecificClass.Name == "set_from") yield return SetFrom.Make(x); }
			}
		}
		public IEnumerable<SetInt> Action_OfTypeSetInt
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "set_int") yield return SetInt.Make(x); }
			}
		}
		public IEnumerable<SetString> Action_OfTypeSetString
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "set_string") yield return SetString.Make(x); }
			}
		}
		public IEnumerable<SetBool> Action_OfTypeSetBool
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "set_bool") yield return SetBool.Make(x); }
			}
		}
		public IEnumerable<SetFrom> Action_OfTypeSetFrom
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "set_from") yield return SetFrom.Make(x); }
			}
		}
		public IEnumerable<ActionList> Action_OfTypeActionList
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "action_list") yield return ActionList.Make(x); }
			}
		}
		public IEnumerable<If> Action_OfTypeIf
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "if") yield return If.Make(x); }
			}
		}
		public IEnumerable<ForFirst> Action_OfTypeForFirst
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "for_first") yield return ForFirst.Make(x); }
			}
		}
		public IEnumerable<ForEach> Action_OfTypeForEach
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "for_each") yield return ForEach.Make(x); }
			}
		}
		public IEnumerable<Return> Action_OfTypeReturn
		{
			get
			{
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{ if (x.OfSpecificClass.Name == "return") yield return Return.Make(x); }
			}
		}
		public IEnumerable<Action> Action_OfTypeAction
		{
			get
			{
				// Uses the same mapping as the Action property but has no default branch, so
				// children of any other class are skipped here instead of being wrapped as a base
				// Action.
				foreach (var x in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "action"))
				{
					{ var child = x; if (child != null) switch (child.OfSpecificClass.Name) 
					{
						case "call":
									yield return Call.Make(child);
							break;
						case "set_int":
									yield return SetInt.Make(child);
							break;
						case "set_string":
									yield return SetString.Make(child);
							break;
						case "set_bool":
									yield return SetBool.Make(child);
							break;
						case "set_from":
									yield return SetFrom.Make(child);
							break;
						case "action_list":
									yield return ActionList.Make(child);
							break;
						case "if":
									yield return If.Make(child);
							break;
						case "for_first":
									yield return ForFirst.Make(child);
							break;
						case "for_each":
									yield return ForEach.Make(child);
							break;
						case "return":
									yield return Return.Make(child);
							break;
						} }
				}
			}
		}
		public Call AddAction_OfTypeCall()
		{
			// AddNewChild receives the class name, and the result is cast to CompositeInstance, so
			// a return value of any other type throws InvalidCastException. The remaining adders
			// follow the same pattern.
			return Call.Make((CompositeInstance)_Instance.AddNewChild("call"));
		}
		public SetInt AddAction_OfTypeSetInt()
		{
			return SetInt.Make((CompositeInstance)_Instance.AddNewChild("set_int"));
		}
		public SetString AddAction_OfTypeSetString()
		{
			return SetString.Make((CompositeInstance)_Instance.AddNewChild("set_string"));
		}
		public SetBool AddAction_OfTypeSetBool()
		{
			return SetBool.Make((CompositeInstance)_Instance.AddNewChild("set_bool"));
		}
		public SetFrom AddAction_OfTypeSetFrom()
		{
			return SetFrom.Make((CompositeInstance)_Instance.AddNewChild("set_from"));
		}
		public ActionList AddAction_OfTypeActionList()
		{
			// A nested list is created the same way, and the returned wrapper can then add its own
			// child actions through these same methods.
			return ActionList.Make((CompositeInstance)_Instance.AddNewChild("action_list"));
		}
		public If AddAction_OfTypeIf()
		{
			return If.Make((CompositeInstance)_Instance.AddNewChild("if"));
		}
		public ForFirst AddAction_OfTypeForFirst()
		{
			return ForFirst.Make((CompositeInstance)_Instance.AddNewChild("for_first"));
		}
		public ForEach AddAction_OfTypeForEach()
		{
			return ForEach.Make((CompositeInstance)_Instance.AddNewChild("for_each"));
		}
		public Return AddAction_OfTypeReturn()
		{
			return Return.Make((CompositeInstance)_Instance.AddNewChild("return"));
		}
		#endregion
		public virtual void Accept(IActionListVisitor visitor)
		{
		}
	}
}
