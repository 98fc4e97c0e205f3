/*
 * Wraps an ExportType as a DevExpress checked list entry whose shown text is a caption fixed when
 * the entry is built.
 */
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Forms.Reports
{
    public sealed class ExportTypeItem : CheckedListBoxItem
    {
        readonly string _description;
        readonly ExportType _exportType;

        /// <summary>
        /// Internal, so only this assembly builds entries; neither value can change afterwards.
        /// </summary>
        internal ExportTypeItem([Localizable(true)] string description, ExportType exportType)
        {
            _description = description;
            _exportType = exportType;
        }

        public ExportType ExportType
        {
            get { return _exportType; }
        }

        public override string Description
        {
            get { return _description; }
        }
    }
}
