/*
 * Defines the "Ixralio Component" schema and turns component models into system schema text. Make
 * parses the resource text into a Schema and attaches Validate to its root class. Validate builds
 * the typed model, gathers every class and enum_def declared under any task's model types, then
 * runs cross-reference and uniqueness checks that attach errors directly to the offending source
 * tokens. The converter writes a task's model as a class named after the task, optionally
 * prefixing type names with that task name. When a run_as enum field is present, the converter
 * also emits the run_as enum_def that validation treats as built in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using ParseLibrary;
using ParseLibrary.GeneratedSchemas;
using ParseLibrary.Interfaces;
using ParseLibrary.Utilities;
using WorkflowLibrary.GeneratedSchemas.IxralioComponent;
using Enum = WorkflowLibrary.GeneratedSchemas.IxralioComponent.Enum;
using Object = WorkflowLibrary.GeneratedSchemas.IxralioComponent.Object;
using Class = WorkflowLibrary.GeneratedSchemas.IxralioComponent.Class;
using EnumDef = WorkflowLibrary.GeneratedSchemas.IxralioComponent.EnumDef;
using Field = WorkflowLibrary.GeneratedSchemas.IxralioComponent.Field;
using Primitive = WorkflowLibrary.GeneratedSchemas.IxralioComponent.Primitive;
using Schema = ParseLibrary.Schema;

namespace WorkflowLibrary.Schemas
{
    public class IxralioComponentSchema : ISchemaMaker, IIxralioComponentToSystemSchema
    {
        /// <summary>
        /// The expression-bodied property calls ResourceReader.Read on every access rather than
        /// caching the text.
        /// </summary>
        public static string SchemaText => ResourceReader.Read("WorkflowLibrary.IxralioComponent.h-schema", typeof(IxralioComponentSchema).Assembly);
        
        public Schema Make()
        {
            var result = SystemSchema.ParseUserSchema(SchemaText, SchemaName);
            // Hooking Validate onto the root class runs the semantic checks below whenever a
            // document is validated against this schema.
            result.RootClass.Validator =Validate;
            
            return result;
        }

        public string SchemaName => "Ixralio Component";

        ISchemaController ISchemaMaker.Make()
        {
            // The controller receives both the parsed schema and the raw text it came from.
            return new SchemaController(Make(), SchemaText);
        }

        private static List<ValidationError> Validate(CompositeInstance root)
        {
            var model = IxralioComponent.Make(root);
            var tasks = model.Task;
            // These queries are deferred, so every check that enumerates them walks the tasks
            // again; tasks without a model or without types contribute nothing.
            var classesIncludingInlines = tasks.Where(t => t.Model_NullIfMissing?.Types_NullIfMissing != null)
                .SelectMany(t => t.Model_ThrowIfMissing.Types_ThrowIfMissing.Class, (t,c) => c);
            var enumDefsIncludingInlines = tasks.Where(t => t.Model_NullIfMissing?.Types_NullIfMissing != null)
                .SelectMany(t => t.Model_ThrowIfMissing.Types_ThrowIfMissing.EnumDef, (t, ed) => ed);
            // run_as is reserved because the converter emits its own run_as enum_def.
            var reservedTypeNames = new[] { "run_as" };

            ValidateClassesDoNotUseReservedTypeNames(classesIncludingInlines, reservedTypeNames);
            ValidateEnumDefsDoNotUseReservedTypeNames(enumDefsIncludingInlines, reservedTypeNames);

            // Tasks with no model skip the per-model checks; their names are still compared in
            // ValidateTaskNamesAreUnique.
            foreach (var t in tasks)
            {
                if (t.Model_NullIfMissing != null)
                {
                    ValidateFieldsHaveUniqueNames(t.Model_ThrowIfMissing.Field);
                    ValidateObjectFieldsMatchAClass(t.Model_ThrowIfMissing.Field_OfTypeObject, classesIncludingInlines);
                    ValidateEnumsMatchAnEnumDef(t.Model_ThrowIfMissing.Field_OfTypeEnum, enumDefsIncludingInlines);
                    ValidatModelInlineFieldsMatchAField(t.Model_ThrowIfMissing);
                }
            }
            ValidateTaskNamesAreUnique(tasks);

            ValidateClassNamesAreUniqueAndAreNotAlsoEnumDefNames(classesIncludingInlines, enumDefsIncludingInlines);
            ValidateEnumsDefItemsAreUnique(enumDefsIncludingInlines);

            foreach (var c in classesIncludingInlines)
            {
                ValidateBaseIsAClass(c, classesIncludingInlines);
                ValidateClassInlineFieldsMatchAField(c, classesIncludingInlines);
                ValidateFieldsHaveUniqueNamesWithinAClass(c, classesIncludingInlines);
                ValidateObjectFieldsMatchAClass(c, classesIncludingInlines);
                ValidateEnumsMatchAnEnumDef(c, enumDefsIncludingInlines);
            }

            // Problems are reported through AddError on tokens, so the returned list stays empty.
            return new List<ValidationError>();
        }

        private static void ValidateClassesDoNotUseReservedTypeNames(IEnumerable<Class> classes, string[] reservedTypeNames)
        {
            foreach (var c in classes)
            {
                
                if (c.Name_HasValue && reservedTypeNames.Contains(c.Name))
                {
                    // Name_HasValue is checked first, so a class without a name is not compared,
                    // and Get("name") has an entry to return.
                    c._Instance.Get("name").Token.AddError(ErrorNumber.Custom, $"{c.Name} cannot be used as it is a reserved type name.");
                }
            }
        }

        private static void ValidateEnumDefsDoNotUseReservedTypeNames(IEnumerable<EnumDef> enumDefs, string[] reservedTypeNames)
        {
            foreach (var ed in enumDefs)
            {
                if (ed.Name_HasValue && reservedTypeNames.Contains(ed.Name))
                {
                    ed._Instance.Get("name").Token.AddError(ErrorNumber.Custom, $"{ed.Name} cannot be used as it is a reserved type name.");
                }
            }
        }

        private static void ValidateTaskNamesAreUnique(IEnumerable<Task> tasks)
        {
            var dupes = tasks.DuplicatesBy(x => x.Name);
            foreach (var t in dupes)
            {

                // Find returns null when the task has no name entry, so Get is only called when a
                // token exists to mark.
                if (t._Instance.Find("name") != null)
                {
                    t._Instance.Get("name").Token.AddError(ErrorNumber.Custom, "Task names should be unique.");
                }
            }
        }

        private static void ValidateClassNamesAreUniqueAndAreNotAlsoEnumDefNames(
            IEnumerable<Class> classes,
            IEnumerable<EnumDef> enumDefs)
        {
            // Only classes with a name entry are considered, so Get always finds the token it asks
            // for.
            var classNameTokens = classes.Where(c => c._Instance.Find("name") != null).Select(c => c._Instance.Get("name").Token);

            var dupes = classNameTokens.DuplicatesBy(x => x.Text);
            dupes.ForEach(x => x.AddError(ErrorNumber.Custom, "Class names should be unique."));

            var enumDefNameTokens = enumDefs
                .Where(ed => ed._Instance.Find("name") != null).Select(ed => ed._Instance.Get("name").Token);
            // The cross join pairs every class name with every enum_def name; for class "Color"
            // and enum_def "Color" the enum_def token gets this error and the class token gets the
            // one below.
            var dupesClasses = 
                from c in classNameTokens 
                from e in enumDefNameTokens 
                where c.Text == e.Text 
                select e;
            dupesClasses.ForEach(x => x.AddError(ErrorNumber.Custom, "enum_def names should not be class names."));
            var dupesEnums = 
                from c in classNameTokens 
                from e in enumDefNameTokens 
                where c.Text == e.Text 
                select c;
            dupesEnums.ForEach(x => x.AddError(ErrorNumber.Custom, "class names should not be enum_def names."));
        }

        private static void ValidateBaseIsAClass(Class c, IEnumerable<Class> classes)
        {
            // A class with no base needs no check.
            if (string.IsNullOrEmpty(c.Base))
            {
                return;
            }

            if (c.Base == c.Name)
            {
                c._Instance.Get("base").Token.AddError(ErrorNumber.Custom, "Base class cannot be this class");
            }
            // A self-named base also matches itself here, so it gets only the first error, not
            // this one.
            if (!classes.Any(x => x.Name == c.Base))
            {
                c._Instance.Get("base").Token.AddError(ErrorNumber.Custom, "Base name should match the name of a class.");
            }
        }

        /// <summary>
        /// Walks the Base chain from c, keyed by class name and starting with c itself, so the
        /// result holds c and its reachable ancestors. The walk stops at a base name with no
        /// matching class, which ValidateBaseIsAClass reports. For A with base B and B with base A:
        /// A is added, B is found and added, then B's base A is already a key, so every collected
        /// class gets the cycle error on its base token.
        /// </summary>
        private static IEnumerable<Class> GetBases(Class c, IEnumerable<Class> classes)
        {
            var result = new Dictionary<string, Class>();
            result.Add(c.Name, c);
            while (!string.IsNullOrEmpty(c.Base))
            {
                var @base = classes.FirstOrDefault(x => x.Name == c.Base);
                if (@base == null)
                {
                    break;
                }
                if (result.ContainsKey(c.Base))
                {
                    result.Values.ForEach(x => x._Instance.Get("base").Token.AddError(ErrorNumber.Custom, "Inheritance cycle. A class cannot derive from itself."));
                    break;
                }
                result.Add(c.Base, @base);
                c = @base;
            }

            return result.Values;
        }

        private static void ValidateFieldsHaveUniqueNamesWithinAClass(Class c, IEnumerable<Class> classes)
        {
            // Fields inherited through the base chain are included, so a subclass cannot reuse a
            // field name from any ancestor.
            var allFields = GetBases(c, classes).SelectMany(b => b.Field, (b,f) => f);

            ValidateFieldsHaveUniqueNames(allFields);   
        }

        private static void ValidateFieldsHaveUniqueNames(IEnumerable<Field> fields)
        {
            // Picks the token that names each field: primitives use name, object and enum fields
            // use name when set and otherwise fall back to class_name or enum_def_name. An unnamed
            // object field of class Address therefore competes under "Address".
            var nameTokens =
                fields.Select(f => new {f, primitive = f as Primitive})
                    .Where(a => a.primitive != null)
                    .Where(a => a.f._Instance.Find("name") != null)
                    .Select(a => a.f._Instance.Get("name").Token)
                    .Concat(fields.Select(f => new { f, obj = f as Object })
                        .Where(a => a.obj != null)
                        .Select(a => new { a, instanceWithName = !string.IsNullOrEmpty(a.obj.Name) ? "name" : "class_name" })
                        .Where(a => a.a.f._Instance.Find(a.instanceWithName) != null)
                        .Select(a => a.a.f._Instance.Get(a.instanceWithName).Token))
                    .Concat(fields.Select(f => new {f, e = f as WorkflowLibrary.GeneratedSchemas.IxralioComponent.Enum })
                        .Where(a => a.e != null)
                        .Select(a => new { a, instanceWithName = !string.IsNullOrEmpty(a.e.Name) ? "name" : "enum_def_name" })
                        .Where(a => a.a.f._Instance.Find(a.instanceWithName) != null)
                        .Select(a => a.a.f._Instance.Get(a.instanceWithName).Token));

            var dupes = nameTokens.DuplicatesBy(x => x.Text);
            dupes.ForEach(x => x.AddError(ErrorNumber.Custom, "Fields within a class should have unique names."));
        }

        private static void ValidatModelInlineFieldsMatchAField(Model model)
        {
            // Inline fields lacking a field_name entry are skipped.
            var inlineTokens = model.InlineField
                .Where(f => f._Instance.Find("field_name") != null)
                .Select(f => f._Instance.Get("field_name").Token);

            // An inline field must name a primitive field or an enum field, whose effective name
            // is name or else enum_def_name; object fields never satisfy it.
            var mismatchedInlines = inlineTokens.Where(inline => 
                !model.Field_OfTypePrimitive.Any(f => f.Name == inline.Text)
                && !model.Field_OfTypeEnum.Any(f => (!string.IsNullOrEmpty(f.Name) ? f.Name : f.EnumDefName) == inline.Text));
            mismatchedInlines.ForEach(x => x.AddError(ErrorNumber.Custom, "inline_field names should match the name of a primitive or enum field within this class."));
        }

        private static void ValidateClassInlineFieldsMatchAField(Class c, IEnumerable<Class> classes)
        {
            var inlines =
                c.Inline_OfTypeInlineField
                    .Where(f => f._Instance.Find("field_name") != null)
                    .Select(f => f._Instance.Get("field_name").Token);
            var mismatchedInlines = 
                inlines.Where(inline => !GetBases(c, classes).Any(b => b.Field_OfTypePrimitive.Any(f => f.Name == inline.Text)
                            || b.Field_OfTypeEnum.Any(f => (!string.IsNullOrEmpty(f.Name) ? f.Name : f.EnumDefName) == inline.Text)));
            mismatchedInlines.ForEach(x => x.AddError(ErrorNumber.Custom, "inline_field names should match the name of a primitive or enum field within this class."));
        }

        private static void ValidateObjectFieldsMatchAClass(Class c, IEnumerable<Class> classes)
        {
            ValidateObjectFieldsMatchAClass(c.Field_OfTypeObject, classes);
        }

        private static void ValidateObjectFieldsMatchAClass(IEnumerable<Object> objectFields, IEnumerable<Class> classes)
        {
            // Only the class_name token is compared; the field's own name plays no part.
            var partialFieldClassName = objectFields
                .Where(f => f._Instance.Find("class_name") != null)
                .Select(f => f._Instance.Get("class_name").Token);
            var mismatches = partialFieldClassName
                .Where(obj => !classes.Any(x => x.Name == obj.Text));
            mismatches.ForEach(x => x.AddError(ErrorNumber.Custom, "field's class_name should match the name of a class."));
        }

        /// <summary>
        /// Class overload delegates to the shared check on the class's enum fields.
        /// </summary>
        private static void ValidateEnumsMatchAnEnumDef(Class c, IEnumerable<EnumDef> enumDefs)
        {
            ValidateEnumsMatchAnEnumDef(c.Field_OfTypeEnum, enumDefs);
        }

        private static void ValidateEnumsMatchAnEnumDef(
                                IEnumerable<WorkflowLibrary.GeneratedSchemas.IxralioComponent.Enum> enumFields, 
                                IEnumerable<EnumDef> enumDefs)
        {
            var partialFieldEnumDefName = enumFields
                .Where(f => f._Instance.Find("enum_def_name") != null)
                .Select(f => f._Instance.Get("enum_def_name").Token);
            // run_as is exempt because it is a reserved name never declared as an enum_def, yet
            // the converter supplies it.
            var mismatches = 
                partialFieldEnumDefName
                    .Where(e => e.Text != "run_as")
                    .Where(e => !enumDefs.Any(x => x.Name == e.Text));
            mismatches.ForEach(x => x.AddError(ErrorNumber.Custom, "enum's enum_def_name should match the name of an enum_def."));

            // Defaults are checked only when the referenced enum_def exists; a missing enum_def is
            // already reported above. run_as finds no enum_def here, so its default is checked
            // separately below.
            var mismatchedDefault = 
                from f in enumFields
                where f.Default_HasValue
                let ed = enumDefs.FirstOrDefault(x => x.Name == f.EnumDefName)
                where ed != null
                where !ed.Item.Any(i => i.Item == f.Default)
                select f._Instance.Get("default").Token;
            mismatchedDefault.ForEach(x => x.AddError(ErrorNumber.Custom, "enum's default should match one of the enum_def's items."));

            // Only the first field named run_as is examined.
            var runAs = enumFields.FirstOrDefault(f => WorkflowLibrary.GeneratedSchemas.IxralioComponent.Extensions.IxralioComponentExtensions.GetName(f) == "run_as");
            if (runAs != null && runAs.Default_HasValue)
            {
                var runAsPossibles = new[] {"user", "system"};
                if (!runAsPossibles.Contains(runAs.Default))
                {
                    runAs._Instance.Get("default").Token.AddError(ErrorNumber.Custom, "run_as default should be one of: " + string.Join(", ", runAsPossibles) + ".");
                }
            }
        }

        private static void ValidateEnumsDefItemsAreUnique(IEnumerable<EnumDef> enumDefs)
        {
            // enum_defs sharing a name are grouped so their items are compared as one merged set;
            // two "Size" enum_defs each listing item S produce duplicates within that group.
            var enumDefsByName = enumDefs.GroupBy(e => e.Name);
            foreach (var eds in enumDefsByName)
            {
                var dupes = eds.SelectMany(e => e.Item, (e,item) => item).DuplicatesBy(x => x.Item);
                var itemTokens = dupes.Where(i => i._Instance.Find("item") != null)
                                      .Select(i => i._Instance.Get("item").Token);
                itemTokens.ForEach(x => x.AddError(ErrorNumber.Custom, "items within an enum_def must be unique. (There may be multiple enum_defs with the same name where all the items get merged together)"));
            }
        }

        string IIxralioComponentToSystemSchema.ConvertIxralioComponentModelToSystemSchemaText(Model optionalModel, string taskName, bool prefixTaskNameOnTypes)
        {
            // Member fields and inline fields are written at indent 1 under the class line;
            // enum_defs and classes at indent 0, so they become top-level types.
            var sb = new IndentStringBuilder();
            sb.AppendLine($"class {taskName}");

            if (optionalModel != null)
            {
                // Fields, inline fields, hidden and types are read from a clone, so prefixing
                // never changes optionalModel.
                var clone = optionalModel.Clone();
                clone.Field.ForEach(x =>
                {
                    if (prefixTaskNameOnTypes)
                    {
                        // Fields are renamed only on the clone, so their types point at the
                        // prefixed type names written below.
                        PrefixTaskNameOnField(taskName, x);
                    }
                    sb.Append(x.ToStringWithFieldName(1));
                });
                clone.InlineField.ForEach(x =>
                {
                    sb.Append(x.ToStringWithFieldName(1));
                });
                if (clone.Hidden)
                {
                    sb.Indent.AppendLine("hidden");
                }
                if (clone.Types_NullIfMissing != null)
                {
                    // Types are cloned again before renaming, so the names written here do not
                    // flow back into clone or optionalModel.
                    var types = clone.Types_ThrowIfMissing.Clone();
                    types.EnumDef.ForEach(x =>
                    {
                        if (prefixTaskNameOnTypes)
                        {
                            // Task "Send" and enum_def "Size" give "Send_Size", which matches the
                            // enum_def_name PrefixTaskNameOnField writes into fields referring to
                            // it.
                            x.Name = $"{taskName}_{x.Name}";
                        }
                        sb.AppendLine(x.ToStringWithFieldName(0));
                    });
                    types.Class.ForEach(x =>
                    {
                        if (prefixTaskNameOnTypes)
                        {
                            x.Name = $"{taskName}_{x.Name}";
                        }
                        if (prefixTaskNameOnTypes)
                        {
                            // Class fields are prefixed too, so references between types inside
                            // these classes stay consistent.
                            x.Field.ForEach(f => PrefixTaskNameOnField(taskName, f));
                        }
                        sb.AppendLine(x.ToStringWithFieldName(0));
                    });
                }

                // The check reads optionalModel, whose field names are unprefixed, so run_as is
                // still found when prefixing is on.
                if (optionalModel != null && optionalModel.Field_OfTypeEnum.Any(x => WorkflowLibrary.GeneratedSchemas.IxralioComponent.Extensions.IxralioComponentExtensions.GetName(x) == "run_as"))
                {
                    // With prefixing, an unnamed enum field of enum_def run_as becomes field
                    // run_as with enum_def_name Send_run_as, matching the "enum_def Send_run_as"
                    // written here.
                    sb.AppendLine($@"
enum_def {(prefixTaskNameOnTypes ? taskName + "_" : "")}run_as
    item user
    item system
");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// When the field has no name, it first takes the unprefixed type name, so the field's name
        /// stays the same once the type reference is prefixed. An object of class Address under
        /// task "Send" becomes field Address of class Send_Address.
        /// </summary>
        private static void PrefixTaskNameOnField(string taskName, Field x)
        {
            if (x is Object)
            {
                var f = (Object)x;
                if (string.IsNullOrEmpty(f.Name))
                {
                    f.Name = f.ClassName;
                }
                f.ClassName = $"{taskName}_{f.ClassName}";
            }
            // Both tests run; a field matching only one of them is changed by just that branch.
            if (x is Enum)
            {
                var f = (Enum)x;
                if (string.IsNullOrEmpty(f.Name))
                {
                    f.Name = f.EnumDefName;
                }
                f.EnumDefName = $"{taskName}_{f.EnumDefName}";
            }
        }

        GeneratedSchema IIxralioComponentToSystemSchema.ConvertIxralioComponentModelToSystemSchema(Model optionalModel, string className, bool prefixTaskNameOnTypes)
        {
            var schemaText = ((IIxralioComponentToSystemSchema)this).ConvertIxralioComponentModelToSystemSchemaText(optionalModel, className, prefixTaskNameOnTypes);
            // Round-trips through text: the model is rendered as schema source and parsed back
            // into a GeneratedSchema.
            return GeneratedSchema.CreateFromText(schemaText);
        }
    }
}
