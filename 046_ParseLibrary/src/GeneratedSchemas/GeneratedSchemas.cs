/*
 * Wraps generic CompositeInstance objects in typed classes for the schema classes enum_def,
 * enum_def_item, type_list, type_list_item, attribute and inline. Each scalar property reads and
 * writes a named field of the wrapped instance. Each collection property selects the
 * CompositeInstance children whose field has a given name and wraps them lazily. Make(obj) builds
 * a new instance from another object's field and stamps it with the class taken from that object's
 * schema. The Accept methods are empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text;
using ParseLibrary;
using static ParseLibrary.Utilities.Translation;

namespace ParseLibrary.GeneratedSchemas
{
	/// <summary>
	/// Wraps an enum_def instance, which has a name symbol, a description string, repeated item
	/// children and repeated attribute children.
	/// </summary>
	public class EnumDef : GeneratedSchemaBaseObject
	{
		public	static	EnumDef	Make(CompositeInstance instance)
		{
			return new EnumDef(instance);
		}
		/// <summary>
		/// The new instance is built from obj's Field and a null second argument, then given the
		/// enum_def class from obj's own schema. The returned wrapper therefore sits on a new
		/// CompositeInstance, not on obj._Instance.
		/// </summary>
		public	static	EnumDef	Make(GeneratedSchemaBaseObject obj)
		{
			// NOTE: We must make an absolute copy of the object since our 
			// schema hierarchy occasionally needs to add implied members 
			// due to 'embedding', which may write to the underlying 
			// object on subsequent access.
			var copy = new CompositeInstance(obj._Instance.Field, null);

			copy.OfSpecificClass = obj.Schema.Classes["enum_def"];
			// The instance name is set to the same text as the class key, so both identify the
			// object as enum_def.
			copy.Name = "enum_def";

			return Make(copy);
		}
		protected		EnumDef(CompositeInstance instance) : base(instance) { }

		/// <summary>
		/// Casts the result of _Instance.Clone() back to CompositeInstance so it can be wrapped as
		/// a new EnumDef.
		/// </summary>
		public	EnumDef	Clone() { return Make((CompositeInstance)_Instance.Clone()); }

		public	void	Assign(EnumDef rhs)
		{
			// Delegates to CompositeInstance.Assign, so the result depends on that method and not
			// on any typed properties.
			_Instance.Assign(rhs._Instance);
		}
		protected	static	string	N(string	s)
		{
			return ToPascal(s);
		}
		
		/// <summary>
		/// Name is read and written through the symbol accessors, while Description below uses the
		/// string accessors, so the two fields are stored through different paths.
		/// </summary>
		public	string	Name
		{
			get { return _Instance.GetSymbol("name"); }
			set { _Instance.SetSymbol("name", value, false); }
		}		
		public	bool	Name_HasValue
		{ 
			// Reports whether a "name" field is present at all, judged only by Find returning
			// non-null.
			get { return (_Instance.Find("name") != null); }
		}
		public	string	Description
		{
			get { return _Instance.GetString("description"); }
			set { _Instance.SetString("description", value, false); }
		}		
		public	bool	Description_HasValue
		{ 
			get { return (_Instance.Find("description") != null); }
		}
		public	IEnumerable<EnumDefItem>	Item
		{
			get
			{
				// Because this is an iterator, the children are filtered at enumeration time.
				// Changes made between reading the property and iterating it are seen.
				foreach (var child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "item"))
				{
					// Both branches wrap the child the same way, so every child in the "item"
					// field comes back as an EnumDefItem whatever its specific class name.
					switch (child.OfSpecificClass.Name)
					{
						case "enum_def_item":	yield return EnumDefItem.Make(child);		break;
						default:				yield return EnumDefItem.Make(child);		break;
					}
				}
			}
		}		
		public	void	ClearAllItem()
		{
			// The predicate tests every child, not just CompositeInstance ones, so any child whose
			// field is named "item" is removed.
			_Instance.Children.RemoveAll(x => x.Field.Name == "item");
		}		
		public	EnumDefItem	AddItem()
		{
			// Wraps the instance AddNewChild returned, not a copy, so setting properties on the
			// result edits the new child held by this object.
			return EnumDefItem.Make((CompositeInstance)_Instance.AddNewChild("item", null));
		}
		public	IEnumerable<Attribute>	Attribute
		{
			get
			{
				foreach (var child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute"))
				{
					switch (child.OfSpecificClass.Name)
					{
						// The type is qualified because, inside this class, the bare name
						// Attribute would resolve to this property, and the using of System also
						// brings System.Attribute into scope.
						case "attribute":	yield return GeneratedSchemas.Attribute.Make(child);		break;
						default:			yield return GeneratedSchemas.Attribute.Make(child);		break;
					}
				}
			}
		}		
		public	void	ClearAllAttribute()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "attribute");
		}		
		public	Attribute	AddAttribute()
		{
			return GeneratedSchemas.Attribute.Make((CompositeInstance)_Instance.AddNewChild("attribute", null));
		}
		/// <summary>
		/// The body is empty, so calling it has no effect unless a subclass overrides it.
		/// </summary>
		public	virtual	void	Accept(IEnumDefVisitor visitor)
		{
		}
	}

	/// <summary>
	/// Wraps an enum_def_item instance: one item symbol, description and label strings, and
	/// repeated attribute children.
	/// </summary>
	public class EnumDefItem : GeneratedSchemaBaseObject
	{
		public	static	EnumDefItem	Make(CompositeInstance instance)
		{
			return new EnumDefItem(instance);
		}
		public	static	EnumDefItem	Make(GeneratedSchemaBaseObject obj)
		{
			// NOTE: We must make an absolute copy of the object since our 
			// schema hierarchy occasionally needs to add implied members 
			// due to 'embedding', which may write to the underlying 
			// object on subsequent access.
			var copy = new CompositeInstance(obj._Instance.Field, null);

			// Same copy pattern as EnumDef.Make(obj), but the class is looked up under
			// "enum_def_item" in obj's schema.
			copy.OfSpecificClass = obj.Schema.Classes["enum_def_item"];
			copy.Name = "enum_def_item";

			return Make(copy);
		}
		protected		EnumDefItem(CompositeInstance instance) : base(instance) { }

		public	EnumDefItem	Clone() { return Make((CompositeInstance)_Instance.Clone()); }

		public	void	Assign(EnumDefItem rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
		protected	static	string	N(string	s)
		{
			return ToPascal(s);
		}
		
		/// <summary>
		/// Here Item is a single symbol field, unlike EnumDef.Item, which enumerates child
		/// instances in the "item" field.
		/// </summary>
		public	string	Item
		{
			get { return _Instance.GetSymbol("item"); }
			set { _Instance.SetSymbol("item", value, false); }
		}		
		public	bool	Item_HasValue
		{ 
			get { return (_Instance.Find("item") != null); }
		}
		public	string	Description
		{
			get { return _Instance.GetString("description"); }
			set { _Instance.SetString("description", value, false); }
		}		
		public	bool	Description_HasValue
		{ 
			get { return (_Instance.Find("description") != null); }
		}
		/// <summary>
		/// Label uses the string accessors like Description. A label and a description can be set
		/// independently, and each has its own HasValue check.
		/// </summary>
		public	string	Label
		{
			get { return _Instance.GetString("label"); }
			set { _Instance.SetString("label", value, false); }
		}		
		public	bool	Label_HasValue
		{ 
			get { return (_Instance.Find("label") != null); }
		}
		public	IEnumerable<Attribute>	Attribute
		{
			get
			{
				// Children are filtered and wrapped lazily on each enumeration, as in
				// EnumDef.Attribute.
				foreach (var child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute"))
				{
					switch (child.OfSpecificClass.Name)
					{
						case "attribute":	yield return GeneratedSchemas.Attribute.Make(child);		break;
						default:			yield return GeneratedSchemas.Attribute.Make(child);		break;
					}
				}
			}
		}		
		public	void	ClearAllAttribute()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "attribute");
		}		
		public	Attribute	AddAttribute()
		{
			return GeneratedSchemas.Attribute.Make((CompositeInstance)_Instance.AddNewChild("attribute", null));
		}
		/// <summary>
		/// The body is empty, as in the other Accept methods here.
		/// </summary>
		public	virtual	void	Accept(IEnumDefItemVisitor visitor)
		{
		}
	}

	/// <summary>
	/// Wraps a type_list instance with the same layout as EnumDef, except that its item children
	/// are wrapped as TypeListItem.
	/// </summary>
	public class TypeList : GeneratedSchemaBaseObject
	{
		public	static	TypeList	Make(CompositeInstance instance)
		{
			return new TypeList(instance);
		}
		public	static	TypeList	Make(GeneratedSchemaBaseObject obj)
		{
			// NOTE: We must make an absolute copy of the object since our 
			// schema hierarchy occasionally needs to add implied members 
			// due to 'embedding', which may write to the underlying 
			// object on subsequent access.
			var copy = new CompositeInstance(obj._Instance.Field, null);

			// The class is taken from obj's schema under "type_list". The new instance gets only
			// obj's Field, not obj._Instance itself.
			copy.OfSpecificClass = obj.Schema.Classes["type_list"];
			copy.Name = "type_list";

			return Make(copy);
		}
		protected		TypeList(CompositeInstance instance) : base(instance) { }

		public	TypeList	Clone() { return Make((CompositeInstance)_Instance.Clone()); }

		public	void	Assign(TypeList rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
		protected	static	string	N(string	s)
		{
			return ToPascal(s);
		}
		
		public	string	Name
		{
			get { return _Instance.GetSymbol("name"); }
			set { _Instance.SetSymbol("name", value, false); }
		}		
		public	bool	Name_HasValue
		{ 
			get { return (_Instance.Find("name") != null); }
		}
		public	string	Description
		{
			get { return _Instance.GetString("description"); }
			set { _Instance.SetString("description", value, false); }
		}		
		public	bool	Description_HasValue
		{ 
			get { return (_Instance.Find("description") != null); }
		}
		public	IEnumerable<TypeListItem>	Item
		{
			get
			{
				foreach (var child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "item"))
				{
					switch (child.OfSpecificClass.Name)
					{
						// Both branches produce a TypeListItem, so an unexpected class name on a
						// child still yields a TypeListItem wrapper.
						case "type_list_item":	yield return TypeListItem.Make(child);		break;
						default:				yield return TypeListItem.Make(child);		break;
					}
				}
			}
		}		
		public	void	ClearAllItem()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "item");
		}		
		public	TypeListItem	AddItem()
		{
			// The returned wrapper is over the newly added child, so assigning its Item fills in
			// that entry of this list.
			return TypeListItem.Make((CompositeInstance)_Instance.AddNewChild("item", null));
		}
		public	IEnumerable<Attribute>	Attribute
		{
			get
			{
				foreach (var child in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute"))
				{
					switch (child.OfSpecificClass.Name)
					{
						case "attribute":	yield return GeneratedSchemas.Attribute.Make(child);		break;
						default:			yield return GeneratedSchemas.Attribute.Make(child);		break;
					}
				}
			}
		}		
		public	void	ClearAllAttribute()
		{
			_Instance.Children.RemoveAll(x => x.Field.Name == "attribute");
		}		
		public	Attribute	AddAttribute()
		{
			return GeneratedSchemas.Attribute.Make((CompositeInstance)_Instance.AddNewChild("attribute", null));
		}
		public	virtual	void	Accept(ITypeListVisitor visitor)
		{
		}
	}

	/// <summary>
	/// Wraps a type_list_item instance whose only field is the single item symbol.
	/// </summary>
	public class TypeListItem : GeneratedSchemaBaseObject
	{
		public	static	TypeListItem	Make(CompositeInstance instance)
		{
			return new TypeListItem(instance);
		}
		public	static	TypeListItem	Make(GeneratedSchemaBaseObject obj)
		{
			// NOTE: We must make an absolute copy of the object since our 
			// schema hierarchy occasionally needs to add implied members 
			// due to 'embedding', which may write to the underlying 
			// object on subsequent access.
			var copy = new CompositeInstance(obj._Instance.Field, null);

			copy.OfSpecificClass = obj.Schema.Classes["type_list_item"];
			copy.Name = "type_list_item";

			return Make(copy);
		}
		protected		TypeListItem(CompositeInstance instance) : base(instance) { }

		public	TypeListItem	Clone() { return Make((CompositeInstance)_Instance.Clone()); }

		public	void	Assign(TypeListItem rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
		protected	static	string	N(string	s)
		{
			return ToPascal(s);
		}
		
		public	string	Item
		{
			get { return _Instance.GetSymbol("item"); }
			set { _Instance.SetSymbol("item", value, false); }
		}		
		public	bool	Item_HasValue
		{ 
			// False means the "item" field is absent, which Find reports by returning null.
			get { return (_Instance.Find("item") != null); }
		}
		public	virtual	void	Accept(ITypeListItemVisitor visitor)
		{
		}
	}

	/// <summary>
	/// Wraps an attribute instance: a name symbol paired with a value string. EnumDef, EnumDefItem
	/// and TypeList all hold these as repeated children.
	/// </summary>
	public class Attribute : GeneratedSchemaBaseObject
	{
		public	static	Attribute	Make(CompositeInstance instance)
		{
			return new Attribute(instance);
		}
		public	static	Attribute	Make(GeneratedSchemaBaseObject obj)
		{
			// NOTE: We must make an absolute copy of the object since our 
			// schema hierarchy occasionally needs to add implied members 
			// due to 'embedding', which may write to the underlying 
			// object on subsequent access.
			var copy = new CompositeInstance(obj._Instance.Field, null);

			copy.OfSpecificClass = obj.Schema.Classes["attribute"];
			copy.Name = "attribute";

			return Make(copy);
		}
		protected		Attribute(CompositeInstance instance) : base(instance) { }

		public	Attribute	Clone() { return Make((CompositeInstance)_Instance.Clone()); }

		public	void	Assign(Attribute rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
		protected	static	string	N(string	s)
		{
			return ToPascal(s);
		}
		
		public	string	Name
		{
			get { return _Instance.GetSymbol("name"); }
			set { _Instance.SetSymbol("name", value, false); }
		}		
		public	bool	Name_HasValue
		{ 
			get { return (_Instance.Find("name") != null); }
		}
		public	string	Value
		{
			get { return _Instance.GetString("value"); }
			// The first argument is the field name "value"; the second is the setter's implicit
			// value parameter.
			set { _Instance.SetString("value", value, false); }
		}		
		public	bool	Value_HasValue
		{ 
			// Tests presence of the "value" field only, not whether the stored string is empty.
			get { return (_Instance.Find("value") != null); }
		}
		public	virtual	void	Accept(IAttributeVisitor visitor)
		{
		}
	}

	/// <summary>
	/// Wraps an inline instance that declares no fields of its own. Only construction, Clone,
	/// Assign and an empty Accept are provided.
	/// </summary>
	public class Inline : GeneratedSchemaBaseObject
	{
		public	static	Inline	Make(CompositeInstance instance)
		{
			return new Inline(instance);
		}
		public	static	Inline	Make(GeneratedSchemaBaseObject obj)
		{
			// NOTE: We must make an absolute copy of the object since our 
			// schema hierarchy occasionally needs to add implied members 
			// due to 'embedding', which may write to the underlying 
			// object on subsequent access.
			var copy = new CompositeInstance(obj._Instance.Field, null);

			// Stamps the new instance with the "inline" class from obj's schema. As in the other
			// Make overloads, the instance is built from obj's Field alone.
			copy.OfSpecificClass = obj.Schema.Classes["inline"];
			copy.Name = "inline";

			return Make(copy);
		}
		protected		Inline(CompositeInstance instance) : base(instance) { }

		public	Inline	Clone() { return Make((CompositeInstance)_Instance.Clone()); }

		public	void	Assign(Inline rhs)
		{
			_Instance.Assign(rhs._Instance);
		}
		protected	static	string	N(string	s)
		{
			return ToPascal(s);
		}
		
		/// <summary>
		/// The body is empty, so visiting an Inline does nothing unless a subclass overrides it.
		/// </summary>
		public	virtual	void	Accept(IInlineVisitor visitor)
		{
		}
	}
}
