/*
 * Holds the per-report data behind the grid that links reports to recipients. ReportItem describes
 * one report with settable category, description, id and name; it sorts by Name in logical string
 * order, but Equals and GetHashCode go by Id. ReportRecipient pairs a ReportItem with a Recipients
 * set and exposes the report Id plus the joined recipient names for display. Recipients keeps a
 * de-duplicated list of EmailRecipient values and rebuilds its formatted string after every
 * insertion or Clear, so the text matches the list from the first Add or Clear on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DevExpress.XtraGrid.Columns;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Emails;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Email
{
    public sealed class ReportItem : IComparable, IComparable<ReportItem>, IEquatable<ReportItem>
    {
        ReportCategory _category;
        string _description = string.Empty;
        ReportId _id;
        string _name = string.Empty;

        internal ReportCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }

        [Localizable(true)]
        internal string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        internal ReportId Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [Localizable(true)]
        internal string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The comparison operators all delegate to CompareTo once left is non-null, so ==, !=,
        /// &lt;, &gt;, &lt;= and &gt;= compare Name, not Id. Two items with the same name but
        /// different Ids are == yet not Equals.
        /// </summary>
        public static bool operator ==(ReportItem left, ReportItem right)
        {
            if (left is null)
            {
                return right is null;
            }

            return left.CompareTo(right) == 0;
        }

        public static bool operator >(ReportItem left, ReportItem right)
        {
            if (left is null)
            {
                return false;
            }

            return left.CompareTo(right) > 0;
        }

        public static bool operator !=(ReportItem left, ReportItem right)
        {
            if (left is null)
            {
                return !(right is null);
            }

            return left.CompareTo(right) != 0;
        }

        public static bool operator <(ReportItem left, ReportItem right)
        {
            if (left is null)
            {
                return right != null;
            }

            return left.CompareTo(right) < 0;
        }

        public static bool operator >=(ReportItem left, ReportItem right)
        {
            if (left is null)
            {
                return right is null;
            }

            return left.CompareTo(right) >= 0;
        }

        public static bool operator <=(ReportItem left, ReportItem right)
        {
            if (left is null)
            {
                return true;
            }

            return left.CompareTo(right) <= 0;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ReportItem);
        }

        /// <summary>
        /// Hashes on Id only, matching Equals(ReportItem), which compares Id alone.
        /// </summary>
        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        public override string ToString()
        {
            return _name;
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj as ReportItem);
        }

        /// <summary>
        /// A null other makes this item compare greater (returns 1). Otherwise names are ordered by
        /// LogicalStringComparer.Default, and that comparer, not ordinal text order, decides the
        /// sort of the report column.
        /// </summary>
        public int CompareTo(ReportItem other)
        {
            if (other == null)
            {
                return 1;
            }

            return LogicalStringComparer.Default.Compare(Name, other.Name);
        }

        /// <summary>
        /// Identity is the report Id. Two items with the same Id are equal whatever their names or
        /// descriptions, and items with equal names but different Ids are not.
        /// </summary>
        public bool Equals(ReportItem other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            return _id.Equals(other.Id);
        }
    }

    /// <summary>
    /// UniqueId returns the wrapped report's Id. ReportConfiguration keys its binding list by it
    /// and reselects a grid row through it.
    /// </summary>
    public sealed class ReportRecipient : IKeyedType<ReportId>
    {
        readonly Recipients _recipients;
        readonly ReportItem _reportItem;

        internal ReportRecipient(ReportItem reportItem, Recipients recipients)
        {
            Argument.NotNull(reportItem, nameof(reportItem));
            Argument.NotNull(recipients, nameof(recipients));

            _reportItem = reportItem;
            _recipients = recipients;
        }

        public Recipients Recipients
        {
            get { return _recipients; }
        }

        public string RecipientsFormatted
        {
            get { return _recipients.RecipientsFormatted; }
        }

        public ReportItem ReportItem
        {
            get { return _reportItem; }
        }

        public string ReportName
        {
            get { return _reportItem.Name; }
        }

        public override string ToString()
        {
            return _reportItem.Name;
        }

        public ReportId UniqueId
        {
            get { return _reportItem.Id; }
        }
    }

    public sealed class Recipients
    {
        readonly List<EmailRecipient> _members;

        /// <summary>
        /// Null until the first Add or Clear that changes state, so RecipientsFormatted and
        /// ToString return null for a freshly created set.
        /// </summary>
        string _formattedRecipients;

        internal Recipients()
        {
            _members = new List<EmailRecipient>();
        }

        public string RecipientsFormatted
        {
            get { return _formattedRecipients; }
        }

        public override string ToString()
        {
            return _formattedRecipients;
        }

        /// <summary>
        /// Ignores null and any member whose UniqueId is already present, and only a real insertion
        /// rebuilds the text. Example: adding a recipient with UniqueId 5, then another with
        /// UniqueId 5, keeps a single entry.
        /// </summary>
        internal void Add(EmailRecipient member)
        {
            if (member is null)
            {
                return;
            }

            var exists = _members.FirstOrDefault(m => m.UniqueId == member.UniqueId);

            if (exists is null)
            {
                _members.Add(member);
                UpdateFormatted();
            }
        }

        internal void Clear()
        {
            _members.Clear();
            UpdateFormatted();
        }

        /// <summary>
        /// Sorts by display name rather than by insertion order, so the text is the same whatever
        /// order members were added in.
        /// </summary>
        void UpdateFormatted()
        {
            _formattedRecipients = _members.Select(Map.GetEmailRecipientName).OrderBy(n => n, LogicalStringComparer.Default)
                                           .JoinNonNull(", ");
        }
    }
}
