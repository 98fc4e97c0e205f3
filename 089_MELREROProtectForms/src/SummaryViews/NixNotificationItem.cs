/*
 * Wraps a Notification as a grid row, exposing its Name and Summary for display and its Id as the
 * Guid key that IKeyedType requires. Create is passed as a method group to Select when rows are
 * built.
 */
using MELRERO.Core;
using MELRERO.Data.CatalogData.Nix;
using System;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed class NixNotificationItem : IKeyedType<Guid>
    {
        private readonly Notification _notification;

        private NixNotificationItem(Notification notification)
        {
            _notification = notification;
        }

        public string Name => _notification.Name;

        public string Summary => _notification.Summary;

        public Guid UniqueId => _notification.Id;

        #region - Factory -

        internal static NixNotificationItem Create(Notification notification)
        {
            return new NixNotificationItem(notification);
        }

        #endregion - Factory -
    }
}
