/*
 * Empty serializable message type that signals a configuration change.
 */
namespace MELRERO.Host.Configuration
{
    using System;
    using MELRERO.Core.Messaging;

    [Serializable]
    public sealed class ConfigurationChangedMessage : Message
    {
    }
}
