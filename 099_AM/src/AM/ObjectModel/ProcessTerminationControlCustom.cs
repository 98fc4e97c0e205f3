/*
 * Rebuilds the control's Path and UseRegularExpression from its Process whenever UpdateKeyPath
 * runs. That happens on each SuspendKeyPathUpdate write or on a direct call. ManufactureInstance
 * resets a new object before returning it.
 */
using System;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;

namespace AM.ObjectModel
{
    public class ProcessTerminationControlCustom : ProcessTerminationControl
    {
        private bool _suspendKeyPathUpdate;

        protected ProcessTerminationControlCustom() : base()
        {
        }

        public static ProcessTerminationControl ManufactureInstance()
        {
            var instance = new ProcessTerminationControlCustom();
            instance.Reset();
            return instance;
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

            // A File process contributes its CommandLine and a Folder its ItemKey; any other type
            // leaves Path unchanged. A null Process throws when UseRegularExpression is read
            // below.
            if (Process is File)
                base.Path = ((File)Process).CommandLine;
            else if (Process is Folder)
                base.Path = ((Folder)Process).ItemKey;

            base.UseRegularExpression = Process.UseRegularExpression;
        }
    }
}
