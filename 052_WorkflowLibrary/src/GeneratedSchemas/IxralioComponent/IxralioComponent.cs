/*
 * Wraps nodes of a schema-driven tree (CompositeInstance) in typed classes. Each property reads or
 * writes one field of the wrapped node by its snake_case key, and each _HasValue property asks
 * Find whether that key is present. Make(instance) wraps a node that already exists. Make(obj)
 * builds a new node from obj's field, with the class looked up by name in obj.Schema. Clone copies
 * the node and wraps the copy, and Assign copies another node's content into this one. Repeated
 * children (example, su_convert) are reached through lazy sequences with Add and ClearAll, the
 * single su_convert_auto child through get, create and throw accessors, and the SuMapProp
 * subclasses override Accept so a visitor receives the concrete type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ParseLibrary.Utilities;
using System.Xml.Linq;
using ParseLibrary;
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
	public class AmView : IxralioComponentBaseObject
	{
		/// <summary>
		/// Wraps a node that is already in a tree, such as one yielded by a parent's child
		/// sequence; the class name of the node is not compared with am_view here.
		/// </summary>
		public static AmView Make(CompositeInstance instance) { return new AmView(instance);}
		/// <summary>
		/// Builds a new node that is not attached to any parent: it takes the Field of obj's node
		/// and the "am_view" class from obj's schema, so obj only supplies context and is not
		/// changed.
		/// </summary>
		public static AmView Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			// The class and name are set before the node is wrapped, so the wrapper never sees a
			// node without a specific class, which the child sequences read through
			// OfSpecificClass.Name.
			instance.OfSpecificClass = obj.Schema.Classes["am_view"];
			instance.Name = "am_view";
			return Make(instance);
		}
		protected AmView(CompositeInstance instance) : base(instance)
		{
		}
		public AmView Clone()
		{
			// The cast requires Clone to return a CompositeInstance at run time, otherwise
			// InvalidCastException; the result wraps the copy, not this node.
			return Make((CompositeInstance)_Instance.Clone());
		}
		public void Assign(AmView rhs)
		{
			// Copies the content of rhs's node into this wrapper's own node, which stays the same
			// object; a null rhs throws NullReferenceException when rhs._Instance is read.
			_Instance.Assign(rhs._Instance);
		}
        /// <summary>
        /// Turns a symbol stored in the node into the text handed to Enum.Parse; the setters go the
        /// other way with ToEditorSymbol.
        /// </summary>
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }
		/// <summary>
		/// Selects children by their field name "example", not by their class, and wraps each child
		/// as it is reached. The sequence is lazy, so it reflects Children at the time of
		/// iteration, not at the time the property was read.
		/// </summary>
		public IEnumerable<Example> Example
		{
			get
			{
				foreach (var child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "example"))
				{
					if (child.OfSpecificClass.Name == "example")
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Example.Make(child);
					else
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Example.Make((CompositeInstance) child);
				}
			}
		}
		public void ClearAllExample()
		{
			// Removes every child whose field is "example" and keeps all other children; it does
			// nothing when there are none.
			_Instance.Children.RemoveAll(x => x.Field.Name == "example");
		}
		public Example AddExample()
		{
			// AddNewChild creates the child under this node, so the returned wrapper edits a node
			// that is already attached; its Value is empty until the caller sets it.
			var instance = (CompositeInstance) _Instance.AddNewChild("example", null);
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.Example.Make(instance);
		}
		/// <summary>
		/// Getters alone cannot tell an unset field from one set to a default value, so pair each
		/// with its _HasValue property, which checks whether Find locates the key.
		/// </summary>
		public string ActionCaption
		{
			get
			{
				return _Instance.GetString("action_caption");
			}
			set
			{
				_Instance.SetString("action_caption", value, false);
			}
		}
		public bool ActionCaption_HasValue
		{
			get
			{
				return _Instance.Find("action_caption") != null;
			}
		}
		public string ActionName
		{
			get
			{
				return _Instance.GetString("action_name");
			}
			set
			{
				_Instance.SetString("action_name", value, false);
			}
		}
		public bool ActionName_HasValue
		{
			get
			{
				return _Instance.Find("action_name") != null;
			}
		}
		public string ActionDescription
		{
			get
			{
				return _Instance.GetString("action_description");
			}
			set
			{
				_Instance.SetString("action_description", value, false);
			}
		}
		public bool ActionDescription_HasValue
		{
			get
			{
				return _Instance.Find("action_description") != null;
			}
		}
		/// <summary>
		/// GetEnum yields the stored symbol and N converts it. Enum.Parse then throws
		/// ArgumentException when the converted text matches no member name, so read
		/// ActionTypeFlags_HasValue first when the field may be absent.
		/// </summary>
		public ActionTypeFlags ActionTypeFlags
		{
			get
			{
				return (ActionTypeFlags) System.Enum.Parse(typeof(ActionTypeFlags), N(_Instance.GetEnum("action_type_flags")));
			}
			set
			{
				// The enum value's ToString name is converted back to the node's symbol form with
				// ToEditorSymbol, so reading after writing should give the same member.
				_Instance.SetEnum("action_type_flags", value.ToString().ToEditorSymbol(), false);
			}
		}
		public bool ActionTypeFlags_HasValue
		{
			get
			{
				return _Instance.Find("action_type_flags") != null;
			}
		}
		/// <summary>
		/// Stored through GetInt/SetInt under "menu_order"; any int is passed through, and no range
		/// is checked here.
		/// </summary>
		public int MenuOrder
		{
			get
			{
				return _Instance.GetInt("menu_order");
			}
			set
			{
				_Instance.SetInt("menu_order", value, false);
			}
		}
		public bool MenuOrder_HasValue
		{
			get
			{
				return _Instance.Find("menu_order") != null;
			}
		}
		/// <summary>
		/// Boolean fields use GetBool/SetBool; use the matching _HasValue property to tell a stored
		/// false from a missing field.
		/// </summary>
		public bool SupportOverride
		{
			get
			{
				return _Instance.GetBool("support_override");
			}
			set
			{
				_Instance.SetBool("support_override", value, false);
			}
		}
		public bool SupportOverride_HasValue
		{
			get
			{
				return _Instance.Find("support_override") != null;
			}
		}
		public bool ShowExpandVarTip
		{
			get
			{
				return _Instance.GetBool("show_expand_var_tip");
			}
			set
			{
				_Instance.SetBool("show_expand_var_tip", value, false);
			}
		}
		public bool ShowExpandVarTip_HasValue
		{
			get
			{
				return _Instance.Find("show_expand_var_tip") != null;
			}
		}
		public bool ShowRunas
		{
			get
			{
				return _Instance.GetBool("show_runas");
			}
			set
			{
				_Instance.SetBool("show_runas", value, false);
			}
		}
		public bool ShowRunas_HasValue
		{
			get
			{
				return _Instance.Find("show_runas") != null;
			}
		}
		/// <summary>
		/// ActiveIconId and InactiveIconId are two separate int keys; setting one leaves the other
		/// untouched.
		/// </summary>
		public int ActiveIconId
		{
			get
			{
				return _Instance.GetInt("active_icon_id");
			}
			set
			{
				_Instance.SetInt("active_icon_id", value, false);
			}
		}
		public bool ActiveIconId_HasValue
		{
			get
			{
				return _Instance.Find("active_icon_id") != null;
			}
		}
		public int InactiveIconId
		{
			get
			{
				return _Instance.GetInt("inactive_icon_id");
			}
			set
			{
				_Instance.SetInt("inactive_icon_id", value, false);
			}
		}
		public bool InactiveIconId_HasValue
		{
			get
			{
				return _Instance.Find("inactive_icon_id") != null;
			}
		}
		public string HelpLink
		{
			get
			{
				return _Instance.GetString("help_link");
			}
			set
			{
				_Instance.SetString("help_link", value, false);
			}
		}
		public bool HelpLink_HasValue
		{
			get
			{
				return _Instance.Find("help_link") != null;
			}
		}
        /// <summary>
        /// Does nothing in this class.
        /// </summary>
        public virtual void Accept(IAmViewVisitor visitor)
        {
        }
	}
	/// <summary>
	/// Wrapper for one child of AmView's "example" sequence, holding a single string field under
	/// the key "value".
	/// </summary>
	public class Example : IxralioComponentBaseObject
	{
		public static Example Make(CompositeInstance instance) { return new Example(instance);}
		public static Example Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			// Uses the "example" schema class; a node built this way is detached until content
			// from it is copied into a parent.
			instance.OfSpecificClass = obj.Schema.Classes["example"];
			instance.Name = "example";
			return Make(instance);
		}
		protected Example(CompositeInstance instance) : base(instance)
		{
		}
		public Example Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
		public void Assign(Example rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }
		public string Value
		{
			get
			{
				return _Instance.GetString("value");
			}
			set
			{
				_Instance.SetString("value", value, false);
			}
		}
		public bool Value_HasValue
		{
			get
			{
				return _Instance.Find("value") != null;
			}
		}
        public virtual void Accept(IExampleVisitor visitor)
        {
        }
	}
	/// <summary>
	/// Same shape as Example, with its own schema class "category_id" and a single "value" string
	/// field.
	/// </summary>
	public class CategoryId : IxralioComponentBaseObject
	{
		public static CategoryId Make(CompositeInstance instance) { return new CategoryId(instance);}
		public static CategoryId Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["category_id"];
			instance.Name = "category_id";
			return Make(instance);
		}
		protected CategoryId(CompositeInstance instance) : base(instance)
		{
		}
		public CategoryId Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
		public void Assign(CategoryId rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }
		public string Value
		{
			get
			{
				return _Instance.GetString("value");
			}
			set
			{
				_Instance.SetString("value", value, false);
			}
		}
		public bool Value_HasValue
		{
			get
			{
				return _Instance.Find("value") != null;
			}
		}
        public virtual void Accept(ICategoryIdVisitor visitor)
        {
        }
	}
	/// <summary>
	/// Base of the mapping classes below. It keeps PropName as a string field and EcaName as a
	/// symbol field, and each subclass overrides Accept(ISuMapPropVisitor) to route a visitor to
	/// its own type.
	/// </summary>
	public class SuMapProp : IxralioComponentBaseObject
	{
		public static SuMapProp Make(CompositeInstance instance) { return new SuMapProp(instance);}
		public static SuMapProp Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_map_prop"];
			instance.Name = "su_map_prop";
			return Make(instance);
		}
		protected SuMapProp(CompositeInstance instance) : base(instance)
		{
		}
		public SuMapProp Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
		public void Assign(SuMapProp rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }
		public string PropName
		{
			get
			{
				return _Instance.GetString("prop_name");
			}
			set
			{
				_Instance.SetString("prop_name", value, false);
			}
		}
		public bool PropName_HasValue
		{
			get
			{
				return _Instance.Find("prop_name") != null;
			}
		}
		public string EcaName
		{
			get
			{
				// Read through GetSymbol rather than GetString, so the value is stored as a symbol
				// in the node; code that edits the raw node must use the symbol form for
				// "eca_name".
				return _Instance.GetSymbol("eca_name");
			}
			set
			{
				_Instance.SetSymbol("eca_name", value, false);
			}
		}
		public bool EcaName_HasValue
		{
			get
			{
				return _Instance.Find("eca_name") != null;
			}
		}
        public virtual void Accept(ISuMapPropVisitor visitor)
        {
        }
	}
	/// <summary>
	/// Holds only EcaName, stored as a symbol like SuMapProp's field of the same key, but the class
	/// does not derive from SuMapProp.
	/// </summary>
	public class SuSetProp : IxralioComponentBaseObject
	{
		public static SuSetProp Make(CompositeInstance instance) { return new SuSetProp(instance);}
		public static SuSetProp Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_set_prop"];
			instance.Name = "su_set_prop";
			return Make(instance);
		}
		protected SuSetProp(CompositeInstance instance) : base(instance)
		{
		}
		public SuSetProp Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
		public void Assign(SuSetProp rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }
		public string EcaName
		{
			get
			{
				return _Instance.GetSymbol("eca_name");
			}
			set
			{
				_Instance.SetSymbol("eca_name", value, false);
			}
		}
		public bool EcaName_HasValue
		{
			get
			{
				return _Instance.Find("eca_name") != null;
			}
		}
        public virtual void Accept(ISuSetPropVisitor visitor)
        {
        }
	}
	/// <summary>
	/// One conversion entry: PropValue is a plain string and EcaValue a symbol; SuMapEnum keeps a
	/// list of these under the field "su_convert".
	/// </summary>
	public class SuConvert : IxralioComponentBaseObject
	{
		public static SuConvert Make(CompositeInstance instance) { return new SuConvert(instance);}
		public static SuConvert Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_convert"];
			instance.Name = "su_convert";
			return Make(instance);
		}
		protected SuConvert(CompositeInstance instance) : base(instance)
		{
		}
		public SuConvert Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
		public void Assign(SuConvert rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }
		public string PropValue
		{
			get
			{
				return _Instance.GetString("prop_value");
			}
			set
			{
				_Instance.SetString("prop_value", value, false);
			}
		}
		public bool PropValue_HasValue
		{
			get
			{
				return _Instance.Find("prop_value") != null;
			}
		}
		public string EcaValue
		{
			get
			{
				return _Instance.GetSymbol("eca_value");
			}
			set
			{
				_Instance.SetSymbol("eca_value", value, false);
			}
		}
		public bool EcaValue_HasValue
		{
			get
			{
				return _Instance.Find("eca_value") != null;
			}
		}
        public virtual void Accept(ISuConvertVisitor visitor)
        {
        }
	}
	/// <summary>
	/// Has no fields of its own; whether SuMapEnum holds an su_convert_auto child is the
	/// information carried.
	/// </summary>
	public class SuConvertAuto : IxralioComponentBaseObject
	{
		public static SuConvertAuto Make(CompositeInstance instance) { return new SuConvertAuto(instance);}
		public static SuConvertAuto Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_convert_auto"];
			instance.Name = "su_convert_auto";
			return Make(instance);
		}
		protected SuConvertAuto(CompositeInstance instance) : base(instance)
		{
		}
		public SuConvertAuto Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
		public void Assign(SuConvertAuto rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }
        public virtual void Accept(ISuConvertAutoVisitor visitor)
        {
        }
	}
	/// <summary>
	/// Adds no fields; PropName and EcaName come from SuMapProp, and only the schema class
	/// "su_map_bool" tells it apart.
	/// </summary>
	public class SuMapBool : SuMapProp
	{
		public static SuMapBool Make(CompositeInstance instance) { return new SuMapBool(instance);}
		public static SuMapBool Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_map_bool"];
			instance.Name = "su_map_bool";
			return Make(instance);
		}
		protected SuMapBool(CompositeInstance instance) : base(instance)
		{
		}
		public SuMapBool Clone()
		{
			// Returns the derived type; the call goes through SuMapBool.Make, so the copy is
			// wrapped as SuMapBool.
			return Make((CompositeInstance)_Instance.Clone());
		}

        public virtual void Accept(ISuMapBoolVisitor visitor)
        {
        }
        /// <summary>
        /// Because this is statically SuMapBool, the compiler binds visitor.Visit to the overload
        /// for that type, so a caller holding only a SuMapProp still reaches the SuMapBool handler.
        /// </summary>
        public override void Accept(ISuMapPropVisitor visitor)
        {
            visitor.Visit(this);
        }
	}
	public class SuMapEnum : SuMapProp
	{
		public static SuMapEnum Make(CompositeInstance instance) { return new SuMapEnum(instance);}
		public static SuMapEnum Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_map_enum"];
			instance.Name = "su_map_enum";
			return Make(instance);
		}
		protected SuMapEnum(CompositeInstance instance) : base(instance)
		{
		}
		public SuMapEnum Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
		/// <summary>
		/// Write-only setter. Null removes the su_convert_auto child. Any other value has its
		/// content copied into this node's own child, which GetComposite creates if it is absent,
		/// so the given object's node is not attached itself.
		/// </summary>
		public SuConvertAuto SuConvertAuto
		{
			set
			{
				if (value == null)
					_Instance.Remove("su_convert_auto");
				else
					_Instance.GetComposite("su_convert_auto", true).Assign(value._Instance);
			}
		}
		/// <summary>
		/// Shared by the three accessors below: with createIfMissing false it returns null when
		/// there is no su_convert_auto child, with true it asks GetComposite to create one.
		/// </summary>
		SuConvertAuto _GetSuConvertAuto(bool createIfMissing)
		{
			var xxInstance = _Instance.GetComposite("su_convert_auto", createIfMissing);
			if (xxInstance == null)
				return null;
			switch (xxInstance.OfSpecificClass.Name)
			{
				case "su_convert_auto":
					return SuConvertAuto.Make(xxInstance);
				default:
					return SuConvertAuto.Make(xxInstance);
			}
		}
		/// <summary>
		/// Returns null rather than throwing when the child is absent, and never creates it.
		/// </summary>
		public SuConvertAuto SuConvertAuto_NullIfMissing
		{
			get
			{
				return _GetSuConvertAuto(false);
			}
		}
		/// <summary>
		/// Creates the child when it is absent and throws ApplicationException only if GetComposite
		/// still returns null.
		/// </summary>
		public SuConvertAuto SuConvertAuto_CreateIfMissing()
		{
			var xx = _GetSuConvertAuto(true);
			if (xx == null)
				throw new ApplicationException("Failed to create SuConvertAuto");
			return xx;
		}
		/// <summary>
		/// Throws ApplicationException when the child is absent and, like the NullIfMissing form,
		/// never creates it.
		/// </summary>
		public SuConvertAuto SuConvertAuto_ThrowIfMissing
		{
			get
			{
				var xx = _GetSuConvertAuto(false);
				if (xx == null)
					throw new ApplicationException("Missing SuConvertAuto");
				return xx;
			}
		}
		/// <summary>
		/// Lazy like AmView's Example sequence: children are selected by the field name
		/// "su_convert" and each one is wrapped as SuConvert in the order of Children.
		/// </summary>
		public IEnumerable<SuConvert> SuConvert
		{
			get
			{
				foreach (var child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "su_convert"))
				{
					if (child.OfSpecificClass.Name == "su_convert")
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuConvert.Make(child);
					else
						yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuConvert.Make((CompositeInstance) child);
				}
			}
		}
		public void ClearAllSuConvert()
		{
			// Clears only the su_convert list; the su_convert_auto child and the inherited fields
			// stay.
			_Instance.Children.RemoveAll(x => x.Field.Name == "su_convert");
		}
		public SuConvert AddSuConvert()
		{
			// The new su_convert child is attached before it is returned; fill in PropValue and
			// EcaValue through the returned wrapper.
			var instance = (CompositeInstance) _Instance.AddNewChild("su_convert", null);
			return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SuConvert.Make(instance);
		}

        public virtual void Accept(ISuMapEnumVisitor visitor)
        {
        }
        /// <summary>
        /// Binds to the visitor overload for SuMapEnum, the same way as in SuMapBool.
        /// </summary>
        public override void Accept(ISuMapPropVisitor visitor)
        {
            visitor.Visit(this);
        }
	}
	/// <summary>
	/// Like SuMapBool, it adds no fields and differs from its siblings only by the schema class
	/// "su_dec_int".
	/// </summary>
	public class SuDecInt : SuMapProp
	{
		public static SuDecInt Make(CompositeInstance instance) { return new SuDecInt(instance);}
		public static SuDecInt Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_dec_int"];
			instance.Name = "su_dec_int";
			return Make(instance);
		}
		protected SuDecInt(CompositeInstance instance) : base(instance)
		{
		}
		public SuDecInt Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
        public virtual void Accept(ISuDecIntVisitor visitor)
        {
        }
        public override void Accept(ISuMapPropVisitor visitor)
        {
            // Static type SuDecInt chooses the visitor's SuDecInt overload.
            visitor.Visit(this);
        }
	}
	/// <summary>
	/// Schema class "su_inc_int"; fields come from SuMapProp.
	/// </summary>
	public class SuIncInt : SuMapProp
	{
		public static SuIncInt Make(CompositeInstance instance) { return new SuIncInt(instance);}
		public static SuIncInt Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_inc_int"];
			instance.Name = "su_inc_int";
			return Make(instance);
		}
		protected SuIncInt(CompositeInstance instance) : base(instance)
		{
		}
		public SuIncInt Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
        public virtual void Accept(ISuIncIntVisitor visitor)
        {
        }
        public override void Accept(ISuMapPropVisitor visitor)
        {
            // Static type SuIncInt chooses the visitor's SuIncInt overload.
            visitor.Visit(this);
        }
	}
	/// <summary>
	/// Schema class "su_map_int"; fields come from SuMapProp.
	/// </summary>
	public class SuMapInt : SuMapProp
	{
		public static SuMapInt Make(CompositeInstance instance) { return new SuMapInt(instance);}
		public static SuMapInt Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_map_int"];
			instance.Name = "su_map_int";
			return Make(instance);
		}
		protected SuMapInt(CompositeInstance instance) : base(instance)
		{
		}
		public SuMapInt Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
        public virtual void Accept(ISuMapIntVisitor visitor)
        {
        }
        public override void Accept(ISuMapPropVisitor visitor)
        {
            // Static type SuMapInt chooses the visitor's SuMapInt overload.
            visitor.Visit(this);
        }
	}
	/// <summary>
	/// Schema class "su_dec_time"; fields come from SuMapProp.
	/// </summary>
	public class SuDecTime : SuMapProp
	{
		public static SuDecTime Make(CompositeInstance instance) { return new SuDecTime(instance);}
		public static SuDecTime Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_dec_time"];
			instance.Name = "su_dec_time";
			return Make(instance);
		}
		protected SuDecTime(CompositeInstance instance) : base(instance)
		{
		}
		public SuDecTime Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
        public virtual void Accept(ISuDecTimeVisitor visitor)
        {
        }
        public override void Accept(ISuMapPropVisitor visitor)
        {
            // Static type SuDecTime chooses the visitor's SuDecTime overload.
            visitor.Visit(this);
        }
	}
	/// <summary>
	/// Schema class "su_inc_time"; fields come from SuMapProp.
	/// </summary>
	public class SuIncTime : SuMapProp
	{
		public static SuIncTime Make(CompositeInstance instance) { return new SuIncTime(instance);}
		public static SuIncTime Make(IxralioComponentBaseObject obj)
		{
			var instance = new CompositeInstance(obj._Instance.Field);
			instance.OfSpecificClass = obj.Schema.Classes["su_inc_time"];
			instance.Name = "su_inc_time";
			return Make(instance);
		}
		protected SuIncTime(CompositeInstance instance) : base(instance)
		{
		}
		public SuIncTime Clone()
		{
			return Make((CompositeInstance)_Instance.Clone());
		}
        public virtual void Accept(ISuIncTimeVisitor visitor)
        {
        }
        public override void Accept(ISuMapPropVisitor visitor)
        {
            // Static type SuIncTime chooses the visitor's SuIncTime overload, so each of the
            // SuMapProp subclasses shown here routes a visitor to its own handler.
            visitor.Visit(this);
        }
	}
}
