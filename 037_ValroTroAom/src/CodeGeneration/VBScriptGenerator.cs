/*
 * Turns recorded change events into lines of Agent VBScript that replay the same changes on an
 * object path. The per-event Generate switches on the event's Action and formats one or two
 * tab-indented, CRLF-terminated statements. The batch Generate walks every Record's events in
 * order and concatenates those fragments. Both overloads share one VBScriptContext, whose Counter
 * numbers the objN/objsN variables declared by insert, remove and multi-item operations.
 * SanitizeXml flattens XML onto one line so it can sit inside a VBScript string literal.
 */
using System;
using System.Text;
using System.Reflection;

namespace ValroTro.Aom.CodeGeneration
{
	/// <summary>
	/// Generates Agent VBScript code to perform the same function as the passed in Transaction Record.
	/// </summary>
	public class VBScriptGenerator : ICodeGenerator
	{
		/// <summary>
		/// Constructor - creates an instance of the generator.
		/// </summary>
		public VBScriptGenerator()
		{
		}

		/// <summary>
		/// Generates Agent VBScript for the Event passed.
		/// </summary>
		/// <param name="theContext">The <see cref="IContext"/> which is really a VBScriptContext containing context for the VBScript.</param>
		/// <param name="theEvent">The <see cref="Events.AomEventArgsBase">Event</see> to generate the code from.</param>
		/// <param name="rootObjectName">The name of the root object in the code.</param>
		/// <param name="path">The path to the <paramref name="theEvent">Event</paramref> relative to the root object, appending to "{rootObjectName}.".</param>
		/// <param name="Result">The code returned as a string.</param>
		public void Generate( IContext theContext , Events.AomEventArgsBase theEvent , string rootObjectName , string path , out string Result )
		{
			// The cast yields null for any context that is not a VBScriptContext, and the check
			// below then reports it as a null argument.
			VBScriptContext lContext = theContext as VBScriptContext;
			Result = "";
			StringBuilder retVal = new StringBuilder();

			if ( lContext == null )
				throw new ArgumentNullException( "context" );

			if ( theEvent == null )
				throw new ArgumentNullException( "theEvent" );

			// Each case picks its fragment from the path alone: the templates reference {1} and
			// later indices, and index {0} is ignored except where it is the counter.
			switch ( theEvent.Type )
			{
				case ValroTro.Aom.Events.Action.OnAfterPropertyChanged:
					ValroTro.Aom.Events.PropertyArgs propArgs = theEvent as ValroTro.Aom.Events.PropertyArgs;
					// The value's runtime type chooses the template: strings are quoted, enums are
					// written as integers, and anything else is written as Convert.ToString
					// output. A null value therefore yields "path = " with nothing after it.
					if ( propArgs.NewData is string )
					{
						// Quote doubling must run before the CR/LF replacements, or the quotes
						// those replacements add would be doubled too. For example, a"b followed
						// by CRLF and c becomes "a""b" & vbCr & "" & vbLf & "c".
						retVal.AppendFormat( "\t{1} = \"{2}\"\r\n" ,
							rootObjectName ,
							path ,
							Convert.ToString( propArgs.NewData ).Replace( "\"" , "\"\"" ).Replace( "\r" , "\" & vbCr & \"" ).Replace( "\n" , "\" & vbLf & \"" )
							);
					}
					else if ( propArgs.NewData is Enum )
					{
						// Emits a comment line with the enum name, then assigns the numeric value.
						// For a member named Red with value 2, this produces "' Red == 2" followed
						// by "path = 2".
						retVal.AppendFormat( "\t' {3} == {2}\r\n\t{1} = {2}\r\n" ,
							rootObjectName,
							path,
							Convert.ToInt32( propArgs.NewData ),
							Convert.ToString( propArgs.NewData )
							);
					}
					else
					{
						retVal.AppendFormat( "\t{1} = {2}\r\n" ,
							rootObjectName ,
							path ,
							Convert.ToString( propArgs.NewData )
							);
					}
					break;
				case ValroTro.Aom.Events.Action.OnAfterInsert:  
				{
                    ValroTro.Aom.Events.InsertArgs insArgs = theEvent as ValroTro.Aom.Events.InsertArgs;
                    // One argument array feeds both templates: {0} is the variable number, {2} the
                    // path, {3} the flattened XML of the inserted object, and {4} the key.
                    object[] inputForInsertArgs = new object[5] { lContext.Counter, rootObjectName, path, 
                        SanitizeXml((insArgs.NewData as AomObjectBase).Xml), insArgs.KeyValue};

                    Generic.IAomArray arr = insArgs.Source as Generic.IAomArray;
                    Generic.IAomMap map = insArgs.Source as Generic.IAomMap;
                    
                    // Arrays receive the key unquoted in InsertBefore, while maps call Add with
                    // the XML only. A source implementing both interfaces gets both statements,
                    // and one implementing neither gets none.
                    if (arr != null)
                    {
						retVal.AppendFormat(
							"\tDim obj{0}\r\n\tSet obj{0} = {2}.InsertBefore(\"{3}\",{4})\r\n",
                            inputForInsertArgs);
					}

                    if (map != null)
                    {
						retVal.AppendFormat(
							"\tDim obj{0}\r\n\tSet obj{0} = {2}.Add(\"{3}\")\r\n",
                            inputForInsertArgs);
					}

                    // The counter advances even when neither statement was written, so the next
                    // declared variable never reuses this number.
                    lContext.Counter++;
                    break;
				}
				case ValroTro.Aom.Events.Action.OnAfterRemove:
					{
						ValroTro.Aom.Events.RemoveArgs removeArgs = theEvent as ValroTro.Aom.Events.RemoveArgs;
                        object[] inputForRemoveArgs = new object[4] { lContext.Counter, rootObjectName, path, removeArgs.KeyValue };
                        Generic.IAomArray arr = removeArgs.Source as Generic.IAomArray;
                        Generic.IAomMap map = removeArgs.Source as Generic.IAomMap;

                        // The array key is emitted as a bare value and the map key inside quotes,
                        // matching how each collection is addressed in the generated Remove call.
                        if (arr != null)
                        {
                            retVal.AppendFormat(
                                "\tDim obj{0}\r\n\tSet obj{0} = {2}.Remove({3})\r\n",
                                inputForRemoveArgs);
                        }

                        if (map != null)
                        {
                            retVal.AppendFormat(
                                "\tDim obj{0}\r\n\tSet obj{0} = {2}.Remove(\"{3}\")\r\n",
                                inputForRemoveArgs);
                        }
						
                        lContext.Counter++;
                        break;
					}
				case ValroTro.Aom.Events.Action.OnAfterPutItem:
				{
						ValroTro.Aom.Events.PutItemArgs putItemArgs = theEvent as ValroTro.Aom.Events.PutItemArgs;
						// Writes the replacement item as a flattened XML string assigned to Item
						// at the given index.
						retVal.AppendFormat(
							"\tSet {1}.Item({2}) = \"{3}\"\r\n",
							rootObjectName,
							path,
							putItemArgs.Index,
							SanitizeXml(putItemArgs.NewData.Xml)
							);
						break;
				}
				case ValroTro.Aom.Events.Action.OnAfterSwap:
				{
						ValroTro.Aom.Events.SwapArgs swapArgs = theEvent as ValroTro.Aom.Events.SwapArgs;
						retVal.AppendFormat(
							"\t{1}.Swap({2},{3})\r\n",
							rootObjectName,
							path,
							swapArgs.FirstIndex,
							swapArgs.SecondIndex
							);
						break;
				}
				case ValroTro.Aom.Events.Action.OnAfterReorder:
				{
					ValroTro.Aom.Events.ReorderArgs reorderArgs = theEvent as ValroTro.Aom.Events.ReorderArgs;
					// Indices are written inside quotes as one string literal, and the target
					// index follows as a bare value.
					retVal.AppendFormat(
						"\t{1}.Reorder \"{2}\",{3}\r\n",
						rootObjectName,
						path,
						reorderArgs.Indices,
						reorderArgs.TargetIndex
						);
					break;
				}
				case ValroTro.Aom.Events.Action.OnAfterUnreorder:
				{
					ValroTro.Aom.Events.UnreorderArgs unreorderArgs = theEvent as ValroTro.Aom.Events.UnreorderArgs;
					retVal.AppendFormat(
						"\t{1}.Unreorder \"{2}\",{3}\r\n",
						rootObjectName,
						path,
						unreorderArgs.Indices,
						unreorderArgs.TargetIndex
						);
					break;
				}
				case ValroTro.Aom.Events.Action.OnAfterClear:
				{
					retVal.AppendFormat(
						"\t{1}.Clear()\r\n",
						rootObjectName,
						path
						);
					break;
				}
				case ValroTro.Aom.Events.Action.OnAfterRemoveCollection:
				{
					ValroTro.Aom.Events.RemoveCollectionArgs removeCollectionArgs = theEvent as ValroTro.Aom.Events.RemoveCollectionArgs;
					// The second argument is the number of removed items, taken from
					// OldItems.Count. A removal of 3 items starting at index 4 produces
					// RemoveCollection(4, 3).
					retVal.AppendFormat(
						"\tDim objs{0}\r\n\tSet objs{0} = {2}.RemoveCollection({3}, {4})\r\n",
						lContext.Counter,
						rootObjectName,
						path,
						removeCollectionArgs.FirstIndex,
						removeCollectionArgs.OldItems.Count
						);
					lContext.Counter++;
					break;   
				}
				case ValroTro.Aom.Events.Action.OnAfterInsertCollection:
				{
					ValroTro.Aom.Events.InsertCollectionArgs insertCollectionArgs = theEvent as ValroTro.Aom.Events.InsertCollectionArgs;
					retVal.AppendFormat(
						"\tDim objs{0}\r\n\tSet objs{0} = {2}.InsertCollection({3}, \"{4}\")\r\n",
						lContext.Counter,
						rootObjectName,
						path,
						insertCollectionArgs.Index,
						SanitizeXml(insertCollectionArgs.NewItems.GetType().InvokeMember( "Xml" , BindingFlags.GetProperty , null , insertCollectionArgs.NewItems , null ).ToString())
						);
					lContext.Counter++;
					break;   
				}
				case ValroTro.Aom.Events.Action.OnAfterRemoveMultiple:
				{
					ValroTro.Aom.Events.RemoveMultipleArgs removeMultipleArgs = theEvent as ValroTro.Aom.Events.RemoveMultipleArgs;
					retVal.AppendFormat(
						"\tDim objs{0}\r\n\tSet objs{0} = {2}.RemoveMultiple(\"{3}\")\r\n",
						lContext.Counter,
						rootObjectName,
						path,
						removeMultipleArgs.Indices
						);
					lContext.Counter++;
					break;   
				}
				case ValroTro.Aom.Events.Action.OnAfterInsertMultiple:
				{
					ValroTro.Aom.Events.InsertMultipleArgs insertMultipleArgs = theEvent as ValroTro.Aom.Events.InsertMultipleArgs;
					retVal.AppendFormat(
						"\tDim objs{0}\r\n\tSet objs{0} = {2}.InsertMultiple(\"{3}\", \"{4}\")\r\n",
						lContext.Counter,
						rootObjectName,
						path,
						insertMultipleArgs.Indices,
						SanitizeXml(insertMultipleArgs.NewItems.GetType().InvokeMember( "Xml" , BindingFlags.GetProperty , null , insertMultipleArgs.NewItems , null ).ToString())
						);
					lContext.Counter++;
					break;   
				}
				case ValroTro.Aom.Events.Action.OnAfterReset:
				{
					retVal.AppendFormat(
						"\t{1}.Reset()\r\n",
						rootObjectName,
						path
						);
					break;
				}
                case ValroTro.Aom.Events.Action.OnAfterParseXml:
                    {
                        ValroTro.Aom.Events.ParseXmlArgs parseXmlArgs = theEvent as ValroTro.Aom.Events.ParseXmlArgs;
                        retVal.AppendFormat(
                            "\t{1}.ParseXml(\"{2}\")\r\n",
                            rootObjectName,
                            path,
                            SanitizeXml(parseXmlArgs.SourceString)
                            );
                        break;
                    }

				// Emits nothing, leaving Result empty; the batch overload skips these events
				// before calling here.
				case ValroTro.Aom.Events.Action.OnQueryPath:
					break;

				// Before-events share the default branch and produce only a VBScript comment line,
				// so every event outside the handled cases is visible in the output without
				// executing anything.
				case ValroTro.Aom.Events.Action.OnBeforeInsert:
				case ValroTro.Aom.Events.Action.OnBeforeRemove:
				case ValroTro.Aom.Events.Action.OnBeforePutItem:
				case ValroTro.Aom.Events.Action.OnBeforeSwap:
				case ValroTro.Aom.Events.Action.OnBeforeClear:
				case ValroTro.Aom.Events.Action.OnBeforeRemoveMultiple:
				case ValroTro.Aom.Events.Action.OnBeforeInsertMultiple:
				case ValroTro.Aom.Events.Action.OnBeforeReorder:
				case ValroTro.Aom.Events.Action.OnBeforeUnreorder:
				case ValroTro.Aom.Events.Action.OnBeforeInsertCollection:
				case ValroTro.Aom.Events.Action.OnBeforeRemoveCollection:
				case ValroTro.Aom.Events.Action.OnBeforeReset:
				default:
					retVal.AppendFormat( "'  Unknown Changed\r\n" );
					break;
			}
			Result = retVal.ToString();
		}


