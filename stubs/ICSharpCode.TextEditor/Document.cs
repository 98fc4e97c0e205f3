// Stand-in for ICSharpCode.TextEditor (the SharpDevelop text editor control), which no package
// registry serves: the document model (lines of the text), fold markers and the highlighting
// registry the callers touch. No syntax highlighting is drawn: modes are only remembered by name.
using System;
using System.Collections.Generic;
using System.IO;

namespace ICSharpCode.TextEditor.Document
{
    public interface ISegment
    {
        int Offset { get; }

        int Length { get; }
    }

    /// <summary>Stand-in: one line of a document, without its line break.</summary>
    public class LineSegment : ISegment
    {
        public LineSegment(int lineNumber, int offset, int length)
        {
            LineNumber = lineNumber;
            Offset = offset;
            Length = length;
        }

        public int LineNumber { get; private set; }

        public int Offset { get; private set; }

        public int Length { get; private set; }
    }

    public interface IDocument
    {
        string TextContent { get; set; }

        int TextLength { get; }

        int TotalNumberOfLines { get; }

        LineSegment GetLineSegment(int lineNumber);

        string GetText(int offset, int length);

        string GetText(ISegment segment);
    }

    /// <summary>Stand-in: the text of an editor, split into lines at \r\n, \n or \r.</summary>
    public class DefaultDocument : IDocument
    {
        private string _text = string.Empty;
        private List<LineSegment> _lines;

        public string TextContent
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                _lines = null;
            }
        }

        public int TextLength
        {
            get { return _text.Length; }
        }

        public int TotalNumberOfLines
        {
            get { return Lines.Count; }
        }

        public LineSegment GetLineSegment(int lineNumber)
        {
            return Lines[lineNumber];
        }

        public string GetText(int offset, int length)
        {
            return _text.Substring(offset, length);
        }

        public string GetText(ISegment segment)
        {
            return GetText(segment.Offset, segment.Length);
        }

        private List<LineSegment> Lines
        {
            get
            {
                if (_lines == null)
                {
                    _lines = new List<LineSegment>();
                    var start = 0;
                    for (var i = 0; i < _text.Length; i++)
                    {
                        if (_text[i] == '\r' || _text[i] == '\n')
                        {
                            _lines.Add(new LineSegment(_lines.Count, start, i - start));
                            if (_text[i] == '\r' && i + 1 < _text.Length && _text[i + 1] == '\n')
                            {
                                i++;
                            }
                            start = i + 1;
                        }
                    }
                    _lines.Add(new LineSegment(_lines.Count, start, _text.Length - start));
                }
                return _lines;
            }
        }
    }

    /// <summary>Stand-in: a foldable region from (startLine, startColumn) to the end of endLine.</summary>
    public class FoldMarker
    {
        public FoldMarker(IDocument document, int startLine, int startColumn, int endLine, int endColumn)
        {
            Document = document;
            StartLine = startLine;
            StartColumn = startColumn;
            EndLine = endLine;
            EndColumn = endColumn;
        }

        public IDocument Document { get; private set; }

        public int StartLine { get; private set; }

        public int StartColumn { get; private set; }

        public int EndLine { get; private set; }

        public int EndColumn { get; private set; }

        public bool IsFolded { get; set; }
    }

    public interface IFoldingStrategy
    {
        List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName, object parseInformation);
    }

    public interface ISyntaxModeFileProvider
    {
        ICollection<string> SyntaxModes { get; }
    }

    /// <summary>Stand-in: the syntax mode files (*.xshd) found in a folder.</summary>
    public class FileSyntaxModeProvider : ISyntaxModeFileProvider
    {
        private readonly List<string> _modes = new List<string>();

        public FileSyntaxModeProvider(string directory)
        {
            // This stub lists bare mode names taken from the *.xshd file names, where the editor's
            // providers hold SyntaxMode objects.
            if (Directory.Exists(directory))
            {
                foreach (var file in Directory.GetFiles(directory, "*.xshd"))
                {
                    _modes.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
        }

        public ICollection<string> SyntaxModes
        {
            get { return _modes; }
        }
    }

    /// <summary>Stand-in: the registry of syntax modes by name.</summary>
    public class HighlightingManager
    {
        private static readonly HighlightingManager _manager = new HighlightingManager();
        private readonly List<ISyntaxModeFileProvider> _providers = new List<ISyntaxModeFileProvider>();

        public static HighlightingManager Manager
        {
            get { return _manager; }
        }

        public void AddSyntaxModeFileProvider(ISyntaxModeFileProvider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }
            _providers.Add(provider);
        }

        public bool HasMode(string name)
        {
            return _providers.Exists(p => p.SyntaxModes.Contains(name));
        }
    }
}

namespace ICSharpCode.TextEditor.Util
{
}

namespace ICSharpCode.TextEditor.Gui.CompletionWindow
{
}
