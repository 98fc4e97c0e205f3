/*
 * Holds the criteria for searching assessments: a result limit, a name, an optional date window
 * bounded by OnOrAfter and OnOrBefore, and a source type. It is a plain serializable holder, and
 * its setters accept any value, including a negative limit or a window whose start is after its
 * end.
 */
using System;
using MELRERO.Engines;

namespace MELRERO.PSModule.Protect
{
    [Serializable]
    public sealed class AssessmentSearchFilter
    {
        private int _maxResults;
        private string _name;
        private DateTime? _onOrAfter;
        private DateTime? _onOrBefore;
        private SourceType _sourceType;

        public int MaxResults
        {
            get { return _maxResults; }
            set { _maxResults = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public DateTime? OnOrAfter
        {
            get { return _onOrAfter; }
            set { _onOrAfter = value; }
        }

        public DateTime? OnOrBefore
        {
            get { return _onOrBefore; }
            set { _onOrBefore = value; }
        }

        public SourceType SourceType
        {
            get { return _sourceType; }
            set { _sourceType = value; }
        }
    }
}
