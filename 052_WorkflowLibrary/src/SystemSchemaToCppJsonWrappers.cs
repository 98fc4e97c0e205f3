/*
 * Turns schema text into C++ header source that wraps JSON settings in typed classes. Generate
 * parses the schema and hands it to InternalGenerate. InternalGenerate stores the namespace, file,
 * schema and a unique identifier in fields that the later steps read, so it must run before them.
 * It emits enums first, then classes in dependency order so each class is defined before another
 * uses it, then a factory that builds a class from its schema name. The nested GetterGenerator
 * visitor turns each field of a class into a private property member and a public getter.
 */
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Extensions;
using ParseLibrary.GeneratedSchemas;
using ParseLibrary.Utilities;
using WorkflowLibrary.Utilities;

namespace WorkflowLibrary
{
    public class SystemSchemaToCppJsonWrappers : ISystemSchemaToCppJsonWrappers
    {
        /// <summary>
        /// Builds a new file and namespace, named by optionalNamespaceName or else by the first
        /// class's name in Pascal case. A non-empty default document is parsed and converted to
        /// JSON, and the root class receives it as its default. The root also gets a constructor
        /// that takes an IUnknown provider pointer.
        /// </summary>
        public string Generate(string schemaText, string optionalNamespaceName = null, string optionalSourceFileName = null, string optionalDefaultDoc = null, string optionalDefaultDocFileName = null)
        {
            var schema = SystemSchema.CreateGeneratedSchemaFromText(schemaText, optionalSourceFileName);
            var cppFile = new CppFile();
            var name = optionalNamespaceName ?? schema.Class.First().Name.ToPascal();
            var namespase = cppFile.AddNamespace(name);

            string documentJson = null;
            if (!string.IsNullOrEmpty(optionalDefaultDoc))
            {
                var defaultDoc = Document.Parse(optionalDefaultDoc, optionalDefaultDocFileName);
                documentJson = Jsonizer.StaticJsonize(defaultDoc);
            }
            return InternalGenerate(schema, cppFile, namespase, true, documentJson, optionalSourceFileName);
        }


        /// <summary>
        /// Appends to a file and namespace the caller supplies; the root gets no provider
        /// constructor and no default document. The returned text covers the whole file, not just
        /// the part added here.
        /// </summary>
        public string Generate(string schemaText, CppFile cppFile, CppNamespace cppNamespaceToAppendTo, string optionalSourceFileName = null)
        {
            var schema = SystemSchema.CreateGeneratedSchemaFromText(schemaText, optionalSourceFileName);
            return InternalGenerate(schema, cppFile, cppNamespaceToAppendTo, false, null, optionalSourceFileName);
        }

        /// <summary>
        /// Derives an identifier from the file name without directory or extension. Letters are
        /// always kept; digits and other characters are dropped until the first letter, and after
        /// it digits are kept and other characters become an underscore. For example
        /// "3d-model.json" gives "d_model". Null, empty or whitespace input, or a name with no
        /// letters, yields an empty string.
        /// </summary>
        private string MakeCppIdentifierFromFileName(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            var output = string.Empty;

            var beginning = true;
            foreach (var character in System.IO.Path.GetFileNameWithoutExtension(input))
            {
                if (char.IsLetter(character))
                {
                    output += character.ToString();
                    beginning = false;
                }
                else if (char.IsDigit(character) && !beginning)
                {
                    output += character.ToString();
                }
                else if (!beginning)
                {
                    output += "_";
                }
            }

            return output;
        }

