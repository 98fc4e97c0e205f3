/*
 * Presents a CompositeInstance node of the schema's "function" class as a typed object with a
 * symbol name, repeated "parameter" children and an optional "as" action list. Every property
 * reads or writes the wrapped _Instance directly, so two wrappers over one node see each other's
 * changes. Parameter children are turned into typed wrappers according to their specific class
 * name, and the "as" child can be read in three modes depending on how a missing value should be
 * handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
	public class Function : 
		 IxralioWorkflowBaseObject
	{
		public static Function Make(CompositeInstance instance)
		{
			return new Function(instance);
		}
				
		/// <summary>
		/// Only obj's Field is reused: the new instance starts with no children and is typed as the
		/// schema's "function" class before being wrapped.
		/// </summary>
		public static Function Make( IxralioWorkflowBaseObject obj )
		{
			var inst = new CompositeInstance( obj._Instance.Field, null );
			inst.OfSpecificClass = obj.Schema.Classes[ "function" ];
			inst.Name = "function";
			return Make( inst );
		}

		protected Function(CompositeInstance instance) : base(instance) { }
		
		/// <summary>
		/// The copy comes from CompositeInstance.Clone, and the result wraps that copy rather than
		/// this node.
		/// </summary>
		public Function Clone() { return Make((CompositeInstance)_Instance.Clone()); }

		/// <summary>
		/// Delegates to the wrapped instance, so rhs's data is applied to this node rather than
		/// replacing the wrapper.
		/// </summary>
		public void Assign( Function rhs ) { _Instance.Assign( rhs._Instance ); }

		protected static string N(string s) { return ParseLibrary.Utilities.Translation.ToPascal(s); }


		// Field 'name'
		public string Name 
		{
			get { return _Instance.GetSymbol("name"); }
			set { _Instance.SetSymbol( "name", value ); }
		}
		/// <summary>
		/// Tests only that a "name" child exists, not what its symbol holds.
		/// </summary>
		public bool Name_HasValue { get { return _Instance.Find( "name" ) != null; } }


		// Field 'parameter'
		public System.Collections.Generic.IEnumerable<Parameter> Parameter 
		{
			// Each composite child in the "parameter" field is wrapped by its class name, and any
			// unlisted class falls back to the base Parameter wrapper; for example a child of
			// class "enum_parameter" yields an EnumParameter. The query is deferred, so it is
			// re-run and builds fresh wrappers on every enumeration.
			get { return from x in _Instance.Children.OfType<CompositeInstance>() where x.Field.Name == "parameter" select
						x.OfSpecificClass.Name == "string_parameter" ? (Parameter)(StringParameter.Make(x)) : 
						x.OfSpecificClass.Name == "bool_parameter" ? (Parameter)(BoolParameter.Make(x)) : 
						x.OfSpecificClass.Name == "symbol_parameter" ? (Parameter)(SymbolParameter.Make(x)) : 
						x.OfSpecificClass.Name == "enum_parameter" ? (Parameter)(EnumParameter.Make(x)) : 
						x.OfSpecificClass.Name == "object_parameter" ? (Parameter)(ObjectParameter.Make(x)) : 
						(Parameter)(WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Parameter.Make(x)); }
		}
		/// <summary>
		/// Removes every "parameter" child whatever its class.
		/// </summary>
		public void ClearAllParameter() { _Instance.Children.RemoveAll( (x) => x.Field.Name == "parameter" ); }

		public System.Collections.Generic.IEnumerable<StringParameter> Parameter_OfTypeStringParameter
		{
			// Keeps only children of the matching class, so those of other parameter classes are
			// skipped.
			get { return from x in _Instance.Children.OfType<CompositeInstance>() where x.Field.Name == "parameter" && x.OfSpecificClass.Name == "string_parameter" select (StringParameter)StringParameter.Make(x) ; }
		}		
		public System.Collections.Generic.IEnumerable<BoolParameter> Parameter_OfTypeBoolParameter
		{
			get { return from x in _Instance.Children.OfType<CompositeInstance>() where x.Field.Name == "parameter" && x.OfSpecificClass.Name == "bool_parameter" select (BoolParameter)BoolParameter.Make(x) ; }
		}		
		public System.Collections.Generic.IEnumerable<SymbolParameter> Parameter_OfTypeSymbolParameter
		{
			get { return from x in _Instance.Children.OfType<CompositeInstance>() where x.Field.Name == "parameter" && x.OfSpecificClass.Name == "symbol_parameter" select (SymbolParameter)SymbolParameter.Make(x) ; }
		}		
		public System.Collections.Generic.IEnumerable<EnumParameter> Parameter_OfTypeEnumParameter
		{
			get { return from x in _Instance.Children.OfType<CompositeInstance>() where x.Field.Name == "parameter" && x.OfSpecificClass.Name == "enum_parameter" select (EnumParameter)EnumParameter.Make(x) ; }
		}		
		public System.Collections.Generic.IEnumerable<ObjectParameter> Parameter_OfTypeObjectParameter
		{
			get { return from x in _Instance.Children.OfType<CompositeInstance>() where x.Field.Name == "parameter" && x.OfSpecificClass.Name == "object_parameter" select (ObjectParameter)ObjectParameter.Make(x) ; }
		}		

		public System.Collections.Generic.IEnumerable<Parameter> Parameter_OfTypeParameter
		{
			// Unlike Parameter, this skips children whose class is not one of the five listed, so
			// the last branch is reached only for "object_parameter".
			get { return from x in _Instance.Children.OfType<CompositeInstance>() where x.Field.Name == "parameter" &&
						 ( x.OfSpecificClass.Name == "string_parameter" || x.OfSpecificClass.Name == "bool_parameter" ||
						   x.OfSpecificClass.Name == "symbol_parameter" || x.OfSpecificClass.Name == "enum_parameter" ||
						   x.OfSpecificClass.Name == "object_parameter" )
						 select x.OfSpecificClass.Name == "string_parameter" ? (Parameter)(StringParameter.Make(x)) : 
						x.OfSpecificClass.Name == "bool_parameter" ? (Parameter)(BoolParameter.Make(x)) : 
						x.OfSpecificClass.Name == "symbol_parameter" ? (Parameter)(SymbolParameter.Make(x)) : 
						x.OfSpecificClass.Name == "enum_parameter" ? (Parameter)(EnumParameter.Make(x)) : 
						(Parameter)(ObjectParameter.Make(x)) ; }
		}		

		/// <summary>
		/// AddNewChild is given the class name, and its result is cast to CompositeInstance, so a
		/// non-composite result would throw InvalidCastException.
		/// </summary>
		public StringParameter AddParameter_OfTypeStringParameter() { return StringParameter.Make( (CompositeInstance)_Instance.AddNewChild("string_parameter") ); }
		public BoolParameter AddParameter_OfTypeBoolParameter() { return BoolParameter.Make( (CompositeInstance)_Instance.AddNewChild("bool_parameter") ); }
		public SymbolParameter AddParameter_OfTypeSymbolParameter() { return SymbolParameter.Make( (CompositeInstance)_Instance.AddNewChild("symbol_parameter") ); }
		public EnumParameter AddParameter_OfTypeEnumParameter() { return EnumParameter.Make( (CompositeInstance)_Instance.AddNewChild("enum_parameter") ); }
		public ObjectParameter AddParameter_OfTypeObjectParameter() { return ObjectParameter.Make( (CompositeInstance)_Instance.AddNewChild("object_parameter") ); }


		// Field 'as'
		public ActionList As 
		{
			set
			{
				// Assigning null deletes the "as" child. Any other value has its instance assigned
				// into an existing or newly created "as" composite instead of being attached
				// itself.
				if( value == null ) { _Instance.Remove("as"); return; }
				_Instance.GetComposite("as", true).Assign(value._Instance);
			}
		}

		private ActionList _GetAs( bool createIfMissing )
		{
			var	composite = _Instance.GetComposite( "as", createIfMissing );
			if(composite == null) { return null; }
			
			// Both branches return an ActionList, so the wrapper type does not depend on the class
			// name.
			switch(composite.OfSpecificClass.Name)
			{
				case "action_list": return ActionList.Make( composite );default: return ActionList.Make( composite );
			}
		}
		public ActionList As_NullIfMissing { get { return _GetAs(false); } }

		public ActionList As_CreateIfMissing()
		{
			var value = _GetAs(true);
			// Throws only if GetComposite returns null even when asked to create the child.
			if (value == null) { throw new System.ApplicationException("Failed to create As" ); }
			return value;
		}

		public ActionList As_ThrowIfMissing
		{
			get 
			{
				var value = _GetAs(false);
				// Never creates the child, so reading a function that has no "as" throws instead
				// of changing the tree.
				if(value == null) { throw new System.ApplicationException("Missing As" ); }
				return value;
			}
		}


		/// <summary>
		/// The base implementation does nothing with the visitor.
		/// </summary>
		public virtual void Accept( IFunctionVisitor visitor ) { }

	}
}
