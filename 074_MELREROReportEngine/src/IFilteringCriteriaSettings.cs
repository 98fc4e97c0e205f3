/*
 * Turns criteria XML into SQL where-clause text. Each Criteria element supplies a column, an
 * operator, a value and an optional quoting type through CriteriaBase, and CriteriaSimple supplies
 * the same from constructor arguments. CriteriaGroup looks up criteria by name and, through
 * GetSqlFromXml, walks nested CriteriaGroup elements recursively. It joins each level with that
 * level's link attribute and wraps nested levels in parentheses.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Xml.XPath;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;

namespace MELRERO.ReportEngine
{
    /// <summary>
    /// Base for one comparison: derived types provide the column, operator, value and quoting type,
    /// and GetExpression joins them as "left op right" with single spaces.
    /// </summary>
    public abstract class CriteriaBase
    {
        public abstract string ComparisonOperator { get; }
        public abstract string DelimitAsType { get; }
        public abstract string SqlIdentifier { get; }
        public abstract string ValueAsString { get; }

        /// <summary>
        /// Returns the where clause expression.
        /// </summary>
        public string GetExpression(string valueLeft)
        {
            string valueRight = GetDelimitedValue(DelimitAsType, ValueAsString);
            return String.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", valueLeft, ComparisonOperator, valueRight);
        }

        /// <summary>
        /// Returns the where clause expression.
        /// </summary>
        public string GetExpression()
        {
            // For a Criteria with dsName="smachServerType", dsOperator="&" and text "6 <> 0 " this
            // yields "smachServerType & 6 <> 0 ", because no quoting type is set.
            string valueRight = GetDelimitedValue(DelimitAsType, ValueAsString);
            return String.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", SqlIdentifier, ComparisonOperator, valueRight);
        }

        // ReSharper disable PossibleNullReferenceException
        private static string GetDelimitedValue(string delimitAsType, string value)
        {
            string retval;
            switch (delimitAsType)
            {
                case "STRING":
                    // Doubles embedded single quotes and wraps the value, so it's becomes 'it''s';
                    // a null value becomes ''.
                    retval = '\'' + (value ?? String.Empty).Replace("'", "''") + '\'';
                    break;
                case "DATETIME":
                    // Formatting and delimiting are left to the MakeDelimitedLocaleSafeDate string
                    // extension.
                    retval = value.MakeDelimitedLocaleSafeDate();
                    break;
                case "NUMBER":
                    retval = value;
                    break;
                default:
                    retval = value;
                    break;
            }

            return retval;
        }
        // ReSharper restore PossibleNullReferenceException
    }

    /// <summary>
    /// Criterion built from constructor arguments instead of XML. DelimitAsType is always empty, so
    /// the value is inserted without quotes or date formatting.
    /// </summary>
    public sealed class CriteriaSimple : CriteriaBase
    {
        private readonly string m_operator;
        private readonly string m_sqlIdentifier;
        private readonly string m_value;

        public CriteriaSimple(string sqlIdentifier, string value)
        {
            m_sqlIdentifier = sqlIdentifier;
            m_value = value;
            m_operator = "=";
        }

        public CriteriaSimple(string sqlIdentifier, string op, string value)
        {
            m_sqlIdentifier = sqlIdentifier;
            m_value = value;
            m_operator = op;
        }

        public override string ComparisonOperator
        {
            get { return m_operator; }
        }

        public override string DelimitAsType
        {
            get { return String.Empty; }
        }

        public override string SqlIdentifier
        {
            get { return m_sqlIdentifier; }
        }

        public override string ValueAsString
        {
            get { return m_value; }
        }
    }

    /// <summary>
    /// Criterion read live from one XML element. Every property creates a new navigator and reads
    /// attributes or text, so any edit to the element shows on the next read.
    /// </summary>
    public sealed class Criteria : CriteriaBase
    {
        private readonly IXPathNavigable _node;

        internal Criteria(IXPathNavigable node)
        {
            Argument.NotNull(node, "node");
            _node = node;
        }

        public string LogicalOperator
        {
            get
            {
                string linkValue = _node.CreateNavigator().GetAttribute("link", String.Empty);
                if (String.IsNullOrEmpty(linkValue))
                {
                    return "AND";
                }
                return linkValue;
            }
        }

        public string GetAttributeValueAsString(string key)
        {
            // GetAttribute returns an empty string for a missing attribute; both that and an
            // explicitly empty value become null.
            string raw = _node.CreateNavigator().GetAttribute(key, String.Empty);
            return !String.IsNullOrEmpty(raw) ? raw : null;
        }

        public override string ComparisonOperator
        {
            get
            {
                // Taken verbatim from dsOperator, for example ">=", "IN" or "&"; an empty or
                // missing attribute falls back to "=".
                string value = GetAttributeValueAsString("dsOperator");
                if (string.IsNullOrEmpty(value))
                {
                    value = "=";
                }
                return value;
            }
        }

        public override string DelimitAsType
        {
            get { return GetAttributeValueAsString("dsDelimitAsType"); }
        }

        public override string SqlIdentifier
        {
            get
            {
                XPathNavigator navigator = _node.CreateNavigator();
                // An explicit dsSqlIdentifier, such as "ISNULL(mmKey, -1)", takes precedence over
                // dsName.
                string sqlId = navigator.GetAttribute("dsSqlIdentifier", String.Empty);
                if (!String.IsNullOrEmpty(sqlId))
                {
                    return sqlId;
                }

                // If it's a "CriteriaGroup" then will return the name of the first "Criteria" node
                // from the current
                navigator.MoveToChild("Criteria", String.Empty);
                // When there is no Criteria child, the MoveToChild call above returns false and
                // leaves the navigator in place, so for an ordinary Criteria element this reads
                // the element's own dsName. Only a node with a Criteria child reads that child's
                // name.
                string dataSourceName = navigator.GetAttribute("dsName", String.Empty);
                return !String.IsNullOrEmpty(dataSourceName) ? dataSourceName : String.Empty;
            }
        }

        public override string ValueAsString
        {
            // The element's string value, meaning all its descendant text joined, for example "(
            // 1, 2 )" for an IN list.
            get { return _node.CreateNavigator().Value; }
        }
    }

    public sealed class CriteriaGroup
    {
        private readonly IXPathNavigable _criteriaGroupTopNode;
        private readonly string _xpathTemplateSelectCriteriaElement;

        internal CriteriaGroup(IXPathNavigable node, string nodeName)
        {
            Argument.NotNull(node, "node");
            Argument.NotNullOrEmpty(nodeName, "nodeName");
            // '{{0}}' comes out of this Format as '{0}', which GetCriteriaList fills in later.
            // translate maps only ASCII a-z to A-Z, so the match ignores case for those letters
            // only. The leading // searches the whole document that holds the node, under any
            // element named nodeName.
            _criteriaGroupTopNode = node;
            
            //Depends on exact case of node names in the xpath expression to select a 
            //node independed of case.
            _xpathTemplateSelectCriteriaElement = String.Format(CultureInfo.InvariantCulture,
                "//{0}//Criteria[translate(@dsName,'abcdefghijklmnopqrstuvwxyz','ABCDEFGHIJKLMNOPQRSTUVWXYZ') = '{{0}}']", 
                nodeName);
        }

        public Criteria GetCriteria(string key)
        {
            IReadOnlyList<Criteria> criteriaList = GetCriteriaList(key);
            // No match gives null and one match gives that criterion. Two or more criteria with
            // the same name throw InvalidOperationException.
            if (criteriaList.Count == 0)
            {
                return null;
            }
            
            if (criteriaList.Count == 1)
            {
                return criteriaList[0];
            }
             
            throw new InvalidOperationException(Properties.Resources.DuplicateNamesInCriteriaGroup);
        }

        public IReadOnlyList<Criteria> GetCriteriaList(string key)
        {
            Argument.NotNullOrEmpty(key, "key");

            //The key is added to the string while it is omitted from the string.Format construct
            //so that the definition of the criteria node can ignore the case of the node name.
            string xpathToCriteriaByKey = string.Format(
                CultureInfo.InvariantCulture,
                _xpathTemplateSelectCriteriaElement,
                key.ToUpperInvariant());

            // For key "scanDate" and nodeName "FilterCriteria" the query ends in = 'SCANDATE',
            // which matches dsName values such as scanDate or SCANDATE. Results come in document
            // order, each wrapped as a Criteria.
            return (from XPathNavigator criteriaNode in _criteriaGroupTopNode.CreateNavigator().Select(xpathToCriteriaByKey)
                   select new Criteria(criteriaNode)).AsReadOnlyList();    
        }

        public string GetSqlWhereClause(bool includeWhereKeyword)
        {
            string whereClause = null;
            if (_criteriaGroupTopNode != null)
            {
                whereClause = GetSqlFromXml(_criteriaGroupTopNode, false);
            }

            if (string.IsNullOrEmpty(whereClause))
            {
                return string.Empty;
            }

            // With a top-level link "and", a date criterion and a nested IP group, this gives
            // "WHERE scanDate >= d and (ipAddress < a or ipAddress > b)"; the top level itself is
            // not parenthesised.
            return includeWhereKeyword 
                ? "WHERE " + whereClause 
                : whereClause;
        }

        // ReSharper disable PossibleNullReferenceException
        private static string GetSqlFromXml(IXPathNavigable criteriaGroup, bool wrapWithParenthesis)
        {
            if (criteriaGroup == null)
            {
                return null;
            }

            var nav = criteriaGroup.CreateNavigator();
            // Only direct children are selected here. Deeper levels are reached by the recursive
            // call for each child CriteriaGroup, which wraps its own output in parentheses.
            XPathNodeIterator nodesAtCurrentLevel = nav.Select("Criteria");
            XPathNodeIterator nodesChildrenLevel = nav.Select("CriteriaGroup");
            bool atLeastOneCriteriaExists = (nodesAtCurrentLevel.Count > 0) || (nodesChildrenLevel.Count > 0);
            if (!atLeastOneCriteriaExists)
            {
                // No Criteria or Criteria Group childs at this level
                return null;
            }

            var builder = new System.Text.StringBuilder();

            // All Criteria at this level are emitted before any child group, whatever their order
            // in the XML, and each is followed by a {0} placeholder for the joining word.
            foreach (XPathNavigator node in nodesAtCurrentLevel)
            {
                var currentCriteria = new Criteria(node);
                string expression = currentCriteria.GetExpression();
                if (null != expression)
                {
                    builder.Append(expression.Replace("{", "{{").Replace("}", "}}"));
                    builder.Append("{0}");
                }
            }

            foreach (XPathNavigator criteriaGroupNode in nodesChildrenLevel)
            {
                // The subgroup string has already been through its own Format, so its braces are
                // single again; they are doubled once more here.
                string subgroupSql = GetSqlFromXml(criteriaGroupNode, true);
                // An empty subgroup returns null and adds neither text nor a joint.
                if (!String.IsNullOrEmpty(subgroupSql))
                {
                    builder.Append(subgroupSql.Replace("{", "{{").Replace("}", "}}"));
                    builder.Append("{0}");
                }
            }

            // Remove the last {0}
            if (builder.Length == 0)
            {
                return null;
            }
            // Every appended piece ends in the three characters of {0}, so a non-empty builder
            // always has at least three to drop.
            builder.Remove(builder.Length - 3, 3);

            // The default join word here is lowercase "and"; it is padded with spaces when
            // substituted.
            string link = nav.GetAttribute("link", String.Empty);
            if (String.IsNullOrEmpty(link))
            {
                link = "and";
            }

            if (wrapWithParenthesis)
            {
                builder.Insert(0, '(');
                builder.Insert(builder.Length, ')');
            }

            // For example "a = 1{0}b = 2" becomes "a = 1 or b = 2". Braces inside values are
            // doubled above so they survive this Format.
            return string.Format(CultureInfo.InvariantCulture, builder.ToString(), " " + link + " ");
        }
        // ReSharper restore PossibleNullReferenceException
    }
}
