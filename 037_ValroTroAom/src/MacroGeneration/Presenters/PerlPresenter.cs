using System;
using System.Collections.Generic;
using ValroTro.Aom.MacroGeneration.UI;

namespace ValroTro.Aom.MacroGeneration.Presenters
{
    /// <summary>
    /// Shows generated Perl. Enumeration fragments and a single one-off comment go at the top;
    /// everything else is appended.
    /// </summary>
    public class PerlPresenter : PresenterBase
    {
        public readonly string ProgramIdentifier;
        public readonly string Stem;

        /// <summary>
        /// Has the plugin already been instantiated
        /// </summary>
        protected bool Started;

        /// <summary>
        /// Has the oneoff comment been done
        /// </summary>
        protected bool OneOffCommentRendered;
        
        /// <summary>
        /// The generator we will make use of
        /// </summary>
        protected Perl PerlGenerator;

        /// <summary>
        /// Flags: precommitting steps as comments off, precommitting steps on, comments on.
        /// </summary>
        public PerlPresenter(SyntaxHighLightEdit highlighter, string progId, string stem)
            : base(highlighter, false, true, true)
        {
            this.ProgramIdentifier = progId;
            this.Stem = stem;
        }

        /// <summary>
        /// Repeated calls do nothing until Stop. The generator is hooked up before it joins the
        /// publisher.
        /// </summary>
        public override void Start()
        {
            if (Started)
                return;

            // Start the generator
            PerlGenerator = new Perl();
            
            PerlGenerator.Initialize();
            PerlGenerator.Generated += PerlGenerator_Generated;
            PerlGenerator.NotGenerated += PerlGenerator_NotGenerated;

            // Add the generator to the shared publisher
            Publisher.Subscribers.Add(PerlGenerator);

            Started = true;
        }

        public override void Stop()
        {
            if (!Started)
                return;

            // Leaves the publisher before the handlers are detached, so no fragment arrives in
            // between.
            Publisher.Subscribers.Remove(PerlGenerator);

            // unregister events
            PerlGenerator.NotGenerated -= PerlGenerator_NotGenerated;
            PerlGenerator.Generated -= PerlGenerator_Generated;

            // stop generation process
            PerlGenerator.Unintialize();

            Started = false;
        }

        /// <summary>
        /// Valid only after Start; before that the generator is null and the access throws.
        /// </summary>
        public bool GenerateContextState
        {
            get { return PerlGenerator.GenerateContextState; }
            set { PerlGenerator.GenerateContextState = value; }
        }

        protected override void ResetHelper()
        {
            // empty the full text
            this.Control.Text = "";

            // Lets the next one-off comment be placed again when Refresh replays the fragments.
            this.OneOffCommentRendered = false;
        }

        private void PerlGenerator_NotGenerated(object sender, GeneratedFragmentArgs codeArgs)
        {
        }

        private void PerlGenerator_Generated(object sender, GeneratedFragmentArgs codeArgs)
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
                // Invoke blocks until the UI thread has re-run this handler, which repeats the
                // checks and renders there.
                this.Control.Invoke(new onGenerated(PerlGenerator_Generated), oArgs);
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
            string retVal = "";

            //if the event has been precommitted and it should be removed lets get it
            string precommittingComment = this.MakePrecommittingEventComment(codeArgs, "# ");

            if (this.GenerateComments)
            {
                retVal = codeArgs.Comment + precommittingComment + "\r\n";
            }
            else
            {
                // Print the code
                retVal = precommittingComment + "\r\n";
            }

            return retVal;
        }

        protected override void RenderText(GeneratedFragmentArgs codeArgs, string text)
        {
            if (text == null)
                return;

            // Append the code to the end of the code text area
            if (codeArgs == null)
            {
                // Every assignment replaces the whole text, which raises TextChanged and so a
                // recolouring.
                this.Control.Text = this.Control.Text + text;
                return;
            }

            // Enumeration fragments are prepended, so several of them end up in reverse arrival
            // order.
            if (codeArgs.GeneratedFragmentType == GeneratedFragmentType.Enumeration)
            {
                // Insert the text into the very beginning
                this.Control.Text = text + this.Control.Text;
            }
            else if (codeArgs.GeneratedFragmentType == GeneratedFragmentType.InitializationOneOffComment)
            {
                // put at the start of the TOP section
                if (this.OneOffCommentRendered)
                    return;

                // Only the first one-off comment after a reset is kept; later ones are dropped.
                this.Control.Text = text + this.Control.Text;
                this.OneOffCommentRendered = true;
                return;
            }
            else
            {
                this.Control.Text = this.Control.Text + text;
            }
        }
    }
}
