/*
 * Pairs a display string with a manual report definition. Category and Description are read from
 * the definition, while the text is held here, can be changed, and also serves as the item's key.
 */
using System.ComponentModel;
using System.Diagnostics;

using MELRERO.Core;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Forms.Reports {
    [DebuggerDisplay("{Definition}", Name = "{VisibleText}")]
    public sealed class ReportDefinitionItem : IKeyedType<string> {
        private readonly ManualReportDefinition _definition;

        private string _visibleText;

        public ReportDefinitionItem([Localizable(true)] string visibleText, ManualReportDefinition definition) {
            _visibleText = visibleText;
            _definition = definition;
        }

        /// <summary>
        /// Reads the definition's OperationType, so a null definition from the constructor makes
        /// this getter fail.
        /// </summary>
        public ReportCategory Category {
            get { return _definition.OperationType; }
        }

        public ManualReportDefinition Definition {
            get { return _definition; }
        }

        public string Description {
            get { return _definition.Description; }
        }

        [Localizable(true)]
        public string VisibleText {
            get { return _visibleText; }
            set { _visibleText = value; }
        }

        public override string ToString() {
            return _visibleText;
        }

        /// <summary>
        /// The key is the visible text itself, so setting VisibleText also changes UniqueId.
        /// </summary>
        public string UniqueId {
            get { return _visibleText; }
        }
    }

}
