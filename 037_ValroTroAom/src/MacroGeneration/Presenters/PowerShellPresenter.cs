using System;
using System.Collections.Generic;
using ValroTro.Aom.MacroGeneration.UI;

namespace ValroTro.Aom.MacroGeneration.Presenters
{
    /// <summary>
    /// Shows generated PowerShell. With the default flags, precommitting steps become lines
    /// prefixed with "# ".
    /// </summary>
    public class PowerShellPresenter : PresenterBase
    {
        /// <summary>
        /// Has the plugin already been instantiated
        /// </summary>
        protected bool Started;

        /// <summary>
        /// The generator we will make use of
        /// </summary>
        protected PowerShell PowerShellGenerator;

        /// <summary>
        /// Flags: precommitting steps as comments, precommitting steps, and comments are all on.
        /// </summary>
        public PowerShellPresenter(SyntaxHighLightEdit highlighter)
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
            PowerShellGenerator = new PowerShell();

            PowerShellGenerator.Initialize();
            PowerShellGenerator.Generated += PowerShellGenerator_Generated;
            PowerShellGenerator.NotGenerated += PowerShellGenerator_NotGenerated;

            // Add the generator to the shared publisher
            Publisher.Subscribers.Add(PowerShellGenerator);

            Started = true;
        }

        public override void Stop()
        {
            if (!Started)
                return;

            // Leaves the publisher before the handlers are detached, so no fragment arrives in
            // between.
            Publisher.Subscribers.Remove(PowerShellGenerator);

            // unregister events
            PowerShellGenerator.NotGenerated -= PowerShellGenerator_NotGenerated;
            PowerShellGenerator.Generated -= PowerShellGenerator_Generated;

            // stop generation process
            PowerShellGenerator.Unintialize();

            Started = false;
        }

        /// <summary>
        /// Valid only after Start; before that the generator is null and the access throws.
        /// </summary>
        public bool GenerateContextState
        {
            get { return PowerShellGenerator.GenerateContextState; }
            set { PowerShellGenerator.GenerateContextState = value; }
        }

        protected override void ResetHelper()
        {
            // empty the full text
            this.Control.Text = "";

        }

        private void PowerShellGenerator_NotGenerated(object sender, GeneratedFragmentArgs codeArgs)
        {
        }

        private void PowerShellGenerator_Generated(object sender, GeneratedFragmentArgs codeArgs)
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
                this.Control.Invoke(new onGenerated(PowerShellGenerator_Generated), oArgs);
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
            string precommittingComment = this.MakePrecommittingEventComment(codeArgs, "# ");

            // Ordinary fragments keep their code. Precommitting ones become "# " lines or "", so a
            // dropped step leaves only its comment and a line break.
            string text = "";
            if (this.GenerateComments)
            {
                text = text + codeArgs.Comment + precommittingComment + "\r\n";
            }
            else
            {
                // Print the code
                text = text + precommittingComment + "\r\n";
            }
            return text;
        }

        protected override void RenderText(GeneratedFragmentArgs codeArgs, string text)
        {
            // The fragment type is ignored; every text is appended at the end.
            if (text == null)
                return;

            // Powershell does not have a prefix/suffix code,
            //but we need to respect the pattern
            this.Control.Text = this.Control.Text + text;
        }
    }
}
