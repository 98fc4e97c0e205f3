/*
 * A smart filter rule that can be copied and turned into a predicate over any reference type.
 */
using System;

namespace MELRERO.Data.Protect.SmartFilters
{
    public interface ISmartFilterRule
    {
        #region Methods

        ISmartFilterRule Clone();


        Func<T, bool> MakeFunction<T>()
            where T: class;

        #endregion
    } //End interface ISmartFilterRule
}