		/// <summary>
		/// The entry point for the Generator.
		/// </summary>
		/// <param name="theContext">The <see cref="IContext"/> which is really a VBScriptContext containing context for the VBScript.</param>
		/// <param name="theTransactions">The completed <see cref="Transactions.Record"/> transactions block.</param>
		/// <param name="rootObjectName">The name of the root object in the code.</param>
		/// <param name="Result">The code returned as a string.</param>
		public void Generate( IContext theContext , Transactions.Records theTransactions , string rootObjectName , out string Result )
		{
			VBScriptContext lContext = theContext as VBScriptContext ;

			if ( lContext == null )
				throw new ArgumentNullException( "context" );

			if ( theTransactions == null )
				throw new ArgumentNullException( "theTransactions" );

			StringBuilder retVal = new StringBuilder();

			// Records and their events are visited in stored order. Replay depends on this,
			// because later indices and variable numbers assume the earlier statements have
			// already run.
			foreach ( Transactions.Record record in theTransactions )
			{
				foreach ( ValroTro.Aom.Events.AomEventArgsBase evt in record.Events )
				{
					if ( evt.Type == ValroTro.Aom.Events.Action.OnQueryPath )
						continue;

					string tmp;
					// Each record's Path is used for all of its events, and the same context is
					// passed every time, so Counter keeps rising across the whole batch and is not
					// reset here.
					Generate( lContext , evt , rootObjectName , record.Path , out tmp );
					// Each fragment already ends in CRLF, so this extra CRLF leaves a blank line
					// between events.
					retVal.AppendFormat( "{0}\r\n" , tmp );
				}
			}
			Result = retVal.ToString();
		}

