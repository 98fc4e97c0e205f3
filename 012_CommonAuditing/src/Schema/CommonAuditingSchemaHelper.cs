/*
 * Builds, in code, the schema that describes the Common.Auditing object model to the ValroTro.Aom
 * framework, and creates instances of its classes by name. The constructor fills one
 * AomStaticSchema with two namespaces, the Common.Auditing classes with their typed attributes,
 * enum-valued members and child objects, and four integer enumerations. Each item is registered
 * both under its owner and in schema-wide tables keyed by fully qualified name, and
 * BuildInheritanceLists runs last. GetStaticSchema returns that schema. ManufactureInstance
 * resolves a class name to a .NET type through a process-wide cache and calls that type's static
 * ManufactureInstance method to get a new object.
 */
namespace Common.Auditing.Schema
{
  /// <summary>
  /// Schema definition for the Common.Auditing namespace. The instance field Static is part of
  /// serialized state, while the type cache is static and is not serialized with an instance.
  /// </summary>
  [System.Serializable]
  public class CommonAuditingSchemaHelper : ValroTro.Aom.Schema.Definition
  {
    /// <summary>
    /// Holds the whole schema built by the constructor. Every AomClass created there points back to
    /// this same object through its AomSchema property.
    /// </summary>
    public ValroTro.Aom.Schema.Structures.AomStaticSchema Static;

    /// <summary>
    /// Returns the instance built in the constructor, not a copy, so every caller shares it, and
    /// any change made through the result is seen by all of them.
    /// </summary>
    public override ValroTro.Aom.Schema.Structures.AomStaticSchema GetStaticSchema()
    {
      return Static;
    }

