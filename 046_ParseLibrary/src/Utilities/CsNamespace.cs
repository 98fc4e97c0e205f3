/*
 * Models a C# namespace that holds nested namespaces, classes, enums and verbatim text in
 * insertion order. Instances come from CsFile.AddNamespace or a parent's AddNamespace, which
 * passes the parent's FullName so each node knows its dotted path. Generate writes only the short
 * Name and nests children inside the parent's braces, so a chain A, B prints as namespace B inside
 * namespace A.
 */
namespace ParseLibrary.Utilities
{
    using System.Collections.Generic;
    using System.Linq;

    public class CsNamespace : ICsEntity
    {
        public List<ICsEntity> Entities { get; } = new List<ICsEntity>();
        public string Name { get; private set; }

        public string FullName { get; private set; }

        /// <summary>
        /// Internal, so namespaces are created only through AddNamespace. An empty or whitespace
        /// parent name means a top-level namespace: "Bar" under "Foo" gets FullName "Foo.Bar", and
        /// under "" just "Bar".
        /// </summary>
        internal CsNamespace(string name, string parentFullName)
        {
            this.Name = name;
            if (string.IsNullOrWhiteSpace(parentFullName))
            {
                this.FullName = name;
            }
            else
            {
                this.FullName = parentFullName + "." + name;
            }
        }

        public IEnumerable<CsNamespace> Namespaces => this.Entities.OfType<CsNamespace>();

        public CsNamespace AddNamespace(string name)
        {
            var result = new CsNamespace(name, this.FullName);
            this.Entities.Add(result);
            return result;
        }

        public IEnumerable<CsClass> Classes => this.Entities.OfType<CsClass>();

        public CsClass AddClass(string name)
        {
            var result = new CsClass()
            {
                Name = name
            };

            this.Entities.Add(result);
            return result;
        }

        public CsEnum AddEnum(string name)
        {
            var result = new CsEnum()
            {
                Name = name,
            };

            this.Entities.Add(result);
            return result;
        }

        public void Add(string text, bool ifMultilineIndentEach)
        {
            this.Entities.Add(new CsVerbatim(text, ifMultilineIndentEach));
        }

        /// <summary>
        /// Surrounds the block with blank lines and writes a blank line before and after each
        /// entity through the outer builder sb. The entity itself goes through the indented
        /// builder.
        /// </summary>
        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine();
            sb.AppendLine($"namespace {this.Name}");
            sb.AppendLine("{");

            using (var isb = sb.Indent)
            {
                foreach( ICsEntity e in this.Entities )
                {
                    sb.AppendLine();
                    e.Generate(isb);
                    sb.AppendLine();
                }
            }

            sb.AppendLine("}");
            sb.AppendLine();
        }
    }
}
