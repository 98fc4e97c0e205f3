/*
 * Plain data for one super tip, plus a reader that turns an XML stream into a list of these
 * definitions.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace UIFramework.SuperTips
{
	public class SuperTipDefinition
	{
		public string Body { get; set; }

		public string ControlId { get; set; }

		public string Footer { get; set; }

		public string Heading { get; set; }

		public bool ShowSeparator { get; set; }

		/// <summary>
		/// Every element named exactly SuperTipDefinition (case-sensitive) is taken, at any depth
		/// and in document order. A missing attribute leaves its property null. The stream is not
		/// closed, because XmlReader.Create leaves its input open by default.
		/// </summary>
		public static List<SuperTipDefinition> ParseXml(Stream xmlStream)
		{
			List<SuperTipDefinition> superTipDefinitions = new List<SuperTipDefinition>();
			using (XmlReader xmlReader = XmlReader.Create(xmlStream))
			{
				while (xmlReader.Read())
				{
					if (xmlReader.NodeType != XmlNodeType.Element || !string.Equals(xmlReader.Name, "SuperTipDefinition"))
					{
						continue;
					}
					string controlId = xmlReader.GetAttribute("ControlID");
					string heading = xmlReader.GetAttribute("Heading");
					string body = xmlReader.GetAttribute("Body");
					string footer = xmlReader.GetAttribute("Footer");
					bool showSeparator = false;
					// TryParse accepts "true" or "false" in any letter case; a missing or other
					// value gives false.
					if (!bool.TryParse(xmlReader.GetAttribute("ShowSeparator"), out showSeparator))
					{
						showSeparator = false;
					}
					superTipDefinitions.Add(new SuperTipDefinition()
					{
						ControlId = controlId,
						Heading = heading,
						Body = body,
						Footer = footer,
						ShowSeparator = showSeparator
					});
				}
			}
			return superTipDefinitions;
		}
	}
}