    /// <summary>
    /// The registration order below matters. class0 and namespace0 are reused, so every attribute,
    /// enum and object line attaches to the class most recently assigned to class0, and every class
    /// and enumeration lands in the namespace last assigned to namespace0. A new member must go
    /// between its class's block and the next class0 assignment.
    /// </summary>
    public CommonAuditingSchemaHelper()
    {
      ValroTro.Aom.Schema.Structures.AomNamespace namespace0 = new ValroTro.Aom.Schema.Structures.AomNamespace();
      namespace0.Name = "WOO";
      ValroTro.Aom.Schema.Structures.AomClass class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "WOO";
      ValroTro.Aom.Schema.Structures.AomAttribute attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "WOO";
      ValroTro.Aom.Schema.Structures.AomEnum enum0 = new ValroTro.Aom.Schema.Structures.AomEnum();
      enum0.Name = "WOO";
      ValroTro.Aom.Schema.Structures.AomObject object0 = new ValroTro.Aom.Schema.Structures.AomObject();
      object0.Name = "WOO";
      ValroTro.Aom.Schema.Structures.AomEnumeration enumeration0 = new ValroTro.Aom.Schema.Structures.AomEnumeration();
      enumeration0.Name = "WOO";
      ValroTro.Aom.Schema.Structures.AomReference reference0 = new ValroTro.Aom.Schema.Structures.AomReference();
      reference0.AttributeName = "WOO";
      ValroTro.Aom.Schema.Structures.AomMethod method0 = new ValroTro.Aom.Schema.Structures.AomMethod();
      method0.Name = "WOO";
      ValroTro.Aom.Schema.Structures.AomParameter parameter0 = new ValroTro.Aom.Schema.Structures.AomParameter();
      parameter0.Name = "WOO";
      // Static must exist before any class is built, because each class stores it in AomSchema.
      Static = new ValroTro.Aom.Schema.Structures.AomStaticSchema();
      Static.VersionAsString = "0000";
      this.RootNamespaceName = "";
      namespace0 = new ValroTro.Aom.Schema.Structures.AomNamespace();
      namespace0.Name = "Common";
      namespace0.ParentNamespaceName = "";
      namespace0.FullyQualifiedName = "Common";
      // Namespaces are keyed by full name, so "Common" and "Common.Auditing" get separate entries
      // even though their short names could repeat elsewhere.
      Static.Namespaces.Add(namespace0.FullyQualifiedName, namespace0);
      // From here to the end, namespace0 stays Common.Auditing. All classes and enumerations
      // registered below are added to this namespace.
      namespace0 = new ValroTro.Aom.Schema.Structures.AomNamespace();
      namespace0.Name = "Auditing";
      namespace0.ParentNamespaceName = "Common";
      namespace0.FullyQualifiedName = "Common.Auditing";
      Static.Namespaces.Add(namespace0.FullyQualifiedName, namespace0);
      // EventBase is registered with no attributes, enums or objects of its own, since the next
      // class0 assignment follows directly after its Inheritance entry.
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventBase";
      class0.FullyQualifiedName = "Common.Auditing.EventBase";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = false;
      class0.IsKeyedCollection = false;
      class0.ElemType = "";
      class0.Key = "";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      // The namespace table is keyed by the short class name and the schema table by the full
      // name. Short names must therefore be unique within Common.Auditing, while full names must
      // be unique across the whole schema.
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      // Every class gets an Inheritance entry keyed by its full name. BuildInheritanceLists at the
      // end of the constructor reads these only after all of them are present.
      Static.Inheritance.Add("Common.Auditing.EventBase", "");
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventParameter";
      class0.FullyQualifiedName = "Common.Auditing.EventParameter";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = false;
      class0.IsKeyedCollection = false;
      class0.ElemType = "";
      class0.Key = "";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventParameter", "");
      // This attribute belongs to EventParameter, the class most recently assigned to class0.
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "Identifier";
      attr0.FullyQualifiedName = "Common.Auditing.EventParameter.Identifier";
      attr0.Type = "string";
      attr0.Default = "";
      // Sanitize runs after Name, Type and Default are set and before registration. The same
      // attribute object then goes into both the class table and the schema table, so both hold
      // whatever Sanitize left.
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      // Keying by full name keeps this Identifier apart from EventParameterDescription.Identifier,
      // which shares the short name.
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      // An enum member has two names. FullyQualifiedName is the member's path on its class, and
      // FullyQualifiedTypeName is the enumeration registered further down, at the DataType block
      // near the end.
      enum0 = new ValroTro.Aom.Schema.Structures.AomEnum();
      enum0.Name = "DataType";
      enum0.FullyQualifiedName = "Common.Auditing.EventParameter.DataType";
      enum0.FullyQualifiedTypeName = "Common.Auditing.DataType";
      // The default is taken from the compiled C# enum, not from the schema text. It must agree
      // with the identifier values listed below, where String is "0".
      enum0.Value = (int)Common.Auditing.DataType.String;
      enum0.Type = "Common.Auditing.DataType";
      class0.Enums.Add(enum0.Name, enum0);
      Static.Enums.Add(enum0.FullyQualifiedName, enum0);
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventParameterDescription";
      class0.FullyQualifiedName = "Common.Auditing.EventParameterDescription";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = false;
      class0.IsKeyedCollection = false;
      class0.ElemType = "";
      class0.Key = "";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventParameterDescription", "");
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "Identifier";
      attr0.FullyQualifiedName = "Common.Auditing.EventParameterDescription.Identifier";
      attr0.Type = "string";
      attr0.Default = "";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "Description";
      attr0.FullyQualifiedName = "Common.Auditing.EventParameterDescription.Description";
      attr0.Type = "string";
      attr0.Default = "";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      // A keyed collection: ElemType names the element class and Key names the element attribute
      // used as the key. Here Key "Identifier" matches the attribute declared on EventParameter
      // above.
      class0.Name = "EventParameterDictionary";
      class0.FullyQualifiedName = "Common.Auditing.EventParameterDictionary";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = true;
      class0.IsKeyedCollection = true;
      class0.ElemType = "Common.Auditing.EventParameter";
      class0.Key = "Identifier";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventParameterDictionary", "");
      // Of all the classes, only the two Identifier-keyed dictionaries carry this property.
      class0.Properties.Add("namingservicepattern", "Param(*)");
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventParameterDescriptionDictionary";
      class0.FullyQualifiedName = "Common.Auditing.EventParameterDescriptionDictionary";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = true;
      class0.IsKeyedCollection = true;
      // The elements are EventParameterDescription objects, and Key "Identifier" matches the
      // attribute that class declares.
      class0.ElemType = "Common.Auditing.EventParameterDescription";
      class0.Key = "Identifier";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventParameterDescriptionDictionary", "");
      class0.Properties.Add("namingservicepattern", "Param(*)");
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventDefinition";
      class0.FullyQualifiedName = "Common.Auditing.EventDefinition";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = false;
      class0.IsKeyedCollection = false;
      class0.ElemType = "";
      class0.Key = "";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventDefinition", "");
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "SymbolicName";
      attr0.FullyQualifiedName = "Common.Auditing.EventDefinition.SymbolicName";
      attr0.Type = "string";
      attr0.Default = "";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      // Attribute types are given as schema type names ("string", "integer32", "boolean"), and
      // defaults are text to match. "0" goes with integer32 and "false" goes with boolean.
      attr0.Name = "EventID";
      attr0.FullyQualifiedName = "Common.Auditing.EventDefinition.EventID";
      attr0.Type = "integer32";
      attr0.Default = "0";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "HighVolume";
      attr0.FullyQualifiedName = "Common.Auditing.EventDefinition.HighVolume";
      attr0.Type = "boolean";
      attr0.Default = "false";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      enum0 = new ValroTro.Aom.Schema.Structures.AomEnum();
      enum0.Name = "Severity";
      enum0.FullyQualifiedName = "Common.Auditing.EventDefinition.Severity";
      enum0.FullyQualifiedTypeName = "Common.Auditing.Severity";
      // Information is listed as "4" in the Severity enumeration below, so the default value
      // stored here is 4, not the first identifier's value.
      enum0.Value = (int)Common.Auditing.Severity.Information;
      enum0.Type = "Common.Auditing.Severity";
      class0.Enums.Add(enum0.Name, enum0);
      Static.Enums.Add(enum0.FullyQualifiedName, enum0);
      // An object member refers to another schema class. TypeNamespaceName plus "." plus TypeName
      // gives FullyQualifiedTypeName, which matches the key under which EventParameterDictionary
      // was added to Static.Classes.
      object0 = new ValroTro.Aom.Schema.Structures.AomObject();
      object0.Name = "Parameters";
      object0.FullyQualifiedName = "Common.Auditing.EventDefinition.Parameters";
      object0.TypeNamespaceName = "Common.Auditing";
      object0.TypeName = "EventParameterDictionary";
      object0.FullyQualifiedTypeName = "Common.Auditing.EventParameterDictionary";
      // Registered on EventDefinition, the current class0, and in the schema table under
      // "Common.Auditing.EventDefinition.Parameters".
      class0.Objects.Add(object0.Name, object0);
      Static.Objects.Add(object0.FullyQualifiedName, object0);
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventDescription";
      class0.FullyQualifiedName = "Common.Auditing.EventDescription";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = false;
      class0.IsKeyedCollection = false;
      class0.ElemType = "";
      class0.Key = "";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventDescription", "");
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "EventID";
      attr0.FullyQualifiedName = "Common.Auditing.EventDescription.EventID";
      attr0.Type = "integer32";
      attr0.Default = "0";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "ActualName";
      attr0.FullyQualifiedName = "Common.Auditing.EventDescription.ActualName";
      attr0.Type = "string";
      // ActualName and Description on EventDescription are the only string attributes here with a
      // non-empty default.
      attr0.Default = "!Unknown!";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "Description";
      attr0.FullyQualifiedName = "Common.Auditing.EventDescription.Description";
      attr0.Type = "string";
      attr0.Default = "!Unknown!";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "FormatString";
      attr0.FullyQualifiedName = "Common.Auditing.EventDescription.FormatString";
      attr0.Type = "string";
      attr0.Default = "";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      // Points at EventParameterDescriptionDictionary, defined earlier, so each EventDescription
      // holds its parameter descriptions keyed by Identifier.
      object0 = new ValroTro.Aom.Schema.Structures.AomObject();
      object0.Name = "ParameterDescriptions";
      object0.FullyQualifiedName = "Common.Auditing.EventDescription.ParameterDescriptions";
      object0.TypeNamespaceName = "Common.Auditing";
      object0.TypeName = "EventParameterDescriptionDictionary";
      object0.FullyQualifiedTypeName = "Common.Auditing.EventParameterDescriptionDictionary";
      class0.Objects.Add(object0.Name, object0);
      Static.Objects.Add(object0.FullyQualifiedName, object0);
      // Keyed by EventID, an integer32 attribute on EventDescription. Unlike the Identifier-keyed
      // dictionaries, no naming property is added here.
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventDescriptionDictionary";
      class0.FullyQualifiedName = "Common.Auditing.EventDescriptionDictionary";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = true;
      class0.IsKeyedCollection = true;
      class0.ElemType = "Common.Auditing.EventDescription";
      class0.Key = "EventID";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventDescriptionDictionary", "");
      // Same layout as EventDescriptionDictionary, but the elements are EventDefinition objects,
      // again keyed by their EventID attribute.
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventDefinitionDictionary";
      class0.FullyQualifiedName = "Common.Auditing.EventDefinitionDictionary";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = true;
      class0.IsKeyedCollection = true;
      class0.ElemType = "Common.Auditing.EventDefinition";
      class0.Key = "EventID";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventDefinitionDictionary", "");
      // EventIdentifier carries only an EventID. EventIdentifierDictionary below collects these
      // objects, keyed on that attribute.
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventIdentifier";
      class0.FullyQualifiedName = "Common.Auditing.EventIdentifier";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = false;
      class0.IsKeyedCollection = false;
      class0.ElemType = "";
      class0.Key = "";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventIdentifier", "");
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "EventID";
      attr0.FullyQualifiedName = "Common.Auditing.EventIdentifier.EventID";
      attr0.Type = "integer32";
      attr0.Default = "0";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "EventIdentifierDictionary";
      class0.FullyQualifiedName = "Common.Auditing.EventIdentifierDictionary";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = true;
      class0.IsKeyedCollection = true;
      class0.ElemType = "Common.Auditing.EventIdentifier";
      class0.Key = "EventID";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.EventIdentifierDictionary", "");
      // Configuration gathers boolean switches, a file name, two enum members and the
      // EventsToRaise collection, all registered on this class until the enumeration blocks begin.
      class0 = new ValroTro.Aom.Schema.Structures.AomClass();
      class0.Name = "Configuration";
      class0.FullyQualifiedName = "Common.Auditing.Configuration";
      class0.ParentNamespaceName = "Common.Auditing";
      class0.IsCollection = false;
      class0.IsKeyedCollection = false;
      class0.ElemType = "";
      class0.Key = "";
      class0.ExtendsNamespaceName = "";
      class0.ExtendsClassName = "";
      class0.AomSchema = Static;
      namespace0.Classes.Add(class0.Name, class0);
      Static.Classes.Add(class0.FullyQualifiedName, class0);
      Static.Inheritance.Add("Common.Auditing.Configuration", "");
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "SendCentrally";
      attr0.FullyQualifiedName = "Common.Auditing.Configuration.SendCentrally";
      attr0.Type = "boolean";
      attr0.Default = "false";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "SendToEventLog";
      attr0.FullyQualifiedName = "Common.Auditing.Configuration.SendToEventLog";
      attr0.Type = "boolean";
      attr0.Default = "false";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "SendToFileLog";
      attr0.FullyQualifiedName = "Common.Auditing.Configuration.SendToFileLog";
      attr0.Type = "boolean";
      attr0.Default = "false";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "LocalFileLogName";
      attr0.FullyQualifiedName = "Common.Auditing.Configuration.LocalFileLogName";
      attr0.Type = "string";
      attr0.Default = "";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "MakeMachineAnonymous";
      attr0.FullyQualifiedName = "Common.Auditing.Configuration.MakeMachineAnonymous";
      attr0.Type = "boolean";
      attr0.Default = "false";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      attr0 = new ValroTro.Aom.Schema.Structures.AomAttribute();
      attr0.Name = "MakeUserAnonymous";
      attr0.FullyQualifiedName = "Common.Auditing.Configuration.MakeUserAnonymous";
      attr0.Type = "boolean";
      attr0.Default = "false";
      attr0.Sanitize(); class0.Attributes.Add(attr0.Name, attr0);
      Static.Attributes.Add(attr0.FullyQualifiedName, attr0);
      // The member name and the enumeration name need not match: this member is EventLogTarget,
      // but its type is LocalEventLogTarget.
      enum0 = new ValroTro.Aom.Schema.Structures.AomEnum();
      enum0.Name = "EventLogTarget";
      enum0.FullyQualifiedName = "Common.Auditing.Configuration.EventLogTarget";
      enum0.FullyQualifiedTypeName = "Common.Auditing.LocalEventLogTarget";
      enum0.Value = (int)Common.Auditing.LocalEventLogTarget.Application;
      enum0.Type = "Common.Auditing.LocalEventLogTarget";
      class0.Enums.Add(enum0.Name, enum0);
      Static.Enums.Add(enum0.FullyQualifiedName, enum0);
      enum0 = new ValroTro.Aom.Schema.Structures.AomEnum();
      enum0.Name = "LocalFileLogFormat";
      enum0.FullyQualifiedName = "Common.Auditing.Configuration.LocalFileLogFormat";
      enum0.FullyQualifiedTypeName = "Common.Auditing.LogFileFormatType";
      // The default comes from the C# value Xml, which the LogFileFormatType enumeration below
      // lists as "1".
      enum0.Value = (int)Common.Auditing.LogFileFormatType.Xml;
      enum0.Type = "Common.Auditing.LogFileFormatType";
      class0.Enums.Add(enum0.Name, enum0);
      Static.Enums.Add(enum0.FullyQualifiedName, enum0);
      // EventsToRaise holds EventIdentifier objects keyed by EventID, through the
      // EventIdentifierDictionary class.
      object0 = new ValroTro.Aom.Schema.Structures.AomObject();
      object0.Name = "EventsToRaise";
      object0.FullyQualifiedName = "Common.Auditing.Configuration.EventsToRaise";
      object0.TypeNamespaceName = "Common.Auditing";
      object0.TypeName = "EventIdentifierDictionary";
      object0.FullyQualifiedTypeName = "Common.Auditing.EventIdentifierDictionary";
      class0.Objects.Add(object0.Name, object0);
      Static.Objects.Add(object0.FullyQualifiedName, object0);
      // Enumerations are registered after the classes whose enum members name them, so lookups of
      // FullyQualifiedTypeName only find them once the constructor has finished.
      ValroTro.Aom.Schema.Structures.AomEnumeration enumeration1 = new ValroTro.Aom.Schema.Structures.AomEnumeration();
      enumeration1.Name = "LogFileFormatType";
      enumeration1.FullyQualifiedName = "Common.Auditing.LogFileFormatType";
      enumeration1.Type = ValroTro.Aom.Schema.Structures.AomEnumerationType.Integer;
      // Identifiers are keyed by name. Each entry passes the name, its integer value as a string,
      // and the name again.
      enumeration1.Identifiers.Add("Csv", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("Csv", "0", "Csv"));
      enumeration1.Identifiers.Add("Xml", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("Xml", "1", "Xml"));
      enumeration1.Sanitize(", ");
      // Enumerations go into the namespace's table under the short name and into the schema table
      // under the full name, as classes do.
      namespace0.Enumerations.Add(enumeration1.Name, enumeration1);
      Static.Enumerations.Add(enumeration1.FullyQualifiedName, enumeration1);
      enumeration1 = new ValroTro.Aom.Schema.Structures.AomEnumeration();
      enumeration1.Name = "LocalEventLogTarget";
      enumeration1.FullyQualifiedName = "Common.Auditing.LocalEventLogTarget";
      enumeration1.Type = ValroTro.Aom.Schema.Structures.AomEnumerationType.Integer;
      enumeration1.Identifiers.Add("Application", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("Application", "0", "Application"));
      enumeration1.Identifiers.Add("Product", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("Product", "1", "Product"));
      enumeration1.Sanitize(", ");
      namespace0.Enumerations.Add(enumeration1.Name, enumeration1);
      Static.Enumerations.Add(enumeration1.FullyQualifiedName, enumeration1);
      enumeration1 = new ValroTro.Aom.Schema.Structures.AomEnumeration();
      enumeration1.Name = "Severity";
      enumeration1.FullyQualifiedName = "Common.Auditing.Severity";
      enumeration1.Type = ValroTro.Aom.Schema.Structures.AomEnumerationType.Integer;
      // Severity values are not contiguous (1, 2, 4). A default must therefore be cast from the C#
      // enum rather than taken as a position in this list.
      enumeration1.Identifiers.Add("Error", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("Error", "1", "Error"));
      enumeration1.Identifiers.Add("Warning", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("Warning", "2", "Warning"));
      enumeration1.Identifiers.Add("Information", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("Information", "4", "Information"));
      enumeration1.Sanitize(", ");
      namespace0.Enumerations.Add(enumeration1.Name, enumeration1);
      Static.Enumerations.Add(enumeration1.FullyQualifiedName, enumeration1);
      enumeration1 = new ValroTro.Aom.Schema.Structures.AomEnumeration();
      enumeration1.Name = "DataType";
      enumeration1.FullyQualifiedName = "Common.Auditing.DataType";
      enumeration1.Type = ValroTro.Aom.Schema.Structures.AomEnumerationType.Integer;
      // These values back the DataType default set on EventParameter, where String gives 0.
      enumeration1.Identifiers.Add("String", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("String", "0", "String"));
      enumeration1.Identifiers.Add("Integer", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("Integer", "1", "Integer"));
      enumeration1.Identifiers.Add("DateTime", new ValroTro.Aom.Schema.Structures.AomEnumerationIdentifier("DateTime", "2", "DateTime"));
      enumeration1.Sanitize(", ");
      namespace0.Enumerations.Add(enumeration1.Name, enumeration1);
      Static.Enumerations.Add(enumeration1.FullyQualifiedName, enumeration1);
      // Runs last, once every class has its Inheritance entry. Classes added after this call would
      // not be covered by it.
      this.BuildInheritanceLists();
    }
    /// <summary>
    /// Overload that takes a type name, separate from the parameterless object.GetType. It looks
    /// the name up in the shared cache and only calls Type.GetType on a miss.
    /// </summary>
    private System.Type GetType(string name)
    {
      System.Collections.Generic.Dictionary<string, System.Type> dictionary;
      dictionary = m_typeCache;
      // The cache is static and shared by all instances, and Dictionary is not safe for concurrent
      // use, so every read and write happens under this lock.
      lock (dictionary)
      {
        // A hit also covers names that failed before. Their null result was stored, so a missing
        // type is looked up only once per process.
        if (dictionary.TryGetValue(name, out System.Type returnValue))
        {
          return returnValue;
        }
        else
        {
          // With a name that is not assembly-qualified, Type.GetType searches only the calling
          // assembly and mscorlib. It returns null rather than throwing when the type is not
          // found.
          returnValue = System.Type.GetType(name);
          dictionary[name] = returnValue;
          return returnValue;
        }
      }
    }
    /// <summary>
    /// Creates an object for a schema class name. For example, "Common.Auditing.EventDefinition"
    /// resolves to the type of that full name, if one can be found, whose static
    /// ManufactureInstance is then called.
    /// </summary>
    public override ValroTro.Aom.AomObjectBase ManufactureInstance(string className)
    {
      // Checked here because a null name would otherwise reach the cache lookup and Type.GetType.
      if (className == null)
      {
        throw new System.ArgumentNullException("className");
      }
      // The class name is the type's full name; it is also the cache key.
      string assemblyclass = className;
      System.Type type = this.GetType(assemblyclass);
      // An unresolvable name yields null instead of an exception, so callers must handle a null
      // result.
      if (type == null)
      {
        return null;
      }
      // The target is null and no lookup flags are given beyond InvokeMethod, so reflection uses
      // the default public instance and static lookup, and only a public static parameterless
      // method can be invoked. If none exists, MissingMethodException is thrown.
      object newobj = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null);
      // The cast with "as" returns null if the method's result is not an AomObjectBase, just as a
      // missing type does.
      return newobj as ValroTro.Aom.AomObjectBase;
    }
    /// <summary>
    /// Maps type names to resolved types, or to null for failed lookups. It is shared by every
    /// instance for the life of the process, and entries are never removed.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Type> m_typeCache = new System.Collections.Generic.Dictionary<string, System.Type>();
  }
}
