namespace EMConsole.Helpers
{
    using System;
    using System.Collections.Generic;
    using ICSharpCode.TextEditor.Document;

    public class VBScriptCodeFoldingStrategy : IFoldingStrategy
    {
        public List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName, object parseInformation)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            List<FoldMarker> retVal = new List<FoldMarker>();
            int startForEachLine = 0;
            int startSelectLine = 0;
            int startFunctionLine = 0;

            for (int i = 0; i < document.TotalNumberOfLines; i++)
            {
                // Trimming lets indented keywords match, since StartsWith tests from the first
                // character.
                string line = document.GetText(document.GetLineSegment(i)).Trim();

                //for each
                if (line.StartsWith("For Each", StringComparison.OrdinalIgnoreCase))
                {
                    startForEachLine = i;
                }

                if (line.StartsWith("Next", StringComparison.OrdinalIgnoreCase))
                {
                    // The start column is the opening line's full length, so the opening text
                    // stays visible when folded.
                    retVal.Add(new FoldMarker(document, startForEachLine, document.GetLineSegment(startForEachLine).Length, i, 7));
                }

                //select case
                if (line.StartsWith("Select Case", StringComparison.OrdinalIgnoreCase))
                {
                    startSelectLine = i;
                }

                if (line.StartsWith("End Select", StringComparison.OrdinalIgnoreCase))
                {
                    retVal.Add(new FoldMarker(document, startSelectLine, document.GetLineSegment(startSelectLine).Length, i, 7));
                }

                //Function
                if (line.StartsWith("Function", StringComparison.OrdinalIgnoreCase))
                {
                    // Only lines that begin with "Function" record a start; a line such as "Public
                    // Function" starts with another word and leaves the previous start in place.
                    startFunctionLine = i;
                }

                // "End Function" does not begin with "Function", so a closing line never resets
                // the start it closes.
                if (line.StartsWith("End Function", StringComparison.OrdinalIgnoreCase))
                {
                    retVal.Add(new FoldMarker(document, startFunctionLine, document.GetLineSegment(startFunctionLine).Length, i, 7));
                }
            }

            return retVal;
        }
    }
}