        string InternalGenerate(GeneratedSchema schema, CppFile cppFile, CppNamespace cppNamespace, bool generateRootWithIProvidersConstructor, string optionalDefaultDocJson, string optionalSourceFileName = null)
        {
            // GenerateEnumDef, GenerateClass, GenerateFactoryFunction and the getter generators
            // read these fields, so they are set before any of those run; each call overwrites
            // them.
            this.cppNamespace = cppNamespace;
            this.cppFile = cppFile;
            this.schema = schema;

            this.uniqueName = MakeCppIdentifierFromFileName(optionalSourceFileName);
            // Falls back to the root class name when no source file name was given or the name
            // contained no letters.
            if (string.IsNullOrWhiteSpace(this.uniqueName))
            {
                this.uniqueName = schema.Class.First().Name.Pascal();
            }
            cppFile.AddAngleBracketInclude("ValroTro\\EcaEngine\\SettingsSupport.h");

            // Declares the factory up front because heterogeneous list members inside the class
            // bodies take its address, and its definition is only added after all classes.
            cppNamespace.Add("std::unique_ptr<ValroTro::EcaEngine::Detail::EcaSettingsBase> Factory_" + this.uniqueName + "(const std::wstring& name, const web::json::value* v, ValroTro::EcaEngine::SettingsResolver* inResolver);", true);

            foreach (var enumDef in schema.EnumDef)
            {
                GenerateEnumDef(enumDef);
            }

            var dependencyOrder = GetDependencyOrderedClasses(schema);

            foreach (var klass in dependencyOrder)
            {
                // The first class in the schema is treated as the root; only it gets the extra
                // constructors and the default document.
                var isRoot = klass.Name == schema.Class.First().Name;
                GenerateClass(klass, isRoot, generateRootWithIProvidersConstructor, optionalDefaultDocJson);
            }

            GenerateFactoryFunction();
            return CppGenerator.Generate(cppFile);
        }

        private void GenerateFactoryFunction()
        {
            // The generated function compares the requested name with each class's schema name,
            // not its Pascal form. On a match it returns a new instance of that class built from
            // the JSON value and resolver; any other name throws.
            var functionPtr = cppNamespace.AddFunction("inline std::unique_ptr<ValroTro::EcaEngine::Detail::EcaSettingsBase> Factory_" + this.uniqueName + "(const std::wstring& name, const web::json::value* v, ValroTro::EcaEngine::SettingsResolver* inResolver)");
            var ifStatement = new CppIf();
            foreach (var klass in schema.Class)
            {
                ifStatement.ElseIfs.Add(new CppElseIf("name == L\"" + klass.Name + "\"", "return std::make_unique<" + this.cppNamespace.FullName + "::" + klass.Name.Pascal() + ">(v, inResolver);"));
            }
            ifStatement.Else.Add("AXE_THROW(\"Class name [{}] unexpected\", name);", true);
            functionPtr.Add(ifStatement);
        }

        /// <summary>
        /// Collects, depth first, every class reachable from c through object-typed fields or
        /// through its base class. The name check before each add keeps the recursion from
        /// revisiting a class, so it ends even on cyclic schemas. Single throws if a referenced
        /// class name is missing from the schema or appears in it more than once.
        /// </summary>
        private static void GetDependantClasses(ParseLibrary.GeneratedSchemas.Class c, GeneratedSchema schema, List<ParseLibrary.GeneratedSchemas.Class> dependencies)
        {
            foreach (var objectField in c.Field.OfType<ParseLibrary.GeneratedSchemas.Object>())
            {
                var dependsOnClass = schema.Class.Single(x => x.Name == objectField.ClassName);
                if (!dependencies.Any(x => x.Name == dependsOnClass.Name))
                {
                    dependencies.Add(dependsOnClass);
                    GetDependantClasses(dependsOnClass, schema, dependencies);
                }
            }
            if (c.Base_HasValue)
            {
                var dependsOnClass = schema.Class.Single(x => x.Name == c.Base);
                if (!dependencies.Any(x => x.Name == dependsOnClass.Name))
                {
                    dependencies.Add(dependsOnClass);
                    GetDependantClasses(dependsOnClass, schema, dependencies);
                }
            }
        }

