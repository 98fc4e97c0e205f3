using UIFramework.Interfaces;

namespace UIFramework.Controllers
{
    /// <summary>
    /// Defines the base controller to provide ribbon context 
    /// </summary>
    public abstract class ContextBaseController : BaseController
    {
        /// <summary>
        /// Protected initialization of the context base controller.
        /// </summary>
        protected ContextBaseController()
        {
        }

        /// <summary>
        /// Gets or sets the view context that supports this controller.
        /// </summary>
        public object ViewContext { get; set; }
    }
}
