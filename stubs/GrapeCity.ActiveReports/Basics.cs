// Stand-in for GrapeCity.ActiveReports (the section report engine), which no package registry
// serves: padding and the engine's own error.
using System;

namespace GrapeCity.ActiveReports
{
    /// <summary>Stand-in: padding of a control's text, in points.</summary>
    public struct PaddingEx
    {
        public PaddingEx(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }

    /// <summary>Stand-in: an error the report engine raises while running a report.</summary>
    [Serializable]
    public class ReportException : Exception
    {
        public ReportException()
        {
        }

        public ReportException(string message) : base(message)
        {
        }

        public ReportException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
