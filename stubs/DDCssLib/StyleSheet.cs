// Stand-in for DDCssLib (the style sheet library of GrapeCity ActiveReports), which no package
// registry serves: a report's named styles, each a CSS declaration list with an optional parent.
using System;
using System.Collections.Generic;

namespace DDCssLib
{
    /// <summary>Stand-in: one named style rule, "name: value; ..." text, inheriting from its parent rule.</summary>
    public class StyleSheetRule
    {
        public StyleSheetRule(string cssText, string name) : this(cssText, name, null)
        {
        }

        public StyleSheetRule(string cssText, string name, string parent)
        {
            CssText = cssText ?? string.Empty;
            Name = name;
            Parent = parent;
        }

        public string CssText { get; set; }

        public string Name { get; set; }

        public string Parent { get; set; }

        /// <summary>The declarations of this rule alone, by property name.</summary>
        public IDictionary<string, string> Declarations
        {
            get
            {
                var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var part in CssText.Split(';'))
                {
                    var colon = part.IndexOf(':');
                    if (colon > 0)
                    {
                        result[part.Substring(0, colon).Trim()] = part.Substring(colon + 1).Trim();
                    }
                }
                return result;
            }
        }
    }

    /// <summary>Stand-in: the rules of a report, by name.</summary>
    public class StyleSheet : List<StyleSheetRule>
    {
        public StyleSheetRule this[string name]
        {
            get { return Find(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>The value of a property for a rule, looked up through its parents.</summary>
        public string GetValue(string ruleName, string property)
        {
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (var rule = this[ruleName]; rule != null && seen.Add(rule.Name); rule = rule.Parent == null ? null : this[rule.Parent])
            {
                string value;
                if (rule.Declarations.TryGetValue(property, out value))
                {
                    return value;
                }
            }
            return null;
        }
    }
}
