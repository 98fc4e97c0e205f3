/*
 * Shows generated VBScript fragments in a highlighting edit control. Start creates a generator,
 * hooks its events and registers it with Publisher; Stop undoes those steps in reverse, and the
 * Started flag makes repeated calls of either harmless. Each generated fragment is filtered,
 * marshalled to the control's thread, turned into text, and written at the top or bottom of the
 * control depending on its type. ResetHelper clears the text and the one-off comment flag
 * together, so the one-off comment can be rendered again after a reset.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom.MacroGeneration.Languages;
using ValroTro.Aom.MacroGeneration.UI;

namespace ValroTro.Aom.MacroGeneration.Presenters
{
	#region VBScriptPresenter Class

	public class VBScriptPresenter : PresenterBase
	{
		#region Public Data

		public readonly string ProgramIdentifier;
		public readonly string Stem;

		#endregion // Public Data

		#region Protected Data

		protected bool Started;
		protected bool OneOffCommentRendered;
		protected VBScript VBScriptGenerator;

		#endregion // Protected Data

		#region Constructors

		public VBScriptPresenter(SyntaxHighLightEdit highlighter,
			string progId,
			string stem)
			: base(highlighter, false, true, true)
		{
			this.ProgramIdentifier = progId;
			this.Stem = stem;
		}

		#endregion // Constructors

		#region Macro Implementation

		public override void Start()
		{
			if (!this.Started)
			{
				this.VBScriptGenerator = new VBScript();
				this.VBScriptGenerator.Initialize();
				this.VBScriptGenerator.Generated += new
					onGenerated(this.VBScriptGenerator_Generated);
				this.VBScriptGenerator.NotGenerated += new
					onGenerated(this.VBScriptGenerator_NotGenerated);
				Publisher.Subscribers.Add(this.VBScriptGenerator);
				this.Started = true;
			}
		}

		public override void Stop()
		{
			if (this.Started)
			{
				Publisher.Subscribers.Remove(this.VBScriptGenerator);
				this.VBScriptGenerator.NotGenerated -= new
					onGenerated(this.VBScriptGenerator_NotGenerated);
				this.VBScriptGenerator.Generated -= new
					onGenerated(this.VBScriptGenerator_Generated);
				this.VBScriptGenerator.Unintialize();
				this.Started = false;
			}
		}

		/// <summary>
		/// Forwards to the generator, which is null until the first Start, so reading or writing
		/// this earlier throws NullReferenceException.
		/// </summary>
		public bool GenerateContextState
		{
			get
			{
				return this.VBScriptGenerator.GenerateContextState;
			}
			set
			{
				this.VBScriptGenerator.GenerateContextState = value;
			}
		}

		#endregion // Macro Implementation

		#region Protected Member Functions

		protected override void ResetHelper()
		{
			this.Control.Text = "";
			this.OneOffCommentRendered = false;
		}

		#endregion // Protected Member Functions

		#region Event Handlers

		private void VBScriptGenerator_NotGenerated
			(object sender, GeneratedFragmentArgs codeArgs)
		{
		}

		private void VBScriptGenerator_Generated
			(object sender, GeneratedFragmentArgs codeArgs)
		{
			// Empty fragments and contexts rejected by the filter are dropped before any thread
			// switch.
			if (codeArgs.Text.Length == 0)
			{
				return;
			}

			if (!this.DoesFilterAllowMacroContext(codeArgs.GenerateArgs.Context))
			{
				return;
			}

			if (this.Control.InvokeRequired)
			{
				// Re-invokes this handler on the control's thread, where InvokeRequired is false
				// and the fragment is rendered; the checks above run again there.
				this.Control.Invoke(
					new onGenerated(this.VBScriptGenerator_Generated),
					new object[] { sender, codeArgs });
			}
			else
			{
				string str = this.GetTextForArgs(codeArgs);
				this.RenderText(codeArgs, str);
				this.LogCodeArgs(codeArgs);
			}
		}

		#endregion // Event Handlers

		#region Protected Member Functions

		protected override string GetTextForArgs(GeneratedFragmentArgs codeArgs)
		{
			if (codeArgs == null)
			{
				throw new
					ArgumentNullException("codeArgs");
			}

			//if the event has been precommitted and it should be removed lets get it
			string precommittingComment = this.MakePrecommittingEventComment(codeArgs, "' ");

			// print the comment and the text

			string str = "";
			// The precommitting text uses the VBScript comment marker, and the result always ends
			// in CRLF, so an empty comment still yields a blank line.
			if (this.GenerateComments)
			{
				str = codeArgs.Comment + precommittingComment + "\r\n";
			}
			else
			{
				str = precommittingComment + "\r\n";
			}
			return str;
		}

		protected override void RenderText(GeneratedFragmentArgs codeArgs, string text)
		{
			if (text == null)
			{
				return;
			}

			if (codeArgs == null)
			{
				this.Control.Text += text;
			}
			else if (codeArgs.GeneratedFragmentType ==
				GeneratedFragmentType.Enumeration)
			{
				// Enumeration fragments are prepended so they sit above the code already shown.
				this.Control.Text = text + this.Control.Text;
			}
			else if (codeArgs.GeneratedFragmentType ==
				GeneratedFragmentType.InitializationOneOffComment)
			{
				// Prepended at most once until the next reset; later one-off comments are
				// discarded.
				if (!this.OneOffCommentRendered)
				{
					this.Control.Text = text + this.Control.Text;
					this.OneOffCommentRendered = true;
				}
			}
			else
			{
				this.Control.Text += text;
			}
		}

		#endregion // Protected Member Functions
	}

	#endregion // VBScriptPresenter Class
}
