/*
 * Builds AOM objects from parsed XML elements and answers inheritance questions about schema
 * classes, with a subclass supplying the static schema and the instance factory.
 * BuildInheritanceLists fills each class's InheritanceList with its ancestor chain, which the
 * attribute, enum and object lookups then walk nearest class first. InstantiateObject reads XML
 * into a SimpleElement tree, validates it, and passes it to Manufacture. Manufacture applies
 * attributes, enums, child objects and collection entries recursively through the Apply methods.
 * For owned objects and merges, DetermineAncestry decides whether an existing object is updated in
 * place or replaced by a more derived instance seeded from the old object's XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Schema.Structures.AomObject;
using ValroTro.Aom.Xml.Serialization;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema.Validation;
using ValroTro.Aom.Schema.Validation.Errors;

namespace ValroTro.Aom.Schema
{
    [Serializable]
    public abstract class Definition
    {
        public string RootNamespaceName;
        public Dictionary<string, Definition> VersionedSchemas;
        public Dictionary<string, UpgraderArgs> VersionedClasses;

        /// <summary>
        /// Schema Factory
        /// </summary>
        /// <returns>The static schema for this AOM Definition</returns>
        public abstract AomStaticSchema GetStaticSchema();

        /// <summary>
        /// AOM-variant of the c++ class_factory
        /// </summary>
        /// <example>
        /// MySchemaDefinition.ManufactureObject_Policy();
        /// </example>
        /// <param name="schemaClassName">The class name of the object you wish to manufacture.</param>
        /// <returns>A manufactured AomObject-derived object</returns>
        public abstract AomObjectBase ManufactureInstance(string schemaClassName);

        /// <summary>
        /// Both versioning dictionaries start empty, so entries can be added without null checks.
        /// </summary>
        public Definition()
        {
            VersionedSchemas = new Dictionary<string, Definition>();
            VersionedClasses = new Dictionary<string, UpgraderArgs>();
        }

        /// <summary>
        /// Classifies how firstClass relates to secondClass using schema.Inheritance, which maps
        /// each class name to its parent's name and ends at an empty string. Self means the same
        /// name; Ancestor means firstClass is above secondClass; Descendent is the reverse; Distant
        /// means they share some other ancestor, given in commonClass; None means no shared class.
        /// Once both names are known, isCollection always describes firstClass.
        /// </summary>
        public virtual void DetermineAncestry(string firstClass, string secondClass, out ClassInheritanceAncestory ancestry, out string commonClass, out bool isCollection)
        {
            if (firstClass == null)
                throw new ArgumentNullException("firstClass");
            if (secondClass == null)
                throw new ArgumentNullException("secondClass");

            // These defaults are what comes back when either name is not a schema class: None, not
            // a collection, empty common class.
            ancestry = ClassInheritanceAncestory.None;
            isCollection = false;

            commonClass = "";
            AomStaticSchema schema = GetStaticSchema();

            if (schema.Classes.ContainsKey(firstClass) == false)
                return;

            if (schema.Classes.ContainsKey(secondClass) == false)
                return;

            if (firstClass == secondClass)
            {
                ancestry = ClassInheritanceAncestory.Self;
                AomClass ac = schema.Classes[firstClass];
                isCollection = ac.IsCollection;
                commonClass = firstClass;
                return;
            }

            // Walks upward from secondClass's parent; reaching firstClass makes it an ancestor.
            // Example: with A extends B extends C, ("C","A") yields Ancestor with commonClass C.
            string scanner = schema.Inheritance[secondClass];
            while (scanner != "")
            {
                if (scanner == firstClass)
                {
                    ancestry = ClassInheritanceAncestory.Ancestor;
                    AomClass ac = schema.Classes[firstClass];
                    isCollection = ac.IsCollection;
                    commonClass = firstClass;
                    return;
                }
                scanner = schema.Inheritance[scanner];
            }

            // Walks upward from firstClass's parent; with the same chain, ("A","C") yields
            // Descendent, and commonClass is secondClass, here C.
            scanner = schema.Inheritance[firstClass];
            while (scanner != "")
            {
                if (scanner == secondClass)
                {
                    ancestry = ClassInheritanceAncestory.Descendent;
                    AomClass ac = schema.Classes[firstClass];
                    isCollection = ac.IsCollection;
                    commonClass = secondClass;
                    return;
                }
                scanner = schema.Inheritance[scanner];
            }

            // Here both chains include their starting classes. For each class on secondClass's
            // chain, nearest first, the whole of firstClass's chain is scanned, so the first hit
            // is the nearest shared ancestor as seen from secondClass. Example: A extends B
            // extends C and D extends C; ("A","D") tries D against A, B and C, then tries C, which
            // matches, giving Distant with commonClass C.
            scanner = secondClass;
            while (scanner != "")
            {
                string localScanner = firstClass;
                while (localScanner != "")
                {
                    if (localScanner == scanner)
                    {
                        ancestry = ClassInheritanceAncestory.Distant;
                        AomClass ac = schema.Classes[firstClass];
                        isCollection = ac.IsCollection;
                        commonClass = localScanner;
                        return;
                    }
                    localScanner = schema.Inheritance[localScanner];
                }
                scanner = schema.Inheritance[scanner];
            }
            // This point is reached only when the chains never meet, for example for two unrelated
            // root classes.
            ancestry = ClassInheritanceAncestory.None;
            AomClass ac1 = schema.Classes[firstClass];
            isCollection = ac1.IsCollection;
            commonClass = "";
        }

        #region In-Heritance Checks

        /// <summary>
        /// Attributes are tried before enums, so a name declared as both reports the attribute.
        /// Null names throw from the callees.
        /// </summary>
        public bool IsIndexInInheritanceHierarchy(string className, string indexName)
        {
            bool bResult = IsAttributeInInheritanceHierarchy(className, indexName);
            if (!bResult)
                bResult = IsEnumInInheritanceHierarchy(className, indexName);
            return bResult;
        }

        /// <summary>
        /// Unlike the other lookups, this overload also rejects empty names with ArgumentException.
        /// theIndexObject is the AomAttribute or AomEnum found, or null.
        /// </summary>
        public bool IsIndexInInheritanceHierarchy(string className, string indexName, out AomCommonBase theIndexObject)
        {
            if (className == null || className.Length == 0)
                throw new ArgumentException("className");
            if (indexName == null || indexName.Length == 0)
                throw new ArgumentException("indexName");

            theIndexObject = null;
            AomAttribute attributeDefinition;
            bool bResult = IsAttributeInInheritanceHierarchy(className, indexName, out attributeDefinition);
            if (!bResult)
            {
                AomEnum enumDefinition;
                bResult = IsEnumInInheritanceHierarchy(className, indexName, out enumDefinition);
                if (bResult)
                    theIndexObject = enumDefinition;
            }
            else
            {
                theIndexObject = attributeDefinition;
            }
            return bResult;
        }


        /// <summary>
        /// A property with a schema definition is an attribute or an enum; attributes are checked
        /// first and the first definition found is returned.
        /// </summary>
        public bool IsPropertyInInheritanceHierarchy(string className, string propertyName, out AomCommonBase thePropertyObject)
        {
            thePropertyObject = null;
            AomAttribute attributeDefinition;
            if (IsAttributeInInheritanceHierarchy(className, propertyName, out attributeDefinition))
            {
                thePropertyObject = attributeDefinition;
                return true;
            }
            AomEnum enumDefinition;
            if (IsEnumInInheritanceHierarchy(className, propertyName, out enumDefinition))
            {
                thePropertyObject = enumDefinition;
                return true;
            }
            return false;
        }

        public bool IsAttributeInInheritanceHierarchy(string className, string attributeName)
        {
            AomAttribute attributeDefinition;
            return IsAttributeInInheritanceHierarchy(className, attributeName, out attributeDefinition);
        }

        /// <summary>
        /// Searches theClass.InheritanceList in order, so the nearest class declaring the name
        /// wins. The list is filled by BuildInheritanceLists, which has to run before this gives
        /// complete answers.
        /// </summary>
        public bool IsAttributeInInheritanceHierarchy(string className, string attributeName, out AomAttribute attributeDefinition)
        {
            if (className == null)
                throw new ArgumentNullException("className");

            if (attributeName == null)
                throw new ArgumentNullException("attributeName");

            attributeDefinition = null;

            AomClass theClass = GetStaticSchema().Classes[className];

            // A class name whose lookup yields null is reported as an application error rather
            // than as a false result.
            if (theClass == null)
                throw new AomApplicationException("The 'className' you specified does not exist in the schema. ");

            foreach (AomClass parentClass in theClass.InheritanceList)
            {
                AomAttribute parentAttribute;
                // TryGetValue leaves parentAttribute null when this class does not declare the
                // name, so the search moves on to the next class in the chain.
                parentClass.Attributes.TryGetValue(attributeName, out parentAttribute);
                if (parentAttribute != null)
                {
                    attributeDefinition = parentAttribute;
                    return true;
                }
            }
            return false;
        }

        public bool IsEnumInInheritanceHierarchy(string className, string enumName)
        {
            AomEnum enumDefinition;
            return IsEnumInInheritanceHierarchy(className, enumName, out enumDefinition);
        }

        /// <summary>
        /// Uses the same nearest-first walk as the attribute lookup, but over each class's Enums.
        /// </summary>
        public bool IsEnumInInheritanceHierarchy(string className, string enumName, out AomEnum enumDefinition)
        {
            if (className == null)
                throw new ArgumentNullException("className");

            if (enumName == null)
                throw new ArgumentNullException("enumName");

            enumDefinition = null;

            AomClass theClass = GetStaticSchema().Classes[className];

            if (theClass == null)
                throw new AomApplicationException("The 'className' you specified does not exist in the schema. ");

            foreach (AomClass parentClass in theClass.InheritanceList)
            {
                AomEnum temp_enum;
                parentClass.Enums.TryGetValue(enumName, out temp_enum);
                if (temp_enum != null)
                {
                    enumDefinition = temp_enum;
                    return true;
                }
            }

            return false;
        }

        public bool IsObjectInInheritanceHierarchy(string className, string objectName)
        {
            AomObject objectDefinition;
            return IsObjectInInheritanceHierarchy(className, objectName, out objectDefinition);
        }

        /// <summary>
        /// Uses the same walk over each class's Objects. ApplyObjectsToObject relies on it to
        /// decide which child elements become properties.
        /// </summary>
        public bool IsObjectInInheritanceHierarchy(string className, string objectName, out AomObject objectDefinition)
        {
            if (className == null)
                throw new ArgumentNullException("className");

            if (objectName == null)
                throw new ArgumentNullException("objectName");

            objectDefinition = null;

            AomClass theClass = GetStaticSchema().Classes[className];

            if (theClass == null)
                throw new AomApplicationException("The 'className' you specified does not exist in the schema. ");

            foreach (AomClass parentClass in theClass.InheritanceList)
            {
                AomObject temp_obj;
                parentClass.Objects.TryGetValue(objectName, out temp_obj);
                if (temp_obj != null)
                {
                    objectDefinition = temp_obj;
                    return true;
                }
            }

            return false;
        }
        #endregion

        // Replacement for AOM::BuildInheritanceLists()
        // This populates the inheritance list for each class in the schema. The list is used during parsing of
        // each AOM object to make child object discovery much faster (thus improving performance)
        // This is currently quite an expensive process as we have to iterate hundreds of classes, up to a mximum class depth.
        public void BuildInheritanceLists()
        {
            // Each class is walked on its own, so every class ends up holding its full chain
            // rather than sharing its parents' lists.
            foreach (KeyValuePair<string, AomClass> kvp in GetStaticSchema().Classes)
            {
                if (kvp.Value == null)
                    break;

                AomClass classStart = kvp.Value;
                AomClass classScanner = classStart;
                // Each list starts with the class itself and then each parent in turn. For
                // example, with ns.C extending ns.B extending ns.A, C's list becomes [C, B, A].
                // Lists are appended to and never cleared, so a second run repeats every chain.
                do
                {
                    classStart.InheritanceList.Add(classScanner);
                    // An empty ExtendsClassName marks a root class and ends the chain.
                    if (classScanner.ExtendsClassName.Length == 0)
                        break;
                    // Parents are looked up by namespace-qualified name, so Classes must be keyed
                    // as namespace.class for the chain to continue past the first class.
                    string classNameToScan = classScanner.ExtendsNamespaceName + "." + classScanner.ExtendsClassName;
                    AomClass schemaSearchResults = GetStaticSchema().Classes[classNameToScan];
                    // A parent missing from the schema ends the chain early instead of raising an
                    // error.
                    if (schemaSearchResults == null)
                        break;
                    classScanner = schemaSearchResults;
                } while (true);
            }
        }



        #region Manufacture Methods

        /// <summary>
        /// AOM-variant of the c++ class_factory
        /// </summary>
        /// <example>
        /// MySchemaDefinition.ManufactureObject_Policy();
        /// </example>
        /// <param name="schemaClassName">The class name of the object you wish to manufacture.</param>
        /// <param name="element">The SimpleElement this AomObject will be created from</param>
        /// <param name="directives">Holder for additional directives when parsing the element (callback registrations etc)</param>
        /// <returns>A manufactured AomObject-derived object</returns>
        public AomObjectBase Manufacture(string schemaClassName, SimpleElement element, Directives directives)
        {
            // All three arguments are required. A null from ManufactureInstance is returned as
            // null without the element being applied.
            if (schemaClassName == null)
                throw new ArgumentNullException("schemaClassName");
            if (element == null)
                throw new ArgumentNullException("element");
            if (directives == null)
                throw new ArgumentNullException("directives");

            AomObjectBase theResultObject = ManufactureInstance(schemaClassName);
            if (theResultObject == null)
                return null;
            ApplyElementToObject(schemaClassName, element, theResultObject, directives);
            return theResultObject;
        }

        public AomObjectBase ApplyElementToObject(string schemaClassName, SimpleElement element, AomObjectBase theObject)
        {
            return ApplyElementToObject(schemaClassName, element, theObject, new Directives());
        }

        public AomObjectBase ApplyElementToObject(string schemaClassName, SimpleElement element, AomObjectBase theObject, AomParseVerb verb)
        {
            return ApplyElementToObject(schemaClassName, element, theObject, new Directives(verb));
        }

        public AomObjectBase ApplyElementToObject(string schemaClassName, SimpleElement element, AomObjectBase theObject, Directives directives)
        {
            if (directives == null)
                throw new ArgumentNullException("directives");

            // Type reconciliation happens only when theObject already has an owner or the verb is
            // Merge. Otherwise the element is applied to theObject whatever its node type.
            if (theObject.Owner != null || directives.Verb == AomParseVerb.Merge)
            {
                ClassInheritanceAncestory delta;
                string commonClass;
                bool isCollection;
                DetermineAncestry(schemaClassName, element.NodeType, out delta, out commonClass, out isCollection);
                // Self or Descendent means theObject's class already is, or derives from, the
                // element's type, so it is updated in place. Distant and None also fall out of the
                // switch and are updated in place.
                switch (delta)
                {
                    case ClassInheritanceAncestory.Self:
                    case ClassInheritanceAncestory.Descendent:
                        break;
                    case ClassInheritanceAncestory.Ancestor:
                        {
                            // The element names a more derived class. That class is built, loaded
                            // from theObject's current XML so existing values carry over, and then
                            // has the element applied. The caller receives this new object, not
                            // the one passed in.
                            AomObjectBase objectOuter = ManufactureInstance(element.NodeType);
                            objectOuter.ParseXml(theObject.Xml);

                            theObject = ApplyElementToObject(objectOuter.AomSchemaClassName, element, objectOuter, directives);
                            return theObject;
                        }
                }
            }

            // Attributes and enums are set before the progress step and before child objects, so a
            // parent is counted ahead of its children.
            ApplyAttributesToObject(schemaClassName, theObject, element, directives);
            ApplyEnumsToObject(schemaClassName, theObject, element, directives);

            // PrivateCounter counts elements since the last report, and Current keeps the running
            // total. With ConstructionDelta 100, OnProgress fires on every 100th applied element
            // and the counter restarts; a value of zero or less disables reporting.
            directives.PrivateCounter++;
            directives.Current++;
            if (directives.ConstructionDelta > 0 && directives.PrivateCounter >= directives.ConstructionDelta)
            {
                directives.OnProgress(this, new ProgressArgs(this, directives));
                directives.PrivateCounter = 0;
            }

            ApplyObjectsToObject(schemaClassName, theObject, element, directives);

            AomClass classInstance;
            // A class absent from the schema still gets its attributes, enums and child objects
            // from the steps above, but no collection entries.
            GetStaticSchema().Classes.TryGetValue(schemaClassName, out classInstance);

            if (classInstance == null)
            {
                return theObject;
            }

            // Collection entries come last: keyed collections take KeyedCollectionElementMap, and
            // all others take ElementArrayList.
            if (classInstance.IsCollection)
            {
                if (classInstance.IsKeyedCollection)
                    ApplyMapObjectsToObject(schemaClassName, theObject, element, directives);
                else
                    ApplyArrayObjectsToObject(schemaClassName, theObject, element, directives);
            }
            return theObject;
        }

        /// <summary>
        /// Attributes not declared anywhere in className's hierarchy are skipped without error.
        /// </summary>
        public void ApplyAttributesToObject(string className, AomObjectBase theObject, SimpleElement element, Directives directives)
        {
            foreach (var current in element.Attributes)
            {
                if (IsAttributeInInheritanceHierarchy(className, current.Key))
                    theObject.SetAttributeQuickly(current.Key, current.Value);
            }
        }

        /// <summary>
        /// Enums are filtered the same way. A value that is not a string reaches SetEnumQuickly as
        /// null because of the as cast.
        /// </summary>
        public void ApplyEnumsToObject(string className, AomObjectBase theObject, SimpleElement element, Directives directives)
        {
            foreach (var current in element.Enums)
            {
                if (IsEnumInInheritanceHierarchy(className, current.Key))
                    theObject.SetEnumQuickly(current.Key, current.Value as string);
            }
        }

        /// <summary>
        /// Shared by every Definition, so this cache and each per-type dictionary in it are
        /// locked while read or filled. Entries are only added, never removed.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, PropertyInfo>> m_propertySetterCache = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
        /// <summary>
        /// Returns the shared per-type setter dictionary, creating it empty on first request.
        /// InvokePropertySetter fills it lazily and takes its own lock on it.
        /// </summary>
        public static Dictionary<string, PropertyInfo> LookupPropertySetters(Type type)
        {
            Dictionary<string, PropertyInfo> perTypePropertySetters;
            lock (m_propertySetterCache)
            {
                if (!m_propertySetterCache.TryGetValue(type, out perTypePropertySetters))
                {
                    perTypePropertySetters = new Dictionary<string, PropertyInfo>();
                    m_propertySetterCache.Add(type, perTypePropertySetters);
                }
            }
            return perTypePropertySetters;
        }

        public static void InvokePropertySetter(Dictionary<string, PropertyInfo> props, AomObjectBase theObject, string propertyName, object value)
        {
            // Leading dots are removed, so ".Policy" and "Policy" share one cache entry and one
            // property.
            propertyName = propertyName.TrimStart(new char[] { '.' });
            PropertyInfo propInfo;
            lock (props)
            {
                // The reflected PropertyInfo is cached by name, so GetProperty runs once per type
                // and name.
                if (!props.TryGetValue(propertyName, out propInfo))
                {
                    propInfo = theObject.GetType().GetProperty(propertyName);
                    props.Add(propertyName, propInfo);
                }
            }
            // Only the lookup is serialized; the setter itself runs outside the lock.
            propInfo.SetValue(theObject, value, null);
        }
        /// <summary>
        /// Emulates the CXFloat::read action of reading subdocuments when a CXFloat has a explicit child
        /// </summary>
        /// <param name="className">The ClassName of the Object to parse</param>
        /// <param name="theObject">The Actual object</param>
        /// <param name="element">The Parsed XML Element</param>
        /// <param name="directives">Additional optics wrt Manufacturing the Outer Class</param>
        public void ApplyObjectsToObject(string className, AomObjectBase theObject, SimpleElement element, Directives directives)
        {
            if (directives == null)
                throw new ArgumentNullException("directives");

            // Setters are found on the runtime type, and each ElementMap key serves both as the
            // schema object name and as the property name.
            Dictionary<string, PropertyInfo> accessors = LookupPropertySetters(theObject.GetType());

            foreach (var current in element.ElementMap)
            {
                if (IsObjectInInheritanceHierarchy(className, current.Key))
                {
                    // An empty slot gets a new object built from the child element's own NodeType
                    // and stored through the property setter.
                    AomObjectBase ctor = theObject.QueryObject(current.Key);
                    if (ctor == null)
                    {
                        ctor = Manufacture(current.Value.NodeType, current.Value, directives);
                        InvokePropertySetter(accessors, theObject, current.Key, ctor);
                        continue;
                    }

                    ClassInheritanceAncestory query;
                    string cmnClass;
                    bool isCollection;
                    // If the existing child is the same class or more derived, it is updated in
                    // place. If the element names a more derived type, a new instance seeded from
                    // the child's XML replaces it. Distant or None leaves the child unchanged and
                    // ignores the element.
                    DetermineAncestry(ctor.AomSchemaClassName, current.Value.NodeType, out query, out cmnClass, out isCollection);
                    switch (query)
                    {
                        case ClassInheritanceAncestory.Self:
                        case ClassInheritanceAncestory.Descendent:
                            ApplyElementToObject(ctor.AomSchemaClassName, current.Value, ctor, directives);
                            break;
                        case ClassInheritanceAncestory.Ancestor:
                            {
                                AomObjectBase ctor_child = ManufactureInstance(current.Value.NodeType);
                                ctor_child.ParseXml(ctor.Xml);
                                ApplyElementToObject(ctor_child.AomSchemaClassName, current.Value, ctor_child, directives);
                                InvokePropertySetter(accessors, theObject, current.Key, ctor_child);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one object per keyed child element and adds it to the map. With the Merge verb,
        /// an entry whose key attribute matches is updated or replaced instead.
        /// </summary>
        public void ApplyMapObjectsToObject(string className, AomObjectBase theObject, SimpleElement element, Directives directives)
        {
            if (directives == null)
                throw new ArgumentNullException("directives");

            foreach (var current in element.KeyedCollectionElementMap)
            {
                // Manufacture has already applied the element to the new object. A null result
                // ends the method, so later elements are not added.
                AomObjectBase ctor = Manufacture(current.Value.NodeType, current.Value, directives);
                if (ctor == null)
                    return;

                if (AomParseVerb.Merge == directives.Verb) // A processing directive which is set when invoking a merge
                {
                    // Merging means we must replace any existing entries with a matching hash.
                    string idxAttr = ((IAomMap)theObject).Key;
                    // The map's Key names the attribute that holds each entry's key. An empty key
                    // name skips matching, and the element is added as a new entry.
                    if (string.IsNullOrEmpty(idxAttr) == false)
                    {
                        Type tr = theObject.GetType();
                        // The element's key value is converted to a string and passed to the
                        // collection's Exists and Item methods, which are called by name through
                        // reflection.
                        string strval = Convert.ToString(current.Value.Attributes[idxAttr]);
                        object[] mi_parms = new object[] { strval };
                        if (Convert.ToBoolean(tr.InvokeMember("Exists", BindingFlags.InvokeMethod, null, theObject, mi_parms)))
                        {
                            AomObjectBase nob = tr.InvokeMember("Item", BindingFlags.InvokeMethod, null, theObject, mi_parms) as AomObjectBase;

                            ClassInheritanceAncestory query;
                            string cmnClass;
                            bool isCollection;
                            // Self or Ancestor means the existing entry is the same class or more
                            // derived, so the element is applied to it and no new object is added.
                            DetermineAncestry(ctor.AomSchemaClassName, nob.AomSchemaClassName, out query, out cmnClass, out isCollection);
                            switch (query)
                            {
                                case ClassInheritanceAncestory.Self:
                                case ClassInheritanceAncestory.Ancestor:
                                    ApplyElementToObject(ctor.AomSchemaClassName, current.Value, nob, directives);
                                    continue;

                                // Descendent means the element names a more derived class. The old
                                // entry is removed and its XML is loaded into the new object; the
                                // element is then applied again and the object added.
                                case ClassInheritanceAncestory.Descendent:
                                    {
                                        object[] remove_parms = new object[] { nob };
                                        tr.InvokeMember("Remove", BindingFlags.InvokeMethod, null, theObject, remove_parms);
                                        ctor.ParseXml(nob.Xml);
                                        break;
                                    }
                            }
                        }
                    }
                    // Applying the element again after any ParseXml lets element values override
                    // the copied ones. Each application also advances the progress counters, so a
                    // merged element can be counted twice.
                    ApplyElementToObject(ctor.AomSchemaClassName, current.Value, ctor, directives);
                }

                // Maps that implement IAomMap are added through the interface; any other
                // collection needs an Add method that reflection can reach.
                IAomMap mapObject = theObject as IAomMap;
                if (mapObject != null)
                    mapObject.Add(ctor);
                else
                {
                    Type _type = theObject.GetType();
                    object[] param = new object[1];
                    param[0] = ctor;
                    _type.InvokeMember("Add", BindingFlags.InvokeMethod, null, theObject, param);
                }
            }
        }

        /// <summary>
        /// Works like the map method, except that merge matching scans the existing entries rather
        /// than looking up a key.
        /// </summary>
        public void ApplyArrayObjectsToObject(string className, AomObjectBase theObject, SimpleElement element, Directives directives)
        {
            if (directives == null)
                throw new ArgumentNullException("directives");

            foreach (var current in element.ElementArrayList)
            {
                AomObjectBase ctor = Manufacture(current.NodeType, current, directives);
                if (ctor == null)
                    return;

                if (AomParseVerb.Merge == directives.Verb) // A processing directive which is set when invoking a merge
                {
                    // Merging means we must replace any existing entries with a matching hash.
                    string indexProperty = (theObject as IAomArray).IndexProperty;
                    // IndexProperty names the attribute used to match entries. When it is empty,
                    // matching is skipped and the element is appended.
                    if (string.IsNullOrEmpty(indexProperty) == false)
                    {
                        Type type = theObject.GetType();
                        string strVal = Convert.ToString(current.Attributes[indexProperty]);

                        bool bFound = false;
                        // Entries are visited through the collection's own GetEnumerator, called
                        // by reflection, and the scan stops at the first match.
                        IEnumerator enumerator = type.InvokeMember("GetEnumerator", BindingFlags.InvokeMethod, null, theObject, null) as IEnumerator;
                        while (enumerator.MoveNext() && !bFound)
                        {
                            AomObjectBase nob = enumerator.Current as AomObjectBase;

                            ClassInheritanceAncestory query;
                            string cmnClass;
                            bool isCollection;
                            DetermineAncestry(ctor.AomSchemaClassName, nob.AomSchemaClassName, out query, out cmnClass, out isCollection);
                            // Same-class or more derived entries are matched by the string form of
                            // the index attribute, compared case-sensitively. For example, with
                            // IndexProperty Id, an element with Id="7" matches an entry whose Id
                            // converts to "7", and that entry receives the element.
                            if (query == ClassInheritanceAncestory.Self || query == ClassInheritanceAncestory.Ancestor)
                            {
                                string tmp = Convert.ToString(nob.QueryAttribute(indexProperty));
                                if (tmp.Equals(strVal))
                                {
                                    ApplyElementToObject(ctor.AomSchemaClassName, current, nob, directives);
                                    bFound = true;
                                }
                            }
                            else if (query == ClassInheritanceAncestory.Descendent && Convert.ToString(nob.QueryAttribute(indexProperty)).Equals(strVal))
                            {
                                // A less derived entry with the same index is removed and its XML
                                // is loaded into the new object. Enumeration stops at once because
                                // the collection has just changed.
                                object[] remove_parms = new object[] { nob };
                                type.InvokeMember("Remove", BindingFlags.InvokeMethod, null, theObject, remove_parms);
                                ctor.ParseXml(nob.Xml);
                                break;
                            }
                        }
                        if (bFound)
                        {
                            continue; // This element has been applied to an original copy, there's no need to call ApplyElementToObject
                        }
                    }
                    // Unmatched and replacing objects get the element applied again, so its values
                    // win over any copied XML.
                    ApplyElementToObject(ctor.AomSchemaClassName, current, ctor, directives);
                }

                // IAomArray collections are added through the interface; all others go through a
                // reflected Add.
                IAomArray arrayObject = theObject as IAomArray;
                if (arrayObject != null)
                    arrayObject.Add(ctor);
                else
                {
                    Type _type = theObject.GetType();
                    object[] param = new object[1];
                    param[0] = ctor;
                    _type.InvokeMember("Add", BindingFlags.InvokeMethod, null, theObject, param);
                }
            }
        }
        #endregion

        #region Instantiation Functions

        public AomObjectBase InstantiateObject(string className, string xml)
        {
            return InstantiateObject(className, xml, false);
        }

        public AomObjectBase InstantiateObject(string className, string xml, bool bForceCoersion)
        {
            if (xml == null)
                throw new ArgumentNullException("xml");

            // The XmlResolver is cleared so the reader does not fetch external resources
            // referenced by the document.
            XmlTextReader xmlReader = new XmlTextReader(new StringReader(xml));
            xmlReader.XmlResolver = null;

            return InstantiateObject(className, xmlReader, bForceCoersion);
        }

        public AomObjectBase InstantiateObject(string className, XmlTextReader xmlReader)
        {
            return InstantiateObject(className, xmlReader, false);
        }

        public AomObjectBase InstantiateObject(string className, XmlTextReader xmlReader, bool bForceCoersion)
        {
            // The validation context is discarded here, so callers of this overload see only a
            // null result when validation fails.
            ValidatorContext error_list = new ValidatorContext();
            return InstantiateObject(className, xmlReader, bForceCoersion, out error_list);
        }

        public AomObjectBase InstantiateObject(string className, XmlTextReader xmlReader, bool bForceCoersion, out ValidatorContext context)
        {
            if (className == null)
                throw new ArgumentNullException("className");

            if (xmlReader == null)
                throw new ArgumentNullException("xmlReader");

            // Reset the output error_list
            context = null;

            // The whole document is read into a SimpleElement tree before validation, and
            // className is passed to the serializer.
            SimpleElement element = Serializer.Read(xmlReader, this, className);

            Validator validator = new Validator();
            ErrorHandler errorHandler = new ErrorHandler();
            bool bValidationResult = false;
            // With bForceCoersion, the root is validated and built as className whatever NodeType
            // the element carries; otherwise the element's NodeType decides. For example, a root
            // element typed AutoPolicy is built as AutoPolicy unless coercion to Policy is forced.
            if (bForceCoersion)
            {
                bValidationResult = validator.Validate(element, this, errorHandler, className, "");
            }
            else
            {
                bValidationResult = validator.Validate(element, this, errorHandler, element.NodeType, "");
            }

            // On failure, context carries the validator's findings and no object is built. On
            // success, context stays null.
            if (!bValidationResult)
            {
                context = validator.Context;
                return null;
            }

            AomObjectBase theObject;
            if (bForceCoersion)
                theObject = Manufacture(className, element, new Directives());
            else
                theObject = Manufacture(element.NodeType, element, new Directives());
            return theObject;
        }

        #endregion

        #region IDispatcher Members

        /// <summary>
        /// Returns the stored attribute as text, rewriting time and datetime values into the AOM
        /// text format.
        /// </summary>
        public string GetAttributeValueAsString(AomObjectBase theObject, string attributeName)
        {
            if (theObject == null)
                throw new ArgumentNullException("theObject");

            if (attributeName == null)
                throw new ArgumentNullException("attributeName");

            AomAttribute attDecl = null;
            IsAttributeInInheritanceHierarchy(theObject.AomSchemaClassName, attributeName, out attDecl);
            // Names not declared in the object's class hierarchy are rejected rather than queried.
            if (attDecl == null)
                throw new ArgumentOutOfRangeException("attributeName");

            object result = theObject.QueryAttribute(attributeName);
            string resultString = result.ToString();
            // If the plain ToString text already parses as an AOM time, it is kept. Otherwise the
            // value is treated as a DateTime and written with the AOM writer, so a value that is
            // neither throws InvalidCastException.
            if (attDecl.Type.CompareTo("time") == 0)
            {
                try
                {
                    AomDateTime.ReadTime(resultString);
                }
                catch (FormatException)
                {
                    resultString = AomDateTime.WriteTime((DateTime)result);
                }
            }
            else if (attDecl.Type.CompareTo("datetime") == 0)
            {
                // Datetime declarations get the same check, using the datetime reader and writer.
                try
                {
                    AomDateTime.ReadDateTime(resultString);
                }
                catch (FormatException)
                {
                    resultString = AomDateTime.WriteDateTime((DateTime)result);
                }
            }
            return resultString;
        }

        /// <summary>
        /// Formats a supplied value instead of the one stored on theObject; theObject only selects
        /// the class whose attribute declarations apply.
        /// </summary>
        public string GetAttributeValueAsString(AomObjectBase theObject, string attributeName, object attributeValue)
        {
            if (theObject == null)
                throw new ArgumentNullException("theObject");

            if (attributeName == null)
                throw new ArgumentNullException("attributeName");

            if (attributeValue == null)
                throw new ArgumentNullException("attributeValue");

            AomAttribute attDecl = null;
            IsAttributeInInheritanceHierarchy(theObject.AomSchemaClassName, attributeName, out attDecl);
            if (attDecl == null)
                throw new ArgumentOutOfRangeException("attributeName");

            object result = attributeValue;
            string resultString = result.ToString();
            if (attDecl.Type.CompareTo("time") == 0)
            {
                try
                {
                    AomDateTime.ReadTime(resultString);
                }
                catch (FormatException)
                {
                    resultString = AomDateTime.WriteTime((DateTime)result);
                }
            }
            else if (attDecl.Type.CompareTo("datetime") == 0)
            {
                try
                {
                    AomDateTime.ReadDateTime(resultString);
                }
                catch (FormatException)
                {
                    resultString = AomDateTime.WriteDateTime((DateTime)result);
                }
            }
            return resultString;
        }

        #endregion
    }
}
