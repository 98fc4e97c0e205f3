/*
 * Immutable holder for one file path in the review-files list. The path is set once in the
 * constructor and exposed read-only through FileName, which the grid column binds to.
 */
namespace AM.Dialogs.Wizards
{
    public class ReviewFile
    {
        #region Constructor, Destructor

        public ReviewFile( string fileName )
        {
            this.fileName = fileName;
        }

        #endregion

        #region Propeties

        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        #endregion

        #region Member Variables

        private readonly string fileName;

        #endregion

    }
}
