/*
 * Links each patch to its Notification objects. Bind indexes the notification list by Guid Id,
 * resolves each patch's NotificationIds against that index, and stores the result in a lookup
 * keyed by patch Id, keeping the full list alongside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Data.CatalogData.Nix
{
    internal sealed class NotificationCatalog
    {
        private readonly ILookup<Guid, Notification> _notificationByPatchId;
        private readonly IReadOnlyList<Notification> _notifications;

        private NotificationCatalog(IReadOnlyList<Notification> notifications, ILookup<Guid, Notification> notificationByPatchId)
        {
            _notifications = notifications;
            _notificationByPatchId = notificationByPatchId;
        }

        internal ILookup<Guid, Notification> NotificationByPatchId => _notificationByPatchId;

        internal IReadOnlyList<Notification> Notifications => _notifications;

        internal static NotificationCatalog Bind(
            IReadOnlyList<Notification> notifications,
            IEnumerable<NixPatch> patches)
        {
            // ToDictionary throws when two notifications share an Id, so duplicates in
            // notifications.xml make the whole bind fail.
            var notificationsByNotificationId = notifications.ToDictionary(notification => notification.Id);
            Notification GetNotification(Guid notificationId)
            {
                if (notificationsByNotificationId.TryGetValue(notificationId, out var notification))
                {
                    return notification;
                }

                // An id with no matching notification is logged and yields null, which the Where
                // below drops, so that patch simply lists fewer notifications.
                Trace.Out().Error("Unknown notification id found: {0}.", notificationId);
                return null;
            }

            var notificationByPatchId = new EditableLookup<Guid, Notification>();
            foreach (var patch in patches)
            {
                var patchNotifications = patch.NotificationIds.Select(GetNotification).Where(n => n != null);
                notificationByPatchId.AddRange(patch.Id, patchNotifications);
            }

            return new NotificationCatalog(notifications, notificationByPatchId);
        }
    }
}
