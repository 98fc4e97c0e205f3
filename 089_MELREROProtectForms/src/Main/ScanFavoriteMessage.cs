/*
 * Carries one favorite to scan, either as a summary or as full details; each constructor fills
 * exactly one of the two fields and leaves the other null, so a receiver must check which property
 * is set.
 */
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Favorites;

namespace MELRERO.Protect.Forms.Main
{
    public sealed class ScanFavoriteMessage : Message
    {
        private readonly FavoriteDetails _favorite;
        private readonly FavoriteSummary _summary;

        public ScanFavoriteMessage(FavoriteSummary summary)
        {
            _summary = summary;
        }

        public ScanFavoriteMessage(FavoriteDetails favorite)
        {
            _favorite = favorite;
        }

        public FavoriteDetails Favorite
        {
            get { return _favorite; }
        }

        public FavoriteSummary Summary
        {
            get { return _summary; }
        }
    }
}