        /// <summary>
        /// Returns the schema's classes reordered so each one comes after all its transitive
        /// dependencies. Each class is first paired with the list that GetDependantClasses builds
        /// for it.
        /// </summary>
        private static List<ParseLibrary.GeneratedSchemas.Class> GetDependencyOrderedClasses(GeneratedSchema schema)
        {
            var result = new List<System.Tuple<ParseLibrary.GeneratedSchemas.Class, List<ParseLibrary.GeneratedSchemas.Class>>>();

            foreach (var klass in schema.Class)
            {
                var dependencies = new List<ParseLibrary.GeneratedSchemas.Class>();
                GetDependantClasses(klass, schema, dependencies);
                result.Add(System.Tuple.Create(klass, dependencies));
            }

            // A class that appears in its own dependency list lies on a cycle, so it could never
            // come after itself, and the reordering loop below would never settle.
            foreach (var cd in result)
            {
                if (cd.Item2.Any(x => x.Name == cd.Item1.Name))
                {
                    throw new System.ApplicationException("Cycle of dependencies. This should really be possible, but currently the generated C++ header needs definitions before usage." + System.Environment.NewLine + "class " + cd.Item1.Name + " depends on itself.");
                }
            }

            // Repeats passes until one pass moves nothing: whenever entry i depends on a class
            // found later at j, that class is moved to position i. Example with A (root, with a
            // field of class B), B (base C) and C: A's list is [B, C] and B's is [C]. Starting
            // from [A, B, C], A's dependencies move B and then C to the front, giving [C, B, A],
            // and the next pass moves nothing.
            var redo = false;
            while (!redo)
            {
                redo = true;
                for (var i = 0; i < result.Count; ++i)
                {
                    foreach (var dependency in result[i].Item2)
                    {
                        // FindIndex cannot return -1 here, because every dependency was taken from
                        // schema.Class and result holds every class.
                        var j = result.FindIndex(z => z.Item1.Name == dependency.Name);
                        if (j > i)
                        {
                            var move = result[j];
                            result.RemoveAt(j);
                            result.Insert(i, move);
                            redo = false;
                        }
                    }
                }
            }

            return result.Select(x => x.Item1).ToList();
        }

        void GenerateEnumDef(ParseLibrary.GeneratedSchemas.EnumDef enumDef)
        {
            // Gathers the enum's name, description and items so the shared helper can emit the
            // enum with its string converters into the current namespace.
            WorkflowLibrary.Utilities.GenerateHandyCpp.EnumToGenerate enumToGenerate = new WorkflowLibrary.Utilities.GenerateHandyCpp.EnumToGenerate() { SymbolName = enumDef.Name, Comment = enumDef.Description };
            foreach (var item in enumDef.Item)
            {
                // Joins an item's label and description with one space, or uses whichever one is
                // non-empty; label "Fast" and description "uses a cache" give "Fast uses a cache".
                var comment = !string.IsNullOrEmpty(item.Label) ? item.Label : "";
                if (!string.IsNullOrEmpty(item.Description))
                {
                    if (!string.IsNullOrEmpty(comment))
                    {
                        comment += " ";
                    }
                    comment += item.Description;
                }
                enumToGenerate.Items.Add(new WorkflowLibrary.Utilities.GenerateHandyCpp.EnumItem() { SymbolName = item.Item, Comment = comment });
            }
            WorkflowLibrary.Utilities.GenerateHandyCpp.GenerateEnumWithToAndFromStringConverters("", this.cppFile, this.cppNamespace, enumToGenerate);
        }

