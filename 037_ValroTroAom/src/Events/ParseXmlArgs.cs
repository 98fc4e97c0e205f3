/*
 * Event data for a parse-XML operation, created as a before-parse-XML event with SourceType set to
 * None and SourceString unset. Both fields stay writable after construction.
 */
using System;
using System.IO;


namespace ValroTro.Aom.Events
{
    [Serializable]
    public class ParseXmlArgs : AomEventArgsBase
    {
        public ParseXmlSourceType SourceType;
        public string SourceString;

        public ParseXmlArgs(AomObjectBase theSource, String thePath, Boolean propagate)
        {
            this.Source = theSource;
            this.Path = thePath;
            this.Propagate = propagate;
            this.Type = Action.OnBeforeParseXml;
            this.SourceType = ParseXmlSourceType.None;
        }
    }
}
