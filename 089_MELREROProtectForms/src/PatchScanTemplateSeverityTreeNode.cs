/*
 * A tree node that stores a patch severity next to its display text, so code handling a node can
 * read back which severity it stands for.
 */
using System.Windows.Forms;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.Protect.Forms {
  internal sealed class PatchScanTemplateSeverityTreeNode : TreeNode {
    private readonly PatchSeverity _severity;

    internal PatchScanTemplateSeverityTreeNode(PatchSeverity severity, string nodeText) : base(nodeText, -1, -1) {
      _severity = severity;
    }

    internal PatchSeverity Severity {
      get { return _severity; }
    }
  } // End class PatchScanTemplateSeverityTreeNode  
} // End namespace MELRERO.Protect.Forms
