/*
 * Emits a C# switch. CsSwitch writes the switch header and braces, then each CsCase in the order
 * added. Each case writes its label, its statements as a braced block, and a closing break.
 */
namespace ParseLibrary.Utilities
{
    using System.Collections.Generic;

    public class CsSwitch : ICsStatement, ICsEntity
    {
        public List<CsCase> Cases { get; } = new List<CsCase>();

        public CsSwitch( string condition )
        {
            this.Condition = condition;
        }

        public string Condition { get; set; }

        public void Generate( IndentStringBuilder sb )
        {
            sb.AppendLine($"switch ({this.Condition})");
            sb.AppendLine("{");

            using( sb.Indent )
            {
                foreach( CsCase c in this.Cases )
                {
                    c.Generate( sb );
                }
            }

            sb.AppendLine("}");
        }

        /// <summary>
        /// Null gives the default label; the returned case is then filled through its Add method.
        /// </summary>
        public CsCase AddCase( string valueOrNullForDefault )
        {
            var result = new CsCase( valueOrNullForDefault );
            this.Cases.Add( result );
            return result;
        }
    }

    public class
    CsCase : ICsEntity
    {
        public CsStatements Statements { get; } = new CsStatements();

        public CsCase( string valueOrNullForDefault )
        {
            this.Value = valueOrNullForDefault;
        }

        public string Value { get; set; }

        public void
        Add(string text, bool ifMultilineIndentEach)
        {
            this.Statements.Add( text, ifMultilineIndentEach );
        }

        public void Generate(IndentStringBuilder sb)
        {
            // A null or empty Value prints "default:". Any other value is written raw after
            // "case", so string labels must include their own quotes.
            if( !string.IsNullOrEmpty( this.Value ) )
            {
                sb.AppendLine($"case {this.Value}:");
            }
            else
            {
                sb.AppendLine($"default:");
            }

            // The block and "break;" sit one level deeper than the label, e.g. "case 1:" followed
            // by an indented "{ ... }" and "break;".
            using( var isb = sb.Indent )
            {
                this.Statements.Generate( isb );
                isb.AppendLine( "break;" );
            }
        }
    }
}
