namespace ValroTro.Aom.MacroGeneration
{
    /// <summary>
    /// Provides notification of a successful generation and passes back all the generated code associated gathered
    /// during the callback.
    /// </summary>
    /// <param name="sender">Item that provided this callback.</param>
    /// <param name="codeArgs"> Event arguments associated with this event. </param>
    public delegate void onGenerated(object sender, GeneratedFragmentArgs codeArgs);
}
