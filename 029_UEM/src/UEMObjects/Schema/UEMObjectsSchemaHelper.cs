/*
 * Assembles in its constructor a complete static schema for the UEM object model, and creates
 * model objects by class name. The constructor fills one AomStaticSchema, kept in Static and
 * returned by GetStaticSchema, with the UEM namespace, its classes with their attributes, enum
 * members, object members and references, and two enumerations. Each element is added twice: to
 * its owner, keyed by short name, and to the schema-wide table, keyed by fully qualified name.
 * Each class also gets an Inheritance entry, and BuildInheritanceLists runs after all of that.
 * ManufactureInstance resolves a class name to a CLR type through a shared cache and calls that
 * type's static ManufactureInstance.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using System.Reflection;

namespace UEMObjects.Schema
{
    /// <summary>
    /// Marked serializable for .NET serialization. The static m_typeCache further down is not
    /// instance state, so it is never written out with an instance, and each process builds its
    /// own.
    /// </summary>
    [Serializable]
    public class UEMObjectsSchemaHelper : Definition
    {
        /// <summary>
        /// Holds the schema the constructor builds. Every AomClass registered below points back to
        /// this object through its AomSchema setting. The field is public and writable, so
        /// GetStaticSchema returns whatever is stored here at the time of the call.
        /// </summary>
        public AomStaticSchema Static;

        /// <summary>
        /// Overrides the Definition hook by returning the Static field as it stands. Nothing is
        /// rebuilt per call, so repeated calls yield the schema the constructor assembled unless
        /// Static has since been reassigned.
        /// </summary>
        public override AomStaticSchema GetStaticSchema()
        {
            return Static;
        }

        /// <summary>
        /// Runs the whole schema build in a fixed order. It declares working locals, creates Static
        /// and registers the UEM namespace. It then registers each class followed by its
        /// attributes, enum members, object members and references, then the two enumerations, and
        /// finally calls BuildInheritanceLists. The work happens per instance, so every new helper
        /// builds a fresh schema of its own.
        /// </summary>
        public UEMObjectsSchemaHelper()
        {
            // The namespace, class, attribute, enum, object, enumeration and reference locals get
            // a fresh instance for each element registered further down. Whatever a local holds
            // when an Add call runs is what gets registered, so the settings between a new and its
            // Add calls all belong to that one element.
            AomNamespace xUEMObjectsNamespace;
            xUEMObjectsNamespace = new AomNamespace();
            xUEMObjectsNamespace.Name = "WOO";

            AomClass xUEMObjectsClass;
            xUEMObjectsClass = new AomClass();
            xUEMObjectsClass.Name = "WOO";

            AomAttribute xUEMObjectsAttribute;
            xUEMObjectsAttribute = new AomAttribute();
            xUEMObjectsAttribute.Name = "WOO";

            AomEnum xUEMObjectsEnum;
            xUEMObjectsEnum = new AomEnum();
            xUEMObjectsEnum.Name = "WOO";

            AomObject xUEMObjectsObject;
            xUEMObjectsObject = new AomObject();
            xUEMObjectsObject.Name = "WOO";

            AomEnumeration xUEMObjectsEnumeration;
            xUEMObjectsEnumeration = new AomEnumeration();
            xUEMObjectsEnumeration.Name = "WOO";

            AomReference xUEMObjectsReference;
            xUEMObjectsReference = new AomReference();
            xUEMObjectsReference.AttributeName = "WOO";

            AomMethod xUEMObjectsMethod;
            xUEMObjectsMethod = new AomMethod();
            xUEMObjectsMethod.Name = "WOO";

            AomParameter xUEMObjectsParameter;
            xUEMObjectsParameter = new AomParameter();
            xUEMObjectsParameter.Name = "WOO";

            // Creates the schema that every namespace, class, member and enumeration below is
            // registered into. It must exist before the first registration, because each block
            // writes into its Namespaces, Classes, Attributes, Objects, Enums, References,
            // Enumerations or Inheritance tables.
            Static = new AomStaticSchema();
            Static.VersionAsString = "0000";

            // Sets the RootNamespaceName member inherited from Definition to an empty string. The
            // UEM namespace registered next likewise has an empty ParentNamespaceName, and its
            // fully qualified name equals its short name.
            RootNamespaceName = "";


         // From here on this local holds the one UEM namespace. Every class and both enumerations
         // are added to its Classes and Enumerations tables by short name, while Static receives
         // them by fully qualified name.
         xUEMObjectsNamespace = new AomNamespace();
         xUEMObjectsNamespace.Name = "UEM";
         xUEMObjectsNamespace.ParentNamespaceName = "";
         xUEMObjectsNamespace.FullyQualifiedName = "UEM";
         // Static.Namespaces is keyed by fully qualified name. For this top-level namespace that
         // is just "UEM", the prefix that begins every fully qualified name registered below.
         Static.Namespaces.Add(xUEMObjectsNamespace.FullyQualifiedName, xUEMObjectsNamespace);

         // ActionProperty is a Name, PropertyType and Value triple that can nest. Its
         // ActionProperties member holds an ActionPropertyCollection, whose element type is
         // ActionProperty again.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ActionProperty";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ActionProperty";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         // Plain classes set IsCollection and IsKeyedCollection to false and leave ElemType and
         // Key empty. Only the collection classes further down fill in ElemType, and only the
         // keyed ones among them set Key.
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         // Empty Extends fields mark a class with no base class. They match the empty parent in
         // the Inheritance entry a few lines down.
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         // Each class points back to the schema it is registered in. Together with the two Add
         // calls below, this makes the schema and the class refer to each other.
         xUEMObjectsClass.AomSchema = Static;
         // The class goes into two tables: the namespace's, keyed by the short name
         // "ActionProperty", and the schema-wide one, keyed by "UEM.ActionProperty". Every
         // registration in this constructor uses the same pairing, so a lookup by either key
         // reaches the element.
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         // Inheritance gets one entry for every class, roots included. A root maps to the empty
         // string; a derived class maps to its parent's fully qualified name.
         Static.Inheritance.Add("UEM.ActionProperty", "");

         // Attribute names are unique only within a class. Name also appears on NodeBase and
         // CustomGlobalSetting, which is why the schema-wide Attributes table is keyed by
         // "UEM.ActionProperty.Name" and not by "Name".
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Name";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ActionProperty.Name";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         // Every attribute block sets Name, FullyQualifiedName, Type, Default and any Properties
         // before calling Sanitize, and registers the attribute only after that call. New settings
         // belong above the Sanitize call so this order is kept.
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "PropertyType";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ActionProperty.PropertyType";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Value";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ActionProperty.Value";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // An object member names its type by string, and ActionPropertyCollection is registered
         // further down, after this member refers to it. TypeNamespaceName and TypeName joined by
         // a dot give FullyQualifiedTypeName: "UEM" and "ActionPropertyCollection" give
         // "UEM.ActionPropertyCollection". All three are separate hand-written strings, so a
         // rename touches all three.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "ActionProperties";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ActionProperty.ActionProperties";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ActionPropertyCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ActionPropertyCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // NodeBase is the base of Branch, Action, Trigger, ReusableNodesBase and
         // ReusableConditionsBase. Each of them names it in its Extends fields and its Inheritance
         // entry, and deeper classes reach it through Branch, Action or Trigger.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "NodeBase";
         xUEMObjectsClass.FullyQualifiedName = "UEM.NodeBase";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.NodeBase", "");

         // VersionNumber is a 32-bit integer with default "0". Defaults are always given as
         // strings, whatever the attribute's Type.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "VersionNumber";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.NodeBase.VersionNumber";
         xUEMObjectsAttribute.Type = "integer32";
         xUEMObjectsAttribute.Default = "0";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // LinkID is the attribute that BranchCollection, ReusableNodesBase and
         // ReusableConditionsBase name as their uniqueindexproperty. Like every guid attribute in
         // this schema, its Default is "*" and not an empty string.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "LinkID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.NodeBase.LinkID";
         xUEMObjectsAttribute.Type = "guid";
         xUEMObjectsAttribute.Default = "*";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // OriginalLinkId is a plain string, not a guid, so it takes the empty default rather than
         // "*".
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "OriginalLinkId";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.NodeBase.OriginalLinkId";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // OriginID appears on NodeBase, WarningMessage, BlockTextLibraryItem and RunAsUserItem.
         // In each case it is a string with an empty default.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "OriginID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.NodeBase.OriginID";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // NodeBase.Name is a separate attribute from ActionProperty.Name. No collection uses it
         // as a Key, since both node collections, ActionBaseCollection and BranchCollection, are
         // unkeyed.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Name";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.NodeBase.Name";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // Booleans take the literal strings "true" or "false" as defaults. Enabled starts as
         // "true" here and on RunNodeReference, while StopOnFail below starts as "false".
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Enabled";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.NodeBase.Enabled";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "true";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "StopOnFail";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.NodeBase.StopOnFail";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // An AomEnum is a class member whose type is one of the schema enumerations, and it goes
         // into the class's Enums table, not Attributes. IsCached uses UEM.IsCachedMode, which is
         // only registered near the end of the constructor, so here too the type is named by
         // string before it is registered.
         xUEMObjectsEnum = new AomEnum();
         xUEMObjectsEnum.Name = "IsCached";
         xUEMObjectsEnum.FullyQualifiedName = "UEM.NodeBase.IsCached";
         xUEMObjectsEnum.FullyQualifiedTypeName = "UEM.IsCachedMode";
         // The default comes from the compiled UEM.IsCachedMode enum converted to an integer, not
         // from a literal. The schema enumeration built near the end lists Default with the value
         // "2", so keep the compiled enum and that identifier list in step when either changes.
         xUEMObjectsEnum.Value = Convert.ToInt32(UEM.IsCachedMode.Default);
         xUEMObjectsEnum.Type = "UEM.IsCachedMode";
         xUEMObjectsClass.Enums.Add(xUEMObjectsEnum.Name, xUEMObjectsEnum);
         Static.Enums.Add(xUEMObjectsEnum.FullyQualifiedName, xUEMObjectsEnum);

         // EventType is a second enum member, typed by the UEM.EventType enumeration registered
         // last in the constructor.
         xUEMObjectsEnum = new AomEnum();
         xUEMObjectsEnum.Name = "EventType";
         xUEMObjectsEnum.FullyQualifiedName = "UEM.NodeBase.EventType";
         xUEMObjectsEnum.FullyQualifiedTypeName = "UEM.EventType";
         // The default is the compiled UEM.EventType.None converted to an integer. The schema
         // enumeration lists None as "0", which raises the same need to keep the two in step as
         // IsCached does above.
         xUEMObjectsEnum.Value = Convert.ToInt32(UEM.EventType.None);
         xUEMObjectsEnum.Type = "UEM.EventType";
         xUEMObjectsClass.Enums.Add(xUEMObjectsEnum.Name, xUEMObjectsEnum);
         Static.Enums.Add(xUEMObjectsEnum.FullyQualifiedName, xUEMObjectsEnum);

         // Actions and Branches give every NodeBase two child lists whose element type is NodeBase
         // itself, so nodes can nest to any depth. ActionBaseCollection and BranchCollection are
         // registered just below.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Actions";
         xUEMObjectsObject.FullyQualifiedName = "UEM.NodeBase.Actions";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ActionBaseCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ActionBaseCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // Branches uses BranchCollection, which differs from ActionBaseCollection only in
         // declaring LinkID as its uniqueindexproperty. Both hold UEM.NodeBase elements, and
         // neither is keyed.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Branches";
         xUEMObjectsObject.FullyQualifiedName = "UEM.NodeBase.Branches";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "BranchCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.BranchCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // ActionPropertyCollection is the first collection class. IsCollection and
         // IsKeyedCollection are both true, ElemType is the fully qualified element class, and Key
         // names the element attribute used as the key.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ActionPropertyCollection";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ActionPropertyCollection";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = true;
         xUEMObjectsClass.ElemType = "UEM.ActionProperty";
         // Key is a bare attribute name, not a fully qualified one. Here it names ActionProperty's
         // Name attribute, which is registered above as UEM.ActionProperty.Name.
         xUEMObjectsClass.Key = "Name";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ActionPropertyCollection", "");

         // ActionBaseCollection is an unkeyed collection. Besides NodeBase.Actions, it is the type
         // of IfExpression.Expressions, ElseIfExpression.Expressions, and EMClipboardObject's
         // PreTriggerActions and Actions.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ActionBaseCollection";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ActionBaseCollection";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = false;
         // ElemType is the base class UEM.NodeBase, so one list type holds actions, branches,
         // triggers and the If/Else classes, all of which derive from NodeBase through their
         // Inheritance entries.
         xUEMObjectsClass.ElemType = "UEM.NodeBase";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ActionBaseCollection", "");

         // Description and Notes are two wrappers of the same shape, each with a single string
         // attribute Text. Action holds one of each as an object member.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Description";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Description";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Description", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Text";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Description.Text";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // Notes repeats Description's shape. As a separate class it has its own fully qualified
         // attribute, UEM.Notes.Text, beside UEM.Description.Text.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Notes";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Notes";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Notes", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Text";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Notes.Text";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // RunNodeReference points from one node to another through a string attribute plus a
         // reference descriptor. Both name the same target type, resolver and reference name.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "RunNodeReference";
         xUEMObjectsClass.FullyQualifiedName = "UEM.RunNodeReference";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.RunNodeReference", "");

         // The attribute's stored value is a plain string. What makes it a reference is the three
         // Properties added next, which repeat the ReferenceType, ReferenceResolver and
         // ReferenceName of the AomReference registered right after it.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ResuableNode";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.RunNodeReference.ResuableNode";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         // "UEM.NodeBase", "UEM.RunNode.Resolver" and "RunNode" are written here and again in the
         // AomReference below as separate strings. Editing one place without the other leaves the
         // attribute and its descriptor out of step.
         xUEMObjectsAttribute.Properties.Add("referencetype", "UEM.NodeBase");
         xUEMObjectsAttribute.Properties.Add("referenceresolver", "UEM.RunNode.Resolver");
         xUEMObjectsAttribute.Properties.Add("referencename", "RunNode");
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // The descriptor ties the reference together. AttributeName "ResuableNode" points back at
         // the attribute above by its short name, and ReferenceType names the class a value must
         // resolve to.
         xUEMObjectsReference = new AomReference();
         xUEMObjectsReference.ReferenceType = "UEM.NodeBase";
         xUEMObjectsReference.ReferenceResolver = "UEM.RunNode.Resolver";
         xUEMObjectsReference.ReferenceName = "RunNode";
         xUEMObjectsReference.FullyQualifiedName = "UEM.RunNodeReference.RunNode";
         xUEMObjectsReference.AttributeName = "ResuableNode";
         // Class-level References are keyed by ReferenceName ("RunNode"), not by AttributeName.
         // The schema-wide table uses "UEM.RunNodeReference.RunNode", which is the class's fully
         // qualified name plus ReferenceName.
         xUEMObjectsClass.References.Add(xUEMObjectsReference.ReferenceName, xUEMObjectsReference);
         Static.References.Add(xUEMObjectsReference.FullyQualifiedName, xUEMObjectsReference);

         // RunNodeReference does not extend NodeBase, so it declares its own Enabled flag, which
         // also defaults to "true".
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Enabled";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.RunNodeReference.Enabled";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "true";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // RunNodeReferenceDictionary is a keyed collection of RunNodeReference. Branch.RunNodes
         // and Action.RunNodes both use this type.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "RunNodeReferenceDictionary";
         xUEMObjectsClass.FullyQualifiedName = "UEM.RunNodeReferenceDictionary";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = true;
         xUEMObjectsClass.ElemType = "UEM.RunNodeReference";
         // Key must match the attribute name registered on RunNodeReference above letter for
         // letter. Otherwise it names no attribute of the element class.
         xUEMObjectsClass.Key = "ResuableNode";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.RunNodeReferenceDictionary", "");

         // RunConditionReference follows the RunNodeReference pattern but targets UEM.Branch
         // instead of UEM.NodeBase and uses the RunCondition resolver. It declares no Enabled
         // attribute.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "RunConditionReference";
         xUEMObjectsClass.FullyQualifiedName = "UEM.RunConditionReference";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.RunConditionReference", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ReusableConditionNode";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.RunConditionReference.ReusableConditionNode";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         // Uses the same three-property pattern as ResuableNode: referencetype, referenceresolver
         // and referencename. Their values repeat those of the AomReference below.
         xUEMObjectsAttribute.Properties.Add("referencetype", "UEM.Branch");
         xUEMObjectsAttribute.Properties.Add("referenceresolver", "UEM.RunCondition.Resolver");
         xUEMObjectsAttribute.Properties.Add("referencename", "RunConditionNode");
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // Keyed in the class by "RunConditionNode" and schema-wide by
         // "UEM.RunConditionReference.RunConditionNode". AttributeName links back to
         // ReusableConditionNode.
         xUEMObjectsReference = new AomReference();
         xUEMObjectsReference.ReferenceType = "UEM.Branch";
         xUEMObjectsReference.ReferenceResolver = "UEM.RunCondition.Resolver";
         xUEMObjectsReference.ReferenceName = "RunConditionNode";
         xUEMObjectsReference.FullyQualifiedName = "UEM.RunConditionReference.RunConditionNode";
         xUEMObjectsReference.AttributeName = "ReusableConditionNode";
         xUEMObjectsClass.References.Add(xUEMObjectsReference.ReferenceName, xUEMObjectsReference);
         Static.References.Add(xUEMObjectsReference.FullyQualifiedName, xUEMObjectsReference);

         // Keyed on ReusableConditionNode, the reference attribute of its element class. Of the
         // members registered in this constructor, only Action.RunConditionNodes uses this type.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "RunConditionReferenceDictionary";
         xUEMObjectsClass.FullyQualifiedName = "UEM.RunConditionReferenceDictionary";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = true;
         xUEMObjectsClass.ElemType = "UEM.RunConditionReference";
         xUEMObjectsClass.Key = "ReusableConditionNode";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.RunConditionReferenceDictionary", "");

         // Branch is the first derived class, so both Extends fields are filled in. They must
         // spell the same parent as the Inheritance entry below.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Branch";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Branch";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "NodeBase";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         // The parent value is ExtendsNamespaceName and ExtendsClassName joined by a dot: "UEM"
         // and "NodeBase" give "UEM.NodeBase". Both forms are written by hand.
         Static.Inheritance.Add("UEM.Branch", "UEM.NodeBase");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "OriginalPath";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Branch.OriginalPath";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // OriginalPath and SubTriggerType are free strings with empty defaults, and nothing in
         // this schema constrains their values.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "SubTriggerType";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Branch.SubTriggerType";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // Action declares a member with the same name and type separately, because Action and
         // Branch share only NodeBase as a common base.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "RunNodes";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Branch.RunNodes";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "RunNodeReferenceDictionary";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.RunNodeReferenceDictionary";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // DependencyBranch derives from Branch, which makes the three-level chain NodeBase,
         // Branch, DependencyBranch. It declares no members of its own.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "DependencyBranch";
         xUEMObjectsClass.FullyQualifiedName = "UEM.DependencyBranch";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Branch";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.DependencyBranch", "UEM.Branch");

         // BranchCollection's ElemType is UEM.NodeBase rather than UEM.Branch, the same element
         // type as ActionBaseCollection.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "BranchCollection";
         xUEMObjectsClass.FullyQualifiedName = "UEM.BranchCollection";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "UEM.NodeBase";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.BranchCollection", "");
         // The uniqueindexproperty entry is added after the class is registered and names LinkID,
         // a NodeBase attribute. ReusableNodesBase, ReusableConditionsBase,
         // BlockTextLibraryItemCollection and BlockMessageLibraryCollection carry the same
         // property with LinkID, and RunAsUserCollection carries it with FriendlyName.
         xUEMObjectsClass.Properties.Add("uniqueindexproperty", "LinkID");

         // Action extends NodeBase and is the base of IfElseGroup, IfExpression, ElseIfExpression
         // and Else. Those four add only link strings and, for the two expression classes, an
         // Expressions list.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Action";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Action";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "NodeBase";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Action", "UEM.NodeBase");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Identifier";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Action.Identifier";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ActionType";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Action.ActionType";
         // ActionType is the only integer64 attribute here, with default "0". VersionNumber,
         // HistId and Version use integer32, and Retries, TimeOut and TimeStamp use unsigned
         // types.
         xUEMObjectsAttribute.Type = "integer64";
         xUEMObjectsAttribute.Default = "0";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // ActionProperties reuses the keyed collection type that ActionProperty itself holds, so
         // an action's properties can nest, with each level keyed by Name.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "ActionProperties";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Action.ActionProperties";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ActionPropertyCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ActionPropertyCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // Description and Notes share their member names with their types. Member name and type
         // name are separate strings, which matters where they differ, as in UserEvents below.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Description";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Action.Description";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "Description";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.Description";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Notes";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Action.Notes";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "Notes";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.Notes";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // RunNodes and RunConditionNodes give an action keyed lists of the two reference kinds.
         // The first resolves to NodeBase targets and the second to Branch targets.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "RunNodes";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Action.RunNodes";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "RunNodeReferenceDictionary";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.RunNodeReferenceDictionary";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "RunConditionNodes";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Action.RunConditionNodes";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "RunConditionReferenceDictionary";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.RunConditionReferenceDictionary";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // Trigger adds one member, PreTrigger, to NodeBase. It is the base of twenty event
         // classes registered below, from Logon to ComputerNetworkReconnected.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Trigger";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Trigger";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "NodeBase";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Trigger", "UEM.NodeBase");

         // PreTrigger holds a single Branch, not a collection. Its type is registered above, so
         // unlike most object members this one refers backward.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "PreTrigger";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Trigger.PreTrigger";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "Branch";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.Branch";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // None of the Trigger-derived event classes declares members of its own. Each differs
         // from Trigger only in its names and its Inheritance entry; for example, "UEM.Logon" maps
         // to "UEM.Trigger".
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Logon";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Logon";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Logon", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "PostLogon";
         xUEMObjectsClass.FullyQualifiedName = "UEM.PostLogon";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.PostLogon", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "PreLogoff";
         xUEMObjectsClass.FullyQualifiedName = "UEM.PreLogoff";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.PreLogoff", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Logoff";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Logoff";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Logoff", "UEM.Trigger");

         // The four session classes carry no User prefix, unlike the process and network classes
         // further down.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "SessionDisconnected";
         xUEMObjectsClass.FullyQualifiedName = "UEM.SessionDisconnected";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.SessionDisconnected", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "SessionReconnected";
         xUEMObjectsClass.FullyQualifiedName = "UEM.SessionReconnected";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.SessionReconnected", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "SessionLocked";
         xUEMObjectsClass.FullyQualifiedName = "UEM.SessionLocked";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.SessionLocked", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "SessionUnlocked";
         xUEMObjectsClass.FullyQualifiedName = "UEM.SessionUnlocked";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.SessionUnlocked", "UEM.Trigger");

         // The user process and network events carry a User prefix in their class names. This
         // keeps their short names distinct, within the single UEM namespace's Classes table, from
         // the Computer-prefixed classes registered later.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "UserProcessStarted";
         xUEMObjectsClass.FullyQualifiedName = "UEM.UserProcessStarted";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.UserProcessStarted", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "UserProcessStopped";
         xUEMObjectsClass.FullyQualifiedName = "UEM.UserProcessStopped";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.UserProcessStopped", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "UserNetworkDisconnected";
         xUEMObjectsClass.FullyQualifiedName = "UEM.UserNetworkDisconnected";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.UserNetworkDisconnected", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "UserNetworkReconnected";
         xUEMObjectsClass.FullyQualifiedName = "UEM.UserNetworkReconnected";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.UserNetworkReconnected", "UEM.Trigger");

         // UserPreLogon is the last Trigger-derived user event. UserLogonRoot, right after it, is
         // a root class.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "UserPreLogon";
         xUEMObjectsClass.FullyQualifiedName = "UEM.UserPreLogon";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.UserPreLogon", "UEM.Trigger");

         // UserLogonRoot has empty Extends fields and no members of its own. UserEvents holds one
         // as its UserLogonRoot member.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "UserLogonRoot";
         xUEMObjectsClass.FullyQualifiedName = "UEM.UserLogonRoot";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.UserLogonRoot", "");

         // UserEvents gathers fourteen members, one per user event class, each a single instance
         // rather than a list. User.Events holds one UserEvents.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "UserEvents";
         xUEMObjectsClass.FullyQualifiedName = "UEM.UserEvents";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.UserEvents", "");

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "UserLogonRoot";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.UserLogonRoot";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "UserLogonRoot";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.UserLogonRoot";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "UserPreLogon";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.UserPreLogon";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "UserPreLogon";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.UserPreLogon";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Logon";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.Logon";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "Logon";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.Logon";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "PostLogon";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.PostLogon";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "PostLogon";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.PostLogon";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "PreLogoff";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.PreLogoff";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "PreLogoff";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.PreLogoff";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Logoff";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.Logoff";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "Logoff";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.Logoff";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // Member name and type name differ here: the member is "ProcessStarted" but the type is
         // "UserProcessStarted". ComputerEvents also has a "ProcessStarted" member, and the fully
         // qualified names "UEM.UserEvents.ProcessStarted" and "UEM.ComputerEvents.ProcessStarted"
         // keep the two apart in Static.Objects.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "ProcessStarted";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.ProcessStarted";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "UserProcessStarted";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.UserProcessStarted";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "ProcessStopped";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.ProcessStopped";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "UserProcessStopped";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.UserProcessStopped";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // NetworkDisconnected and NetworkReconnected likewise map to the User-prefixed classes.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "NetworkDisconnected";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.NetworkDisconnected";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "UserNetworkDisconnected";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.UserNetworkDisconnected";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "NetworkReconnected";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.NetworkReconnected";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "UserNetworkReconnected";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.UserNetworkReconnected";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // The four session members use names identical to their types. This schema has no
         // computer-side session classes.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "SessionDisconnected";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.SessionDisconnected";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "SessionDisconnected";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.SessionDisconnected";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "SessionReconnected";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.SessionReconnected";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "SessionReconnected";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.SessionReconnected";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "SessionLocked";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.SessionLocked";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "SessionLocked";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.SessionLocked";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "SessionUnlocked";
         xUEMObjectsObject.FullyQualifiedName = "UEM.UserEvents.SessionUnlocked";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "SessionUnlocked";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.SessionUnlocked";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // Startup and Shutdown are registered without a Computer prefix, while the computer
         // process and network events carry one. ComputerEvents maps all of them to short member
         // names.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Startup";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Startup";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Startup", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ComputerNetworkAvailable";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ComputerNetworkAvailable";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ComputerNetworkAvailable", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Shutdown";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Shutdown";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Shutdown", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ComputerProcessStarted";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ComputerProcessStarted";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ComputerProcessStarted", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ComputerProcessStopped";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ComputerProcessStopped";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ComputerProcessStopped", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ComputerNetworkDisconnected";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ComputerNetworkDisconnected";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ComputerNetworkDisconnected", "UEM.Trigger");

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ComputerNetworkReconnected";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ComputerNetworkReconnected";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Trigger";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ComputerNetworkReconnected", "UEM.Trigger");

         // ComputerEvents is the computer counterpart of UserEvents, with seven single-instance
         // members. Computer.Events holds one ComputerEvents.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ComputerEvents";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ComputerEvents";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ComputerEvents", "");

         // Member Startup maps to the class Startup. From NetworkAvailable on, the member names
         // drop the Computer prefix that their class names carry.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Startup";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ComputerEvents.Startup";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "Startup";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.Startup";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // NetworkAvailable maps to ComputerNetworkAvailable, which has no user-side counterpart
         // among the classes above.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "NetworkAvailable";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ComputerEvents.NetworkAvailable";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ComputerNetworkAvailable";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ComputerNetworkAvailable";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Shutdown";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ComputerEvents.Shutdown";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "Shutdown";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.Shutdown";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "ProcessStarted";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ComputerEvents.ProcessStarted";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ComputerProcessStarted";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ComputerProcessStarted";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "ProcessStopped";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ComputerEvents.ProcessStopped";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ComputerProcessStopped";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ComputerProcessStopped";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "NetworkDisconnected";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ComputerEvents.NetworkDisconnected";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ComputerNetworkDisconnected";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ComputerNetworkDisconnected";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "NetworkReconnected";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ComputerEvents.NetworkReconnected";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ComputerNetworkReconnected";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ComputerNetworkReconnected";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // ReusableNodesBase derives from NodeBase, so its Inheritance entry leads to the Actions
         // and Branches lists. It carries a uniqueindexproperty of LinkID even though IsCollection
         // is false, unlike the other classes that declare one.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ReusableNodesBase";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ReusableNodesBase";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "NodeBase";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ReusableNodesBase", "UEM.NodeBase");
         xUEMObjectsClass.Properties.Add("uniqueindexproperty", "LinkID");

         // ReusableConditionsBase is declared exactly like ReusableNodesBase. ReusableLibrary
         // holds one of each.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ReusableConditionsBase";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ReusableConditionsBase";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "NodeBase";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ReusableConditionsBase", "UEM.NodeBase");
         xUEMObjectsClass.Properties.Add("uniqueindexproperty", "LinkID");

         // User and Computer are root classes with a single Events member, leading to UserEvents
         // or ComputerEvents. Configuration holds one of each.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "User";
         xUEMObjectsClass.FullyQualifiedName = "UEM.User";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.User", "");

         // User.Events is typed UserEvents, and Computer.Events below uses the same member name
         // with ComputerEvents. The fully qualified names UEM.User.Events and UEM.Computer.Events
         // keep them apart.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Events";
         xUEMObjectsObject.FullyQualifiedName = "UEM.User.Events";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "UserEvents";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.UserEvents";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Computer";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Computer";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Computer", "");

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Events";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Computer.Events";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ComputerEvents";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ComputerEvents";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // BlockTextItem has just a Text string. BlockTextItemCollection lists these items without
         // a key.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "BlockTextItem";
         xUEMObjectsClass.FullyQualifiedName = "UEM.BlockTextItem";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.BlockTextItem", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Text";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.BlockTextItem.Text";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // WarningMessage is the element type of BlockMessageLibraryCollection, whose
         // uniqueindexproperty names the LinkID declared here.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "WarningMessage";
         xUEMObjectsClass.FullyQualifiedName = "UEM.WarningMessage";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.WarningMessage", "");

         // This is the same guid LinkID with default "*" as NodeBase.LinkID, declared again
         // because WarningMessage does not derive from NodeBase.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "LinkID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.WarningMessage.LinkID";
         xUEMObjectsAttribute.Type = "guid";
         xUEMObjectsAttribute.Default = "*";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "OriginID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.WarningMessage.OriginID";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Caption";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.WarningMessage.Caption";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Title";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.WarningMessage.Title";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Message";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.WarningMessage.Message";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // ShowAsBanner defaults to "true" and ShowScrollbar to "false". These two booleans are
         // the only WarningMessage attributes that are not strings or guids.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ShowAsBanner";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.WarningMessage.ShowAsBanner";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "true";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ShowScrollbar";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.WarningMessage.ShowScrollbar";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // An unkeyed list of BlockTextItem with no uniqueindexproperty. By contrast,
         // BlockTextLibraryItemCollection, which lists the items that own these lists, is indexed
         // by LinkID.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "BlockTextItemCollection";
         xUEMObjectsClass.FullyQualifiedName = "UEM.BlockTextItemCollection";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "UEM.BlockTextItem";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.BlockTextItemCollection", "");

         // BlockTextLibraryItem is the element of BlockTextLibraryItemCollection. It has a
         // Description string, a LinkID used as that collection's index, an OriginID, four
         // booleans that all default to "false", a replacement string and a list of BlockTextItem
         // entries.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "BlockTextLibraryItem";
         xUEMObjectsClass.FullyQualifiedName = "UEM.BlockTextLibraryItem";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.BlockTextLibraryItem", "");

         // Here Description is a string attribute, whereas on Action it is an object member of
         // type UEM.Description. The two share only the name.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Description";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.BlockTextLibraryItem.Description";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // This LinkID is the attribute that BlockTextLibraryItemCollection names as its
         // uniqueindexproperty.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "LinkID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.BlockTextLibraryItem.LinkID";
         xUEMObjectsAttribute.Type = "guid";
         xUEMObjectsAttribute.Default = "*";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "OriginID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.BlockTextLibraryItem.OriginID";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "UseRegularExpressions";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.BlockTextLibraryItem.UseRegularExpressions";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "UsePolicyBlockText";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.BlockTextLibraryItem.UsePolicyBlockText";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "RemoveTextOnly";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.BlockTextLibraryItem.RemoveTextOnly";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ExpandEnvironmentVariables";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.BlockTextLibraryItem.ExpandEnvironmentVariables";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // ReplacementBlockText is a string with an empty default, separate from the Text strings
         // held in BlockTextItems.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ReplacementBlockText";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.BlockTextLibraryItem.ReplacementBlockText";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // BlockTextItems nests the unkeyed BlockTextItemCollection inside each library item.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "BlockTextItems";
         xUEMObjectsObject.FullyQualifiedName = "UEM.BlockTextLibraryItem.BlockTextItems";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "BlockTextItemCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.BlockTextItemCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // A collection of BlockTextLibraryItem. Configuration and EMClipboardObject both expose
         // it as their BlockTextLibrary member.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "BlockTextLibraryItemCollection";
         xUEMObjectsClass.FullyQualifiedName = "UEM.BlockTextLibraryItemCollection";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "UEM.BlockTextLibraryItem";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.BlockTextLibraryItemCollection", "");
         xUEMObjectsClass.Properties.Add("uniqueindexproperty", "LinkID");

         // A collection of UEM.WarningMessage indexed by LinkID. Configuration and
         // EMClipboardObject expose it as BlockMessageLibrary.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "BlockMessageLibraryCollection";
         xUEMObjectsClass.FullyQualifiedName = "UEM.BlockMessageLibraryCollection";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "UEM.WarningMessage";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.BlockMessageLibraryCollection", "");
         xUEMObjectsClass.Properties.Add("uniqueindexproperty", "LinkID");

         // ReusableLibrary is a root class holding one ReusableNodesBase and one
         // ReusableConditionsBase. Configuration.Library and EMClipboardObject.Library both use
         // it.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ReusableLibrary";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ReusableLibrary";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ReusableLibrary", "");

         // Both members are typed by single classes, not collections, although each of those
         // classes reaches the Actions and Branches lists through NodeBase.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "ReusableNodes";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ReusableLibrary.ReusableNodes";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ReusableNodesBase";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ReusableNodesBase";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "ReusableConditions";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ReusableLibrary.ReusableConditions";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ReusableConditionsBase";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ReusableConditionsBase";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // ServerInfo is the element of ServerInfoCollection, which Configuration exposes as
         // ServerInfoList.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ServerInfo";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ServerInfo";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ServerInfo", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "FriendlyName";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ServerInfo.FriendlyName";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Url";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ServerInfo.Url";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // LastAccessed is the only datetime attribute in the schema and, like the guid
         // attributes, defaults to "*".
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "LastAccessed";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ServerInfo.LastAccessed";
         xUEMObjectsAttribute.Type = "datetime";
         xUEMObjectsAttribute.Default = "*";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "VirtualHost";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ServerInfo.VirtualHost";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // Retries and TimeOut are unsigned 32-bit integers defaulting to "0". The schema records
         // no unit for TimeOut.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Retries";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ServerInfo.Retries";
         xUEMObjectsAttribute.Type = "uinteger32";
         xUEMObjectsAttribute.Default = "0";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "TimeOut";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ServerInfo.TimeOut";
         xUEMObjectsAttribute.Type = "uinteger32";
         xUEMObjectsAttribute.Default = "0";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // An unkeyed list of ServerInfo with no uniqueindexproperty, so the schema sets no rule
         // for duplicate entries.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ServerInfoCollection";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ServerInfoCollection";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "UEM.ServerInfo";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ServerInfoCollection", "");

         // CustomGlobalSetting keeps its value as a string next to a ValueType string, with a
         // boolean UseDefault. The schema constrains none of them.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "CustomGlobalSetting";
         xUEMObjectsClass.FullyQualifiedName = "UEM.CustomGlobalSetting";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.CustomGlobalSetting", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Name";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.CustomGlobalSetting.Name";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Value";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.CustomGlobalSetting.Value";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ValueType";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.CustomGlobalSetting.ValueType";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "UseDefault";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.CustomGlobalSetting.UseDefault";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // Keyed by the Name attribute, like ActionPropertyCollection. Configuration exposes it as
         // CustomGlobalSettings.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "CustomGlobalSettingCollection";
         xUEMObjectsClass.FullyQualifiedName = "UEM.CustomGlobalSettingCollection";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = true;
         xUEMObjectsClass.ElemType = "UEM.CustomGlobalSetting";
         xUEMObjectsClass.Key = "Name";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.CustomGlobalSettingCollection", "");

         // IfElseGroup, IfExpression, ElseIfExpression and Else all extend Action. They link to
         // one another only through string attributes, AssociatedIf and AssociatedEndIf, not
         // through reference descriptors like those of RunNodeReference.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "IfElseGroup";
         xUEMObjectsClass.FullyQualifiedName = "UEM.IfElseGroup";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Action";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.IfElseGroup", "UEM.Action");

         // AssociatedIf is a plain string with no referencetype properties, so nothing in the
         // schema ties its value to an IfExpression.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "AssociatedIf";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.IfElseGroup.AssociatedIf";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "IfExpression";
         xUEMObjectsClass.FullyQualifiedName = "UEM.IfExpression";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Action";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.IfExpression", "UEM.Action");

         // AssociatedEndIf is declared only on IfExpression. The other three If/Else classes carry
         // AssociatedIf instead.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "AssociatedEndIf";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.IfExpression.AssociatedEndIf";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // Expressions holds an ActionBaseCollection, the same NodeBase list type as
         // NodeBase.Actions.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Expressions";
         xUEMObjectsObject.FullyQualifiedName = "UEM.IfExpression.Expressions";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ActionBaseCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ActionBaseCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // ElseIfExpression combines an AssociatedIf link with its own Expressions list and has no
         // AssociatedEndIf.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "ElseIfExpression";
         xUEMObjectsClass.FullyQualifiedName = "UEM.ElseIfExpression";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Action";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.ElseIfExpression", "UEM.Action");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "AssociatedIf";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.ElseIfExpression.AssociatedIf";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Expressions";
         xUEMObjectsObject.FullyQualifiedName = "UEM.ElseIfExpression.Expressions";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ActionBaseCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ActionBaseCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // Else carries only AssociatedIf, on top of what it gets from Action.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Else";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Else";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "Action";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Else", "UEM.Action");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "AssociatedIf";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Else.AssociatedIf";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // RunAsUserItem is the element of RunAsUserCollection. That collection is indexed by the
         // FriendlyName declared here; this class has no LinkID.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "RunAsUserItem";
         xUEMObjectsClass.FullyQualifiedName = "UEM.RunAsUserItem";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.RunAsUserItem", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "OriginID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.RunAsUserItem.OriginID";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "FriendlyName";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.RunAsUserItem.FriendlyName";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Username";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.RunAsUserItem.Username";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "EncryptedPassword";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.RunAsUserItem.EncryptedPassword";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // TimeStamp is the only unsigned 64-bit attribute, with default "0".
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "TimeStamp";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.RunAsUserItem.TimeStamp";
         xUEMObjectsAttribute.Type = "uinteger64";
         xUEMObjectsAttribute.Default = "0";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // An unkeyed collection of RunAsUserItem. RunAsUserLibrary holds one under a member name
         // equal to the type name.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "RunAsUserCollection";
         xUEMObjectsClass.FullyQualifiedName = "UEM.RunAsUserCollection";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "UEM.RunAsUserItem";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.RunAsUserCollection", "");
         // This is the one uniqueindexproperty entry that names FriendlyName rather than LinkID.
         xUEMObjectsClass.Properties.Add("uniqueindexproperty", "FriendlyName");

         // RunAsUserLibrary wraps the collection together with its own guid, RunAsUserLibraryID,
         // which defaults to "*". Configuration and EMClipboardObject each hold one.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "RunAsUserLibrary";
         xUEMObjectsClass.FullyQualifiedName = "UEM.RunAsUserLibrary";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.RunAsUserLibrary", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "RunAsUserLibraryID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.RunAsUserLibrary.RunAsUserLibraryID";
         xUEMObjectsAttribute.Type = "guid";
         xUEMObjectsAttribute.Default = "*";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "RunAsUserCollection";
         xUEMObjectsObject.FullyQualifiedName = "UEM.RunAsUserLibrary.RunAsUserCollection";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "RunAsUserCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.RunAsUserCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // HistoryEntry holds only an integer32 HistId defaulting to "0". HistoryItems lists these
         // entries unkeyed and with no uniqueindexproperty.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "HistoryEntry";
         xUEMObjectsClass.FullyQualifiedName = "UEM.HistoryEntry";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.HistoryEntry", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "HistId";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.HistoryEntry.HistId";
         xUEMObjectsAttribute.Type = "integer32";
         xUEMObjectsAttribute.Default = "0";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "HistoryItems";
         xUEMObjectsClass.FullyQualifiedName = "UEM.HistoryItems";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = true;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "UEM.HistoryEntry";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.HistoryItems", "");

         // Configuration is a root class that no object member in this schema refers to. Besides
         // its own attributes, it has nine object members reaching the libraries, the User and
         // Computer event trees, the server list, the run-as library, the global settings and the
         // history.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "Configuration";
         xUEMObjectsClass.FullyQualifiedName = "UEM.Configuration";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.Configuration", "");

         // Version is an integer32 attribute, separate from NodeBase.VersionNumber; both default
         // to "0".
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Version";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Configuration.Version";
         xUEMObjectsAttribute.Type = "integer32";
         xUEMObjectsAttribute.Default = "0";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "FriendlyName";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Configuration.FriendlyName";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // ConfigurationID is a guid with default "*", like the LinkID attributes.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ConfigurationID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Configuration.ConfigurationID";
         xUEMObjectsAttribute.Type = "guid";
         xUEMObjectsAttribute.Default = "*";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "ProfileManagementPrimaryServer";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Configuration.ProfileManagementPrimaryServer";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "Checksum";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Configuration.Checksum";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "TrackingEnabled";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Configuration.TrackingEnabled";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "CancelCopyActionsEnabled";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.Configuration.CancelCopyActionsEnabled";
         xUEMObjectsAttribute.Type = "boolean";
         xUEMObjectsAttribute.Default = "false";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // BlockTextLibrary, BlockMessageLibrary and Library reuse the types that
         // EMClipboardObject also exposes under the same member names, as does RunAsUserLibrary
         // below.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "BlockTextLibrary";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Configuration.BlockTextLibrary";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "BlockTextLibraryItemCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.BlockTextLibraryItemCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "BlockMessageLibrary";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Configuration.BlockMessageLibrary";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "BlockMessageLibraryCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.BlockMessageLibraryCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Library";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Configuration.Library";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ReusableLibrary";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ReusableLibrary";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // User and Computer hold the two event roots, each as one instance, not a list.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "User";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Configuration.User";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "User";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.User";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Computer";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Configuration.Computer";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "Computer";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.Computer";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "ServerInfoList";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Configuration.ServerInfoList";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ServerInfoCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ServerInfoCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "RunAsUserLibrary";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Configuration.RunAsUserLibrary";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "RunAsUserLibrary";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.RunAsUserLibrary";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // CustomGlobalSettings is the only keyed collection among Configuration's members; the
         // other collection members are unkeyed.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "CustomGlobalSettings";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Configuration.CustomGlobalSettings";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "CustomGlobalSettingCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.CustomGlobalSettingCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // The member HistoryItems and the class HistoryItems share a name. The member is
         // registered as UEM.Configuration.HistoryItems in Static.Objects, and the class as
         // UEM.HistoryItems in Static.Classes.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "HistoryItems";
         xUEMObjectsObject.FullyQualifiedName = "UEM.Configuration.HistoryItems";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "HistoryItems";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.HistoryItems";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // EMClipboardObject is a second root. It holds node lists (PreTriggerActions, Actions,
         // Branches) and the same library members as Configuration, but no User, Computer, server,
         // settings or history members.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "EMClipboardObject";
         xUEMObjectsClass.FullyQualifiedName = "UEM.EMClipboardObject";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "";
         xUEMObjectsClass.ExtendsClassName = "";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.EMClipboardObject", "");

         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "OriginConfigFriendlyName";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.EMClipboardObject.OriginConfigFriendlyName";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // OriginConfigID, a guid defaulting to "*", and OriginConfigFriendlyName sit beside
         // Configuration's ConfigurationID and FriendlyName. No reference descriptor links them to
         // those attributes.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "OriginConfigID";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.EMClipboardObject.OriginConfigID";
         xUEMObjectsAttribute.Type = "guid";
         xUEMObjectsAttribute.Default = "*";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // PreTriggerActions and Actions are both ActionBaseCollection; only their member names
         // tell them apart.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "PreTriggerActions";
         xUEMObjectsObject.FullyQualifiedName = "UEM.EMClipboardObject.PreTriggerActions";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ActionBaseCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ActionBaseCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Actions";
         xUEMObjectsObject.FullyQualifiedName = "UEM.EMClipboardObject.Actions";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ActionBaseCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ActionBaseCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // Branches here has the same BranchCollection type as NodeBase.Branches, indexed by
         // LinkID.
         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Branches";
         xUEMObjectsObject.FullyQualifiedName = "UEM.EMClipboardObject.Branches";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "BranchCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.BranchCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "Library";
         xUEMObjectsObject.FullyQualifiedName = "UEM.EMClipboardObject.Library";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "ReusableLibrary";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.ReusableLibrary";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "BlockTextLibrary";
         xUEMObjectsObject.FullyQualifiedName = "UEM.EMClipboardObject.BlockTextLibrary";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "BlockTextLibraryItemCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.BlockTextLibraryItemCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "BlockMessageLibrary";
         xUEMObjectsObject.FullyQualifiedName = "UEM.EMClipboardObject.BlockMessageLibrary";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "BlockMessageLibraryCollection";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.BlockMessageLibraryCollection";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         xUEMObjectsObject = new AomObject();
         xUEMObjectsObject.Name = "RunAsUserLibrary";
         xUEMObjectsObject.FullyQualifiedName = "UEM.EMClipboardObject.RunAsUserLibrary";
         xUEMObjectsObject.TypeNamespaceName = "UEM";
         xUEMObjectsObject.TypeName = "RunAsUserLibrary";
         xUEMObjectsObject.FullyQualifiedTypeName = "UEM.RunAsUserLibrary";
         xUEMObjectsClass.Objects.Add(xUEMObjectsObject.Name, xUEMObjectsObject);
         Static.Objects.Add(xUEMObjectsObject.FullyQualifiedName, xUEMObjectsObject);

         // EMSnippet is the only class extending EMClipboardObject, and it adds one attribute.
         xUEMObjectsClass = new AomClass();
         xUEMObjectsClass.Name = "EMSnippet";
         xUEMObjectsClass.FullyQualifiedName = "UEM.EMSnippet";
         xUEMObjectsClass.ParentNamespaceName = "UEM";
         xUEMObjectsClass.IsCollection = false;
         xUEMObjectsClass.IsKeyedCollection = false;
         xUEMObjectsClass.ElemType = "";
         xUEMObjectsClass.Key = "";
         xUEMObjectsClass.ExtendsNamespaceName = "UEM";
         xUEMObjectsClass.ExtendsClassName = "EMClipboardObject";
         xUEMObjectsClass.AomSchema = Static;
         xUEMObjectsNamespace.Classes.Add(xUEMObjectsClass.Name, xUEMObjectsClass);
         Static.Classes.Add(xUEMObjectsClass.FullyQualifiedName, xUEMObjectsClass);
         Static.Inheritance.Add("UEM.EMSnippet", "UEM.EMClipboardObject");

         // CreatedByVerion is the only string attribute in the schema with a non-empty default.
         xUEMObjectsAttribute = new AomAttribute();
         xUEMObjectsAttribute.Name = "CreatedByVerion";
         xUEMObjectsAttribute.FullyQualifiedName = "UEM.EMSnippet.CreatedByVerion";
         xUEMObjectsAttribute.Type = "string";
         xUEMObjectsAttribute.Default = "8.0.0.0";
         xUEMObjectsAttribute.Sanitize();
         xUEMObjectsClass.Attributes.Add(xUEMObjectsAttribute.Name, xUEMObjectsAttribute);
         Static.Attributes.Add(xUEMObjectsAttribute.FullyQualifiedName, xUEMObjectsAttribute);

         // IsCachedMode is registered as a namespace-level enumeration, not inside a class, and is
         // the type that NodeBase.IsCached names. Both enumerations here set Type to
         // AomEnumerationType.String.
         xUEMObjectsEnumeration = new AomEnumeration();
         xUEMObjectsEnumeration.Name = "IsCachedMode";
         xUEMObjectsEnumeration.FullyQualifiedName = "UEM.IsCachedMode";
         xUEMObjectsEnumeration.Type = AomEnumerationType.String;
         // Each identifier repeats its name as the dictionary key and as the first and third
         // constructor arguments, with the numeric value as a string in second place: "Off" is
         // "0", "On" is "1" and "Default" is "2".
         xUEMObjectsEnumeration.Identifiers.Add("Off", new AomEnumerationIdentifier("Off", "0", "Off"));
         xUEMObjectsEnumeration.Identifiers.Add("On", new AomEnumerationIdentifier("On", "1", "On"));
         xUEMObjectsEnumeration.Identifiers.Add("Default", new AomEnumerationIdentifier("Default", "2", "Default"));
         // Sanitize is called with the string ", " only after every identifier is in place, so new
         // identifiers belong above this call.
         xUEMObjectsEnumeration.Sanitize(", ");
         // Enumerations go into the namespace's Enumerations table by short name and into
         // Static.Enumerations by fully qualified name, the same pairing used for classes.
         xUEMObjectsNamespace.Enumerations.Add(xUEMObjectsEnumeration.Name, xUEMObjectsEnumeration);
         Static.Enumerations.Add(xUEMObjectsEnumeration.FullyQualifiedName, xUEMObjectsEnumeration);

         // EventType has thirty-one identifiers, numbered 0 through 30 without gaps, each value
         // equal to the identifier's position in this list.
         xUEMObjectsEnumeration = new AomEnumeration();
         xUEMObjectsEnumeration.Name = "EventType";
         xUEMObjectsEnumeration.FullyQualifiedName = "UEM.EventType";
         xUEMObjectsEnumeration.Type = AomEnumerationType.String;
         // None is listed with the value "0"; its compiled counterpart supplies
         // NodeBase.EventType's default.
         xUEMObjectsEnumeration.Identifiers.Add("None", new AomEnumerationIdentifier("None", "0", "None"));
         xUEMObjectsEnumeration.Identifiers.Add("Product", new AomEnumerationIdentifier("Product", "1", "Product"));
         xUEMObjectsEnumeration.Identifiers.Add("Library", new AomEnumerationIdentifier("Library", "2", "Library"));
         xUEMObjectsEnumeration.Identifiers.Add("ReusableNodes", new AomEnumerationIdentifier("ReusableNodes", "3", "ReusableNodes"));
         xUEMObjectsEnumeration.Identifiers.Add("ReusableConditions", new AomEnumerationIdentifier("ReusableConditions", "4", "ReusableConditions"));
         xUEMObjectsEnumeration.Identifiers.Add("Computer", new AomEnumerationIdentifier("Computer", "5", "Computer"));
         xUEMObjectsEnumeration.Identifiers.Add("User", new AomEnumerationIdentifier("User", "6", "User"));
         xUEMObjectsEnumeration.Identifiers.Add("Events", new AomEnumerationIdentifier("Events", "7", "Events"));
         xUEMObjectsEnumeration.Identifiers.Add("ComputerStartup", new AomEnumerationIdentifier("ComputerStartup", "8", "ComputerStartup"));
         xUEMObjectsEnumeration.Identifiers.Add("ComputerShutdown", new AomEnumerationIdentifier("ComputerShutdown", "9", "ComputerShutdown"));
         xUEMObjectsEnumeration.Identifiers.Add("ComputerProcessStarted", new AomEnumerationIdentifier("ComputerProcessStarted", "10", "ComputerProcessStarted"));
         xUEMObjectsEnumeration.Identifiers.Add("ComputerProcessStopped", new AomEnumerationIdentifier("ComputerProcessStopped", "11", "ComputerProcessStopped"));
         xUEMObjectsEnumeration.Identifiers.Add("ComputerNetworkDisconnected", new AomEnumerationIdentifier("ComputerNetworkDisconnected", "12", "ComputerNetworkDisconnected"));
         xUEMObjectsEnumeration.Identifiers.Add("ComputerNetworkConnected", new AomEnumerationIdentifier("ComputerNetworkConnected", "13", "ComputerNetworkConnected"));
         xUEMObjectsEnumeration.Identifiers.Add("UserLogOn", new AomEnumerationIdentifier("UserLogOn", "14", "UserLogOn"));
         xUEMObjectsEnumeration.Identifiers.Add("UserLogOff", new AomEnumerationIdentifier("UserLogOff", "15", "UserLogOff"));
         xUEMObjectsEnumeration.Identifiers.Add("UserProcessStarted", new AomEnumerationIdentifier("UserProcessStarted", "16", "UserProcessStarted"));
         xUEMObjectsEnumeration.Identifiers.Add("UserProcessStopped", new AomEnumerationIdentifier("UserProcessStopped", "17", "UserProcessStopped"));
         xUEMObjectsEnumeration.Identifiers.Add("UserNetworkDisconnected", new AomEnumerationIdentifier("UserNetworkDisconnected", "18", "UserNetworkDisconnected"));
         xUEMObjectsEnumeration.Identifiers.Add("UserNetworkConnected", new AomEnumerationIdentifier("UserNetworkConnected", "19", "UserNetworkConnected"));
         xUEMObjectsEnumeration.Identifiers.Add("UserSessionDisconnected", new AomEnumerationIdentifier("UserSessionDisconnected", "20", "UserSessionDisconnected"));
         xUEMObjectsEnumeration.Identifiers.Add("UserSessionReconnected", new AomEnumerationIdentifier("UserSessionReconnected", "21", "UserSessionReconnected"));
         xUEMObjectsEnumeration.Identifiers.Add("UserSessionLocked", new AomEnumerationIdentifier("UserSessionLocked", "22", "UserSessionLocked"));
         xUEMObjectsEnumeration.Identifiers.Add("UserSessionUnlocked", new AomEnumerationIdentifier("UserSessionUnlocked", "23", "UserSessionUnlocked"));
         xUEMObjectsEnumeration.Identifiers.Add("AllConditions", new AomEnumerationIdentifier("AllConditions", "24", "AllConditions"));
         xUEMObjectsEnumeration.Identifiers.Add("ComputerConditions", new AomEnumerationIdentifier("ComputerConditions", "25", "ComputerConditions"));
         xUEMObjectsEnumeration.Identifiers.Add("UserPostLogOn", new AomEnumerationIdentifier("UserPostLogOn", "26", "UserPostLogOn"));
         xUEMObjectsEnumeration.Identifiers.Add("UserPreLogOff", new AomEnumerationIdentifier("UserPreLogOff", "27", "UserPreLogOff"));
         xUEMObjectsEnumeration.Identifiers.Add("UserLogOnParent", new AomEnumerationIdentifier("UserLogOnParent", "28", "UserLogOnParent"));
         xUEMObjectsEnumeration.Identifiers.Add("UserEarlyLogOn", new AomEnumerationIdentifier("UserEarlyLogOn", "29", "UserEarlyLogOn"));
         // Values follow list order, not grouping by kind. The computer events sit at 8 to 13
         // while ComputerNetworkAvailable is 30, and AllConditions and ComputerConditions at 24
         // and 25 fall between user events. Appending keeps every existing value; inserting in the
         // middle would shift the values of all later identifiers.
         xUEMObjectsEnumeration.Identifiers.Add("ComputerNetworkAvailable", new AomEnumerationIdentifier("ComputerNetworkAvailable", "30", "ComputerNetworkAvailable"));
         xUEMObjectsEnumeration.Sanitize(", ");
         xUEMObjectsNamespace.Enumerations.Add(xUEMObjectsEnumeration.Name, xUEMObjectsEnumeration);
         Static.Enumerations.Add(xUEMObjectsEnumeration.FullyQualifiedName, xUEMObjectsEnumeration);

            // Called once, after every class and its Inheritance entry have been added to Static.
            // Any class registered in this constructor must come before this line.
            BuildInheritanceLists();
        }


        /// <summary>
        /// A process-wide cache from type name to Type, shared by every instance and thread. It is
        /// static, so it outlives any single helper and is not serialized with one, and no shown
        /// code removes entries from it.
        /// </summary>
        static Dictionary<string, Type> m_typeCache = new Dictionary<string, Type>();
        /// <summary>
        /// An overload that takes a name, distinct from the parameterless object.GetType(). It
        /// returns the cached Type for a name and calls Type.GetType only on the first request for
        /// that name.
        /// </summary>
        private Type GetType(string name)
        {
            Type type;
            // Lookup and insertion happen under one lock on the cache itself. Two threads asking
            // for the same uncached name therefore cannot interleave between TryGetValue and the
            // store.
            lock (m_typeCache)
            {
                if (m_typeCache.TryGetValue(name, out type))
                {
                    return type;
                }

                // With no assembly qualifier, Type.GetType searches only the calling assembly and
                // the core library, and returns null when the name is not found there. For
                // example, "UEM.Branch" resolves only if UEM.Branch is defined in one of those.
                type = Type.GetType(name);
                // The result is stored even when it is null. A name that failed once keeps failing
                // for the life of the process, and later calls return null straight from the
                // cache.
                m_typeCache[name] = type;
                return type;
            }
        }

        /// <summary>
        /// Creates a model object from a class name by finding the CLR type of that name and
        /// calling its static ManufactureInstance. Returns null when the type cannot be found or
        /// the call returns something other than an AomObjectBase, and throws on a null name.
        /// </summary>
        public override AomObjectBase ManufactureInstance(string className)
        {
            // A null name is rejected here rather than passed to the cache, where
            // Dictionary.TryGetValue would throw its own ArgumentNullException under a different
            // parameter name.
            if (className == null)
            {
                throw new ArgumentNullException("className");
            }

            // The class name is the type's full name, e.g. "UEM.Branch", and that exact string is
            // what goes to Type.GetType and into the cache key.
            string name = className;
            // Resolved through the shared cache, so after the first request for a class name,
            // repeated requests cost only a dictionary lookup under the lock.
            Type type = GetType(name);
            // An unknown name yields null instead of an exception, so callers must check the
            // result.
            if (type == null)
            {
                return null;
            }

            // Invokes a member named ManufactureInstance with no target and no arguments, so it
            // succeeds only against a static, parameterless method. A missing method raises
            // MissingMethodException, and an exception thrown inside the method arrives wrapped in
            // TargetInvocationException. For "UEM.Branch" this calls
            // UEM.Branch.ManufactureInstance().
            object result = type.InvokeMember(
              "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null);

            // The as cast turns a null result, or a result of any other type, into null, the same
            // outcome as an unknown type name.
            return result as AomObjectBase;
        }
    }
}
