/*
 * Builds fold markers for JScript text by scanning lines for braces. A line containing "{" becomes
 * the current start, and each line containing "}" adds a marker from that start to itself. Only
 * the latest start is kept.
 */
namespace EMConsole.Helpers
{
    using System;
    using System.Collections.Generic;
    using ICSharpCode.TextEditor.Document;

    public class JScriptCodeFoldingStrategy : IFoldingStrategy
    {
        public List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName, object parseInformation)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            List<FoldMarker> retVal = new List<FoldMarker>();
            int startForEachLine = 0;

            for (int i = 0; i < document.TotalNumberOfLines; i++)
            {
                string line = document.GetText(document.GetLineSegment(i));

                if (line.Contains("{"))
                {
                    startForEachLine = i;
                }

                if (line.Contains("}"))
                {
                    retVal.Add(new FoldMarker(document, startForEachLine, document.GetLineSegment(startForEachLine).Length, i, 7));
                }
            }

            return retVal;
        }
    }
}
