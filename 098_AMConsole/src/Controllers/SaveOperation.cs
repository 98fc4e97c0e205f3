using System.Windows.Forms;
using AM;
using AMConsole.Helper_Classes;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Executing an initial save operation.
    /// </summary>
    public class SaveOperation : DisposableObject
    {
        // The main controller; whether we did it or not
        private readonly AMMainViewController mainController;
        /// <summary>
        /// Once the flag is set it is never cleared, so a new SaveOperation is needed to run the
        /// check again.
        /// </summary>
        private bool donePreSave;
        private bool preSaveResult;

        /// <summary>
        /// Constructor
        /// </summary>
        public SaveOperation(AMMainViewController controller)
        {
            mainController = controller;
        }

        /// <summary>
        /// Pre-Save the configuration
        /// </summary>
        public bool PreSave()
        {
            // Do we need to save it as it would currently be?
            if (!donePreSave)
            {
                // Yes
                donePreSave = true;
                // The main controller's pre-save runs at most once per operation. Later calls
                // return the cached result, even if the first call returned false.
                preSaveResult = mainController.DoPreSave();
            }

            // Present the result
            return preSaveResult;
        }

        /// <summary>
        /// Dispose release managed resources.
        /// </summary>
        protected override void DisposeManaged()
        {
            // Belt and braces conventions
            try
            {
            }
            finally
            {
                // Let our base type do the rest
                base.DisposeManaged();
            }
        }
    }
}
