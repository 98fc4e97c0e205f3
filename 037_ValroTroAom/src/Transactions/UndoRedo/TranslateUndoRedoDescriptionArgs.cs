using System;
using System.ComponentModel;

namespace ValroTro.Aom.Transactions.UndoRedo
{
	/// <summary>
	/// Arguments for description translation request.
	/// Some arguments are readonly and informational.
	/// One key argument is the FormatString which is supplied which defines a specific format for the description.
	/// The remaining strings supplied are components of the raw untranslated information.
	/// i.e. VerbAsString="Moved"  Entity="Group" PrettifiedEntity="Group" EntityAsPlural="Groups" Context="(Cache Manager)" PrettifiedContext="Cache Manager"
	/// 
	/// We might translate the description by replacing what the client has set as the FormatString with
	/// FormatString="Editing {Context}: {VerbAsString} {PrettifiedEntity}" to give the string "Moving Cache Manager: Editing Group"
	/// 
	/// In addition we also have a TranslateUndoRedoDescriptionArgs, which contains the <see cref="Record"/> which generated the description.
	/// You may use the record to further successfully construct your own description if the default one is not sufficient.
	/// 
	/// We do provide "PrettifiedXXXX" strings in order to avoid the non-technical embarrassment of erroneous holes in
	/// the translated strings which should contain spaces but none due to some subtle formatting error.
	/// </summary>
	public class TranslateUndoRedoDescriptionArgs : EventArgs
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="verb"></param>
		/// <param name="record"></param>
		public TranslateUndoRedoDescriptionArgs(Verbs verb, Record record)
		{
			// Verb and TransactionRecord are readonly and set only here; the remaining string
			// fields start null and are filled in by whoever raises the translation request.
			this.Verb = verb;
			// The record is kept so a handler can build its own description when the format string
			// alone is not enough.
			this.TransactionRecord = record;
		}

		/// <summary>
		/// The <see cref="Transactions.UndoRedo.Verbs"/> to use in the description.
		/// </summary>
		public readonly Verbs Verb;

		/// <summary>
		/// The <see cref="Transactions.UndoRedo.Verbs"/> as a string to use in the description.
		/// </summary>
		public string VerbAsString;

		/// <summary>
		/// The entity to use in the description.
		/// </summary>
		public string Entity;

		/// <summary>
		/// The prettified version of the entity available which has spaces separating words as appropriate.
		/// </summary>
		public string PrettifiedEntity;

		/// <summary>
		/// The entity is a plural.
		/// </summary>
		public string EntityAsPlural;

		/// <summary>
		/// The context, generally a string like "(Device Manager - Inclusion Device Group)".
		/// </summary>
		public string Context;

		/// <summary>
		/// The prettified version of the context.
		/// </summary>
		public string PrettifiedContext;

		/// <summary>
		/// The <see cref="Record"/>.
		/// </summary>
		public readonly Record TransactionRecord;

		/// <summary>
		/// The format string which informs how the description should be put together.
		/// </summary>
		public string FormatString;

		/// <summary>
		/// If supplied this description is used directly and no translation takes place.
		/// </summary>
		public string Description;
	}
}
