/*
 * Builds a reflection-based schema of the AM model classes and hands it out through
 * GetStaticSchema. The constructor builds it with an empty prefix and version "1001" and stores it
 * in Static before BuildInheritanceLists runs. BuildStatic scans the assembly for each class that
 * declares its own schema class attribute. It records the class's base class, its collection shape
 * and each tagged property, and registers every item in both its owning class or namespace and the
 * schema's flat lookups. SchemaClassOf decides throughout which types count as schema classes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MELRERO.Core;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
    [Serializable]
    public partial class AMSchemaHelper : Definition
    {
        /// <summary>
        /// Set by the constructor. GetStaticSchema returns this field as it stands, so a later
        /// assignment replaces the schema callers get.
        /// </summary>
        public AomStaticSchema Static;

        public override AomStaticSchema GetStaticSchema()
        {
            return Static;
        }

        /// <summary>
        /// Only these CLR types can become plain attributes; a tagged property of any other type
        /// falls through to the later branches.
        /// </summary>
        private static readonly Dictionary<Type, string> AomTypes = new Dictionary<Type, string> {
            { typeof(string), "string" }, { typeof(bool), "boolean" }, { typeof(int), "integer32" },
            { typeof(uint), "uinteger32" }, { typeof(ushort), "uinteger16" }, { typeof(DateTime), "datetime" } };

        /// <summary>
        /// The current schema; its version is the configuration revision level it writes
        /// (Application.CURRENT_CONFIG_REVISION_LEVEL), as the older ones carry theirs (0800 ... 1000).
        /// </summary>
        public AMSchemaHelper()
        {
            RootNamespaceName = "";
            Static = BuildStatic("", "1001");
            // Runs after Static is assigned, so anything it reads through GetStaticSchema sees the
            // built schema.
            BuildInheritanceLists();
        }

        /// <summary>
        /// Builds a static schema of the AM namespace from its model classes (those in namespace
        /// typePrefix + "AM"): each [AomXmlClass] class with its [AomXmlAttribute], [AomXmlEnum],
        /// [AomXmlObject] and [AomObjectReference] properties, the element type and key of its
        /// collection, and its base class.
        /// </summary>
        internal static AomStaticSchema BuildStatic(string typePrefix, string version)
        {
            AomStaticSchema schema = new AomStaticSchema { VersionAsString = version };
            AomNamespace theNamespace = new AomNamespace { Name = "AM", ParentNamespaceName = "", FullyQualifiedName = "AM" };
            schema.Namespaces.Add(theNamespace.FullyQualifiedName, theNamespace);

            foreach (Type type in typeof(AMSchemaHelper).Assembly.GetLoadableTypes())
            {
                AomXmlClassAttribute xmlClass = SchemaClassOf(type, typePrefix);
                // The namespace must equal typePrefix + "AM" exactly, so a class in a nested
                // namespace such as AM.Sub is skipped even when tagged.
                if (xmlClass == null || type.Namespace != typePrefix + "AM")
                    continue;

                // A base class counts only if it declares its own schema class. Otherwise the
                // class extends nothing and its inheritance entry is "".
                AomXmlClassAttribute baseClass = SchemaClassOf(type.BaseType, typePrefix);
                AomClass theClass = new AomClass { Name = xmlClass.Name, FullyQualifiedName = xmlClass.FullyQualifiedName, ParentNamespaceName = "AM",
                    ElemType = "", Key = "", ExtendsNamespaceName = baseClass == null ? "" : "AM", ExtendsClassName = baseClass == null ? "" : baseClass.Name, AomSchema = schema };
                // Walks up the base chain to the first AomMap or AomArray; classes with neither
                // keep IsCollection unset and empty ElemType and Key.
                for (Type collection = type; collection != null; collection = collection.BaseType)
                {
                    if (!collection.IsGenericType || (collection.GetGenericTypeDefinition() != typeof(AomMap<,>) && collection.GetGenericTypeDefinition() != typeof(AomArray<>)))
                        continue;
                    Type[] arguments = collection.GetGenericArguments();
                    theClass.IsCollection = true;
                    // AomMap<K,V> has two type arguments, so it is keyed; AomArray<T> has one. In
                    // both cases the element is the last argument.
                    theClass.IsKeyedCollection = arguments.Length == 2;
                    theClass.ElemType = SchemaClassOf(arguments[arguments.Length - 1], typePrefix).FullyQualifiedName;
                    // The key is known only from an instance, so the type is constructed, allowing
                    // a non-public constructor, and read as IAomMap.
                    theClass.Key = theClass.IsKeyedCollection ? ((IAomMap)Activator.CreateInstance(type, true)).Key : "";
                    break;
                }
                // Indexer assignment means a second class with the same name overwrites the first
                // rather than throwing.
                theNamespace.Classes[theClass.Name] = theClass;
                schema.Classes[theClass.FullyQualifiedName] = theClass;
                schema.Inheritance[theClass.FullyQualifiedName] = baseClass == null ? "" : baseClass.FullyQualifiedName;

                // DeclaredOnly keeps inherited properties out; they reach the schema through the
                // base class's own entry and the inheritance map.
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    string name = theClass.FullyQualifiedName + "." + property.Name;
                    Type propertyType = property.PropertyType;
                    AomXmlClassAttribute objectClass = SchemaClassOf(propertyType, typePrefix);
                    AomXmlEnumAttribute xmlEnum = (AomXmlEnumAttribute)Attribute.GetCustomAttribute(property, typeof(AomXmlEnumAttribute));
                    AomObjectReferenceAttribute reference = (AomObjectReferenceAttribute)Attribute.GetCustomAttribute(property, typeof(AomObjectReferenceAttribute));
                    // The branches are tried in order and the first match wins; a property
                    // matching none is left out of the schema.
                    if (Attribute.IsDefined(property, typeof(AomXmlAttributeAttribute)) && AomTypes.ContainsKey(propertyType))
                    {
                        // Defaults come from the type's zero value: int gives "0", bool gives
                        // "False". String gives "" and DateTime gives "*".
                        AomAttribute theAttribute = new AomAttribute { Name = property.Name, FullyQualifiedName = name, Type = AomTypes[propertyType],
                            Default = propertyType == typeof(string) ? "" : propertyType == typeof(DateTime) ? "*" : Convert.ToString(Activator.CreateInstance(propertyType)) };
                        theAttribute.Sanitize();
                        theClass.Attributes[theAttribute.Name] = theAttribute;
                        schema.Attributes[name] = theAttribute;
                    }
                    else if (xmlEnum != null && propertyType.IsEnum)
                    {
                        // The enumeration is named after the enum type, so two properties of one
                        // enum type rebuild and overwrite the same enumeration entry.
                        string enumName = "AM." + propertyType.Name;
                        AomEnum theEnum = new AomEnum { Name = property.Name, FullyQualifiedName = name, FullyQualifiedTypeName = enumName, Type = enumName, Value = 0 };
                        theClass.Enums[theEnum.Name] = theEnum;
                        schema.Enums[name] = theEnum;
                        AomEnumeration theEnumeration = new AomEnumeration { Name = propertyType.Name, FullyQualifiedName = enumName,
                            Type = xmlEnum.Type == "String" ? AomEnumerationType.String : AomEnumerationType.Integer };
                        // Each member maps its name to its numeric value. For example, Off = 0
                        // yields an identifier built from "Off", "0" and "Off".
                        foreach (object value in Enum.GetValues(propertyType))
                            theEnumeration.Identifiers[value.ToString()] = new AomEnumerationIdentifier(value.ToString(), Convert.ToInt64(value).ToString(), value.ToString());
                        theEnumeration.Sanitize(", ");
                        theNamespace.Enumerations[theEnumeration.Name] = theEnumeration;
                        schema.Enumerations[enumName] = theEnumeration;
                    }
                    else if (Attribute.IsDefined(property, typeof(AomXmlObjectAttribute)) && objectClass != null)
                    {
                        // Only a property whose type declares its own schema class under the same
                        // prefix gets here, so TypeName and FullyQualifiedTypeName come from that
                        // type's attribute.
                        ValroTro.Aom.Schema.Structures.AomObject theObject = new ValroTro.Aom.Schema.Structures.AomObject { Name = property.Name, FullyQualifiedName = name,
                            TypeNamespaceName = "AM", TypeName = objectClass.Name, FullyQualifiedTypeName = objectClass.FullyQualifiedName };
                        theClass.Objects[theObject.Name] = theObject;
                        schema.Objects[name] = theObject;
                    }
                    else if (reference != null)
                    {
                        // References are keyed by property name and carry the resolver details
                        // straight from the property's attribute.
                        AomReference theReference = new AomReference { FullyQualifiedName = name, ReferenceName = property.Name, ReferenceType = reference.ReferenceType,
                            ReferenceResolver = reference.ReferenceResolver, AttributeName = reference.AttributeName };
                        theClass.References[theReference.ReferenceName] = theReference;
                        schema.References[name] = theReference;
                    }
                }
            }
            return schema;
        }

        /// <summary>
        /// The schema class a model type declares for itself (not one inherited from its base).
        /// </summary>
        private static AomXmlClassAttribute SchemaClassOf(Type type, string typePrefix)
        {
            // The false argument ignores an attribute inherited from a base type, so each class
            // must be tagged itself.
            AomXmlClassAttribute xmlClass = type == null ? null : (AomXmlClassAttribute)Attribute.GetCustomAttribute(type, typeof(AomXmlClassAttribute), false);
            // Full name must equal prefix plus the declared name. With prefix "" and an attribute
            // name of "AM.Foo", only type AM.Foo matches.
            return xmlClass != null && type.FullName == typePrefix + xmlClass.FullyQualifiedName ? xmlClass : null;
        }
    }
}
