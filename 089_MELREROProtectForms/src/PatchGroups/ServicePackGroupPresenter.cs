/*
 * Backs the service pack group editor. CreateAsync loads the deployable products model before
 * calling the private constructor, so an instance always has a model. The presenter turns that
 * model into view items, and later saves the user's edited items back into the wrapped group.
 * Saving runs in a fixed order: every item must have a service pack chosen, the name must not
 * already be in use, and the user may cancel when related policies exist. Only after those checks
 * are the choices merged into the group and persisted. AddUpdateOrRemove does the merge one view
 * item at a time, changing the same group object that Group exposes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using ServicePackGroup = MELRERO.Data.Protect.ServicePacks.ServicePackGroup;

namespace MELRERO.Protect.Forms.PatchGroups
{
    public sealed class ServicePackGroupPresenter
    {
        /// <summary>
        /// Never null, because the constructor replaces a null argument with a newly built group,
        /// so reads of Group, Id and IsNew need no null checks.
        /// </summary>
        private readonly ServicePackGroup _group;
        private readonly ServicePackGroupModel _model;

        private ServicePackGroupPresenter(ServicePackGroup group, ServicePackGroupModel model)
        {
            Argument.NotNull(model, "model");

            _group = group ?? new ServicePackGroup(string.Empty);
            _model = model;
        }

        internal ServicePackGroup Group
        {
            get { return _group; }
        }

        /// <summary>
        /// Makes one view item per group that the model returns, in the model's order, and builds
        /// new items on each call.
        /// </summary>
        internal ServicePackGroupViewItem[] BuildServicePackGroupItems()
        {
            return _model.GetDeployableServicePackGroups()
                        .Select(group => new ServicePackGroupViewItem(group))
                        .ToArray();
        }

        internal static async Task<ServicePackGroupPresenter> CreateAsync(ServicePackGroup group)
        {
            // ConfigureAwait(false) lets the rest of this method run off the caller's context,
            // which works here because the constructor touches no controls.
            ServicePackGroupModel model = await CatalogDataController.SelectAllProductsWithDeployableServicePacksAsync(StateEventAggregator.Default)
                                                        .ConfigureAwait(false);
            return new ServicePackGroupPresenter(group, model);
        }

        internal Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync()
        {
            return ServicePackGroupController.FindRelatedPoliciesAsync(_group.Id);
        }

        /// <summary>
        /// These static tests look only at the item's FamilyId and read no presenter state.
        /// </summary>
        internal static bool IsOfficeSP(ServicePackGroupViewItem item)
        {
            return item.FamilyId == 117 || item.FamilyId == 118;
        }

        internal static bool IsOperatingSystemSP(ServicePackGroupViewItem item)
        {
            return item.FamilyId == 165;
        }


        internal static bool IsSqlServerSP(ServicePackGroupViewItem item)
        {
            return item.FamilyId == 145;
        }

        internal async Task<bool> SaveGroupAsync(IWin32Window owner, string newGroupName, IReadOnlyList<ServicePackGroupViewItem> groupItems)
        {
            bool saveExecuted = false;
            var warningMessage = string.Empty;

            // Items with no service pack chosen block the save. They are sorted by product name
            // with LogicalStringComparer so the error message lists them in that order.
            var productsToCheck = groupItems.Where(gi => string.IsNullOrEmpty(gi.SelectedServicePack))
                                                    .OrderBy(p => p.ProductName, LogicalStringComparer.Default).ToArray();

            if(productsToCheck.AnyFast())
            {
                var builder = new StringBuilder();
                builder.AppendLine(FormResources.ProductLevelGroupErrors);
                foreach (var product in productsToCheck)
                {
                    builder.AppendFormat(CultureInfo.CurrentCulture, "    {0}", product.ProductName).AppendLine();
                }
                // Returning here means no database check runs and the group is left unchanged.
                Errors.Display(owner, builder.ToString(), FormResources.ProductLevelGroup);
                return false;
            }

            // A new group passes null, and an existing group passes its own id, together with the
            // name, to the in-use check.
            int? id = null;
            if(!_group.IsNew)
            {
                id = _group.Id;
            }

            // The trimmed name, after Chop(250), is both checked here and later assigned to the
            // group, so the check covers the exact value that is stored.
            var nameCutToMaxDbLength = newGroupName.Trim().Chop(250);
            // ConfigureAwait(true) here and below keeps each continuation on the caller's context,
            // since later steps show dialogs against owner and use a wait cursor.
            var alreadyInUse = await ServicePackGroupController.IsNameInUseAsync(nameCutToMaxDbLength, id)
                                                           .ConfigureAwait(true);
            if (alreadyInUse)
            {
                warningMessage = string.Format(CultureInfo.CurrentCulture, FormResources.YouCannotReuseSPGroupName_1, nameCutToMaxDbLength);
                string escapedMessage = warningMessage.EscapeAmpersand();
                STMessageBox.ShowError(owner, escapedMessage, FormResources.Save);
                return false;
            }

            if(string.IsNullOrEmpty(warningMessage))
            {
                PolicyComponentSaveOption policyComponentResult = PolicyComponentSaveOption.None;
                IReadOnlyList<Policy> affectedPolicies = await ServicePackGroupController.FindRelatedPoliciesAsync(_group.Id)
                                                                                         .ConfigureAwait(true);
                // The prompt appears only when at least one policy is related. Otherwise the
                // option stays None and is still passed to Notify after saving.
                if(affectedPolicies.Count > 0)
                {
                    policyComponentResult = UserPrompt.PolicyEntitySaveDecision(owner, FormResources.ProductLevelGroup, 
                                                            PropertiesController.GetApplicationName(), affectedPolicies);
                    if(policyComponentResult == PolicyComponentSaveOption.Cancel)
                    {
                        // Cancel returns before any change is made to _group.
                        return false;
                    }
                }

                // The wait cursor is disposed on every exit from this block, including the early
                // return when the save does not go through.
                using (new WaitCursor())
                {
                    // apply selections to existing group
                    _group.Name = nameCutToMaxDbLength;
                    foreach (var groupItem in groupItems)
                    {
                        // Only the first group product whose CatalogProductUid equals the item's
                        // ProductUid decides between the add path and the update paths.
                        var existingGroupItem = _group.Products.FirstOrDefault(p => p.CatalogProductUid == groupItem.ProductUid);
                        AddUpdateOrRemove(groupItem, existingGroupItem);
                    }

                    // If TrySaveAsync reports failure, the method returns false, and the name and
                    // product changes already applied to _group stay in place.
                    if (!await MultiUserPresenter.TrySaveAsync(owner, () =>
                                                {
                                                      return ServicePackGroupController.SaveAsync(_group);

                                                }, FormResources.ProductLevelGroup, _group.Name)
                                             .ConfigureAwait(true))
                    {
                        return false;
                    }
                }
                saveExecuted = true;
                // Runs only after a successful save, passing the affected policies and the user's
                // choice, which is None when no policy was related.
                PolicyChangePresenter.Notify(affectedPolicies, policyComponentResult);
            }
            return saveExecuted;
        }

        /// <summary>
        /// Merges one view item into _group. With no existing product, only a non-excluded item
        /// adds entries. With an existing product, IsLatest is checked before IsExclude. For
        /// example, an item with both flags set is skipped when it is new, but is switched to
        /// latest when it already exists.
        /// </summary>
        private void AddUpdateOrRemove(ServicePackGroupViewItem viewItem, ServicePackGroupProduct existingGroupItem)
        {
            if (existingGroupItem == null)
            {
                // adding product to service pack group
                if (viewItem.IsExclude == false)
                {
                    // For a latest item, the ordinal is passed as null while
                    // SelectedServicePackName is still passed as it stands.
                    var isLatest = viewItem.IsLatest;
                    // a view item may stand for several catalog products (one per version),
                    // so a service pack group product is created for each of them
                    foreach (DeployableProduct product in viewItem.AssociatedProducts)
                    {
                        // if the product doesn't exist create a new product item for it
                        _group.AddOrUpdateProduct(product.ProductUid, viewItem.SelectedServicePackName,
                                                  isLatest == false ? viewItem.SelectedServicePackOrdinal : (byte?)null,
                                                  isLatest);
                    }
                }
            }
            else
            {
                // updating existing service pack group
                if (viewItem.IsLatest)
                {
                    // The matched group product is reset in place, and each associated product is
                    // then written through AddOrUpdateProduct with the same latest values.
                    existingGroupItem.SelectedServicePackName = string.Empty;
                    existingGroupItem.SelectedServicePackOrdinal = null;
                    existingGroupItem.UseLatest = true;
                    foreach (DeployableProduct product in viewItem.AssociatedProducts)
                    {
                        _group.AddOrUpdateProduct(product.ProductUid, string.Empty, (byte?)null, true);
                    }
                }
                else if (viewItem.IsExclude)
                {
                    // if the product exists and is to be excluded, remove from list
                    foreach (DeployableProduct product in viewItem.AssociatedProducts)
                    {
                        // Removal goes by each associated product uid, not only the uid that was
                        // used to find the existing entry.
                        _group.RemoveProduct(product.ProductUid);
                    }
                }
                else
                {
                    // if the product exists and is not excluded add or update existing group
                    foreach (DeployableProduct product in viewItem.AssociatedProducts)
                    {
                        _group.AddOrUpdateProduct(product.ProductUid, viewItem.SelectedServicePackName,
                                                  viewItem.SelectedServicePackOrdinal, false);
                    }
                }
            }
        }
    }
}
