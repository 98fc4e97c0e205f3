namespace MELRERO.Protect.Forms.OperationsMonitor
{
   /// <summary>
   /// Where one agent command stands, from sent to finished.
   /// </summary>
   public enum AgentCommandResultItemState
   {
      Busy,
      CommandAccepted,
      CommandDidNotReachAgent,
      CompletedSuccessfully,
      CompleteWithError,
      CompleteWithWarning
   }
}
