/*
 * Builds a ReportOptions XML document that tells the report engine which report to run, under what
 * title, and filtered to the given IAVA items. BuildReportOptions fixes the element order: Title,
 * ReportID, AppType, FilterCriteria, an empty SortClause, then UseAggregateQuery. The filter has
 * one "and" group holding two "IN" criteria from the same item list, one on bulletin IDs and one
 * on KB numbers. CreateCriteriaNode produces the quoted value lists, and EscapeLiteral doubles
 * embedded quotes in them.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.ReportEngine;

#endregion

namespace MELRERO.Protect.Forms.Reports {
    internal static class ReportOptionsBuilder {
        #region Methods

        internal static XmlDocument BuildReportOptions(
            String reportClassName,
            ReportId reportId,
            String title,
            IReadOnlyCollection<IavaItem> filterItems,
            Boolean aggregatedQuery) {
            // An empty item list is rejected here. CreateCriteriaNode depends on this, because it
            // trims a trailing separator that exists only when at least one item was written.
            Argument.NotNullOrEmpty(filterItems, "filterItems");
            Argument.NotNullOrEmpty(reportClassName, "reportClassName");
            Argument.NotNullOrEmpty(title, "title");

            // With a null resolver, the document does not fetch external resources.
            var dom = new XmlDocument { XmlResolver = null };
            XmlNode optionsNode = dom.CreateElement("ReportOptions");
            dom.AppendChild(optionsNode);

            XmlNode titleNode = CreateNodeWithInnerText(dom, "Title", title);
            optionsNode.AppendChild(titleNode);

            // XmlConvert writes the numeric report ID culture-independently.
            XmlNode reportIdNode = CreateNodeWithInnerText(dom, "ReportID", XmlConvert.ToString((Int32)reportId));
            optionsNode.AppendChild(reportIdNode);

            XmlNode appTypeNode = CreateNodeWithInnerText(dom, "AppType", "1");
            optionsNode.AppendChild(appTypeNode);

            XmlNode filterCriteria = dom.CreateElement("FilterCriteria");
            optionsNode.AppendChild(filterCriteria);

            XmlNode criteriaGroup = dom.CreateElement("CriteriaGroup");
            XmlAttribute andAttribute = dom.CreateAttribute("link");
            andAttribute.Value = "and";
            // With link="and", a row must match both the bulletin list and the KB list.
            criteriaGroup.Attributes.Append(andAttribute);
            filterCriteria.AppendChild(criteriaGroup);

            XmlNode bulletinCriteria = CreateCriteriaNode(dom, "patchBulletinID", true, filterItems);
            criteriaGroup.AppendChild(bulletinCriteria);

            XmlNode kbCriteria = CreateCriteriaNode(dom, "patchQNumbers", false, filterItems);
            criteriaGroup.AppendChild(kbCriteria);

            XmlNode sortClause = dom.CreateElement("SortClause");
            optionsNode.AppendChild(sortClause);

            // XmlConvert writes the flag as "true" or "false".
            XmlNode aggregatedQueryNode = CreateNodeWithInnerText(
                dom,
                "UseAggregateQuery",
                XmlConvert.ToString(aggregatedQuery));
            optionsNode.AppendChild(aggregatedQueryNode);

            return dom;
        }

        private static XmlNode CreateCriteriaNode(
            XmlDocument dom,
            String columnName,
            Boolean useBulletins,
            IEnumerable<IavaItem> filterItems) {
            XmlNode criteria = dom.CreateElement("Criteria");

            XmlAttribute dsName = dom.CreateAttribute("dsName");
            dsName.Value = columnName;
            criteria.Attributes.Append(dsName);

            XmlAttribute dsOperator = dom.CreateAttribute("dsOperator");
            dsOperator.Value = "IN";
            criteria.Attributes.Append(dsOperator);

            var builder = new StringBuilder();
            // Each value is written as " 'v', ". For the bulletins A and B this gives "( 'A',
            // 'B', ". Removing the last two characters and appending " )" leaves "( 'A',  'B' )".
            builder.Append('(');
            if (useBulletins)
            {
                foreach (IavaItem iavaItem in filterItems)
                {
                    builder.AppendFormat(CultureInfo.CurrentCulture, " '{0}', ", EscapeLiteral(iavaItem.BulletinId));
                }
            }
            else
            {
                foreach (IavaItem iavaItem in filterItems)
                {
                    builder.AppendFormat(CultureInfo.CurrentCulture, " '{0}', ", EscapeLiteral(iavaItem.KB));
                }
            }

            // This assumes at least one value was appended, which BuildReportOptions guarantees.
            builder.Remove(builder.Length - 2, 2);
            builder.Append(" )");
            criteria.InnerText = builder.ToString();

            return criteria;
        }

        private static String EscapeLiteral(String value) {
            // Doubles each single quote, so O'X becomes O''X. A null value comes back as null and
            // is written as ''.
            return value == null ? null : value.Replace("'", "''");
        }

        private static XmlNode CreateNodeWithInnerText(XmlDocument dom, String elementName, String innerText) {
            XmlElement element = dom.CreateElement(elementName);
            element.InnerText = innerText;
            return element;
        }

        #endregion
    }
}
