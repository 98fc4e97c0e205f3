/*
 * Turns a parsed schema into C# source text for typed wrapper classes over CompositeInstance data.
 * Generate sets the rename map and the namespace, model-class and base-class names, then appends
 * in order a model class whose Make dispatches an instance to its most specific wrapper, a common
 * base class, one enum per EnumDef, and for each schema class a wrapper class followed by its
 * visitor interface. Per-field members come from the nested FieldWriter, which visits each Field
 * and emits members that read and write _Instance by the field's raw schema name. Every emitted
 * type and member name goes through N, so the rename map must be set before any part is generated.
 */
using ParseLibrary.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParseLibrary
{
    public class SystemSchemaToCSharpWrappers
    {
        /// <summary>
        /// Schema that drives generation; set by either constructor, and read by every Generate*
        /// helper.
        /// </summary>
        Schema schema;
        /// <summary>
        /// Schema source, kept only by the text constructor. When it is null or empty, the
        /// generated model has no SchemaText or TheSchema, and the first class gets no
        /// CreateFromFile, CreateFromText or Create, since those read TheSchema.
        /// </summary>
        string schemaText;
        /// <summary>
        /// Map from a Pascal-cased name to the name to emit instead; replaced on every Generate
        /// call, and may be null.
        /// </summary>
        Dictionary<string, string> renames;

        /// <summary>
        /// Indent width handed to every IndentStringBuilder created here.
        /// </summary>
        const int indentWidth = 4;

        /// <summary>
        /// Set by Generate before any helper runs; the helpers splice these into the fully
        /// qualified type names written into the emitted code.
        /// </summary>
        string namespaceName;
        string baseClassName;
        string modelClassName;

        /// <summary>
        /// Parses the text first, so the result carries both the parsed schema and the embedded
        /// text that lets generated code parse files at run time.
        /// </summary>
        public static string StaticGenerate( string schemaText,
                                             string optionalNamespaceName = null,
                                             Dictionary<string,string> renames = null )
        {
            SystemSchemaToCSharpWrappers me = new SystemSchemaToCSharpWrappers( schemaText );
            return me.Generate( optionalNamespaceName, renames );
        }

        /// <summary>
        /// Generates from an already parsed schema; with no schema text the output lacks the
        /// embedded schema and the file and text factories.
        /// </summary>
        public static string StaticGenerate( Schema schema,
                                             string optionalNamespaceName = null,
                                             Dictionary<string,string> renames = null )
        {
            SystemSchemaToCSharpWrappers me = new SystemSchemaToCSharpWrappers( schema );
            return me.Generate( optionalNamespaceName, renames );
        }

        /// <summary>
        /// Source of a helper emitted into each class without a base class; generated enum getters
        /// call it to turn a stored symbol into an enum member name. It calls Translation.ToPascal
        /// alone, with no rename lookup at run time.
        /// </summary>
        string NFunctionText = "\r\nprotected static string N(string s)\r\n{\r\n    return ParseLibrary.Utilities.Translation.ToPascal(s);\r\n}\r\n";

        public SystemSchemaToCSharpWrappers( Schema schema )
        {
            this.schema = schema;
        }


        /// <summary>
        /// Keeps the raw text as well as the parsed schema, so GenerateModel can embed it verbatim
        /// in the model class.
        /// </summary>
        public SystemSchemaToCSharpWrappers( string schemaText )
        {
            this.schemaText = schemaText;
            this.schema = SystemSchema.ParseUserSchema( schemaText );
        }


        /// <summary>
        /// Can be called again on the same instance: each call resets the rename map and the three
        /// names before writing anything.
        /// </summary>
        public string Generate( string optionalNamespaceName = null,
                                Dictionary<string,string> renames = null )
        {
            // Stored first because every N call below, including those that build the namespace
            // and class names, consults it.
            this.renames = renames;

            // Example: with no namespace given and a root class whose N form is R, the output uses
            // namespace R, model class RModel and base class RBaseObject.
            this.namespaceName = optionalNamespaceName ?? N(schema.RootClass.Name);
            this.modelClassName = N(schema.RootClass.Name) + "Model";
            this.baseClassName = N(schema.RootClass.Name) + "BaseObject";

            // The top level starts at indent 0; each part appended below builds its own text at
            // level 1, inside the namespace braces.
            var sb = new IndentStringBuilder( 0, indentWidth );

            sb.AppendLine( "using System;" );
            sb.AppendLine( "using System.Text;" );
            sb.AppendLine( "using System.Collections;" );
            sb.AppendLine( "using System.Collections.Generic;" );
            sb.AppendLine( "using System.Diagnostics;" );
            sb.AppendLine( "using System.Linq;" );
            sb.AppendLine( "using ParseLibrary;" );
            sb.AppendLine( "using ParseLibrary.Utilities;" );
            sb.AppendLine();
            sb.AppendLine( "// Auto-generated file, don't edit" );
            sb.AppendLine();
            sb.AppendLine( "namespace " + namespaceName );
            sb.AppendLine( "{" );
            sb.AppendLine();

            sb.AppendLine( GenerateModel() );

            sb.AppendLine( GenerateBase() );

            // Enum types come before classes; each class part carries its own visitor interface
            // right after the class.
            foreach( EnumDef e in schema.EnumDefs.Values )
                sb.AppendLine( GenerateEnumDef( e ) );

            // Only the first class enumerated from schema.Classes gets true here, which adds the
            // file and text factories when schema text is present.
            bool firstClass = true;
            foreach( Klass c in schema.Classes.Values )
            {
                sb.AppendLine( GenerateClass( c, firstClass ) );
                firstClass = false;
            }

            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine( "} // namespace " + N(schema.RootClass.Name) );

            return sb.ToString();
        }


        /// <summary>
        /// Emits the model class: the optional embedded schema with lazy parsing, and a Make pair
        /// that maps an instance's specific class name to the matching wrapper factory.
        /// </summary>
        private string GenerateModel()
        {
            var sb = new IndentStringBuilder(1, indentWidth);
            sb.AppendLine("public class " + modelClassName );
            sb.AppendLine("{");
            var isb = sb.Indent;
            if( !string.IsNullOrEmpty( schemaText ) )
            {
                // Embeds the schema as a verbatim string literal; doubling each quote is the
                // verbatim escape, so a schema containing "a" is written as ""a"".
                isb.AppendLine("public static string SchemaText = @\"" + schemaText.Replace("\"", "\"\"") + "\";", false);
                isb.AppendLine();
                isb.AppendLine("private static ParseLibrary.Schema theSchema;");
                // The emitted TheSchema parses SchemaText on its first read and caches the result
                // in theSchema for later reads.
                isb.AppendLine("public static ParseLibrary.Schema TheSchema { get { if( theSchema == null ) { theSchema = SystemSchema.ParseUserSchema(SchemaText); } return theSchema; } }");
                isb.AppendLine();
            }
            isb.AppendLine("public static " + namespaceName + "." + baseClassName + " Make(CompositeInstance ci)");
            isb.AppendLine("{");
            // Public entry point: dispatches on the name of the instance's specific class.
            isb.Indent.AppendLine("return Make(ci.OfSpecificClass.Name, ci);");
            isb.AppendLine("}");
            isb.AppendLine();
            isb.AppendLine("private static " + namespaceName + "." + baseClassName + " Make(string className, CompositeInstance ci)");
            isb.AppendLine("{");
            var isb2 = isb.Indent;
            isb2.AppendLine("switch(className)");
            isb2.AppendLine("{");
            // Case labels use raw schema names, since ci.OfSpecificClass.Name holds those, while
            // the returned types use the N-converted names.
            foreach( Klass klass in schema.Classes.Values )
            {
                isb2.Indent.AppendLine("case \"" + klass.Name + "\":");
                isb2.Indent.Indent.AppendLine("return " + namespaceName + "." + N(klass.Name) + ".Make(ci);");
            }
            isb2.Indent.AppendLine("default:");
            // For a class name not in the switch, the emitted default walks up BaseClass in
            // ci.Field.Schema and retries; e.g. an unknown X deriving from a known S reaches case
            // S and returns S's wrapper. A chain with no base left ends at the base class wrapper.
            isb2.Indent.Indent.AppendLine("if( ci.Field.Schema.Classes[className].BaseClass != null )");
            isb2.Indent.Indent.Indent.AppendLine("return Make(ci.Field.Schema.Classes[className].BaseClass.Name, ci);");
            isb2.Indent.Indent.AppendLine("return " + namespaceName + "." + baseClassName + ".Make(ci);");
            isb2.AppendLine("}");
            isb.AppendLine("}");
            sb.AppendLine("}");

            return sb.ToString();
        }


        /// <summary>
        /// Emits the common base class every wrapper derives from; it extends GeneratedObject and
        /// keeps the wrapped instance in _Instance.
        /// </summary>
        private string GenerateBase()
        {
            var sb = new IndentStringBuilder(1, indentWidth);
            sb.AppendLine("public class " + baseClassName +" : GeneratedObject");
            sb.AppendLine("{");
            var isb = sb.Indent;
            // Parent is wrapped through the model's Make, so it comes back as its most specific
            // wrapper type, or null when the instance has no parent.
            isb.AppendLine("public " + namespaceName + "." + baseClassName + " Parent { get { return _Instance.Parent == null ? null : " + namespaceName + "." + modelClassName + ".Make(_Instance.Parent); } }");
            isb.AppendLine();
            isb.AppendLine("static public " + namespaceName + "." + baseClassName + " Make(CompositeInstance instance)");
            isb.AppendLine("{");
            isb.Indent.AppendLine("return new " + namespaceName + "."+ baseClassName + "(instance);");
            isb.AppendLine("}");
            // The constructor is protected so wrappers are built through Make; generated classes
            // chain to it with base(instance).
            isb.AppendLine("protected " + baseClassName + "(CompositeInstance instance)");
            isb.AppendLine("{");
            isb.Indent.AppendLine("this._Instance = instance;");
            isb.AppendLine("}");
            isb.AppendLine("");
            sb.AppendLine("}");

            return sb.ToString();
        }


        /// <summary>
        /// Builds one wrapper class in three buffers: sb for the class shell, constructorSb for
        /// factories and constructor, methodSb for members. Both member buffers start one level
        /// deeper than sb (2 against 1), and are appended to sb only at the end, so the constructor
        /// can stay open while fields are visited.
        /// </summary>
        private string GenerateClass( Klass c, bool root )
        {
            var sb = new IndentStringBuilder(1, indentWidth);
            var constructorSb = new IndentStringBuilder(sb.IndentLevel+1, indentWidth);
            var methodSb = new IndentStringBuilder(sb.IndentLevel+1, indentWidth);

            AppendDocComment(sb, null, c.Description);

            // Holds "new " only for derived classes, whose ancestor wrapper already declares Make
            // taking the base object and must be hidden; the common base class declares no such
            // method, so a class without BaseClass takes no modifier.
            var baseName = c.BaseClass != null ? "new " : "";

            // A class with a schema base extends that base's wrapper; otherwise it extends the
            // common base class directly.
            if( c.BaseClass != null )
                sb.AppendLine("public class " + N(c.Name) + " : " + namespaceName + "." + N(c.BaseClass.Name));
            else
                sb.AppendLine("public class " + N(c.Name) + " : " + namespaceName + "." + baseClassName);
            sb.AppendLine("{");
            sb.AppendLine();

            // Always marked new: the common base class and every ancestor wrapper declare
            // Make(CompositeInstance), and each class hides it with one returning its own type.
            constructorSb.AppendLine( "static new public " + N(c.Name) + " Make(CompositeInstance instance)" );
            constructorSb.AppendLine( "{" );
            constructorSb.Indent.AppendLine( "return new " + N(c.Name) + "(instance);" );
            constructorSb.AppendLine( "}" );
            constructorSb.AppendLine();

            // Second factory retypes an existing wrapper: the emitted body builds a fresh instance
            // sharing obj's field, looks this class up by raw schema name in obj.Schema, names the
            // instance the same, and wraps it through this class's Make.
            constructorSb.AppendLine( "static " + baseName + "public " + N(c.Name) + " Make(" + namespaceName + "." + baseClassName + " obj)" );
            constructorSb.AppendLine( "{" );
            constructorSb.Indent.AppendLine( "var instance = new CompositeInstance(obj._Instance.Field, null);" );
            constructorSb.Indent.AppendLine( "instance.OfSpecificClass = obj.Schema.Classes[\"" + c.Name + "\"];" );
            constructorSb.Indent.AppendLine("instance.Name = \"" + c.Name + "\";");
            constructorSb.Indent.AppendLine( "return " + namespaceName + "." + N(c.Name) + ".Make(instance);" );
            constructorSb.AppendLine( "}" );
            constructorSb.AppendLine();

            IndentStringBuilder constructorBodySb;
            // Classes without a base get Clone, Assign and the emitted N helper; derived classes
            // inherit Assign and N and only hide Clone with one returning their own type.
            if( c.BaseClass == null )
            {
                // The emitted Clone wraps the result of _Instance.Clone through this class's Make,
                // so the copy has the same wrapper type as the original.
                methodSb.AppendLine( "public " + N(c.Name) + " Clone() { return " + namespaceName + "." + N(c.Name) + ".Make( (CompositeInstance)_Instance.Clone() ); }" );
                methodSb.AppendLine();
                methodSb.AppendLine( "public void Assign( " + N(c.Name) + " rhs ) { _Instance.Assign( rhs._Instance ); }" );
                methodSb.AppendLine();
                methodSb.AppendLine( NFunctionText );
                methodSb.AppendLine();
                // Constructor header only; its closing brace is written after all fields, so
                // constructorBodySb, one level deeper, stays inside the constructor body.
                constructorSb.AppendLine( "protected " + N(c.Name) + "(CompositeInstance instance)" );
                constructorSb.AppendLine( "   : base(instance)" );
                constructorSb.AppendLine( "{");
                constructorBodySb = constructorSb.Indent;
            }
            else
            {
                methodSb.AppendLine( "public new " + N(c.Name) + " Clone() { return " + namespaceName + "." + N(c.Name) + ".Make( (CompositeInstance)_Instance.Clone() ); }" );
                constructorSb.AppendLine( "protected " + N(c.Name) + "(CompositeInstance instance)" );
                constructorSb.AppendLine( "   : base(instance)" );
                constructorSb.AppendLine( "{" );
                constructorBodySb = constructorSb.Indent;
            }
            methodSb.AppendLine();

            // Factories are emitted only for the first class and only when schema text exists,
            // since all of them read the model's TheSchema.
            if( root && !string.IsNullOrEmpty( schemaText ) )
            {
                methodSb.AppendLine();
                methodSb.AppendLine( "public static " + N(c.Name) + " CreateFromFile(string fileName)" );
                methodSb.AppendLine( "{" );
                methodSb.Indent.AppendLine( "return CreateFromText( System.IO.File.ReadAllText(fileName), fileName );" );
                methodSb.AppendLine( "}" );
                methodSb.AppendLine();
                methodSb.AppendLine( "public static " + N(c.Name) + " CreateFromText(string text, string optionalFileName = \"\")" );
                methodSb.AppendLine( "{" );
                // CreateFromText hands the model's TheSchema to Parser.Parse and wraps the root
                // instance with this class's constructor directly, not through the model's
                // dispatch.
                methodSb.Indent.AppendLine( "var rootInstance = Parser.Parse(text, optionalFileName, " + namespaceName + "." + modelClassName + ".TheSchema);" );
                methodSb.Indent.AppendLine( "return new " + N(c.Name) +"(rootInstance);" );
                methodSb.AppendLine( "}" );
                methodSb.AppendLine();
                methodSb.AppendLine();
                methodSb.AppendLine( "public static " + N(c.Name) + " Create()" );
                methodSb.AppendLine( "{" );
                // The emitted Create parses an empty text; a returned exception is thrown,
                // otherwise the parser's root instance is wrapped.
                methodSb.Indent.AppendLine( "Parser parser = new Parser(" + namespaceName + "." + modelClassName + ".TheSchema);" );
                methodSb.Indent.AppendLine( "var ex = parser.Parse(string.Empty, string.Empty);" );
                methodSb.Indent.AppendLine( "if( ex != null ) throw ex;" );
                methodSb.Indent.AppendLine( "// parser.ErrorTokens may contain errors." );
                methodSb.Indent.AppendLine( "return new " + N(c.Name) +"(parser.RootInstance);" );
                methodSb.AppendLine( "}" );
            }

            // Each field adds its members to methodSb through FieldWriter, followed by a blank
            // line.
            foreach( Field f in c.GetFields().Values )
            {
                GenerateField( methodSb, constructorBodySb, f );
                methodSb.AppendLine();
            }

            // Every class gets an empty virtual Accept for its own visitor; non-abstract classes
            // also override Accept for each class GetAncestors(false) returns, calling that
            // visitor's Visit overload for this type.
            methodSb.AppendLine( "public virtual void Accept(I" + N(c.Name) + "Visitor visitor) {}" );
            if( !c.IsAbstract )
            {
                foreach( var ancestor in c.GetAncestors(false) )
                {
                    methodSb.AppendLine( "public override void Accept(I" + N(ancestor.Name) +"Visitor visitor)" );
                    methodSb.AppendLine( "{" );
                    using( var isb = methodSb.Indent )
                        isb.AppendLine( "visitor.Visit(this);" );
                    methodSb.AppendLine( "}" );
                }
            }

            // Closes the constructor only now, after the field loop that was handed
            // constructorBodySb.
            constructorSb.AppendLine( "}" );

            sb.AppendLine();
            // Output order: class header, factories and constructor, then members, then the
            // closing brace and the visitor interface.
            sb.Append( constructorSb );
            sb.AppendLine();
            sb.Append( methodSb );

            sb.AppendLine();
            sb.AppendLine("}");
            sb.AppendLine();

            GenerateVisitorInterface( c, sb );

            return sb.ToString();
        }


        /// <summary>
        /// The emitted interface has one Visit overload per class that c.GetPossibleConcreteClasses
        /// returns, each taking that class's wrapper type.
        /// </summary>
        private void GenerateVisitorInterface( Klass c, IndentStringBuilder sb )
        {
            sb.AppendLine( "public interface I" + N(c.Name) + "Visitor" );
            sb.AppendLine( "{" );
            using( var isb = sb.Indent )
            {
                foreach( var concrete in c.GetPossibleConcreteClasses() )
                    isb.AppendLine( "void Visit(" + N(concrete.Name) + " x);" );
            }
            sb.AppendLine( "}" );
            sb.AppendLine();
        }


        private void GenerateField( IndentStringBuilder sb, IndentStringBuilder constructorSb, Field f )
        {
            // FieldWriter gets this generator's N as a delegate, so its emitted names follow the
            // same rename map.
            f.Accept( new FieldWriter( sb, constructorSb, N, namespaceName ) );
            // Runs after FieldWriter, so any _HasValue property follows the field's own members.
            GenerateHasFieldGetter( sb, f );
        }


        private void GenerateHasFieldGetter( IndentStringBuilder sb, Field f )
        {
            // Only enum and primitive fields get a presence test; the emitted getter checks
            // whether _Instance.Find with the raw field name returns anything.
            if( f is EnumField ||
                f is PrimitiveField )
            {
                AppendDocComment( sb, f.OptionalLabel, f.Description );
                sb.AppendLine("public bool " + N(f.Name) + "_HasValue");
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                sb2.AppendLine("return _Instance.Find(\"" + f.Name + "\") != null;");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");
            }
        }

        /// <summary>
        /// Converts with Translation.ToPascal, then swaps in a rename when the Pascal form is a
        /// key; e.g. with renames {Foo: Bar}, a name whose Pascal form is Foo yields Bar, any other
        /// name keeps its Pascal form, and a null map skips the lookup.
        /// </summary>
        private string N(string s)
        {
            var name = ParseLibrary.Utilities.Translation.ToPascal(s);
            if( renames != null && renames.ContainsKey(name) )
                name = renames[name];
            return name;
        }

        /// <summary>
        /// Writes a summary block only when the label or description is non-empty: the label as the
        /// first line, then one /// line per description line; with both empty nothing is written.
        /// </summary>
        private void AppendDocComment( IndentStringBuilder sb, string optionalLabel, string description )
        {
            if( !string.IsNullOrEmpty( optionalLabel ) || !string.IsNullOrEmpty( description) )
                sb.AppendLine( "/// <summary>" );
            if( !string.IsNullOrEmpty( optionalLabel ) )
                sb.AppendLine( "/// " + optionalLabel );
            if( !string.IsNullOrEmpty( description) )
            {
                // "\r\n" is listed first, so a CRLF pair splits once on any platform
                // rather than leaving an empty line between CR and LF. StringSplitOptions.None
                // keeps blank lines in the description.
                foreach( var line in description.Split( new string[]{"\r\n", "\r", "\n"}, StringSplitOptions.None) )
                {
                    sb.AppendLine( "/// " + line );
                }
            }
            if( !string.IsNullOrEmpty( optionalLabel ) || !string.IsNullOrEmpty( description) )
                sb.AppendLine( "/// </summary>" );
        }


        /// <summary>
        /// Emits a public enum named by N; members follow e.Items.Values order, each followed by a
        /// comma, which C# also accepts after the last member.
        /// </summary>
        private string GenerateEnumDef(EnumDef e)
        {
            var sb = new IndentStringBuilder(1, indentWidth);

            AppendDocComment( sb, null, e.Description );
            sb.AppendLine("public enum " + N(e.Name));
            sb.AppendLine("{");
            var isb = sb.Indent;
            foreach( var item in e.Items.Values )
            {
                AppendDocComment( sb, item.OptionalLabel, e.Description );
                isb.AppendLine(N(item.ItemName) + ",");
            }
            sb.AppendLine("}");
            sb.AppendLine();

            return sb.ToString();
        }


        /// <summary>
        /// Field visitor that writes the members for one field into sb; Field.Accept picks the
        /// Visit overload for the field's kind.
        /// </summary>
        class FieldWriter : IFieldVisitor
        {
            IndentStringBuilder sb;
            IndentStringBuilder constructorSb;
            /// <summary>
            /// Same N as the generator, passed in so renames apply to every emitted name.
            /// </summary>
            Func<string,string> N;
            string namespaceName;

            public FieldWriter( IndentStringBuilder sb,
                                IndentStringBuilder constructorSb,
                                Func<string, string> N,
                                string namespaceName )
            {
                this.sb = sb;
                this.constructorSb = constructorSb;
                this.N = N;
                this.namespaceName = namespaceName;
            }

            /// <summary>
            /// Same summary format as the generator's AppendDocComment, reading the label and
            /// description from the field.
            /// </summary>
            private void AppendDocComment( Field f )
            {
                if( !string.IsNullOrEmpty( f.OptionalLabel ) || !string.IsNullOrEmpty( f.Description) )
                    sb.AppendLine( "/// <summary>" );
                if( !string.IsNullOrEmpty( f.OptionalLabel ) )
                    sb.AppendLine( "/// " + f.OptionalLabel );
                if( !string.IsNullOrEmpty( f.Description) )
                {
                    foreach( var line in f.Description.Split( new string[]{"\r\n", "\r", "\n"}, StringSplitOptions.None) )
                    {
                        sb.AppendLine( "/// " + line );
                    }
                }
                if( !string.IsNullOrEmpty( f.OptionalLabel ) || !string.IsNullOrEmpty( f.Description) )
                    sb.AppendLine( "/// </summary>" );
            }

            /// <summary>
            /// Scalar visits share one shape: a property named N(f.Name), typed for the field kind,
            /// whose getter and setter call the matching _Instance Get and Set methods with the raw
            /// schema field name. Symbol fields map to string.
            /// </summary>
            public void Visit( SymbolField f )
            {
                AppendDocComment( f );
                sb.AppendLine("public string " + N(f.Name));
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                sb2.AppendLine("return _Instance.GetSymbol(\"" + f.Name + "\");");
                sb.Indent.AppendLine("}");

                sb.Indent.AppendLine("set");
                sb.Indent.AppendLine("{");
                var sb3 = sb.Indent.Indent;
                sb3.AppendLine("_Instance.SetSymbol(\"" + f.Name + "\", value);");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");
            }


            /// <summary>
            /// String fields also map to string, through GetString and SetString.
            /// </summary>
            public void Visit( StringField f )
            {
                AppendDocComment( f );
                sb.AppendLine("public string " + N(f.Name));
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                sb2.AppendLine("return _Instance.GetString(\"" + f.Name + "\");");
                sb.Indent.AppendLine("}");

                sb.Indent.AppendLine("set");
                sb.Indent.AppendLine("{");
                var sb3 = sb.Indent.Indent;
                sb3.AppendLine("_Instance.SetString(\"" + f.Name + "\", value);");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");
            }


            /// <summary>
            /// Boolean fields become a bool property over GetBool and SetBool.
            /// </summary>
            public void Visit( BoolField f )
            {
                AppendDocComment( f );
                sb.AppendLine("public bool " + N(f.Name));
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                sb2.AppendLine("return _Instance.GetBool(\"" + f.Name + "\");");
                sb.Indent.AppendLine("}");

                sb.Indent.AppendLine("set");
                sb.Indent.AppendLine("{");
                var sb3 = sb.Indent.Indent;
                sb3.AppendLine("_Instance.SetBool(\"" + f.Name + "\", value);");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");
            }


            /// <summary>
            /// Integer fields become an int property over GetInt and SetInt.
            /// </summary>
            public void Visit( IntField f )
            {
                AppendDocComment( f );
                sb.AppendLine("public int " + N(f.Name));
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                sb2.AppendLine("return _Instance.GetInt(\"" + f.Name + "\");");
                sb.Indent.AppendLine("}");

                sb.Indent.AppendLine("set");
                sb.Indent.AppendLine("{");
                var sb3 = sb.Indent.Indent;
                sb3.AppendLine("_Instance.SetInt(\"" + f.Name + "\", value);");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");
            }


            /// <summary>
            /// Big integer fields use System.Numerics.BigInteger, so the generated code needs that
            /// type available.
            /// </summary>
            public void Visit( BigIntField f )
            {
                AppendDocComment( f );
                sb.AppendLine("public System.Numerics.BigInteger " + N(f.Name));
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                sb2.AppendLine("return _Instance.GetBigInt(\"" + f.Name + "\");");
                sb.Indent.AppendLine("}");

                sb.Indent.AppendLine("set");
                sb.Indent.AppendLine("{");
                var sb3 = sb.Indent.Indent;
                sb3.AppendLine("_Instance.SetBigInt(\"" + f.Name + "\", value);");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");
            }


            /// <summary>
            /// Besides the DateTime property, emits a read-only AsString property with the same doc
            /// comment.
            /// </summary>
            public void Visit( DateTimeField f )
            {
                AppendDocComment( f );
                sb.AppendLine("public System.DateTime " + N(f.Name));
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                sb2.AppendLine("return _Instance.GetDateTime(\"" + f.Name + "\");");
                sb.Indent.AppendLine("}");

                sb.Indent.AppendLine("set");
                sb.Indent.AppendLine("{");
                var sb3 = sb.Indent.Indent;
                sb3.AppendLine("_Instance.SetDateTime(\"" + f.Name + "\", value);");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");

                AppendDocComment( f );
                sb.AppendLine("public string " + N(f.Name) + "AsString");
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb4 = sb.Indent.Indent;
                // DateTimeUtilities.DateTimeFormat is concatenated in as a literal, so the
                // generated code keeps the format in force when it was generated.
                sb4.AppendLine("return _Instance.GetDateTime(\"" + f.Name + "\").ToString(\"" + DateTimeUtilities.DateTimeFormat +"\");");
                sb.Indent.AppendLine("}");

                sb.AppendLine("}");
            }


            /// <summary>
            /// Date and time fields use the ParseLibrary.Utilities Date and Time types.
            /// </summary>
            public void Visit( DateField f )
            {
                AppendDocComment( f );
                sb.AppendLine("public ParseLibrary.Utilities.Date " + N(f.Name));
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                sb2.AppendLine("return _Instance.GetDate(\"" + f.Name + "\");");
                sb.Indent.AppendLine("}");

                sb.Indent.AppendLine("set");
                sb.Indent.AppendLine("{");
                var sb3 = sb.Indent.Indent;
                sb3.AppendLine("_Instance.SetDate(\"" + f.Name + "\", value);");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");
            }


            public void Visit( TimeField f )
            {
                AppendDocComment( f );
                sb.AppendLine("public ParseLibrary.Utilities.Time " + N(f.Name));
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                sb2.AppendLine("return _Instance.GetTime(\"" + f.Name + "\");");
                sb.Indent.AppendLine("}");

                sb.Indent.AppendLine("set");
                sb.Indent.AppendLine("{");
                var sb3 = sb.Indent.Indent;
                sb3.AppendLine("_Instance.SetTime(\"" + f.Name + "\", value);");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");
            }


            /// <summary>
            /// The property type is the generated enum named N(f.EnumDefName).
            /// </summary>
            public void Visit( EnumField f )
            {
                AppendDocComment( f );
                sb.AppendLine("public " + N(f.EnumDefName) + " " + N(f.Name));
                sb.AppendLine("{");
                sb.Indent.AppendLine("get");
                sb.Indent.AppendLine("{");
                var sb2 = sb.Indent.Indent;
                // The emitted getter runs the stored symbol through the class's N helper and
                // Enum.Parse, reached through the enum type; the setter turns the member name back
                // into a symbol with Translation.ToEditorSymbol.
                sb2.AppendLine("return (" + N(f.EnumDefName) + ")" + N(f.EnumDefName) + ".Parse( typeof(" + N(f.EnumDefName) + "), N( _Instance.GetEnum(\"" + f.Name + "\") ) );");
                sb.Indent.AppendLine("}");

                sb.Indent.AppendLine("set");
                sb.Indent.AppendLine("{");
                var sb3 = sb.Indent.Indent;
                sb3.AppendLine("_Instance.SetEnum(\"" + f.Name + "\", Translation.ToEditorSymbol(value.ToString()));");
                sb.Indent.AppendLine("}");
                sb.AppendLine("}");
            }

            /// <summary>
            /// Single composites (MaxInstances of 1) and collections get different members; both
            /// branches pick a wrapper for each child by its specific class name.
            /// </summary>
            public void Visit( CompositeField f )
            {
                if( f.MaxInstances == 1 )
                {
                    // The main property is set-only: null removes the child, anything else fetches
                    // or creates the child and passes value._Instance to its Assign. Reading goes
                    // through the suffixed accessors below.
                    AppendDocComment( f );
                    sb.AppendLine("public " + N(f.OfClassName) + " " + N(f.Name));
                    sb.AppendLine("{");
                    sb.Indent.AppendLine("set");
                    sb.Indent.AppendLine("{");
                    var sb2 = sb.Indent.Indent;
                    sb2.AppendLine("if (value == null)");
                    sb2.AppendLine("{");
                    sb2.Indent.AppendLine("_Instance.Remove(\"" + f.Name + "\");");
                    sb2.AppendLine("}");
                    sb2.AppendLine("else");
                    sb2.AppendLine("{");
                    sb2.Indent.AppendLine("_Instance.GetComposite(\"" + f.Name + "\", true).Assign(value._Instance);");
                    sb2.AppendLine("}");
                    sb.Indent.AppendLine("}");
                    sb.AppendLine("}");

                    // Private helper shared by the three accessors: fetches the child, creating it
                    // only when asked, returns null if absent, and picks the wrapper by the
                    // child's specific class.
                    sb.AppendLine("private " + N(f.OfClassName) + " _Get" + N(f.Name) + "(bool createIfMissing)");
                    sb.AppendLine("{");
                    var sb3 = sb.Indent;
                    sb3.AppendLine("CompositeInstance ci = _Instance.GetComposite(\"" + f.Name + "\", createIfMissing);");
                    sb3.AppendLine("if( ci == null ) return null;");
                    sb3.AppendLine("switch(ci.OfSpecificClass.Name)");
                    sb3.AppendLine("{");
                    foreach( Klass c in f.GetPossibleConcreteClasses() )
                    {
                        sb3.Indent.AppendLine("case \"" + c.Name + "\":");
                        sb3.Indent.Indent.AppendLine("return " + namespaceName + "." +  N(c.Name) + ".Make(ci);");
                    }
                    // The default covers classes not among f's possible concrete classes and wraps
                    // them with the declared class's Make.
                    sb3.Indent.AppendLine("default:");
                    sb3.Indent.Indent.AppendLine("// Don't know the specific type of classes from the 'extra schema'.");
                    sb3.Indent.Indent.AppendLine("return " + namespaceName + "." + N(f.OfClassName) + ".Make(ci);");
                    sb3.AppendLine("}");
                    sb.AppendLine("}");

                    AppendDocComment( f );
                    sb.AppendLine("public " + N(f.OfClassName) + " " + N(f.Name) + "_NullIfMissing");
                    sb.AppendLine("{");
                    sb.Indent.AppendLine("get");
                    sb.Indent.AppendLine("{");
                    sb.Indent.Indent.AppendLine("return _Get" + N(f.Name) + "(false);");
                    sb.Indent.AppendLine("}");
                    sb.AppendLine("}");

                    // CreateIfMissing is emitted as a method, not a property, since calling it may
                    // add a child; the message text is fixed from N(f.Name) at generation time.
                    AppendDocComment( f );
                    sb.AppendLine("public " + N(f.OfClassName) + " " + N(f.Name) + "_CreateIfMissing()");
                    sb.AppendLine("{");
                    sb.Indent.AppendLine("var result = _Get" + N(f.Name) + "(true);");
                    sb.Indent.AppendLine("if( null == result ) throw new ApplicationException(\"Failed to create " + N(f.Name) + "\");");
                    sb.Indent.AppendLine("return result;");
                    sb.AppendLine("}");

                    // ThrowIfMissing never creates; a missing child raises ApplicationException
                    // naming the field.
                    AppendDocComment( f );
                    sb.AppendLine("public " + N(f.OfClassName) + " " + N(f.Name) + "_ThrowIfMissing");
                    sb.AppendLine("{");
                    sb.Indent.AppendLine("get");
                    sb.Indent.AppendLine("{");
                    sb.Indent.Indent.AppendLine("var result = _Get" + N(f.Name) + "(false);");
                    sb.Indent.Indent.AppendLine("if( null == result ) throw new ApplicationException(\"Missing " + N(f.Name) + "\");");
                    sb.Indent.Indent.AppendLine("return result;");
                    sb.Indent.AppendLine("}");
                    sb.AppendLine("}");
                }
                else
                {
                    // The collection property filters _Instance.Children to composites whose
                    // Field.Name equals the raw field name, yielding them in child order.
                    AppendDocComment( f );
                    sb.AppendLine("public IEnumerable<" + N(f.OfClassName) + "> " + N(f.Name));
                    sb.AppendLine("{");
                    sb.Indent.AppendLine("get");
                    sb.Indent.AppendLine("{");
                    var sb2 = sb.Indent.Indent;
                    sb2.AppendLine("foreach( CompositeInstance ci in _Instance.Children.OfType<CompositeInstance>()");
                    sb2.AppendLine("                                       .Where( x => x.Field.Name == \"" + f.Name + "\" ) )");
                    sb2.AppendLine("{");
                    sb2.Indent.AppendLine("switch(ci.OfSpecificClass.Name)");
                    sb2.Indent.AppendLine("{");
                    foreach( Klass c in f.GetPossibleConcreteClasses() )
                    {
                        sb2.Indent.Indent.AppendLine("case \"" + c.Name + "\":");
                        sb2.Indent.Indent.Indent.AppendLine("yield return " + namespaceName + "." + N(c.Name) + ".Make(ci);");
                        // break is required because yield return does not end a switch section in
                        // C#.
                        sb2.Indent.Indent.Indent.AppendLine("break;");
                    }
                    sb2.Indent.Indent.AppendLine("default:");
                    sb2.Indent.Indent.Indent.AppendLine("// Don't know the specific type of classes from the 'extra schema'.");
                    sb2.Indent.Indent.Indent.AppendLine("yield return " + namespaceName + "." + N(f.OfClassName) + ".Make(ci);");
                    sb2.Indent.Indent.Indent.AppendLine("break;");
                    sb2.Indent.AppendLine("}");
                    sb2.AppendLine("}");
                    sb.Indent.AppendLine("}");
                    sb.AppendLine("}");
                    sb.AppendLine();

                    // ClearAll removes every child under this field name, whatever its class.
                    sb.AppendLine("public void ClearAll" + N(f.Name) + "()");
                    sb.AppendLine("{");
                    sb.Indent.AppendLine("_Instance.Children.RemoveAll( x => x.Field.Name == \"" + f.Name + "\" );");
                    sb.AppendLine("}");
                    sb.AppendLine();

                    // With an exact type only a plain AddX is emitted and the method returns, so
                    // such fields get none of the OfType members.
                    if( f.HasExactType )
                    {
                        AppendDocComment( f );
                        sb.AppendLine("public " + N(f.OfClass.Name) + " Add" + N(f.Name) + "()");
                        sb.AppendLine("{");
                        var addSb = sb.Indent;
                        // AddNewChild gets only the field name, and the result is wrapped as the
                        // declared class.
                        addSb.AppendLine("return " + namespaceName + "." + N(f.OfClassName) + ".Make( (CompositeInstance)_Instance.AddNewChild(\"" + f.Name + "\") );");
                        sb.AppendLine("}");
                        sb.AppendLine();
                        return;
                    }

                    // For each derived or concrete class c, an enumerable yielding only children
                    // whose specific class is among c's possible concrete classes; any other child
                    // is skipped, since there is no fallback branch.
                    foreach( Klass c in f.GetDerivedAbstractAndConcreteClasses() )
                    {
                        AppendDocComment( f );
                        sb.AppendLine("public IEnumerable<" + N(c.Name) + "> " + N(f.Name) + "_OfType" + N(c.Name));
                        sb.AppendLine("{");
                        sb.Indent.AppendLine("get");
                        sb.Indent.AppendLine("{");
                        var typeSb = sb.Indent.Indent;
                        typeSb.AppendLine("foreach( CompositeInstance ci in _Instance.Children.OfType<CompositeInstance>()");
                        typeSb.AppendLine("                                       .Where( x => x.Field.Name == \"" + f.Name + "\" ) )");
                        typeSb.AppendLine("{");
                        var sb3 = typeSb.Indent;
                        foreach( var concrete in c.GetPossibleConcreteClasses() )
                        {
                            sb3.AppendLine("if( ci.OfSpecificClass.Name == \"" + concrete.Name + "\" )");
                            sb3.AppendLine("{");
                            sb3.Indent.AppendLine("yield return " + namespaceName + "." + N(concrete.Name) + ".Make(ci);");
                            sb3.AppendLine("}");
                        }
                        typeSb.AppendLine("}");
                        sb.Indent.AppendLine("}");
                        sb.AppendLine("}");
                        sb.AppendLine();
                    }
                    // One typed adder per concrete class, passing both the raw field name and the
                    // raw class name to AddNewChild.
                    foreach( Klass c in f.GetPossibleConcreteClasses() )
                    {
                        AppendDocComment( f );
                        sb.AppendLine("public " + N(c.Name) + " Add" + N(f.Name) + "_OfType" + N(c.Name) + "()");
                        sb.AppendLine("{");
                        var addSb = sb.Indent;
                        addSb.AppendLine("return " + namespaceName + "." + N(c.Name) + ".Make( (CompositeInstance)_Instance.AddNewChild(\"" + f.Name + "\", \"" + c.Name + "\") );");
                        sb.AppendLine("}");
                        sb.AppendLine();
                    }
                }
            }
        }
    }
}
