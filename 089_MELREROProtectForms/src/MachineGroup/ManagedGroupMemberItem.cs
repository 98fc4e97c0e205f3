/*
 * Wraps a ManagedGroupMember as a grid row item and exposes its values as read-only properties for
 * binding. The administrative credential and email values are converted to SvgImage through
 * ToImage. Every property reads the wrapped member on each access, so changes to the member show
 * the next time the grid reads it.
 */
namespace MELRERO.Protect.Forms.MachineGroup
{
    using DevExpress.Utils.Svg;
    using MELRERO.BusinessObjects;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Machines;

    public sealed class ManagedGroupMemberItem : UniqueObject
    {
        private readonly ManagedGroupMember _member;

        public ManagedGroupMemberItem(ManagedGroupMember member)
        {
            // A null member is rejected here, so every property can dereference _member without a
            // check.
            Argument.NotNull(member, nameof(member));

            _member = member;
        }

        public SvgImage AdministrativeCredentialsImage => _member.AdministrativeCredentials.ToImage();

        public string AdministrativeCredentialsText => _member.AdministrativeCredentialsText;

        public UserCredential BrowseCredentials => _member.BrowseCredentials;

        public string BrowseCredentialsText => _member.BrowseCredentialsText;

        public DiscoveryFilterType Category => _member.Category;

        public string CategoryText => _member.CategoryText;

        public SvgImage EmailAssociatedImage => _member.EmailAssociatedImage.ToImage();

        public string EmailAssociatedText => _member.EmailAssociatedText;

        /// <summary>
        /// Kept as an ImageDescriptor; the grid converts it to an image when it draws the exclusion
        /// cells.
        /// </summary>
        public ImageDescriptor ExcludedImage => _member.ExcludedImage;

        public string ExcludedText => _member.ExcludedText;

        public bool IsExcludable => _member.IsExcludable;

        /// <summary>
        /// Exposes the wrapped member object itself, not a copy made here.
        /// </summary>
        public ManagedGroupMember Member => _member;

        public string Name => _member.Name;

        public string Note => _member.Note;

        public string OwningMachineGroupName => _member.OwningMachineGroupName;
    }
}
