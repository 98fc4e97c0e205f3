/*
 * Typed wrappers around ParseLibrary.CompositeInstance for the schema class "parameter" and five
 * subclasses (string, bool, symbol, enum and object). Each wrapper has two static Make factories.
 * One wraps an instance it is given. The other builds a new instance in the same Field as another
 * object and tags it with the schema class looked up by its key. Clone deep-copies the underlying
 * instance and wraps it again, and Assign overwrites it from another wrapper. Parameter exposes
 * the "name" symbol, and each subclass routes IParameterVisitor calls to the visitor's Visit
 * overload for its own type.
 */
#pragma warning disable 1591

namespace WorkflowLibrary
{
	namespace GeneratedSchemas
	{
		namespace CoreWorkflow
		{

			using global::System.Collections.Generic;

			///<summary>
			///wrapper for instances of the parameter class
			///</summary>
			public class Parameter : IxralioWorkflowBaseObject
			{
				/// <summary>
				/// Only wraps the instance. This method checks neither the instance's class nor
				/// whether it is null.
				/// </summary>
				public static new Parameter Make(ParseLibrary.CompositeInstance instance)
				{
					return new Parameter(instance);
				}

				public static new Parameter Make(IxralioWorkflowBaseObject obj)
				{
					// Builds an empty instance rather than a copy of obj. Only obj's Field and
					// Schema are used.
					var ci = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
					// The class key must match the literal given to Name on the next line, so both
					// stay "parameter".
					ci.OfSpecificClass = obj.Schema.Classes[@"parameter"];
					ci.Name = @"parameter";
					return Make(ci);
				}

				protected Parameter(ParseLibrary.CompositeInstance instance)
					:base(instance)
				{
				}

				///<summary>
				///produce a deep copy 
				///</summary>
				public Parameter Clone()
				{
					// Parameter.Clone is not virtual, and the subclasses hide it with new. Calling
					// Clone through a Parameter-typed reference to a StringParameter therefore
					// runs this method and returns a plain Parameter wrapper, not a
					// StringParameter.
					return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
				}
				
				///<summary>
				///overwrite the value of <c>this</c> with the value graph of <c>rhs</c>
				///</summary>
				public void Assign(Parameter@rhs)
				{
					_Instance.Assign(@rhs._Instance);
				}
				
				/// <summary>
				/// Hides the base class's N and converts a name to Pascal case through
				/// ParseLibrary.
				/// </summary>
				protected static new string N(string s)
				{
					return ParseLibrary.Utilities.Translation.ToPascal(s);
				}
				
				/// <summary>
				/// the atom of name.
				/// </summary>
				public string Name
				{
					get
					{
						// Reads the "name" symbol straight from the wrapped instance on every get.
						// Nothing is cached in the wrapper.
						return _Instance.GetSymbol(@"name");
					}
					set
					{
						_Instance.SetSymbol(@"name", (string)(value), false);
					}
				}
				
				/// <summary>
				/// does the atom of name have an explicit value?
				/// </summary>
				public bool Name_HasValue
				{
					get
					{
						// Name_HasValue asks whether an explicit "name" entry exists, which is a
						// separate question from what the Name getter returns.
						return _Instance.Find(@"name") != null;
					}
				}

				/// <summary>
				/// The base body is empty. A plain Parameter, such as one built by Parameter.Make,
				/// sends nothing to an IParameterVisitor.
				/// </summary>
				public virtual void Accept(IParameterVisitor visitor)
				{
				}
			}

			///<summary>
			///wrapper for instances of the string_parameter class
			///</summary>
			public class StringParameter : Parameter
			{
				/// <summary>
				/// Returns the StringParameter type, so the static type is kept when the factory is
				/// called through this class.
				/// </summary>
				public static new StringParameter Make(ParseLibrary.CompositeInstance instance)
				{
					return new StringParameter(instance);
				}

				public static new StringParameter Make(IxralioWorkflowBaseObject obj)
				{
					var ci = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
					// Same pattern as Parameter.Make, but with the "string_parameter" class key.
					ci.OfSpecificClass = obj.Schema.Classes[@"string_parameter"];
					ci.Name = @"string_parameter";
					return Make(ci);
				}

				protected StringParameter(ParseLibrary.CompositeInstance instance)
					:base(instance)
				{
				}

				///<summary>
				///produce a deep copy 
				///</summary>
				public new StringParameter Clone()
				{
					// Uses StringParameter.Make, so the copy keeps the StringParameter wrapper
					// type when the call is made through a StringParameter reference.
					return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
				}

