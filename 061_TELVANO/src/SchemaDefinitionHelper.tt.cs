/*
 * Describes the TELVANO configuration model as data, and turns class names into live objects. The
 * constructor fills one AomStaticSchema with a single namespace, its classes, their typed
 * attributes with defaults, and the named child objects each class holds. Every element is
 * registered twice: by short name on its owner, and by dotted full name in a flat table of the
 * schema. Base-class links are written as strings into the Inheritance table, and
 * BuildInheritanceLists runs only after all of them exist. ManufactureInstance maps a full class
 * name to a .NET type through a shared, locked cache, then calls that type's static
 * ManufactureInstance.
 */
namespace TELVANO
{
	/// <summary>
	/// Schema definition for the TELVANO namespace. The constructor builds the whole static schema, and
	/// ManufactureInstance creates configuration objects by class name. The class is marked
	/// serializable, so any state added to it must be serializable too.
	/// </summary>
	[System.SerializableAttribute()]
	public class SchemaDefinitionHelper : ValroTro.Aom.Schema.Definition
	{
		/// <summary>
		/// Holds the schema built by the constructor. It is a public field, so anything that
		/// reassigns it changes what GetStaticSchema returns from then on.
		/// </summary>
		public ValroTro.Aom.Schema.Structures.AomStaticSchema Static;
		/// <summary>
		/// Returns whatever Static holds at the time of the call. It does no lazy building, because
		/// the constructor has already filled the field completely.
		/// </summary>
		public override ValroTro.Aom.Schema.Structures.AomStaticSchema GetStaticSchema()
		{
			return Static;
		}
		/// <summary>
		/// The steps run in a fixed order. The schema object is created first, then the namespace,
		/// then each class followed by its own attributes and objects, and finally
		/// BuildInheritanceLists. Each nested block attaches to the class that cs holds at that
		/// moment. Moving a block below a later class declaration would attach it to the wrong
		/// class.
		/// </summary>
		public SchemaDefinitionHelper()
		{
			// These locals work as cursors. Each Declaration block assigns a fresh instance to one
			// of them, fills it in and registers it, and later blocks overwrite it. Only ns, cs,
			// at and ob are used by the declarations below.
			ValroTro.Aom.Schema.Structures.AomNamespace ns;
			ValroTro.Aom.Schema.Structures.AomClass cs;
			ValroTro.Aom.Schema.Structures.AomAttribute at;
			ValroTro.Aom.Schema.Structures.AomEnum ce;
			ValroTro.Aom.Schema.Structures.AomObject ob;
			ValroTro.Aom.Schema.Structures.AomEnumeration el;
			ValroTro.Aom.Schema.Structures.AomReference or;
			ValroTro.Aom.Schema.Structures.AomMethod me;
			ValroTro.Aom.Schema.Structures.AomParameter pa;
			ns = new ValroTro.Aom.Schema.Structures.AomNamespace();
			ns.Name = "WOO";
			cs = new ValroTro.Aom.Schema.Structures.AomClass();
			cs.Name = "WOO";
			at = new ValroTro.Aom.Schema.Structures.AomAttribute();
			at.Name = "WOO";
			ce = new ValroTro.Aom.Schema.Structures.AomEnum();
			ce.Name = "WOO";
			ob = new ValroTro.Aom.Schema.Structures.AomObject();
			ob.Name = "WOO";
			el = new ValroTro.Aom.Schema.Structures.AomEnumeration();
			el.Name = "WOO";
			or = new ValroTro.Aom.Schema.Structures.AomReference();
			or.AttributeName = "WOO";
			me = new ValroTro.Aom.Schema.Structures.AomMethod();
			me.Name = "WOO";
			pa = new ValroTro.Aom.Schema.Structures.AomParameter();
			pa.Name = "WOO";
			// Static must exist before any class is declared, because every class stores a
			// back-reference to it in AomSchema. Every registration below also adds to its tables.
			this.Static = new ValroTro.Aom.Schema.Structures.AomStaticSchema();
			this.Static.VersionAsString = "0000";
			// The root namespace name is empty, so TELVANO below sits directly under the root with an
			// empty parent name.
			this.RootNamespaceName = "";
				/* Namespace Declaration */
				ns = new ValroTro.Aom.Schema.Structures.AomNamespace();
				// This is the only namespace declared. Every class below is added to this ns
				// instance, and each one sets ParentNamespaceName to "TELVANO" to match it.
				ns.Name = "TELVANO";
				ns.ParentNamespaceName = "";
				ns.FullyQualifiedName = "TELVANO";
				// Namespaces are keyed by their full name. This name is also the prefix of every
				// class, attribute and object full name in the constructor.
				this.Static.Namespaces.Add(ns.FullyQualifiedName, ns);
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					// ComBase is the root of the COM-style hierarchy. TypeLibrary, Interface,
					// CoClass and AppId extend it directly, and DualInterface and DispInterface
					// extend it through Interface.
					cs.Name = "ComBase";
					cs.FullyQualifiedName = "TELVANO.ComBase";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "";
					cs.ExtendsClassName = "";
					// This back-reference links the class to the schema that owns it. Every class
					// in the constructor points at the same Static instance.
					cs.AomSchema = this.Static;
					// The namespace table is keyed by short name ("ComBase"), while the schema
					// table on the next line uses the full name ("TELVANO.ComBase"). Both keys are
					// written out by hand, so renaming a class means changing Name,
					// FullyQualifiedName and the Inheritance key together.
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					// The Inheritance table maps a class's full name to its parent's full name.
					// For classes with empty Extends fields, as here, it holds the same empty
					// value.
					this.Static.Inheritance.Add("TELVANO.ComBase", "");
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						// Guid and Helpstring are declared only on ComBase. None of its subclasses
						// declares attributes of its own in this constructor.
						at.Name = "Guid";
						at.FullyQualifiedName = "TELVANO.ComBase.Guid";
						// The type is given as a lowercase string. Only "guid" and "string" appear
						// in this schema.
						at.Type = "guid";
						/* Typed Value Attribute */
						at.Default = "*";
						// Sanitize is called after Type and Default are set and before the
						// attribute is registered. Both tables therefore receive the attribute in
						// the state Sanitize leaves it. Each attribute block below keeps this
						// order.
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						// Attribute full names are formed as class full name plus attribute name.
						// For example, "TELVANO.ComBase" plus "Guid" gives "TELVANO.ComBase.Guid".
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						at.Name = "Helpstring";
						at.FullyQualifiedName = "TELVANO.ComBase.Helpstring";
						at.Type = "string";
						/* Typed Value Attribute */
						at.Default = "";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					cs.Name = "TypeLibrary";
					cs.FullyQualifiedName = "TELVANO.TypeLibrary";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					// The base class is named as a namespace plus a class name. Joined with a dot,
					// they must equal the value given to Inheritance below ("TELVANO" plus
					// "ComBase" gives "TELVANO.ComBase"). Both places must change together.
					cs.ExtendsNamespaceName = "TELVANO";
					cs.ExtendsClassName = "ComBase";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.TypeLibrary", "TELVANO.ComBase");
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					cs.Name = "Interface";
					cs.FullyQualifiedName = "TELVANO.Interface";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "TELVANO";
					cs.ExtendsClassName = "ComBase";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.Interface", "TELVANO.ComBase");
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					cs.Name = "DualInterface";
					cs.FullyQualifiedName = "TELVANO.DualInterface";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "TELVANO";
					// DualInterface extends Interface, not ComBase. Its chain therefore has two
					// steps: TELVANO.DualInterface, then TELVANO.Interface, then TELVANO.ComBase.
					cs.ExtendsClassName = "Interface";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					// Only the immediate parent is recorded here. Any deeper chain can only be
					// followed through the Interface entry.
					this.Static.Inheritance.Add("TELVANO.DualInterface", "TELVANO.Interface");
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					cs.Name = "DispInterface";
					cs.FullyQualifiedName = "TELVANO.DispInterface";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "TELVANO";
					// DispInterface is a sibling of DualInterface under Interface. Both share the
					// same two-step chain up to ComBase.
					cs.ExtendsClassName = "Interface";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.DispInterface", "TELVANO.Interface");
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					cs.Name = "CoClass";
					cs.FullyQualifiedName = "TELVANO.CoClass";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "TELVANO";
					// CoClass sits directly under ComBase, beside TypeLibrary, Interface and
					// AppId.
					cs.ExtendsClassName = "ComBase";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.CoClass", "TELVANO.ComBase");
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					cs.Name = "AppId";
					cs.FullyQualifiedName = "TELVANO.AppId";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "TELVANO";
					cs.ExtendsClassName = "ComBase";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.AppId", "TELVANO.ComBase");
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					// Interfaces has no base class and no attributes of its own. It only groups
					// named objects, each typed as one of the interface classes declared above.
					cs.Name = "Interfaces";
					cs.FullyQualifiedName = "TELVANO.Interfaces";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "";
					cs.ExtendsClassName = "";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.Interfaces", "");
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// An object declaration names a child slot and the class that fills it.
						// Here the slot IAOMInternalObjectBase is of type TELVANO.Interface.
						// TypeNamespaceName plus TypeName must join to FullyQualifiedTypeName.
						ob.Name = "IAOMInternalObjectBase";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalObjectBase";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						// Objects are registered like attributes. The owning class keys them by
						// short name, and the schema keys them by class full name plus object
						// name, here "TELVANO.Interfaces.IAOMInternalObjectBase".
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalMapBSTR";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalMapBSTR";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalMapCHAR";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalMapCHAR";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalMapBYTE";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalMapBYTE";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalMapSHORT";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalMapSHORT";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalMapUSHORT";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalMapUSHORT";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalMapLONG";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalMapLONG";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalMapULONG";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalMapULONG";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalMapLONGLONG";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalMapLONGLONG";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalMapULONGLONG";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalMapULONGLONG";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// ISynchronizationManager is typed as Interface.
						// ISynchronizationManagerObject, declared further down, is typed as
						// DualInterface. The two are separate slots with separate keys.
						ob.Name = "ISynchronizationManager";
						ob.FullyQualifiedName = "TELVANO.Interfaces.ISynchronizationManager";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMCOMCPPObjectMappingManager";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMCOMCPPObjectMappingManager";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMObjectNULL";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMObjectNULL";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interface";
						ob.FullyQualifiedTypeName = "TELVANO.Interface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// From here to IAOMInternalArray, the eighteen objects are typed as
						// DualInterface. The thirteen declared before this point are typed as
						// Interface.
						ob.Name = "IAOMEvent";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMEvent";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMMapBSTR";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMMapBSTR";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMMapCHAR";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMMapCHAR";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMObjectBase";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMObjectBase";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMMapSHORT";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMMapSHORT";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMMapUSHORT";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMMapUSHORT";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMMapULONG";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMMapULONG";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMMapLONG";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMMapLONG";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMMapLONGLONG";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMMapLONGLONG";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMMapULONGLONG";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMMapULONGLONG";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMHostedApplication";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMHostedApplication";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAgentBase";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAgentBase";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// IAOMMapBYTE is declared after IAgentBase, not beside the other map
						// objects. Both tables are keyed by name, so declaration order only
						// affects insertion order.
						ob.Name = "IAOMMapBYTE";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMMapBYTE";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMCoordinator";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMCoordinator";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMArray";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMArray";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMSuspendResumeHelper";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMSuspendResumeHelper";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "ISynchronizationManagerObject";
						ob.FullyQualifiedName = "TELVANO.Interfaces.ISynchronizationManagerObject";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "IAOMInternalArray";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMInternalArray";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DualInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DualInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// IAOMGenericObjectEvents is the only object in Interfaces typed as
						// DispInterface.
						ob.Name = "IAOMGenericObjectEvents";
						ob.FullyQualifiedName = "TELVANO.Interfaces.IAOMGenericObjectEvents";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "DispInterface";
						ob.FullyQualifiedTypeName = "TELVANO.DispInterface";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					// TypeLibraries, CoClasses and AppIds each follow the same pattern: a
					// container class with no base class and no attributes, holding exactly one
					// object. That object's type is a ComBase subclass.
					cs.Name = "TypeLibraries";
					cs.FullyQualifiedName = "TELVANO.TypeLibraries";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "";
					cs.ExtendsClassName = "";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.TypeLibraries", "");
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// The object and its type class are both named "TypeLibrary". The names do
						// not collide, because the class is keyed in Classes as
						// "TELVANO.TypeLibrary" and the object in Objects as
						// "TELVANO.TypeLibraries.TypeLibrary".
						ob.Name = "TypeLibrary";
						ob.FullyQualifiedName = "TELVANO.TypeLibraries.TypeLibrary";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "TypeLibrary";
						ob.FullyQualifiedTypeName = "TELVANO.TypeLibrary";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					cs.Name = "CoClasses";
					cs.FullyQualifiedName = "TELVANO.CoClasses";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "";
					cs.ExtendsClassName = "";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.CoClasses", "");
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// This object is typed as CoClass. IAOMSuspendResumeHelper in Interfaces
						// is a separate slot, typed as DualInterface, with a different full name.
						ob.Name = "AOMSuspendResumeHelper";
						ob.FullyQualifiedName = "TELVANO.CoClasses.AOMSuspendResumeHelper";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "CoClass";
						ob.FullyQualifiedTypeName = "TELVANO.CoClass";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					cs.Name = "AppIds";
					cs.FullyQualifiedName = "TELVANO.AppIds";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "";
					cs.ExtendsClassName = "";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.AppIds", "");
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// As with TypeLibrary, the object and its type share the short name AppId.
						// They are kept apart by living in different tables under different full
						// names.
						ob.Name = "AppId";
						ob.FullyQualifiedName = "TELVANO.AppIds.AppId";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "AppId";
						ob.FullyQualifiedTypeName = "TELVANO.AppId";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					// MsiProperties holds only attributes, four of type guid and two of type
					// string. Product reaches it through its object Installer.
					cs.Name = "MsiProperties";
					cs.FullyQualifiedName = "TELVANO.MsiProperties";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "";
					cs.ExtendsClassName = "";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.MsiProperties", "");
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						// The four guid attributes in this class all use the same "*" default as
						// ComBase.Guid.
						at.Name = "ComponentAomHelpersDll";
						at.FullyQualifiedName = "TELVANO.MsiProperties.ComponentAomHelpersDll";
						at.Type = "guid";
						/* Typed Value Attribute */
						at.Default = "*";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						at.Name = "ComponentAomHelpersRegKey";
						at.FullyQualifiedName = "TELVANO.MsiProperties.ComponentAomHelpersRegKey";
						at.Type = "guid";
						/* Typed Value Attribute */
						at.Default = "*";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						at.Name = "PackageIdentifier";
						at.FullyQualifiedName = "TELVANO.MsiProperties.PackageIdentifier";
						at.Type = "guid";
						/* Typed Value Attribute */
						at.Default = "*";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						at.Name = "ComponentIdentifier";
						at.FullyQualifiedName = "TELVANO.MsiProperties.ComponentIdentifier";
						at.Type = "guid";
						/* Typed Value Attribute */
						at.Default = "*";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						at.Name = "PackageManufacturer";
						at.FullyQualifiedName = "TELVANO.MsiProperties.PackageManufacturer";
						at.Type = "string";
						/* Typed Value Attribute */
						at.Default = "Example Vendor";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						at.Name = "PackageComments";
						at.FullyQualifiedName = "TELVANO.MsiProperties.PackageComments";
						at.Type = "string";
						/* Typed Value Attribute */
						at.Default = "Windows Installer Merge Module for AomHelpers.";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					// Product is the element type of ProductDictionary. It combines two attributes
					// with five child objects, which cover every container class and
					// MsiProperties.
					cs.Name = "Product";
					cs.FullyQualifiedName = "TELVANO.Product";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "";
					cs.ExtendsClassName = "";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.Product", "");
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						// The ProductDictionary declaration below names this attribute as its Key.
						// Renaming Name here without changing cs.Key there would make the key
						// refer to an attribute that Product does not declare.
						at.Name = "Name";
						at.FullyQualifiedName = "TELVANO.Product.Name";
						at.Type = "string";
						/* Typed Value Attribute */
						at.Default = "";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						at.Name = "OutputFilename";
						at.FullyQualifiedName = "TELVANO.Product.OutputFilename";
						at.Type = "string";
						/* Typed Value Attribute */
						at.Default = "AomHelpers.Dll";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// Each of the first four objects has the same short name as its container
						// class. For example, the object Interfaces is of type TELVANO.Interfaces,
						// with the full name "TELVANO.Product.Interfaces".
						ob.Name = "Interfaces";
						ob.FullyQualifiedName = "TELVANO.Product.Interfaces";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "Interfaces";
						ob.FullyQualifiedTypeName = "TELVANO.Interfaces";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "TypeLibraries";
						ob.FullyQualifiedName = "TELVANO.Product.TypeLibraries";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "TypeLibraries";
						ob.FullyQualifiedTypeName = "TELVANO.TypeLibraries";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "CoClasses";
						ob.FullyQualifiedName = "TELVANO.Product.CoClasses";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "CoClasses";
						ob.FullyQualifiedTypeName = "TELVANO.CoClasses";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						ob.Name = "AppIds";
						ob.FullyQualifiedName = "TELVANO.Product.AppIds";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "AppIds";
						ob.FullyQualifiedTypeName = "TELVANO.AppIds";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// The object name Installer differs from its type name MsiProperties. Any
						// lookup by path must use "TELVANO.Product.Installer".
						ob.Name = "Installer";
						ob.FullyQualifiedName = "TELVANO.Product.Installer";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "MsiProperties";
						ob.FullyQualifiedTypeName = "TELVANO.MsiProperties";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					// Besides the flags, ElemType and Key, ProductDictionary is registered like
					// every other class, with no base class, no attributes and no objects.
					cs.Name = "ProductDictionary";
					cs.FullyQualifiedName = "TELVANO.ProductDictionary";
					cs.ParentNamespaceName = "TELVANO";
					// ProductDictionary is the only collection in this schema. It is a keyed
					// collection of TELVANO.Product elements, and each element's Name attribute is its
					// key.
					cs.IsCollection = true;
					cs.IsKeyedCollection = true;
					// ElemType is given as a full class name, not as a namespace and short name
					// pair, so it must match the Classes key of Product exactly.
					cs.ElemType = "TELVANO.Product";
					cs.Key = "Name";
					cs.ExtendsNamespaceName = "";
					cs.ExtendsClassName = "";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.ProductDictionary", "");
					/* Class Declaration */
					cs = new ValroTro.Aom.Schema.Structures.AomClass();
					// Configuration is the only class that no object in this constructor uses as
					// its type. Its Products object leads to ProductDictionary, then to Product,
					// then to Product's children.
					cs.Name = "Configuration";
					cs.FullyQualifiedName = "TELVANO.Configuration";
					cs.ParentNamespaceName = "TELVANO";
					cs.IsCollection = false;
					cs.IsKeyedCollection = false;
					cs.ElemType = "";
					cs.Key = "";
					cs.ExtendsNamespaceName = "";
					cs.ExtendsClassName = "";
					cs.AomSchema = this.Static;
					ns.Classes.Add(cs.Name, cs);
					this.Static.Classes.Add(cs.FullyQualifiedName, cs);
					this.Static.Inheritance.Add("TELVANO.Configuration", "");
						/* Attribute Declaration */
						at = new ValroTro.Aom.Schema.Structures.AomAttribute();
						at.Name = "ProjectName";
						at.FullyQualifiedName = "TELVANO.Configuration.ProjectName";
						at.Type = "string";
						/* Typed Value Attribute */
						at.Default = "AomHelpers";
						at.Sanitize();
						cs.Attributes.Add(at.Name, at);
						this.Static.Attributes.Add(at.FullyQualifiedName, at);
						/* Object Declaration */
						ob = new ValroTro.Aom.Schema.Structures.AomObject();
						// Products is the only object in the constructor whose type is a
						// collection class.
						ob.Name = "Products";
						ob.FullyQualifiedName = "TELVANO.Configuration.Products";
						ob.TypeNamespaceName = "TELVANO";
						ob.TypeName = "ProductDictionary";
						ob.FullyQualifiedTypeName = "TELVANO.ProductDictionary";
						cs.Objects.Add(ob.Name, ob);
						this.Static.Objects.Add(ob.FullyQualifiedName, ob);
			// BuildInheritanceLists runs once, after every Inheritance entry has been added. A
			// class declared after this call would not be in the table when it runs.
			this.BuildInheritanceLists();
		}
		/// <summary>
		/// Resolves a type name to a .NET Type. The first lookup for each name calls Type.GetType,
		/// and later lookups for that name come from the shared cache.
		/// </summary>
		private System.Type GetType(string name)
		{
			System.Type typeObject;
			// The cache is static and shared by every instance and every thread. The whole
			// check-then-fill sequence runs under this lock, so two callers cannot both miss and
			// write the same key at once.
			lock (m_typeCache)
			{
				if (m_typeCache.TryGetValue(name, out typeObject))
				{
					return typeObject;
				}
				// With a namespace-qualified name that has no assembly part, Type.GetType searches
				// the calling assembly and the core library. If it finds nothing, it returns null
				// instead of throwing.
				typeObject = System.Type.GetType(name);
				// A null result is cached like any other. After one failed lookup, later calls for
				// that name return null straight from the cache without searching again.
				m_typeCache[name] = typeObject;
				return typeObject;
			}
		}
		public override ValroTro.Aom.AomObjectBase ManufactureInstance(string className)
		{
			// A null name is rejected up front. Passing it on would reach the cache dictionary,
			// which does not accept null keys.
			if (className == null)
			{
				throw new System.ArgumentNullException("className");
			}
			// The class name is fully qualified ("TELVANO.Product"), and the root namespace is
			// empty, so nothing goes before it.
			string typeName = className;
			// For "TELVANO.Product", this looks up the type TELVANO.Product, resolving it once and
			// caching it.
			System.Type typeObject = GetType(typeName);
			// If no type is found for the name, the method returns null rather than throwing.
			// Callers must check the result.
			if (typeObject == null)
			{
				return null;
			}
			// The target is null, so this calls a static, parameterless method named
			// ManufactureInstance on the resolved type. If that method is missing, InvokeMember
			// throws. If it returns an object that is not an AomObjectBase, the as cast yields
			// null.
			return (typeObject.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ValroTro.Aom.AomObjectBase);
		}
		/// <summary>
		/// Being static, the cache is shared by all instances. It is also not part of an instance's
		/// serialized state, so a deserialized instance finds the cache already filled with
		/// whatever this process has resolved.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, System.Type> m_typeCache = new System.Collections.Generic.Dictionary<string, System.Type>();
	}
}
