/*
 * Returns true only when exactly one direct child of the parsed XML root has the given name; no
 * match or two matches give false.
 */
using System.Linq;
using System.Xml.Linq;

namespace AMConsole
{

    public static class LINQHelper
    {
        public static bool IsElementPresent_NonRecursive(string xmlValue, string elementName)
        {
            return (Enumerable.Count(Enumerable.Select(Enumerable.Where(XDocument.Parse(xmlValue).Root.Elements(), e => e.Name == elementName), e => true)) == 1 ? true : false);
        }

    }
}
