/*
 * Holds schema metadata for one class, plus list and map containers for classes. A class keeps its
 * own attribute, enum, object, reference and method maps. The All* properties merge those maps
 * across the classes in InheritanceList into a map that is cached on first read. This class's own
 * maps count only if the list contains it. The merge walks the list in order and later entries
 * overwrite earlier ones with the same key, so list order decides which definition wins. The cache
 * is never rebuilt, so the list and the member maps must be complete before any All* property is
 * first read.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Simple class metadata storage item.
    /// </summary>
    [Serializable()]
    public class AomClass
    {
        public AomStaticSchema AomSchema;
        public string Name;
        public string FullyQualifiedName;
        public string ParentNamespaceName;
        public AomAttributeMap Attributes;
        public AomEnumMap Enums;
        public AomObjectMap Objects;
        public bool IsCollection;
        public bool IsKeyedCollection;
        public string ElemType;
        /// <summary>
        /// Name of the key property; the keyed-collection clash warning in ErrorHandler quotes it.
        /// </summary>
        public string Key;
        public string ExtendsNamespaceName;
        public string ExtendsClassName;
        /// <summary>
        /// Free-form name-value pairs; ErrorHandler reads the "uniqueindexproperty" entry through
        /// the indexer, which throws KeyNotFoundException if that entry is absent.
        /// </summary>
        public AomNameValuePairsMap Properties;
        /// <summary>
        /// The classes whose maps the All* properties merge, in order; on equal keys, later classes
        /// override earlier ones.
        /// </summary>
        public AomClassList InheritanceList;
        public AomReferenceMap References;
        public AomMethodMap Methods;

        /// <summary>
        /// Lazily filled caches behind the All* properties; null means the cache has not been built
        /// yet.
        /// </summary>
        protected AomReferenceMap m_allReferences;
        protected AomAttributeMap m_allAttributes;
        protected AomEnumMap m_allEnums;
        protected AomObjectMap m_allObjects;
        protected AomMethodMap m_allMethods;

        /// <summary>
        /// Every map and list starts empty rather than null, so callers can add entries or iterate
        /// without null checks.
        /// </summary>
        public AomClass()
        {
            this.IsCollection = false;
            this.IsKeyedCollection = false;

            Attributes = new AomAttributeMap();
            Enums = new AomEnumMap();
            Objects = new AomObjectMap();
            Properties = new AomNameValuePairsMap();
            InheritanceList = new AomClassList();
            References = new AomReferenceMap();
            Methods = new AomMethodMap();
        }

        public AomReferenceMap AllReferences
        {
            get
            {
                // Example: with InheritanceList [Base, Derived], where both define reference
                // "owner", the cached map holds Derived's entry. An empty list caches an empty
                // map.
                if (this.m_allReferences == null)
                {
                    this.m_allReferences = new AomReferenceMap();

                    foreach (AomClass item in InheritanceList)
                    {
                        foreach (KeyValuePair<string, AomReference> property in item.References)
                        {
                            this.m_allReferences[property.Key] = property.Value;
                        }
                    }
                }

                return this.m_allReferences;
            }
        }

        public AomAttributeMap AllAttributes
        {
            get
            {
                // Built only once; attributes added to any class afterwards do not appear here.
                if (this.m_allAttributes == null)
                {
                    this.m_allAttributes = new AomAttributeMap();

                    foreach (AomClass item in InheritanceList)
                    {
                        foreach (KeyValuePair<string, AomAttribute> property in item.Attributes)
                        {
                            this.m_allAttributes[property.Key] = property.Value;
                        }
                    }
                }

                return this.m_allAttributes;
            }
        }

        public AomEnumMap AllEnums
        {
            get
            {
                // Uses the same last-wins merge as AllReferences, applied to enum maps.
                if (this.m_allEnums == null)
                {
                    this.m_allEnums = new AomEnumMap();
                    foreach (AomClass item in InheritanceList)
                    {
                        foreach (KeyValuePair<string, AomEnum> property in item.Enums)
                        {
                            this.m_allEnums[property.Key] = property.Value;
                        }
                    }
                }

                return this.m_allEnums;
            }
        }

        public AomObjectMap AllObjects
        {
            get
            {
                if (this.m_allObjects == null)
                {
                    this.m_allObjects = new AomObjectMap();
                    foreach (AomClass item in InheritanceList)
                    {
                        foreach (KeyValuePair<string, AomObject> property in item.Objects)
                        {
                            this.m_allObjects[property.Key] = property.Value;
                        }
                    }
                }

                return this.m_allObjects;
            }
        }

        public AomMethodMap AllMethods
        {
            get
            {
                // Uses the same last-wins merge as the other All* properties, applied to method
                // maps keyed by name.
                if (this.m_allMethods == null)
                {
                    this.m_allMethods = new AomMethodMap();
                    foreach (AomClass item in InheritanceList)
                    {
                        foreach (KeyValuePair<string, AomMethod> property in item.Methods)
                        {
                            this.m_allMethods[property.Key] = property.Value;
                        }
                    }
                }

                return this.m_allMethods;
            }
        }
    }

    /// <summary>
    /// Collection of classes.
    /// </summary>
    [Serializable()]
    public class AomClassList : List<AomClass>
    {
        public AomClassList()
            : base()
        {
        }
    }

    /// <summary>
    /// Collection of classes in a hash-compatible structure.
    /// </summary>
    [Serializable()]
    public class AomClassMap : Dictionary<string, AomClass>
    {
        public AomClassMap()
            : base()
        {
        }

        /// <summary>
        /// Deserialization constructor for a Serializable Dictionary subclass; it only forwards to
        /// the base.
        /// </summary>
        public AomClassMap (
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
