using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using UEM;

namespace EMConsole.ExpressionBuilder.Controllers
{
    /// <summary>
    /// Class responsible for the management of <see cref="ReusableConditionLibraryWrapper"/> instances.
    /// </summary>
    public class ReusableConditionLibraryHelper
    {
        /// <summary>
        /// Only Branch entries of the supplied collection are kept; other item types are dropped.
        /// </summary>
        private readonly List<Branch> _ReusableConditions;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reusableConditions"></param>
        public ReusableConditionLibraryHelper(BranchCollection reusableConditions)
        {
            // The collection is copied once, so later changes to it are not seen by this helper.
            _ReusableConditions = new List<Branch>(reusableConditions.OfType<Branch>());
        }

        /// <summary>
        /// Gets menu containing instances for all the enabled <see cref="ReusableConditionLibraryWrapper"/>
        /// </summary>
        /// <param name="barManager"></param>
        /// <param name="itemClickCallback"></param>
        /// <returns></returns>
        public BarItem[] BuildMenu(BarManager barManager, ItemClickEventHandler itemClickCallback)
        {
            // Disabled conditions are left out of the menu by the builder.
            return ReusableConditionMenuBuilder.BuildMenu(_ReusableConditions, barManager, itemClickCallback);
        }

        /// <summary>
        /// Attempts to get enabled state of <see cref="ReusableConditionLibraryWrapper"/> by locating
        /// reusable condition with given ID
        /// </summary>
        /// <param name="reusableConditionId"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        public bool TryGetEnabledState(string reusableConditionId, out bool enabled)
        {
            // On failure the out value stays false and the method returns false.
            enabled = false;
            Branch branch;
            if (TryGetReusableCondition(reusableConditionId, out branch))
            {
                enabled = branch.Enabled;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Attempts to get name of <see cref="ReusableConditionLibraryWrapper"/> by locating
        /// reusable condition with given ID
        /// </summary>
        /// <param name="reusableConditionId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool TryGetName(string reusableConditionId, out string name)
        {
            // On failure the name is the empty string, not null.
            name = string.Empty;
            Branch branch;
            if (TryGetReusableCondition(reusableConditionId, out branch))
            {
                name = branch.Name;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Attempts to get stop if fail state of <see cref="ReusableConditionLibraryWrapper"/> by locating
        /// reusable condition with given ID
        /// </summary>
        /// <param name="reusableConditionId"></param>
        /// <param name="stopIfFail"></param>
        /// <returns></returns>
        public bool TryGetStopIfFailState(string reusableConditionId, out bool stopIfFail)
        {
            stopIfFail = false;
            Branch branch;
            if (TryGetReusableCondition(reusableConditionId, out branch))
            {
                stopIfFail = branch.StopOnFail;
                return true;
            }
            return false;
        }

        private bool TryGetReusableCondition(string reusableConditionId, out Branch reusableCondition)
        {
            reusableCondition = null;

            try
            {
                // SingleOrDefault throws when two conditions share an ID; the catch turns that
                // into a failed lookup. A null LinkID also ends up there.
                reusableCondition = _ReusableConditions.SingleOrDefault(branch => branch.LinkID.Equals(reusableConditionId,
                    StringComparison.CurrentCultureIgnoreCase));
                return reusableCondition != null;
            }
            catch
            {
                return false;
            }
        }
    }
}
