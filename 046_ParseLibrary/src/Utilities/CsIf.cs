/*
 * Emits a C# if statement with a braced body, plus an else branch only when its Else block has
 * statements.
 */
namespace ParseLibrary.Utilities
{
    using System.Linq;

    public class CsIf : ICsStatement, ICsEntity
    {
        public string Condition { get; set; }
        public CsStatements Statements { get; } = new CsStatements();
        public CsStatements Else { get; } = new CsStatements();

        /// <summary>
        /// Adds to the then-branch only; else statements go through the Else property.
        /// </summary>
        public void
        Add(string text, bool ifMultilineIndentEach)
        {
            this.Statements.Add(text, ifMultilineIndentEach);
        }

        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine($"if ({this.Condition})");
            this.Statements.Generate(sb);
            if (this.Else.Statements.Any())
            {
                sb.AppendLine("else");
                this.Else.Generate(sb);
            }
        }
    }
}
