/*
 * Holds a named item with help text, an arbitrary tag and a DataItemType, and orders items by
 * name.
 */
using System;
using System.ComponentModel.Composition;
using ParseLibrary;
using ParseLibrary.Interfaces;
using ParseLibrary.Extensions;

namespace WorkflowLibrary
{
    public class DataItem : IComparable<DataItem>
    {
        public DataItem(string name, string helpText, object tag, DataItemType type)
        {
            Name = name;
            HelpText = helpText;
            Tag = tag;
            Type = type;
        }

        public string Name
        {
            get; set;
        }
        /// <summary>
        /// Wraps the name in braces, so a Name of "Total" gives "{Total}".
        /// </summary>
        public string CurlyName
        {
            get
            {
                return "{" + Name + "}";
            }
        }
        public string HelpText
        {
            get; set;
        }

        public DataItemType Type
        {
            get; set;
        }

        public object Tag
        {
            get; set;
        }

        /// <summary>
        /// Orders by Name with string.CompareTo, which compares using the current culture; it
        /// throws if other or this item's Name is null.
        /// </summary>
        int IComparable<DataItem>.CompareTo(DataItem other)
        {
            return this.Name.CompareTo(other.Name);
        }
    }
}
