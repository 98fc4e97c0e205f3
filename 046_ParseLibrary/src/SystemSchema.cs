/*
 * Defines the schema language itself and turns schema text into a Schema object model. Make builds
 * the built-in meta-schema: the classes a schema document may contain, such as class, field kinds,
 * enum_def and type_list. Parser checks and parses the text against it, and the validator
 * callbacks below are wired in to check names, defaults and references. ParseUserSchema then walks
 * the resulting instance tree through ParseClass, ParseField, ParseEnumDef and ParseTypeList to
 * fill a Schema. Include directives run during parsing: each included file is parsed with a fresh
 * meta-schema and merged into the including tree. The parsed include is kept for a short time in a
 * static cache that all callers share.
 */
using ParseLibrary.Extensions;
using ParseLibrary.GeneratedSchemas;
using ParseLibrary.SchemaBuilder;
using ParseLibrary.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using DateTime = System.DateTime;
using Date = ParseLibrary.Utilities.Date;
using Time = ParseLibrary.Utilities.Time;


namespace ParseLibrary {
  /// <summary>
  /// Stateless apart from the static include cache at the bottom; every entry point calls Make to
  /// get its own fresh meta-schema, so no Schema object is shared between calls.
  /// </summary>
  public class SystemSchema {
    /// <summary>
    /// Produces a generated description of the meta-schema itself, with no schema text involved: it
    /// wraps the meta-schema's RootClass in a synthetic top-level field and an empty instance of
    /// that field, and hands that to GeneratedSchema.Make.
    /// </summary>
    public static GeneratedSchema CreateGeneratedSchema() {
      var schema = Make();
      var root = schema.RootClass;
      // Min and max of 1 declare that a document has exactly one root instance, named after the
      // root class in both name arguments.
      var systemSchemaInstance = new CompositeField(root, root.Name, root.Name) { MaxInstances = 1, MinInstances = 1 };
      var instance = new CompositeInstance(systemSchemaInstance);
      // The instance is tied to the root class explicitly, since it is created here rather than
      // produced by the parser.
      instance.OfSpecificClass = root;

      return GeneratedSchema.Make(instance);
    }

    /// <summary>
    /// Parses schema text against the meta-schema and generates from the resulting tree. No file
    /// resolver is passed, so any include in the text is found only through ResolveInclude, which
    /// tries the file system and then embedded resources.
    /// </summary>
    public static GeneratedSchema CreateGeneratedSchemaFromText(string text, string optionalFileName) {
      var instance = Parser.Parse(text, optionalFileName, Make());

      return GeneratedSchema.Make(instance);
    }

    /// <summary>
    /// Matches the default name parameter of Make.
    /// </summary>
    public static string SchemaName => "Schema";

    /// <summary>
    /// Works in two passes. First the parser builds an instance tree from the text, running
    /// validators and merging include directives as it goes. Then each top-level child is
    /// dispatched on its field name to the matching Parse* method, which adds to the same Schema.
    /// The schema is named optionalSchemaName if given, otherwise optionalFileName; with both null
    /// the name is null.
    /// </summary>
    public static Schema ParseUserSchema(string schemaText, string optionalSchemaName = null, string optionalFileName = null, ResolveFileDelegate optionalFileResolver = null) {
      var schemaInstance = Parser.Parse(schemaText, optionalFileName, Make(optionalFileResolver:optionalFileResolver));
      var schema = new Schema(optionalSchemaName ?? optionalFileName);
      // Children are handled in document order, so a partial class or repeated enum_def is merged
      // into whichever definition of that name came first.
      foreach (var classInstance in schemaInstance.Children) {
        if (classInstance.Field.Name == "class") {
          ParseClass((CompositeInstance)classInstance, schema);
        }
        else if (classInstance.Field.Name == "enum_def") {
          ParseEnumDef((CompositeInstance)classInstance, schema);
        }
        else if (classInstance.Field.Name == "type_list") {
          ParseTypeList((CompositeInstance)classInstance, schema);
        }
        else if (classInstance.Field.Name != "attribute" && classInstance.Field.Name != "include") {
          throw new ApplicationException("Unexpected field named: " + classInstance.Field.Name);
        }
      }

      return schema;
    }

    /// <summary>
    /// Repeated enum_defs with the same name add to one EnumDef. The description is taken only from
    /// the definition that creates it, while attributes and items from every definition are
    /// appended.
    /// </summary>
    static void ParseEnumDef(CompositeInstance enumDefInstance, Schema schema) {
      var name = enumDefInstance.GetSymbol("name");
      EnumDef enumDef;
      // An existing entry with this name is reused, so its description is not overwritten.
      if (schema.EnumDefs.TryGetValue(name, out enumDef)) {
        // enum_def already exists, this must be a partial class
      }
      else {
        enumDef = SchemaBuilder.SchemaBuilder.AddEnumDef(schema, name);
        enumDef.Description = enumDefInstance.GetString("description");
      }

      foreach (var attrib in enumDefInstance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute")) {
        // The dictionary indexer means a later attribute with the same name replaces an earlier
        // value rather than failing.
        enumDef.Attributes[attrib.GetSymbol("name")] = attrib.GetString("value");
      }

      // Items are added in document order. Each item's own "item" symbol gives its name, and its
      // description is always applied.
      foreach (var itemInstance in enumDefInstance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "item")) {
        var newItem = EnumDefBuilder.AddItem(enumDef, itemInstance.GetSymbol("item"));
        EnumItemBuilder.Describe(newItem, itemInstance.GetString("description"));
        // The label is assigned only when written, so an item without one keeps OptionalLabel
        // unset rather than taking whatever default GetString would return.
        if (itemInstance.Find("label") != null)
          newItem.OptionalLabel = itemInstance.GetString("label");

        foreach (var attrib in itemInstance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute")) {
          newItem.Attributes[attrib.GetSymbol("name")] = attrib.GetString("value");
        }
      }
    }

