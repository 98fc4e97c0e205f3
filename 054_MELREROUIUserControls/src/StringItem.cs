/*
 * Wraps one immutable string as a UniqueObject, used as a StringColumnGrid row.
 */
using MELRERO.BusinessObjects;

namespace MELRERO.UI.UserControls
{
    public sealed class StringItem : UniqueObject
    {
        public StringItem(string item)
        {
            Item = item;
        }
        public string Item { get; }
    }
}
