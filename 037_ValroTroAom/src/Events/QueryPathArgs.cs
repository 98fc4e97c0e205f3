/*
 * Event data for asking an object's path, created as a query-path event. The constructor leaves
 * CurrentPath unset, and Description adds nothing to the base text.
 */
using System;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class QueryPathArgs : AomEventArgsBase
    {

        public String CurrentPath;

        public QueryPathArgs(AomObjectBase theSource, String thePath, Boolean propagate)
        {
            this.Source = theSource;
            this.Path = thePath;
            this.Type = Action.OnQueryPath;
            this.Propagate = propagate;
        }

        public override string Description()
        {
            return "" + base.Description();
        }
    }
}