		/// <summary>
		/// Context-sensitive 'pretty printer' for Xml.  
		/// This removes CRLFs, double quotes and other undesirables.
		/// </summary>
		/// <param name="xml">The xml to 'sanitize'.</param>
		/// <returns>Sanitized Xml.</returns>
		protected string SanitizeXml( string xml )
		{
			if ( xml == null )
				throw new ArgumentNullException( "xml" );

			// Line breaks are dropped and double quotes become single quotes, so the XML fits
			// inside a double-quoted VBScript literal while attribute values stay quoted. For
			// example, <a x="1"> followed by CRLF and </a> becomes <a x='1'></a>.
			xml = xml.Replace( "\r\n" , "" );
			xml = xml.Replace( "\"" , "'" );
			xml = xml.Replace( "\r" , "" );
			xml = xml.Replace( "\n" , "" );
			return (xml);
		}
	}

	
	/// <summary>
	/// Context for code generation specific to VBScript.
	/// </summary>
	public class VBScriptContext : IContext
	{
		/// <summary>
		/// Constructor for the class.  Just calls the pseudo-constructor.
		/// </summary>
		public VBScriptContext()
		{
			// Counter begins at 0, so the first variable a generator declares with this context is
			// obj0 or objs0.
			Initialize();
		}

		/// <summary>
		/// Nothing to do, but no default constructor called in sub-class.
		/// </summary>
		public void Initialize()
		{
			// Calling Initialize again lets a caller reuse a context and restart variable
			// numbering at 0.
			Counter = 0;
		}

		/// <summary>
		/// Scope-sensitive Variable counter.
		/// </summary>
		public int Counter;
	}
}