        void GenerateClass(ParseLibrary.GeneratedSchemas.Class klass, bool isRoot, bool generateRootWithIProvidersConstructor, string optionalDefaultDocJson)
        {
            var cppClass = this.cppNamespace.AddClass(klass.Name.Pascal());

            // A schema base class becomes a C++ base in the same namespace; classes without one
            // derive directly from the settings base class.
            if (klass.Base_HasValue)
            {
                cppClass.Base = "public " + this.cppNamespace.FullName  + "::" + klass.Base.Pascal();
            }
            else
            {
                cppClass.Base = "public ValroTro::EcaEngine::Detail::EcaSettingsBase";
            }

            cppClass.Comment = klass.Description;

            cppClass.AddPublicModifier();

            if (isRoot)
            {
                // The default document goes into the root's provider constructor as a wide string
                // literal, or as nullptr when none was given; this rewrite only affects the local
                // parameter.
                if (string.IsNullOrEmpty(optionalDefaultDocJson))
                {
                    optionalDefaultDocJson = "nullptr";
                }
                else
                {
                    optionalDefaultDocJson = optionalDefaultDocJson.ToCppWideStringLiteral();
                }

                if (generateRootWithIProvidersConstructor)
                {
                    cppClass.AddMethod(cppClass.Name + "(IUnknown* providers) : ValroTro::EcaEngine::Detail::EcaSettingsBase::EcaSettingsBase(providers, L\"" + klass.Name + "\", " + optionalDefaultDocJson + ")");
                }
                cppClass.AddMethod(cppClass.Name + "(const web::json::value* inJsonValue, ValroTro::EcaEngine::JsonValueOwnership inJsonValueOwnership = ValroTro::EcaEngine::JsonValueOwnership::notOwned) : ValroTro::EcaEngine::Detail::EcaSettingsBase::EcaSettingsBase(inJsonValue, inJsonValueOwnership)");
            }

            cppClass.Add(cppClass.Name + "(const " + cppClass.Name + "&) = default;", true);
            cppClass.Add(cppClass.Name + "(" + cppClass.Name + "&&) = default;", true);

            // Every class gets a constructor that takes a JSON value and a resolver and forwards
            // them to its direct base, so the chain reaches the settings base class.
            if (klass.Base_HasValue)
            {
                cppClass.AddMethod(cppClass.Name + "(const web::json::value* inJsonValue, ValroTro::EcaEngine::SettingsResolver* inResolver, ValroTro::EcaEngine::JsonValueOwnership inJsonValueOwnership = ValroTro::EcaEngine::JsonValueOwnership::notOwned, bool inOwnsResolver = false) : " + this.cppNamespace.FullName + "::" + klass.Base.Pascal() + "::" + klass.Base.Pascal() + "(inJsonValue, inResolver, inJsonValueOwnership, inOwnsResolver)");
            }
            else
            {
                cppClass.AddMethod(cppClass.Name + "(const web::json::value* inJsonValue, ValroTro::EcaEngine::SettingsResolver* inResolver, ValroTro::EcaEngine::JsonValueOwnership inJsonValueOwnership = ValroTro::EcaEngine::JsonValueOwnership::notOwned, bool inOwnsResolver = false) : ValroTro::EcaEngine::Detail::EcaSettingsBase::EcaSettingsBase(inJsonValue, inResolver, inJsonValueOwnership, inOwnsResolver)");
            }

            // A new GetterGenerator visits each field and adds one private property member and a
            // public getter for it.
            foreach (var field in klass.Field)
            {
                var generator = new GetterGenerator(this.cppNamespace, cppClass, this.schema, this.uniqueName);
                field.Accept(generator);
            }
        }

        CppNamespace cppNamespace;
        CppFile cppFile;
        GeneratedSchema schema;
        string uniqueName;

        /// <summary>
        /// Visitor that turns one schema field into a private member, named by the field's camel
        /// name plus a trailing underscore, and a public const getter that returns that member's
        /// Get(this). Each member is initialised with the field's editor name and with the field's
        /// schema JSON as a wide string literal.
        /// </summary>
        class GetterGenerator : ParseLibrary.GeneratedSchemas.IFieldVisitor
        {
            private readonly CppClass cppClass;
            readonly CppNamespace cppNamespace;
            readonly GeneratedSchema schema;
            readonly string uniqueName;
            readonly Jsonizer jsonizer = new Jsonizer() { Beautify = true, IncludeRoot = true };

            public GetterGenerator(CppNamespace cppNamespace, CppClass klass, GeneratedSchema schema, string uniqueName)
            {
                this.cppClass = klass;
                this.cppNamespace = cppNamespace;
                this.schema = schema;
                this.uniqueName = uniqueName;
            }

            public void Visit(ParseLibrary.GeneratedSchemas.Date f)
            {
                // Date, date-time, time, string and symbol defaults are passed as wide string
                // literals holding the schema's default text.
                GenerateGetter(f, f.IsRequired(), "ValroTro::Axe::Date", "L\"" + f.Default + "\"");
            }

            public void Visit(ParseLibrary.GeneratedSchemas.DateTime f)
            {
                GenerateGetter(f, f.IsRequired(), "ValroTro::Axe::DateTime", "L\"" + f.Default.ToString() + "\"");
            }

            public void Visit(ParseLibrary.GeneratedSchemas.String f)
            {
                GenerateGetter(f, f.IsRequired(), "std::wstring", "L\"" + f.Default + "\"");
            }

            public void Visit(ParseLibrary.GeneratedSchemas.Symbol f)
            {
                GenerateGetter(f, f.IsRequired(), "std::wstring", "L\"" + f.Default + "\"");
            }

            public void Visit(ParseLibrary.GeneratedSchemas.OneOrMore f)
            {
                GenerateList(f);
            }

