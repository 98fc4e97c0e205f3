using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValroTro.Aom.MacroGeneration.UI;

namespace ValroTro.Aom.MacroGeneration.Presenters
{
    /// <summary>
    /// Shows the audit trail generator's output. Precommitting steps are not turned into comments
    /// here; text is shown as generated.
    /// </summary>
    class AuditTrailPresenter : PresenterBase
    {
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
        protected AuditTrail AuditLogGenerator;

        /// <summary>
        /// Flags: precommitting steps as comments off, precommitting steps on, comments on.
        /// </summary>
        public AuditTrailPresenter(SyntaxHighLightEdit highlighter)
            : base(highlighter, false, true, true)
        {
        }

        /// <summary>
        /// Repeated calls do nothing until Stop. The generator is initialized and hooked up before
        /// it joins the publisher.
        /// </summary>
        public override void Start()
        {
            if (Started)
                return;

            AuditLogGenerator = new AuditTrail();
            // Start the generator
            AuditLogGenerator.Initialize();
            AuditLogGenerator.Generated += AuditLogGenerator_Generated;
            AuditLogGenerator.NotGenerated += AuditLogGenerator_NotGenerated;

            // Add the generator to the shared publisher
            Publisher.Subscribers.Add(AuditLogGenerator);

            Started = true;
        }

        public override void Stop()
        {
            if (!Started)
                return;
            
            // Leaves the publisher first, so no new fragment arrives while the handlers are being
            // detached.
            Publisher.Subscribers.Remove(AuditLogGenerator);

            // unregister events
            AuditLogGenerator.NotGenerated -= AuditLogGenerator_NotGenerated;
            AuditLogGenerator.Generated -= AuditLogGenerator_Generated;

            // stop generation process
            AuditLogGenerator.Unintialize();

            Started = false;
        }

        /// <summary>
        /// Valid only after Start has created the generator; before that the access throws.
        /// </summary>
        public bool GenerateContextState
        {
            get { return AuditLogGenerator.GenerateContextState; }
            set { AuditLogGenerator.GenerateContextState = value; }
        }

        protected override void ResetHelper()
        {
            // empty the full text
            this.Control.Text = "";

            // Lets the next one-off comment be placed again, for example when Refresh replays the
            // fragments.
            this.OneOffCommentRendered = false;
        }

        private void AuditLogGenerator_NotGenerated(object sender, GeneratedFragmentArgs codeArgs)
        {
        }

        private void AuditLogGenerator_Generated(object sender, GeneratedFragmentArgs codeArgs)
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
                // checks above and does the rendering and logging there.
                this.Control.Invoke(new onGenerated(AuditLogGenerator_Generated), oArgs);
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

            if (this.GenerateComments)
            {
                // The comment is joined to the code with no separator.
                retVal = codeArgs.Comment + codeArgs.Text + "\r\n";
            }
            else
            {
                // Print the code
                retVal = codeArgs.Text + "\r\n";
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

            // Enumeration fragments are prepended, so several of them appear above everything else
            // in reverse arrival order.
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
