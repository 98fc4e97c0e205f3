/*
 * Keeps an event log control's Path equal to its trimmed LogName. Writes to LogName or
 * SuspendKeyPathUpdate run UpdateKeyPath, which copies LogName into Path unless the flag is set.
 * ManufactureInstance resets a new object before returning it.
 */
using System;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;

namespace AM.ObjectModel
{
    public class EventlogControlCustom : EventlogControl
    {
        private bool _suspendKeyPathUpdate;

        protected EventlogControlCustom() : base()
        {
        }

        public static EventlogControl ManufactureInstance()
        {
            var instance = new EventlogControlCustom();
            instance.Reset();
            return instance;
        }

        [AomXmlAttributeAttribute]
        public override String LogName
        {
            get
            {
                return base.LogName;
            }
            set
            {
                // A null value throws from Trim before anything is stored.
                base.LogName = value.Trim();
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
            // While suspended, LogName still changes but Path keeps its last value until the flag
            // is cleared.
            if (_suspendKeyPathUpdate)
                return;

            base.Path = base.LogName;
        }
    }
}
