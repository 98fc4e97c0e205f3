/*
 * Writes to ServiceDisplayName, ServiceName or SuspendKeyPathUpdate run UpdateKeyPath, which
 * rebuilds Path from both trimmed names unless suspended. ManufactureInstance resets a new object
 * before returning it.
 */
using System;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;

namespace AM.ObjectModel
{
    /// <summary>
    /// Bravitor service control whose Path is "display name; service name".
    /// </summary>
    public class BravitorServiceControlCustom : Bravitor.AM.ServiceControl
    {
        private bool _suspendKeyPathUpdate;

        protected BravitorServiceControlCustom() : base()
        {
        }

        public static Bravitor.AM.ServiceControl ManufactureInstance()
        {
            var instance = new BravitorServiceControlCustom();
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
                // Trimming before the rebuild keeps stray spaces out of both the stored name and
                // Path. A null value throws from Trim.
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
            // Path is left alone while suspended, so it can lag behind the names until the flag is
            // cleared.
            if (_suspendKeyPathUpdate)
                return;

            // Example: "Print Spooler" and "Spooler" give "Print Spooler; Spooler". A null name
            // formats as empty text, as in "Print Spooler; ".
            base.Path = String.Format("{0}; {1}", ServiceDisplayName, ServiceName);
        }
    }
}
