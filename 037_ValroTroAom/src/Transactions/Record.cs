/*
 * Holds one undo/redo entry: the stack of events it covers, an identifier, its owning manager and
 * the event that started it, and produces a readable description on demand. Reading Description
 * when no text is set runs DetermineUndoRedoDescription to turn the initiating event into a verb,
 * entity and context. It then passes those to the manager's OnTranslateUndoRedoDescription hook,
 * and if the hook supplies no text it fills the verb's format string itself. The result is cached
 * in m_description until null or an empty string is assigned. MakeEntitySensible and Pluralize
 * turn schema names into display text.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom.Transactions.UndoRedo;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using Action = ValroTro.Aom.Events.Action;

namespace ValroTro.Aom.Transactions
{
    [Serializable()]
    public class Record
    {
        protected internal string UserSpecifiedDescription;
        protected string m_description;
        /// <summary>
        /// The verb, format string, entity and context fields are overwritten by each
        /// DetermineUndoRedoDescription call and then copied into the translation event args; they
        /// hold nothing useful until a description has first been built.
        /// </summary>
        protected Verbs Verb;
        protected string VerbAsString;
        protected string FormatString;
        protected string Entity;
        protected string PrettifiedEntity;
        protected string EntityContext;
        protected string PrettifiedEntityContext;
        protected string EntityAsPlural;
        /// <summary>
        /// Set at construction from GUID.CreateGUIDStringFromString and replaceable through
        /// RecordIdentifier.
        /// </summary>
        protected string m_RecordIdentifier;

        public string Path;
        public HistoryStack Events;
        public Object Tag;
        public string MostCommonPath;
        public string MostCommonOriginalPath;
        /// <summary>
        /// Never null: the constructor rejects null, and the Description getter calls into it to
        /// translate the text.
        /// </summary>
        public readonly Manager TransactionManager;
        /// <summary>
        /// When null, the description is built with the Undefined verb; when set, its Type selects
        /// which event-args class DetermineUndoRedoDescription casts it to.
        /// </summary>
        internal AomEventArgsBase m_initiatingEvent;

        /// <exception cref="System.ArgumentNullException">
        /// mgr is null.
        /// </exception>
        public Record(Manager mgr)
            : base()
        {
            // Checked before anything else is assigned, since Description dereferences
            // TransactionManager.
            if (mgr == null)
                throw new ArgumentNullException("mgr");

            Events = new HistoryStack();

            // Set up record identifier
            string guidString = "";
            // The out parameter replaces the empty initial value; the record keeps whatever string
            // the call yields.
            GUID.CreateGUIDStringFromString("*", out guidString);
            m_RecordIdentifier = guidString;

            TransactionManager = mgr;
        }

        public string Description
        {
            // Rebuilds only when m_description is null or empty, so a description assigned through
            // the setter, or one already built, is returned as is.
            get
            {
                //
                // Possible user-defined
                //
                if (m_description == null || m_description.Length == 0)
                {
                    // Determine description
                    DetermineUndoRedoDescription();

                    // Hook in here for interested parties
                    TranslateUndoRedoDescriptionArgs e = new TranslateUndoRedoDescriptionArgs(Verb, this);
                    // The fallback formatting below reads these values back from e, so a handler
                    // can change the verb text, entity or format string without supplying a whole
                    // description.
                    e.Context = EntityContext;
                    e.Entity = Entity;
                    e.PrettifiedEntity = PrettifiedEntity; // prettified
                    e.EntityAsPlural = EntityAsPlural;
                    e.VerbAsString = VerbAsString;
                    e.FormatString = FormatString;
                    e.PrettifiedContext = PrettifiedEntityContext;

                    // Handlers may set e.Description; whatever it holds afterwards replaces
                    // m_description, including the MostCommonPath default that
                    // DetermineUndoRedoDescription stored there.
                    TransactionManager.OnTranslateUndoRedoDescription(e);
                    m_description = e.Description;

                    // undefined
                    if (m_description == null || m_description.Length == 0)
                    {
                        // Both branches pass the same seven arguments: {0} enum name of the verb,
                        // {1} verb text, {2} entity, {3} prettified entity, {4} plural, {5}
                        // context, {6} prettified context. For example a format of "{1} {3}" with
                        // verb text Insert and prettified entity Order Line gives "Insert Order
                        // Line".
                        if (e.Context == null || e.Context.Length == 0)
                        {
                            m_description = string.Format(e.FormatString, new Object[] {
                                e.Verb.ToString(),
                                e.VerbAsString,
                                e.Entity,
                                e.PrettifiedEntity,
                                e.EntityAsPlural,
                                e.Context,
                                e.PrettifiedContext});
                        }
                        else
                        {
                            m_description = string.Format(e.FormatString, new Object[] {
                                e.Verb.ToString(),
                                e.VerbAsString,
                                e.Entity,
                                e.PrettifiedEntity,
                                e.EntityAsPlural,
                                e.Context,
                                e.PrettifiedContext});
                        }
                    }
                }

                return m_description;
            }
            set
            {
                // Null is stored as empty, which makes the next read rebuild the description
                // rather than return null.
                m_description = value;
                if (m_description == null)
                {
                    m_description = "";
                }
            }
        }

        /// <summary>
        /// Sets the verb, format string, entity and context fields from m_initiatingEvent, whose
        /// Type picks the args class to cast to; each cast assumes the event's Type matches its
        /// class. Plural, context and prettified context are reset to empty first, so values from a
        /// previous call are not carried into this one.
        /// </summary>
        protected void DetermineUndoRedoDescription()
        {
            // set up defaults
            m_description = MostCommonPath;
            EntityAsPlural = "";
            EntityContext = "";
            PrettifiedEntityContext = "";

            if (m_initiatingEvent != null)
            {
                AomEventArgsBase eArgs = m_initiatingEvent;

                Action a = eArgs.Type;
                switch (a)
                {
                    // The entity is the element class of the cleared source, given with its
                    // plural; no context is set.
                    case Action.OnAfterClear:
                        {
                            // set the verb
                            Verb = Verbs.Clear;
                            VerbAsString = AomResources.Clear;
                            FormatString = AomResources.ClearFormatString;

                            // get the lost of removed objects
                            ClearArgs e = (ClearArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(e.Source.AomSchemaDefinition, e.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            EntityAsPlural = Pluralize(Entity);
                        }
                        break;

                    case Action.OnAfterInsert:
                        {
                            // set the verb
                            Verb = Verbs.Insert;
                            VerbAsString = AomResources.Insert;
                            FormatString = AomResources.InsertFormatString;

                            // get the info
                            InsertArgs ev = (InsertArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            // The key of the inserted item becomes the context.
                            EntityContext = ev.KeyValue.ToString();
                        }
                        break;

                    case Action.OnAfterInsertCollection:
                        {
                            // set the verb
                            Verb = Verbs.InsertMultiple;
                            VerbAsString = AomResources.InsertMultiple;
                            FormatString = AomResources.InsertMultipleFormatString;

                            // get the info
                            InsertCollectionArgs ev = (InsertCollectionArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            EntityAsPlural = Pluralize(Entity);
                            // Context is the first index, widened to a range when more than one
                            // item came in: Index 3 with 4 new items gives "3-6", with 1 item just
                            // "3".
                            EntityContext = ev.Index.ToString();
                            if (ev.NewItems.Count > 1)
                            {
                                EntityContext = EntityContext + "-" + ((ev.Index + ev.NewItems.Count - 1).ToString());
                            }
                        }
                        break;

                    case Action.OnAfterInsertMultiple:
                        {
                            // set the verb
                            Verb = Verbs.InsertMultiple;
                            VerbAsString = AomResources.InsertMultiple;
                            FormatString = AomResources.InsertMultipleFormatString;

                            // get the info
                            InsertMultipleArgs ev = (InsertMultipleArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            EntityAsPlural = Pluralize(Entity);
                            // Indices is already a string and is used as the context unchanged.
                            EntityContext = ev.Indices;
                        }
                        break;

                    case Action.OnAfterPropertyChanged:
                        {
                            // set the verb
                            Verb = Verbs.PropertyChange;
                            VerbAsString = AomResources.PropertyChange;
                            FormatString = AomResources.PropertyChangeFormatString;

                            // get the info
                            PropertyArgs ev = (PropertyArgs)eArgs;

                            // get the last item on the property path as the entity
                            string[] split = ev.Path.Split('.');
                            // Split always yields at least one element, so taking the last one
                            // cannot go out of range: path "Order.Customer.Name" gives entity
                            // "Name".
                            Entity = split[split.Length - 1];

                            // Context is set only for plain values; a null value or an
                            // AomObjectBase leaves it empty, so the description carries no new
                            // value.
                            if (ev.NewData != null && !(ev.NewData is AomObjectBase))
                            {
                                // Fallback to .ToString() for the moment
                                EntityContext = ev.NewData.ToString();
                                // if it's an enum, we can break it up a bit
                                if (ev.NewData is Enum)
                                {
                                    // An enum name such as DarkBlue becomes "Dark Blue" in the
                                    // prettified context, while the raw name stays in
                                    // EntityContext.
                                    EntityContext = ev.NewData.ToString();
                                    // try and make it a bit prettier
                                    PrettifiedEntityContext = MakeEntitySensible(EntityContext);
                                }
                                else
                                {
                                    // Look up the schema for the value
                                    try
                                    {
                                        // Attributes the schema types as "time" are reformatted
                                        // with AomDateTime.WriteTime; any exception from the
                                        // schema lookup or the DateTime cast has its message
                                        // placed in the context instead of stopping the
                                        // description from being built.
                                        if (ev.Source.AomSchemaDefinition.GetStaticSchema().Classes[ev.Source.AomSchemaClassName].AllAttributes[Entity].Type == "time")
                                            EntityContext = AomDateTime.WriteTime((DateTime)ev.NewData);
                                    }
                                    catch (Exception ex)
                                    {
                                        EntityContext = "TRANSLATION ERROR: " + ex.Message;
                                    }
                                }
                            }
                        }
                        break;

                    case Action.OnAfterPutItem:
                        {
                            // set the verb
                            Verb = Verbs.ItemPut;
                            VerbAsString = AomResources.ItemPut;
                            FormatString = AomResources.ItemPutFormatString;

                            // get the info
                            PutItemArgs ev = (PutItemArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            // The index that was replaced becomes the context.
                            EntityContext = ev.Index.ToString();
                        }
                        break;

                    case Action.OnAfterRemove:
                        {
                            // set the verb
                            Verb = Verbs.Remove;
                            VerbAsString = AomResources.Remove;
                            FormatString = AomResources.RemoveFormatString;

                            // get the info
                            RemoveArgs ev = (RemoveArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            // The removed item's key becomes the context.
                            EntityContext = ev.KeyValue.ToString();
                        }
                        break;

                    case Action.OnAfterRemoveCollection:
                        {
                            // set the verb
                            Verb = Verbs.RemoveMultiple;
                            VerbAsString = AomResources.RemoveMultiple;
                            FormatString = AomResources.RemoveMultipleFormatString;

                            // get the info
                            RemoveCollectionArgs ev = (RemoveCollectionArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            EntityAsPlural = Pluralize(Entity);
                            // Same range rule as the insert-collection case: FirstIndex 0 with 2
                            // old items gives "0-1".
                            EntityContext = ev.FirstIndex.ToString();
                            if (ev.OldItems.Count > 1)
                            {
                                EntityContext = EntityContext + "-" + ((ev.FirstIndex + ev.OldItems.Count - 1).ToString());
                            }
                        }
                        break;

                    case Action.OnAfterRemoveMultiple:
                        {
                            // set the verb
                            Verb = Verbs.RemoveMultiple;
                            VerbAsString = AomResources.RemoveMultiple;
                            FormatString = AomResources.RemoveMultipleFormatString;

                            // get the info
                            RemoveMultipleArgs ev = (RemoveMultipleArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            EntityAsPlural = Pluralize(Entity);
                            EntityContext = ev.Indices;
                        }
                        break;

                    case Action.OnAfterReorder:
                        {
                            // set the verb
                            Verb = Verbs.Reorder;
                            VerbAsString = AomResources.Reorder;
                            FormatString = AomResources.ReorderFormatString;

                            // get the info
                            ReorderArgs ev = (ReorderArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            EntityAsPlural = Pluralize(Entity);
                            // The Indices string describing the reordered positions is used as the
                            // context unchanged.
                            EntityContext = ev.Indices;
                        }
                        break;

                    case Action.OnAfterUnreorder:
                        {
                            // set the verb
                            Verb = Verbs.Unreorder;
                            VerbAsString = AomResources.Unreorder;
                            FormatString = AomResources.UnreorderFormatString;

                            // get the info
                            UnreorderArgs ev = (UnreorderArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            EntityAsPlural = Pluralize(Entity);
                            EntityContext = ev.Indices;
                        }
                        break;

                    case Action.OnAfterSwap:
                        {
                            // set the verb
                            Verb = Verbs.Swap;
                            VerbAsString = AomResources.Swap;
                            FormatString = AomResources.SwapFormatString;

                            // get the info
                            SwapArgs ev = (SwapArgs)eArgs;

                            // determine the type of objects removed
                            AomClass aomClass = FindElementClass(ev.Source.AomSchemaDefinition, ev.Source.AomSchemaClassName);
                            Entity = aomClass.Name;
                            EntityAsPlural = Pluralize(Entity);
                            // Both swapped positions are listed: indices 2 and 5 give "2, 5".
                            EntityContext = ev.FirstIndex.ToString() + ", " + ev.SecondIndex.ToString();
                        }
                        break;

                    // Other actions leave Verb, VerbAsString, FormatString and Entity holding
                    // whatever they held before the call.
                    default:
                        break;
                }
            }
            else
            {
                // undefined
                Verb = Verbs.Undefined;
                VerbAsString = AomResources.Undefined;
                // A literal with no placeholders, so the fallback formatting yields the text
                // Undefined whatever arguments it is given.
                FormatString = "Undefined";
            }
            // Runs on every path, including the Undefined one where Entity may still be null;
            // MakeEntitySensible turns null into an empty string.
            PrettifiedEntity = MakeEntitySensible(Entity);

            // some entities don't have plural's right away
            if (EntityAsPlural.Length == 0)
            {
                // Cases that set no plural, such as insert, put, remove and property change, get
                // one from the prettified entity, so "Order Line" becomes "Order Lines".
                EntityAsPlural = Pluralize(PrettifiedEntity); // Prettified
            }

            //some contexts
            if (PrettifiedEntityContext.Length == 0)
            {
                // When no prettified form was made, the raw context is reused, so format slot {6}
                // has text whenever slot {5} does.
                PrettifiedEntityContext = EntityContext;
            }
        }

        /// <summary>
        /// Appends "s" to any non-empty string, so "Item" gives "Items"; null becomes empty and
        /// empty stays empty. Irregular plurals are not handled.
        /// </summary>
        public string Pluralize(string str)
        {
            if (str == null) return "";
            if (str.Length < 1) return str;
            return str + "s";
        }

        /// <summary>
        /// Splits a PascalCase or camelCase name into space-separated words by scanning runs of
        /// capitals: "MyValue" gives "My Value", "XMLFile" gives "XML File", and "value", which has
        /// no capitals, comes back unchanged. Null or empty returns empty, and a single character
        /// is returned as is.
        /// </summary>
        public string MakeEntitySensible(string str)
        {
            if (str == null || str.Length == 0) return "";
            if (str.Length < 2) return str;

            if (str == null) str = "";
            char[] chars = str.ToCharArray();
            new List<int>();
            // Get the letters in their right place
            string s = "";
            string sep = "";
            // i is also advanced inside the body, so each pass consumes one word and the loop's
            // own increment then steps past that word's last character.
            for (int i = chars.GetLowerBound(0); i <= chars.GetUpperBound(0); i++)
            {
                string s2 = "";
                if (Char.IsUpper((char)chars.GetValue(i)))
                {
                    // Collects a run of consecutive capitals, leaving i on the first character
                    // after the run.
                    while (i <= chars.GetUpperBound(0) && Char.IsUpper((char)chars.GetValue(i)))
                    {
                        s2 += (char)chars.GetValue(i);
                        i++;
                    }
                }
                if (s2.Length > 1)
                {
                    // Several capitals followed by more text are read as an acronym plus the first
                    // letter of the next word: the last capital is dropped from the run and i is
                    // stepped back twice, so the next pass, after the loop increment, starts on
                    // that capital. In "XMLFile" the run "XMLF" is emitted as "XML" and "File"
                    // follows.
                    if (i < chars.GetUpperBound(0))
                    {
                        //pairs
                        s2 = s2.Substring(0, s2.Length - 1);
                        s = s + sep + s2;
                        sep = " ";
                        i--;
                        i--;
                        continue;
                    }
                    else
                    {
                        // Otherwise the whole run is appended and scanning stops, as with "ID".
                        s = s + sep + s2;
                        break;
                    }
                }
                // is there anything remaining that's not upper
                if (i <= chars.GetUpperBound(0))
                {
                    s2 = s2 + (char)chars.GetValue(i);
                    i++;
                    for (int j = i; j <= chars.GetUpperBound(0); j++)
                    {
                        if (Char.IsUpper((char)chars.GetValue(j)))
                        {
                            i--;
                            break;
                        }
                        s2 = s2 + (char)chars.GetValue(j);
                        i++;
                    }
                }
                s = s + sep + s2;
                sep = " ";
            }

            return s;
        }

        /// <summary>
        /// Looks up className in the static schema and returns the class named by its ElemType, so
        /// for a collection source the entity is the type of its items rather than the collection's
        /// own type.
        /// </summary>
        private AomClass FindElementClass(Definition definition, string className)
        {
            AomClass Schemaclass = definition.GetStaticSchema().Classes[className];
            return definition.GetStaticSchema().Classes[Schemaclass.ElemType];
        }

        /// <summary>
        /// Settable, so a record can carry an identifier other than the one generated in the
        /// constructor.
        /// </summary>
        public string RecordIdentifier
        {
            set { m_RecordIdentifier = value; }
            get { return m_RecordIdentifier; }
        }

        /// <summary>
        /// Read-only here; only code in the same assembly can set the underlying m_initiatingEvent.
        /// </summary>
        public AomEventArgsBase InitiatingEvent
        {
            get
            {
                return m_initiatingEvent;
            }
        }
    }
}
