/*
 * Provides the abstract base for members of a managed machine group, where subclasses supply
 * credentials, category, exclusion, notes, email links and dirty tracking. The base supplies
 * identity and change notification. Identity is UniqueId, made from the name and category, and the
 * IEqualityComparer implementation compares it without regard to case, so any instance can serve
 * as the comparer for a set or dictionary of members.
 */
using JetBrains.Annotations;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MELRERO.UI.Controllers.Machines
{
    public abstract class ManagedGroupMember : IKeyedType<string>, IHasEmail, IMutable, IEqualityComparer<ManagedGroupMember>, INotifyPropertyChanged
    {
        public abstract UserCredential AdministrativeCredentials { get; }
        public abstract string AdministrativeCredentialsText { get; }
        public abstract UserCredential BrowseCredentials { get; }
        public abstract string BrowseCredentialsText { get; }
        public abstract DiscoveryFilterType Category { get; }
        public abstract string CategoryText { get; }
        public abstract ImageDescriptor EmailAssociatedImage { get; }
        public abstract string EmailAssociatedText { get; }
        public abstract ImageDescriptor ExcludedImage { get; }
        public abstract string ExcludedText { get; }
        public abstract bool HasBrowseCredentials { get; }
        public abstract bool HasCredentials { get; }

        public abstract bool IncludeChild { get; }

        public abstract bool IsExcludable { get; }
        public abstract bool IsExcluded { get; }
        public abstract string Name { get; }

        public abstract string Note { get; set; }
        public abstract string OwningMachineGroupName { get; }

        /// <summary>
        /// For example, name "Server01" with a category formatting as "Domain" gives "Server01
        /// Domain"; the same name under another category is a distinct member, while "SERVER01
        /// Domain" counts as equal.
        /// </summary>
        public virtual string UniqueId => $"{Name} {Category}";

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract void ClearAllEmail();

        /// <summary>
        /// Compares the two arguments, not this instance, which lets a member serve as a comparer
        /// for others.
        /// </summary>
        public bool Equals(ManagedGroupMember x, ManagedGroupMember y)
        {
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }

            if (x is null || y is null)
            {
                return false;
            }

            // Ordinal case-insensitive comparison matches the comparer used in GetHashCode, which
            // keeps equal members hashing alike as hashed collections require.
            return string.Equals(x.UniqueId, y.UniqueId, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(ManagedGroupMember obj)
        {
            // A null member is refused here, although Equals accepts nulls.
            Argument.NotNull(obj, nameof(obj));
            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.UniqueId);
        }

        public abstract void RemoveCredentials();

        public abstract void SetAdminCredentials(UserCredential credential);

        public abstract void SetBrowseCredentials(UserCredential credential);

        public abstract void SetExcluded();

        public abstract void SetIncluded();

        /// <summary>The names of the member properties whose changes are raised from outside their setters.</summary>
        protected static class PropertyNames
        {
            /// <summary>
            /// These names let subclasses raise change events from methods other than the property
            /// setters, where CallerMemberName would supply the calling method's name instead.
            /// </summary>
            internal const string Note = "Note";
            internal const string ExcludedText = "ExcludedText";
        }

        /// <summary>
        /// Called from a property setter, the compiler fills in that property's name; with no
        /// subscribers the null-conditional call does nothing.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected internal void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public abstract void AddEmailLink(int recipientId, int reportId);

        public abstract IEnumerable<IEmailLink> EmailLinks { get; }

        public abstract bool HasEmailLink(int recipientId, int reportId);

        public abstract void RemoveEmailLink(int recipientId, int reportId);
        
        /// <summary>
        /// Subclasses decide what counts as an unsaved change.
        /// </summary>
        public abstract bool IsDirty { get; }
    }
}
