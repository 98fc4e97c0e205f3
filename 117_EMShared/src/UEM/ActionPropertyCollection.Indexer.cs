namespace UEM
{
    public partial class ActionPropertyCollection
    {
        /// <summary>
        /// The property of the given name, as Item gives it: null when the action has none.
        /// </summary>
        public ActionProperty this[string name]
        {
            get { return Item(name); }
        }
    }
}
