using System;
using System.Collections.Generic;
using System.Windows.Forms;

using UIFramework.Interfaces;
using UIFramework.Ribbons.Command;

namespace UIFramework.Controllers
{
    /// <summary>
    /// Represents a base controller class.
    /// </summary>
    public abstract class BaseController : IMenuHandler, IDisposable
    {
        #region Instance fields

        /// <summary>
        /// Contains a set of the command handlers to manage ribbon commands.
        /// </summary>
        protected CommandSet commandSet;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseController"/> class.
        /// </summary>
        protected BaseController()
        {
            // Wire up ribbon commands to the handler action methods
            WireRibbon();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers the controller with the ribbon event handler actions
        /// </summary>
        public abstract void WireRibbon();


        /// <summary>
        /// Gets a list of the ribbon identifiers that are registered with this context
        /// </summary>
        public List<string> Ribbons { get; } = new List<string>();

        /// <summary>
        /// Gets or sets the name of the active ribbon page that is displayed
        /// </summary>
        public string ActiveRibbonPage { get; set; } = string.Empty;

        #endregion

        #region IDisposable Members

        /// <summary>
        /// This method does the correct clean up
        /// </summary>
        public void Dispose()
        {
            // Runs the virtual Dispose so derived controllers release their resources; suppressing
            // finalization is harmless because no finalizer is declared.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IMenuHandler

        /// <summary>
        /// Gets the command set containing command handler action methods.
        /// </summary>
        public CommandSet MenuHandlers => commandSet;

        #endregion
        
        /// <summary>
        /// Disposes this instance.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
