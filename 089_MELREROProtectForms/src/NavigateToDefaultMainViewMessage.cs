/*
 * An empty message whose type alone tells subscribers what is asked.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
    public sealed class NavigateToDefaultMainViewMessage
        : Message
    {
    }
}