    /// <summary>
    /// Type lists are looked up in schema.Classes, the same dictionary classes use. A second
    /// type_list of the same name therefore merges into the first, with its description ignored and
    /// its attributes and items appended.
    /// </summary>
    static void ParseTypeList(CompositeInstance typeListInstance, Schema schema) {
      var name = typeListInstance.GetSymbol("name");
      TypeList newTypeList;
      Klass existingClass;
      // If the existing entry with this name is an ordinary class rather than a TypeList, the cast
      // in the else branch throws InvalidCastException.
      if (!schema.Classes.TryGetValue(name, out existingClass)) {
        newTypeList = SchemaBuilder.SchemaBuilder.AddTypeList(schema, name);
        newTypeList.Description = typeListInstance.GetString("description");
      }
      else {
        // typeList with that name already exists, this must be a partial class
        newTypeList = (TypeList)existingClass;
      }

      foreach (var attrib in typeListInstance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute")) {
        newTypeList.Attributes[attrib.GetSymbol("name")] = attrib.GetString("value");
      }

      foreach (var itemInstance in typeListInstance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "item")) {
        // Only the class names are recorded here; ValidateIsClassOrTypeListName checks that each
        // one exists while the text is parsed.
        newTypeList.AddItem(itemInstance.GetSymbol("item"));
      }
    }

    /// <summary>
    /// Builds or extends one Klass from a class instance. Class-level flags are read only when the
    /// Klass is created. Fields, inline entries, attributes and unique constraints from every
    /// definition are then appended to it.
    /// </summary>
    static void ParseClass(CompositeInstance klassInstance, Schema schema) {
      var name = klassInstance.GetSymbol("name");
      var baseName = klassInstance.GetSymbol("base");
      var isPartial = klassInstance.GetBool("partial");

      Klass newClass = null;
      // A lookup happens only when this definition says partial. It then merges into any class
      // already added under that name, whether or not the earlier definition was itself marked
      // partial. A non-partial definition always goes to AddClass.
      if (isPartial) 
        schema.Classes.TryGetValue(name, out newClass);

      // Reached both for non-partial classes and for the first partial definition of a name.
      // abstract, ordered, description, auto_indent and hidden are therefore taken from that first
      // definition only.
      if (newClass == null) {
        newClass = SchemaBuilder.SchemaBuilder.AddClass(schema, name, baseName);
        newClass.IsAbstract = klassInstance.GetBool("abstract");
        newClass.IsOrdered = klassInstance.GetBool("ordered");
        newClass.Description = klassInstance.GetString("description");
        newClass.IsAutoIndent = klassInstance.GetBool("auto_indent");
        newClass.IsHidden = klassInstance.GetBool("hidden");
        newClass.IsPartial = isPartial;
      }

      // parse fields
      foreach (var fieldInstance in klassInstance.Children.Where((Instance x) => x.Field.Name == "field")) {
        // Each child under the "field" name is a concrete field kind such as string, int or one;
        // ParseField chooses the handling by that kind.
        ParseField((CompositeInstance)fieldInstance, newClass);
      }
      // An inline entry is either an inline_field, which names an existing field, or an
      // inline_text, which carries literal text; other concrete kinds are passed over. Order is
      // kept, since inline values are matched by position.
      foreach (var inlineInstance in klassInstance.Children.OfType<CompositeInstance>().Where(x=>x.Field.Name == "inline")) {
        if (inlineInstance.OfSpecificClass.Name == "inline_field") {
          KlassBuilder.AddInlineField(newClass, inlineInstance.GetSymbol("field_name"));
        }
        else if (inlineInstance.OfSpecificClass.Name == "inline_text") {
          KlassBuilder.AddInlineText(newClass, inlineInstance.GetString("text"));
        }
      }
      foreach (var attrib in klassInstance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute")) {
        // As with enum_def attributes, a repeated attribute name overwrites the earlier value.
        newClass.Attributes[attrib.GetSymbol("name")] = attrib.GetString("value");
      }
      // Each unique block becomes its own Unique, listing the field names in the order written.
      // Its children are field_name instances stored under the field name "field", which is why
      // the filter tests "field".
      foreach (var uniqueInstance in klassInstance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "unique")) {
        var unique = new Unique(newClass);
        foreach (var fieldNameInstance in uniqueInstance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "field")) {
          var fieldName = fieldNameInstance.GetSymbol("name");
          unique.FieldNames.Add(fieldName);
        }
        newClass.Uniques.Add(unique);
      }
    }

    /// <summary>
    /// Turns one field instance into a schema Field on klass. The concrete meta-schema class, for
    /// example "int" or "optional", chooses the builder call. The shared steps after the switch
    /// then set requiredness, references, default flag, description, label, hidden and attributes.
    /// hasDefault records whether "default" was written at all, which is separate from what the
    /// default's value is.
    /// </summary>
    static void ParseField(CompositeInstance field, Klass klass) {
      Field newField = null;
      var hasDefault = field.Find("default") != null;
      switch (field.OfSpecificClass.Name) {
        case "string": {
          var stringField = KlassBuilder.AddString(
              klass,
              field.GetSymbol("name"),
              field.GetString("default"));
          // Set only when a pattern instance is present; the cast yields null when it is absent.
          var pattern = field["pattern"] as StringInstance;
          if (pattern != null)
            stringField.Pattern = pattern.StringValue;
          newField = stringField;
          break;
        }
        case "symbol": {
          var symbolField = KlassBuilder.AddSymbol(
              klass,
              field.GetSymbol("name"),
              field.GetSymbol("default"));
          // Copied as read; ValidateSymbolDefault separately rejects combining it with an explicit
          // default.
          symbolField.DefaultWithNewGuid = field.GetBool("default_with_new_guid");
          newField = symbolField;
          break;
        }
        case "bool": {
          var boolField = KlassBuilder.AddBool(
              klass,
              field.GetSymbol("name"),
              field.GetBool("default"));
          newField = boolField;
          break;
        }
        case "int": {
          var intField = KlassBuilder.AddInt(
              klass,
              field.GetSymbol("name"),
              field.GetInt("default"));
          // The minimum and maximum limits are applied only when those instances exist. This keeps
          // the meta-schema's zero defaults for minimum and maximum from becoming real limits when
          // they are left out.
          var minInstance = field["minimum"] as IntInstance;
          if (minInstance != null) {
            intField.MinimumValue = minInstance.IntValue;
          }
          var maxInstance = field["maximum"] as IntInstance;
          if (maxInstance != null) {
            intField.MaximumValue = maxInstance.IntValue;
          }
          newField = intField;
          break;
        }
        case "big_int": {
          var bigIntField = KlassBuilder.AddBigInt(
              klass,
              field.GetSymbol("name"),
              field.GetBigInt("default"));
          // Same pattern as int, using BigInteger limits.
          var minInstance = field["minimum"] as BigIntInstance;
          if (minInstance != null) {
            bigIntField.MinimumValue = minInstance.BigIntValue;
          }
          var maxInstance = field["maximum"] as BigIntInstance;
          if (maxInstance != null) {
            bigIntField.MaximumValue = maxInstance.BigIntValue;
          }
          newField = bigIntField;
          break;
        }
        case "date_time": {
          var dateTimeField = KlassBuilder.AddDateTime(
              klass,
              field.GetSymbol("name"),
              field.GetDateTime("default"));
          newField = dateTimeField;
          break;
        }
        case "date": {
            var dateField = KlassBuilder.AddDate(
                klass,
                field.GetSymbol("name"),
                field.GetDate("default"));
            newField = dateField;
            break;
          }
        case "time": {
            var timeField = KlassBuilder.AddTime(
                klass,
                field.GetSymbol("name"),
                field.GetTime("default"));
            newField = timeField;
            break;
          }
        case "enum":
          {
            var enumDefName = field.GetSymbol("enum_def_name");
            // The field name falls back to the enum_def name. For example, "enum colour" with no
            // name gives a field called colour that uses enum_def colour.
            var enumFieldName = field.GetSymbolOverrideDefault("name", enumDefName);
            var enumField = KlassBuilder.AddEnum(
                klass,
                enumDefName,
                enumFieldName,
                field.GetSymbol("default"));
            newField = enumField;
            break;
          }

        // object types
        case "many":
        case "one":
        case "optional":
        case "one_or_more":
          {
            var className = field.GetSymbol("class_name");
            var fieldName0 = field.GetSymbolOverrideDefault("name", className);
            var objectField = new CompositeField(klass, className, fieldName0);
            newField = objectField;
            if (field.OfSpecificClass.Name == "one") {
              objectField.MaxInstances = 1;
              objectField.MinInstances = 1;
            }
            else if (field.OfSpecificClass.Name == "many") {
              objectField.MaxInstances = -1;
              objectField.MinInstances = 0;
            }
            else if (field.OfSpecificClass.Name == "optional") {
              objectField.MaxInstances = 1;
              objectField.MinInstances = 0;
            }
            else if (field.OfSpecificClass.Name == "one_or_more") {
              objectField.MaxInstances = -1;
              objectField.MinInstances = 1;
            }
            else {
              throw new ApplicationException("Unexpected multiplicity: " + field.OfSpecificClass.Name);
            }
            // Object fields are constructed directly and attached with AddField, unlike the
            // primitive kinds, which the KlassBuilder calls attach.
            klass.AddField(objectField);
            break;
          }
        default:
          // Reached for any concrete field kind not listed above, for example if the meta-schema
          // in Make gains a new field class without a matching case.
          throw new ApplicationException("Unexpected specific instance type: " + field.OfSpecificClass.Name);
      }

      // Required is 1 for required and 0 for optional. An explicit required or optional wins,
      // using its written value. Otherwise a field with a default is optional and one without is
      // required. For example, "int count default 5" gives 0, "int count" gives 1, "required
      // false" gives 0 and "optional false" gives 1. If both are written, required is checked
      // first. Object fields take their requiredness from MinInstances instead.
      if (newField is PrimitiveField || newField is EnumField) {
        if (field.Find("required") != null) {
          FieldBuilder.Required(newField, field.GetBoolOverrideDefault("required", !hasDefault) ? 1 : 0);
        }
        else if (field.Find("optional") != null) {
          FieldBuilder.Required(newField, field.GetBoolOverrideDefault("optional", hasDefault) ? 0 : 1);
        }
        else {
          FieldBuilder.Required(newField, hasDefault ? 0 : 1);
        }
      }

      if (newField is PrimitiveField) {
        // Only primitive fields can carry a reference; enum and object fields never reach
        // ParseReferences.
        ParseReferences((PrimitiveField)newField, field);
      }

      // Set after the switch for every kind, object fields included, since the builders only
      // received the default value.
      newField.HasDefault = hasDefault;

      FieldBuilder.Describe(newField, field.GetString("description"));
      // Assigned only when written, the same as enum item labels.
      if (field.Find("label") != null)
        newField.OptionalLabel = field.GetString("label");
      newField.IsHidden = field.GetBool("hidden");
      // Last attribute with a given name wins.
      foreach (var attrib in field.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute")) {
        newField.Attributes[attrib.GetSymbol("name")] = attrib.GetString("value");
      }
    }

    /// <summary>
    /// Copies an optional reference block onto the field. The concrete reference kind sets the
    /// allowed count: references_one is Min 1 and Max 1, references_one_or_more is Min 1 and Max
    /// -1, and references_many is Min 0 and Max -1.
    /// </summary>
    static void ParseReferences(PrimitiveField newField, CompositeInstance field) {
      var reference = field.Find("reference");
      // A field with no reference block keeps whatever Reference value it already had.
      if (reference == null)
        return;
      var refInstance = (CompositeInstance)reference;

      newField.Reference = new Reference {
        PathToObject = refInstance.GetString("path_to_target"),
        FieldOfObject = (Symbol)refInstance.GetSymbol("field_of_target"),
        Min = refInstance.OfSpecificClass.Name == ("references_one") || refInstance.OfSpecificClass.Name == ("references_one_or_more") ? 1 : 0,
        Max = refInstance.OfSpecificClass.Name == ("references_one") ? 1 : -1
      };
    }

    /// <summary>
    /// Reads the embedded resource with this name from this class's assembly, on every access of
    /// the property.
    /// </summary>
    public static string SchemaText => ResourceReader.Read("ParseLibrary.SystemSchema.h-schema", typeof(SystemSchema).Assembly);

    /// <summary>
    /// Builds a new meta-schema on each call. The resolver is captured by the include directive's
    /// delegate, so includes found while parsing with this meta-schema use it, and
    /// ExecuteIncludeDirective passes it on to nested parses.
    /// </summary>
    public static Schema Make(string name = "Schema", ResolveFileDelegate optionalFileResolver = null) {
      // Reads inside out. The innermost call is AddClass(new Schema(name), "schema", ""). Each
      // enclosing builder call takes the value returned by the one inside it, so the argument
      // lists below run in build order. That order is the schema class, then include, class,
      // type_list, type_list_item, attribute, inline kinds, unique, field_name, the field
      // hierarchy, enum_def and enum_def_item. Adding a step means putting a wrapping call at the
      // top and its arguments at the matching depth below; the two halves must stay paired.
      var result = 
      KlassBuilder.End(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddString(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddString(
      FieldBuilder.End(
      FieldBuilder.Required(
      FieldBuilder.Describe(
      KlassBuilder.AddSymbol(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.AutoIndent(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddString(
      FieldBuilder.End(
      FieldBuilder.Describe(
      FieldBuilder.Required(
      KlassBuilder.AddSymbol(
      KlassBuilder.Describe(
      KlassBuilder.Validation(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddSymbol(
      FieldBuilder.End(
      FieldBuilder.Describe(
      FieldBuilder.Validation(
      FieldBuilder.Required(
      KlassBuilder.AddSymbol(
      FieldBuilder.End(
      FieldBuilder.Validation(
      KlassBuilder.AddSymbol(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddSymbol(
      FieldBuilder.End(
      FieldBuilder.Validation(
      FieldBuilder.Describe(
      FieldBuilder.Required(
      KlassBuilder.AddSymbol(
      KlassBuilder.Abstract(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddBool(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.Describe(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddTime(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.Describe(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddDate(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.Describe(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddDateTime(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddBigInt(
      FieldBuilder.End(
      KlassBuilder.AddBigInt(
      FieldBuilder.End(
      KlassBuilder.AddBigInt(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddInt(
      FieldBuilder.End(
      KlassBuilder.AddInt(
      FieldBuilder.End(
      KlassBuilder.AddInt(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      KlassBuilder.AddSymbol(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddString(
      FieldBuilder.End(
      KlassBuilder.AddString(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      FieldBuilder.Required(
      KlassBuilder.AddSymbol(
      FieldBuilder.End(
      FieldBuilder.Required(
      KlassBuilder.AddString(
      KlassBuilder.Abstract(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddOne(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      FieldBuilder.Required(
      KlassBuilder.AddSymbol(
      KlassBuilder.Abstract(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      KlassBuilder.Abstract(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddString(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddString(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddSymbol(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Describe(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      FieldBuilder.Required(
      KlassBuilder.AddString(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Describe(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      FieldBuilder.Required(
      FieldBuilder.Validation(
      KlassBuilder.AddSymbol(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Abstract(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddString(
      FieldBuilder.End(
      FieldBuilder.Required(
      KlassBuilder.AddSymbol(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      FieldBuilder.Required(
      FieldBuilder.Validation(
      FieldBuilder.Describe(
      KlassBuilder.AddSymbol(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.AutoIndent(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddString(
      FieldBuilder.End(
      FieldBuilder.Describe(
      FieldBuilder.Validation(
      FieldBuilder.Required(
      KlassBuilder.AddSymbol(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.Validation(
      KlassBuilder.AutoIndent(
      KlassBuilder.AddInlineField(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddBool(
      FieldBuilder.End(
      FieldBuilder.Describe(
      KlassBuilder.AddString(
      FieldBuilder.End(
      FieldBuilder.Describe(
      FieldBuilder.Validation(
      KlassBuilder.AddSymbol(
      FieldBuilder.End(
      FieldBuilder.Describe(
      FieldBuilder.Validation(
      FieldBuilder.Required(
      KlassBuilder.AddSymbol(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      KlassBuilder.DirectiveExecutor(
      KlassBuilder.AddInlineField(
      FieldBuilder.End(
      FieldBuilder.Describe(
      FieldBuilder.Required(
      KlassBuilder.AddString(
      KlassBuilder.Describe(
      SchemaBuilder.SchemaBuilder.AddClass(
      KlassBuilder.End(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      FieldBuilder.End(
      KlassBuilder.AddMany(
      SchemaBuilder.SchemaBuilder.AddClass(
        new Schema(name)
        , "schema", "")
        , "include"))
        , "class"))
        , "enum_def"))
        , "type_list"))
        , "attribute")))
        // include
        , "include", "")
        , "Include the types from another schema file here")
        , "file_name", "")
        , 1)
        , "Absolute or relative path to another schema file that should be included."))
        , "file_name")
        , new ExecuteDirectiveDelegate((CompositeInstance ci, Parser p) => { ExecuteIncludeDirective(ci, p, optionalFileResolver); })))
        // class
        , "class", "")
        , "A class is a user defined type. It consists of a number of data fields and should have a unique name.")
        , "name", "")
        , 1)
        , new ValidateInstanceDelegate(ValidateClassName))
        , "A unique name for this class").AddAttribute("highlight", "true"))
        , "base", "")
        , new ValidateInstanceDelegate(ValidateIsAnotherClassName))
        , "The name of a class that this class should inherit from. This class will inherit all of the fields from the base class."))
        , "description", "")
        , "A description of the purpose of this class."))
        , "abstract", false)
        , "This class can only to be used as a base class. It doesn't make sense for it to be used directly within a document. Classes derived from it may however be used."))
        , "ordered", false)
        , "When this class is used in a document, the fields in the document must be placed in the same order as they appear in this class."))
        , "hidden", false)
        , "The class won't be shown in the list in auto-complete suggestions."))
        , "partial", false)
        , "Allow further classes to be defined with the same name. Duplicate definitions (all marked as partial) will be merged into one class containing all of the fields."))
        , "auto_indent", false)
        , "When pressing Return after beginning a class of this type, the cursor will automatically indent so the author can type indented fields."))
        , "field")
        , "All of the fields that make up this class."))
        , "inline")
        , "In a document fields are ordinarily typed out as name/value pairs that are indented under the class they belong to. Inline fields can instead be placed immediately after the class name. The names of inline fields doesn't need to be give because the position of the fields is used to determine which is which.\r\n\r\nExample schema fragment:\r\n    class person\r\n        string name\r\n        int age\r\n        inline_field name\r\n\r\nExample document:\r\n    person \"Bob\"    # The 'name' field is marked as being inline so \"Bob\" can be placed immediately after and on the same line as 'person'.\r\n        age 23      # The 'age' field is not inline, so it must be indented and the name of the field must be included."))
        , "unique"))
        , "attribute"))
        , "name")
        , "base"))
        , new ValidateCompositeInstanceDelegate(ValidateClass)))
        // type_list
        , "type_list", "")
        , "A collection of class names. A type_list can be used to help validate a document to ensure that in a particular context only types from the type list are used.")
        , "name", "")
        , 1)
        , new ValidateInstanceDelegate(ValidateTypeListName))
        , "A unique name for this type_list.").AddAttribute("highlight", "true"))
        , "description", "")
        , "Hint text that will explain to the user of this schema what the purpose of this type_list is. The text you are reading now is exactly such a description for the description field!"))
        , "type_list_item", "item"))
        , "attribute"))
        , "name")))
        // type_list_item
        , "type_list_item", "")
        , "item", "")
        , "The name of a class to include in this list")
        , new ValidateInstanceDelegate(ValidateIsClassOrTypeListName))
        , 1))
        , "item"))
        // attribute
        , "attribute", "")
        , "A name value pair which can be attached to any element in a schema. It is used to associate additional meta data along with a schema element.")
        , "name", "")
        , 1))
        , "value", ""))
        , "name")
        , "value"))
        // inline
        , "inline", "")))
        , "inline_field", "inline")
        , "field_name", "")
        , new ValidateInstanceDelegate(ValidateIsFieldName))
        , 1))
        , "field_name")
        , "Name fields in this class (or base) as being inline. Then, when a new field is started, inline fields can be written directly after the field name and on the same line . If an 'inline' is used within a class, any 'inline's in the base class will be ignored."))
        , "inline_text", "inline")
        , "text", "")
        , 1))
        , "text")
        , ""))
        // unique
        , "unique", "")
        , "field_name", "field"))
        , new ValidateCompositeInstanceDelegate(ValidateUnique)))
        , "field_name", "")
        , "name", ""))
        , "name"))
        // ################################ Types ################################
        , "field", "")
        , "description", "")
        , "Hint text that will explain to the user of this schema what the purpose of the field is. The text you are reading now is exactly such a description for the description field!"))
        , "label", "")
        , "For display in UI's, the field name can have\r\n    (1) Underscores replaced with spaces.\r\n    (2) Spaces inserted between digits and alpha characters.\r\n    (2) The first letter of each word capitalized.\r\nIf that's still not suitable for human consumption, specify a label here to use instead.")))
        , "attribute"))
        , "hidden", false)
        , "Set true to have the field not show up in auto-complete.")))
        , "primitive", "field"))
        , "name", "")
        , 1)
        , "Enter a name for this field which must be unique within this class and it's base classes."))
        , "required", false)
        , "Specify 'required' to mean a document that uses this schema must provide a value for this field.\r\nIf a 'default' value is supplied for the field, then the field is assumed to not be required.\r\nIf no 'default' value is supplied, the field is assumed to be optional.\r\nSee also 'optional' which does the reverse. Only one of 'required' or 'optional' can be specified.\r\n"))
        , "optional", false)
        , "Specify optional to allow a document that uses this schema to leave out a value for this field.\r\nIf a 'default' value is supplied for the field, then the field is assumed to be optional.\r\nIf no 'default' value is supplied, the field is assumed to be required.\r\nSee also 'required' which does the reverse. Only one of 'required' or 'optional' can be specified."))
        , "reference"))
        , "name"))
        , "reference", ""))
        , "path_to_target", "")
        , 1))
        , "field_of_target", "")
        , 1))
        , "path_to_target")
        , "field_of_target"))
        , "references_one", "reference")
        , new ValidateCompositeInstanceDelegate(ValidateReference)))
        , "references_many", "reference")
        , new ValidateCompositeInstanceDelegate(ValidateReference)))
        , "references_one_or_more", "reference")
        , new ValidateCompositeInstanceDelegate(ValidateReference)))
        , "string", "primitive")
        , "A string can be entered in one of three formats.\r\n(1) As plain text surrounded by double - quotes(\"). A double-quote character cannot be used within the body of the string.\r\n        \"Hello world!\".\r\n\r\n(2) Precede the first double - quote with a backspace to enable the use of json style escapes in the string.\r\n        \\\"Line one\\nLine two. A tab:\\t. A unicode character-point: \\uA403\"\r\n\r\n(3) Use raw to allow any character data, this is useful when copying in formatted data(eg an xml or json document) as a string value.\r\n        raw\"Anything is allowed here including double-quote:\".\"raw\r\n    If the string itself happens to contain the text '\"raw' which would prematurely end the string, append an additional guid or other random chars and digits that doesn't appear in the content.\r\n        raw_21276DC2E6\"Anything is allowed here including double-quote followed by raw:\"raw.The same guid that introduced the string will terminate it\"raw_21276DC2E6")
        , "default", ""))
        , "pattern", "")
        , "A regular expression using the ECMAScript grammar."))
        , "expand", false)
        , "Set true to indicate that, where it is appropriate, the string value will be expanded (for example to resolve environment variables)."))
        , "name")
        , "default")
        , new ValidateCompositeInstanceDelegate(ValidatePrimitiveField)))
        , "symbol", "primitive")
        , "A symbol is used as an id, key or name. It can consist of lowercase letters and digits. Underscores can be used to separate words. It must start with a letter. Examples:\r\n    wednesday\r\n    red\r\n    size_64\r\n    day_of_week\r\n    person\r\n    count_of_books\r\n    id_3242\r\n    key_fd388116_73be_4d27_99ce_c493c8ac5629")
        , "default", ""))
        , "default_with_new_guid", false)
        , "When enabled, if no value is supplied, then a new unique value will be generated from a GUID."))
        , "name")
        , "default")
        , new ValidateCompositeInstanceDelegate(ValidateSymbolDefault)))
        , "int", "primitive")
        , "default", 0))
        , "minimum", 0))
        , "maximum", 0))
        , "name")
        , "default")
        , new ValidateCompositeInstanceDelegate(ValidatePrimitiveField)))
        , "big_int", "primitive")
        , "default", BigInteger.Zero))
        , "minimum", BigInteger.Zero))
        , "maximum", BigInteger.Zero))
        , "name")
        , "default")
        , new ValidateCompositeInstanceDelegate(ValidatePrimitiveField)))
        , "date_time", "primitive")
        , "default", new DateTime(1, 1, 1, 0, 0, 0)))
        , "name")
        , "default")
        , "A date time in the format yyyy-MM-ddTHH:mm:ss")
        , new ValidateCompositeInstanceDelegate(ValidatePrimitiveField)))
        , "date", "primitive")
        , "default", new Date(1, 1, 1)))
        , "name")
        , "default")
        , "A date in the format yyyy-MM-dd")
        , new ValidateCompositeInstanceDelegate(ValidatePrimitiveField)))
        , "time", "primitive")
        , "default", new Time(0, 0, 0)))
        , "name")
        , "default")
        , "A time in the format HH:mm:ss")
        , new ValidateCompositeInstanceDelegate(ValidatePrimitiveField)))
        , "bool", "primitive")
        , "A bool field will have a value that is either 'true' or 'false'.")
        , "default", false))
        , "name")
        , "default")
        , new ValidateCompositeInstanceDelegate(ValidatePrimitiveField)))
        , "object", "field"))
        , "class_name", "")
        , 1)
        , "The name of a class or type_list. All the fields of the class will become sub-fields of this field").AddAttribute("highlight", "true")
        , new ValidateInstanceDelegate(ValidateIsClassOrTypeListName)))
        , "name", "")
        , "An optional name for this field. This only needs to be specified if the class_name is not a suitable name."))
        , "class_name")
        , "name"))
        , "one", "object")
        , "A composite field. The field will itself be comprised of all the fields from the named class. One of these fields must be included."))
        , "optional", "object")
        , "A composite field. The field will itself be comprised of all the fields from the named class. One or zero of these fields can be included."))
        , "many", "object")
        , "A composite field. The field will itself be comprised of all the fields from the named class. Zero or more of these fields can be included."))
        , "one_or_more", "object")
        , "A composite field. The field will itself be comprised of all the fields from the named class. One or more of these fields can be included."))
        , "enum", "field")
        , "A field that has a value which must be one of the enum_def's items")
        , "default", "")
        , new ValidateInstanceDelegate(ValidateEnumDefault)))
        , "enum_def_name", "")
        , 1)
        , new ValidateInstanceDelegate(ValidateIsEnumDefName))
        , "The name of the enum_def which defines all of the possible values this field can take").AddAttribute("highlight", "true"))
        , "name", "")
        , "An optional name for this field. This only needs to be specified if the enum_def_name is not a suitable name."))
        , "required", false)
        , "Specify 'required' to mean a document that uses this schema must provide a value for this field.\r\nIf a 'default' value is supplied for the field, then the field is assumed to not be required.\r\nIf no 'default' value is supplied, the field is assumed to be optional.\r\nSee also 'optional' which does the reverse. Only one of 'required' or 'optional' can be specified.\r\n"))
        , "optional", false)
        , "Specify optional to allow a document that uses this schema to leave out a value for this field.\r\nIf a 'default' value is supplied for the field, then the field is assumed to be optional.\r\nIf no 'default' value is supplied, the field is assumed to be required.\r\nSee also 'required' which does the reverse. Only one of 'required' or 'optional' can be specified."))
        , "enum_def_name")
        , "name")
        , "default")
        , new ValidateCompositeInstanceDelegate(ValidateEnumField)))
        // enum_def
        , "enum_def", "")
        , new ValidateCompositeInstanceDelegate(ValidateEnumDef))
        , "Defines a number of items that comprise the enum and gives it a unique name.")
        , "name", "")
        , 1)
        , "A unique name for this enum_def.").AddAttribute("highlight", "true"))
        , "description", "")
        , "Hint text that will explain to the user of this schema what the purpose of this enum_def is. The text you are reading now is exactly such a description for the description field!"))
        , "enum_def_item", "item"))
        , "attribute"))
        , "name")))
        // enum_def_item
        , "enum_def_item", "")
        , "item", "")
        , "A unique, descriptive, name for this enum item within the enum_def")
        , 1))
        , "description", "")
        , "Hint text that will explain to the user of this schema what the purpose of this enum item is. The text you are reading now is exactly such a description for the description field!"))
        , "label", "")
        , "For display in UI's, the item name can have\r\n    (1) Underscores replaced with spaces.\r\n    (2) Spaces inserted between digits and alpha characters.\r\n    (3) The first letter of each word capitalized.\r\nIf that's still not suitable for human consumption, specify a label here to use instead."))
        , "attribute"))
        , "item"));
      // The class and field names given above are the strings that ParseUserSchema, ParseField,
      // GetFieldName and the validators compare against, so renaming one here requires the same
      // change there.
      return result;
    }

    // Whilst parsing the final text entered by the author of their schema, we run into an "include" directive
    // which the parser recognizes and then attempts to locate the named file and then recursively parse the included schema into the currently growing
    // tree of Instances starting with the root.
    static void ExecuteIncludeDirective(CompositeInstance includeInstance, Parser parser, ResolveFileDelegate optionalFileResolver) {
      // Any failure, including resolution, parse errors and merge, is caught below and reported as
      // an error on the file_name token rather than stopping the parse of the including document.
      try {
        var fileNameToInclude = includeInstance.GetString("file_name");
        string resolvedFileName;
        // first try resolving within the cache where we don't even need to know the actual full path name
        var restartableParser = _cache.Find(fileNameToInclude, parser.OptionalFileNameOfDocument, out resolvedFileName);
        if (restartableParser == null) {
          ResolvedFile resolvedFile = null;
          // A caller-supplied resolver is tried first; when it is absent or returns null,
          // ResolveInclude tries the file system and embedded resources, and throws if neither
          // finds the file.
          if (optionalFileResolver != null)
            resolvedFile = optionalFileResolver(fileNameToInclude, parser.OptionalFileNameOfDocument);
          if (resolvedFile == null)
            resolvedFile = ResolveInclude(fileNameToInclude, parser.OptionalFileNameOfDocument);

          // Returning here skips the merge as well, so the second occurrence of the same content
          // adds nothing.
          if (parser.ProcessedIncludes.Contains(resolvedFile.Content))
            return;
          // continue using the parser in the context of the include. Recording the include in ProcessedIncludes
          // prevents an included file that includes another file circularly from being processed again.
          parser.ProcessedIncludes.Add(resolvedFile.Content);
          // The included text gets its own parser with a freshly built meta-schema and the same
          // resolver, so includes nested inside it resolve the same way.
          restartableParser = new Parser(SystemSchema.Make(optionalFileResolver: optionalFileResolver));
          // ParseInclude reports failure by returning the exception, which is rethrown so the
          // catch below attaches it to the include.
          var exception = restartableParser.ParseInclude(resolvedFile, parser);
          if (exception != null) {
            throw exception;
          }
          // Token-level errors in the included file are raised as one CompileException naming the
          // resolved file; that exception is also caught below.
          if (restartableParser.TokensWithErrors.Count > 0) {
            throw new CompileException(restartableParser.TokensWithErrors, resolvedFile.OptionalResolvedFileName);
          }

          // Only a parse that completed without errors is cached. The key is the include's file
          // name together with the including document's name, so the same include name written
          // from two different documents is cached separately.
          _cache.Add(fileNameToInclude, parser.OptionalFileNameOfDocument, restartableParser, resolvedFile.Content);
        }
        else {
          // A cache hit returns the stored content as resolvedFileName, so this check uses the
          // same key as the miss path above.
          if (parser.ProcessedIncludes.Contains(resolvedFileName))
            return;
          parser.ProcessedIncludes.Add(resolvedFileName);
        }

        // finally merge them now they are both parsed
        CompositeInstance.MergeChildren(parser.RootInstance, restartableParser.RootInstance);
      }
      catch (Exception ex) {
        // If the include has no file_name instance or its token is null, nothing is recorded.
        var fileNameToken = includeInstance.Find("file_name");
        if (fileNameToken != null)
          fileNameToken.Token?.AddError(ErrorNumber.Custom, "Failed to load and parse included schema." + Environment.NewLine + ex.ToString());
      }
    }

    /// <summary>
    /// A relative include name is combined with the directory of the including document. For
    /// example, "schemas/main.schema" including "common.schema" looks for "schemas/common.schema".
    /// With no including file name the include name is used as given, so a relative name resolves
    /// against the process's current directory.
    /// </summary>
    static ResolvedFile ResolveInclude(string fileNameToInclude, string optionalFileNameOfDocDoingTheIncluding) {
      string fullPath;
      if (!string.IsNullOrEmpty(optionalFileNameOfDocDoingTheIncluding))
        fullPath = Path.Combine(Path.GetDirectoryName(optionalFileNameOfDocDoingTheIncluding), fileNameToInclude);
      else
        fullPath = fileNameToInclude;

      var adjustedFileName = FileUtilities.NormalizePath(fullPath);


      // The file system wins. Only if no file exists is an embedded resource looked up, and that
      // lookup uses the include name as written, not the combined path.
      if (File.Exists(fullPath)) {
        return new ResolvedFile { OptionalResolvedFileName = fullPath, Content = File.ReadAllText(fullPath) };
      }
      string resolvedName;
      var resourceSchema = ResourceReader.FindResourceFromFileName(fileNameToInclude, out resolvedName);
      if (!string.IsNullOrEmpty(resourceSchema)) {
        return new ResolvedFile { OptionalResolvedFileName = resolvedName, Content = resourceSchema };
      }
      throw new ApplicationException("Failed to resolve include: \"" + fileNameToInclude + "\" from including file: \"" + optionalFileNameOfDocDoingTheIncluding);
    }

    /// <summary>
    /// Validator for a class's base symbol. It first requires the name to match some class, then
    /// requires that the parent is a class instance and that the base differs from the class's own
    /// name. For example, "class node base node" passes the first check but fails the second.
    /// </summary>
    static List<ValidationError> ValidateIsAnotherClassName(Instance instance) {
      var errors = ValidateIsClassName(instance);
      var parent = instance.Parent;
      if (parent.Field.Name != ("class")) {
        errors.Add(new ValidationError("Parent of base should be a class."));
        return errors;
      }
      var baseNameNamedInInstance = ((SymbolInstance)instance).StringValue;
      var selfNameNamedInInstance = parent.GetSymbolOverrideDefault(("name"), null);
      if (selfNameNamedInInstance == baseNameNamedInInstance) {
        errors.Add(new ValidationError("'" + baseNameNamedInInstance + "' a class can't be its own base class."));
        return errors;
      }
      return errors;
    }

    /// <summary>
    /// Bit flags so GetTypes can search several kinds at once; All is 7, that is 1 | 2 | 4.
    /// </summary>
    [Flags]
    enum TypesToGet { Classes=1, TypeLists=2, EnumDefs=4, All=0x7};

    /// <summary>
    /// Like the other validators here, this checks first that the instance sits under a root whose
    /// field is named "schema". It then requires at least one top-level class with this name. Type
    /// lists and enum_defs with the name do not count.
    /// </summary>
    static List<ValidationError> ValidateIsClassName(Instance instance) {
      var errors = new List<ValidationError>();
      var name = ((SymbolInstance)instance).StringValue;
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }

      var match = GetTypes(name, instance.Root, TypesToGet.Classes).Any();

      if (!match) {
        errors.Add(new ValidationError("'" + name + "' should match the name of one class"));
        return errors;
      }
      return errors;
    }

    /// <summary>
    /// Reports each duplicated field name in one class once. A field's name is its explicit name,
    /// else its class_name, else its enum_def_name; fields with none of these are ignored. For
    /// example, "string title" and "one title" clash on title. Only fields written in this class
    /// definition are compared, not those of base classes or other partial definitions.
    /// </summary>
    static List<ValidationError> ValidateClass(CompositeInstance instance) {
      List<ValidationError> errors = new List<ValidationError>();

      // Check that all fields have a unique name
      var subClasses = instance.Children.Where(c => c.Field.Name == "field").Select(c => (CompositeInstance)c);
      var allFieldName = subClasses.Select(f => new { token = f, name = f.GetSymbolOverrideDefault("name", null) ?? f.GetSymbolOverrideDefault("class_name", null) ?? f.GetSymbolOverrideDefault ("enum_def_name", null) ?? "" })
        .Where(a => a.name != string.Empty).Select(a => a.name);
      var duplicateFieldNames = allFieldName.DuplicatesBy(x => x);
      // Distinct keeps a name that appears three times from being reported twice.
      foreach (var name in duplicateFieldNames.Distinct())
        errors.Add(new ValidationError("Fields must have unique names. Found more than one field called: " + name));
      return errors;
    }

    /// <summary>
    /// Accepts a name that matches any top-level class or type_list; used for type_list items and
    /// object fields' class_name.
    /// </summary>
    static List<ValidationError> ValidateIsClassOrTypeListName(Instance instance) {
      var errors = new List<ValidationError>();
      var name = ((SymbolInstance)instance).StringValue;
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }

      var match = GetTypes(name, instance.Root, TypesToGet.Classes | TypesToGet.TypeLists).Any();

      if (!match) {
        errors.Add(new ValidationError("'" + name + "' should match the name of one class or type_list"));
        return errors;
      }
      return errors;
    }

    /// <summary>
    /// Accepts a name only if some top-level enum_def has it; used for an enum field's
    /// enum_def_name.
    /// </summary>
    static List<ValidationError> ValidateIsEnumDefName(Instance instance) {
      var errors = new List<ValidationError>();
      var name = ((SymbolInstance)instance).StringValue;
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }

      var match = GetTypes(name, instance.Root, TypesToGet.EnumDefs).Any();

      if (!match) {
        errors.Add(new ValidationError("'" + name + "' should match the name of one enum_def"));
        return errors;
      }
      return errors;
    }

    /// <summary>
    /// Attached to the default of an enum field, so instance.Parent is the enum field instance
    /// whose enum_def_name is read. The default must equal an item name in any enum_def of that
    /// name, so items from repeated definitions all count. For example, with items red and green, a
    /// default of blue is rejected.
    /// </summary>
    static List<ValidationError> ValidateEnumDefault(Instance instance) {
      var errors = new List<ValidationError>();
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }

      var enumInstance = instance.Parent;

      var defaultValue = ((SymbolInstance)instance).StringValue;

      var nameOfEnumDefBeingReferenced = ((SymbolInstance)enumInstance.Get("enum_def_name")).StringValue;

      var enumDefsWithNamedEnum = GetTypes(nameOfEnumDefBeingReferenced, instance.Root, TypesToGet.EnumDefs);

      // find every Item belonging to every enum_def with the specified name and test if any match.
      var allItems = enumDefsWithNamedEnum.SelectMany(enumDef => enumDef.Children, (enumDef, item) => new { enumDef, item })
        .Where(a => a.item.Field.Name == ("item")).Select(a => new { a.item, itemName = ((CompositeInstance)a.item).Find("item") })
        .Where(a => a.itemName != null).Select(a => ((SymbolInstance)a.itemName).StringValue);


      if (!allItems.Any(x => x == defaultValue)) {
        errors.Add(new ValidationError("'" + defaultValue + "' should match the name of an item in the enum_def"));
        return errors;
      }
      return errors;
    }

    /// <summary>
    /// Filters the top-level children of the root by kind flag and by their "name" symbol. A null
    /// or empty name returns an empty list straight away. Otherwise the query is lazy and rescans
    /// the root each time it is enumerated. Every top-level child is cast to CompositeInstance, so
    /// a child of another type makes the enumeration throw.
    /// </summary>
    static IEnumerable<CompositeInstance> GetTypes(string name, CompositeInstance schemaRoot, TypesToGet typesToGet = TypesToGet.All) {
      if (string.IsNullOrEmpty(name))
        return new List<CompositeInstance>();

      var matchingEnumDef = schemaRoot.Children.Cast<CompositeInstance>()
         .Where(c => (typesToGet.HasFlag(TypesToGet.EnumDefs) && c.OfSpecificClass.Name == ("enum_def")
                      || typesToGet.HasFlag(TypesToGet.Classes) && c.OfSpecificClass.Name == ("class")
                      || typesToGet.HasFlag(TypesToGet.TypeLists) && c.OfSpecificClass.Name == ("type_list"))
                     && c.GetSymbolOverrideDefault("name", null) == name);

      return matchingEnumDef;
    }

    /// <summary>
    /// Validator for a class's own name. It searches all three kinds, so a class sharing its name
    /// with an enum_def or type_list is also caught. Skip(1).Any() is true when two or more entries
    /// match, including this class itself. The check is waived only when this definition says
    /// partial true. So "class shape partial" twice passes, but a second class without partial is
    /// flagged.
    /// </summary>
    static List<ValidationError> ValidateClassName(Instance instance) {
      List<ValidationError> errors = new List<ValidationError>();
      var name = ((SymbolInstance)instance).StringValue;
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }

      var matchingClasses = GetTypes(name, instance.Root);

      if (((BoolInstance)instance.Parent.Find("partial"))?.BoolValue != true && matchingClasses.Skip(1).Any()) {
        errors.Add(new ValidationError("'" + name + "' class, enum_def and type_list names should be unique"));
        return errors;
      }
      return errors;
    }
    
    /// <summary>
    /// Rejects an enum_def whose name is also used by a class or type_list through the returned
    /// list. Duplicate item names across all enum_defs sharing this name are instead attached
    /// directly to the items' tokens, and the returned list stays empty for that case.
    /// </summary>
    static List<ValidationError> ValidateEnumDef(CompositeInstance instance) {
      List<ValidationError> errors = new List<ValidationError>();

      var name = instance.GetSymbol("name"); 
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }

      if (GetTypes(name, instance.Root, TypesToGet.Classes | TypesToGet.TypeLists).Any()) {
        errors.Add(new ValidationError("'" + name + "' enum_def name cannot also be the name of a class or type_list"));
        return errors;
      }
  
      var enumDefsWithTheirName = GetTypes(name, instance.Root, TypesToGet.EnumDefs);

      var allNamedEnums = enumDefsWithTheirName.SelectMany(enumDef => enumDef.Children, (enumDef, enumItem) => new { enumDef, enumItem})
        .Where(a => a.enumItem.Field.Name == ("item") && ((CompositeInstance)a.enumItem).Find("item") != null)
        .Select(a=>(SymbolInstance)((CompositeInstance)a.enumItem).Find("item"));
      var allNames =  allNamedEnums.DuplicatesBy(x => x.StringValue);
      foreach (var instanceNameWithError in allNames) {
        instanceNameWithError.Token.AddError(ErrorNumber.ValidationError, "enum_def item names must be unique");
      }
      return errors;
    }

    /// <summary>
    /// Rejects a type_list named like a class or enum_def. Other type_lists with the same name are
    /// not searched, so repeated type_lists pass and are merged by ParseTypeList.
    /// </summary>
    static List<ValidationError> ValidateTypeListName(Instance instance) {
      var errors = new List<ValidationError>();
      var name = ((SymbolInstance)instance).StringValue;
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }

      var matchingClasses = GetTypes(name, instance.Root, TypesToGet.Classes | TypesToGet.EnumDefs);
      if (matchingClasses.Any()) {
        errors.Add(new ValidationError("'" + name + "' type_list name can not also be the name of a class or enum_def"));
        return errors;
      }
      return errors;
    }

    /// <summary>
    /// Validator for inline_field's field_name. The parent must be the inline entry and the
    /// grandparent the class. The named field must then be a primitive or enum field in that class
    /// or somewhere up its base chain, where an enum field without an explicit name is matched by
    /// its enum_def_name. Object fields never match, so they cannot be inlined.
    /// </summary>
    static List<ValidationError> ValidateIsFieldName(Instance instance) {
      var errors = new List<ValidationError>();
      var idNamedInInstance = ((SymbolInstance)instance).StringValue;
      var parent = instance.Parent;
      if (parent.Field.Name != ("inline")) {
        errors.Add(new ValidationError("Parent of inline.field_name should be inline."));
        return errors;
      }

      var grandParent = parent.Parent;
      if (grandParent.Field.Name != ("class")) {
        errors.Add(new ValidationError("Parent of inline should be a class."));
        return errors;
      }

      var allFields = new List<CompositeInstance>(); // gets both base and derived fields
      var visitedClasses = new HashSet<CompositeInstance>();
      // The walk follows the base chain up through the class hierarchy. A class that names itself
      // as base is rejected by ValidateIsAnotherClassName, and a longer cycle in the chain ends
      // the walk when a class is reached a second time.
      for (var c = grandParent; c != null && visitedClasses.Add(c);) {
        allFields.AddRange(c.Children.OfType<CompositeInstance>()
          .Where(x => x.OfSpecificClass.HasAncestor("primitive") || x.OfSpecificClass.Name == "enum").Where(x => x.GetSymbolOverrideDefault("name", x.GetSymbolOverrideDefault("enum_def_name", null)) == idNamedInInstance));

        // The next class is the first top-level class matching the base name. An empty or missing
        // base yields no match, which ends the walk, and only one definition per base name is
        // visited.
        c = GetTypes(c.GetSymbolOverrideDefault(("base"), ""), instance.Root, TypesToGet.Classes).FirstOrDefault();
      }

      // An empty list after the whole walk means no matching field exists anywhere in the chain.
      if (allFields.Count == 0) {
        errors.Add(new ValidationError("'" + idNamedInInstance +
                                       "' should match the name of a symbol, string, bool or enum field in this class (or one of its base classes). Fields of object type can't be inlined."));
        return errors;
      }
      return errors;
    }

    /// <summary>
    /// Runs the shared primitive checks first, then adds one rule: an explicit default together
    /// with default_with_new_guid true is an error. For example, "symbol id default abc" with
    /// default_with_new_guid true is rejected, while default_with_new_guid false alongside a
    /// default passes.
    /// </summary>
    static List<ValidationError> ValidateSymbolDefault(Instance instance) {
      var errors = ValidatePrimitiveField(instance);
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }
      CompositeInstance symbolField = (CompositeInstance)instance;
      SymbolInstance def = (SymbolInstance)symbolField.Find("default");
      BoolInstance genNewGuidDef = (BoolInstance)symbolField.Find("default_with_new_guid");
      if (def != null && genNewGuidDef != null) {
        if (genNewGuidDef.BoolValue) {
          errors.Add(new ValidationError("Symbol field cannot have both a 'default' value and 'default_with_new_guid set to true'."));
          return errors;
        }
      }

      return errors;
    }

    /// <summary>
    /// Attached to each primitive field kind; after the root check its only rule is that required
    /// and optional are not both written.
    /// </summary>
    static List<ValidationError> ValidatePrimitiveField(Instance instance) {
      var errors = new List<ValidationError>();
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }

      ValidateNotBothRequiredAndOptional(errors, instance);

      return errors;
    }

    /// <summary>
    /// Same checks as ValidatePrimitiveField, attached to enum fields, which sit outside the
    /// primitive hierarchy.
    /// </summary>
    static List<ValidationError> ValidateEnumField(Instance instance) {
      var errors = new List<ValidationError>();
      if (instance.Root.Field.Name != ("schema")) {
        errors.Add(new ValidationError("Missing root schema."));
        return errors;
      }

      ValidateNotBothRequiredAndOptional(errors, instance);

      return errors;
    }

    /// <summary>
    /// Tests presence only, so "required false" together with "optional false" is still rejected.
    /// </summary>
    static void ValidateNotBothRequiredAndOptional(List<ValidationError> errors, Instance instance) {
      CompositeInstance primitiveField = (CompositeInstance)instance;
      if (primitiveField.Find(("required")) != null && primitiveField.Find(("optional")) != null) {
        errors.Add(new ValidationError("Field can have only one of 'required' and 'optional' specified."));
      }
    }

    /// <summary>
    /// Checks a reference block by resolving path_to_target in a schema generated on the spot from
    /// the current tree. The path must lead to an object field. If field_of_target is given, the
    /// target class must have a field of that name whose generated field type is the same as the
    /// referring field's. A missing path_to_target skips every check.
    /// </summary>
    static List<ValidationError> ValidateReference(CompositeInstance referenceInstance) {
      var errors = new List<ValidationError>();
      var pathToTarget = referenceInstance.GetStringOverrideDefault("path_to_target", null);
      if (pathToTarget != null) {
        DocPath path;
        try {
          path = new DocPath(pathToTarget);
          }
        catch (ArgumentException ex) {
          errors.Add(new ValidationError(ex.Message));
          return errors;
        }
        // Before trying to resolve the doc path, build a temporary representation of the schema that has not yet been validated because the user of the parser may have
        // not yet executed the validation step or the schema may have been explicitly built in code rather than with a schema dsl.
        var generatedSchema = GeneratedSchema.Make(referenceInstance.Root);

        // Locates the generated field built from the primitive field that owns this reference
        // block. Single throws if there is no such field or more than one.
        var rootField = generatedSchema.Class.SelectMany(klass=>klass.Field, (klass, field)=>new {klass, field}).Where(a=>a.field._Instance == referenceInstance.Parent).Select(a=>a.field).Single();

        var finalField = path.Resolve(generatedSchema, rootField, out var errMsg);
        if (!string.IsNullOrEmpty(errMsg)) {
          errors.Add(new ValidationError(errMsg));
          return errors;
        }
        if ((finalField is GeneratedSchemas.Object) == false) {
          errors.Add(new ValidationError("path_to_target should identify an object, not a primitive field."));
          return errors;
        }
        var fieldOfTarget = referenceInstance.GetSymbolOverrideDefault("field_of_target", null);
        if (fieldOfTarget != null) {
          // verify that that the named class has a field within it with the correct name and type
          var targetObject = (GeneratedSchemas.Object)finalField;
          var finalClass = generatedSchema.Class.FirstOrDefault(c => c.Name == targetObject.ClassName);
          if (finalClass == null) {
            errors.Add(new ValidationError("Class '" + targetObject.ClassName + "' not found."));
            return errors;
          }
          // Matched by name with no name context. SingleOrDefault throws if the class has two
          // fields with that name.
          var coreField = finalClass.Field.SingleOrDefault(f => f.GetName(NameContext.None) == fieldOfTarget);
          if (coreField == null) {
            errors.Add(new ValidationError("Field '" + fieldOfTarget + "' not found in target class '" + finalClass.Name + "'."));
            return errors;
          }

          // Compares the generated field classes at runtime. A string field referencing an int
          // field fails here, while a string referencing another string passes.
          if (coreField.GetType() != rootField.GetType()) {
            errors.Add(new ValidationError("Target field '" + fieldOfTarget + "' does not have the same type as this field."));
            return errors;
          }
        }
      }
      return errors;
    }

    /// <summary>
    /// Same naming rules as ParseField. A primitive's name is required, while object and enum
    /// fields fall back to class_name or enum_def_name. Any other field kind throws rather than
    /// returning null.
    /// </summary>
    static string GetFieldName(CompositeInstance fieldInstance) {
      if (fieldInstance.OfSpecificClass.HasAncestor("primitive")) {
        return fieldInstance.GetSymbol("name");
      }

      if (fieldInstance.OfSpecificClass.HasAncestor("object")) {
        return fieldInstance.GetSymbolOverrideDefault("name", fieldInstance.GetSymbol("class_name"));
      }

      if (fieldInstance.OfSpecificClass.Name == ("enum")) {
        return fieldInstance.GetSymbolOverrideDefault("name", fieldInstance.GetSymbol("enum_def_name"));
      }

      throw new ApplicationException("Failed to find field name. field class type '" + fieldInstance.OfSpecificClass.Name + "'");
    }

    /// <summary>
    /// Each field named in a unique block must be a field written directly in the enclosing class
    /// definition, and must be primitive. Enum and object fields are rejected, with their kind in
    /// the message. For example, unique on a field declared "one address" reports type 'one'.
    /// Fields from base classes or other partial definitions are not searched.
    /// </summary>
    static List<ValidationError> ValidateUnique(CompositeInstance uniqueInstance) {
      var errors = new List<ValidationError>();
      var classInstance = uniqueInstance.Parent;

      var className = classInstance.GetSymbol("name");

      var fieldNames = uniqueInstance.Children.OfType<CompositeInstance>().Where(x=> x.OfSpecificClass.Name == "field_name").Select(x=>x.GetSymbol("name"));
      var allFieldsInClass = classInstance.Children.OfType<CompositeInstance>()
        .Where(c => c.OfSpecificClass.HasAncestor("field"));

      foreach (var fieldName in fieldNames) {
        // SingleOrDefault throws if the class has two fields with this name; ValidateClass reports
        // that same clash as a validation error.
        var foundInstance = allFieldsInClass.SingleOrDefault(x => GetFieldName(x) == fieldName);
        if (foundInstance == null) {
          errors.Add(new ValidationError("Field '" + fieldName + "' not found in class '" + className + "'."));
        }
        else if (foundInstance.OfSpecificClass.HasAncestor("primitive") == false) {
          var typeName = foundInstance.OfSpecificClass.Name;
          errors.Add(new ValidationError("Unique fields must be of a primitive type. Field '" + fieldName + "' in class '" +
            className + "' has type '" + typeName + "'."));
        }
      }
      return errors;
    }

    /// <summary>
    /// Keeps parsed include files for ten seconds from when they were added, keyed by include name
    /// and including document name. Each entry holds the parser, the time it was added and its
    /// resolved key, which ExecuteIncludeDirective sets to the file content. Both methods take the
    /// same lock, as the single static instance is shared by all parses.
    /// </summary>
    class Cache {
      internal Parser Find(string fileNameOfSchema, string fileNameOfDocument, out string resolvedKey) {
        lock (_cacheLock) {
          // Stale entries are purged only here, on lookup, so entries added but never looked up
          // again stay in memory until the next Find.
          foreach (var item in _cache.Restartable()) {
            // Age is measured from the time the entry was added; a hit does not refresh it, so a
            // file used constantly is still reparsed every ten seconds.
            if (DateTime.UtcNow - item.Value.Item2 > TimeSpan.FromSeconds(10))
              _cache.Remove(item.Key);
          }

          // A hit returns both the parser and the key the caller uses for its ProcessedIncludes
          // check.
          if (_cache.TryGetValue(Tuple.Create(fileNameOfSchema, fileNameOfDocument), out var restartableParser)) {
            resolvedKey = restartableParser.Item3;
            return restartableParser.Item1;
          }
          else {
            resolvedKey = null;
            return null;
          }
        }
      }

      internal void Add(string fileNameOfSchema, string fileNameOfDocument, Parser schema, string resolvedKey) {
        lock (_cacheLock) {
          // The indexer replaces any existing entry for the pair and restarts its ten-second
          // lifetime.
          _cache[Tuple.Create(fileNameOfSchema, fileNameOfDocument)] = Tuple.Create(schema, DateTime.UtcNow, resolvedKey);
        }
      }

      Dictionary<Tuple<string, string>, Tuple<Parser, System.DateTime, string>> _cache = new Dictionary<Tuple<string, string>, Tuple<Parser, System.DateTime, string>>();
      object _cacheLock = new object();
    }

    /// <summary>
    /// A single cache for the whole process, so a schema parsed for one document can be reused by
    /// any other parse that names the same include from the same document within the lifetime.
    /// </summary>
    static Cache _cache = new Cache();
  }
}
