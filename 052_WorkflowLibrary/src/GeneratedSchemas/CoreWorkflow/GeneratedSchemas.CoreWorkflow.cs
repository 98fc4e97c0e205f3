/*
 * Wraps a schema-backed CompositeInstance as a typed "call" action. It holds a function name
 * stored as a symbol and a list of child instances on the "argument" field. Each argument is
 * exposed as the wrapper its specific class name selects. Call keeps no fields of its own, so
 * every property reads and writes the wrapped instance directly. The enumerating properties are
 * lazy iterators that re-scan the children on each enumeration. Visitor dispatch hands action and
 * task visitors this object as a Call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using StringBuilder = System.Text.StringBuilder;
using ParseLibrary;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow
{
	public class Call : Action
	{
		public new static Call Make(CompositeInstance instance)
		{
			return new Call(instance);
		}
		
		/// <summary>
		/// Builds a new instance on the same field as obj's instance, passing null as the second
		/// constructor argument. Its class is looked up under the key "call" in obj's schema.
		/// </summary>
		public new static Call Make(IxralioWorkflowBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field, null);
			instance.OfSpecificClass = obj.Schema.Classes["call"];
			instance.Name = "call";
			return Call.Make(instance);
		}
		
		protected Call(CompositeInstance instance) : base(instance)
		{
		}
		
		/// <summary>
		/// Because this hides the base Clone with new, a caller holding a Call reference gets a
		/// Call back, while a call made through a base-typed reference runs the base Clone instead.
		/// </summary>
		public new Call Clone()
		{
			return Call.Make((CompositeInstance)_Instance.Clone());
		}
		
		// function_name
		public string FunctionName
		{
			get { return _Instance.GetSymbol("function_name"); }
			set { _Instance.SetSymbol("function_name", value, false);}
		}
		
		public bool FunctionName_HasValue
		{
			// Tests only whether a "function_name" entry can be found, not what it holds.
			get { return _Instance.Find("function_name") != null;  }
		}
		
		// Argument
		public IEnumerable<Argument> Argument
		{
			get
			{
				// Only CompositeInstance children on the "argument" field are visited, in the
				// order they appear in Children.
				foreach (var instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "argument"))
				{
					switch (instance.OfSpecificClass.Name)
					{
						case "string_argument":
							yield return StringArgument.Make(instance);
							break;
							
						case "bool_argument":
							yield return BoolArgument.Make(instance);
							break;
							
						case "symbol_argument":
							yield return SymbolArgument.Make(instance);
							break;
							
						case "enum_argument":
							yield return EnumArgument.Make(instance);
							break;
							
						case "object_argument":
							yield return ObjectArgument.Make(instance);
							break;
							
						// An unrecognised class name is still yielded, wrapped as a base Argument,
						// so every composite argument child appears exactly once.
						default:
							yield return WorkflowLibrary.GeneratedSchemas.CoreWorkflow.Argument.Make(instance);
							break;
						
					}
				}
			}
		}
		
		public void ClearAllArgument()
		{
			// Removes every child on the "argument" field, including any that are not
			// CompositeInstance, which the getters never see.
			_Instance.Children.RemoveAll(x => x.Field.Name == "argument");
		}
		
		/// <summary>
		/// Keeps only children whose class is "string_argument"; the four typed getters below work
		/// the same way for their own class names.
		/// </summary>
		public IEnumerable<StringArgument> Argument_OfTypeStringArgument
		{
			get
			{
				foreach (var instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "argument"))
				{
					if (instance.OfSpecificClass.Name == "string_argument")
						yield return StringArgument.Make(instance);
				}
			}
		}
		
		public IEnumerable<BoolArgument> Argument_OfTypeBoolArgument
		{
			get
			{
				foreach (var instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "argument"))
				{
					if (instance.OfSpecificClass.Name == "bool_argument")
						yield return BoolArgument.Make(instance);
				}
			}
		}
		
		public IEnumerable<SymbolArgument> Argument_OfTypeSymbolArgument
		{
			get
			{
				foreach (var instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "argument"))
				{
					if (instance.OfSpecificClass.Name == "symbol_argument")
						yield return SymbolArgument.Make(instance);
				}
			}
		}
		
		public IEnumerable<EnumArgument> Argument_OfTypeEnumArgument
		{
			get
			{
				foreach (var instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "argument"))
				{
					if (instance.OfSpecificClass.Name == "enum_argument")
						yield return EnumArgument.Make(instance);
				}
			}
		}
		
		public IEnumerable<ObjectArgument> Argument_OfTypeObjectArgument
		{
			get
			{
				foreach (var instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "argument"))
				{
					if (instance.OfSpecificClass.Name == "object_argument")
						yield return ObjectArgument.Make(instance);
				}
			}
		}
		
		/// <summary>
		/// Unlike Argument, this getter drops children with an unrecognised class instead of
		/// wrapping them. For example, a child of class "other" appears in Argument but not here.
		/// </summary>
		public IEnumerable<Argument> Argument_OfTypeArgument
		{
			get
			{
				foreach (var instance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "argument"))
				{
					switch (instance.OfSpecificClass.Name)
					{
						case "string_argument":
							yield return StringArgument.Make(instance);
							break;
							
						case "bool_argument":
							yield return BoolArgument.Make(instance);
							break;
							
						case "symbol_argument":
							yield return SymbolArgument.Make(instance);
							break;
							
						case "enum_argument":
							yield return EnumArgument.Make(instance);
							break;
							
						case "object_argument":
							yield return ObjectArgument.Make(instance);
							break;
							
						default:
							break;
					}
				}
			}
		}
		
		/// <summary>
		/// Adds a child by the class name "string_argument" and casts the result to
		/// CompositeInstance; the other AddArgument methods do the same with their own class names.
		/// </summary>
		public StringArgument AddArgument_OfTypeStringArgument()
		{
			return StringArgument.Make((CompositeInstance)_Instance.AddNewChild("string_argument", null));
		}
		
		public BoolArgument AddArgument_OfTypeBoolArgument()
		{
			return BoolArgument.Make((CompositeInstance)_Instance.AddNewChild("bool_argument", null));
		}
		
		public SymbolArgument AddArgument_OfTypeSymbolArgument()
		{
			return SymbolArgument.Make((CompositeInstance)_Instance.AddNewChild("symbol_argument", null));
		}
		
		public EnumArgument AddArgument_OfTypeEnumArgument()
		{
			return EnumArgument.Make((CompositeInstance)_Instance.AddNewChild("enum_argument", null));
		}
		
		public ObjectArgument AddArgument_OfTypeObjectArgument()
		{
			return ObjectArgument.Make((CompositeInstance)_Instance.AddNewChild("object_argument", null));
		}
		
		public virtual void Accept(ICallVisitor visitor)
		{
			
		}
		/// <summary>
		/// Inside this method the static type of this is Call, so the Visit overload chosen for
		/// Call is the one invoked.
		/// </summary>
		public override void Accept(IActionVisitor visitor)
		{
			visitor.Visit(this);
		}
		public override void Accept(ITaskVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
