namespace MELRERO.Engines.HypervisorPatch.Data
{
   using MELRERO.Core;

   /// <summary>
   /// Patch status information.
   /// </summary>
   public sealed class HypervisorPatchStatus
   {
      #region fields

      /// <summary>
      /// Only hostName is validated. The message may be null.
      /// </summary>
      private readonly string _hostName;
      private readonly string _message;
      private readonly HypervisorOperationMessageLevel _messageLevel;
      private readonly HypervisorOperationStatusCode _statusCode;
      private readonly HypervisorPatchStatusType _statusType;

      #endregion fields

      /// <summary>
      /// Initializes a new instance of the <see cref="HypervisorPatchStatus" /> class.
      /// </summary>
      /// <param name="statusType">Type of the HypervisorPatchStatus.</param>
      /// <param name="hostName">Name of the responsible host.</param>
      /// <param name="messageLevel">Message level of the HypervisorPatchStatus.</param>
      /// <param name="statusCode">Exit code of the assigned HypervisorOperation.</param>
      /// <param name="message">HypervisorPatchStatus message.</param>
      public HypervisorPatchStatus(
         HypervisorPatchStatusType statusType,
         string hostName,
         HypervisorOperationMessageLevel messageLevel,
         HypervisorOperationStatusCode statusCode,
         string message)
      {
         Argument.NotNullOrEmpty(hostName, "hostName");

         _statusType = statusType;
         _hostName = hostName;
         _message = message;
         _messageLevel = messageLevel;
         _statusCode = statusCode;
      }

      /// <summary>
      /// Name of the responsible host.
      /// </summary>
      public string HostName
      {
         get { return _hostName; }
      }

      /// <summary>
      /// Message of status called event.
      /// </summary>
      public string Message
      {
         get { return _message; }
      }

      /// <summary>
      /// Message level of the HypervisorPatchStatus.
      /// </summary>
      public HypervisorOperationMessageLevel MessageLevel
      {
         get { return _messageLevel; }
      }

      /// <summary>
      /// Return code of the assigned HypervisorOperation.
      /// </summary>
      public HypervisorOperationStatusCode StatusCode
      {
         get { return _statusCode; }
      }

      /// <summary>
      /// Type of the HypervisorPatchStatus.
      /// </summary>
      public HypervisorPatchStatusType StatusType
      {
         get { return _statusType; }
      }
   }
}
