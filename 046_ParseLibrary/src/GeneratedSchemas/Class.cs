/*
 * Wraps a schema-defined "class" node held in a CompositeInstance and exposes its slots as typed
 * properties. Scalar slots such as name, base, description and the boolean flags are read and
 * written through the instance's symbol, string and bool accessors. Each scalar slot has a
 * _HasValue check built on Find. Repeated slots are stored as children: the getters keep children
 * whose Field name matches the slot, then choose a wrapper type from the child's OfSpecificClass
 * name. The Add methods append a new child by class name. Class declares no fields of its own, so
 * every read and write goes through _Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ParseLibrary;
namespace ParseLibrary.GeneratedSchemas {
	// Class
	public class Class : GeneratedSchemaBaseObject {
		/// <summary>
		/// Wraps an existing instance without checking that its class is "class"; the caller is
		/// responsible for passing a matching node.
		/// </summary>
		public static Class Make(CompositeInstance instance) {
			return new Class(instance);
		}

		/// <summary>
		/// Builds a new, separate "class" instance that reuses the Field of obj's instance and
		/// passes null as the second constructor argument. The class definition is looked up by
		/// name in obj's schema, so that schema must define a "class" entry. The new instance's
		/// name is set to the same literal before it is wrapped.
		/// </summary>
		public static Class Make(GeneratedSchemaBaseObject obj) {
			var a = new CompositeInstance(obj._Instance.Field,null);
			a.OfSpecificClass = obj.Schema.Classes[@"class"];
			a.Name = @"class";
			return Class.Make(a);
		}
		/// <summary>
		/// Protected so that callers go through Make, which is also the only construction path used
		/// by Clone.
		/// </summary>
		protected Class(CompositeInstance instance) : base(instance) {}

		/// <summary>
		/// Clones the underlying instance and wraps the copy in a new Class; the cast assumes Clone
		/// returns a CompositeInstance and throws InvalidCastException otherwise.
		/// </summary>
		public Class Clone() { return Make((CompositeInstance)_Instance.Clone()); }
		/// <summary>
		/// Copies state from rhs's instance into this one through CompositeInstance.Assign; a null
		/// rhs throws NullReferenceException when rhs._Instance is read.
		/// </summary>
		public void Assign(Class rhs) { _Instance.Assign(rhs._Instance); }

		/// <summary>
		/// Converts a schema name to PascalCase by delegating to Utilities.Translation.ToPascal.
		/// </summary>
		protected static string N(string s) { return Utilities.Translation.ToPascal(s); }

		/// <summary>
		/// Stored as a symbol slot, not a string slot, unlike Description; the third argument to
		/// every setter in this class is false.
		/// </summary>
		public string Name {
			get { return _Instance.GetSymbol(@"name"); }
			set { _Instance.SetSymbol(@"name",value, false); }
		}
		/// <summary>
		/// Tests whether the slot exists at all, which lets callers tell an absent name apart from
		/// one that is present, something the getter alone does not show.
		/// </summary>
		public bool Name_HasValue { 
			get { return _Instance.Find(@"name") != null;}
		}

		/// <summary>
		/// Also stored as a symbol, through the same GetSymbol and SetSymbol pair as Name but under
		/// the "base" key.
		/// </summary>
		public string Base {
			get { return _Instance.GetSymbol(@"base"); }
			set { _Instance.SetSymbol(@"base",value, false); }
		}
		public bool Base_HasValue { 
			get { return _Instance.Find(@"base") != null;}
		}

		/// <summary>
		/// The only slot here read through GetString and SetString rather than the symbol
		/// accessors.
		/// </summary>
		public string Description {
			get { return _Instance.GetString(@"description"); }
			set { _Instance.SetString(@"description",value, false); }
		}
		public bool Description_HasValue { 
			get { return _Instance.Find(@"description") != null;}
		}

		/// <summary>
		/// The boolean flags use GetBool and SetBool; pair each one with its _HasValue property to
		/// tell whether a false value was actually stored.
		/// </summary>
		public bool Abstract {
			get { return _Instance.GetBool(@"abstract"); }
			set { _Instance.SetBool(@"abstract",value, false); }
		}
		public bool Abstract_HasValue { 
			get { return _Instance.Find(@"abstract") != null;}
		}

		public bool Ordered {
			get { return _Instance.GetBool(@"ordered"); }
			set { _Instance.SetBool(@"ordered",value, false); }
		}
		public bool Ordered_HasValue { 
			get { return _Instance.Find(@"ordered") != null;}
		}

		public bool Hidden {
			get { return _Instance.GetBool(@"hidden"); }
			set { _Instance.SetBool(@"hidden",value, false); }
		}
		public bool Hidden_HasValue { 
			get { return _Instance.Find(@"hidden") != null;}
		}

		public bool Partial {
			get { return _Instance.GetBool(@"partial"); }
			set { _Instance.SetBool(@"partial",value, false); }
		}
		public bool Partial_HasValue { 
			get { return _Instance.Find(@"partial") != null;}
		}

		/// <summary>
		/// The property name differs from the stored key, which is the snake_case "auto_indent".
		/// </summary>
		public bool AutoIndent {
			get { return _Instance.GetBool(@"auto_indent"); }
			set { _Instance.SetBool(@"auto_indent",value, false); }
		}
		public bool AutoIndent_HasValue { 
			get { return _Instance.Find(@"auto_indent") != null;}
		}

		/// <summary>
		/// Only children that are CompositeInstance and are filed under the "field" slot are
		/// visited; other children are skipped. The switch gives each child exactly one wrapper.
		/// For example, a child of class "one_or_more" yields a OneOrMore, and a child whose class
		/// name is not listed yields the base Field wrapper through the default case. Because this
		/// is an iterator, the children are filtered again on every enumeration, and each pass
		/// builds new wrappers through Make.
		/// </summary>
		public IEnumerable<Field> Field {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					switch (compositeInstance.OfSpecificClass.Name) {
					case "string": yield return String.Make(compositeInstance); break;
					case "symbol": yield return Symbol.Make(compositeInstance); break;
					case "int": yield return Int.Make(compositeInstance); break;
					case "big_int": yield return BigInt.Make(compositeInstance); break;
					case "date_time": yield return DateTime.Make(compositeInstance); break;
					case "date": yield return Date.Make(compositeInstance); break;
					case "time": yield return Time.Make(compositeInstance); break;
					case "bool": yield return Bool.Make(compositeInstance); break;
					case "one": yield return One.Make(compositeInstance); break;
					case "optional": yield return Optional.Make(compositeInstance); break;
					case "many": yield return Many.Make(compositeInstance); break;
					case "one_or_more": yield return OneOrMore.Make(compositeInstance); break;
					case "enum": yield return Enum.Make(compositeInstance); break;
					default: yield return ParseLibrary.GeneratedSchemas.Field.Make(compositeInstance); break;
					}
				}
			}
		}
		/// <summary>
		/// Removes every child whose Field name is "field", including children that the getters
		/// skip because they are not CompositeInstance.
		/// </summary>
		public void ClearAllField() { _Instance.Children.RemoveAll(x => x.Field.Name == "field"); }
		/// <summary>
		/// Yields only the eight scalar class names from string to bool; a child of any other
		/// class, such as "one" or "enum", is skipped. The names are distinct, so a child matches
		/// at most one test and is yielded at most once.
		/// </summary>
		public IEnumerable<Primitive> Field_OfTypePrimitive {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "string") yield return String.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "symbol") yield return Symbol.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "int") yield return Int.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "big_int") yield return BigInt.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "date_time") yield return DateTime.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "date") yield return Date.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "time") yield return Time.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "bool") yield return Bool.Make(compositeInstance);
				}
			}
		}

		/// <summary>
		/// Each single-type getter below uses the same filter as Field and keeps only children
		/// whose class name equals one literal.
		/// </summary>
		public IEnumerable<String> Field_OfTypeString {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "string") yield return String.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<Symbol> Field_OfTypeSymbol {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "symbol") yield return Symbol.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<Int> Field_OfTypeInt {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "int") yield return Int.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<BigInt> Field_OfTypeBigInt {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "big_int") yield return BigInt.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<DateTime> Field_OfTypeDateTime {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "date_time") yield return DateTime.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<Date> Field_OfTypeDate {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "date") yield return Date.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<Time> Field_OfTypeTime {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "time") yield return Time.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<Bool> Field_OfTypeBool {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "bool") yield return Bool.Make(compositeInstance);
				}
			}
		}

		/// <summary>
		/// Yields the four multiplicity kinds, "one", "optional", "many" and "one_or_more", and
		/// skips scalar and "enum" children.
		/// </summary>
		public IEnumerable<Object> Field_OfTypeObject {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "one") yield return One.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "optional") yield return Optional.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "many") yield return Many.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "one_or_more") yield return OneOrMore.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<One> Field_OfTypeOne {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "one") yield return One.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<Optional> Field_OfTypeOptional {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "optional") yield return Optional.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<Many> Field_OfTypeMany {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "many") yield return Many.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<OneOrMore> Field_OfTypeOneOrMore {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "one_or_more") yield return OneOrMore.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<Enum> Field_OfTypeEnum {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "enum") yield return Enum.Make(compositeInstance);
				}
			}
		}

		/// <summary>
		/// Covers the same thirteen class names as the switch in Field but has no fallback. A child
		/// whose class name is not listed appears in Field as a base Field wrapper but does not
		/// appear here.
		/// </summary>
		public IEnumerable<Field> Field_OfTypeField {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
					if (compositeInstance.OfSpecificClass.Name == "string") yield return String.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "symbol") yield return Symbol.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "int") yield return Int.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "big_int") yield return BigInt.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "date_time") yield return DateTime.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "date") yield return Date.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "time") yield return Time.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "bool") yield return Bool.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "one") yield return One.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "optional") yield return Optional.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "many") yield return Many.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "one_or_more") yield return OneOrMore.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "enum") yield return Enum.Make(compositeInstance);
				}
			}
		}

		/// <summary>
		/// Each Add method asks the instance for a new child of the given class name, with null as
		/// the second argument, and wraps the result. The cast throws InvalidCastException if
		/// AddNewChild returns something other than a CompositeInstance.
		/// </summary>
		public String AddField_OfTypeString() { return String.Make((CompositeInstance)_Instance.AddNewChild(@"string",null)); }
		public Symbol AddField_OfTypeSymbol() { return Symbol.Make((CompositeInstance)_Instance.AddNewChild(@"symbol",null)); }
		public Int AddField_OfTypeInt() { return Int.Make((CompositeInstance)_Instance.AddNewChild(@"int",null)); }
		public BigInt AddField_OfTypeBigInt() { return BigInt.Make((CompositeInstance)_Instance.AddNewChild(@"big_int",null)); }
		public DateTime AddField_OfTypeDateTime() { return DateTime.Make((CompositeInstance)_Instance.AddNewChild(@"date_time",null)); }
		public Date AddField_OfTypeDate() { return Date.Make((CompositeInstance)_Instance.AddNewChild(@"date",null)); }
		public Time AddField_OfTypeTime() { return Time.Make((CompositeInstance)_Instance.AddNewChild(@"time",null)); }
		public Bool AddField_OfTypeBool() { return Bool.Make((CompositeInstance)_Instance.AddNewChild(@"bool",null)); }
		public One AddField_OfTypeOne() { return One.Make((CompositeInstance)_Instance.AddNewChild(@"one",null)); }
		public Optional AddField_OfTypeOptional() { return Optional.Make((CompositeInstance)_Instance.AddNewChild(@"optional",null)); }
		public Many AddField_OfTypeMany() { return Many.Make((CompositeInstance)_Instance.AddNewChild(@"many",null)); }
		public OneOrMore AddField_OfTypeOneOrMore() { return OneOrMore.Make((CompositeInstance)_Instance.AddNewChild(@"one_or_more",null)); }
		public Enum AddField_OfTypeEnum() { return Enum.Make((CompositeInstance)_Instance.AddNewChild(@"enum",null)); }
		/// <summary>
		/// Same scheme as Field, applied to the "inline" slot: "inline_field" and "inline_text" get
		/// their own wrappers, and any other class name falls back to the base Inline wrapper.
		/// </summary>
		public IEnumerable<Inline> Inline {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "inline")) {
					switch (compositeInstance.OfSpecificClass.Name) {
					case "inline_field": yield return InlineField.Make(compositeInstance); break;
					case "inline_text": yield return InlineText.Make(compositeInstance); break;
					default: yield return ParseLibrary.GeneratedSchemas.Inline.Make(compositeInstance); break;
					}
				}
			}
		}
		/// <summary>
		/// Clears only the "inline" slot; children in the other slots stay in place.
		/// </summary>
		public void ClearAllInline() { _Instance.Children.RemoveAll(x => x.Field.Name == "inline"); }
		public IEnumerable<InlineField> Inline_OfTypeInlineField {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "inline")) {
					if (compositeInstance.OfSpecificClass.Name == "inline_field") yield return InlineField.Make(compositeInstance);
				}
			}
		}

		public IEnumerable<InlineText> Inline_OfTypeInlineText {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "inline")) {
					if (compositeInstance.OfSpecificClass.Name == "inline_text") yield return InlineText.Make(compositeInstance);
				}
			}
		}

		/// <summary>
		/// Like Field_OfTypeField, this getter has no fallback, so inline children of unlisted
		/// classes are left out.
		/// </summary>
		public IEnumerable<Inline> Inline_OfTypeInline {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "inline")) {
					if (compositeInstance.OfSpecificClass.Name == "inline_field") yield return InlineField.Make(compositeInstance);
					if (compositeInstance.OfSpecificClass.Name == "inline_text") yield return InlineText.Make(compositeInstance);
				}
			}
		}

		/// <summary>
		/// Creates the child by class name; the returned wrapper shares the new child instance, so
		/// values set through it are stored on this node's children.
		/// </summary>
		public InlineField AddInline_OfTypeInlineField() { return InlineField.Make((CompositeInstance)_Instance.AddNewChild(@"inline_field",null)); }
		public InlineText AddInline_OfTypeInlineText() { return InlineText.Make((CompositeInstance)_Instance.AddNewChild(@"inline_text",null)); }
		/// <summary>
		/// The switch has only a default branch, so every CompositeInstance child under "unique" is
		/// wrapped as Unique whatever its class name.
		/// </summary>
		public IEnumerable<Unique> Unique {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "unique")) {
					switch (compositeInstance.OfSpecificClass.Name) {
					default: yield return ParseLibrary.GeneratedSchemas.Unique.Make(compositeInstance); break;
					}
				}
			}
		}
		public void ClearAllUnique() { _Instance.Children.RemoveAll(x => x.Field.Name == "unique"); }
		/// <summary>
		/// The type is qualified with its namespace because this class also has a property named
		/// Unique.
		/// </summary>
		public Unique AddUnique() { return ParseLibrary.GeneratedSchemas.Unique.Make((CompositeInstance)_Instance.AddNewChild(@"unique",null)); }
		/// <summary>
		/// Like Unique, every CompositeInstance child under "attribute" is wrapped as Attribute
		/// whatever its class name.
		/// </summary>
		public IEnumerable<Attribute> Attribute {
			get {
				foreach (CompositeInstance compositeInstance in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute")) {
					switch (compositeInstance.OfSpecificClass.Name) {
					default: yield return ParseLibrary.GeneratedSchemas.Attribute.Make(compositeInstance); break;
					}
				}
			}
		}
		public void ClearAllAttribute() { _Instance.Children.RemoveAll(x => x.Field.Name == "attribute"); }
		/// <summary>
		/// Qualified for the same reason as AddUnique: the Attribute property shares the type's
		/// name.
		/// </summary>
		public Attribute AddAttribute() { return ParseLibrary.GeneratedSchemas.Attribute.Make((CompositeInstance)_Instance.AddNewChild(@"attribute",null)); }

		/// <summary>
		/// Does nothing on this class and never calls the visitor; a derived class must override it
		/// for a visitor to receive this node.
		/// </summary>
		public virtual void Accept(IClassVisitor visitor) {
		}
	}
}
