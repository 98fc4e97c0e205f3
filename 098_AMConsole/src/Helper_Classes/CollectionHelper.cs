/*
 * Maps a rule or an application group, plus a list kind, to one of its file, folder or
 * signature-file collections, chosen by the type argument. T only selects the branch through
 * typeof comparisons and is never used to cast, so the caller must cast the returned object. Any
 * combination that is not matched falls through to null. This includes another list kind, another
 * T, or any other kind of collection object.
 */
using AM;

namespace AMConsole.Helper_Classes
{
    internal static class CollectionHelper
    {
        public static object Get<T>(object collection, Utilities.APItemListType listType)
        {
            // A Rule has three lists: accessible, prohibited and self-elevation. Each list holds
            // all three collection kinds, and listType picks the list.
            if (collection is Rule rule)
            {
                if (listType == Utilities.APItemListType.AccessibleItems)
                {
                    if (typeof(T) == typeof(FileCollection))
                    {
                        return rule.AccessibleFiles;
                    }

                    if (typeof(T) == typeof(FolderCollection))
                    {
                        return rule.AccessibleFolders;
                    }

                    if (typeof(T) == typeof(SignatureFileCollection))
                    {
                        return rule.AccessibleSignatures;
                    }
                }
                else if (listType == Utilities.APItemListType.ProhibitedItems)
                {
                    if (typeof(T) == typeof(FileCollection))
                    {
                        return rule.ProhibitedFiles;
                    }

                    if (typeof(T) == typeof(FolderCollection))
                    {
                        return rule.ProhibitedFolders;
                    }

                    if (typeof(T) == typeof(SignatureFileCollection))
                    {
                        return rule.ProhibitedSignatures;
                    }
                }
                else if (listType == Utilities.APItemListType.URMSelfElevationItems)
                {
                    if (typeof(T) == typeof(FileCollection))
                    {
                        // Reads through SelfElevationRules, so that property must be non-null here
                        // or the access throws NullReferenceException.
                        return rule.SelfElevationRules.SelfElevationFiles;
                    }

                    if (typeof(T) == typeof(FolderCollection))
                    {
                        return rule.SelfElevationRules.SelfElevationFolders;
                    }

                    if (typeof(T) == typeof(SignatureFileCollection))
                    {
                        return rule.SelfElevationRules.SelfElevationSignatures;
                    }
                }
            }
            else if (collection is ApplicationGroup appGroup)
            {
                // An application group has a single set of collections, so listType is not
                // consulted here; with T = FolderCollection this returns appGroup.Folders whatever
                // listType is.
                if (typeof(T) == typeof(FileCollection))
                {
                    return appGroup.Files;
                }

                if (typeof(T) == typeof(FolderCollection))
                {
                    return appGroup.Folders;
                }

                if (typeof(T) == typeof(SignatureFileCollection))
                {
                    return appGroup.SignatureFiles;
                }
            }

            return null;
        }
    }
}
