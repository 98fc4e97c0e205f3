/*
 * Builds fold markers for PowerShell text with the same brace scan as the JScript strategy. There
 * is one remembered start line, replaced by each line containing "{", and every line containing
 * "}" closes a marker from it.
 */
namespace EMConsole.Helpers
{
    using System;
    using System.Collections.Generic;
    using ICSharpCode.TextEditor.Document;

    public class PowerShellCodeFoldingStrategy : IFoldingStrategy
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
