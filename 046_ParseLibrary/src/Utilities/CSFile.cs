/*
 * Root of a C# source model that collects usings and top-level entities, then writes them out.
 * Generate writes every using line first and then each entity in insertion order. The entities are
 * namespaces or verbatim text. Namespaces come from AddNamespace, which builds a nested chain from
 * a name separated by dots or "::".
 */
namespace ParseLibrary.Utilities
{
    using System.Collections.Generic;
    using System.Linq;

    public class 
    CsFile : ICsEntity
    {
        public List<ICsEntity> Entities { get; } = new List<ICsEntity>();

        public HashSet<string> Usings { get; } = new HashSet<string>();

        public CsFile()
        {

        }

        /// <summary>
        /// Only the namespaces among the entities; verbatim text entries are skipped.
        /// </summary>
        public IEnumerable<CsNamespace> Namespaces => this.Entities.OfType<CsNamespace>();

        public void 
        Add(string text, bool ifMultilineIndentEach)
        {
            this.Entities.Add(new CsVerbatim(text, ifMultilineIndentEach));
        }

        public CsNamespace 
        AddNamespace(string name)
        {
            CsNamespace result = null;

            // Splits on both "::" and ".". "Foo::Bar.Baz" yields Foo at top level, Foo.Bar inside
            // it and Foo.Bar.Baz innermost, which is returned. Each call starts a new top-level
            // chain, even if a namespace of that name already exists. Split with None never
            // returns an empty array, so result is set at least once.
            foreach (string part in name.Split(new string[] { "::", "." }, System.StringSplitOptions.None))
            {
                if (result == null)
                {
                    result = new CsNamespace(part, "");
                    this.Entities.Add(result);
                }
                else
                {
                    result = result.AddNamespace(part);
                }
            }

            return result;
        }

        public void
        AddUsing(string namespaceName)
        {
            if (!this.Usings.Contains(namespaceName))
            {
                this.Usings.Add(namespaceName);
            }
        }

        public void Generate(IndentStringBuilder sb)
        {
            foreach (string u in this.Usings)
            {
                sb.AppendLine($"using {u};");
            }

            foreach (var group in this.Entities)
            {
                group.Generate(sb);
            }
        }
    }
}
