/*
 * Holds the metadata the engine needs to find and label a report: the assembly and class that
 * implement it, its id, category, flag and display texts. Every setter is protected internal, so
 * these values can only be assigned inside this assembly or by derived types; other callers only
 * read them.
 */
using System.ComponentModel;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.ReportEngine.Properties;

namespace MELRERO.ReportEngine
{
    public class BaseReportDefinition
    {
        private string _assemblyName;
        private string _className;
        private string _description;
        private string _displayName;
        private ReportId _id;
        private bool _isIava;
        private ReportCategory _operationType;
        private string _selectionDisplayName;

        public string AssemblyName
        {
            get => _assemblyName;
            protected internal set => _assemblyName = value;
        }

        public string ClassName
        {
            get => _className;
            protected internal set => _className = value;
        }

        [Localizable(true)]
        public string Description
        {
            get => _description;
            protected internal set => _description = value;
        }

        [Localizable(true)]
        public string DisplayName
        {
            // Falls back to SelectionDisplayName only when no display name was set (null). An
            // empty string set here is returned as is and does not fall back, so a definition
            // given only a selection name still has a label.
            get => _displayName ?? _selectionDisplayName;
            protected internal set => _displayName = value;
        }

        public ReportId Id
        {
            get => _id;
            protected internal set => _id = value;
        }

        public bool IsIava
        {
            get => _isIava;
            protected internal set => _isIava = value;
        }

        public ReportCategory OperationType
        {
            get => _operationType;
            protected internal set => _operationType = value;
        }

        [Localizable(true)]
        public string SelectionDisplayName
        {
            get => _selectionDisplayName;
            protected internal set => _selectionDisplayName = value;
        }
    }
}
