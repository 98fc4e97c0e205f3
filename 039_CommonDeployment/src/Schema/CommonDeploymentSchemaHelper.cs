/*
 * Builds an in-memory description of the deployment schema in its constructor, hands it out
 * through GetStaticSchema, and creates schema objects from a type name. The constructor fills the
 * Static schema in a fixed order: first namespaces, then classes with their attributes, then the
 * Manifest's enum attribute and Units object, then the ConfigurationChangeType enumeration. It
 * ends with BuildInheritanceLists. Each item is registered twice, under its short name in its
 * owner and under its fully qualified name in Static. ManufactureInstance turns a name into a Type
 * through a lock-guarded static cache that all instances share, then calls that type's
 * parameterless ManufactureInstance method by reflection.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

namespace Common.Deployment.Schema
{

    /// <summary>
    /// These are class for internal only use - the code generator will leave it alone if it exists and
    /// simply create the CommonDeploymentSchema class in the next directory UP which will use this class
    /// to contain the information about the schema.
    /// </summary>

    [Serializable()]
    public class CommonDeploymentSchemaHelper : Definition
    {
        #region Definition Overrides

        /// <summary>
        /// Filled only by the constructor; GetStaticSchema returns this same object, so changes
        /// made through it are seen by every caller of this instance.
        /// </summary>
        public AomStaticSchema Static;

        /// <summary>
        /// Gets instance data for the schema class
        /// </summary>
        /// <returns></returns>
        public override AomStaticSchema GetStaticSchema()
        {
            return Static;
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        public CommonDeploymentSchemaHelper()
        {
            //---- we have to provide dummy objects, otherwise the compiler cannot work out the types

            //---- Namespaces
            AomNamespace theNamespace = new AomNamespace();
            // Each placeholder here is either replaced by a new object before anything is
            // registered or never registered at all, so none of these names reach the schema.
            theNamespace.Name = "WOO";

            //---- Classes
            AomClass theClass = new AomClass();
            theClass.Name = "WOO";

            //---- Attributes
            AomAttribute theAttribute = new AomAttribute();
            theAttribute.Name = "WOO";

            //---- Enumerations
            AomEnum theEnum = new AomEnum();
            theEnum.Name = "WOO";

            //---- Objects
            AomObject theObject = new AomObject();
            theObject.Name = "WOO";

            //---- Enumerations
            AomEnumeration theEnumeration = new AomEnumeration();
            theEnumeration.Name = "WOO";

            //---- Reference resolvers
            AomReference theReference = new AomReference();
            theReference.AttributeName = "WOO";

            //---- Methods (transaction section)
            AomMethod theMethod = new AomMethod();
            theMethod.Name = "WOO";

            //---- Method parameter (transaction section)
            AomParameter theParameter = new AomParameter();
            theParameter.Name = "WOO";
            //------------------------------------------ Schema generated code follows ---------------------------------------

			Static = new AomStaticSchema();
			Static.VersionAsString = "0000";
			RootNamespaceName = "";
			//---- Namespaces

			theNamespace = new AomNamespace();
			// Common is added first; it is the parent that Common.Deployment names in its
			// ParentNamespaceName below.
			theNamespace.Name = @"Common";
			theNamespace.ParentNamespaceName = @"";
			theNamespace.FullyQualifiedName = @"Common";
			// Static keys namespaces by FullyQualifiedName, so the two entries made here are
			// "Common" and "Common.Deployment".
			Static.Namespaces.Add(theNamespace.FullyQualifiedName, theNamespace);

			// From here on theNamespace keeps pointing at Common.Deployment, so every class below
			// and the enumeration at the end go into its collections; a new namespace inserted
			// later would capture everything after it.
			theNamespace = new AomNamespace();
			theNamespace.Name = @"Deployment";
			theNamespace.ParentNamespaceName = @"Common";
			theNamespace.FullyQualifiedName = @"Common.Deployment";
			Static.Namespaces.Add(theNamespace.FullyQualifiedName, theNamespace);

			//---- Classes

			theClass = new AomClass();
			// Unit is the element type that UnitDictionary names below.
			theClass.Name = @"Unit";
			theClass.FullyQualifiedName = @"Common.Deployment.Unit";
			theClass.ParentNamespaceName = @"Common.Deployment";
			theClass.IsCollection = false;
			theClass.IsKeyedCollection = false;
			theClass.ElemType = @"";
			theClass.Key = @"";
			theClass.ExtendsNamespaceName = @"";
			theClass.ExtendsClassName = @"";
			// Each class points back at Static, the same schema object that holds it in
			// Static.Classes.
			theClass.AomSchema = Static;
			// Registered twice: by short name ("Unit") in the namespace and by full name
			// ("Common.Deployment.Unit") in Static.Classes; both keys come from the Name and
			// FullyQualifiedName set above, so the two must agree.
			theNamespace.Classes.Add(theClass.Name, theClass);
			Static.Classes.Add(theClass.FullyQualifiedName, theClass);
			// Static.Inheritance gets one entry per class, keyed by full name, before
			// BuildInheritanceLists runs at the end.
			Static.Inheritance.Add(@"Common.Deployment.Unit","");

			//---- Attributes

			theAttribute = new AomAttribute();
			// Unit's Name attribute is also the key of UnitDictionary (Key = "Name" below), so
			// renaming one means renaming the other.
			theAttribute.Name = @"Name";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Unit.Name";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			// Sanitize runs after all fields are set and before the attribute is registered; every
			// attribute below follows the same order.
			theAttribute.Sanitize();
			// theClass is still Unit, so Name, Hash and File all land on Unit; each attribute goes
			// into the class by short name and into Static.Attributes by full name.
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"Hash";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Unit.Hash";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"File";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Unit.File";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			// Reassigning theClass ends Unit's attribute list; UnitDictionary gets no attributes
			// of its own.
			theClass = new AomClass();
			theClass.Name = @"UnitDictionary";
			theClass.FullyQualifiedName = @"Common.Deployment.UnitDictionary";
			theClass.ParentNamespaceName = @"Common.Deployment";
			// Marks UnitDictionary as a keyed collection of Common.Deployment.Unit items, keyed by
			// each item's Name attribute; ElemType must match the FullyQualifiedName given to
			// Unit.
			theClass.IsCollection = true;
			theClass.IsKeyedCollection = true;
			theClass.ElemType = @"Common.Deployment.Unit";
			theClass.Key = @"Name";
			theClass.ExtendsNamespaceName = @"";
			theClass.ExtendsClassName = @"";
			theClass.AomSchema = Static;
			theNamespace.Classes.Add(theClass.Name, theClass);
			Static.Classes.Add(theClass.FullyQualifiedName, theClass);
			Static.Inheritance.Add(@"Common.Deployment.UnitDictionary","");

			// Manifest is the last class, so theClass stays on it for all remaining attributes,
			// the enum attribute and the Units object.
			theClass = new AomClass();
			theClass.Name = @"Manifest";
			theClass.FullyQualifiedName = @"Common.Deployment.Manifest";
			theClass.ParentNamespaceName = @"Common.Deployment";
			theClass.IsCollection = false;
			theClass.IsKeyedCollection = false;
			theClass.ElemType = @"";
			theClass.Key = @"";
			theClass.ExtendsNamespaceName = @"";
			theClass.ExtendsClassName = @"";
			theClass.AomSchema = Static;
			theNamespace.Classes.Add(theClass.Name, theClass);
			Static.Classes.Add(theClass.FullyQualifiedName, theClass);
			Static.Inheritance.Add(@"Common.Deployment.Manifest","");

			//---- Attributes

			theAttribute = new AomAttribute();
			// Each of the nine Manifest attributes from here to ProductKey is typed string and
			// follows the same set, Sanitize, register sequence used for Unit.
			theAttribute.Name = @"ProductName";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Manifest.ProductName";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"ProductVersion";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Manifest.ProductVersion";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"UpgradeCode";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Manifest.UpgradeCode";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"ProductCode";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Manifest.ProductCode";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"ConfigName";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Manifest.ConfigName";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"CreatorVersion";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Manifest.CreatorVersion";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"CreatorName";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Manifest.CreatorName";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"Manufacturer";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Manifest.Manufacturer";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			theAttribute = new AomAttribute();
			theAttribute.Name = @"ProductKey";
			theAttribute.FullyQualifiedName = @"Common.Deployment.Manifest.ProductKey";
			theAttribute.Type = @"string";
			theAttribute.Default = @"";
			theAttribute.Sanitize();
			theClass.Attributes.Add(theAttribute.Name, theAttribute);
			Static.Attributes.Add(theAttribute.FullyQualifiedName, theAttribute);

			//---- Enumerations

			theEnum = new AomEnum();
			// ProductConfigChange is an enum-typed member of Manifest, stored in Enums rather than
			// Attributes; its type names the C# ConfigurationChangeType enum.
			theEnum.Name = @"ProductConfigChange";
			theEnum.FullyQualifiedName = @"Common.Deployment.Manifest.ProductConfigChange";
			theEnum.FullyQualifiedTypeName = @"Common.Deployment.ConfigurationChangeType";
			// The default comes from the C# enum: Immediate converts to 0, which matches the "0"
			// given to Immediate in the enumeration built below.
			theEnum.Value = Convert.ToInt32(ConfigurationChangeType.Immediate);
			theEnum.Type = @"Common.Deployment.ConfigurationChangeType";
			// Goes into Manifest's Enums by short name and into Static.Enums as
			// "Common.Deployment.Manifest.ProductConfigChange".
			theClass.Enums.Add(theEnum.Name, theEnum);
			Static.Enums.Add(theEnum.FullyQualifiedName, theEnum);

			//---- Objects

			theObject = new AomObject();
			// Units makes a Manifest hold a UnitDictionary, so a manifest carries a keyed set of
			// Unit entries.
			theObject.Name = @"Units";
			theObject.FullyQualifiedName = @"Common.Deployment.Manifest.Units";
			theObject.TypeNamespaceName = @"Common.Deployment";
			theObject.TypeName = @"UnitDictionary";
			// FullyQualifiedTypeName must equal the FullyQualifiedName registered for
			// UnitDictionary, and TypeNamespaceName plus TypeName spell that same name.
			theObject.FullyQualifiedTypeName = @"Common.Deployment.UnitDictionary";
			theClass.Objects.Add(theObject.Name, theObject);
			Static.Objects.Add(theObject.FullyQualifiedName, theObject);
			// The enumeration is a namespace-level type, added to theNamespace (Common.Deployment)
			// rather than to Manifest, unlike ProductConfigChange above.
			theEnumeration = new AomEnumeration();
			theEnumeration.Name = @"ConfigurationChangeType";
			theEnumeration.FullyQualifiedName = @"Common.Deployment.ConfigurationChangeType";
			theEnumeration.Type = AomEnumerationType.Integer;
			// Values are hard-coded as the text "0", "1" and "2", matching the declaration order
			// of ConfigurationChangeType (Immediate, UserLogon, ComputerStart). Reordering or
			// renumbering that enum needs these updated by hand, while the ProductConfigChange
			// default follows the enum automatically.
			theEnumeration.Identifiers.Add("Immediate", new AomEnumerationIdentifier("Immediate", "0", "Immediate"));
			theEnumeration.Identifiers.Add("UserLogon", new AomEnumerationIdentifier("UserLogon", "1", "UserLogon"));
			theEnumeration.Identifiers.Add("ComputerStart", new AomEnumerationIdentifier("ComputerStart", "2", "ComputerStart"));
			// Sanitize runs once all three identifiers are added and before the enumeration is
			// registered.
			theEnumeration.Sanitize(", ");
			theNamespace.Enumerations.Add(theEnumeration.Name, theEnumeration);
			Static.Enumerations.Add(theEnumeration.FullyQualifiedName, theEnumeration);

			// Runs last, once every class and its Static.Inheritance entry exist; moving it
			// earlier would run it over a partly built schema.
			BuildInheritanceLists();
        }

        /// <summary>
        /// Retrieves and caches an in-memory reference to the specified type.
        /// If the type is not found, a null reference is returned.
        /// </summary>
        /// <remarks>The cache is shared by every thread, so it is read and written under its lock.</remarks>
        private System.Type GetType(string name)
        {
            System.Type theTypeReference;

            // m_typeCache is static, so this lock covers every helper instance; the lookup and the
            // insert both happen inside it, so two threads asking for a new name never write the
            // dictionary at once.
            lock (m_typeCache)
            {
                if (m_typeCache.TryGetValue(name, out theTypeReference))
                {
                    return theTypeReference;
                }

                // Type.GetType(string) returns null when the name can't be resolved, and that null
                // is cached too, so a missing name is resolved once and then answered from the
                // cache; names without an assembly part are searched only in the calling assembly
                // and the core library.
                theTypeReference = System.Type.GetType(name);
                m_typeCache[name] = theTypeReference;

                return theTypeReference;
            }
        }

        /// <summary>
        /// Manufactures instances of decendants of AomObjectBase.
        /// </summary>
        /// <param name="className">This argument is the short name (i.e. not the name space
        /// qualified name) of the type to be instantiated.</param>
        /// <remarks>The type is loaded via reflection the first time it is requested,
        /// thereafter it is cached in-memory.</remarks>
        /// <returns>A reference to the instance created or null if the type was not found.</returns>
        public override AomObjectBase ManufactureInstance(string className)
        {
            // Only null is rejected; any other name goes to GetType, and one that doesn't resolve
            // yields null.
            if (className == null)
            {
                throw (new ArgumentNullException("className"));
            }

            // The name is used exactly as given, so it must be one Type.GetType can resolve, such
            // as "Common.Deployment.Manifest" for a type in the calling assembly.
            string fullName = className;
            Type theType = GetType(fullName);

            if (theType == null)
            {
                return null;
            }

            object manufacturedInstance;

            // Calls a method named ManufactureInstance with no arguments and no target object, so
            // the type must provide it as a static method, as Manifest does for ManifestManager; a
            // type without such a method makes InvokeMember throw rather than return null.
            if (null != (manufacturedInstance = theType.InvokeMember(
                    "ManufactureInstance",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null, null, null)
                         )
           )
            {
                // The as-cast gives null when the produced object isn't an AomObjectBase, so
                // callers get the same null as for an unknown type.
                return manufacturedInstance as AomObjectBase;
            }

            return null;
        }

        #endregion Definition Overrides

        #region Schema Helper class implementation.

        /// <summary>
        /// Static and keyed by the exact name string, so every helper, including the one in
        /// CommonDeploymentSchema.Definition, shares it; because it is static, it is not part of
        /// the [Serializable] instance data.
        /// </summary>
        private static Dictionary<string, Type> m_typeCache = new Dictionary<string, Type>();

        #endregion Schema Helper class implementation.
    }
}
