/*
 * Message that carries a cancellation operation's id and the machine items it covers. Both are set
 * by the internal constructor and exposed read-only.
 */
using System;
using System.Collections.Generic;

using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers.Deploy
{
    public sealed class CancelDeploymentOperationMessage : Message
    {
        #region Fields
        private readonly IReadOnlyList<CancelDeploymentMachineItem> _items;
        private readonly Guid _operationId;
        #endregion

        #region Ctors
        internal CancelDeploymentOperationMessage(Guid operationId, IReadOnlyList<CancelDeploymentMachineItem> items)
        {
            _operationId = operationId;
            // The list reference is stored as given, so whoever built it can still change its
            // contents.
            _items = items;
        }
        #endregion

        #region Public Properties
        public IReadOnlyList<CancelDeploymentMachineItem> Items
        {
            get { return _items; }
        }

        public Guid OperationId
        {
            get { return _operationId; }
        }
        #endregion
    }
}
