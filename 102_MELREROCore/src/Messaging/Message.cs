namespace MELRERO.Core.Messaging {
    using System;

    /// <summary>
    /// Base of every message carried by an <see cref="IEventAggregator"/>.
    /// </summary>
    [Serializable]
    public abstract class Message {
    }
}
