/*
 * A tree of labelled name/value items that supplies tooltips and the option labels painted in a
 * grid cell. Nodes are built with the Add overloads. GetAll walks the whole tree, while
 * GetOptionsToDraw goes only as deep as each node's DrawData allows, so layout code can collapse
 * groups or abbreviate values by changing DrawData and enumerating again.
 */
using System.Collections.Generic;
using System;

namespace AMConsole.Utilities
{
    internal class Infolink
    {
        #region Protected internal Constructors

        /// <summary>
        /// Draw data is built here from IsGroup, which is still false; a group flag set later takes
        /// effect at the next ResetDrawData, which SizeDownToFit calls before every layout.
        /// </summary>
        internal Infolink() { ResetDrawData(); }

        #endregion

        #region Protected internal Properties
        /// <summary>
        /// Per-paint layout state: the cell painter fills in X and Width, AbbreviateValueLevel
        /// selects how ToString shortens the value, and DrawChildrenInsteadOfThis decides whether
        /// GetOptionsToDraw descends into the children.
        /// </summary>
        internal class DrawInfo
        {
            internal int AbbreviateValueLevel { get; set; }

            internal bool DrawChildrenInsteadOfThis { get; set; }

            internal int Right { get { return X + Width; } }

            internal bool UnderMouse { get; set; }

            internal int Width { get; set; }

            internal int X { get; set; }
        }

        internal string AbbreviatedName { get; set; }

        internal List<Infolink> Children { get; set; }

        internal RuleItemDialogTab DialogTab { get; set; }

        internal DrawInfo DrawData { get; private set; }

        internal bool ForToolTipOnly { get; set; }

        internal bool IsGroup { get; set; }

        internal bool IsRoot { get; set; }

        internal string LongName { get; set; }

        internal string Name { get; set; }

        internal InfolinkType Type { get; set; }

        internal string Value { get; set; }

        #endregion

        #region Private Properties

        private bool HasChildren { get { return Children != null && Children.Count > 0; } }

        #endregion

        #region Public Overrides

        /// <summary>
        /// A leaf that is not the root gives "LongName: Value", using Name when LongName is empty
        /// and leaving out the value when it is empty. A node with children joins its children's
        /// tooltips with newlines, and a root leaf gives an empty string.
        /// </summary>
        public string GetTooltip()
        {
            string retval = string.Empty;
            if (!HasChildren)
            {
                if (!IsRoot)
                {
                    retval += !string.IsNullOrEmpty(LongName) ? LongName : Name;
                    if (!string.IsNullOrEmpty(Value)) retval += ": " + Value;
                }
            }
            else
            {
                foreach (Infolink info in Children)
                {
                    if (!string.IsNullOrEmpty(retval)) retval += Environment.NewLine;
                    retval += info.GetTooltip();
                }
            }
            
            return retval;
        }

        public override string ToString()
        {
            string retval = Name;
            // Level 3 or a blank value gives the name alone; level 0 keeps the full value.
            if (DrawData.AbbreviateValueLevel != 3 && !string.IsNullOrWhiteSpace(Value))
            {
                string copyOfValue = Value;
                if (DrawData.AbbreviateValueLevel != 0)
                {
                    if (DrawData.AbbreviateValueLevel == 1)
                    {
                        // Level 1 keeps the first word, so "Alpha Beta Gamma" becomes "Alpha...",
                        // while a single word is left whole.
                        string[] words = copyOfValue.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length >= 2)
                        {
                            copyOfValue = words[0] + "...";
                        }
                    }
                    else if (DrawData.AbbreviateValueLevel == 2)
                    {
                        // Level 2 cuts values longer than 7 characters to four, so "12345678"
                        // becomes "1234..." and "1234567" stays as it is.
                        if (copyOfValue.Length > 7)
                        {
                            copyOfValue = copyOfValue.Substring(0, 4) + "...";
                        }
                    }
                }
                return retval + ": " + copyOfValue;
            }
            return retval;
        }

        #endregion

        #region Protected internal Methods

        internal Infolink Add(string name, InfolinkType type, RuleItemDialogTab dialogTab = RuleItemDialogTab.Default)
        {
            // Builds a child with only a name; the long name, abbreviated name and value stay
            // null.
            return Add(null, name, null, null, type, dialogTab);
        }

        internal Infolink Add(string longName, string name, string short_name = null, string value = null, InfolinkType type = InfolinkType.Item, RuleItemDialogTab dialogTab = RuleItemDialogTab.Default)
        {
            return Add(new Infolink
            {
                LongName = longName,
                Name = name,
                AbbreviatedName = short_name,
                Value = value,
                Type = type,
                DialogTab = dialogTab
            });
        }

        internal Infolink Add(Infolink o)
        {
            // The child list is created on first use, so a node that has never had children added
            // has Children null.
            if (Children == null)
            {
                Children = new List<Infolink>();
            }
            Children.Add(o);
            return o;
        }

        internal void AddRange(IEnumerable<Infolink> options)
        {
            if (Children == null)
            {
                Children = new List<Infolink>();
            }
            Children.AddRange(options);
        }

        internal IEnumerable<Infolink> GetAll()
        {
            // Pre-order: the node itself comes first, then each child's subtree depth-first,
            // whatever the draw flags say.
            yield return this;
            if (Children != null)
            {
                foreach (Infolink child in Children)
                {
                    foreach (Infolink info in child.GetAll())
                    {
                        yield return info;
                    }
                }
            }
        }

        internal IEnumerable<Infolink> GetOptionsToDraw()
        {
            // A node marked to draw its children yields their drawable descendants, or nothing if
            // it has none; any other node yields only itself. The sequence is lazy, so each
            // enumeration sees the current flags.
            if (DrawData.DrawChildrenInsteadOfThis)
            {
                if (Children != null)
                {
                    foreach (Infolink child in Children)
                    {
                        foreach (Infolink info in child.GetOptionsToDraw())
                        {
                            yield return info;
                        }
                    }
                }
            }
            else
            {
                yield return this;
            }
        }

        internal bool IsSame(Infolink rhs)
        {
            // Compares content recursively and in child order, ignoring IsGroup, IsRoot,
            // ForToolTipOnly and draw data; rhs must not be null.
            if (LongName != rhs.LongName
                || Name != rhs.Name
                || AbbreviatedName != rhs.AbbreviatedName
                || Value != rhs.Value
                || Type != rhs.Type
                || DialogTab != rhs.DialogTab
                || HasChildren != rhs.HasChildren)
            {
                return false;
            }

            if (HasChildren)
            {
                if (Children.Count != rhs.Children.Count)
                {
                    return false;
                }
                for (int i = 0; i < Children.Count; i++)
                {
                    if (!Children[i].IsSame(rhs.Children[i]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        internal void RemoveAll(Predicate<Infolink> pred)
        {
            if (Children != null)
            {
                // Removes matching children at this level, then recurses only into the ones that
                // remain; the node it is called on is never removed.
                Children.RemoveAll(pred);
                foreach (Infolink child in Children)
                {
                    child.RemoveAll(pred);
                }
            }
        }

        internal void ResetDrawData()
        {
            var drawData = DrawData;
            DrawData = new DrawInfo();
            // UnderMouse carries over so hover highlighting survives a relayout; everything else,
            // including the abbreviation level, goes back to its default.
            DrawData.DrawChildrenInsteadOfThis = IsGroup;
            if (drawData != null)
            {
                DrawData.UnderMouse = drawData.UnderMouse;
            }
        }

        #endregion
    }
}
