/*
 * Builds a tree of C++ source elements and renders it as text. A CppFile holds an ordered list of
 * entities such as namespaces, verbatim lines and an include marker. Namespaces hold classes,
 * enums, functions and nested namespaces, while methods, switch cases and else-if branches hold
 * CppStatements blocks. Generate walks the tree in insertion order, writing to an
 * IndentStringBuilder and opening an sb.Indent scope, disposed by using, for each braced body.
 * CppGenerator.Generate is the entry point that returns the finished text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParseLibrary.Utilities
{
    public class CppGenerator
    {
        /// <summary>
        /// Renders the whole file into a fresh builder and returns the resulting text.
        /// </summary>
        public static string Generate(CppFile file)
        {
            var ism = new IndentStringBuilder();
            file.Generate(ism);
            return ism.ToString();
        }

        public static string FormatAsComment(string text)
        {
            return Translation.PrefixEachLine(text, "// ");
        }

        /// <summary>
        /// Wraps text in a C++ wide raw string literal, so quotes and backslashes inside need no
        /// escaping; e.g. {"a":1} becomes LR"({"a":1})".
        /// </summary>
        public static string ToCppWideStringLiteral(string optionalDefaultDocJson)
        {
            // Use raw string constants
            if (optionalDefaultDocJson.Contains(")\""))
            {
                // No way to escape quote-parenthesis, so if the parenthesis character
                // is here we need a longer delimiter.
                if (optionalDefaultDocJson.Contains(")delim_29tfT3s8eM\""))
                {
                    throw new System.ApplicationException("Escaping string that contains delimiter that should be unique.");
                }

                // E.g. the text a)"b would end LR"( too early, so it becomes
                // LR"delim_29tfT3s8eM(a)"b)delim_29tfT3s8eM".
                return "LR\"delim_29tfT3s8eM(" + optionalDefaultDocJson + ")delim_29tfT3s8eM\"";
            }
            else
            {
                return "LR\"(" + optionalDefaultDocJson + ")\"";
            }
        }
    }

    /// <summary>
    /// Marks the place where CppFile.Generate writes the #include lines; the marker itself outputs
    /// nothing.
    /// </summary>
    class IncludesHere : ICppEntity
    {
        public void Generate(IndentStringBuilder sb)
        {
            // Do nothing
        }
    }

    public class CppFile : ICppEntity
    {
        public List<ICppEntity> Entities { get; } = new List<ICppEntity>();
        /// <summary>
        /// The constructor inserts this marker first, so by default the includes lead the file.
        /// </summary>
        IncludesHere _includesHere = new IncludesHere();
        /// <summary>
        /// Each include is stored with its delimiters, so &lt;x&gt; and "x" are separate entries.
        /// The HashSet drops repeats, and the includes are written in its enumeration order.
        /// </summary>
        public HashSet<string> Includes { get; } = new HashSet<string>();

        public CppFile()
        {
            Entities.Add(_includesHere);
        }

        public IEnumerable<CppNamespace> Namespaces
        {
            get
            {
                return Entities.OfType<CppNamespace>();
            }
        }

        public void Add(string text, bool autoIndent = true)
        {
            Entities.Add(new CppVerbatim(text, autoIndent));
        }

        /// <summary>
        /// Removes the marker the constructor added and appends a new one after the entities added
        /// so far, so the includes are written at this point instead of at the top.
        /// </summary>
        public void PutIncludesHere()
        {
            Entities.Remove(_includesHere);
            Entities.Add(new IncludesHere());
        }

        /// <summary>
        /// Splits on :: or a dot. E.g. "A::B.C" adds namespace A to the file, B inside A and C
        /// inside B (FullName A::B::C), and returns C. New namespaces are created even when one
        /// with the same name already exists.
        /// </summary>
        public CppNamespace AddNamespace(string name)
        {
            CppNamespace result = null;
            foreach (var ns in name.Split(new string[] { "::", "." }, StringSplitOptions.None))
            {
                if (result == null)
                {
                    result = new CppNamespace(ns, "");
                    Entities.Add(result);
                }
                else
                {
                    result = result.AddNamespace(ns);
                }
            }
            return result;
        }

        public void AddAngleBracketInclude(string fileName)
        {
            if (!Includes.Contains("<" + fileName + ">")) Includes.Add("<" + fileName + ">");
        }

        public void AddQuotedInclude(string fileName)
        {
            if (!Includes.Contains("\"" + fileName + "\"")) Includes.Add("\"" + fileName + "\"");
        }

        /// <summary>
        /// When the include marker follows other entities, a blank line separates those entities
        /// from the includes.
        /// </summary>
        public void Generate(IndentStringBuilder sb)
        {
            var first = true;
            foreach (var entity in Entities)
            {
                if (entity is IncludesHere)
                {
                    if (!first) sb.AppendLine();
                    foreach (var includefile in Includes)
                    {
                        sb.AppendLine("#include " + includefile);
                    }
                }
                entity.Generate(sb);
                first = false;
            }
        }
    }

    public class CppNamespace : ICppEntity
    {
        public List<ICppEntity> Entities { get; } = new List<ICppEntity>();

        /// <summary>
        /// FullName joins the parent's full name and this name with ::, so a nested namespace
        /// carries its whole path.
        /// </summary>
        internal CppNamespace(string name, string parentFullName)
        {
            this.Name = name;
            if (string.IsNullOrWhiteSpace(parentFullName)) this.FullName = name;
            else this.FullName = parentFullName + "::" + name;
        }

        public IEnumerable<CppNamespace> Namespaces
        {
            get
            {
                return Entities.OfType<CppNamespace>();
            }
        }

        public CppNamespace AddNamespace(string name)
        {
            var ns = new CppNamespace(name, this.FullName);
            Entities.Add(ns);
            return ns;
        }

        public IEnumerable<CppClass> Classes
        {
            get
            {
                return Entities.OfType<CppClass>();
            }
        }

        public CppClass AddClass(string name)
        {
            var klass = new CppClass() { Name = name };
            Entities.Add(klass);
            return klass;
        }

        public CppEnum AddEnum(string name)
        {
            var klass = new CppEnum() { Name = name };
            Entities.Add(klass);
            return klass;
        }

        public CppMethod AddFunction(string signature)
        {
            var statement = new CppMethod() { Signature = signature };
            Entities.Add(statement);
            return statement;
        }

        public void Add(string text, bool autoIndent = true)
        {
            Entities.Add(new CppVerbatim(text, autoIndent));
        }

        public string Name { get; private set; }
        public string FullName { get; private set; }

        /// <summary>
        /// Each entity is written with a blank line before and after it, indented inside the
        /// namespace braces.
        /// </summary>
        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine();
            sb.AppendLine("namespace " + this.Name);
            sb.AppendLine("{");
            using (var i = sb.Indent) // Indent
            {
                foreach (var entity in Entities)
                {
                    sb.AppendLine();
                    entity.Generate(i);
                    sb.AppendLine();
                }
            }
            sb.AppendLine("}");
            sb.AppendLine();
        }
    }

    public class CppEnumItem : ICppEntity
    {
        public string Comment { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Writes the comment lines, then Name followed by a comma; C++ accepts a trailing comma
        /// after the last enumerator.
        /// </summary>
        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine(CppGenerator.FormatAsComment(Comment));
            sb.AppendLine(Name + ",");
        }
    }

    public class CppEnum : ICppEntity
    {
        public string Comment { get; set; }
        public string Name { get; set; }
        public List<CppEnumItem> Items { get; } = new List<CppEnumItem>();

        public CppEnumItem AddItem(string name, string comment = null)
        {
            var klass = new CppEnumItem() { Name = name, Comment = comment };
            Items.Add(klass);
            return klass;
        }

        /// <summary>
        /// Emits an enum class with its items indented, a blank line before each, and a closing
        /// "};".
        /// </summary>
        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine(CppGenerator.FormatAsComment(Comment));
            sb.AppendLine("enum class " + Name);
            sb.AppendLine("{");
            using (var i = sb.Indent) // Indent
            {
                foreach (var item in Items)
                {
                    sb.AppendLine();
                    item.Generate(i);
                }
            }
            sb.AppendLine("};");
        }
    }

    public class CppClass : ICppEntity
    {
        public string Comment { get; set; }

        public List<ICppEntity> Entities { get; } = new List<ICppEntity>();

        public IEnumerable<CppMethod> Methods
        {
            get
            {
                return Entities.OfType<CppMethod>();
            }
        }

        public void Add(string text, bool autoIndent = true)
        {
            Entities.Add(new CppVerbatim(text, autoIndent));
        }

        /// <summary>
        /// Access modifiers are plain verbatim lines kept in entity order, so each one applies to
        /// the members added after it.
        /// </summary>
        public void AddPublicModifier()
        {
            Entities.Add(new CppVerbatim("public:", true));
        }

        public void AddPrivateModifier()
        {
            Entities.Add(new CppVerbatim("private:", true));
        }

        public void AddProtectedModifier()
        {
            Entities.Add(new CppVerbatim("protected:", true));
        }

        /// <summary>
        /// A body given here is added as one auto-indented verbatim statement; more statements can
        /// be added through the returned method.
        /// </summary>
        public CppMethod AddMethod(string signature, string body = null)
        {
            var method = new CppMethod() { Signature = signature };
            if (body != null) method.Statements.Add(body);
            Entities.Add(method);
            return method;
        }

        public string Name { get; set; }
        public string Base { get; set; }

        /// <summary>
        /// Base is copied after " : " as is, so it carries any access specifier; e.g. Base "public
        /// Shape" gives class Circle : public Shape.
        /// </summary>
        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine(CppGenerator.FormatAsComment(Comment));
            var header = "class " + Name;
            if (!string.IsNullOrEmpty(Base)) header += " : " + Base;
            sb.AppendLine(header);
            sb.AppendLine("{");
            using (var i = sb.Indent)
            {
                foreach (var entity in Entities)
                {
                    i.AppendLine();
                    entity.Generate(i);
                }
                i.AppendLine();
            }
            sb.AppendLine("};");
        }
    }

    public class CppMethod : ICppEntity
    {
        public string Signature { get; set; }
        public string Comment { get; set; }

        public void Add(string text, bool autoIndent = true)
        {
            Statements.Add(new CppVerbatim(text, autoIndent));
        }

        public void Add(ICppStatement statement)
        {
            Statements.Add(statement);
        }

        public CppStatements Statements { get; } = new CppStatements();

        /// <summary>
        /// The signature line is followed directly by the braced statement block, so the output is
        /// a definition.
        /// </summary>
        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine(CppGenerator.FormatAsComment(Comment));
            sb.AppendLine(Signature);
            Statements.Generate(sb);
        }
    }

    // A sequence of statements
    public class CppStatements : ICppEntity
    {
        public List<ICppStatement> Statements { get; } = new List<ICppStatement>();

        public void Add(ICppStatement statement)
        {
            Statements.Add(statement);
        }

        public void Add(string statement, bool autoIndent = true)
        {
            Statements.Add(new CppVerbatim(statement, autoIndent));
        }

        // Generate the code for this statement
        public void Generate(IndentStringBuilder sb)
        {
            // Statements are written in insertion order between the braces, each one through the
            // indented builder i.
            sb.AppendLine("{");
            using (var i = sb.Indent)
            {
                foreach (var statement in Statements)
                {
                    statement.Generate(i);
                }
            }
            sb.AppendLine("}");
        }
    }

    public class CppVerbatim : ICppStatement
    {
        string text;
        bool autoIndent;
        /// <summary>
        /// autoIndent is passed unchanged to IndentStringBuilder.AppendLine.
        /// </summary>
        public CppVerbatim(string text, bool autoIndent)
        {
            this.text = text;
            this.autoIndent = autoIndent;
        }

        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine(text, autoIndent);
        }
    }

    /// <summary>
    /// Pairs a condition with a statement block; the constructor that takes a body adds it as the
    /// first verbatim statement. The class has no Generate of its own.
    /// </summary>
    public class CppElseIf
    {
        public CppElseIf() { }
        public CppElseIf(string condition, string body)
        {
            Condition = condition;
            Statements.Add(body);
        }
        public string Condition { get; set; }
        public CppStatements Statements { get; internal set; } = new CppStatements();
        public void Add(string text)
        {
            Statements.Add(text);
        }
    }

    public class CppSwitch : ICppStatement
    {
        public List<CppCase> Cases { get; } = new List<CppCase>();
        public CppSwitch(string condition)
        {
            Condition = condition;
        }

        public string Condition { get; set; }

        /// <summary>
        /// Cases are written in the order they were added, inside an sb.Indent scope between the
        /// switch braces.
        /// </summary>
        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine("switch (" + Condition + ")");
            sb.AppendLine("{");
            using (sb.Indent)
            {
                foreach (var item in Cases)
                {
                    item.Generate(sb);
                }
            }
            sb.AppendLine("}");
        }

        /// <summary>
        /// Passing null or an empty string makes the case render as default:.
        /// </summary>
        public CppCase AddCase(string valueOrNullForDefault)
        {
            var c = new CppCase(valueOrNullForDefault);
            Cases.Add(c);
            return c;
        }
    }

    public class CppCase : ICppEntity
    {
        public string Value { get; set; }

        public CppStatements Statements { get; } = new CppStatements();

        public CppCase(string valueOrNullForDefault)
        {
            this.Value = valueOrNullForDefault;
        }

        public void Add(string text)
        {
            Statements.Add(text);
        }

        /// <summary>
        /// Each case writes its braced statements and then break;, so generated cases do not fall
        /// through. E.g. AddCase("2") with "x = 1;" gives case 2:, a block holding x = 1;, then
        /// break;.
        /// </summary>
        public void Generate(IndentStringBuilder sb)
        {
            if (!string.IsNullOrEmpty(Value)) sb.AppendLine("case " + Value + ":");
            else sb.AppendLine("default:");
            using (var i = sb.Indent)
            {
                Statements.Generate(i);
                i.AppendLine("break;");
            }
        }
    }
}
