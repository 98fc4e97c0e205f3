namespace MELRERO.Data.SqlServer
{
    /// <summary>
    /// The table types of the product database that carry a selection of ids into a statement (the
    /// TypeName of a structured parameter).
    /// </summary>
    public static class SelectionTypeNames
    {
        /// <summary>One int column [Id]; the type of an <see cref="DbAccessLayer.IdCollection"/>.</summary>
        public const string IdSelection = "[dbo].[IdSelection]";

        /// <summary>One uniqueidentifier column [Uid]; the type of a <see cref="DbAccessLayer.UidCollection"/>.</summary>
        public const string UidSelection = "[dbo].[UidSelection]";

        /// <summary>One bigint column [Id]; the type of a <see cref="DbAccessLayer.LongIdCollection"/>.</summary>
        public const string LongIdSelection = "[dbo].[LongIdSelection]";
    }
}