            public void Visit(ParseLibrary.GeneratedSchemas.Many f)
            {
                GenerateList(f);
            }

            /// <summary>
            /// Spellings of one field name: the editor form and its plural go into the member's
            /// initialiser, while the camel and Pascal forms name the member and the getter.
            /// </summary>
            class NameVariants
            {
                public string Editor;
                public string EditorPluralized;
                public string Camel;
                public string Pascal;
                public string PascalPluralized;
            }

            NameVariants GetNameVariants(ParseLibrary.GeneratedSchemas.Field f)
            {
                NameVariants names = new NameVariants();

                names.Editor = f.GetName();
                names.EditorPluralized = names.Editor.PluralizeLastWord();

                var camelPascalBasedOnName = f.GetName(NameContext.Cpp);
                // A cpp_name attribute fixes the C++ spelling, so that name is used unchanged for
                // the member and the getter, with no pluralizing or case conversion.
                if (f.Attribute.Any(a => a.Name == "cpp_name"))
                {
                    names.PascalPluralized = camelPascalBasedOnName;
                    names.Camel = camelPascalBasedOnName;
                    names.Pascal = camelPascalBasedOnName;
                }
                else
                {
                    names.PascalPluralized = camelPascalBasedOnName.PluralizeLastWord().Pascal();
                    names.Camel = camelPascalBasedOnName.Camel();
                    names.Pascal = camelPascalBasedOnName.Pascal();
                }
                return names;
            }

            /// <summary>
            /// Emits a list property for OneOrMore and Many fields, initialised with the plural
            /// editor name. It also adds a getter with the plural Pascal name and a matching _Type
            /// alias for the getter's return type.
            /// </summary>
            void GenerateList(ParseLibrary.GeneratedSchemas.Object f)
            {
                var names = GetNameVariants(f);

                // determine if this class has any subclasses making this a heterogeneous list
                var hasSubclasses = schema.Class.Any(c => c.Base == f.ClassName);

                // The member is private and the getter added after it is public, so the access
                // modifier is switched for each field.
                cppClass.AddPrivateModifier();

                var defaultValue = jsonizer.Jsonize(f._Instance);

                // A heterogeneous list also receives the address of this file's factory function,
                // which builds a class from its name. The check above only looks for direct
                // subclasses of the element class.
                if (hasSubclasses)
                {
                    cppClass.Add("ValroTro::EcaEngine::Detail::HetrogeneousListProperty<" + f.ClassName.Pascal() + ", decltype(&::" + cppNamespace.FullName + "::Factory_" + uniqueName + ")> " + names.Camel + "_{ L\"" + names.EditorPluralized + "\", " + defaultValue.ToCppWideStringLiteral() + ", &::" + cppNamespace.FullName + "::Factory_" + uniqueName + " };", true);
                }
                else
                {
                    cppClass.Add("ValroTro::EcaEngine::Detail::HomogeneousListProperty<" + f.ClassName.Pascal() + "> " + names.Camel + "_{ L\"" + names.EditorPluralized + "\", " + defaultValue.ToCppWideStringLiteral() + " };", true);
                }


                cppClass.AddPublicModifier();

                var getter = cppClass.AddMethod("decltype(auto) " + names.PascalPluralized + "() const", "return " + names.Camel + "_.Get(this);");
                cppClass.Add("using " + names.PascalPluralized + "_Type = decltype(" + names.Camel + "_.Get(nullptr));", true);
                getter.Comment = f.Description;
            }

            /// <summary>
            /// A single nested object becomes an ObjectProperty, and an Optional one an
            /// OptionalObjectProperty; both use the singular editor and Pascal names.
            /// </summary>
            public void Visit(ParseLibrary.GeneratedSchemas.One f)
            {
                var names = GetNameVariants(f);

                cppClass.AddPrivateModifier();

                var defaultValue = jsonizer.Jsonize(f._Instance);

                cppClass.Add("ValroTro::EcaEngine::Detail::ObjectProperty<" + f.ClassName.Pascal() + "> " + names.Camel + "_{ L\"" + names.Editor + "\", " + defaultValue.ToCppWideStringLiteral() + " };", true);

                cppClass.AddPublicModifier();

                var getter = cppClass.AddMethod("decltype(auto) " + names.Pascal + "() const", "return " + names.Camel + "_.Get(this);");
                getter.Comment = f.Description;
            }

