/*
 * Keeps Path equal to the trimmed display name and service name joined by "; ". Writes to either
 * name or to SuspendKeyPathUpdate call UpdateKeyPath. That method leaves Path alone while
 * suspended or while a transaction rollback is running. ManufactureInstance resets a new object
 * before returning it.
 */
using System;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;

namespace AM.ObjectModel
{
    public class ServiceControlCustom : ServiceControl
    {
        private bool _suspendKeyPathUpdate;

        protected ServiceControlCustom() : base()
        {
        }

        public static ServiceControl ManufactureInstance()
        {
            var instance = new ServiceControlCustom();
            instance.Reset();
            return instance;
        }

        [AomXmlAttributeAttribute]
        public override String ServiceDisplayName
        {
            get
            {
                return base.ServiceDisplayName;
            }
            set
            {
                // A null value throws from Trim before anything is stored.
                base.ServiceDisplayName = value.Trim();
                UpdateKeyPath();
            }
        }

        [AomXmlAttributeAttribute]
        public override String ServiceName
        {
            get
            {
                return base.ServiceName;
            }
            set
            {
                base.ServiceName = value.Trim();
                UpdateKeyPath();
            }
        }

        public Boolean SuspendKeyPathUpdate
        {
            get { return _suspendKeyPathUpdate; }
            set
            {
                _suspendKeyPathUpdate = value;
                UpdateKeyPath();
            }
        }

        public void UpdateKeyPath()
        {
            if (_suspendKeyPathUpdate)
                return;

            // Rollback is in process, ignore attribute changed event
            if (TransactionManager != null && TransactionManager.IsInRollback)
                return;

            // Example: "Print Spooler" and "Spooler" give "Print Spooler; Spooler". A name written
            // during rollback is stored, but Path is not rebuilt from it.
            base.Path = String.Format("{0}; {1}", ServiceDisplayName, ServiceName);
        }
    }
}
