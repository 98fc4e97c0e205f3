using System.Collections.Generic;
using ValroTro.Aom.Events;

namespace ValroTro.Aom.Transactions
{
    /// <summary>
    /// A <see cref="Stack&lt;AomEventArgsBase&gt;"/> of event arguments applied to an <see cref="AomObject"/>.
    /// </summary>
    public class HistoryStack : Stack<AomEventArgsBase>
    {
    }
}
