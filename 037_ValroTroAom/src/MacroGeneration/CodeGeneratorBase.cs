/*
 * Turns model change events, connection commands, undo and redo commands and method calls into
 * source text by filling named placeholders in language fragments, which a derived class loads
 * into Fragments. Generate sorts each command by kind, emits one-off setup code the first time a
 * context is seen, then builds a placeholder dictionary for the event type and passes it through
 * SubstituteStrings. MacroContexts records every context and object that already has a variable,
 * so declarations and setup are written once. OnGenerated buffers fragments in PendingFragmentArgs
 * while transaction units are open and raises Generated only once the unit stack is empty.
 * Initialize must run before Generate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ValroTro.Aom.Events;
using ValroTro.Aom.MacroGeneration.Commands;
using ValroTro.Aom.MacroGeneration.Commands.Units;
using ValroTro.Aom.MacroGeneration.Commands.Methods;
using ValroTro.Aom.BranchManagement;
using ValroTro.Aom.MacroGeneration.Commands.Connection;
using ValroTro.Aom.MacroGeneration.Commands.Transactions;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Xml;
using AomObject = ValroTro.Aom.Schema.Structures.AomObject;

namespace ValroTro.Aom.MacroGeneration
{
    /// <summary>
    /// Generated fragments.
    /// </summary>
    public abstract class CodeGeneratorBase : IPublisherLink
    {
        #region Constructors.

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected CodeGeneratorBase() {}


        #endregion

        #region IPublisherLink Members

        /// <summary>
        /// Generates a command.
        /// </summary>
        /// <param name="args">Command arguments.</param>
        public virtual void Generate(GenerateArgs args)
        {
            // Initialize sets this flag after clearing MacroContexts. Until it has run, the
            // variable map could still hold objects from an earlier run, so generation is refused
            // with InvalidOperationException.
            if (!Initialized)
            {
                throw new InvalidOperationException("Call Initialize before subscribing to the Publisher. ");
            }

            if (args == null)
            {
                // A null argument is rejected only after the initialization check, so an
                // uninitialized generator reports that problem first.
                throw new ArgumentNullException("args");
            }

            string results = "";
            // Fallback fragment, empty and of Undefined type. Each early exit below reports it
            // through OnNotGenerated, and it is replaced before any real code is emitted.
            GeneratedFragmentArgs gfa = new GeneratedFragmentArgs(args, results, GeneratedFragmentType.Undefined);

            // Push current arguments to avoid constantly passing them to functions.
            CurrentGenerateArgs = args;
            
            // Ignore unit commands.
            if (args.CommandObject is UnitBase)
            {
                // Unit commands still go through OnGenerated, because that is where
                // BeginTransaction, EndTransaction and RollbackTransaction drive UnitStack and the
                // pending buffer. Their empty fragment is never raised, since unit fragments are
                // skipped when the buffer is flushed.
                gfa = new GeneratedFragmentArgs(args, results, GeneratedFragmentType.Undefined);
                OnGenerated(gfa);
                return;
            }

            // These four casts decide which later branch handles the command. A command that
            // matches none of them produces no code.
            AomEventArgsBase eventArgs = args.CommandObject as AomEventArgsBase;
            ConnectionCommandBase connectionCommand = args.CommandObject as ConnectionCommandBase;
            TransactionCommandBase transactionCommand = args.CommandObject as TransactionCommandBase;
            MethodBase method =  args.CommandObject as MethodBase;
            
            // Only generate event arguments if generating macro code and if the path should be generated.
            if ( (eventArgs == null &&
                 connectionCommand == null &&
                 transactionCommand == null && 
                 method == null)   || 
                 ! this.SupportsTransactions && transactionCommand != null)
            {
                // Reached when the command is of none of the four handled kinds, or is a
                // transaction command for a language that does not support transactions.
                OnNotGenerated(gfa);
                return;
            }

            if (! this.SupportsMethods && method != null)
            {
                OnNotGenerated(gfa);
                return;

            }
            // ShouldGenerate lets a derived class filter events by their full original path. The
            // base version accepts every path.
            if (eventArgs != null && ! this.ShouldGenerate(eventArgs.FullOriginalPath))
            {
                OnNotGenerated(gfa);
                return;
            }

            
            // Name of the variable that stands for the command's context in the generated code. It
            // is stored against the context object in MacroContexts below and used as the root of
            // every context-qualified path.
            string strMacroContext = Publisher.GetMacroContextAsString(args.Context);
            object context = args.Context;
            BranchRecord recordResult = null;

            // Languages without method support emit only model events. The event's first path
            // segment is matched against the application's branches. When a branch matches, that
            // branch's value replaces the application as the context. When no branch matches, the
            // original context is kept.
            if (! this.SupportsMethods)
            {
                AomEventArgsBase aomEventArgs = args.CommandObject as AomEventArgsBase;
                if (aomEventArgs != null)
                {
                    if (GetBranchFromPath(context, aomEventArgs.FullOriginalPath, out recordResult) != null)
                    {
                        if (recordResult != null)
                        {
                            // Events on a matched branch that is not COM-backed are dropped.
                            if (!recordResult.IsComBacked)
                            {
                                OnNotGenerated(gfa);
                                return;
                            }
                            context = recordResult.BranchValue;
                        }
                        else
                        {
                            // Context isn't in that session, don't generate event.
                            OnNotGenerated(gfa);
                            return;
                        }
                    }
                }
                else 
                {
                    // Without method support, connection and transaction commands are dropped
                    // here, because only model events pass this block.
                    OnNotGenerated(gfa);
                    return;
                }
            }

            // The first command seen for a context emits the application setup: a one-off comment
            // fragment followed by the initialization fragment, both filled from the same
            // placeholders. Later commands for that context skip this block, so the setup appears
            // once per Initialize or Reset.
            if (!this.MacroContexts.ContainsKey(context))
            {
                // Macro context doesn't exist, need to create application context.
                string appInit = this.GetApplicationInitialization(context);
                Dictionary<string, string> placeHolders = new Dictionary<string, string>();
                placeHolders["applicationvariablename"] = strMacroContext;
                // Full .NET type name of the context object, which is the branch value when the
                // context was narrowed to a branch above.
                placeHolders["applicationtype"] = context.GetType().FullName;

                // progid and stem are filled only for COM-backed branches. For other contexts
                // those markers stay in the fragment text unless
                // GetExtraApplicationInitializationPlaceholders supplies them, because
                // SubstituteStrings replaces only the keys it is given.
                if (recordResult != null && recordResult.IsComBacked)
                {
                    placeHolders["progid"] = recordResult.ComProgId;
                    placeHolders["stem"] = recordResult.BranchName;
                }

                // fragment specific initialization placeholders
                this.GetExtraApplicationInitializationPlaceholders(context, placeHolders);
                // The fragment is filled only after GetExtraApplicationInitializationPlaceholders
                // has run, so keys that the hook adds or overwrites take effect here.
                appInit = this.SubstituteStrings(placeHolders, Fragments.aom.initializeapplication);

                // fragment comments.
                GeneratedFragmentArgs gfaComment = new GeneratedFragmentArgs(args, " ", GeneratedFragmentType.InitializationOneOffComment);
                gfaComment.Comment = SubstituteStrings(placeHolders, Fragments.aom.initializeapplicationoneoffcomment);
                // The comment fragment is raised before the initialization code, so listeners
                // receive them in that order. Its text is a single space, and the comment carries
                // the content.
                OnGenerated(gfaComment);

                // initialization fragment
                GeneratedFragmentArgs gfaInit = new GeneratedFragmentArgs(args, appInit, GeneratedFragmentType.Initialization);
                gfaInit.Comment = SubstituteStrings(placeHolders, Fragments.aom.initializeapplicationcomment);
                OnGenerated(gfaInit);

                // context state
                if (this.GenerateContextState)
                {
                    // if first event, then add state for all children.
                    Application application = context as Application;
                    // Set when a written branch covers the event's scope. The event is then not
                    // generated after the state fragments.
                    bool bFirstInsertion = false;
                    if (application != null)
                    {
                        string strOriginalScopePath = "";
                        if (eventArgs != null)
                            strOriginalScopePath = eventArgs.FullOriginalScopePath;
                        // With context state enabled and an Application context, each Consumer
                        // branch's current XML is written out as a string literal, followed by a
                        // footer that carries the branch path.
                        foreach (BranchRecord branch in application.Branches)
                        {
                            if (branch.BranchType == BranchType.Consumer)
                            {
                                // The XML is read line by line. Each line becomes a safe string
                                // literal placed into the concatenation fragment, so two lines
                                // give header, concat(line1), concat(line2), footer.
                                StringReader stringReader = new StringReader(branch.BranchValue.Xml);
                                Dictionary<string, string> statePlaceHolders = new Dictionary<string, string>();
                                results = Fragments.aom.stateinitializationheader;
                                while (true)
                                {
                                    string line = stringReader.ReadLine();
                                    if (line == null)
                                        break;
                                    statePlaceHolders["literal"] = GetSafeStringLiteral(line);
                                    results += SubstituteStrings(statePlaceHolders, Fragments.aom.stateinitializationconcatentation);
                                }
                                // path is the branch rooted at the context variable, and
                                // pathnocontext is the same branch without it, e.g. app.Doc and
                                // Doc.
                                statePlaceHolders["path"] = DetermineRealPath(GetObjectPath(strMacroContext, branch.BranchName));
                                statePlaceHolders["pathnocontext"] = DetermineRealPath(GetObjectPath(null, branch.BranchName));
                                results += SubstituteStrings(statePlaceHolders, Fragments.aom.stateinitializationfooter);

                                gfa = new GeneratedFragmentArgs(args, results, GeneratedFragmentType.Code);
                                gfa.Comment = Fragments.aom.stateinitializationcomment;
                                OnGenerated(gfa);
                                // When DetermineMostGenericPath of the branch name and the event's
                                // original scope path returns the branch name itself, the event is
                                // flagged to be skipped. That branch's state has just been
                                // written, and the return below ends Generate without raising the
                                // event.
                                if (AomPathParser.DetermineMostGenericPath(branch.BranchName, strOriginalScopePath) == branch.BranchName)
                                    bFirstInsertion = true;
                            }
                        }

                        // first event of a new state marking transaction.
                        this.MacroContexts[context] = strMacroContext;

                        // only generate states once per transaction.
                        if (bFirstInsertion)
                            return;
                    }
                }
                // Recorded for every context, including ones that are not an Application, so the
                // setup block above runs only once per context.
                this.MacroContexts[context] = strMacroContext;
            }
            else
            {
                // Just update the macro context.
                this.MacroContexts[context] = strMacroContext;
            }


            // Commands other than model events are handed to their own builders, which raise their
            // fragments themselves, so Generate returns right after each.
            if (args.CommandObject is ConnectionCommandBase)
            {
                GenerateConnectionCommandFragment(args);
                return;
            }
            
            if (this.SupportsTransactions && args.CommandObject is TransactionCommandBase)
            {
                GenerateTransactionCommandFragment(args, true);
                return;
            }

            if (this.SupportsMethods && args.CommandObject is MethodBase)
            {
                GenerateMethodCommandFragment(args);
                return;
            }

            // Only model events reach this point, because every other accepted command kind has
            // returned above. Keys shared by all event types are set first. Each case then adds
            // path, pathnocontext and its own keys.
            Dictionary<string, string> placeholders = new Dictionary<string, string>();
            // For context variable app and original path Doc.Title, this gives app.Doc.Title with
            // the default separator.
            placeholders["originalpath"] = strMacroContext + this.PathSeparator + eventArgs.FullOriginalPath;
            placeholders["originalpathnocontext"] = eventArgs.FullOriginalPath;
            placeholders["sourcetypename"] = eventArgs.Source.AomSchemaClassName;
            // stem is known only when the context was narrowed to a branch earlier, which happens
            // only for languages without method support.
            if (recordResult != null)
                placeholders["stem"] = recordResult.BranchName;

            string strComment = "";

            switch (eventArgs.Type)
            {
                #region OnAfterPropertyChanged
                case ValroTro.Aom.Events.Action.OnAfterPropertyChanged:

                    // The property name is the last dotted segment of the original path, e.g.
                    // Doc.Header.Title gives Title. DeterminePropertyString needs it to look up
                    // the attribute's schema type and its reference settings.
                    PropertyArgs propertyArgs = (PropertyArgs)eventArgs;

                    // Build property path
                    string[] strs = propertyArgs.FullOriginalPath.Split(new char[] { '.' });

                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    // Map the value to the placeholders, values can't be null, i.e. null attribute should be cleared.
                    this.DeterminePropertyString(propertyArgs.Source, strs[strs.Length-1], propertyArgs.NewData, placeholders);

                    // DeterminePropertyString, called just before this, fills value. It may also
                    // rewrite path and pathnocontext for date values and add prevalue for object
                    // values. propertyname is taken from the context-qualified path, which ends in
                    // the same segment as the original path.
                    string[] propertyStrs = GetObjectPath(strMacroContext, eventArgs.FullOriginalPath).Split(new char[] { '.' });
                    placeholders["parentpath"] = "";
                    placeholders["parentpathnocontext"] = "";
                    placeholders["propertyname"] = propertyStrs[propertyStrs.Length - 1];
                    if (propertyArgs.Source != null) {
                        placeholders["parentpath"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, propertyArgs.Source.QueryPath()));
                        placeholders["parentpathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, propertyArgs.Source.QueryPath()));
                    }

                    // Object-valued assignments use their own fragment. The new object's XML is
                    // turned into comment lines for the comment fragment.
                    if (propertyArgs.NewData is AomObjectBase)
                    {
                        results = SubstituteStrings(placeholders, Fragments.aom.propertychangedobject);
                        placeholders["xml"] = this.GetStringAsComment(((AomObjectBase)propertyArgs.NewData).Xml);
                        strComment = this.SubstituteStrings(placeholders, Fragments.aom.propertychangedobjectcomment);
                    }
                    else
                    {
                        results = this.SubstituteStrings(placeholders, Fragments.aom.propertychanged);
                    }

                    // prevalue holds the declaration and state-building code for an object value,
                    // and it is placed before the assignment. The joined text is substituted a
                    // second time, so any markers left inside prevalue are filled too.
                    if (placeholders.ContainsKey("prevalue"))
                    {
                        results = SubstituteStrings(placeholders, placeholders["prevalue"] + results);

                    }

                    break;
                #endregion

                #region OnAfterClear
                case ValroTro.Aom.Events.Action.OnAfterClear:
                    ClearArgs clearArgs = (ClearArgs)eventArgs;
                    // A clear needs only the collection path, with and without the context.
                    placeholders["path"] = DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    results = this.SubstituteStrings(placeholders, Fragments.aom.collectionclear);
                    strComment = this.SubstituteStrings(placeholders, Fragments.aom.collectionclearcomment);

                    break;
                #endregion

                #region OnAfterInsert
                case ValroTro.Aom.Events.Action.OnAfterInsert:
                    InsertArgs insertArgs = (InsertArgs)eventArgs;

                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    object newData = insertArgs.NewData;
                    string prevalue = "";
                    // The inserted object's variable name. It is declared only if MacroContexts
                    // does not hold it yet, and the code that sets its attributes, children and
                    // elements is placed ahead of the insert statement.
                    string strMacroContextNewData = Publisher.GetMacroContextAsString(newData as AomObjectBase);

                    // object isn't in the dictionary, meaning the object has already been declared in the
                    // hiearchy.
                    if (!this.MacroContexts.ContainsKey(newData as AomObjectBase))
                    {
                        Dictionary<string, string> objectPlaceholders = new Dictionary<string, string>();
                        // The schema class name splits into namespace and type, e.g. A.B.Widget
                        // gives typenamespace A.B and typename Widget. A name without a dot gives
                        // an empty namespace.
                        string[] strTypeHierarchy = (newData as AomObjectBase).AomSchemaClassName.Split(new char[] { '.' });
                        objectPlaceholders["variablename"] = strMacroContextNewData;
                        objectPlaceholders["typenamespace"] = string.Join(".", strTypeHierarchy, 0, strTypeHierarchy.Length-1);
                        objectPlaceholders["typename"] = strTypeHierarchy[strTypeHierarchy.Length-1];
                        if (recordResult != null)
                            objectPlaceholders["stem"] = recordResult.BranchName;
                        prevalue = this.SubstituteStrings(objectPlaceholders, Fragments.aom.manufactureinstance);
                    }

                    // Registered before BuildEventArgsForObject runs, so that call finds the
                    // object already declared and does not emit a second declaration.
                    this.MacroContexts[newData] = strMacroContextNewData;

                    // Build.
                    string childString = this.BuildEventArgsForObject(insertArgs.NewData as AomObjectBase);
                    childString = prevalue + childString;
                    if (childString.Length > 0)
                        placeholders["prevalue"] = childString;

                    placeholders["variablename"] = strMacroContextNewData;
                    // Arrays insert at KeyValue used as an index, and maps use the map insert
                    // fragment. Any other source leaves results empty, so only prevalue is
                    // emitted, if there is one.
                    if (insertArgs.Source is IAomArray)
                    {
                        placeholders["index"] = insertArgs.KeyValue.ToString();
                        results = this.SubstituteStrings(placeholders, Fragments.aom.arrayinsert);
                        strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayinsertcomment);
                    }
                    else if (insertArgs.Source is IAomMap)
                    {
                        results = this.SubstituteStrings(placeholders, Fragments.aom.mapinsert);
                        strComment = this.SubstituteStrings(placeholders, Fragments.aom.mapinsertcomment);
                    }

                    if (placeholders.ContainsKey("prevalue") && placeholders["prevalue"].Length > 0)
                    {
                        // Here prevalue is prepended without a second substitution pass.
                        results = placeholders["prevalue"] + results;
                    }

                    break;
                #endregion

                #region OnAfterRemove
                case ValroTro.Aom.Events.Action.OnAfterRemove:
                    RemoveArgs removeArgs = (RemoveArgs)eventArgs;

                    placeholders["path"] = DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    // Removal from an array uses the numeric index. Removal from a map writes the
                    // key through GetValueAsKeyValueString; in the C# generator a string key
                    // becomes a verbatim literal and a DateTime key becomes a new DateTime
                    // expression.
                    if (eventArgs.Source is IAomArray)
                    {
                        placeholders["index"] = removeArgs.KeyValue.ToString();
                        results = this.SubstituteStrings(placeholders, Fragments.aom.arrayremove);
                        strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayremovecomment);
                    }
                    else if (eventArgs.Source is IAomMap)
                    {
                        placeholders["keyvalue"] = this.GetValueAsKeyValueString(removeArgs.KeyValue);
                        results = this.SubstituteStrings(placeholders, Fragments.aom.mapremove);
                        strComment = this.SubstituteStrings(placeholders, Fragments.aom.mapremovecomment);
                    }
                    break;
                #endregion

                #region OnAfterReorder
                case ValroTro.Aom.Events.Action.OnAfterReorder:
                    ReorderArgs reorderArgs = (ReorderArgs)eventArgs;
                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    // Indices arrive as text and are written as a string literal, not as a numeric
                    // list.
                    placeholders["indices"] = this.GetStringLiteral(reorderArgs.Indices);
                    placeholders["targetindex"] = reorderArgs.TargetIndex.ToString();
                    results = this.SubstituteStrings(placeholders, Fragments.aom.arrayreorder);
                    strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayreordercomment);
                    break;

                #endregion

                #region OnAfterUnreorder
                case ValroTro.Aom.Events.Action.OnAfterUnreorder:
                    UnreorderArgs unreorderArgs = (UnreorderArgs)eventArgs;
                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    // Built the same way as a reorder, from the event's index text and target
                    // index.
                    placeholders["indices"] = this.GetStringLiteral(unreorderArgs.Indices);
                    placeholders["targetindex"] = unreorderArgs.TargetIndex.ToString();
                    results = this.SubstituteStrings(placeholders, Fragments.aom.arrayunreorder);
                    strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayunreordercomment);

                    break;
                #endregion

                #region OnAfterSwap
                case ValroTro.Aom.Events.Action.OnAfterSwap:
                    SwapArgs swapArgs = (SwapArgs)eventArgs;
                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    // A swap needs only the two positions being exchanged.
                    placeholders["firstindex"] = swapArgs.FirstIndex.ToString();
                    placeholders["secondindex"] = swapArgs.SecondIndex.ToString();
                    results = this.SubstituteStrings(placeholders, Fragments.aom.arrayswap);
                    strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayswapcomment);

                    break;
                #endregion

                #region OnAfterRemoveMultiple
                case ValroTro.Aom.Events.Action.OnAfterRemoveMultiple:
                    RemoveMultipleArgs removeMultipleArgs = (RemoveMultipleArgs)eventArgs;

                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    placeholders["indices"] = this.GetStringLiteral(removeMultipleArgs.Indices);
                    // olditemsvariablename names the variable for the removed items.
                    // collectiontype is the schema class of the array they came from.
                    placeholders["olditemsvariablename"] = Publisher.GetMacroContextAsString(removeMultipleArgs.OldItems);
                    placeholders["collectiontype"] = removeMultipleArgs.Source.AomSchemaClassName;

                    results = this.SubstituteStrings(placeholders, Fragments.aom.arrayremovemultiple);
                    strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayremovemultiplecomment);

                    break;
                #endregion

                #region OnAfterRemoveCollection
                case ValroTro.Aom.Events.Action.OnAfterRemoveCollection:
                    RemoveCollectionArgs removeCollectionArgs = (RemoveCollectionArgs)eventArgs;
                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    placeholders["index"] = removeCollectionArgs.FirstIndex.ToString();
                    // length is the number of removed items, written next to the first index.
                    placeholders["length"] = removeCollectionArgs.OldItems.Count.ToString();
                    placeholders["olditemsvariablename"] = Publisher.GetMacroContextAsString(removeCollectionArgs.OldItems);
                    placeholders["collectiontype"] = removeCollectionArgs.Source.AomSchemaClassName;
                    results = this.SubstituteStrings(placeholders, Fragments.aom.arrayremovecollection);
                    strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayremovecollectioncomment);

                    break;
                #endregion

                #region OnAfterInsertMultiple

                case ValroTro.Aom.Events.Action.OnAfterInsertMultiple:

                    // A derived class may take over this event entirely. When the hook returns
                    // true it must have set both code and comment, because they are read directly
                    // and a missing key throws KeyNotFoundException.
                    if (this.HandleOnAfterInsertMultiple(placeholders, strMacroContext, eventArgs))  
                    {
                        results = placeholders["code"];
                        strComment = placeholders["comment"];
                        break;
                    }

                    InsertMultipleArgs insertMultipleArgs = (InsertMultipleArgs)eventArgs;
                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    prevalue = "";
                    string strTemp = "";
                    string itemsVariableName = Publisher.GetMacroContextAsString(insertMultipleArgs.NewItems);
                    string objectsList = "";

                    // Each new item is declared if unknown, registered and expanded. Its variable
                    // name is added to a comma-separated list, so items a and b give a,b for
                    // objectarraylist. All declaration code collects in strTemp and is placed
                    // before the insert statement.
                    for (int i = 0; i < insertMultipleArgs.NewItems.Count; i++)
                    {
                        newData = insertMultipleArgs.NewItems[i];
                        prevalue = "";
                        strMacroContextNewData = Publisher.GetMacroContextAsString(newData as AomObjectBase);

                        // object isn't in the dictionary, meaning the object has already been declared in the
                        // hiearchy.
                        if (!this.MacroContexts.ContainsKey(newData as AomObjectBase))
                        {
                            Dictionary<string, string> objectPlaceholders = new Dictionary<string, string>();
                            string[] strTypeHierarchy = (newData as AomObjectBase).AomSchemaClassName.Split(new char[] { '.' });
                            objectPlaceholders["variablename"] = strMacroContextNewData;
                            objectPlaceholders["typenamespace"] = string.Join(".", strTypeHierarchy, 0, strTypeHierarchy.Length - 1);
                            objectPlaceholders["typename"] = strTypeHierarchy[strTypeHierarchy.Length - 1];
                            if (recordResult != null)
                                objectPlaceholders["stem"] = recordResult.BranchName;
                            prevalue = this.SubstituteStrings(objectPlaceholders, Fragments.aom.manufactureinstance);
                        }

                        this.MacroContexts[newData] = strMacroContextNewData;
                        childString = this.BuildEventArgsForObject(newData as AomObjectBase);
                        childString = prevalue + childString;
                        strTemp = strTemp + childString;
                        if (objectsList.Length == 0) {
                            objectsList = this.GetVariableName(strMacroContextNewData);
                        } else {
                            objectsList = objectsList + "," + this.GetVariableName(strMacroContextNewData);
                        }
                    }

                    placeholders["objectarraylist"] = objectsList;
                    // The indices for the multiple insert are written as one string literal.
                    placeholders["indices"] = this.GetStringLiteral(insertMultipleArgs.Indices);
                    results = this.SubstituteStrings(placeholders, Fragments.aom.arrayinsertmultiple);
                    strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayinsertmultiplecomment);

                    if (strTemp.Length > 0) {
                        results = strTemp + results;
                    }

                    break;
                #endregion

                #region OnAfterInsertCollection
                case ValroTro.Aom.Events.Action.OnAfterInsertCollection:

                    // Same contract as the insert-multiple hook: true means code and comment are
                    // already in placeholders.
                    if (this.HandleOnAfterInsertCollection(placeholders, strMacroContext, eventArgs))  
                    {
                        results = placeholders["code"];
                        strComment = placeholders["comment"];
                        break;
                    }

                    InsertCollectionArgs insertCollectionArgs = (InsertCollectionArgs)eventArgs;
                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    prevalue = "";
                    strTemp = "";
                    itemsVariableName = Publisher.GetMacroContextAsString(insertCollectionArgs.NewItems);
                    objectsList = "";

                    // Built like the insert-multiple case, except that one starting Index takes
                    // the place of the indices literal.
                    for (int i = 0; i < insertCollectionArgs.NewItems.Count; i++)
                    {
                        newData = insertCollectionArgs.NewItems[i];
                        prevalue = "";
                        strMacroContextNewData = Publisher.GetMacroContextAsString(newData as AomObjectBase);

                        // object isn't in the dictionary, meaning the object has already been declared in the
                        // hiearchy.
                        if (!this.MacroContexts.ContainsKey(newData as AomObjectBase))
                        {
                            Dictionary<string, string> objectPlaceholders = new Dictionary<string, string>();
                            string[] strTypeHierarchy = (newData as AomObjectBase).AomSchemaClassName.Split(new char[] { '.' });
                            objectPlaceholders["variablename"] = strMacroContextNewData;
                            objectPlaceholders["typenamespace"] = string.Join(".", strTypeHierarchy, 0, strTypeHierarchy.Length - 1);
                            objectPlaceholders["typename"] = strTypeHierarchy[strTypeHierarchy.Length - 1];
                            if (recordResult != null)
                                objectPlaceholders["stem"] = recordResult.BranchName;
                            prevalue = this.SubstituteStrings(objectPlaceholders, Fragments.aom.manufactureinstance);
                        }

                        this.MacroContexts[newData] = strMacroContextNewData;
                        childString = this.BuildEventArgsForObject(newData as AomObjectBase);
                        childString = prevalue + childString;
                        strTemp = strTemp + childString;
                        if (objectsList.Length == 0) {
                            objectsList = this.GetVariableName(strMacroContextNewData);
                        } else {
                            objectsList = objectsList + "," + this.GetVariableName(strMacroContextNewData);
                        }
                    }

                    placeholders["objectarraylist"] = objectsList;
                    placeholders["index"] = insertCollectionArgs.Index.ToString();
                    results = this.SubstituteStrings(placeholders, Fragments.aom.arrayinsertcollection);
                    strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayinsertcollectioncomment);

                    if (strTemp.Length > 0) {
                        results = strTemp + results;
                    }

                    break;
                #endregion

                #region OnAfterPutItem
                case ValroTro.Aom.Events.Action.OnAfterPutItem:
                    PutItemArgs putItemArgs = (PutItemArgs)eventArgs;

                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    // A put replaces the element at Index. The new item is declared and expanded
                    // the same way as for an insert, and its variable name goes into
                    // itemvariablename.
                    newData = putItemArgs.NewData;
                    prevalue = "";
                    strMacroContextNewData = Publisher.GetMacroContextAsString(newData as AomObjectBase);

                    // object isn't in the dictionary, meaning the object has already been declared in the
                    // hiearchy.
                    if (!this.MacroContexts.ContainsKey(newData as AomObjectBase))
                    {
                        Dictionary<string, string> objectPlaceholders = new Dictionary<string, string>();
                        string[] strTypeHierarchy = (newData as AomObjectBase).AomSchemaClassName.Split(new char[] { '.' });
                        objectPlaceholders["variablename"] = strMacroContextNewData;
                        objectPlaceholders["typenamespace"] = string.Join(".", strTypeHierarchy, 0, strTypeHierarchy.Length - 1);
                        objectPlaceholders["typename"] = strTypeHierarchy[strTypeHierarchy.Length - 1];
                        if (recordResult != null)
                            objectPlaceholders["stem"] = recordResult.BranchName;
                        prevalue = this.SubstituteStrings(objectPlaceholders, Fragments.aom.manufactureinstance);
                    }

                    this.MacroContexts[newData] = strMacroContextNewData;
                    childString = this.BuildEventArgsForObject(putItemArgs.NewData);
                    childString = prevalue + childString;
                    if (childString.Length > 0)
                        placeholders["prevalue"] = childString;
                    placeholders["itemvariablename"] = strMacroContextNewData;
                    placeholders["index"] = putItemArgs.Index.ToString();
                    results = this.SubstituteStrings(placeholders, Fragments.aom.arrayputitem);
                    strComment = this.SubstituteStrings(placeholders, Fragments.aom.arrayputitemcomment);

                    if (placeholders.ContainsKey("prevalue") && placeholders["prevalue"].Length > 0)
                    {
                        results = placeholders["prevalue"] + results;

                    }

                    break;
                #endregion

                #region OnAfterParseXml

                case ValroTro.Aom.Events.Action.OnAfterParseXml:

                    ParseXmlArgs parseXmlArgs = (ParseXmlArgs)eventArgs;
                    placeholders["path"] = this.DetermineRealPath(this.GetObjectPath(strMacroContext, eventArgs.FullOriginalPath));
                    placeholders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, eventArgs.FullOriginalPath));

                    // Only file sources produce code here. For any other source type, results stay
                    // empty and an empty Code fragment is still raised below.
                    if (parseXmlArgs.SourceType == ParseXmlSourceType.File)
                    {
                        // The file location is written as a safe literal, which in the C#
                        // generator carries the verbatim marker.
                        placeholders["url"] = this.GetSafeStringLiteral(parseXmlArgs.SourceString);
                        results = this.SubstituteStrings(placeholders, Fragments.aom.parsexmlfromurl);
                        strComment = this.SubstituteStrings(placeholders, Fragments.aom.parsexmlfromurlcomment);
                    }

                    break;
                #endregion

                // Event types not listed above are reported as not generated.
                default:
                    OnNotGenerated(gfa);
                    return;
            }

            // One Code fragment carries the event's code and its comment. OnGenerated decides
            // whether it is raised now or held until the enclosing transaction ends.
            gfa = new GeneratedFragmentArgs(args, results, GeneratedFragmentType.Code);
            gfa.Comment = strComment;
            OnGenerated(gfa);

        }

        #endregion

        #region Methods
        /// <summary>
        /// Used only to write map keys when an entry is removed. A derived class supplies the
        /// language form.
        /// </summary>
        protected virtual string GetValueAsKeyValueString(object value)
        {
            return "TODO: Override GetValueAsKeyValueString";
        }

        /// <summary>
        /// Determines the placeholder strings for a property value.
        /// </summary>
        /// <param name="source">Source object.</param>
        /// <param name="propertyName">Attribute or enum name, unless newData is not null where then this may be arbitrary.</param>
        /// <param name="newData">Property data.</param>
        /// <param name="placeHolders">Placeholders.</param>
        protected void DeterminePropertyString(AomObjectBase source, string propertyName, object newData, Dictionary<string, string> placeHolders)
        {
            // Every argument is required. A null property value throws instead of producing an
            // assignment.
            if (source == null)
                throw new ArgumentNullException("source");

            if (propertyName == null)
                throw new ArgumentNullException("propertyName");

            if (newData == null)
                throw new ArgumentNullException("newData");

            if (placeHolders == null)
                throw new ArgumentNullException("placeHolders");

            // The placeholder dictionary can be reused across several properties, as
            // BuildEventArgsForObject does. Any prevalue left from an earlier object-valued
            // property is therefore dropped first.
            if (placeHolders.ContainsKey("prevalue")) 
            {
                placeHolders.Remove("prevalue");
            }

            // Enum values become the fragment's constant prefix followed by the fully qualified
            // value, e.g. MyNs.Color.Red. The first time an enum type is seen, its constant
            // definitions are raised as a separate Enumeration fragment with no GenerateArgs, and
            // OnGenerated attaches the current command's arguments to it.
            if (newData is Enum)
            {
                Enum newEnumData = newData as Enum;
                placeHolders["value"] = this.Fragments.aom.enumerationconstantprefix + this.GetFullyQualifiedEnumValue(newEnumData, newData.ToString());
                if (this.GetEnumerationTypeAsConstantDefinitions(placeHolders, source.AomSchemaDefinition, newData as Enum))
                {
                    GeneratedFragmentArgs gfa = new GeneratedFragmentArgs(null, placeHolders["enumerationconstants"], GeneratedFragmentType.Enumeration);
                    gfa.Comment = placeHolders["enumerationcomment"];
                    OnGenerated(gfa);
                }
            }
            else
                if (newData is string)
                {
                    placeHolders["value"] = this.GetSafeStringLiteral(newData.ToString());
                }
                else
                {
                    if (newData is DateTime)
                    {
                        AomAttribute attribute;
                        // Dates are written as strings. The schema attribute's type selects a time
                        // or a date-time literal, and any other type leaves value unset. The
                        // path's last segment is then replaced by the string-valued sibling
                        // property, so app.Doc.Start becomes app.Doc.StartAsString in the C#
                        // generator. pathnocontext drops the first segment, giving
                        // Doc.StartAsString. path must already be set, and nothing changes when
                        // the attribute is not found.
                        if (source.AomSchemaDefinition.IsAttributeInInheritanceHierarchy(source.AomSchemaClassName, propertyName, out attribute))
                        {
                            if (attribute.Type == "time")
                            {
                                placeHolders["value"] = this.GetTimeAsStringLiteral((DateTime)newData);
                            }
                            else
                                if (attribute.Type == "datetime")
                                {
                                    placeHolders["value"] = this.GetDateTimeAsStringLiteral((DateTime)newData);
                                }

                            string[] str = placeHolders["path"].Split(new char[] { '.' });
                            str[str.Length-1] = GetDateTimePropertyName(attribute.Name);
                            placeHolders["path"] = this.DetermineRealPath(string.Join(this.PathSeparator, str));
                            placeHolders["pathnocontext"] = this.DetermineRealPath(string.Join (this.PathSeparator, str, 1, str.Length-1));
                        }
                    }
                    else
                        if (newData is bool)
                        {
                            placeHolders["value"] = this.GetBooleanValue((bool)newData);
                        }
                        else
                            if (newData is AomObjectBase) 
                            {
                                // Object values are referenced by their variable. An unknown
                                // object is declared first, and its state-building code is left in
                                // prevalue for the caller to place ahead of the assignment.
                                string strValue = Publisher.GetMacroContextAsString(newData as AomObjectBase);

                                string strPrevalue = "";
                                // object isn't in the dictionary, meaning the object has already been declared in the
                                // hiearchy.
                                if (!this.MacroContexts.ContainsKey(newData as AomObjectBase))
                                {
                                    Dictionary<string, string> objectPlaceholders = new Dictionary<string, string>();
                                    string[] strTypeHierarchy = (newData as AomObjectBase).AomSchemaClassName.Split(new char[] { '.' });
                                    objectPlaceholders["variablename"] = strValue;
                                    objectPlaceholders["typenamespace"] = string.Join(".", strTypeHierarchy, 0, strTypeHierarchy.Length - 1);
                                    objectPlaceholders["typename"] = strTypeHierarchy[strTypeHierarchy.Length - 1];
                                    strPrevalue = this.SubstituteStrings (objectPlaceholders, Fragments.aom.manufactureinstance);
                                }

                                this.MacroContexts[newData] = strValue;
                                string childString = this.BuildEventArgsForObject(newData as AomObjectBase);
                                childString = strPrevalue + childString;
                                if (childString.Length > 0)
                                    placeHolders["prevalue"] = childString;
                                placeHolders["value"] = strValue;
                            }
                            else
                                placeHolders["value"] = newData.ToString();
                }

            // All attributes that are reference resolvers need have substitution values determined from 
            // the map, so that they're generated as macro variables, and rooted from the variable 
            // that represents the resolved object.
            AomClass theClass = source.AomSchemaDefinition.GetStaticSchema().Classes[source.AomSchemaClassName];
            // When the attribute names a reference that the class defines, the value computed
            // above is replaced by an expression rooted at the resolved object's variable. Nothing
            // changes when the source has no TransactionManager.
            if (theClass.AllAttributes.ContainsKey(propertyName))
            {
                AomAttribute attribute = theClass.AllAttributes[propertyName];
                if (attribute.Properties.ContainsKey("referencename") && theClass.AllReferences.ContainsKey(attribute.Properties["referencename"]))
                {
                    AomReference reference = theClass.AllReferences[attribute.Properties["referencename"]];
                    {
                        if (source.TransactionManager != null)
                        {

                            IAomMap resolveMap = source.TransactionManager.GetResolveReferenceCollection(reference.ReferenceResolver);
                            ReferenceResolverCollection referenceResolver = source.TransactionManager.GetReferenceResolverForMap(resolveMap) as ReferenceResolverCollection;
                            AomObjectBase resolveMapUnderlyingObject = resolveMap as AomObjectBase; //May be null if it belongs to a transaction sink.
                            QueryPathArgs queryPathArgsForMap = null;

                            // When the resolve map is itself a model object, its own query path is
                            // used. Otherwise the resolver's Path is walked from the root object,
                            // and that object's query path supplies the macro context.
                            if (resolveMapUnderlyingObject != null)
                                resolveMapUnderlyingObject.QueryPath(out queryPathArgsForMap);
                            else
                            {
                                AomObjectBase resolvedRootObject = AomWalker.GetObjectAtPath(referenceResolver.Path,
                                                                                             source.TransactionManager.RootObject, 
                                                                                             true);
                                resolvedRootObject.QueryPath(out queryPathArgsForMap);
                            }

                            string macroContext = Publisher.GetMacroContextAsString(queryPathArgsForMap.MacroContext);

                            // With both transactions and methods supported, the value is
                            // variableprefix, then the context, the resolved object's query path
                            // and the map's Key joined by dots, and then passed through
                            // DetermineRealPath. The other branch leaves out the context segment.
                            if (this.SupportsTransactions && this.SupportsMethods)
                            {
                                IAomMap resolveReferenceCollection = source.TransactionManager.GetResolveReferenceCollection(referenceResolver.Name);
                                // The resolved object is found in the map by the attribute's
                                // current value on the source.
                                AomObjectBase URIObject = resolveReferenceCollection.Item(source.QueryAttribute(propertyName));
                                string strResolveQueryPath = URIObject.QueryPath();
                                string strSubVariable = resolveReferenceCollection.Key;
                                string rootURIVariableName = strResolveQueryPath;
                                placeHolders["value"] = this.DetermineRealPath(this.Fragments.aom.variableprefix + macroContext + "." + rootURIVariableName + "." + strSubVariable);
                            }
                            else
                            {
                                IAomMap resolveReferenceCollection = source.TransactionManager.GetResolveReferenceCollection(referenceResolver.Name);
                                string strResolveQueryPath = resolveReferenceCollection.Item(source.QueryAttribute(propertyName)).QueryPath();
                                string strSubVariable = resolveReferenceCollection.Key;
                                string rootURIVariableName = strResolveQueryPath;
                                placeHolders["value"] = this.DetermineRealPath(this.Fragments.aom.variableprefix + rootURIVariableName + "." + strSubVariable);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Determines the real path based on the queryPath.
        /// </summary>
        /// <param name="queryPath">Query path.</param>
        /// <returns>Real path.</returns>
        public virtual string DetermineRealPath(string queryPath)
        {
            // Splits the query path with AomPathParser and rebuilds it for the target language.
            // Quoted tokens are unquoted, XML-unencoded and written again as safe literals. A
            // token that follows Item is wrapped in parentheses, and no separator is written after
            // Item. E.g. tokens app, Users, Item and the quoted u1 give app.Users.Item(@"u1") with
            // the C# literal form.
            List<string> tokens = null;
            AomPathParser.SplitPath(queryPath, out tokens);
            string strPath = "";
            
            for (int i = 0; i < tokens.Count; i++)
            {
                // Only convert arguments.
                if (tokens[i].Contains("\""))
                {
                    string str = tokens[i].Replace("\"", "");
                    str = Helpers.UnencodeXMLCompatibleString(str);
                    tokens[i] = this.GetSafeStringLiteral(str);
                }


                if (i > 0 && tokens[i - 1].CompareTo("Item") == 0) {
                    strPath += "(";
                }
                strPath += tokens[i];
                if (i > 0 && tokens[i - 1].CompareTo("Item") == 0) {
                    strPath += ")";
                }
                
                if (i != tokens.Count-1 && tokens[i].CompareTo ("Item") != 0)
                    strPath += this.PathSeparator;
            }

            return strPath;
        }

        /// <summary>
        /// Clears the variable map and marks the generator ready; Generate throws until this has
        /// run. EnumerationsEncounteredDictionary, PendingFragmentArgs and UnitStack are left as
        /// they are, and Reset is what clears them.
        /// </summary>
        public void Initialize() 
        {
            Unintialize();
            this.Initialized = true;
        }

        /// <summary>
        /// Only MacroContexts is cleared. After initializing again, every context therefore gets
        /// its setup code again on its next command.
        /// </summary>
        public void Unintialize() 
        {
            this.MacroContexts.Clear();
            this.Initialized = false;
        }
            
        /// <summary>
        /// Produces code that recreates an object's current state. It starts with a declaration if
        /// the object has no variable yet, then writes one assignment for each non-null attribute
        /// and enum. Each non-null child object is then built recursively and assigned, and each
        /// array or map element is built and added. Registering the object first stops the
        /// recursive calls from declaring it again.
        /// </summary>
        protected string BuildEventArgsForObject(AomObjectBase theObject) {
            if (theObject == null)
                throw new ArgumentNullException("theObject");

            AomClass theClass = theObject.AomSchemaDefinition.GetStaticSchema().Classes[theObject.AomSchemaClassName];
            Dictionary<string, string> placeHolders = new Dictionary<string, string> ();
            string strValue = Publisher.GetMacroContextAsString (theObject);
            string strResults = "";
            string strTemp = "";

            string strPrevalue = "";
            // object isn't in the dictionary, meaning the object has already been declared in the
            // hiearchy.
            if (!this.MacroContexts.ContainsKey(theObject))
            {
                Dictionary<string, string> objectPlaceholders = new Dictionary<string, string>();
                string[] strTypeHierarchy = theObject.AomSchemaClassName.Split(new char[] { '.' });
                objectPlaceholders["variablename"] = strValue;
                objectPlaceholders["typenamespace"] = string.Join(".", strTypeHierarchy, 0, strTypeHierarchy.Length - 1);
                objectPlaceholders["typename"] = strTypeHierarchy[strTypeHierarchy.Length - 1];
                strPrevalue = this.SubstituteStrings(objectPlaceholders, Fragments.aom.manufactureinstance);
                strTemp += strPrevalue;
            }                        

            this.MacroContexts[theObject] = strValue;
            // One dictionary is reused for every attribute and enum, so each pass overwrites the
            // same keys, and DeterminePropertyString clears any prevalue left from the previous
            // one. For variable w and attribute Name, path is DetermineRealPath of w.Name.
            foreach (KeyValuePair<string, AomAttribute> kvp in theClass.AllAttributes)
            {
                if (!theObject.IsAttributeNull(kvp.Value.Name))
                {
                    placeHolders["path"] = this.DetermineRealPath (strValue + this.PathSeparator + kvp.Value.Name);
                    placeHolders["pathnocontext"] = placeHolders["path"];
                    placeHolders["propertyname"] = kvp.Value.Name;
                    placeHolders["parentpath"] = strValue;
                    placeHolders["parentpathnocontext"] = strValue;
                    placeHolders["sourcetypename"] = theClass.FullyQualifiedName;
                    DeterminePropertyString(theObject, kvp.Value.Name, theObject.QueryAttribute(kvp.Value.Name), placeHolders);
                    strResults = this.SubstituteStrings(placeHolders, Fragments.aom.propertychanged);
                    strTemp += strResults;
                }
            }

            foreach (KeyValuePair<string, AomEnum> kvp in theClass.AllEnums)
            {
                if (!theObject.IsEnumNull(kvp.Value.Name))
                {
                    // Enums are written with the same propertychanged fragment as attributes.
                    // Their value comes from the constant-prefixed form set in
                    // DeterminePropertyString.
                    placeHolders["path"] = this.DetermineRealPath(strValue + this.PathSeparator + kvp.Value.Name);
                    placeHolders["pathnocontext"] = placeHolders["path"];
                    placeHolders["propertyname"] = kvp.Value.Name;
                    placeHolders["parentpath"] = strValue;
                    placeHolders["parentpathnocontext"] = strValue;
                    DeterminePropertyString (theObject, kvp.Value.Name, theObject.QueryEnum(kvp.Value.Name), placeHolders);
                    strResults = this.SubstituteStrings(placeHolders, Fragments.aom.propertychanged);
                    strTemp += strResults;
                }
            }
            // The child's own state code is written first. The propertychangedobject fragment then
            // assigns the child's variable to the named member of this object, so the variable is
            // declared before it is used.
            foreach (KeyValuePair<string, AomObject> kvp in theClass.AllObjects)
            {
                if (!theObject.IsObjectNull(kvp.Value.Name))
                {
                    string strObject = this.BuildEventArgsForObject(theObject.QueryObject(kvp.Value.Name));
                    if (strObject.Length > 0)
                        strTemp += strObject;

                    Dictionary<string, string> objectPlaceholder = new Dictionary<string, string>();
                    objectPlaceholder ["path"] = this.DetermineRealPath(Publisher.GetMacroContextAsString(theObject) + this.PathSeparator + kvp.Value.Name);
                    objectPlaceholder["pathnocontext"] = objectPlaceholder["path"];
                    objectPlaceholder ["value"] = Publisher.GetMacroContextAsString(theObject.QueryObject(kvp.Value.Name));
                    objectPlaceholder ["propertyname"] = kvp.Value.Name;
                    objectPlaceholder["parentpath"] = strValue;
                    objectPlaceholder["parentpathnocontext"] = strValue;
                    strTemp += this.SubstituteStrings(objectPlaceholder, Fragments.aom.propertychangedobject);
                }
            }
            

            // Array elements keep their order. Each one is built and then added through the
            // arrayadd fragment, with this object's variable as the path.
            if (theObject is IAomArray)
            {
                IAomArray theArray = theObject as IAomArray;
                for (int i = 0; i < theArray.Count; i++)
                {
                    string strObject = this.BuildEventArgsForObject(theArray.GetAt(i) as AomObjectBase);
                    if (strObject.Length > 0)
                        strTemp += strObject;

                    string strArrayTest = Publisher.GetMacroContextAsString (theArray.GetAt(i));
                    Dictionary<string, string> objectPlaceHolder = new Dictionary<string, string>();
                    objectPlaceHolder["variablename"] = strArrayTest;
                    objectPlaceHolder["path"] = this.DetermineRealPath(Publisher.GetMacroContextAsString(theObject));
                    objectPlaceHolder["pathnocontext"] = objectPlaceHolder["path"];
                    strTemp += this.SubstituteStrings(objectPlaceHolder, Fragments.aom.arrayadd);
                }
            }
            else if (theObject is IAomMap)
            {
                IAomMap theMap = theObject as IAomMap;
                // Maps are walked through their ArrayView in array order and use the same arrayadd
                // fragment as arrays.
                for (int i = 0; i < (theMap.ArrayView as IAomArray).Count; i++)
                {
                    string strObject = this.BuildEventArgsForObject((theMap.ArrayView as IAomArray).GetAt(i) as AomObjectBase);
                    if (strObject.Length > 0)
                        strTemp += strObject;

                    string strArrayTest = Publisher.GetMacroContextAsString((theMap.ArrayView as IAomArray).GetAt(i));
                    Dictionary<string, string> objectPlaceHolder = new Dictionary<string, string>();
                    objectPlaceHolder["variablename"] = strArrayTest;
                    objectPlaceHolder["path"] = this.DetermineRealPath(Publisher.GetMacroContextAsString(theObject));
                    objectPlaceHolder["pathnocontext"] = objectPlaceHolder["path"];
                    strTemp += this.SubstituteStrings(objectPlaceHolder, Fragments.aom.arrayadd);
                }
            }


            return strTemp;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Generated event, signifies that the events that are passed to the listener resulted in a command being sent to the transaction, that has resulted in the generation of code. 
        /// </summary>
        public event onGenerated Generated;
        /// <summary>
        /// NotGenerated event, signifies that events that are passed to the listener resulted in the command being discarded, for example the event was handled an argument was insignificant. 
        /// </summary>
        public event onGenerated NotGenerated;


        #endregion

        #region Protected Methods


        /// <summary>
        /// Replaces each {key} in the fragment with its value, e.g. path app.Doc turns
        /// {path}.Clear() into app.Doc.Clear(). Keys are applied one after another, so a value that
        /// itself contains a marker is filled only if that key is applied later. Markers with no
        /// key stay in the text, and a null fragment gives an empty string.
        /// </summary>
        protected string SubstituteStrings(Dictionary<string, string> placeholders, string fragment)
        {
            if (fragment == null)
                return "";
            string currentResult = fragment;

            foreach (KeyValuePair<string, string> kvp in PreprocessPlaceholders(placeholders))
            {
                string strReplace = "{" + kvp.Key + "}";
                currentResult = currentResult.Replace(strReplace, kvp.Value);
            }
            
            // After every key is replaced, the derived class gets the whole text for final edits.
            return this.CustomSubstituteStrings (currentResult);
        }
        
        // Allows sub-classes to modify the fragment after substitution takes place.
        protected virtual string CustomSubstituteStrings(string fragment) {
            return fragment;
        }

        // Allows sub-classes to modify the placeholders before substitution takes place.
        protected virtual Dictionary<string, string> PreprocessPlaceholders(Dictionary<string, string> placeholders) {
            return placeholders;
        }

        /// <summary>
        /// Calls the Generated event.
        /// </summary>
        /// <param name="args">Generated code.</param>
        protected void OnGenerated(GeneratedFragmentArgs args)
        {
            // Every fragment except a rollback is added to PendingFragmentArgs. The buffer goes to
            // Generated only when no unit is open and the command is not a BeginTransaction. E.g.
            // for Begin, code A, End: Begin is pushed and buffered, A is buffered while one unit
            // is open, and End pops and is buffered. The flush then raises A alone, because unit
            // fragments are skipped.
            bool isPrecomit = true;
            bool isGenerated = true;
            if (args.GenerateArgs != null)
            {
                // Flags from the source event are copied into the fragment's Characteristics for
                // listeners: precommitting, propagating delete and propagating rename.
                if (args.GenerateArgs.CommandObject is AomEventArgsBase)
                {
                    AomEventArgsBase eventArgs = (AomEventArgsBase)args.GenerateArgs.CommandObject;
                    if (eventArgs.IsPrecomittingEvent)
                        args.Characteristics |= Characteristics.Precommitting;
                    if (eventArgs.IsPropagatingDeleteEvent)
                        args.Characteristics |= Characteristics.PropagatingDelete;
                    if (eventArgs.IsPropagatingRenameEvent)
                        args.Characteristics |= Characteristics.PropagatingRename;
                }

                if (args.GenerateArgs.CommandObject is UnitBase)
                {
                    if (args.GenerateArgs.CommandObject is BeginTransaction)
                    {
                        this.UnitStack.Push(args.GenerateArgs.CommandObject as BeginTransaction);
                        isPrecomit = false;
                    }
                    else 
                        if (args.GenerateArgs.CommandObject is EndTransaction)
                        {
                            UnitStack.Pop();
                        }
                        else
                            if (args.GenerateArgs.CommandObject is RollbackTransaction)
                            {
                                // A rollback discards everything buffered from its matching
                                // BeginTransaction onward. It then pops UnitStack down to and
                                // including that Begin, which also pops units pushed after it. The
                                // rollback itself is neither buffered nor a reason to flush.
                                RollbackTransaction rollback = args.GenerateArgs.CommandObject as RollbackTransaction;

                                // if the begin transaction has been inserted in the pending list remove the entire lot and do not start the stack at it.
                                for (int i = 0; i < this.PendingFragmentArgs.Count; i++ )
                                {
                                    if (this.PendingFragmentArgs[i].GenerateArgs != null && this.PendingFragmentArgs[i].GenerateArgs.CommandObject is BeginTransaction
                                                && (this.PendingFragmentArgs[i].GenerateArgs.CommandObject as BeginTransaction).Record == rollback.Record)
                                    {
                                        PendingFragmentArgs.RemoveRange(i, PendingFragmentArgs.Count-i);
                                        break;
                                    }
                                }

                                while (UnitStack.Count > 0)
                                {
                                    BeginTransaction tx = this.UnitStack.Pop() as BeginTransaction;
                                    if (tx != null && rollback.Record == tx.Record)
                                        break;
                                }

                                isPrecomit = false;
                                isGenerated = false;
                            }
                }
            }
            else
            {
                // assume the command was an event.
                args.GenerateArgs = this.CurrentGenerateArgs;
            }

            if (isGenerated == true)
                this.PendingFragmentArgs.Add(args);

            // Fragments still buffered from before a rolled-back transaction are flushed by the
            // next fragment that finds the stack empty.
            if (UnitStack.Count <= 0 && isPrecomit == true)
            {
                // Without a Generated subscriber, the buffer is still cleared below, so those
                // fragments are discarded.
                if (Generated != null && args != null)
                {
                    foreach (GeneratedFragmentArgs gfa in this.PendingFragmentArgs)
                    {
                        if ( gfa.GenerateArgs == null || 
                             (gfa.GenerateArgs.CommandObject is UnitBase) == false)
                        {
                            Generated(this, gfa);
                        }
                    }
                }

                PendingFragmentArgs.Clear();
            }

        }

        /// <summary>
        /// Calls the NotGenerated event.
        /// </summary>
        /// <param name="args">Generated code. </param>
        protected void OnNotGenerated(GeneratedFragmentArgs args)
        {
            // Fragments that are not generated skip the pending buffer and are raised at once,
            // even inside an open transaction.
            if (NotGenerated != null && args != null)
            {
                NotGenerated(this, args);
            }
        }


        #endregion

        #region Protected Methods: utility functions.

        /// <summary>
        /// Holds fragments, including transaction unit markers, until the outermost unit ends.
        /// OnGenerated adds to it and flushes it, and Reset clears it.
        /// </summary>
        protected List<GeneratedFragmentArgs> PendingFragmentArgs = new List<GeneratedFragmentArgs>();

        /// <summary>
        /// Generates the commands associated with connecting and disconnecting.
        /// </summary>
        /// <param name="args">Generate arguments.</param>
        protected void GenerateConnectionCommandFragment(GenerateArgs args)
        {
            // Each connection command fills applicationvariablename from the command context. A
            // command of none of the four kinds leaves results empty and is reported as not
            // generated.
            GeneratedFragmentArgs gfa = new GeneratedFragmentArgs(args, "", GeneratedFragmentType.Undefined);
            if (! (args.CommandObject is ConnectionCommandBase))
            {
                OnNotGenerated(gfa);
                return;
            }

            string results = "";
            if (args.CommandObject is ConnectCommand)
            {
                ConnectCommand connectCommand = args.CommandObject as ConnectCommand;
                Dictionary<string, string> placeholders = new Dictionary<string, string>();
                placeholders["applicationvariablename"] = Publisher.GetMacroContextAsString(args.Context);
                placeholders["machinename"] = this.GetSafeStringLiteral(connectCommand.MachineName);
                // Enum settings are passed as the full type name, PathSeparator and the value name
                // joined, then given to GetEnumerationIdentifierAsParameter.
                placeholders["initialsynchronizationmode"] = this.GetEnumerationIdentifierAsParameter (connectCommand.SynchronizationMode.GetType().FullName + this.PathSeparator + connectCommand.SynchronizationMode.ToString());
                placeholders["updatemode"] = this.GetEnumerationIdentifierAsParameter(connectCommand.UpdateMode.GetType().FullName + this.PathSeparator + connectCommand.UpdateMode.ToString());
                placeholders["connectionstring"] = this.GetSafeStringLiteral(connectCommand.ConnectionString);
                results = this.SubstituteStrings(placeholders, Fragments.aom.connectionconnect);
            } 
            else if (args.CommandObject is CommandDisconnect)
            {
                Dictionary<string, string> placeholders = new Dictionary<string, string>();
                placeholders["applicationvariablename"] = Publisher.GetMacroContextAsString(args.Context);
                results = this.SubstituteStrings(placeholders, Fragments.aom.connectiondisconnect);
            }
            else if (args.CommandObject is CommandDownload)
            {
                CommandDownload commandDownload = args.CommandObject as CommandDownload;
                Dictionary<string, string> placeholders = new Dictionary<string, string>();
                placeholders["applicationvariablename"] = Publisher.GetMacroContextAsString(args.Context);

                // Branch names for download and upload use GetStringLiteral instead of the safe
                // form, so in the C# generator they carry no verbatim marker.
                placeholders["branchname"] = GetStringLiteral(commandDownload.BranchName);
                results = this.SubstituteStrings(placeholders, Fragments.aom.connectiondownload);
            }
            else if (args.CommandObject is CommandUpload)
            {
                CommandUpload commandUpload = args.CommandObject as CommandUpload;
                Dictionary<string, string> placeholders = new Dictionary<string, string>();
                placeholders["applicationvariablename"] = Publisher.GetMacroContextAsString(args.Context);
                placeholders["branchname"] = GetStringLiteral(commandUpload.BranchName);
                results = this.SubstituteStrings(placeholders, Fragments.aom.connectionupload);
            }
            
            if (results.Length > 0)
            {
                gfa = new GeneratedFragmentArgs(args, results, GeneratedFragmentType.Code);
                OnGenerated(gfa);
            }
            else
                OnNotGenerated(gfa);

        }

        /// <summary>
        /// Callers pass null as macroContext to build the pathnocontext forms, so an override must
        /// accept it. The C# generator then returns the path alone.
        /// </summary>
        public virtual string GetObjectPath(string macroContext, string aomPath) {
            return "TODO:GetObjectPath";
        }

        /// <summary>
        /// The default returns the dotted name unchanged.
        /// </summary>
        public virtual string GetEnumerationIdentifierAsParameter(string fullyQualifiedName) {
            return fullyQualifiedName;
        }

        /// <summary>
        /// The base form returns the text unchanged, or an empty string for null. The C# generator
        /// prefixes every line with a line-comment marker.
        /// </summary>
        public virtual string GetStringAsComment(string comment) {
            if (comment == null)
                return "";
            
                return comment;
            
        }

        public virtual string GetFullyQualifiedEnumValue(Enum theEnum, string enumValue) {
            return "TODO: GetFullyQualifiedEnumValue";
        }

        public virtual string GetSafeStringLiteral(string s) {
            return "TODO: GetSafeStringLiteral";
        }

        protected virtual string GetStringLiteral(string s)
        {
            return "TODO: GetSafeStringLiteral";
        }

        public virtual string GetDateTimeAsStringLiteral(DateTime dt) {
            return "TODO: GetDateTimeAsStringLiteral";
        }

        public virtual string GetTimeAsStringLiteral(DateTime dt) {
            return "TODO: GetTimeAsStringLiteral";
        }

        public virtual string GetDateTimePropertyName (string propertyName) {
            return "TODO: GetDateTimePropertyName";
        }

        protected virtual string GetVariableName(string name) {
            return "TODO: GetVariableName";
        }

        public virtual string GetBooleanValue(bool value) {
            return "TODO: GetBooleanValue";
        }


        /// <summary>
        /// Given an object path from root finds out whether it's one of the branches.  
        /// </summary>
        /// <param name="macroContext">Macro context.</param>
        /// <param name="eventArgsOriginalPath">Original path of the event.</param>
        /// <param name="recordResult">Matching branch record.</param>
        /// <returns>Returns a branch object, or null if the the macroContext isn't an application.</returns>
        private AomObjectBase GetBranchFromPath(object macroContext, string eventArgsOriginalPath, out BranchRecord recordResult) {
            // Only the first dotted segment is compared, e.g. Doc.Items.Item gives Doc, and the
            // first branch with that exact name is returned. Contexts that are not an Application,
            // and null inputs, give null with recordResult left null.
            recordResult = null;
            if (macroContext == null || eventArgsOriginalPath == null)
                return null;
            Application application = macroContext as Application;
            if (application == null)
                return null;
            string[] strTokens = eventArgsOriginalPath.Split(new char[] { '.' });
            if (strTokens.Length < 1)
                return null;
            foreach (BranchRecord branch in application.Branches)
            {
                if (branch.BranchName == strTokens[0])
                {
                    recordResult = branch;
                    return branch.BranchValue;
                }                        
            }
            return null;
        }
        #endregion

        #region Abstract/Virtual Methods
        public virtual string GetApplicationInitialization(object app) {
            return "TODO: GetApplicationInitialization";
        }

        /// <summary>
        /// Called by Generate after the standard initialization keys are set. The base adds
        /// nothing.
        /// </summary>
        public virtual void GetExtraApplicationInitializationPlaceholders(object macroContext, Dictionary<string, string> placeholders) {
        }

        public virtual bool ShouldGenerate(string path)
        {
            return true;
        }

        protected virtual bool HandleOnAfterInsertCollection(Dictionary<string, string> placeholders, string macroContext, AomEventArgsBase eventArgs) 
        {
            return false;
        }

        protected virtual bool HandleOnAfterInsertMultiple(Dictionary<string, string> placeholders, string macroContext, AomEventArgsBase eventArgs) 
        {
            return false;
        }

        /// <summary>
        /// For each identifier of the enum's schema type, writes one enumerationidentifier fragment
        /// into enumerationconstants, sets enumerationcomment, and returns true. When the type was
        /// already written, it returns false and leaves placeholders alone. The record of written
        /// types survives Initialize and is cleared only by Reset, so each enum type is defined
        /// once per Reset.
        /// </summary>
        protected virtual bool GetEnumerationTypeAsConstantDefinitions(Dictionary<string, string> placeholders, Definition schema, Enum theEnum) {
            if (placeholders == null)
                throw new ArgumentNullException("placeholders");

            if (schema == null)
                throw new ArgumentNullException("schema");

            if (theEnum == null)
                throw new ArgumentNullException("theEnum");

				// Determine enumeration type.  If it's already encountered, then exit.
            string enumType = theEnum.GetType().FullName;

            if (EnumerationsEncounteredDictionary.ContainsKey(enumType))
                return false;

            AomEnumeration enumeration = schema.GetStaticSchema().Enumerations[enumType];

                string strResults = "";
            foreach (KeyValuePair<string, AomEnumerationIdentifier> identifier in enumeration.Identifiers)
            {
                Dictionary<string, string> newPlaceHolders = new Dictionary<string, string>();
                newPlaceHolders["originalenumerationtypename"] = enumType;
                // Dots become underscores, e.g. MyNs.Color gives MyNs_Color. The identifier name
                // is used unchanged for both of its placeholders.
                newPlaceHolders["safeenumerationtypename"] = this.GetSafeEnumerationName(enumType);
                newPlaceHolders["originalidentifiername"] = identifier.Value.Name;
                newPlaceHolders["safeidentifiername"] = identifier.Value.Name;
                newPlaceHolders["value"] = identifier.Value.Value;
                placeholders["enumerationcomment"] = this.SubstituteStrings(newPlaceHolders, Fragments.aom.enumerationcomment);
                strResults += this.SubstituteStrings(newPlaceHolders, Fragments.aom.enumerationidentifier);
            }
            placeholders["enumerationconstants"] = strResults;
            // Only the key matters here; the stored value is always an empty string.
            EnumerationsEncounteredDictionary[enumType] = "";
            
            return true;
        }

            protected virtual string GetSafeEnumerationName(string enumerationName)
            {
                return enumerationName.Replace(".", "_");
                }
                #endregion

        #region Protected properties
                /// <summary>
                /// The base supports neither transactions nor methods, and the C# generator
                /// overrides both to true. That enables the undo, redo and method branches in
                /// Generate and the context-qualified reference expressions.
                /// </summary>
                public virtual bool SupportsTransactions
                {
                    get
                    {
                        return false;
                    }
                }

                public virtual bool SupportsMethods
                {
                    get
                    {
                        return false;
                    }
                }

            /// <summary>
            /// Separator placed between path segments when paths are joined, and after tokens in
            /// DetermineRealPath.
            /// </summary>
            protected virtual string PathSeparator {
                get {
                return ".";
            }
        }
        #endregion

        #region Transaction Code Machine Helpers

                    /// <summary>
                    /// Generates transaction commands.  Allows derivative classes to use fireGeneratedEvents == false to generate
                    /// transaction commands manually where Undo and redo counts require special handling.
                    /// </summary>
                    /// <param name="args">Generate arguments.</param>
                    /// <param name="fireGeneratedEvents">Whether to fire generated events.</param>
                    /// <returns>Generated code.</returns>
        protected string GenerateTransactionCommandFragment(GenerateArgs args, bool fireGeneratedEvents) {
            // Undo and redo use the transaction manager's root object name as branchname. Any
            // other transaction command produces no text.
            if (args == null || args.CommandObject == null)
                throw new ArgumentNullException("args or args.CommandObject");

            string results = "";
            GeneratedFragmentArgs gfa = new GeneratedFragmentArgs(args, "", GeneratedFragmentType.Code);

            if (args.CommandObject is CommandUndo)
            {
                CommandUndo commandUndo = (CommandUndo)args.CommandObject;
                Dictionary<string, string> placeholders = new Dictionary<string, string>();
                placeholders["applicationvariablename"] = Publisher.GetMacroContextAsString(args.Context);
                placeholders["branchname"] = commandUndo.TransactionManager.RootObjectName;
                placeholders["count"] = commandUndo.Count.ToString();
                // A count of one becomes an empty string, e.g. Count 3 gives 3 but Count 1 gives
                // nothing.
                if (commandUndo.Count == 1)
                    placeholders["count"] = "";

                results = this.SubstituteStrings(placeholders, Fragments.aom.undo);
            } else 
                if (args.CommandObject is CommandRedo) {
                    CommandRedo commandRedo = (CommandRedo)args.CommandObject;
                    Dictionary<string, string> placeholders = new Dictionary<string, string>();
                    placeholders["applicationvariablename"] = Publisher.GetMacroContextAsString(args.Context);
                    placeholders["branchname"] = commandRedo.TransactionManager.RootObjectName;
                    placeholders["count"] = commandRedo.Count.ToString();
                    if (commandRedo.Count == 1)
                        placeholders["count"] = "";                    
                    results = this.SubstituteStrings(placeholders, Fragments.aom.redo);
                }

            // With fireGeneratedEvents false, the code is only returned and the caller has to
            // raise it.
            if (fireGeneratedEvents)
            {
                if (results.Length > 0)
                {
                    gfa = new GeneratedFragmentArgs(args, results, GeneratedFragmentType.Code);
                    OnGenerated(gfa);
                }
                else
                    OnNotGenerated(gfa);
            }
            return results;
        }
        #endregion

        #region Methods Code Machine Helpers
        /// <summary>
        /// Builds a call to the method on its source object, with arguments in the method's
        /// ParameterList order. The comment is a header plus one line per parameter. A command that
        /// is neither remote nor local still raises an empty Code fragment.
        /// </summary>
        protected string GenerateMethodCommandFragment(GenerateArgs args) {
            if (args == null || args.CommandObject == null)
                throw new ArgumentNullException("args or args.CommandObject");

            string results = "";
            string strComment = "";
            string strDelimiter = "";
            GeneratedFragmentArgs gfa = new GeneratedFragmentArgs(args, "", GeneratedFragmentType.Code);

            if (args.CommandObject is RemoteMethod)
            {
                RemoteMethod commandRemoteMethod = (RemoteMethod)args.CommandObject;
                Dictionary<string, string> placeHolders = new Dictionary<string, string>();
                MethodArgs methodArgs = commandRemoteMethod.MethodArgs;
                placeHolders["applicationvariablename"] = Publisher.GetMacroContextAsString(args.Context);
                placeHolders["taskMonitor"] = Publisher.GetMacroContextAsString(methodArgs.TaskMonitor);
                // For a source with no TransactionManager, the branch name from MethodArgs is
                // prefixed, e.g. Root.Item becomes Doc.Root.Item.
                string strPath = methodArgs.Source.QueryPath();
                if (methodArgs.Source.TransactionManager == null)
                    strPath = methodArgs.BranchName + this.PathSeparator + strPath;
                placeHolders["path"] = this.DetermineRealPath(this.GetObjectPath(placeHolders["applicationvariablename"], strPath));
                placeHolders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, strPath));
                placeHolders["methodname"] = commandRemoteMethod.AomMethod.Alias;
                placeHolders["parameterlist"] = "";

                strComment = this.SubstituteStrings(placeHolders, Fragments.aom.methodinvokeremotecomment);
                foreach (string str in commandRemoteMethod.AomMethod.ParameterList)
                {
                    AomParameter parameter = commandRemoteMethod.AomMethod.Parameters[str];
                    placeHolders["parametername"] = str;
                    placeHolders["parametervalue"] = methodArgs.NamedParameters[str];
                    // Values longer than 128 characters are replaced by a short literal, so a
                    // 300-character value becomes the safe literal of ... big string (300)
                    // characters .... Shorter string-typed values are quoted, and values of other
                    // types are written as given.
                    if (placeHolders["parametervalue"].Length > 128)
                    {
                        placeHolders["parametervalue"] = this.GetSafeStringLiteral("... big string (" + placeHolders["parametervalue"].Length.ToString() + ") characters ...");
                    }
                    else if (parameter.AomType.CompareTo("string") == 0)
                    {
                        placeHolders["parametervalue"] = this.GetSafeStringLiteral(placeHolders["parametervalue"]);
                    }
                    // Arguments are joined with commas, e.g. 1 then x gives 1,x. The delimiter is
                    // empty only before the first argument.
                    placeHolders["parameterlist"] = placeHolders["parameterlist"] + strDelimiter + placeHolders["parametervalue"];
                    strDelimiter = ",";
                    strComment += this.SubstituteStrings(placeHolders, Fragments.aom.methodparametercomment);
                }

                results = this.SubstituteStrings(placeHolders, Fragments.aom.methodinvokeremote);

            }
            else if (args.CommandObject is LocalMethod)
            {
                LocalMethod localMethod = (LocalMethod)args.CommandObject;
                Dictionary<string, string> placeHolders = new Dictionary<string, string>();
                MethodArgs methodArgs = localMethod.MethodArgs;
                placeHolders["applicationvariablename"] = Publisher.GetMacroContextAsString(args.Context);
                placeHolders["taskMonitor"] = Publisher.GetMacroContextAsString(methodArgs.TaskMonitor);

                QueryPathArgs aomPath1;
                string strPath = methodArgs.Source.QueryPath(out aomPath1);
                // The local case takes the branch name from the QueryPathArgs returned by
                // QueryPath, not from MethodArgs.
                if (methodArgs.Source.TransactionManager == null)
                    strPath = aomPath1.BranchName + this.PathSeparator + strPath;
                placeHolders["path"] = this.DetermineRealPath(this.GetObjectPath(placeHolders["applicationvariablename"], strPath));
                placeHolders["pathnocontext"] = this.DetermineRealPath(this.GetObjectPath(null, strPath));
                placeHolders["methodname"] = localMethod.AomMethod.Alias;
                placeHolders["parameterlist"] = "";
 
                strComment = this.SubstituteStrings(placeHolders, Fragments.aom.methodinvokelocalcomment);
                foreach (string str in localMethod.AomMethod.ParameterList)
                {
                    AomParameter parameter = localMethod.AomMethod.Parameters[str];
                    placeHolders["parametername"] = str;
                    placeHolders["parametervalue"] = methodArgs.NamedParameters[str];
                    if (placeHolders["parametervalue"].Length > 128)
                    {
                        placeHolders["parametervalue"] = this.GetSafeStringLiteral("... big string (" + placeHolders["parametervalue"].Length.ToString() + ") characters ...");
                    }
                    else if (parameter.AomType.CompareTo("string") == 0)
                    {
                        placeHolders["parametervalue"] = this.GetSafeStringLiteral(placeHolders["parametervalue"]);
                    }
                    placeHolders["parameterlist"] = placeHolders["parameterlist"] + strDelimiter + placeHolders["parametervalue"];
                    strDelimiter = ",";
                    strComment += this.SubstituteStrings(placeHolders, Fragments.aom.methodparametercomment);
                }
                results = this.SubstituteStrings(placeHolders, Fragments.aom.methodinvokelocal);
                }

                // The method call is raised through OnGenerated like any other fragment, so it is
                // held while a transaction unit is open.
                gfa = new GeneratedFragmentArgs(args, results, GeneratedFragmentType.Code);
                gfa.Comment = strComment;
                OnGenerated(gfa);
                return results;
            }

            /// <summary>
            /// Clears all state kept between commands, including the record of written enum types,
            /// but leaves Initialized as it is.
            /// </summary>
            public virtual void Reset()
            {
                this.EnumerationsEncounteredDictionary.Clear();
                this.MacroContexts.Clear();
                this.PendingFragmentArgs.Clear();
                this.UnitStack.Clear();
            }
        #endregion

        /// <summary>
        /// Open transaction units: BeginTransaction pushes, and EndTransaction or a rollback pops.
        /// Fragments are flushed only while the stack is empty.
        /// </summary>
        protected Stack<UnitBase> UnitStack = new Stack<UnitBase>();
        /// <summary>
        /// Language fragment set holding the text templates. A derived class must assign it before
        /// generation, as the C# generator does by deserializing an embedded XML resource.
        /// </summary>
        protected ValroTro.Aom.MacroGeneration.Languages.macrocodefragments Fragments;
        /// <summary>
        /// Maps each context or model object that already has a variable to that variable's name. A
        /// key being present is what stops repeated declarations and setup.
        /// </summary>
        protected MacroContextDictionary MacroContexts = new MacroContextDictionary();
        protected Dictionary<string, string> EnumerationsEncounteredDictionary = new Dictionary<string, string>();
        protected bool Initialized = false;
        /// <summary>
        /// Arguments of the command being generated. OnGenerated attaches them to fragments created
        /// without their own, such as enumeration definitions.
        /// </summary>
        protected GenerateArgs CurrentGenerateArgs = null;
        /// <summary>
        /// When true, the first command for an Application context also writes the current XML of
        /// every Consumer branch.
        /// </summary>
        public bool GenerateContextState = false;
    }
}
