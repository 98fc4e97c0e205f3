/*
 * Wraps a ServicePackGroup so it can be listed and handled as a summary item. Id, Name and
 * UniqueId read straight through to the wrapped group. Delete, rename and save hand the group to
 * ServicePackGroupController, which does the repository work on a background task.
 */
using System;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.ServicePacks;

namespace MELRERO.UI.Controllers.Patches
{
    public sealed class ServicePackGroupItem : ISummary, IUserCreated, INamedEntity, IKeyedType<int>, IUserEntity
    {
        private readonly ServicePackGroup _group;
        private readonly string _legacyCreator;

        public ServicePackGroupItem(ServicePackGroup group)
        {
            Argument.NotNull(group, nameof(group));

            _group = group;
            // The creator text is computed once here, so a later change to the group's Owner does
            // not show in Creator.
            _legacyCreator = ControllerExtensions.TranslateOwnerForPresentation(_group.Owner);
        }

        public ServicePackGroup Group => _group;

        #region IKeyedType<int>

        public int Id => _group.Id;

        #endregion

        #region ISummary

        #region IUserEntity

        public string Creator => _legacyCreator;

        #endregion
		
        /// <summary>
        /// Only the new name and each product's selections are carried over, and nothing here
        /// stores the copy, so call its SaveAsync to persist it.
        /// </summary>
        public ServicePackGroupItem Copy(String newName)
        {
            ServicePackGroup newSpg = new ServicePackGroup(newName);

            foreach(ServicePackGroupProduct productPollicyItem in _group.Products)
            {
                newSpg.AddOrUpdateProduct(productPollicyItem.CatalogProductUid, productPollicyItem.SelectedServicePackName, productPollicyItem.SelectedServicePackOrdinal, productPollicyItem.UseLatest);
            }

            return new ServicePackGroupItem(newSpg);
        }

        /// <summary>
        /// If the group is new, the controller logs a warning and completes without deleting
        /// anything.
        /// </summary>
        public Task DeleteAsync()
        {
            return ServicePackGroupController.DeleteAsync(_group);
        }

        public Task RenameAsync(string newName)
        {
            // The name is changed in memory before the save starts, so it stays changed even if
            // the save fails.
            _group.Name = newName;
            return ServicePackGroupController.SaveAsync(_group);
        }

        public Task SaveAsync()
        {
            return ServicePackGroupController.SaveAsync(_group);
        }

        public int UniqueId => Id;

        public string Name => _group.Name;

        public SummaryType SummaryType => SummaryType.ServicePackGroup;

        #endregion
    }
}