				/// <summary>
				/// Empty unless overridden. An IStringParameterVisitor gets no callback from this
				/// class itself.
				/// </summary>
				public virtual void Accept(IStringParameterVisitor visitor)
				{
				}
				/// <summary>
				/// this has the static type StringParameter here, so the compiler picks the
				/// visitor's Visit overload for StringParameter. That gives double dispatch on the
				/// runtime wrapper type.
				/// </summary>
				public override void Accept(IParameterVisitor visitor)
				{
					visitor.Visit(this);
				}
			}

			///<summary>
			///wrapper for instances of the bool_parameter class
			///</summary>
			public class BoolParameter : Parameter
			{
				public static new BoolParameter Make(ParseLibrary.CompositeInstance instance)
				{
					return new BoolParameter(instance);
				}

				public static new BoolParameter Make(IxralioWorkflowBaseObject obj)
				{
					var ci = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
					// Same construction as the other Make(obj) factories, with the
					// "bool_parameter" class key.
					ci.OfSpecificClass = obj.Schema.Classes[@"bool_parameter"];
					ci.Name = @"bool_parameter";
					return Make(ci);
				}

				protected BoolParameter(ParseLibrary.CompositeInstance instance)
					:base(instance)
				{
				}

				///<summary>
				///produce a deep copy 
				///</summary>
				public new BoolParameter Clone()
				{
					return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
				}

				public virtual void Accept(IBoolParameterVisitor visitor)
				{
				}
				public override void Accept(IParameterVisitor visitor)
				{
					// Selects the visitor's Visit overload for BoolParameter.
					visitor.Visit(this);
				}
			}

			///<summary>
			///wrapper for instances of the symbol_parameter class
			///</summary>
			public class SymbolParameter : Parameter
			{
				public static new SymbolParameter Make(ParseLibrary.CompositeInstance instance)
				{
					return new SymbolParameter(instance);
				}

				public static new SymbolParameter Make(IxralioWorkflowBaseObject obj)
				{
					var ci = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
					// Same construction, with the "symbol_parameter" class key.
					ci.OfSpecificClass = obj.Schema.Classes[@"symbol_parameter"];
					ci.Name = @"symbol_parameter";
					return Make(ci);
				}

				protected SymbolParameter(ParseLibrary.CompositeInstance instance)
					:base(instance)
				{
				}

				///<summary>
				///produce a deep copy 
				///</summary>
				public new SymbolParameter Clone()
				{
					return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
				}

				public virtual void Accept(ISymbolParameterVisitor visitor)
				{
				}
				public override void Accept(IParameterVisitor visitor)
				{
					// Selects the Visit overload for SymbolParameter.
					visitor.Visit(this);
				}
			}

			///<summary>
			///wrapper for instances of the enum_parameter class
			///</summary>
			public class EnumParameter : Parameter
			{
				public static new EnumParameter Make(ParseLibrary.CompositeInstance instance)
				{
					return new EnumParameter(instance);
				}

				public static new EnumParameter Make(IxralioWorkflowBaseObject obj)
				{
					var ci = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
					// Same construction, with the "enum_parameter" class key.
					ci.OfSpecificClass = obj.Schema.Classes[@"enum_parameter"];
					ci.Name = @"enum_parameter";
					return Make(ci);
				}

				protected EnumParameter(ParseLibrary.CompositeInstance instance)
					:base(instance)
				{
				}

				///<summary>
				///produce a deep copy 
				///</summary>
				public new EnumParameter Clone()
				{
					return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
				}

				public virtual void Accept(IEnumParameterVisitor visitor)
				{
				}
				public override void Accept(IParameterVisitor visitor)
				{
					// Selects the Visit overload for EnumParameter.
					visitor.Visit(this);
				}
			}

			///<summary>
			///wrapper for instances of the object_parameter class
			///</summary>
			public class ObjectParameter : Parameter
			{
				public static new ObjectParameter Make(ParseLibrary.CompositeInstance instance)
				{
					return new ObjectParameter(instance);
				}

				public static new ObjectParameter Make(IxralioWorkflowBaseObject obj)
				{
					var ci = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
					// Same construction, with the "object_parameter" class key.
					ci.OfSpecificClass = obj.Schema.Classes[@"object_parameter"];
					ci.Name = @"object_parameter";
					return Make(ci);
				}

				protected ObjectParameter(ParseLibrary.CompositeInstance instance)
					:base(instance)
				{
				}

				///<summary>
				///produce a deep copy 
				///</summary>
				public new ObjectParameter Clone()
				{
					// Returns an ObjectParameter wrapper around a deep copy of the instance.
					return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
				}

				public virtual void Accept(IObjectParameterVisitor visitor)
				{
				}
				public override void Accept(IParameterVisitor visitor)
				{
					// Selects the Visit overload for ObjectParameter.
					visitor.Visit(this);
				}
			}

		}
	}
}
#pragma warning restore 1591
