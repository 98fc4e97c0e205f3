/*
 * Wraps one IavaItem so a form can list it, mark it for inclusion and tell listeners when that
 * mark changes. Bulletin, IavaId and KB read straight from the wrapped item. The key is built once
 * in the constructor from those same three values. Include is the only value the class changes
 * after construction.
 */
#region

using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.UI.Controllers;

#endregion

namespace MELRERO.Protect.Forms.Reports {
    [DebuggerDisplay( "IavaId = {IavaId}, Bulletin = {Bulletin}, KB = {KB}" )]
    public sealed class IavaViewItem : IKeyedType<string>, INotifyPropertyChanged {
        private readonly IavaItem _item;

        /// <summary>
        /// Built once from IavaId, BulletinId and KB, joined by commas with invariant culture; for
        /// example "X,MS1,123". Later changes to the wrapped item do not change it.
        /// </summary>
        private readonly string _uniqueId;

        private bool _include;

        public IavaViewItem( IavaItem item ) {
            Argument.NotNull( item, "item" );
            _item = item;

            // The argument check above runs before this format call reads the item's values.
            _uniqueId = string.Format(
                CultureInfo.InvariantCulture,
                "{0},{1},{2}",
                _item.IavaId,
                _item.BulletinId,
                _item.KB );
        }

        [SuppressMessage( "Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Model" )]
        public string Bulletin {
            get { return _item.BulletinId; }
        }

        [SuppressMessage( "Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Model" )]
        public string IavaId {
            get { return _item.IavaId; }
        }

        /// <summary>
        /// Returns the same composite key as UniqueId.
        /// </summary>
        public string Id {
            get { return UniqueId; }
        }

        public bool Include {
            get { return _include; }
            // PropertyChanged is raised on every set, even when the value does not change.
            set {
                _include = value;
                // CallerMemberName fills in "Include" as the property name here.
                OnPropertyChanged();
            }
        }

        public IavaItem Item {
            get { return _item; }
        }

        public string KB {
            get { return _item.KB; }
        }

        public string UniqueId {
            get { return _uniqueId; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged( [CallerMemberName] string propertyName = null ) {
            // The handler is read once, so a null handler raises nothing.
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
        }
    }
}
