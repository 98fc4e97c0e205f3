/*
 * Builds a C# enum declaration: CsEnum holds the header and an ordered list of CsEnumItem members.
 * Generate writes the summary comment and the header, then each item on its own line inside
 * indented braces.
 */
namespace ParseLibrary.Utilities
{
    using System.Collections.Generic;

    public class CsEnumItem : ICsEntity
    {
        public string Comment { get; set; }
        public string Name { get; set; }

        public void Generate(IndentStringBuilder sb)
        {
            // Items without a comment get no summary line.
            if( !string.IsNullOrEmpty(this.Comment) )
            {
                sb.AppendLine(CsGenerator.FormatAsSummaryComment(this.Comment));
            }

            // Every item ends in a comma, including the last, which C# accepts in enum
            // declarations.
            sb.AppendLine($"{this.Name},");
        }
    }

    public class CsEnum : ICsEntity
    {
        public string Comment { get; set; }
        public string Name { get; set; }
        public List<CsEnumItem> Items { get; } = new List<CsEnumItem>();
        public CsAccessModifier AccessModifier { get; set; } = CsAccessModifier.Public;

        /// <summary>
        /// Returns the item so its name or comment can still be changed before Generate runs.
        /// </summary>
        public CsEnumItem 
        AddItem(string name, string comment = null)
        {
            var result = new CsEnumItem()
            {
                Name = name,
                Comment = comment
            };
            this.Items.Add(result);
            return result;
        }

        public void Generate(IndentStringBuilder sb)
        {
            sb.AppendLine($"{CsGenerator.FormatAsSummaryComment(this.Comment)}");

            sb.AppendLine(AccessModifier.ToString().ToLower() + $" enum {this.Name}");
            sb.AppendLine("{");
            using (var isb = sb.Indent)
            {
                foreach (CsEnumItem item in this.Items)
                {
                    item.Generate(isb);
                }
            }
            sb.AppendLine("}");
        }
    }
}
