/*
 * Models a C++ if / else-if / else chain as an ordered list of condition-and-body branches plus
 * one else body. Generate emits the first branch as "if" and later ones as "else if", each
 * followed by its statements block. The else is written only when it holds statements.
 */
namespace ParseLibrary.Utilities
{
    using System.Linq;
    using System.Collections.Generic;

    public class 
    CppIf : ICppStatement, ICppEntity
    {
        public List<CppElseIf> ElseIfs { get; } = new List<CppElseIf>();
        public CppStatements Else { get; } = new CppStatements();

        public CppIf()
        {
        }

        /// <summary>
        /// A non-null elseStatements replaces the default empty Else; otherwise Else stays empty
        /// and is not emitted.
        /// </summary>
        public CppIf(string condition, CppStatements statements, CppStatements elseStatements = null)
        {
            this.ElseIfs.Add(new CppElseIf { Condition = condition, Statements = statements });
            if (elseStatements != null)
            {
                this.Else = elseStatements;
            }
        }

        /// <summary>
        /// String variant: the body and the optional else text are added as verbatim statements,
        /// with per-line indentation of multiline text requested.
        /// </summary>
        public CppIf(string condition, string statements, string elseStatements = null)
        {
            var elseIf = new CppElseIf { Condition = condition };
            elseIf.Statements.Add(statements, true);
            this.ElseIfs.Add(elseIf);
            if (elseStatements != null)
            {
                this.Else.Add(elseStatements, true);
            }
        }

        /// <summary>
        /// Appends another branch, which Generate writes as "else if" when another branch precedes
        /// it.
        /// </summary>
        public void
        Add(string condition, string body)
        {
            this.ElseIfs.Add(new CppElseIf(condition, body));
        }

        public void Generate(IndentStringBuilder sb)
        {
            bool first = true;
            foreach (var e in this.ElseIfs)
            {
                if (first)
                {
                    sb.AppendLine($"if ({e.Condition})");
                    first = false;
                }
                else
                {
                    sb.AppendLine($"else if ({e.Condition})");
                }
                e.Statements.Generate(sb);
            }

            if (this.Else.Statements.Any())
            {
                sb.AppendLine("else");
                this.Else.Generate(sb);
            }
        }
    }
}
