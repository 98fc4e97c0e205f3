/*
 * Serializable Message subclass that adds no fields, so an instance carries only base-class state.
 */
namespace MELRERO.Services.Interfaces.Console
{
    using System;
    using MELRERO.Core.Messaging;

    [Serializable]
    public sealed class CatalogDataChangedMessage : Message
    {
        public CatalogDataChangedMessage()
        {
        }
    }
}
