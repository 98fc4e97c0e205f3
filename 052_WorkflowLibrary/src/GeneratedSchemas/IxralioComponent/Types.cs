#pragma warning disable
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent {
/// <summary>
/// CreateInSession and RunAs have the same two members in the same order, so both give System the
/// value 0 and User the value 1. They are still distinct types, and converting between them needs
/// an explicit cast.
/// </summary>
public enum CreateInSession { System, User }
public enum RunAs { System, User }
/// <summary>
/// No values are assigned, so members count up from ConditionalClient = 0 to Vmware = 12, and there
/// is no Flags attribute. A value stored as a number depends on this order, and inserting a member
/// shifts every member after it.
/// </summary>
public enum ActionTypeFlags { ConditionalClient, Citrix, ConditionalComputer, ConditionActiveDirectory, UserOuMembership, EnvironmentCondition, FileFolderCondition, RegistryKeyCondition, RegistryValueCondition, ConditionalSession, ConditionalUserProcessName, ConditionalUser, Vmware }

/// <summary>
/// Single-type visitors like this one let a class handle one node type without implementing the
/// larger grouping interfaces below. A class may implement several of them at once.
/// </summary>
public interface IActionVisitor { void Visit(Action x); }

public interface IAmViewVisitor { void Visit(AmView x); }

public interface IAttributeVisitor { void Visit(Attribute x); }

public interface IBigIntVisitor { void Visit(BigInt x); }

public interface IIntVisitor { void Visit(Int x); }

public interface IDateTimeVisitor { void Visit(DateTime x); }

public interface IDateVisitor { void Visit(Date x); }

public interface ITimeVisitor { void Visit(Time x); }

public interface IBoolVisitor { void Visit(Bool x); }

public interface IBoolContextPropertyVisitor { void Visit(BoolContextProperty x); }

public interface ICategoryIdVisitor { void Visit(CategoryId x); }

public interface IClassVisitor { void Visit(Class x); }

public interface IComClassVisitor { void Visit(ComClass x); }

public interface IConditionVisitor { void Visit(Condition x); }

public interface IContextPropertiesVisitor { void Visit(ContextProperties x); }

/// <summary>
/// Groups the three context property kinds. BoolContextProperty also has its own visitor above, so
/// a class implementing both interfaces satisfies both with one Visit(BoolContextProperty) method.
/// </summary>
public interface IContextPropertyVisitor { void Visit(StringContextProperty x); void Visit(IntContextProperty x); void Visit(BoolContextProperty x); }

public interface IEnumDefItemVisitor { void Visit(EnumDefItem x); }

public interface IEnumDefVisitor { void Visit(EnumDef x); }

public interface IEnumVisitor { void Visit(Enum x); }

public interface IEventVisitor { void Visit(Event x); }

public interface IEventContextVisitor { void Visit(EventContext x); }

public interface IExampleVisitor { void Visit(Example x); }

public interface IFieldNameVisitor { void Visit(FieldName x); }

/// <summary>
/// Declares thirteen overloads: the eight of IPrimitiveVisitor, the four of IObjectVisitor, and
/// Enum. The file has no using directives, so String, DateTime, Enum and similar names here resolve
/// to schema types, not to the System types.
/// </summary>
public interface IFieldVisitor { void Visit(String x); void Visit(Symbol x); void Visit(Int x); void Visit(BigInt x); void Visit(DateTime x); void Visit(Date x); void Visit(Time x); void Visit(Bool x); void Visit(One x); void Visit(Optional x); void Visit(Many x); void Visit(OneOrMore x); void Visit(Enum x); }

public interface IIxralioComponentVisitor { void Visit(IxralioComponent x); }

public interface IIncludeVisitor { void Visit(Include x); }

public interface IInlineFieldVisitor { void Visit(InlineField x); }

public interface IInlineTextVisitor { void Visit(InlineText x); }

public interface IIntContextPropertyVisitor { void Visit(IntContextProperty x); }

public interface IManyVisitor { void Visit(Many x); }

public interface IModelVisitor { void Visit(Model x); }

public interface IObjectVisitor { void Visit(One x); void Visit(Optional x); void Visit(Many x); void Visit(OneOrMore x); }

public interface IOneVisitor { void Visit(One x); }

public interface IOneOrMoreVisitor { void Visit(OneOrMore x); }

public interface IOptionalVisitor { void Visit(Optional x); }

public interface IPluginVisitor { void Visit(Plugin x); }

public interface IPrimitiveVisitor { void Visit(String x); void Visit(Symbol x); void Visit(Int x); void Visit(BigInt x); void Visit(DateTime x); void Visit(Date x); void Visit(Time x); void Visit(Bool x); }

public interface IReferenceVisitor { void Visit(ReferencesOne x); void Visit(ReferencesMany x); void Visit(ReferencesOneOrMore x); }

public interface IReferencesManyVisitor { void Visit(ReferencesMany x); }

public interface IReferencesOneVisitor { void Visit(ReferencesOne x); }

public interface IReferencesOneOrMoreVisitor { void Visit(ReferencesOneOrMore x); }

public interface ISchemaVisitor { void Visit(Schema x); }

public interface ISchemaUpgradeVisitor { void Visit(SchemaUpgrade x); }

public interface IStringVisitor { void Visit(String x); }

public interface IStringContextPropertyVisitor { void Visit(StringContextProperty x); }

public interface ISuAlsoUpgradesVisitor { void Visit(SuAlsoUpgrades x); }

public interface ISuCaseVisitor { void Visit(SuCase x); }

public interface ISuConvertVisitor { void Visit(SuConvert x); }

public interface ISuConvertAutoVisitor { void Visit(SuConvertAuto x); }

public interface ISuCreateTaskVisitor { void Visit(SuCreateTask x); }

public interface ISuDecDateTimeVisitor { void Visit(SuDecDateTime x); }

public interface ISuDecDateVisitor { void Visit(SuDecDate x); }

public interface ISuDecIntVisitor { void Visit(SuDecInt x); }

public interface ISuDecTimeVisitor { void Visit(SuDecTime x); }

public interface ISuDecTimeLocaleVisitor { void Visit(SuDecTimeLocale x); }

public interface ISuDecUniversalDateTimeVisitor { void Visit(SuDecUniversalDateTime x); }

public interface ISuDefaultVisitor { void Visit(SuDefault x); }

public interface ISuIncDateTimeVisitor { void Visit(SuIncDateTime x); }

public interface ISuIncDateVisitor { void Visit(SuIncDate x); }

public interface ISuIncIntVisitor { void Visit(SuIncInt x); }

public interface ISuIncTimeVisitor { void Visit(SuIncTime x); }

public interface ISuIncTimeLocaleVisitor { void Visit(SuIncTimeLocale x); }

public interface ISuIncUniversalDateTimeVisitor { void Visit(SuIncUniversalDateTime x); }

public interface ISuInvertResultVisitor { void Visit(SuInvertResult x); }

public interface ISuMapBoolVisitor { void Visit(SuMapBool x); }

public interface ISuMapDateVisitor { void Visit(SuMapDate x); }

public interface ISuMapDateTimeVisitor { void Visit(SuMapDateTime x); }

public interface ISuMapEnumVisitor { void Visit(SuMapEnum x); }

public interface ISuMapIntVisitor { void Visit(SuMapInt x); }

/// <summary>
/// Declares twenty-three overloads. Int, Time, TimeLocale, Date, DateTime and UniversalDateTime
/// each come in Dec, Inc and Map forms, and there are also SuMapBool, SuMapEnum and three string
/// forms. Adding a type to this group means adding an overload here and a body in every
/// implementer.
/// </summary>
public interface ISuMapPropVisitor { void Visit(SuMapBool x); void Visit(SuMapEnum x); void Visit(SuDecInt x); void Visit(SuIncInt x); void Visit(SuMapInt x); void Visit(SuDecTime x); void Visit(SuIncTime x); void Visit(SuMapTime x); void Visit(SuDecTimeLocale x); void Visit(SuIncTimeLocale x); void Visit(SuMapTimeLocale x); void Visit(SuDecDate x); void Visit(SuIncDate x); void Visit(SuMapDate x); void Visit(SuDecDateTime x); void Visit(SuIncDateTime x); void Visit(SuMapDateTime x); void Visit(SuDecUniversalDateTime x); void Visit(SuIncUniversalDateTime x); void Visit(SuMapUniversalDateTime x); void Visit(SuMapString x); void Visit(SuMapStringReplace x); void Visit(SuMapStringList x); }

public interface ISuMapStringListVisitor { void Visit(SuMapStringList x); }

public interface ISuMapStringReplaceVisitor { void Visit(SuMapStringReplace x); }

public interface ISuMapStringVisitor { void Visit(SuMapString x); }

public interface ISuMapTimeVisitor { void Visit(SuMapTime x); }

public interface ISuMapTimeLocaleVisitor { void Visit(SuMapTimeLocale x); }

public interface ISuMapUniversalDateTimeVisitor { void Visit(SuMapUniversalDateTime x); }

/// <summary>
/// Besides SuCase, SuDefault and SchemaUpgrade, it takes SuOperations itself. A value whose static
/// type is SuOperations therefore still binds to an overload instead of failing to compile.
/// </summary>
public interface ISuOperationsVisitor { void Visit(SuCase x); void Visit(SuDefault x); void Visit(SchemaUpgrade x); void Visit(SuOperations x); }

public interface ISuSetBoolVisitor { void Visit(SuSetBool x); }

public interface ISuSetEnumVisitor { void Visit(SuSetEnum x); }

/// <summary>
/// Covers only SuSetBool and SuSetEnum; SuSetString is reachable only through its own visitor.
/// </summary>
public interface ISuSetPropVisitor { void Visit(SuSetBool x); void Visit(SuSetEnum x); }

public interface ISuSetStringVisitor { void Visit(SuSetString x); }

public interface ISuSwitchBaseVisitor { void Visit(SuSwitch x); void Visit(SuSwitchCsv x); }

public interface ISuSwitchVisitor { void Visit(SuSwitch x); }

public interface ISuSwitchCsvVisitor { void Visit(SuSwitchCsv x); }

public interface ISuTaskMapPropVisitor { void Visit(SuTaskMapProp x); }

public interface ISuTaskSetPropVisitor { void Visit(SuTaskSetProp x); }

public interface ISymbolVisitor { void Visit(Symbol x); }

/// <summary>
/// This ITaskVisitor takes only Action and Condition. The RulesEngine and CoreWorkflow namespaces
/// declare their own ITaskVisitor with different overloads, so the imported namespace decides which
/// one a using directive brings in.
/// </summary>
public interface ITaskVisitor { void Visit(Action x); void Visit(Condition x); }

public interface ITypeListVisitor { void Visit(TypeList x); }

public interface ITypeListItemVisitor { void Visit(TypeListItem x); }

public interface ITypesVisitor { void Visit(Types x); }

public interface IUniqueVisitor { void Visit(Unique x); }

/// <summary>
/// Pairs the two inline kinds, InlineField and InlineText, each of which also has a single-type
/// visitor.
/// </summary>
public interface IInlineVisitor { void Visit(InlineField x); void Visit(InlineText x); }
}
#pragma warning restore