            public void Visit(ParseLibrary.GeneratedSchemas.Optional f)
            {
                var names = GetNameVariants(f);

                cppClass.AddPrivateModifier();

                var defaultValue = jsonizer.Jsonize(f._Instance);

                cppClass.Add("ValroTro::EcaEngine::Detail::OptionalObjectProperty<" + f.ClassName.Pascal() + "> " + names.Camel + "_{ L\"" + names.Editor + "\", " + defaultValue.ToCppWideStringLiteral() + " };", true);

                cppClass.AddPublicModifier();

                var getter = cppClass.AddMethod("decltype(auto) " + names.Pascal + "() const", "return " + names.Camel + "_.Get(this);");
                getter.Comment = f.Description;
            }

            public void Visit(ParseLibrary.GeneratedSchemas.BigInt f)
            {
                // BigInt defaults are passed as a narrow string literal, unlike the wide literals
                // used for the text-like fields.
                GenerateGetter(f, f.IsRequired(), "boost::multiprecision::cpp_int", "\"" + f.Default.ToString() + "\"");
            }

            public void Visit(ParseLibrary.GeneratedSchemas.Enum f)
            {
                var type = cppNamespace.FullName + "::" + f.EnumDefName.Pascal();
                // The enum default is converted from its text by ToEnum, so a default of "Low"
                // yields ToEnum<...>(L"Low") on the namespace's enum type.
                var defaultValue = "ValroTro::Axe::ToEnum<" + type + ">(L\"" + f.Default + "\")";
                GenerateGetter(f, f.IsRequired(), type, defaultValue);
            }

            public void Visit(ParseLibrary.GeneratedSchemas.Bool f)
            {
                // Lower-casing turns a bool's "True" or "False" text into the C++ literals true
                // and false.
                GenerateGetter(f, f.IsRequired(), "bool", f.Default.ToString().ToLower());
            }

            public void Visit(ParseLibrary.GeneratedSchemas.Time f)
            {
                GenerateGetter(f, f.IsRequired(), "ValroTro::Axe::Time", "L\"" + f.Default.ToString() + "\"");
            }

            public void Visit(ParseLibrary.GeneratedSchemas.Int f)
            {
                GenerateGetter(f, f.IsRequired(), "int", f.Default.ToString());
            }

            /// <summary>
            /// Picks the member's property kind. A field whose schema has a default entry becomes
            /// DefaultedProperty, which also receives the C++ default expression. Otherwise a
            /// required field becomes MandatoryProperty and any other field becomes
            /// OptionalProperty; in those cases the default expression is unused.
            /// </summary>
            void GenerateGetter(ParseLibrary.GeneratedSchemas.Field f, bool required, string type, string defaultValue)
            {
                var names = GetNameVariants(f);

                cppClass.AddPrivateModifier();

                var defaultValueJson = jsonizer.Jsonize(f._Instance);

                // The presence of the default entry is checked before the required flag, so a
                // required field with a default still becomes DefaultedProperty.
                var foundDefault = f._Instance.Find("default");
                if (foundDefault != null)
                {
                    cppClass.Add("ValroTro::EcaEngine::Detail::DefaultedProperty<" + type + "> " + names.Camel + "_{ L\"" + names.Editor + "\", " + defaultValueJson.ToCppWideStringLiteral() + ", " + defaultValue + " };", true);
                }
                else
                {
                    if (required)
                    {
                        cppClass.Add("ValroTro::EcaEngine::Detail::MandatoryProperty<" + type + "> " + names.Camel + "_{ L\"" + names.Editor + "\", " + defaultValueJson.ToCppWideStringLiteral() + " };", true);
                    }
                    else
                    {
                        cppClass.Add("ValroTro::EcaEngine::Detail::OptionalProperty<" + type + "> " + names.Camel + "_{ L\"" + names.Editor + "\", " + defaultValueJson.ToCppWideStringLiteral() + " };", true);
                    }
                }


                cppClass.AddPublicModifier();

                var getter = cppClass.AddMethod("decltype(auto) " + names.Pascal + "() const", "return " + names.Camel + "_.Get(this);");
                getter.Comment = f.Description;
            }
        }
    }
}
