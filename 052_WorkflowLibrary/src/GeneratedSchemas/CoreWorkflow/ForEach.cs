/*
 * Wraps a parsed `for_each` node (a `ParseLibrary.CompositeInstance`) so callers can work with it
 * through typed properties instead of raw symbols and children. Its two string fields read and
 * write named symbols on the wrapped instance. Its nested actions are the children whose field
 * name is `action`. Each one is dispatched on its specific class name to the matching wrapper's
 * `Make`. The `AddAction_OfType…` methods append a new child of a given class and wrap it. The
 * `Accept` overrides pass this object to a visitor.
 */
using System.Linq;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
	#region Classes


	/// <summary>
	/// Node type for a `for_each` action. Everything it exposes is read from, or written to, the
	/// `_Instance` handed to the base `Action` constructor.
	/// </summary>
	public class ForEach : Action
	{
		/// <summary>
		/// Wraps an instance that already exists. Nothing here checks that the instance's class
		/// really is `for_each`.
		/// </summary>
		public static ForEach Make( ParseLibrary.CompositeInstance instance )
			=> new ForEach( instance );

		/// <summary>
		/// Builds a brand-new `for_each` instance that sits in the same field as `obj`, with its
		/// class looked up in `obj`'s schema under `"for_each"`. It does not wrap `obj` itself.
		/// </summary>
		public static ForEach Make( IxralioWorkflowBaseObject obj )
		{
			var newInstance = new ParseLibrary.CompositeInstance( obj._Instance.Field, null )
			{
				OfSpecificClass = obj.Schema.Classes["for_each"],
				Name = "for_each"
			};
			return Make( newInstance );
		}

		/// <summary>
		/// Protected, so code outside this class and its subclasses creates instances only through
		/// `Make`.
		/// </summary>
		protected ForEach( ParseLibrary.CompositeInstance instance ) : base( instance ) { }

		/// <summary>
		/// Clones the underlying instance and wraps the clone. The `new` modifier hides the base
		/// `Clone` rather than overriding it, so a call made through an `Action`-typed reference
		/// runs the base version instead of this one.
		/// </summary>
		public new ForEach Clone() => Make( (ParseLibrary.CompositeInstance)_Instance.Clone() );



		#region Fields


		public string UiListName
		{
			// Reads the `ui_list_name` symbol from the wrapped instance.
			get => _Instance.GetSymbol( "ui_list_name" );
			set => _Instance.SetSymbol( "ui_list_name", value, false );
		}
		/// <summary>
		/// Checks only whether `Find` locates a `ui_list_name` entry, so it can tell an absent
		/// symbol apart from one that is present.
		/// </summary>
		public bool UiListName_HasValue => _Instance.Find( "ui_list_name" ) != null;


		public string ListVariableName
		{
			get => _Instance.GetSymbol( "list_variable_name" );
			set => _Instance.SetSymbol( "list_variable_name", value, false );
		}
		/// <summary>
		/// Same presence test as `UiListName_HasValue`, applied to `list_variable_name`.
		/// </summary>
		public bool ListVariableName_HasValue => _Instance.Find( "list_variable_name" ) != null;


		#endregion // Fields


		#region Children with Min2 Max2 duplicated for specific class selectors.


		/// <summary>
		/// A lazy iterator. The filter runs again on every enumeration, and each pass builds fresh
		/// wrapper objects for the same children.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Action> Action
		{
			get
			{
				// Children that are not `CompositeInstance` are dropped by `OfType` even when
				// their field name is `action`. Order follows `_Instance.Children`.
				foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => ( x.Field.Name == "action" ) ) )
					switch ( child.OfSpecificClass.Name )
					{
						case "call" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Call.Make( child ); break;
						case "set_int" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetInt.Make( child ); break;
						case "set_string" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetString.Make( child ); break;
						case "set_bool" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetBool.Make( child ); break;
						case "set_from" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetFrom.Make( child ); break;
						case "action_list" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ActionList.Make( child ); break;
						case "if" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.If.Make( child ); break;
						case "for_first" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForFirst.Make( child ); break;
						case "for_each" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForEach.Make( child ); break;
						case "return" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Return.Make( child ); break;
						// A class name not listed above still produces an item, wrapped as a plain
						// `Action`. As a result, every composite `action` child appears in this
						// sequence.
						default : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Action.Make( child );  break;
					}
			}
		}

		public void ClearAllAction()
		{
			// Matches on field name across all children, not just composite ones. It can therefore
			// remove entries that the getters above never yield.
			_Instance.Children.RemoveAll( x => x.Field.Name == "action" );
		}
		/// <summary>
		/// Yields only the `call` children, in child order. It uses the same field and composite
		/// filter as `Action`.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Call> Action_OfTypeCall {get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => ( x.Field.Name == "action" ) ) ) if ( child.OfSpecificClass.Name == "call" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Call.Make( child ); } }


		/// <summary>
		/// Yields every child whose class is `set_int`, `set_string`, `set_bool` or `set_from`,
		/// each wrapped in its own subtype and typed as `Set`. Children of the four classes come
		/// out interleaved in child order, not grouped by class. For example, children [`set_bool`,
		/// `call`, `set_int`] yield SetBool then SetInt.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Set> Action_OfTypeSet {get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => ( x.Field.Name == "action" ) ) ) if ( child.OfSpecificClass.Name == "set_int" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetInt.Make( child );else if ( child.OfSpecificClass.Name == "set_string" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetString.Make( child );else if ( child.OfSpecificClass.Name == "set_bool" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetBool.Make( child );else if ( child.OfSpecificClass.Name == "set_from" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetFrom.Make( child ); }}


		/// <summary>
		/// This and the following `Action_OfType…` properties each test for one exact class name. A
		/// child therefore appears in at most one of these single-class sequences.
		/// </summary>
		public System.Collections.Generic.IEnumerable<SetInt> Action_OfTypeSetInt { get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "action" ) ) if ( child.OfSpecificClass.Name == "set_int" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetInt.Make( child ); } }


		public System.Collections.Generic.IEnumerable<SetString> Action_OfTypeSetString { get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "action" ) ) if ( child.OfSpecificClass.Name == "set_string" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetString.Make( child ); } }


		public System.Collections.Generic.IEnumerable<SetBool> Action_OfTypeSetBool { get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "action" ) ) if ( child.OfSpecificClass.Name == "set_bool" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetBool.Make( child ); } }


		public System.Collections.Generic.IEnumerable<SetFrom> Action_OfTypeSetFrom { get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "action" ) ) if ( child.OfSpecificClass.Name == "set_from" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetFrom.Make( child ); } }


		public System.Collections.Generic.IEnumerable<ActionList> Action_OfTypeActionList { get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "action" ) ) if ( child.OfSpecificClass.Name == "action_list" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ActionList.Make( child ); } }


		public System.Collections.Generic.IEnumerable<If> Action_OfTypeIf { get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "action" ) ) if ( child.OfSpecificClass.Name == "if" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.If.Make( child ); } }


		public System.Collections.Generic.IEnumerable<ForFirst> Action_OfTypeForFirst { get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "action" ) ) if ( child.OfSpecificClass.Name == "for_first" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForFirst.Make( child ); } }


		public System.Collections.Generic.IEnumerable<ForEach> Action_OfTypeForEach { get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "action" ) ) if ( child.OfSpecificClass.Name == "for_each" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForEach.Make( child ); } }


		public System.Collections.Generic.IEnumerable<Return> Action_OfTypeReturn { get { foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "action" ) ) if ( child.OfSpecificClass.Name == "return" ) yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Return.Make( child ); } }



		/// <summary>
		/// Unlike `Action`, its default branch yields nothing. Children whose class is not among
		/// the ten names are skipped. For example, children [`call`, `custom`] give two items from
		/// `Action` but one from here.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Action> Action_OfTypeAction
		{
			get
			{
				foreach ( ParseLibrary.CompositeInstance child in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => ( x.Field.Name == "action" ) ) )
					switch ( child.OfSpecificClass.Name )
					{
						case "call" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Call.Make( child ); break;
						case "set_int" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetInt.Make( child ); break;
						case "set_string" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetString.Make( child ); break;
						case "set_bool" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetBool.Make( child ); break;
						case "set_from" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.SetFrom.Make( child ); break;
						case "action_list" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ActionList.Make( child ); break;
						case "if" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.If.Make( child ); break;
						case "for_first" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForFirst.Make( child ); break;
						case "for_each" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.ForEach.Make( child ); break;
						case "return" : yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Return.Make( child ); break;
						default: break;
					}
			}
		}





		/// <summary>
		/// Creates the child through `AddNewChild` using the class name, then casts it. If
		/// `AddNewChild` returned anything other than a `CompositeInstance`, the cast would throw
		/// `InvalidCastException`. The new child shows up in `Action` and `Action_OfTypeCall` on
		/// their next enumeration.
		/// </summary>
		public Call AddAction_OfTypeCall() => Call.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "call" ) );

		public SetInt AddAction_OfTypeSetInt() => SetInt.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "set_int" ) );

		public SetString AddAction_OfTypeSetString() => SetString.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "set_string" ) );

		public SetBool AddAction_OfTypeSetBool() => SetBool.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "set_bool" ) );

		public SetFrom AddAction_OfTypeSetFrom() => SetFrom.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "set_from" ) );

		public ActionList AddAction_OfTypeActionList() => ActionList.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "action_list" ) );

		public If AddAction_OfTypeIf() => If.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "if" ) );

		public ForFirst AddAction_OfTypeForFirst() => ForFirst.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "for_first" ) );

		/// <summary>
		/// Lets `for_each` nodes nest. The child wrapper offers these same members for building
		/// deeper levels.
		/// </summary>
		public ForEach AddAction_OfTypeForEach() => ForEach.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "for_each" ) );

		/// <summary>
		/// `return` is added the same way as every other action class. No method here tracks or
		/// limits where it sits among the siblings.
		/// </summary>
		public Return AddAction_OfTypeReturn() => Return.Make( (ParseLibrary.CompositeInstance)_Instance.AddNewChild( "return" ) );


		#endregion // Children with Min2 Max2 duplicated for specific class selectors.



		/// <summary>
		/// Empty in this class. Because it is virtual, a subclass can supply the behavior for
		/// `IForEachVisitor`.
		/// </summary>
		public virtual void Accept( IForEachVisitor visitor ) { }

		// Accepting visitors.
		public override void Accept( IActionVisitor visitor ){ visitor.Visit( this ); }
		/// <summary>
		/// Passing `this`, whose static type is `ForEach`, lets overload resolution choose the
		/// visitor's `Visit` overload that best matches `ForEach`. The same holds for the
		/// `IActionVisitor` override above.
		/// </summary>
		public override void Accept( ITaskVisitor visitor ){ visitor.Visit( this ); }
	}



	#endregion // Classes
}
