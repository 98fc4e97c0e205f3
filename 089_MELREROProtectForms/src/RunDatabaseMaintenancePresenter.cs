/*
 * Listens for maintenance task messages for as long as it is subscribed and, on each one,
 * publishes a notification and asks the administration service to run either the AC event
 * maintenance or the general maintenance task. Subscription starts in the constructor and ends in
 * Dispose or StopListening. Errors meant for users are shown in a message box over the owner form;
 * any others are only traced.
 */
using System;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Messaging;
using MELRERO.Protect.Forms.Notifier;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms {
  internal sealed class RunDatabaseMaintenancePresenter : IListener<MaintenanceTaskMessage>, IDisposable {
    private readonly Form _owner;

    internal RunDatabaseMaintenancePresenter(Form owner) {
      _owner = owner;
      StateEventAggregator.Subscribe(this);
    }

    #region IDisposable Interface

    public void Dispose() {
      StopListening();
    }

    #endregion

    public void StopListening() {
      StateEventAggregator.Unsubscribe<MaintenanceTaskMessage>(this);
    }

    /// <summary>
    /// Being async void, this method cannot be awaited by the publisher, so exceptions from the
    /// service calls are caught below instead of being left to surface.
    /// </summary>
    public async void Receive(MaintenanceTaskMessage receivedEvent) {
      StateEventAggregator.Publish(NotificationFactory.CreateRunDatabaseMaintenanceTaskNotification());

      try {
        if (receivedEvent.RequestACEventMaintenance) {
          await AdministrationServiceController.RunACEventNowAsync().ConfigureAwait(false);
        } else {
          await AdministrationServiceController.RunNowAsync().ConfigureAwait(false);
        }
      }
      catch (Exception ex) {
        if (ex is UserViewableException) {
          // ConfigureAwait(false) above means this code may run on a thread-pool thread, so the
          // message box is shown on the owner's UI thread.
          if (_owner.InvokeRequired) {
            _owner.Invoke((MethodInvoker)(() => STMessageBox.ShowError(_owner, ex.Message, FormResources.DatabaseMaintenance)));
          } else {
            STMessageBox.ShowError(_owner, ex.Message, FormResources.DatabaseMaintenance);
          }
        } else {
          Trace.Out().Error(ex);
        }
      }
    } // End method Receive
  } // End class RunDatabaseMaintenancePresenter
} // End namespace MELRERO.Protect.Forms
