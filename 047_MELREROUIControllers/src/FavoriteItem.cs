using System;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Favorites;
using MELRERO.BusinessObjects;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Represents a favorite list item in the Console.
    /// </summary>
    public sealed class FavoriteItem : UniqueObject, IUserEntity
    {
        /// <summary>
        /// Name and Creator read the summary live rather than caching copies.
        /// </summary>
        private readonly FavoriteSummary _favoriteSummary;

        /// <summary>
        /// Initializes a new instance of the <see cref="FavoriteItem"/> class.
        /// </summary>
        /// <param name="favorite">The favorite.</param>
        public FavoriteItem(FavoriteSummary favorite)
        {
            // A favorite summary is required; every property reads through it.
            Argument.NotNull(favorite, "favorite");

            _favoriteSummary = favorite;
        }

        /// <summary>
        /// Gets the favorite summary.
        /// </summary>
        public FavoriteSummary Summary
        {
            get { return _favoriteSummary; }
        }

        /// <summary>
        /// Gets the name of the favorite.
        /// </summary>
        /// <value>
        /// The name of the favorite.
        /// </value>
        public string Name
        {
            get { return _favoriteSummary.Name; }
        }

        /// <summary>
        /// Gets the favorite's creator.
        /// </summary>
        public string Creator
        {
            get { return _favoriteSummary.Creator; }
        }
    }
}
