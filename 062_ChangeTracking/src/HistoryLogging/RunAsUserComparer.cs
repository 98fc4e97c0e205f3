/*
 * Acts as the equality and statement strategy for RunAsUserItem, with identity given by
 * FriendlyName through ordinal string equality. For a single added or deleted item it builds an
 * Add or Delete statement from the friendly and user names. For a matched pair it returns a
 * UserNameModify statement when the user name changed and a PasswordModify statement when the
 * encrypted password changed, so the result holds zero, one or two entries.
 */
using System.Collections.Generic;
using UEM;

namespace ChangeTracking.HistoryLogging
{
    public class RunAsUserComparer : ICompareStrategy<RunAsUserItem>, IEqualityComparer<RunAsUserItem>
    {
        #region IEqualityComparer<RunAsUserItem> Members

        /// <summary>
        /// The new modifier hides the inherited static object.Equals(object, object), which has the
        /// same parameter count.
        /// </summary>
        public new bool Equals(RunAsUserItem x, RunAsUserItem y)
        {
            return x.FriendlyName == y.FriendlyName;
        }

        public int GetHashCode(RunAsUserItem obj)
        {
            // Based on FriendlyName, so hash-based LINQ operators group items that Equals calls equal.
            return obj.FriendlyName == null ? 0 : obj.FriendlyName.GetHashCode();
        }

        #endregion

        #region ICompareStrategy<RunAsUserItem> Members

        public string CreateAffectedObjectChangeSet(RunAsUserItem affectedObject, Operation operation)
        {
            var changeSet = new List<ChangeSet>
                            {
                                new ChangeSet {Name = "FriendlyName", NewValue = affectedObject.FriendlyName},
                                new ChangeSet {Name = "UserName", NewValue = affectedObject.Username}
                            };

            // Any operation other than ValueDeleted is logged as Add.
            return LogStatementManager.GetStatement("RunAsUser", operation == Operation.ValueDeleted ? HistoryStatement.Delete : HistoryStatement.Add, changeSet);
        }

        public IEnumerable<string> CreateAffectedObjectChangeSet(RunAsUserItem oldObject, RunAsUserItem newObject)
        {
            var returnStatement = new List<string>();
            // Pairs already share a FriendlyName, so only the user name carries an old value; the
            // same list feeds both statements.
            var changeSet = new List<ChangeSet>
                            {
                                new ChangeSet {Name = "FriendlyName", NewValue = newObject.FriendlyName},
                                new ChangeSet
                                {
                                    Name = "UserName",
                                    NewValue = newObject.Username,
                                    OldValue = oldObject.Username
                                }
                            };
            if (oldObject.Username != newObject.Username)
            {
                returnStatement.Add(LogStatementManager.GetStatement("RunAsUser",
                    HistoryStatement.UserNameModify, changeSet));
            }

            // Only the encrypted values are compared, and no password text is placed in the change
            // set.
            if (oldObject.EncryptedPassword != newObject.EncryptedPassword)
            {
                returnStatement.Add(LogStatementManager.GetStatement("RunAsUser",
                    HistoryStatement.PasswordModify, changeSet));
            }
            return returnStatement;
        }
        #endregion
    }
}
