// Stand-in for GrapeCity.SpreadBuilder (the spreadsheet writer under the ActiveReports Excel
// export), which no package registry serves: the error raised when a sheet gets more rows than
// the file format holds.
using System;

namespace GrapeCity.SpreadBuilder
{
    /// <summary>Stand-in: a sheet was given more rows than the format allows.</summary>
    [Serializable]
    public class RowCountOutOfRangeException : Exception
    {
        public RowCountOutOfRangeException()
        {
        }

        public RowCountOutOfRangeException(string message) : base(message)
        {
        }

        public RowCountOutOfRangeException(int rowCount, int maximum)
            : base(string.Format("The sheet has {0} rows; the format holds at most {1}.", rowCount, maximum))
        {
            RowCount = rowCount;
            Maximum = maximum;
        }

        public int RowCount { get; private set; }

        public int Maximum { get; private set; }
    }
}

namespace GrapeCity.SpreadBuilder
{
    /// <summary>Stand-in: the paper a sheet is printed on.</summary>
    public enum PaperSizes
    {
        Letter = 1,
        LetterSmall = 2,
        Tabloid = 3,
        Ledger = 4,
        Legal = 5,
        Statement = 6,
        Executive = 7,
        A3 = 8,
        A4 = 9,
        A4Small = 10,
        A5 = 11,
        B4 = 12,
        B5 = 13
    }
}
