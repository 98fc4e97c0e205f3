/*
 * Decides whether an action may be placed under an event type.
 */
using System;

namespace UEM.Helpers
{
    internal interface IReusableNodePlacementRule
    {
        Tuple<bool, string> Allow(Action action, EventType eventType);
    }
}
