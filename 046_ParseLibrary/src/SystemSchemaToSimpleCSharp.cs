/*
 * Turns schema text into the source text of one C# file. The schema is parsed, enums and then
 * classes are emitted into a shared Context, and CsGenerator renders the result. Each class gets
 * properties, constructors over its inline fields, serialize and deserialize hooks, Equals and
 * GetHashCode, which two visitor classes fill in field by field. The first class in schema.Classes
 * is treated as the root and also gets static factories and the embedded schema text. Context
 * holds the builders of the class being generated, so classes are generated one at a time and each
 * replaces the previous class's builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ParseLibrary;
using ParseLibrary.GeneratedSchemas;
using ParseLibrary.Utilities;

namespace ParseLibrary
{
    public class SystemSchemaToSimpleCSharp
    {
        /// <summary>
        /// Mutable state shared by Generate, GenerateClass and the visitors. The class and method
        /// fields are reassigned for every class, so FieldGenerator writes into whichever class
        /// GenerateClass set up last.
        /// </summary>
        private class Context
        {
            /// <summary>
            /// Schema text with includes expanded, embedded as a verbatim string in the root class.
            /// </summary>
            public string schemaText;
            /// <summary>
            /// Null unless default document text was given; the root class only gets the
            /// default-document factories when this is non-empty.
            /// </summary>
            public string defaultDocText;
            public CsFile csFile;
            public CsNamespace csNamespace;
            public CsClass csClass;
            public CsMethod serializeMethod;
            public CsMethod deserializeMethod;
            public CsMethod equalsMethod;
            public CsMethod getHashCodeMethod;
        }

        public SystemSchemaToSimpleCSharp()
        {}

        public string Generate(string schemaText, string optionalNamespaceName = null, string optionalSchemaSourceFileName = null, string optionalDefaultDocText = null, string optionalDefaultDocFile = null)
        {
            Schema schema = SystemSchema.ParseUserSchema(schemaText, null, optionalSchemaSourceFileName, null);
            // Without an explicit namespace, the root class name passed through ToPascal becomes
            // the namespace.
            string namespaceName = optionalNamespaceName ?? Translation.ToPascal(schema.RootClass.Name);

            Context context = new Context
            {
                csFile = new CsFile(),
                schemaText = GetSchemaTextWithIncludesExpanded(schemaText, optionalSchemaSourceFileName),
            };

            if (optionalDefaultDocText != null)
            {
                context.defaultDocText = optionalDefaultDocText;
                Document.Parse(optionalDefaultDocText, optionalDefaultDocFile, null); // Just to test it - throws if it isn't valid.
            }

            context.csFile.AddUsing("System");
            context.csFile.AddUsing("System.Text");
            context.csFile.AddUsing("System.Collections");
            context.csFile.AddUsing("System.Collections.Generic");
            context.csFile.AddUsing("System.Diagnostics");
            context.csFile.AddUsing("System.Linq");
            context.csFile.AddUsing("ParseLibrary");
            context.csFile.AddUsing("ParseLibrary.Utilities");
            context.csFile.Add("", false);
            // The header names the source file only when one was given.
            if ( string.IsNullOrEmpty(optionalSchemaSourceFileName) )
            {
                context.csFile.Add("// Auto-generated file, don't edit", false);
            } else {
                context.csFile.Add("// Auto-generated file, don't edit. Generated from: "+optionalSchemaSourceFileName, false);
            }
            context.csFile.Add("", false);

            // All enums and classes are added to this single namespace, whose FullName later
            // qualifies enum and class types in generated code.
            context.csNamespace = context.csFile.AddNamespace(namespaceName);

            // First the enums...
            foreach (EnumDef enumDef in schema.EnumDefs.Values)
            {
                GenerateEnumDef(context, enumDef);
            }

            // Then the classes...
            bool isRoot = true;
            // Only the first class in the enumeration of schema.Classes is generated as the root,
            // so that collection's order decides which class gets the root-only members.
            foreach (Klass klass in schema.Classes.Values)
            {
                GenerateClass(context, klass, isRoot);
                isRoot = false;
            }

            return CsGenerator.Generate(context.csFile);
        }

        private static string GetSchemaTextWithIncludesExpanded(string schemaText, string optionalSchemaSourceFileName)
        {
            // Do an expansion of all includes so that we can store the entire schema as one blob...
            GeneratedSchema generatedSchema = SystemSchema.CreateGeneratedSchemaFromText(schemaText, optionalSchemaSourceFileName);

            // Include entries are cleared before re-serializing, so the returned text carries the
            // included content without the include references that produced it.
            generatedSchema.ClearAllInclude();
            return generatedSchema.ToString();
        }

        /// <summary>
        /// Emits one C# enum per schema enum, with type and item names passed through ToPascal and
        /// schema descriptions kept as comments.
        /// </summary>
        private void GenerateEnumDef(Context context, EnumDef def)
        {
            CsEnum csEnum = context.csNamespace.AddEnum(Translation.ToPascal(def.Name));
            csEnum.Comment = def.Description;
            foreach ( EnumItem item in def.Items.Select(x => x.Value))
            {
                csEnum.AddItem(Translation.ToPascal(item.ItemName), item.Description);
            }
        }

        /// <summary>
        /// Sets up the class and its base type, adds constructors, then opens the serialize,
        /// deserialize, Equals and GetHashCode bodies. Each field appends its own lines to them
        /// through FieldGenerator. The methods are closed and attached to the class only after the
        /// field loop.
        /// </summary>
        private void GenerateClass(Context context, Klass klass, bool isRoot)
        {
            string className = Translation.ToPascal(klass.Name);
            string baseClassName = klass.BaseClass == null ? string.Empty : Translation.ToPascal(klass.BaseClass.Name);

            context.csClass = context.csNamespace.AddClass(className);
            context.csClass.Abstract = klass.IsAbstract;
            // For the root, any schema base class is not used as the C# base here; other classes
            // derive from their schema base class or, with none, from ISerializableHierarchy.
            if (isRoot)
            {
                context.csClass.Base = "ISerializableHierarchyRoot";
            }
            else
            {
                context.csClass.Base = (klass.BaseClass == null ? "ISerializableHierarchy" : baseClassName);
            }
            context.csClass.Comment = klass.Description;

            // Base-less classes declare the hooks virtual and derived classes override them, so
            // each derived hook chains to its base.
            string virtualOrOverride = klass.BaseClass != null ? "override" : "virtual";

            GenerateConstructorsTakingInlineFieldsAsArgs(context, klass);

            context.serializeMethod = new CsMethod
            {
                Signature = "protected " + virtualOrOverride + " void DoSerialize(IHierarchySerializer serializer)",
            };
            // Derived classes call the base first, so base fields are written before their own;
            // only base-less classes get the public Serialize entry point that calls the hook.
            if (klass.BaseClass != null)
            {
                context.serializeMethod.Add("base.DoSerialize(serializer);", true);
            } else {
                context.csClass.AddMethod("public void Serialize(IHierarchySerializer serializer)", "DoSerialize(serializer);");
            }

            context.deserializeMethod = new CsMethod 
            {
                Signature = "protected " + virtualOrOverride + " void DoDeserialize(IHierarchyDeserializer deserializer)",
            };
            // The same pattern as serialization, so fields are read back in the order they were
            // written.
            if ( klass.BaseClass != null )
            {
                context.deserializeMethod.Add("base.DoDeserialize(deserializer);", true);
            }  else {
                context.csClass.AddMethod("public void Deserialize(IHierarchyDeserializer deserializer)", "DoDeserialize(deserializer);");
            }
           
            // EditorTypeName returns the schema's own class name, not the PascalCase C# name.
            context.csClass.AddMethod("protected " + virtualOrOverride + " string DoGetEditorTypeName()", "return \"" + klass.Name + "\";");
            if ( klass.BaseClass == null )
            {
                context.csClass.AddMethod("public string EditorTypeName", "get { return DoGetEditorTypeName(); }");
            }

            context.equalsMethod = new CsMethod
            {
                Signature = "public override bool Equals(System.Object obj)",
            };
            // The exact GetType check means a base instance never equals a derived one, even
            // though the as-cast succeeds.
            context.equalsMethod.Add( @"
var p = obj as " + className + @";
if (p == null)
{
    return false;
}

if ( GetType() != p.GetType() )
{
    return false;
}
", true);

            // Derived classes also require the base part to match before comparing their own
            // fields.
            if (klass.BaseClass != null)
            {
                context.equalsMethod.Add(@"
if ( ! base.Equals(obj) )
{
    return false;
}
", true);
            }

            context.getHashCodeMethod = new CsMethod
            {
                Signature = "public override int GetHashCode()",
            };
            // The hash comes from an anonymous object holding the base hash and every field; its
            // initializer is opened here and closed after the field loop.
            context.getHashCodeMethod.Add("return new {", true);
            if ( klass.BaseClass != null )
            {
                context.getHashCodeMethod.Add("_BaseObjectHash = base.GetHashCode(),", true);
            }

            foreach(Field field in klass.Fields.Values)
            {
                // A fresh visitor per field; visiting adds the property plus serialize and
                // deserialize lines and reports the generated name and whether the type is a value
                // type.
                FieldGenerator generator = new FieldGenerator(context);
                field.Accept(generator);
                string fieldName = generator.generatedFieldName;

                // Reference fields are equal when both are null, or both are non-null and equal;
                // list fields compare element by element with SequenceEqual.
                if ( ! generator.isValueType )
                {
                    context.equalsMethod.Add("if ((this." + fieldName + " == null) != (p." + fieldName + " == null)) return false;", true);
                    if ( field is CompositeField && ((CompositeField)field).MaxInstances != 1 )
                    {
                        context.equalsMethod.Add("if (this." + fieldName + " != null && !this." + fieldName + ".SequenceEqual(p." + fieldName + ")) return false;", true);
                    } else {
                        context.equalsMethod.Add("if (this." + fieldName + " != null && !this." + fieldName + ".Equals(p." + fieldName + ")) return false;", true);
                    }
                } else {
                    // Value-typed fields, including the nullable form used for optional fields,
                    // compare with Equals directly.
                    context.equalsMethod.Add("if (!this." + fieldName + ".Equals(p." + fieldName + ")) return false;", true);
                }

                // A list field adds a hash built from its elements, matching SequenceEqual.
                if ( field is CompositeField && ((CompositeField)field).MaxInstances != 1 )
                {
                    // With element hashes 5 and 7 the value is (17*31+5)*31+7 = 16499; a null list
                    // gives 0.
                    context.getHashCodeMethod.Add(fieldName + " = (this." + fieldName + " == null ? 0 : this." + fieldName + ".Aggregate(17, (h, x) => h * 31 + (x == null ? 0 : x.GetHashCode()))),", true);
                } else {
                    context.getHashCodeMethod.Add(fieldName + ",", true);
                }
            }

            // Attached only now, after every field has added its lines; serialize and deserialize
            // bodies are attached even when a class has no fields.
            context.csClass.Entities.Add(context.serializeMethod);
            context.csClass.Entities.Add(context.deserializeMethod);
            context.equalsMethod.Add("return true;", true);
            context.csClass.Entities.Add(context.equalsMethod);
            context.getHashCodeMethod.Add("}.GetHashCode();", true);
            context.csClass.Entities.Add(context.getHashCodeMethod);

            // The root serializes through HierarchySerializer and returns its Text; other classes
            // use the schema-less serializer.
            if ( isRoot )
            {
                CsMethod method = new CsMethod
                {
                    Signature = "public override string ToString()",
                };
                method.Add("return ParseLibrary.Utilities.HierarchySerializer.Serialize(this).Text;", true);
                context.csClass.Entities.Add(method);
            } else {
                CsMethod method = new CsMethod
                {
                    Signature = "public override string ToString()",
                };
                method.Add("return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);", true);
                context.csClass.Entities.Add(method);
            }

            // Apply custom c_sharp "injections", if any.
            foreach (var item in klass.Attributes.Where(a => a.Key == "simple_c_sharp_inject") )
            {
                // Each simple_c_sharp_inject attribute value is pasted into the class body as is.
                context.csClass.Add(item.Value, false);
            }

            if (isRoot)
            {
                // CreateFromText builds a deserializer over the document text and fills a new root
                // instance, naming the class by its fully qualified name.
                CsMethod method = context.csClass.AddMethod("public static "+context.csNamespace.FullName+"."+context.csClass.Name+" CreateFromText(string doc, string docFileName = null)", null);
                method.Add(@"
var deserializer = new ParseLibrary.Utilities.HierarchyDeserializer(doc, docFileName);
var model = new " + context.csNamespace.FullName +"." + context.csClass.Name+ @"();
model.Deserialize(deserializer);
return model;", true);

                // Doubling quotes keeps the schema valid inside a C# verbatim string, e.g. say "x"
                // becomes say ""x"".
                context.csClass.AddMethod("public static string GetSchemaText()", "return @\"" + context.schemaText.Replace("\"", "\"\"") + "\";");
                context.csClass.Add("public string SchemaText { get { return GetSchemaText(); } }", true);

                if (!string.IsNullOrEmpty(context.defaultDocText))
                {
                    context.csClass.AddMethod("public static string GetDefaultDocumentText()", "return @\"" + context.defaultDocText.Replace("\"", "\"\"") + "\";");

                    // Parses the embedded default document against the embedded schema, resolving
                    // any schema file name to GetSchemaText, then deserializes the single root
                    // child whose name does not start with an underscore; Single throws if there
                    // is none or more than one.
                    CsMethod method2 = context.csClass.AddMethod("public static " + className + " CreatePopulatedWithDefaults()", null);
                    method2.Comment = "Create the object model ready populated with defaults.";
                    method2.Add(@"
var doc = GetDefaultDocumentText();
var documentSchema = Document.Make( (string fileNameToResolve, string optionalWorkingDirectory) => new ResolvedFile() { Content = GetSchemaText() } );
var docRoot = Parser.Parse(doc, null, documentSchema);

// When parsing a doc, at the root there should be _schema and possibly other directives starting with ""_"".
// The first item in the doc starting without an ""_"" should be the first field that matches the loaded _schema.
var instance = (CompositeInstance)docRoot.Children.Single(x => !x.Field.Name.StartsWith(""_""));

var deserializer = new ParseLibrary.Utilities.HierarchyDeserializer(instance);

var model = new " + className+ @"();
model.Deserialize(deserializer);

return model;", true);
                }
            }
        }

        /// <summary>
        /// Builds a constructor parameter list for inline fields and adds an assignment of each
        /// parameter to its property into the constructor body.
        /// </summary>
        private class InlineConstructorArgsGenerator : IFieldVisitor
        {
            private CsMethod _constructor;
            private StringBuilder _sbArgs = new StringBuilder();
            private bool _firstArg = true;

            public InlineConstructorArgsGenerator(CsMethod constructor)
            {
                _constructor = constructor;
            }

            /// <summary>
            /// Puts a comma before every argument except the first.
            /// </summary>
            private void StartNextArg()
            {
                if (_firstArg)
                {
                    _firstArg = false;
                    return;
                }

                _sbArgs.Append(", ");
            }

            public string GetArgs()
            {
                return _sbArgs.ToString();
            }

            private void GenerateInlineFieldInitializer(Field field, string typeName)
            {
                StartNextArg();
                // Parameter names are camelCase, prefixed with @ when they clash with a C#
                // keyword.
                string csFieldAlias = Translation.ToCamel(field.Name);
                if (CsGenerator.CSharpKeywords.Contains(csFieldAlias))
                {
                    csFieldAlias = "@" + csFieldAlias;
                }
                _sbArgs.Append(typeName + " " + csFieldAlias);
                
                // The assignment target must match the property name FieldGenerator produces, so
                // the csharp_name override is applied the same way here.
                string generatedFieldName;
                if (!field.Attributes.TryGetValue("csharp_name", out generatedFieldName))
                {
                    generatedFieldName = Translation.ToPascal(field.Name);
                }

                _constructor.Statements.Add(generatedFieldName + " = " + csFieldAlias + ";", false);
            }

            public void Visit(BigIntField field)
            {
                GenerateInlineFieldInitializer(field, "System.Numerics.BigInteger");
            }

            public void Visit(SymbolField field)
            {
                GenerateInlineFieldInitializer(field, "ParseLibrary.Symbol");
            }

            public void Visit(DateField field)
            {
                GenerateInlineFieldInitializer(field, "Date");
            }

            public void Visit(EnumField field)
            {
                GenerateInlineFieldInitializer(field, Translation.ToPascal(field.EnumDefName) );
            }

            /// <summary>
            /// Composite fields have no inline form; meeting one stops generation with an
            /// exception.
            /// </summary>
            public void Visit(CompositeField field)
            {
                throw new NotImplementedException("CompositeFields can't be used as inline fields.");
            }

            public void Visit(TimeField field)
            {
                GenerateInlineFieldInitializer(field, "Time");
            }
            public void Visit(DateTimeField field)
            {
                GenerateInlineFieldInitializer(field, "DateTime");
            }

            public void Visit(BoolField field)
            {
                GenerateInlineFieldInitializer(field, "bool");
            }

            public void Visit(IntField field)
            {
                GenerateInlineFieldInitializer(field, "int");
            }

            public void Visit(StringField field)
            {
                GenerateInlineFieldInitializer(field, "string");
            }
        }

        /// <summary>
        /// Emits one constructor per allowed prefix of the inline fields: the leading run of
        /// required inlines is the minimum argument count, and each longer prefix up to all inlines
        /// adds one overload. E.g. with inlines required, required, optional, the constructors take
        /// 2 and 3 arguments, plus an internal one with none.
        /// </summary>
        private static void GenerateConstructorsTakingInlineFieldsAsArgs(Context context, Klass klass)
        {
            // The simple_c_sharp_no_public_constructor attribute makes every argument-taking
            // constructor internal.
            bool noPublicConstructor = klass.Attributes.Any(a => a.Key == "simple_c_sharp_no_public_constructor");

            IEnumerable<InlineField> arr = klass.InlinesPotentiallyFromABase.OfType<InlineField>();
            // Counts only the unbroken run of required inlines at the start; a required inline
            // after an optional one is not counted.
            int required = arr.TakeWhile(x => x.Field.IsRequired).Count();

            // Generate an internal "no arg" constructor if some inlines are required...
            if (required > 0)
            {
                // When required is zero, the loop below already emits a parameterless constructor,
                // so this one is only added otherwise.
                CsMethod constructor = new CsMethod();
                constructor.Signature = "internal " + Translation.ToPascal(klass.Name) + "()";
                context.csClass.Entities.Add(constructor);
            }

            // Then generate the constructors that take the inlines as args...
            for ( int i = required; i <= arr.Count(); i++)
            {
                int n = 0;

                CsMethod constructor = new CsMethod();
                InlineConstructorArgsGenerator argsGeneratorr = new InlineConstructorArgsGenerator(constructor);
                foreach(Field field in arr.Select(x => x.Field))
                {
                    // Stops after the first i fields, so this constructor takes exactly i
                    // arguments.
                    if (n == i)
                    {
                        break;
                    }
                    field.Accept(argsGeneratorr);
                    n++;
                }
                constructor.Signature = (noPublicConstructor ? CsAccessModifier.Internal : CsAccessModifier.Public).ToString().ToLower() + " " + Translation.ToPascal(klass.Name) + "(" + argsGeneratorr.GetArgs() + ")";

                context.csClass.Entities.Add(constructor);
            }

        }

        /// <summary>
        /// Adds one public property per schema field to the current class and appends its write and
        /// read lines to the open serialize and deserialize bodies. After each Visit the caller
        /// reads generatedFieldName and isValueType.
        /// </summary>
        private class FieldGenerator : IFieldVisitor
        {
            private readonly Context context;

            public string generatedFieldName;
            public bool isValueType;
            
            public FieldGenerator(Context context)
            {
                this.context = context;
            }

            public void Visit(BigIntField field)
            {
                // Defaults become source text parsed at runtime, e.g. a default of 42 becomes
                // BigInteger.Parse of the string 42.
                GenerateField(field, "System.Numerics.BigInteger", "BigInt", typeof(System.Numerics.BigInteger).IsValueType, field.Name, "System.Numerics.BigInteger.Parse(\"" + field.Default.ToString() + "\")");
            }

            public void Visit(SymbolField field)
            {
                // The initializer passed here calls Symbol.NewGuid() instead of using a stored
                // default.
                GenerateField(field, "ParseLibrary.Symbol", "Symbol", typeof(ParseLibrary.Symbol).IsValueType, field.Name, "ParseLibrary.Symbol.NewGuid()");
            }

            public void Visit(DateField field)
            {
                GenerateField(field, "Date", "Date", typeof(ParseLibrary.Utilities.Date).IsValueType, field.Name, "Date.Parse(\"" + field.Default.ToString() + "\")");
            }

            public void Visit(TimeField field)
            {
                GenerateField(field, "Time", "Time", typeof(ParseLibrary.Utilities.Time).IsValueType, field.Name, "Time.Parse(\"" + field.Default.ToString() + "\")" );
            }
            public void Visit(DateTimeField field)
            {
                // The round-trip o format keeps full date and time precision when ParseExact reads
                // it back.
                GenerateField(field, "DateTime", "DateTime", typeof(System.DateTime).IsValueType, field.Name, "DateTime.ParseExact(\"" + field.Default.ToString("o") + "\", \"o\", null)");
            }

            public void Visit(BoolField field)
            {
                // Lowercasing turns the True and False text of a .NET bool into the C# literals
                // true and false.
                GenerateField(field, "bool", "Bool", typeof(bool).IsValueType, field.Name, field.Default.ToString().ToLower());
            }

            public void Visit(IntField field)
            {
                GenerateField(field, "int", "Int", typeof(int).IsValueType, field.Name, field.Default.ToString());
            }

            public void Visit(StringField field)
            {
                // Quotes are doubled so the default stays valid inside a verbatim string literal.
                GenerateField(field, "string", "String", typeof(string).IsValueType, field.Name, "@\"" + field.Default.Replace("\"", "\"\"") + "\"");
            }

            /// <summary>
            /// Enums bypass GenerateField: the type is fully qualified, made nullable when there is
            /// no default, and read through ReadEnum with the enum type passed in.
            /// </summary>
            public void Visit(EnumField field)
            {
                string csTypeName = context.csNamespace.FullName + "." + Translation.ToPascal(field.EnumDefName);
                if (!field.HasDefault)
                {
                    csTypeName += "?";
                }
                string fieldName = field.Name;
                string defaultValue;
                if (field.HasDefault)
                {
                    defaultValue = context.csNamespace.FullName + "." + Translation.ToPascal(field.EnumDefName) + "." + Translation.ToPascal(field.Default);
                }
                else
                {
                    defaultValue = null;
                }

                // isValueType is true even for the nullable form, so Equals compares the property
                // with Equals directly.
                isValueType = true;
                if (!field.Attributes.TryGetValue("csharp_name", out generatedFieldName))
                {
                    generatedFieldName = Translation.ToPascal(fieldName);
                }
                context.csClass.AddAutomaticProperty(CsAccessModifier.Public, csTypeName, generatedFieldName, defaultValue, field.Description);

                string deserializeDefault = "";
                if (defaultValue == null)
                {
                    deserializeDefault = "WithoutDefault";
                }

                context.serializeMethod.Add("serializer.Write(\"" + field.Name + "\", " + generatedFieldName + ");", false);
                context.deserializeMethod.Add(generatedFieldName + " = (" + csTypeName + ")deserializer.ReadEnum" + deserializeDefault + "(\"" + field.Name + "\", typeof(" + context.csNamespace.FullName + "." + Translation.ToPascal(field.EnumDefName) + "));", false);
            }

            public void Visit(CompositeField field)
            {
                // One required instance becomes a property initialised to a new object unless the
                // class is abstract; an optional single instance starts null; anything else
                // becomes a list, named with the pluralized field name, that starts empty.
                if (field.MinInstances == 1 && field.MaxInstances == 1)
                {
                    string defaultValue;
                    if (field.OfClass.IsAbstract)
                    {
                        defaultValue = null;
                    } else {
                        defaultValue = "new " + Translation.ToPascal(field.OfClassName) + "()";
                    }
                    // Object as the type name selects ReadObject or ReadObjectWithoutDefault in
                    // the generated deserializer.
                    GenerateField(field, Translation.ToPascal(field.OfClassName), "Object", false, field.Name, defaultValue);
                }
                else if (field.MinInstances == 0 && field.MaxInstances == 1)
                {
                    GenerateField(field, Translation.ToPascal(field.OfClassName), "Object", false, field.Name, null);
                }
                else 
                {
                    string csTypeName = "List<" + Translation.ToPascal(field.OfClassName) + ">";
                    GenerateField(field, csTypeName, "Array", false, Translation.PluralizeLastWord(field.Name), "new " + csTypeName + "()");
                }
            }

            /// <summary>
            /// overrideTypeName picks the deserializer method, e.g. Int gives ReadInt, or
            /// ReadIntWithoutDefault when the default ends up null.
            /// </summary>
            private void GenerateField(Field field, string csTypeName, string overrideTypeName, bool isValueType, string name, string defaultValue)
            {
                this.isValueType = isValueType;

                if (!field.Attributes.TryGetValue("csharp_name", out generatedFieldName))
                {
                    generatedFieldName = Translation.ToPascal(name);
                }

                // A non-composite field without a default gets a null default and, for value
                // types, a nullable type; symbol fields flagged DefaultWithNewGuid keep their
                // NewGuid initializer and non-nullable type.
                if (!field.HasDefault && ! (field is CompositeField))
                {
                    if ( !(field is SymbolField) || !((SymbolField)field).DefaultWithNewGuid )
                    {
                        // If there is not a default value, it means it is optional and we will be setting it to null unless there is a default.
                        defaultValue = null;
                        // Since this is an optional field, value types will need to be nullable.
                        if (isValueType)
                        {
                            csTypeName = csTypeName + "?";
                        }
                    }
                }


                context.csClass.AddAutomaticProperty(CsAccessModifier.Public, csTypeName, generatedFieldName, defaultValue, field.Description);

                // A null default selects the WithoutDefault variant of the reader.
                string deserializeDefault = "";
                if (defaultValue == null)
                {
                    deserializeDefault = "WithoutDefault";
                }

                // Values are written under the schema field name, whatever csharp_name the
                // property has.
                context.serializeMethod.Add("serializer.Write(\"" + field.Name + "\", " + generatedFieldName + ");", false);

                if (field is CompositeField)
                {
                    CompositeField compositeField = (CompositeField)field;

                    // Single composite reads are cast to the property type; list reads are cast
                    // element by element into a new List. Both pass the namespace name to the
                    // reader.
                    if (compositeField.MaxInstances == 1)
                    {
                        context.deserializeMethod.Add(generatedFieldName + " = (" + csTypeName + ")deserializer.Read" + overrideTypeName + deserializeDefault + "(\"" + field.Name + "\", \"" + context.csNamespace.FullName + "\");", false);
                    } else {
                        context.deserializeMethod.Add(generatedFieldName + " = deserializer.Read" + overrideTypeName + deserializeDefault + "(\"" + field.Name + "\", \"" + context.csNamespace.FullName + "\").Cast<" + Translation.ToPascal(compositeField.OfClassName) + ">().ToList();", false);
                    }
                } else {
                    context.deserializeMethod.Add(generatedFieldName + " = deserializer.Read" + overrideTypeName + deserializeDefault + "(\"" + field.Name + "\");", false);
                }
            }
            
        }
    }
}
