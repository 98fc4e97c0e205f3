using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
namespace PlugInActions
{
    /// <summary>
    /// Object populated when doing a paste rule evaluation.
    /// </summary>
    public class PasteRuleEvaluationResult
    {
        private readonly IEnumerable<XElement> _affectedElements;
        private readonly String _errorMessage;
        private readonly bool _recoverable;
        private readonly bool _result;

        /// <summary>
        /// errorMessage defaults to empty and affectedElements to null. Callers must check
        /// AffectedElements for null before enumerating it.
        /// </summary>
        public PasteRuleEvaluationResult(bool result, 
            String errorMessage = "", 
            bool recoverable = false, 
            IEnumerable<XElement> affectedElements = null, 
            DragDropEffects dropEffect = DragDropEffects.None)
        {
            _result = result;
            _errorMessage = errorMessage;
            _recoverable = recoverable;
            _affectedElements = affectedElements;
            // Ensure that the drop effect is set to allow if drag/drop is to be permitted.
            if (dropEffect == DragDropEffects.None && result)
            {
                dropEffect = DragDropEffects.Copy;
            }
            
        }

        /// <summary>
        /// Allow action.
        /// </summary>
        /// <returns>Paste evaluation result object.</returns>
        public static IEnumerable<PasteRuleEvaluationResult> Allow()
        {
            // Wrapped in a one-item array so that rules return a sequence and several results can
            // be combined.
            return new PasteRuleEvaluationResult[] {new PasteRuleEvaluationResult(true)};
        }

        /// <summary>
        /// Generates disallow paste evaluation result object.
        /// </summary>
        /// <param name="error">Error message.</param>
        /// <param name="affectedElements">Affected elements.</param>
        /// <returns>Evaluation result object.</returns>
        public static IEnumerable<PasteRuleEvaluationResult> Disallow(String error, IEnumerable<XElement> affectedElements)
        {
            // Results from this helper are never recoverable.
            return new PasteRuleEvaluationResult[] {new PasteRuleEvaluationResult(false, error, affectedElements: affectedElements)};
        }

        public IEnumerable<XElement> AffectedElements
        {
            get
            {
                return _affectedElements;
            }
        }

        public String ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
        }

        public bool Recoverable
        {
            get
            {
                return _recoverable;
            }
        }

        public bool Result
        {
            get
            {
                return _result;
            }
        }

        /// <summary>
        /// Fix clipboard issue.
        /// </summary>
        /// <param name="clipboardContents">Clipboard contents.</param>
        public virtual void Fix(XDocument clipboardContents)
        {
            // The base class cannot repair any clipboard contents and always throws.
            throw new NotImplementedException ("The error is not fixable");
        }
    }
}
