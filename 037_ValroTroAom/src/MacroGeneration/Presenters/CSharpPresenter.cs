using System;
using System.Collections.Generic;
using ValroTro.Aom.MacroGeneration.UI;

namespace ValroTro.Aom.MacroGeneration.Presenters
{
    /// <summary>
    /// Shows generated C#. With the default flags, precommitting steps become lines prefixed with
    /// "// ".
    /// </summary>
    public class CSharpPresenter : PresenterBase
    {
        /// <summary>
        /// Has the plugin already been instantiated
        /// </summary>
        protected bool Started;

        /// <summary>
        /// The generator we will make use of
        /// </summary>
        protected CSharp CSharpGenerator;

        /// <summary>
        /// Flags: precommitting steps as comments, precommitting steps, and comments are all on.
        /// </summary>
        public CSharpPresenter(SyntaxHighLightEdit highlighter)
            : base(highlighter, true, true, true)
        {
        }

        /// <summary>
        /// Repeated calls do nothing until Stop.
        /// </summary>
        public override void Start()
        {
            if (Started)
                return;

            // Start the generator
            CSharpGenerator = new CSharp();

            CSharpGenerator.Initialize();
            CSharpGenerator.Generated += CSharpGenerator_Generated;
            CSharpGenerator.NotGenerated += CSharpGenerator_NotGenerated;

            // Add the generator to the shared publisher
            Publisher.Subscribers.Add(CSharpGenerator);

            Started = true;
        }

        public override void Stop()
        {
            if (!Started)
                return;

            // Leaves the publisher before the handlers are detached, so no fragment arrives in
            // between.
            Publisher.Subscribers.Remove(CSharpGenerator);

            // unregister events
            CSharpGenerator.NotGenerated -= CSharpGenerator_NotGenerated;
            CSharpGenerator.Generated -= CSharpGenerator_Generated;

            // stop generation process
            CSharpGenerator.Unintialize();

            Started = false;
        }

        /// <summary>
        /// Valid only after Start; before that the generator is null and the access throws.
        /// </summary>
        public bool GenerateContextState
        {
            get { return CSharpGenerator.GenerateContextState; }
            set { CSharpGenerator.GenerateContextState = value; }
        }

        protected override void ResetHelper()
        {
            // empty the full text
            this.Control.Text = "";

        }

        private void CSharpGenerator_NotGenerated(object sender, GeneratedFragmentArgs codeArgs)
        {
        }

        private void CSharpGenerator_Generated(object sender, GeneratedFragmentArgs codeArgs)
        {
            // Empty or filtered-out fragments are neither shown nor logged, so Refresh never
            // replays them.
            if (codeArgs.Text.Length == 0)
                return;

            // Check that this is allowed
            if (!DoesFilterAllowMacroContext(codeArgs.GenerateArgs.Context))
                return;

            // Check we were not called on a secondary thread
            if (this.Control.InvokeRequired)
            {
                // Cals this function from the primary thread
                object[] oArgs = new object[2];
                oArgs[0] = sender;
                oArgs[1] = codeArgs;
                // Invoke blocks while the UI thread re-runs this handler, including its checks.
                this.Control.Invoke(new onGenerated(CSharpGenerator_Generated), oArgs);
                return;
            }

            // get the text from the arguments
            string text = GetTextForArgs(codeArgs);

            // Update GUI 
            this.RenderText(codeArgs, text);

            // Log the message
            this.LogCodeArgs(codeArgs);
        }

        protected override string GetTextForArgs(GeneratedFragmentArgs codeArgs)
        {
            if (codeArgs == null)
                throw new ArgumentNullException("codeArgs");

            //if the event has been precommitted and it should be removed lets get it
            string precommittingComment = this.MakePrecommittingEventComment(codeArgs, "// ");

            // For ordinary fragments the helper returns the code unchanged. For precommitting ones
            // it returns commented lines or "", so a dropped step leaves only its comment and a
            // line break.
            string text = "";
            if (this.GenerateComments)
            {
                text = codeArgs.Comment + precommittingComment + "\r\n";
            }
            else
            {
                // Print the code
                text = precommittingComment + "\r\n";
            }
            return text;
        }

        protected override void RenderText(GeneratedFragmentArgs codeArgs, string text)
        {
            // The fragment type is ignored; every text is appended at the end.
            if (text == null)
                return;

            // C# does not have a prefix/suffix code,
            //but we need to respect the pattern
            this.Control.Text = this.Control.Text + text;
        }
    }
}
