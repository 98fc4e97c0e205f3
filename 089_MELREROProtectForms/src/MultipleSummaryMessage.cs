/*
 * Carries a list of summary ids together with the operation they belong to. Both are stored
 * exactly as passed, without copying or null checks, and exposed through getters only.
 */
using System.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms;

public sealed class MultipleSummaryMessage : Message
{
    private readonly Operation _operation;
    private readonly IReadOnlyList<int> _summaryIds;

    internal MultipleSummaryMessage(IReadOnlyList<int> summaryIds, Operation operation)
    {
        _summaryIds = summaryIds;
        _operation = operation;
    }

    internal Operation Operation => _operation;

    internal IReadOnlyList<int> SummaryIds => _summaryIds;
}
